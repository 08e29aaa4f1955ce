using System.Collections.Generic;

namespace SoulLinkMap.IO.TextAnalyzer
{
	/// <summary>
	/// テキストから解析したノードの一覧。各ノードは下位ノードの一覧を持つ
	/// </summary>
	public class NodeList : List<NodeList.Node>
	{
		/// <summary>
		/// 解析したノード（1行分）
		/// </summary>
		public class Node
		{
			/// <summary>ID（行からネスト文字を除いた文字列）</summary>
			public string ID { get; set; }
			/// <summary>下位ノードの一覧</summary>
			public NodeList Children { get; } = new NodeList();
		}
	}
}
