/*
 * Wraps one drawing item (an IGraphicsBase) as a node of an HTML export and renders it as several
 * HTML pieces. The constructor copies the item's display values into fields. CreateLinks then
 * looks up this body's MapIOSoul in the manager and fills ChildList from the shared master list,
 * setting each child's ParentBody. The HTML members read that state: HTMLMenuText and
 * HTMLOutlineText build menu entries, HTMLBodyContents fills the page template for this body, and
 * HTMLDetailChild fills the card template used for each child on the parent's page. Every body
 * must be in the master list before any CreateLinks call, and CreateLinks must run before
 * HTMLBodyContents or HTMLDetailChild, since both dereference _soul.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Drawing;
using System.Web;

using SoulLinkMap;

namespace MapIO
{
	/// <summary>
	/// MapIOBody の中を記述する。
	/// </summary>
	public class MapIOBody
	{
		/// <summary>親管理しているMapIOManager</summary>
		private MapIOManager _manager;
		/// <summary>親管理している MapIOBodyList（全てのBodyが登録）</summary>
		private MapIOBodyList _masterList;
		/// <summary>このBodyがつながる MapIOSoul</summary>
		private MapIOSoul _soul;
		/// <summary>このBodyより下位にある MapIOBodyList</summary>
		private MapIOBodyList _childList;
		/// <summary>このBodyより上位にあるBody</summary>
		private MapIOBody _parentBody;
		/// <summary>変換結果を格納する IGraphicsBase</summary>
		private IGraphicsBase _baseBody;

		/// <summary>ユニークなID</summary>
		private string _uniqueId;
		/// <summary>アイテム名</summary>
		private string _id;
		/// <summary>アイテム名のフォント</summary>
		private Font _idFont;
		/// <summary>アイテム名の文字色</summary>
		private Color _idColor;
		/// <summary>メッセージの文字フォント</summary>
		private Font _messageFont;
		/// <summary>メッセージの文字色</summary>
		private Color _messageColor;
		/// <summary>太枠を除く内側の矩形の色</summary>
		private Color _insideFrameColor;
		/// <summary>タグ</summary>
		private string _tag;
		/// <summary>優先度</summary>
		private int _priority;
		/// <summary>前回の優先度</summary>
		private int _previousPriority;
		/// <summary>マークされているか</summary>
		private bool _marked;
		/// <summary>マークしているアイコンタイプ</summary>
		private MarkType _markType;
		/// <summary>マークしているアイコン色</summary>
		private Color _markColor;
		/// <summary>マークが有効となる距離</summary>
		private int _markRange;
		/// <summary>点滅するか</summary>
		private bool _isBlink;
		/// <summary>分類属性</summary>
		private GraphicsAttributeList _attributes;
		/// <summary>Directoryリンク先のリスト</summary>
		private LinkToList _directoryLinkList;
		/// <summary>Fileリンク先のリスト</summary>
		private LinkToList _fileLinkList;
		/// <summary>Urlリンク先のリスト</summary>
		private LinkToList _urlLinkList;
		/// <summary>作成するファイル名用文字列</summary>
		private string _fileID;

		/// <summary>
		/// 指定IGraphicsBaseから情報を抜いて初期化
		/// </summary>
		/// <param name="manager">親管理しているMapIOManager</param>
		/// <param name="masterList">親管理している MapIOBodyList（全てのBodyが登録）</param>
		/// <param name="baseBody">変換結果を格納するIGraphicsBase</param>
		public MapIOBody(MapIOManager manager, MapIOBodyList masterList, IGraphicsBase baseBody)
		{
			// The manager and master list are kept as references. CreateLinks later reads the
			// manager's soul table and indexes the master list by child UniqueID.
			_manager = manager;
			_masterList = masterList;
			// Starts empty and is filled only by CreateLinks. Until then HTMLOutlineText treats
			// this body as a leaf and the child badge never appears.
			_childList = new MapIOBodyList(_manager);
			// Must be assigned before LoadFromBaseBody runs, because that method reflects on
			// _baseBody rather than on its parameter.
			_baseBody = baseBody;

			// Empty defaults so the link lists are never null. LoadFromBaseBody replaces them only
			// when the item can carry links, and HTMLDetailChild can then check Count without a
			// null test.
			_directoryLinkList = new LinkToList();
			_fileLinkList = new LinkToList();
			_urlLinkList = new LinkToList();

			// 各項目値を取得
			LoadFromBaseBody(baseBody);
		}

		#region プロパティ

		/// <summary>親管理している MapIOBodyList（全てのBodyが登録）</summary>
		public MapIOBodyList MasterList
		{
			get { return _masterList; }
		}

		/// <summary>このBodyより下位にある MapIOBodyList</summary>
		public MapIOBodyList ChildList
		{
			get { return _childList; }
		}

		/// <summary>このBodyより上位にあるBody</summary>
		public MapIOBody ParentBody
		{
			get { return _parentBody; }
			// Set by the containing body's CreateLinks. It stays null for top-level bodies, and
			// that null is what stops the upward walk in CreateMapPathText.
			set { _parentBody = value; }
		}

		/// <summary>ユニークなID</summary>
		public string UniqueID
		{
			get { return _uniqueId; }
		}

		/// <summary>アイテム名</summary>
		public string ID
		{
			get { return _id; }
		}

		/// <summary>アイテム名のフォント</summary>
		public Font IDFont
		{
			get { return _idFont; }
		}

		/// <summary>アイテム名の文字色</summary>
		public Color IDColor
		{
			get { return _idColor; }
		}

		/// <summary>メッセージの文字フォント</summary>
		public Font MessageFont
		{
			get { return _messageFont; }
		}

		/// <summary>メッセージの文字色</summary>
		public Color MessageColor
		{
			get { return _messageColor; }
		}

		/// <summary>太枠を除く内側の矩形の色</summary>
		public Color InsideFrameColor
		{
			get { return _insideFrameColor; }
		}

		/// <summary>タグ</summary>
		public string Tag
		{
			get { return _tag; }
		}

		/// <summary>優先度</summary>
		public int Priority
		{
			get { return _priority; }
		}

		/// <summary>前回の優先度</summary>
		public int PreviousPriority
		{
			get { return _previousPriority; }
		}

		/// <summary>マークされているか</summary>
		public bool Marked
		{
			get { return _marked; }
		}

		/// <summary>マークしているアイコンタイプ</summary>
		public MarkType MarkType
		{
			get { return _markType; }
		}

		/// <summary>マークしているアイコン色</summary>
		public Color MarkColor
		{
			get { return _markColor; }
		}

		/// <summary>マークが有効となる距離</summary>
		public int MarkRange
		{
			get { return _markRange; }
		}

		/// <summary>点滅するか</summary>
		public bool IsBlink
		{
			get { return _isBlink; }
		}

		/// <summary>分類属性</summary>
		public GraphicsAttributeList Attributes
		{
			get { return _attributes; }
		}

		/// <summary>Directoryリンク先のリスト</summary>
		public LinkToList DirectoryLinkList
		{
			get { return _directoryLinkList; }
		}

		/// <summary>Fileリンク先のリスト</summary>
		public LinkToList FileLinkList
		{
			get { return _fileLinkList; }
		}

		/// <summary>Urlリンク先のリスト</summary>
		public LinkToList UrlLinkList
		{
			get { return _urlLinkList; }
		}

		/// <summary>作成するファイル名用文字列</summary>
		public string FileID
		{
			// Derived in LoadFromBaseBody from UniqueID, with every '/', space and ':' turned into
			// '_', so "a/b c:d" becomes "a_b_c_d". Every link this class builds points to this
			// value plus ".html".
			get { return _fileID; }
			// Whatever is set here becomes the href target in menu entries, map paths, child cards
			// and soul-mate links that are generated afterwards.
			set { _fileID = value; }
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 指定IGraphicsBaseから情報を抜いて初期化
		/// </summary>
		/// <param name="baseBody">変換結果を格納するIGraphicsBase</param>
		private void LoadFromBaseBody(IGraphicsBase baseBody)
		{
			// 指定IGraphicsBaseから情報を抜いて初期化
			_uniqueId = baseBody.UniqueID;
			// The ID, its font and its colour are copied once here. Later changes to the base item
			// do not show in the HTML unless a new body is built.
			_id = baseBody.ID;
			_idFont = baseBody.IDFont;
			_idColor = baseBody.IDColor;

			// The next three values are read by property name through reflection, so only a
			// concrete type exposing that name supplies them. If the property exists but holds
			// another type, the cast throws.
			Type type = _baseBody.GetType();

			//メッセージの色
			PropertyInfo pi = type.GetProperty("MessageColor");
			if (pi != null)
			{
				_messageColor = (Color)pi.GetValue(_baseBody, null);
			}
			else
			{
				// Without a MessageColor property the message text defaults to black.
				_messageColor = Color.Black;
			}

			//メッセージフォント
			pi = type.GetProperty("MessageFont");
			if (pi != null)
			{
				_messageFont = (Font)pi.GetValue(_baseBody, null);
			}
			else
			{
				// A null font makes both message writers fall back to a fixed 10pt size instead of
				// a style built from the font.
				_messageFont = null;
			}

			//太枠を除く内側の矩形色
			pi = type.GetProperty("InsideFrameColor");
			if (pi != null)
			{
				_insideFrameColor = (Color)pi.GetValue(_baseBody, null);
			}
			else
			{
				// White is the default inside-frame colour. It is used as the frame colour and as
				// the text colour of the tiny UniqueID span.
				_insideFrameColor = Color.White;
			}

			_tag = baseBody.Tag;
			_priority = baseBody.Priority;
			_previousPriority = baseBody.PreviousPriority;
			_marked = baseBody.Marked;
			_markType = baseBody.MarkType;
			_markColor = baseBody.MarkColor;
			_markRange = baseBody.MarkRange;
			_isBlink = baseBody.IsBlink;
			// Stores the base item's attribute list itself. HTMLDetailChild enumerates it when
			// rendering, so it reflects the list's contents at that moment.
			_attributes = baseBody.Attributes;

			// リンク先を扱えるなら取得
			IIncludeLinkToList include = baseBody as IIncludeLinkToList;
			// Only items that carry links replace the empty default lists, and the links are split
			// by kind into directory, file and URL lists.
			if (include != null)
			{
				_directoryLinkList = include.LinkedItems.DirectoryList();
				_fileLinkList = include.LinkedItems.FileList();
				_urlLinkList = include.LinkedItems.UrlList();
			}

			// 出力用 ID の作成
			_fileID = _uniqueId.Replace(@"/", "_").Replace(@" ", "_").Replace(@":", "_");
		}

		/// <summary>
		/// Bodyどうしのリンクを作成する
		/// </summary>
		public void CreateLinks()
		{
			// このBodyがどのSoulにあるか
			_soul = _manager.Souls[_baseBody.Soul.UniqueID];

			// このBodyがcontainしている BaseBodyリストを作る
			GraphicsBaseList list = null;
			// _soul has already been set at this point, so a body without contained items still
			// gets its soul before the early return below.
			IIncludeChildGraphics incChildG = _baseBody as IIncludeChildGraphics;
			if (incChildG != null)
			{
				list = incChildG.ChildItems;
			}
			else
			{
				// Items that cannot contain other graphics keep an empty ChildList and set no
				// ParentBody on anyone.
				return;
			}

			// containリストに合わせて一つずつ自分のリストに入れて行く
			foreach (IGraphicsBase item in list)
			{
				// The key check makes a repeated call harmless, because children already recorded
				// are skipped. If two bodies list the same item, the one whose CreateLinks runs
				// last becomes its ParentBody.
				if (this._childList.ContainsKey(item.UniqueID) == false)
				{
					// コンテインどうしのリスト作成
					this._childList.Add(item.UniqueID, this._masterList[item.UniqueID]);
					// containリスト側の ParentBody に自身を入れる
					this._masterList[item.UniqueID].ParentBody = this;
				}
			}
		}

		/// <summary>
		/// 図のメニュー部分記述用に html の body を作成する
		/// </summary>
		/// <param name="brTag">最後に br を入れるか。</param>
		/// <returns>作成した html</returns>
		public string HTMLMenuText(bool brTag)
		{
			// Builds a single div whose anchor opens this body's page in the frame named
			// "_contents".
			StringBuilder sb = new StringBuilder();

			// ソウルIDのリンクを作る
			sb.Append("<div id=\"Menu.BodyItem\" style=\"");
			// The menu entry uses a fixed 10pt font size regardless of the item's own font.
			sb.Append(MapIOUtil.CreateFontSizeAttr(10.0f));
			sb.Append("\">");

			// The target file name is FileID plus ".html", encoded for use in an attribute.
			sb.Append(
				"<a href=\"" +
				HttpUtility.HtmlEncode(_fileID) +
				".html\" target=\"_contents\">");

			// 線アイテムなら、線表現
			GraphicsLine gLine = _baseBody as GraphicsLine;
			// A connectable line shows its endpoint expression instead of its ID. The expression
			// is HTML-encoded here, so its "<=>" separator appears as literal text. A body whose
			// ID is null or empty is shown as "[IDなし]".
			if (gLine != null && gLine.IsConnectable)
			{
				sb.Append(HttpUtility.HtmlEncode(CreateLineExpression()));
			}
			else
				if (string.IsNullOrEmpty(_id))
				{
					// 文字列が空なら「[IDなし]」
					sb.Append("[IDなし]");
				}
				else
				{
					// 文字列をHTML用にエンコード
					sb.Append(HttpUtility.HtmlEncode(_id));
				}

			// The anchor and div are closed whichever text branch ran.
			sb.Append("</a>");

			sb.Append("</div>");

			// HTML的に改行を作るかどうか
			if (brTag)
			{
				// A trailing <br> and CRLF are added only on request. The outline passes false,
				// because its <li> elements already separate the entries.
				sb.Append("<br>");
				sb.Append("\r\n");
			}

			return sb.ToString();
		}

		/// <summary>
		/// Bodyは、総bodyから上位のbodyしか持っていない。
		/// 再帰的に下位のbodyにアクセスして htmlのdivタグを一つの文字列で作る
		/// </summary>
		/// <returns>htmlのdivタグで囲まれた文字列</returns>
		public string HTMLOutlineText()
		{
			// The outer <ul> is added here, and the recursion starts at depth 1, which gives this
			// body a two-space indent.
			StringBuilder sb = new StringBuilder();
			sb.Append("<ul>" + "\r\n");
			// The builder is shared by reference through the whole recursion, so every level
			// appends into one string.
			InnerHTMLOutlineText(1, this, ref sb);
			sb.Append("</ul>" + "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// 深さを維持しながら再帰的に下位のBodyにアクセスしてhtmlのdivタグを文字列で作る
		/// </summary>
		/// <param name="depth">階層の深さ</param>
		/// <param name="body">呼び出し開始のBody</param>
		private void InnerHTMLOutlineText(int depth, MapIOBody body, ref StringBuilder sb)
		{
			// パディング量を計算する
			string padAmount = "";
			// The indent is depth times two spaces, so depth 3 gives six spaces. It only shapes
			// the HTML source, not the rendered list.
			padAmount = padAmount.PadRight(depth * 2, ' ');

			// 下位がなければ、自分だけ出力
			if (body.ChildList.Count.Equals(0))
			{
				// For a leaf, the <li> opens and closes on one line and the method returns without
				// emitting a nested <ul>.
				sb.Append(
					padAmount +
					"<li>" + body.HTMLMenuText(false) + "</li>" + "\r\n");
				return;
			}

			// 下位があれば、再帰開始
			// 自分の情報
			sb.Append(
				padAmount +
				"<li>" + body.HTMLMenuText(false) + "\r\n");

			// 下位から
			sb.Append(
				padAmount +
				"<ul>" + "\r\n");

			// Children are written one level deeper, in the order ChildList enumerates them. Each
			// child recurses through its own ChildList.
			foreach (KeyValuePair<string, MapIOBody> pair in body.ChildList)
			{
				InnerHTMLOutlineText(depth + 1, pair.Value, ref sb);
			}

			sb.Append(
				padAmount +
				"</ul>" + "\r\n");

			// The parent's <li> is closed only after its nested <ul>, so the child list is
			// rendered inside the parent's item.
			sb.Append(
				padAmount +
				"</li>" + "\r\n");
		}

		/// <summary>
		/// 画面用 html の body部分を文字列で返す
		/// </summary>
		public string HTMLBodyContents
		{
			// Builds the page by replacing placeholders in the content template one section at a
			// time. Each Replace substitutes every occurrence of its key. Sections with nothing to
			// show have their key replaced with an empty string.
			get
			{
				// htmlテンプレート
				string html = MapIOTemplates.GetHTMLContentTemplate();

				// The page title comes from the manager and fills both "#Keyword.Title#" and
				// "#Title#".
				html = html.Replace("#Keyword.Title#",
					HttpUtility.HtmlEncode(_manager.Title));

				// This keyword uses the body's own ID, while the visible heading below shows the
				// soul's ID.
				html = html.Replace("#Keyword.This.Soul.ID#",
					HttpUtility.HtmlEncode(this._id));

				// This placeholder is filled with the raw, encoded soul message, separately from
				// the boxed message section filled later.
				html = html.Replace("#Description.This.Soul.Message#",
					HttpUtility.HtmlEncode(this._soul.Message));

				html = html.Replace("#Title#",
					HttpUtility.HtmlEncode(_manager.Title));

				StringBuilder sb = new StringBuilder();

				// マップパスの文字列を作る
				string mapPath = "";
				// Produces a breadcrumb from the topmost ancestor down to this body. For C inside
				// B inside A, the text becomes "A - B - C", each name being a link.
				CreateMapPathText(ref mapPath, this, 0);
				sb.Append("<div id=\"MapPath\" style=\"");
				sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));
				sb.Append("\">");
				sb.Append(mapPath);
				sb.Append("</div>");
				html = html.Replace("#MapPath#", sb.ToString());

				// このBodyのマーク
				// このBody記述用 html を作る
				sb = new StringBuilder();

				sb.Append("<span id=\"This.Soul.Mark\" style=\"");
				sb.Append(MapIOUtil.CreateFontSizeAttr(20.0f));
				// The mark colour is applied even when nothing is marked, but an empty span then
				// shows nothing.
				sb.Append(MapIOUtil.CreateFontColorAttrFromColor(this.MarkColor));
				sb.Append("\">");

				// マークされていれば、文字を追加
				string markpiece = "";
				// A symbol is chosen only for a marked body. Any MarkType other than the three
				// listed leaves the span empty.
				if (_marked == true)
				{
					switch (this.MarkType)
					{
						case MarkType.STAR:
							markpiece = "★";
							break;

						case MarkType.CIRCLE:
							markpiece = "●";
							break;

						case MarkType.RECTANGLE:
							markpiece = "■";
							break;

						default:
							break;
					}
				}

				sb.Append(markpiece);
				sb.Append("</span>");

				// Card記述用テンプレートから、Card記述用 html に変換する
				html = html.Replace("#This.Soul.Mark#", sb.ToString());

				// このBodyのID
				// このBody記述用 html を作る
				sb = new StringBuilder();
				sb.Append("<span id=\"This.Soul.ID\" style=\"");
				sb.Append(MapIOUtil.CreateFontSizeAttr(20.0f));

				// Without an ID font, the heading gets only the 20pt size and keeps the template's
				// default family and colour.
				if (_idFont != null)
				{
					// フォントスタイルと色を適切に作る
					sb.Append(MapIOUtil.CreateFontFamilyAttrFromFont(_idFont));
					sb.Append(
						MapIOUtil.CreateFontColorAttrFromColor(this._idColor));
				}

				sb.Append("\">");

				// 文字列が空なら「[IDなし]」
				if (string.IsNullOrEmpty(_soul.ID))
				{
					sb.Append("[IDなし]");
				}
				else
				{
					// 文字列をHTML用にエンコード
					sb.Append(HttpUtility.HtmlEncode(_soul.ID));
				}

				sb.Append("</span>");

				// Card記述用テンプレートから、Card記述用 html に変換する
				html = html.Replace("#This.Soul.ID#", sb.ToString());

				// 共有数
				string shareCountString = null;
				// The share badge appears only when the soul has more than one body. Three bodies,
				// for example, show "★3".
				if (_soul.BodyList.Count > 1)
				{
					sb = new StringBuilder();

					sb.Append("<table cellspacing=\"1\" cellpadding=\"3\" border=\"0\"><tr><td bgcolor=\"Yellow\">" +
						"<div id=\"This.Soul.ShareCount\" " +
						"style=\"");
					sb.Append(
						MapIOUtil.CreateFontColorAttrFromColor(Color.Red));
					sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));
					sb.Append("\">");

					sb.Append("★" + _soul.BodyList.Count.ToString());
					sb.Append("</div></td></tr></table>");
					shareCountString = sb.ToString();
				}

				// And数
				string childCountString = null;
				MapIOBodyList mapIOBodyList = this.ChildList;
				// The child badge needs more than one child. A body with exactly one child shows
				// no badge.
				if (mapIOBodyList.Count > 1)
				{
					sb = new StringBuilder();

					sb.Append("<table cellspacing=\"1\" cellpadding=\"3\" border=\"0\"><tr><td bgcolor=\"SteelBlue\">" +
						"<div id=\"This.Body.ChildCount\" " +
						"style=\"");
					sb.Append(
						MapIOUtil.CreateFontColorAttrFromColor(Color.White));
					sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));
					sb.Append("\">");

					sb.Append("↓" + this.ChildList.Count.ToString());
					sb.Append("</div></td></tr></table>");
					childCountString = sb.ToString();
				}

				// 属性
				string attributesString = null;
				GraphicsAttributeList bodyAttributeList = null;
				// Attributes here come from the soul's BodyAttributes, not from this body's own
				// _attributes, which HTMLDetailChild uses.
				bodyAttributeList = _baseBody.Soul.BodyAttributes;
				if (bodyAttributeList.Count > 0)
				{
					sb = new StringBuilder();

					bool first = true;

					foreach (GraphicsAttribute bodyAttribute in bodyAttributeList)
					{
						// A spacer cell is written once, before the first attribute, to separate
						// the attribute cells from the badges.
						if (first == true)
						{
							sb.Append("<td>");
							sb.Append("&nbsp;&nbsp;&nbsp;");
							sb.Append("</td>");
							first = false;
						}

						sb.Append("<td>");
						sb.Append("<table cellspacing=\"1\" cellpadding=\"3\" border=\"0\"><tr>" +
							"<td bgcolor=\"" + ColorTranslator.ToHtml(bodyAttribute.BackColor) + "\">");
						sb.Append("<div id=\"This.Soul.Attributes\" " +
						"style=\"");

						// 属性表示CSS
						sb.Append(
							MapIOUtil.CreateFontColorAttrFromColor(
							bodyAttribute.ForeColor));

						sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));

						sb.Append("\">");
						sb.Append(HttpUtility.HtmlEncode(bodyAttribute.Value));
						sb.Append("</div>");

						sb.Append("</td></tr></table>");
						sb.Append("</td>");

					}

					attributesString = sb.ToString();
				}

				// 共有 と Andの数がある時だけ、テーブルにまとめる
				sb = new StringBuilder();
				// The attribute cells are written only inside this table. When neither badge
				// exists, the combined placeholder becomes empty even if attributes were built.
				if (!string.IsNullOrEmpty(shareCountString) ||
					!string.IsNullOrEmpty(childCountString))
				{
					// テーブル開始
					sb.Append("<table cellspacing=\"0\" cellpadding=\"0\" border=\"0\"><tr>");

					if (!string.IsNullOrEmpty(shareCountString))
					{
						sb.Append("<td>");
						sb.Append(shareCountString);
						sb.Append("</td>");
					}

					if (!string.IsNullOrEmpty(childCountString))
					{
						sb.Append("<td>");
						sb.Append(childCountString);
						sb.Append("</td>");
					}

					if (!string.IsNullOrEmpty(attributesString))
					{
						sb.Append(attributesString);
					}

					// テーブル終了
					sb.Append("</tr></table>");
				}

				// 記述用テンプレートから、記述用 html に変換する
				html = html.Replace(
					"#This.Soul.ShareCount&This.Body.ChildCount&This.Soul.Attributes#", sb.ToString());

				// このBodyのUniqueID

				// このBody記述用 html を作る
				sb = new StringBuilder();

				sb.Append("<span id=\"This.Soul.UniqueID\" style=\"");
				// The soul's UniqueID is written at 1pt in the inside-frame colour, the same
				// colour given to the frame placeholder below.
				sb.Append(MapIOUtil.CreateFontSizeAttr(1.0f));
				sb.Append(MapIOUtil.CreateFontColorAttrFromColor(_insideFrameColor));
				sb.Append("\">");

				// 文字列をHTML用にエンコード
				sb.Append(HttpUtility.HtmlEncode(_soul.UniqueID));
				sb.Append("</span>");

				// 記述用テンプレートから、記述用 html に変換する
				html = html.Replace("#This.Soul.UniqueID#", sb.ToString());

				// このBodyの内枠色
				html = html.Replace("#This.Body.InsideFrameColor#",
					ColorTranslator.ToHtml(_insideFrameColor));

				// 共有Bodyリスト
				sb = new StringBuilder();

				// The other bodies sharing this soul are listed, each as its own map path. This
				// body is skipped, and dodAppend puts a <br> between entries but not before the
				// first.
				if (_soul.BodyList.Count > 1)
				{
					bool dodAppend = true;
					// This bordered, tinted box layout is repeated for the share list, the links,
					// the message and the external links.
					sb.Append("<table cellspacing=\"3\" cellpadding=\"0\" width=\"100%\" style=\"color:#000000; background-color:#FDF5E6\">" + "\r\n");
					sb.Append("<tr valign=\"top\">" + "\r\n");
					sb.Append("<td style=\"border: 1px solid #777; padding: 0.3em;\">" + "\r\n");
					sb.Append("<p style=\"border: 0; margin: 2; padding: 0.1em 0 0.1em 1em; font-size: 9pt; color: #000000; background-color: #FFDAB9;\">- Soul共有Body一覧 -</p>" + "\r\n");
					sb.Append("<div id=\"This.Soul.ShareBodyList\" style=\"");
					sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));
					sb.Append("\">" + "\r\n");

					// Body一覧表示
					MapIOBody body;
					foreach (MapIOBody item in this._soul.BodyList.Values)
					{
						body = item;

						if (body != this)
						{
							if (dodAppend == false)
							{
								sb.Append("<br>" + "\r\n");
							}

							dodAppend = false;

							// {親bodyの情報} - このbodyの情報
							string bodyMapPath = "";
							CreateMapPathText(ref bodyMapPath, body, 0);

							sb.Append(bodyMapPath + "\r\n");
						}
					}
					sb.Append("</div>" + "\r\n");
					sb.Append("</td>" + "\r\n");
					sb.Append("</tr>" + "\r\n");
					sb.Append("</table>" + "\r\n");

					// テンプレートのキーを置換する
					html = html.Replace("#This.Soul.Shares#", sb.ToString());
				}
				else
				{
					html = html.Replace("#This.Soul.Shares#", "");
				}

				// ソウルメイト
				string soulMatesString = null;
				// Each soul mate links to the page of its soul's FirstBody, with the mate soul's
				// ID as the link text.
				if (this._soul.SoulMateList.Count > 0)
				{
					sb = new StringBuilder();

					sb.Append("<div id=\"This.Soul.SoulMates\" style=\"");
					sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));
					sb.Append("\">");
					foreach (MapIOSoulMate ms in this._soul.SoulMateList.Values)
					{
						sb.Append("<a href=\"" + HttpUtility.HtmlEncode(ms.Soul.FirstBody.FileID) + ".html\" target=\"_self\">");
						sb.Append(HttpUtility.HtmlEncode(ms.Soul.ID));
						sb.Append("</a>");
						sb.Append("&nbsp;&nbsp;");
					}
					sb.Append("</div>");

					// The CRLF is added only when soul mates exist. The empty check below then
					// decides whether the box is rendered.
					soulMatesString = sb.ToString() + "\r\n";
				}

				// テンプレートのキーを置換する
				sb = new StringBuilder();

				// ソウルメイトが存在する時だけ、レンダリングする
				if (!string.IsNullOrEmpty(soulMatesString))
				{
					sb.Append("<table cellspacing=\"3\" cellpadding=\"0\" width=\"100%\" style=\"color:#000000; background-color:#FDF5E6\">" + "\r\n");
					sb.Append("<tr valign=\"top\">" + "\r\n");
					sb.Append("<td style=\"border: 1px solid #777; padding: 0.3em;\">" + "\r\n");
					sb.Append("<p style=\"border: 0; margin: 2; padding: 0.1em 0 0.1em 1em; font-size: 9pt; color: #000000; background-color: #FFDAB9;\">- Link -</p>" + "\r\n");

					sb.Append(soulMatesString);

					sb.Append("</td>" + "\r\n");
					sb.Append("</tr>" + "\r\n");
					sb.Append("</table>" + "\r\n");

					// テンプレートのキーを置換する
					html = html.Replace("#This.Soul.SoulMates#", sb.ToString());
				}
				else
				{
					html = html.Replace("#This.Soul.SoulMates#", "");
				}

				// メッセージ
				string message = null;
				// Message text comes from the soul if present, otherwise from the line expression
				// for a connectable line. If neither exists, the section is removed.
				if (string.IsNullOrEmpty(_soul.Message) == false)
				{
					message = _soul.Message;
				}
				else
				{
					// 線アイテムなら、線表現
					GraphicsLine gLine = _baseBody as GraphicsLine;
					if (gLine != null && gLine.IsConnectable)
					{
						message = CreateLineExpression();
					}
				}

				// テンプレートのキーを置換する
				sb = new StringBuilder();

				// メッセージが存在する時だけ、レンダリングする
				if (!string.IsNullOrEmpty(message))
				{
					sb.Append("<table cellspacing=\"3\" cellpadding=\"0\" width=\"100%\" style=\"color:#000000; background-color:#FDF5E6\">" + "\r\n");
					sb.Append("<tr valign=\"top\">" + "\r\n");
					sb.Append("<td style=\"border: 1px solid #777; padding: 0.3em;\">" + "\r\n");
					sb.Append("<p style=\"border: 0; margin: 2; padding: 0.1em 0 0.1em 1em; font-size: 9pt; color: #000000; background-color: #FFDAB9;\">- メッセージ -</p>" + "\r\n");
					sb.Append("<div id=\"This.Soul.Message\" style=\"");
					// With a message font, the style is built from that font and the message
					// colour. Otherwise only a 10pt size is set.
					if (_messageFont != null)
					{
						sb.Append(MapIOUtil.CreateStyleTextFromFont(_messageFont, _messageColor));
					}
					else
					{
						sb.Append(MapIOUtil.CreateFontSizeAttr(10.0f));
					}
					sb.Append("\">");
					// Wrapping in <pre> keeps the message's line breaks and spacing after
					// encoding.
					sb.Append("<pre>");
					sb.Append(HttpUtility.HtmlEncode(message));
					sb.Append("</pre>");
					sb.Append("</div>" + "\r\n");

					sb.Append("</td>" + "\r\n");
					sb.Append("</tr>" + "\r\n");
					sb.Append("</table>" + "\r\n");

					// テンプレートのキーを置換する
					html = html.Replace("#This.Soul.Message#", sb.ToString());
				}
				else
				{
					html = html.Replace("#This.Soul.Message#", "");
				}

				// 外部リンク
				string linkString = null;

				// UrlLink
				if (_soul.UrlLinkList.Count > 0)
				{
					// The external links on this page come from the soul's link lists, while
					// HTMLDetailChild uses the body's own lists.
					sb = new StringBuilder();

					sb.Append("<div id=\"This.Soul.UrlLinks\" style=\"");
					sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));
					sb.Append("\">");
					sb.Append("- Url -<br>");
					foreach (LinkTo link in _soul.UrlLinkList)
					{
						// Both the target path and the display name are HTML-encoded, and each
						// link opens in a new window.
						sb.Append("<a href=\"" + HttpUtility.HtmlEncode(link.TargetPath) + "\" target=\"_blank\">");
						sb.Append(HttpUtility.HtmlEncode(link.DisplayName));
						sb.Append("</a>");
						sb.Append("&nbsp;&nbsp;");
					}
					sb.Append("</div>");
					linkString = sb.ToString() + "\r\n";
				}

				// DirectoryLink
				string directoryString = null;
				if (_soul.DirectoryLinkList.Count > 0)
				{
					sb = new StringBuilder();

					sb.Append("<div id=\"This.Soul.DirectoryLinks\" style=\"");
					sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));
					sb.Append("\">");
					sb.Append("- Dir -<br>");
					foreach (LinkTo link in _soul.DirectoryLinkList)
					{
						sb.Append("<a href=\"" + HttpUtility.HtmlEncode(link.TargetPath) + "\" target=\"_blank\">");
						sb.Append(HttpUtility.HtmlEncode(link.DisplayName));
						sb.Append("</a>");
						sb.Append("&nbsp;&nbsp;");
					}
					sb.Append("</div>");

					// Directory links are built the same way as URL links, only with a different
					// div id and heading.
					directoryString = sb.ToString() + "\r\n";
				}

				// FileLink
				string fileString = null;
				if (_soul.FileLinkList.Count > 0)
				{
					sb = new StringBuilder();

					sb.Append("<div id=\"This.Soul.FileLinks\" style=\"");
					sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));
					sb.Append("\">");
					sb.Append("- File -<br>");
					foreach (LinkTo link in _soul.FileLinkList)
					{
						sb.Append("<a href=\"" + HttpUtility.HtmlEncode(link.TargetPath) + "\" target=\"_blank\">");
						sb.Append(HttpUtility.HtmlEncode(link.DisplayName));
						sb.Append("</a>");
						sb.Append("&nbsp;&nbsp;");
					}
					sb.Append("</div>");

					// File links follow the same pattern, completing the three optional link
					// sections.
					fileString = sb.ToString() + "\r\n";
				}

				// テンプレートのキーを置換する
				sb = new StringBuilder();

				// 外部リンクが存在する時だけ、レンダリングする
				if (!string.IsNullOrEmpty(linkString) ||
					!string.IsNullOrEmpty(directoryString) ||
					!string.IsNullOrEmpty(fileString))
				{
					// The box is written only when at least one link kind exists. Sections appear
					// in the order Url, Dir, File, with a <br> only between sections that are
					// present.
					sb.Append("<table cellspacing=\"3\" cellpadding=\"0\" width=\"100%\" style=\"color:#000000; background-color:#FDF5E6\">" + "\r\n");
					sb.Append("<tr valign=\"top\">" + "\r\n");
					sb.Append("<td style=\"border: 1px solid #777; padding: 0.3em;\">" + "\r\n");
					sb.Append("<p style=\"border: 0; margin: 2; padding: 0.1em 0 0.1em 1em; font-size: 9pt; color: #000000; background-color: #FFDAB9;\">- 外部リンク -</p>" + "\r\n");

					bool dodAppend = true;

					if (!string.IsNullOrEmpty(linkString))
					{
						if (dodAppend == false)
						{
							sb.Append("<br>" + "\r\n");
						}
						dodAppend = false;
						sb.Append(linkString);
					}
					if (!string.IsNullOrEmpty(directoryString))
					{
						if (dodAppend == false)
						{
							sb.Append("<br>" + "\r\n");
						}
						dodAppend = false;
						sb.Append(directoryString);
					}
					if (!string.IsNullOrEmpty(fileString))
					{
						if (dodAppend == false)
						{
							sb.Append("<br>" + "\r\n");
						}
						dodAppend = false;
						sb.Append(fileString);
					}

					sb.Append("</td>" + "\r\n");
					sb.Append("</tr>" + "\r\n");
					sb.Append("</table>" + "\r\n");

					// テンプレートのキーを置換する
					html = html.Replace("#This.Soul.Links#", sb.ToString());
				}
				else
				{
					html = html.Replace("#This.Soul.Links#", "");
				}

				// Child記述Body
				bool first1 = true;

				sb = new StringBuilder();
				// Each child's card is appended in ChildList order, with a <br> between cards, and
				// no separator before the first or after the last.
				foreach (MapIOBody item in this._childList.Values)
				{
					if (first1 == false)
					{
						sb.Append("<br>" + "\r\n");
					}

					// Each child renders itself from its own fields and soul, so every child must
					// also have been through CreateLinks.
					sb.Append(item.HTMLDetailChild + "\r\n");
					first1 = false;
				}

				// テンプレートのキーを置換する
				html = html.Replace("#Child.Template#", sb.ToString());

				return html;
			}
		}

		/// <summary>
		///Body記述用html
		/// </summary>
		public string HTMLDetailChild
		{
			// Fills the card template for this body as it appears on its parent's page. It mirrors
			// the page header but adds attached sections (attributes, tag, soul mates, links) that
			// are separated by <br> only between the sections present.
			get
			{
				// Body記述用テンプレート
				string html = MapIOTemplates.GetHTMLContentDetailChildTemplate();

				// Body記述用 html を作る
				StringBuilder sb = new StringBuilder();

				// The frame colour is converted to HTML form, either a colour name or #RRGGBB, and
				// used for the card's frame placeholder.
				string frameColor =
					ColorTranslator.ToHtml(_insideFrameColor);

				// HTML置換
				html = html.Replace(
					"#Child.Body.InsideFrameColor#", frameColor);
				html = html.Replace(
					"#Child.Body.UniqueID#",
					HttpUtility.HtmlEncode(_uniqueId));

				// Soul情報

				// マーク

				// このBody記述用 html を作る
				sb = new StringBuilder();

				sb.Append("<span id=\"Child.Soul.Mark\" style=\"");

				// The mark span takes its style from the ID font without its colour. The mark
				// colour appended after it supplies the colour.
				if (_idFont != null)
				{
					sb.Append(MapIOUtil.CreateStyleTextFromFont(_idFont));
				}
				else
				{
					sb.Append(MapIOUtil.CreateFontSizeAttr(10.0f));
				}

				sb.Append(
					MapIOUtil.CreateFontColorAttrFromColor(this.MarkColor));

				sb.Append("\">");

				// マークされていれば、文字を追加
				string markpiece = "";
				if (_marked == true)
				{
					switch (this.MarkType)
					{
						case MarkType.STAR:
							markpiece = "★";
							break;

						case MarkType.CIRCLE:
							markpiece = "●";
							break;

						case MarkType.RECTANGLE:
							markpiece = "■";
							break;

						default:
							break;
					}
				}

				sb.Append(markpiece);
				sb.Append("</span>");

				// Card記述用テンプレートから、Card記述用 html に変換する
				html = html.Replace("#Child.Soul.Mark#", sb.ToString());

				// ID

				// このBody記述用 html を作る
				sb = new StringBuilder();

				sb.Append("<span id=\"Child.Soul.ID\" style=\"");

				if (_idFont != null)
				{
					// With an ID font, both the font style and the ID colour are applied.
					// Otherwise only a 10pt size is set.
					sb.Append(MapIOUtil.CreateStyleTextFromFont(_idFont, _idColor));
				}
				else
				{
					sb.Append(MapIOUtil.CreateFontSizeAttr(10.0f));
				}

				sb.Append("\">");

				// リンク作成
				sb.Append("<a href=\"" + _fileID + ".html\" target=\"_self\">");

				// 文字列が空なら「[IDなし]」
				if (_soul.ID.Equals(""))
				{
					// Only an empty soul ID is replaced with "[IDなし]". Any other value is encoded
					// and used as the link text.
					sb.Append("[IDなし]");
				}
				else
				{
					// 文字列をHTML用にエンコード
					sb.Append(HttpUtility.HtmlEncode(_soul.ID));
				}

				sb.Append("</a>");
				sb.Append("</span>");

				// 記述用テンプレートから、記述用 html に変換する
				html = html.Replace("#Child.Soul.ID#", sb.ToString());

				// 共有数
				string shareCountString = null;
				// The badges are built with the same rules as on the page: share count above one,
				// child count above one.
				if (_soul.BodyList.Count > 1)
				{
					sb = new StringBuilder();

					sb.Append("<table cellspacing=\"1\" cellpadding=\"3\" border=\"0\"><tr><td bgcolor=\"Yellow\">" +
						"<div id=\"Child.Soul.ShareCount\" " +
						"style=\"");
					sb.Append(
						MapIOUtil.CreateFontColorAttrFromColor(Color.Red));
					sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));
					sb.Append("\">");

					sb.Append("★" + _soul.BodyList.Count.ToString());
					sb.Append("</div></td></tr></table>");
					shareCountString = sb.ToString();
				}

				// And数
				string childCountString = null;
				MapIOBodyList mapIOBodyList = this.ChildList;
				if (mapIOBodyList.Count > 1)
				{
					sb = new StringBuilder();

					sb.Append("<table cellspacing=\"1\" cellpadding=\"3\" border=\"0\"><tr><td bgcolor=\"SteelBlue\">" +
						"<div id=\"Child.Body.ChildCount\" " +
						"style=\"");
					sb.Append(
						MapIOUtil.CreateFontColorAttrFromColor(Color.White));
					sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));
					sb.Append("\">");

					sb.Append("↓" + this.ChildList.Count.ToString());
					sb.Append("</div></td></tr></table>");
					childCountString = sb.ToString();
				}

				// 共有 と Andの数がある時だけ、テーブルにまとめる
				sb = new StringBuilder();
				if (!string.IsNullOrEmpty(shareCountString) ||
					!string.IsNullOrEmpty(childCountString))
				{
					// テーブル開始
					sb.Append("<table cellspacing=\"0\" cellpadding=\"0\" border=\"0\"><tr>");

					if (!string.IsNullOrEmpty(shareCountString))
					{
						sb.Append("<td>");
						sb.Append(shareCountString);
						sb.Append("</td>");
					}

					if (!string.IsNullOrEmpty(childCountString))
					{
						sb.Append("<td>");
						sb.Append(childCountString);
						sb.Append("</td>");
					}

					// テーブル終了
					sb.Append("</tr></table>");
				}

				// 記述用テンプレートから、記述用 html に変換する
				html = html.Replace(
					"#Child.Soul.ShareCount&Child.Body.ChildCount#",
					sb.ToString());

				// このBodyのUniqueID
				sb = new StringBuilder();

				sb.Append("<span id=\"Child.Soul.UniqueID\" style=\"");
				// As on the page, the UniqueID is rendered at 1pt in the inside-frame colour.
				sb.Append(MapIOUtil.CreateFontSizeAttr(1.0f));
				sb.Append(MapIOUtil.CreateFontColorAttrFromColor(_insideFrameColor));
				sb.Append("\">");

				// 文字列をHTML用にエンコード
				sb.Append(HttpUtility.HtmlEncode(_soul.UniqueID));
				sb.Append("</span>");

				// 記述用テンプレートから、記述用 html に変換する
				html = html.Replace("#Child.Soul.UniqueID#", sb.ToString());

				// メッセージ
				sb = new StringBuilder();

				sb.Append("<div id=\"Child.Soul.Message\" style=\"");

				if (_messageFont != null)
				{
					sb.Append(MapIOUtil.CreateStyleTextFromFont(_messageFont, _messageColor));
				}
				else
				{
					sb.Append(MapIOUtil.CreateFontSizeAttr(10.0f));
				}

				sb.Append("\">");

				// With no soul message, a connectable line shows its endpoint expression. Any
				// other item gets &nbsp; so the message div is not empty.
				if (string.IsNullOrEmpty(_soul.Message) == true)
				{
					// 線アイテムなら、線表現
					GraphicsLine gLine = _baseBody as GraphicsLine;
					if (gLine != null && gLine.IsConnectable)
					{
						sb.Append(
							HttpUtility.HtmlEncode(CreateLineExpression()));
					}
					else
					{
						sb.Append("&nbsp;");
					}
				}
				else
				{
					// A soul message is wrapped in <pre>, unlike the line expression, so its line
					// breaks survive.
					sb.Append("<pre>");
					sb.Append(HttpUtility.HtmlEncode(_soul.Message));
					sb.Append("</pre>");
				}

				sb.Append("</div>");

				// テンプレートに置換する
				html = html.Replace("#Child.Soul.Message#", sb.ToString());

				// 「添付情報」の書き込みを行ったか
				bool dodAppend = true;

				// 属性

				sb = new StringBuilder();
				// dodAppend stays true until some attached section writes text. Each later section
				// that is present gets a leading <br> only if an earlier one already wrote
				// something. For example, with no attributes, a tag and a URL, the tag has no
				// leading break and the URL has one.
				if (_attributes.Count > 0)
				{
					if (dodAppend == false)
					{
						sb.Append("<br>");
					}

					sb.Append("<div style=\"");
					sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));
					sb.Append("\">");
					sb.Append("- Attribute -<br>");
					sb.Append("</div>");

					// Unlike the page, the card lists this body's own attributes, one small
					// coloured table per attribute.
					foreach (GraphicsAttribute attr in this._attributes)
					{
						sb.Append("<table cellspacing=\"1\" cellpadding=\"2\" border=\"0\"><tr>"+
							"<td bgcolor=\"" + ColorTranslator.ToHtml(attr.BackColor) + "\">");
						sb.Append("<div id=\"Child.Body.Attributes\" " +
						"style=\"");

						// 属性表示CSS
						sb.Append(
							MapIOUtil.CreateFontColorAttrFromColor(attr.ForeColor));

						sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));

						sb.Append("\">");
						sb.Append(HttpUtility.HtmlEncode(attr.Value));
						sb.Append("</div>");

						sb.Append("</td></tr></table>");
					}
				}

				// 記述用テンプレートから、記述用 html に変換する
				html = html.Replace("#Child.Body.Attributes#", sb.ToString());

				// 「添付情報」の書き込みを判定する
				dodAppend = dodAppend && string.IsNullOrEmpty(sb.ToString());

				// タグ

				sb = new StringBuilder();
				// A null or empty tag writes nothing, and the placeholder becomes empty.
				if (!string.IsNullOrEmpty(this._tag))
				{
					if (dodAppend == false)
					{
						sb.Append("<br>");
					}

					sb.Append("<div id=\"Child.Soul.Tag\" " +
						"style=\"");
					sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));
					sb.Append("\">");

					sb.Append("- Tag -<br>");
					sb.Append(HttpUtility.HtmlEncode(this._tag));

					sb.Append("</div>");
				}

				// 記述用テンプレートから、記述用 html に変換する
				html = html.Replace("#Child.Soul.Tag#", sb.ToString());

				// 「添付情報」の書き込みを判定する
				dodAppend = dodAppend && string.IsNullOrEmpty(sb.ToString());

				// ソウルメイト

				sb = new StringBuilder();
				if (this._soul.SoulMateList.Count > 0)
				{
					if (dodAppend == false)
					{
						sb.Append("<br>");
					}

					sb.Append("<div id=\"Child.Soul.SoulMates\" " +
						"style=\"");
					sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));
					sb.Append("\">");

					sb.Append("- Link -<br>");

					MapIOSoulMate ms;
					// Each soul mate link is followed by <br>, so mates stack vertically here,
					// while the page places them side by side.
					foreach (MapIOSoulMate item in _soul.SoulMateList.Values)
					{
						ms = item;
						sb.Append("<a href=\"" + HttpUtility.HtmlEncode(ms.Soul.FirstBody.FileID) + @".html"
							+ "\" target=\"_self\">");
						sb.Append(HttpUtility.HtmlEncode(ms.Soul.ID));
						sb.Append("</a><br>");
					}

					sb.Append("</div>");
				}

				// 記述用テンプレートから、記述用 html に変換する
				html = html.Replace("#Child.Soul.SoulMates#", sb.ToString());

				// 「添付情報」の書き込みを判定する
				dodAppend = dodAppend && string.IsNullOrEmpty(sb.ToString());

				// 外部リンク

				// UrlLink
				sb = new StringBuilder();
				// The card uses this body's own URL, directory and file lists. Each of those lists
				// is empty unless the base item carried links.
				if (this.UrlLinkList.Count > 0)
				{
					if (dodAppend == false)
					{
						sb.Append("<br>");
					}

					sb.Append("<div id=\"Child.Body.UrlLinks\" style=\"");
					sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));
					sb.Append("\">");
					sb.Append("- Url -<br>");
					foreach (LinkTo link in this.UrlLinkList)
					{
						sb.Append("<a href=\"" + HttpUtility.HtmlEncode(link.TargetPath)
							+ "\" target=\"_blank\">");
						sb.Append(HttpUtility.HtmlEncode(link.DisplayName));
						sb.Append("</a>");
						sb.Append("<br>");
					}
					sb.Append("</div>");

				}

				// 記述用テンプレートから、記述用 html に変換する
				html = html.Replace("#Child.Body.UrlLinks#", sb.ToString());

				// 「添付情報」の書き込みを判定する
				dodAppend = dodAppend && string.IsNullOrEmpty(sb.ToString());

				// DirectoryLink
				sb = new StringBuilder();
				if (this.DirectoryLinkList.Count > 0)
				{
					if (dodAppend == false)
					{
						sb.Append("<br>");
					}

					sb.Append("<div id=\"Child.Body.DirectoryLinks\" style=\"");
					sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));
					sb.Append("\">");
					sb.Append("- Dir -<br>");
					foreach (LinkTo link in this.DirectoryLinkList)
					{
						sb.Append("<a href=\"" + HttpUtility.HtmlEncode(link.TargetPath) + "\" target=\"_blank\">");
						sb.Append(HttpUtility.HtmlEncode(link.DisplayName));
						sb.Append("</a>");
						sb.Append("<br>");
					}
					sb.Append("</div>");
				}

				// 記述用テンプレートから、記述用 html に変換する
				html = html.Replace("#Child.Body.DirectoryLinks#", sb.ToString());

				// 「添付情報」の書き込みを判定する
				dodAppend = dodAppend && string.IsNullOrEmpty(sb.ToString());

				// FileLink
				sb = new StringBuilder();
				if (this.FileLinkList.Count > 0)
				{
					if (dodAppend == false)
					{
						sb.Append("<br>");
					}

					sb.Append("<div id=\"Child.Body.FileLinks\" style=\"");
					sb.Append(MapIOUtil.CreateFontSizeAttr(9.0f));
					sb.Append("\">");
					sb.Append("- File -<br>");
					foreach (LinkTo link in this.FileLinkList)
					{
						sb.Append("<a href=\"" + HttpUtility.HtmlEncode(link.TargetPath) + "\" target=\"_blank\">");
						sb.Append(HttpUtility.HtmlEncode(link.DisplayName));
						sb.Append("</a>");
						sb.Append("<br>");
					}
					sb.Append("</div>");
				}

				// 記述用テンプレートから、記述用 html に変換する
				html = html.Replace("#Child.Body.FileLinks#", sb.ToString());

				// 「添付情報」の書き込みを判定する
				dodAppend = dodAppend && string.IsNullOrEmpty(sb.ToString());

				// ダミー
				// 「添付情報」が空の時は、ダミーで空白を強制的に入れておく
				String dummy = null;
				// When no attached section wrote anything, #Dummy1# receives &nbsp;. Otherwise it
				// is replaced with null, which string.Replace treats as empty and removes the key.
				if (dodAppend == true)
				{
					dummy = "&nbsp;";
				}
				html = html.Replace("#Dummy1#", dummy);

				return html;
			}
		}

		/// <summary>
		/// マップパスを記述する。再帰的に個別記述Bodyがくっつけられる
		/// </summary>
		/// <param name="text">マップパスを記述するためのstring</param>
		/// <param name="target">ターゲット</param>
		/// <param name="depth">遡る階層</param>
		/// <returns>マップパス</returns>
		private string CreateMapPathText(ref string text, MapIOBody target, int depth)
		{
			// 文字列を追加する
			text = "<a href=\""
					+ HttpUtility.HtmlEncode(target.FileID)
					+ ".html\" target=\"_self\">"
				+ HttpUtility.HtmlEncode(target.ID) + "</a>" + text;

			// 再帰的に参照する
			if (target.ParentBody != null && depth < 10)
			{
				// A parent exists and fewer than ten steps have been taken, so a separator is
				// prepended and the walk moves up. Depths 0 to 10 each add one link, so a path
				// holds at most eleven links.
				text = " - " + text;
				depth++;
				// The recursion writes through the same ref string, so each ancestor's link ends
				// up in front of the text built so far.
				CreateMapPathText(ref text, target.ParentBody, depth);
			}

			// The returned value equals the ref string, and the callers here use only the ref
			// string.
			return text;
		}

		/// <summary>
		/// 線表現を取得する
		/// </summary>
		/// <returns></returns>
		private string CreateLineExpression()
		{
			// The result is "[線]" followed by the IDs of the connected graphics joined by "<=>". A
			// line joining A and B gives "[線]A<=>B", and a line with no connections gives just
			// "[線]".
			StringBuilder sb = new StringBuilder();

			sb.Append("[線]");

			string accessKey = "";
			bool firstFlag = true;

			// Callers reach this method only after checking that _baseBody is a connectable
			// GraphicsLine.
			GraphicsLine g = _baseBody as GraphicsLine;
			foreach (GraphicsConnect gc1 in g.ConnectList)
			{
				// The separator is empty on the first pass and then set to "<=>", so it appears
				// only between IDs.
				sb.Append(accessKey);
				sb.Append(gc1.Graphics.ID);

				if (firstFlag == true)
				{
					firstFlag = false;
					accessKey = "<=>";
				}
			}

			return sb.ToString();
		}

		#endregion 
	}
}
