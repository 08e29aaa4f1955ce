using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace SoulLinkMap.IO.TextAnalyzer
{
	/// <summary>
	/// ネスト文字で字下げしたテキスト（1行1ID）とノードの階層を相互に変換する
	/// </summary>
	public class NodeAnalyzer
	{
		#region プロパティ

		/// <summary>1階層分の字下げに使う文字。null なら字下げしない</summary>
		public char? NestChar { get; set; }

		#endregion

		#region コンストラクタ

		/// <summary>
		/// ネスト文字を指定して初期化する
		/// </summary>
		/// <param name="nestChar">ネスト文字</param>
		public NodeAnalyzer(char? nestChar)
		{
			NestChar = nestChar;
		}

		#endregion

		#region メソッド

		/// <summary>
		/// テキストを解析してノードの階層を作る。行頭のネスト文字の数が階層の深さになる
		/// </summary>
		/// <param name="text">解析するテキスト</param>
		/// <returns>最上位のノード一覧</returns>
		/// <exception cref="FormatException">直前の行より2段以上深い行がある</exception>
		public NodeList AnalizeText(string text)
		{
			NodeList root = new NodeList();
			// levels[n] は深さ n のノードを追加する一覧
			List<NodeList> levels = new List<NodeList> { root };
			string[] lines = text.Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].TrimEnd('\r');
				if (line.Length == 0)
				{
					continue;
				}
				int depth = 0;
				while (NestChar.HasValue && depth < line.Length && line[depth] == NestChar.Value)
				{
					depth++;
				}
				if (depth >= levels.Count)
				{
					throw new FormatException(string.Format("{0}行目のネストが深すぎます。上の行より1段まで深くできます。\r\n{1}", i + 1, line));
				}
				NodeList.Node node = new NodeList.Node { ID = line.Substring(depth) };
				levels[depth].Add(node);
				levels.RemoveRange(depth + 1, levels.Count - depth - 1);
				levels.Add(node.Children);
			}
			return root;
		}

		/// <summary>
		/// ノードの階層を図形として指定ノードの下に作り、階層ごとに画面の大きさに並べる
		/// </summary>
		/// <param name="nodeList">最上位のノード一覧</param>
		/// <param name="parent">取り込み先のノード</param>
		/// <param name="canvasRate">キャンバスの倍率（%）</param>
		/// <param name="screenSize">画面の大きさ</param>
		/// <returns>作った図形の一覧</returns>
		public GraphicsBaseList Import(NodeList nodeList, IIncludeChildGraphics parent, int canvasRate, Size screenSize)
		{
			GraphicsBaseList created = new GraphicsBaseList();
			// 最上位は既存のアイテムの右側に並べる
			ImportNodes(nodeList, parent, parent.ChildItems.RectangleBeDrawnOn.Right, canvasRate, screenSize, created);
			return created;
		}

		/// <summary>
		/// 1階層分の図形を作って並べる（下位は再帰）
		/// </summary>
		private void ImportNodes(NodeList nodeList, IIncludeChildGraphics parent, int left, int canvasRate, Size screenSize, GraphicsBaseList created)
		{
			GraphicsBaseList gbl = new GraphicsBaseList();
			foreach (NodeList.Node node in nodeList)
			{
				BusinessFilerRectangle br = new BusinessFilerRectangle(parent, new Point(), 40, 40);
				br.Priority = GraphicsBaseList.NextAvailablePriority(BusinessCommonResource.RootNode);
				if (BusinessCommonResource.DefaultGraphicsStyle != null)
				{
					BusinessCommonResource.DefaultGraphicsStyle.AssignStyle(br);
				}
				br.ID = node.ID;
				gbl.Add(br);
				created.Add(br);
				ImportNodes(node.Children, br, 10, canvasRate, screenSize, created);
			}
			// 倍率を戻した画面の大きさの中に並べる
			gbl.LayoutGraphicsPosition(new Rectangle(left, 40, screenSize.Width * 100 / canvasRate, screenSize.Height * 100 / canvasRate), true, 0, 10, 10);
		}

		/// <summary>
		/// 指定ノードの下位を、1行1IDで階層ごとにネスト文字で字下げしたテキストにする
		/// </summary>
		/// <param name="node">基点となるノード</param>
		/// <returns>テキスト</returns>
		public string Export(IIncludeChildGraphics node)
		{
			StringBuilder sb = new StringBuilder();
			ExportNodes(node, 0, sb);
			return sb.ToString();
		}

		/// <summary>
		/// 1階層分を書き出す（下位は再帰）
		/// </summary>
		private void ExportNodes(IIncludeChildGraphics node, int depth, StringBuilder sb)
		{
			foreach (IGraphicsBase item in node.ChildItems)
			{
				sb.Append(NestChar.HasValue ? new string(NestChar.Value, depth) : "").Append(item.ID).Append("\r\n");
				ExportNodes((IIncludeChildGraphics)item, depth + 1, sb);
			}
		}

		#endregion
	}
}
