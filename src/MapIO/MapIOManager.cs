/*
 * Export builds a snapshot of the map and then writes it as a frameset site. The private
 * constructor copies every shape, root included, into a body keyed by UniqueID. Each distinct soul
 * gets one entry, so shapes that share a soul share that entry. Link creation runs only after both
 * collections are complete: souls first, then bodies. WriteSite reads the finished snapshot. It
 * fills the frame and outline templates with the HTML-encoded title and the root page name, then
 * writes one page per body, all in Shift-JIS.
 */
using System.IO;
using System.Text;
using System.Web;

using SoulLinkMap;

namespace MapIO
{
	/// <summary>
	/// マップ全体を MapIOSoul / MapIOBody に写し取り、フレーム構成の html サイトとして書き出す
	/// </summary>
	public class MapIOManager
	{
		/// <summary>サイトのタイトル（ルートノードのID）</summary>
		private string _title;
		/// <summary>全Soul（UniqueID順）</summary>
		private MapIOSoulList _souls;
		/// <summary>全Body（UniqueID順）</summary>
		private MapIOBodyList _bodies;
		/// <summary>ルートノードのBody</summary>
		private MapIOBody _rootBody;

		/// <summary>
		/// ルートノードとその下位の全図形から Soul と Body の一覧を作り、互いをつなぐ
		/// </summary>
		/// <param name="rootNode">マップのルートノード</param>
		private MapIOManager(IIncludeChildGraphics rootNode)
		{
			// The root passed in must also implement IGraphicsBase; otherwise this cast throws
			// InvalidCastException.
			IGraphicsBase root = (IGraphicsBase)rootNode;
			_title = root.ID;
			_souls = new MapIOSoulList(this);
			_bodies = new MapIOBodyList(this);

			GraphicsBaseList items = GraphicsBaseList.Items(rootNode);
			// Putting the root at the front gives it a body and a page like any other shape. The
			// lookup at the end of the constructor and the index and outline pages depend on that
			// body.
			items.Insert(0, root);
			foreach (IGraphicsBase item in items)
			{
				_bodies.Add(item.UniqueID, new MapIOBody(this, _bodies, item));
				// 共有Soulは一度だけ登録する
				if (!_souls.ContainsKey(item.Soul.UniqueID))
				{
					// In the test, C is given B's soul, so C adds a body here but no second soul
					// entry.
					_souls.Add(item.Soul.UniqueID, new MapIOSoul(this, _souls, item.Soul));
				}
			}
			// SoulMate は全Soulが、Bodyどうしのリンクは全Body・全Soulが揃ってから作る
			foreach (MapIOSoul soul in _souls.Values)
			{
				soul.CreateLinks();
			}
			foreach (MapIOBody body in _bodies.Values)
			{
				body.CreateLinks();
			}
			// The root body is fetched by the same key it was added under.
			_rootBody = _bodies[root.UniqueID];
		}

		#region プロパティ

		/// <summary>サイトのタイトル（ルートノードのID）</summary>
		public string Title
		{
			get { return _title; }
		}

		/// <summary>全Soul（UniqueID順）</summary>
		public MapIOSoulList Souls
		{
			get { return _souls; }
		}

		/// <summary>全Body（UniqueID順）</summary>
		public MapIOBodyList Bodies
		{
			get { return _bodies; }
		}

		#endregion

		#region メソッド

		/// <summary>
		/// マップを html サイトとしてフォルダに書き出す。
		/// index.html（フレーム）、outline.html（メニュー）、Bodyごとの {FileID}.html を Shift-JIS で作る
		/// </summary>
		/// <param name="rootNode">マップのルートノード</param>
		/// <param name="folder">書き出し先のフォルダ</param>
		public static void Export(IIncludeChildGraphics rootNode, string folder)
		{
			// The constructor is private, so this is the only way to build a manager. Each call
			// makes a fresh snapshot of the map as it is at that moment.
			new MapIOManager(rootNode).WriteSite(folder);
		}

		/// <summary>
		/// サイトの全ページを書き出す
		/// </summary>
		private void WriteSite(string folder)
		{
			Encoding encoding = Encoding.GetEncoding("shift_jis");
			// The title is encoded once and reused for both templates, so markup characters in the
			// root ID cannot break the pages.
			string title = HttpUtility.HtmlEncode(_title);

			// The frame's initial page is FileID + ".html". That is the same name the loop below
			// uses for the root body's page, so the frame opens on a page that exists.
			File.WriteAllText(Path.Combine(folder, "index.html"),
				MapIOTemplates.GetHTMLFrameTemplate()
					.Replace("#Keyword.Title#", title)
					.Replace("#root.html#", HttpUtility.HtmlEncode(_rootBody.FileID) + ".html"),
				encoding);

			File.WriteAllText(Path.Combine(folder, "outline.html"),
				MapIOTemplates.GetHTMLOutlineTemplate()
					.Replace("#Keyword.Title#", title)
					.Replace("#Title#", title)
					.Replace("#Outline#", _rootBody.HTMLOutlineText()),
				encoding);

			foreach (MapIOBody body in _bodies.Values)
			{
				// File.WriteAllText overwrites existing files, so exporting again into the same
				// folder replaces the pages. The test expects 6 files: index, outline and one page
				// per shape.
				File.WriteAllText(Path.Combine(folder, body.FileID + ".html"), body.HTMLBodyContents, encoding);
			}
		}

		#endregion
	}
}
