/*
 * Draws one node box of an overlook view of souls. The node shows the soul's mark, ID, counts,
 * attributes, parent and child links, message, linked items and images in a fixed order, and each
 * part is placed from the rectangles that earlier parts stored. CalcBeDrawnOnBounds runs the same
 * steps, without the fill, on a 1 by 1 bitmap to size the node and decide its validity, and
 * BeDrawnOn paints it for real. Nodes form a tree through their ConnectFrom and ConnectTo lists.
 * Sync grows that tree from the soul's mates using a reusable pool, Expanded and DoExpand hide or
 * show descendants, and the mouse handlers hit-test the stored rectangles to highlight, open and
 * follow links.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;

namespace SoulLinkMap
{
	/// <summary>
	/// 俯瞰ビューのノード。
	/// </summary>
	[Serializable()]
	public class BusinessOverlookSoul : GraphicsRectangle
	{
		#region 列挙型の定義

		/// <summary>
		/// ノードの方向。
		/// </summary>
		[Flags]
		public enum NodeDirectionType : int
		{
			/// <summary>
			/// TOP is zero, so as a flag it sets no bit. In the nested search, a nodeDirection of
			/// TOP makes (nodeDirection &amp; BOTTOM) zero and skips every BOTTOM child, while
			/// BOTTOM lets them through.
			/// </summary>
			TOP = 0,
			/// <summary>
			/// Sync gives every child node it creates or reuses the BOTTOM direction, one level
			/// deeper than its parent's NodeNumber.
			/// </summary>
			BOTTOM = 1,
		}

		#endregion

		#region イベントの定義

		/// <summary>
		/// 俯瞰の中心に設定の処理を実施する場合に使用。
		/// </summary>
		public delegate void DoCenterOfOverlookViewEventEventHandler(BusinessOverlookSoul sender, EventArgs e);

		/// <summary>
		/// Expandが変更になった場合に使用。
		/// </summary>
		public delegate void ExpandChangedEventHandler(BusinessOverlookSoul sender, EventArgs e);

		#endregion

		#region インナークラスの定義

		/// <summary>
		/// このソールの、描画されているノードのうち、同一の階層のノードを選択したことを知らせるイベントの際に飛ばす情報。
		/// </summary>
		public class SameNodeDoSelectEventArgs : EventArgs
		{
			/// <summary>
			/// ノードの親子順を示すための番号の方向
			/// </summary>
			protected NodeDirectionType _nodeDirection;

			/// <summary>
			/// ノードの親子順を示すための番号
			/// </summary>
			protected int _nodeNumber;

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="businessOverlookSoul">BusinessOverlookSoulオブジェクト</param>
			public SameNodeDoSelectEventArgs(BusinessOverlookSoul businessOverlookSoul)
			{
				// 値を退避
				_nodeDirection = businessOverlookSoul.NodeDirection;
				// Both values are copied when the args are built. Handlers therefore see the
				// sender's direction and number as they were at the click, even if the node is
				// later reinitialized from the pool.
				_nodeNumber = businessOverlookSoul.NodeNumber;

			}	// End of Constructor

			/// <summary>
			/// ノードの親子順を示すための番号の方向
			/// </summary>
			public NodeDirectionType NodeDirection
			{
				get { return _nodeDirection; }
			}

			/// <summary>
			/// ノードの親子順を示すための番号
			/// </summary>
			public int NodeNumber
			{
				get { return _nodeNumber; }
			}

		}	// End of Class

		#endregion

		#region フィールド

		/// <summary>
		/// ノードの親子順を示すための番号の方向
		/// </summary>
		protected NodeDirectionType _nodeDirection;

		/// <summary>
		/// ノードの親子順を示すための番号
		/// </summary>
		protected int _nodeNumber;

		/// <summary>
		/// 斜線で塗り潰す場合は「true」
		/// </summary>
		protected bool _doFillFigureWithHatchBrush;

		/// <summary>
		/// 描画された親線の境界線
		/// </summary>
		protected Rectangle _beDrawnOnParentLine;

		/// <summary>
		/// 描画されたExpandの境界線
		/// </summary>
		protected Rectangle _beDrawnOnBoundsExpand;

		/// <summary>
		/// 描画された親ソールリンクの境界線
		/// </summary>
		protected Rectangle _beDrawnOnBoundsParentSoulLink;

		/// <summary>
		/// 描画された子ソールリンクの境界線
		/// </summary>
		protected Rectangle _beDrawnOnBoundsChildSoulLink;

		/// <summary>
		/// 描画されたリンク先一覧の境界線
		/// </summary>
		protected Rectangle _beDrawnOnBoundsLinkedItems;

		/// <summary>
		/// 描画された画像の境界線
		/// </summary>
		protected Rectangle _beDrawnOnBoundsImage;

		/// <summary>
		/// コネクトから来ているグラフィックスのリスト
		/// </summary>
		protected GraphicsBaseList _connectFromGraphicsList = new GraphicsBaseList();

		/// <summary>
		/// コネクト先のグラフィックスのリスト
		/// </summary>
		protected GraphicsBaseList _connectToGraphicsList = new GraphicsBaseList();

		/// <summary>
		/// 有効状態
		/// </summary>
		protected bool _valid = true;

		/// <summary>
		/// 展開状態
		/// </summary>
		protected bool _expanded = true;

		/// <summary>
		/// 親ソールリンクの表示
		/// </summary>
		protected bool _displayParentSoulLink = true;

		/// <summary>
		/// 子ソールリンクの表示
		/// </summary>
		protected bool _displayChildSoulLink = true;

		/// <summary>
		/// リンク先一覧の表示
		/// </summary>
		protected bool _displayLinkedItems = true;

		/// <summary>
		/// ディレクトリ名を常に長くする
		/// </summary>
		protected bool _displayLongDirectoryName = true;

		/// <summary>
		/// 画像の表示
		/// </summary>
		protected bool _displayImage = true;

		/// <summary>
		/// Body一覧の画像
		/// </summary>
		protected List<Image> _imageList = new List<Image>();

		/// <summary>
		/// 余白
		/// </summary>
		protected int _margin = 4;

		/// <summary>
		/// 最小幅
		/// </summary>
		protected int _minWidth = 70;

		/// <summary>
		/// 最大幅
		/// </summary>
		protected int _maxWidth = 300;

		/// <summary>
		/// メッセージの最大高さ
		/// </summary>
		protected int _maxMessageHeight = 300;

		/// <summary>
		/// 画像の最大高さ
		/// </summary>
		protected int _maxImageHeight = 100;

		/// <summary>
		/// 描画されたリンク先の一覧
		/// </summary>
		protected DrawnLinkToList _drawnLinkToList = new DrawnLinkToList();

		/// <summary>
		/// 描画された親ソールリンクの一覧
		/// </summary>
		protected DrawnSoulLinkToList _drawnParentSoulLinkToList = new DrawnSoulLinkToList();

		/// <summary>
		/// 描画された子ソールリンクの一覧
		/// </summary>
		protected DrawnSoulLinkToList _drawnChildSoulLinkToList = new DrawnSoulLinkToList();

		/// <summary>
		/// 描画されたSoulメイトの矢印の一覧
		/// </summary>
		protected DrawnSoulMateArrowList _drawnSoulMateArrowList = new DrawnSoulMateArrowList();

		#endregion

		#region イベントの定義

		/// <summary>
		/// このソールの、描画されているノードのうち、同一の階層のノードを選択したことを知らせるイベントの際に飛ばす情報。
		/// </summary>
		public delegate void SameNodeDoSelectEventHandler(BusinessOverlookSoul sender, SameNodeDoSelectEventArgs e);

		/// <summary>
		/// このソールの、描画されているノードのうち、同一の階層のノードを選択したことを知らせるイベント。
		/// </summary>
		public virtual event SameNodeDoSelectEventHandler OnSameNodeDoSelect = null;

		/// <summary>
		/// 俯瞰の中心に設定の処理を実施する場合に使用。
		/// </summary>
		public virtual event DoCenterOfOverlookViewEventEventHandler OnDoCenterOfOverlookView = null;

		/// <summary>
		/// Expandが変更になった場合に使用。
		/// </summary>
		public virtual event ExpandChangedEventHandler OnExpandChanged = null;

		/// <summary>
		/// 親ソールへのリンク起動を処理した際に呼び出す。
		/// </summary>
		public virtual event GraphicsDoLinkSoulEventHandler OnDoLinkParentSoul = null;

		/// <summary>
		/// 子ソールへのリンク起動を処理した際に呼び出す。
		/// </summary>
		public virtual event GraphicsDoLinkSoulEventHandler OnDoLinkChildSoul = null;

		#endregion

		#region コンストラクタ - BusinessOverlookSoul(Point, int, int,  NodeDirectionType, int, SoulOfGraphics)

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="location">Location</param>
		/// <param name="width">Width</param>
		/// <param name="height">Height</param>
		/// <param name="nodeDirection">ノードの親子順を示すための番号の方向</param>
		/// <param name="nodeNumber">ノードの親子順を示すための番号</param>
		/// <param name="soul">SoulOfGraphics オブジェクト</param>
		public BusinessOverlookSoul(Point location, int width, int height, NodeDirectionType nodeDirection, int nodeNumber, SoulOfGraphics soul)
			: this(null, location, width, height, nodeDirection, nodeNumber, soul)
		{
		}	// End of Constructor

		#endregion

		#region コンストラクタ - BusinessOverlookSoul(BusinessOverlookSoul, Point, int, int, BusinessOverlookSoul.NodeDirectionType, int, SoulOfGraphics)

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="location">Location</param>
		/// <param name="width">Width</param>
		/// <param name="height">Height</param>
		/// <param name="nodeDirection">ノードの親子順を示すための番号の方向</param>
		/// <param name="nodeNumber">ノードの親子順を示すための番号</param>
		/// <param name="soul">SoulOfGraphics オブジェクト</param>
		public BusinessOverlookSoul(BusinessOverlookSoul parent, Point location, int width, int height, NodeDirectionType nodeDirection, int nodeNumber, SoulOfGraphics soul)
			:base(location, width, height)
		{
			// With a parent, the link is made in both directions: this node goes once into the
			// parent's ConnectTo list, and the parent goes into this node's ConnectFrom list.
			// Without a parent both lists stay empty, and visibility and expansion keep their
			// field values.
			if (parent != null)
			{
				if (!parent.ConnectToGraphicsList.Contains(this))
				{
					parent.ConnectToGraphicsList.Add(this);
				}
				_connectFromGraphicsList.Add(parent);
				// 親の状態に合わせる
				if (parent.Expanded)
				{
					// A child of an expanded parent starts shown and expanded. A child of a
					// collapsed parent starts hidden and collapsed, and DoExpand on the parent
					// later sets its _visible field directly.
					_visible = true;
					_expanded = true;
				}
				else
				{
					_visible = false;
					_expanded = false;
				}
			}
			// ソールへの参照を設定する
			Init(nodeDirection, nodeNumber, soul);

			// 動かした場合のイベント
			OnDragAndMoved += new GraphicsDragAndMovedEventHandler(BusinessOverlookSoul_OnDragAndMoved);

		}	// End of Constructor - BusinessOverlookSoul(BusinessOverlookSoul, Point, int, int,  NodeDirectionType, int, SoulOfGraphics)

		#endregion

		#region メソッド - private void Init(ImapNodeDirection nodeDirection, int nodeNumber, SoulOfGraphics soul)

		/// <summary>
		/// インスタンスを生成する際の初期化処理。
		/// </summary>
		/// <param name="nodeDirection">ノードの親子順を示すための番号の方向</param>
		/// <param name="nodeNumber">ノードの親子順を示すための番号</param>
		/// <param name="soul">Soul</param>
		private void Init(NodeDirectionType nodeDirection, int nodeNumber, SoulOfGraphics soul)
		{
			// Fonts are cloned from the shared settings, so each node works on its own Font
			// instances rather than the ones held by BusinessCommonResource.Setting.
			IDFont = ((Font)BusinessCommonResource.Setting.OverlookViewIdFont.Clone());

			// メッセージフォントを設定
			MessageFont = ((Font)BusinessCommonResource.Setting.OverlookViewMessageFont.Clone());

			// メッセージカラーを設定
			MessageColor = Color.Black;

			// ソールのコンテンツの移動可否
			_canDragFourSide = false;

			// 枠外にする場合の、枠の描画用
			_outsideFrameDashStyle = DashStyle.Dot;
			// These frame colors are defaults. Allocate, called at the end of Init, replaces the
			// outside and inside frame colors from the soul's body properties whenever the soul is
			// not null, so these values only remain for a null soul.
			_outsideFrameColor = Color.Black;
			_outsideFrameSelectedColor = Color.Red;
			_outsideFrameSelectedWidth = 2;

			// 枠内にする場合の、枠の描画用
			_insideFrameColor = Color.White;

			// ImapNodeDirection
			_nodeDirection = nodeDirection;
			// NodeNumber
			_nodeNumber = nodeNumber;

			// 初期値が非表示で開始
			_displayChildCount = false;

			// 描画ポイントは非表示で開始
			DisplayPointOnGraphics = false;

			// ソールへの参照を設定する
			Allocate(soul);

		}	// End of Method - void Init(ImapNodeDirection nodeDirection, int nodeNumber, SoulOfGraphics soul)

		#endregion

		#region メソッド - public void Initialize(BusinessOverlookSoul parent, BusinessOverlookSoul.NodeDirectionType nodeDirection, int nodeNumber, SoulOfGraphics soul)

		/// <summary>
		/// 再利用の為の初期化処理
		/// </summary>
		/// <param name="parent">親</param>
		/// <param name="nodeDirection">ノードの親子順を示すための番号の方向</param>
		/// <param name="nodeNumber">ノードの親子順を示すための番号</param>
		/// <param name="soul">SoulOfGraphics オブジェクト</param>
		public void Initialize(BusinessOverlookSoul parent, NodeDirectionType nodeDirection, int nodeNumber, SoulOfGraphics soul)
		{
			// 親の状態に合わせる
			if ((parent != null) && parent.Expanded)
			{
				// Unlike the constructor, a null parent here makes the reused node hidden and
				// collapsed instead of keeping earlier values. Only a child of an expanded parent
				// comes back visible and expanded.
				_visible = true;
				_expanded = true;
			}
			else
			{
				_visible = false;
				_expanded = false;
			}
			// 後始末をする
			_connectToGraphicsList.Clear();
			// Every connection list and every per-draw hit-test list is emptied, so nothing from
			// the node's previous use in the pool shows up in tree walks or mouse hit tests.
			_connectFromGraphicsList.Clear();
			_drawnLinkToList.Clear();
			_drawnParentSoulLinkToList.Clear();
			_drawnChildSoulLinkToList.Clear();
			_drawnSoulMateArrowList.Clear();

			// Enabled and valid are restored and the node is unselected. _valid stays true until
			// the next CalcBeDrawnOnBounds decides otherwise.
			_enabled = true;
			_valid = true;

			// The image list is emptied here and refilled by BuildImageList when Init calls
			// Allocate with a non-null soul.
			_imageList.Clear();
			_doFillFigureWithHatchBrush = false;

			_selected = false;

			// Each display flag listed here is reset to on, except _displayChildCount, which is
			// off as Init also sets it. Sync then overrides these through ApplyViewSettings.
			_displayLongDirectoryName = true;
			_displayMark = true;
			_displaySoulCount = true;
			_displaySoulMateCount = true;
			_displayParentCount = true;
			_displayChildCount = false;
			_displayAttributes = true;
			_displayParentSoulLink = true;
			_displayChildSoulLink = true;
			_displaySoulMateLink = true;
			_displayMessage = true;
			_displayLinkedItems = true;
			_displayImage = true;

			// Size is zeroed and the node moved to the origin before reuse. Width and Height are
			// set again by DrawFigure during the next CalcBeDrawnOnBounds or BeDrawnOn.
			Width = 0;
			Height = 0;
			// 原点移動による描画サイズのずれを防止
			MoveTo(new Point(0, 0));

			// The parent link is rebuilt in both directions after the lists were cleared above.
			// The drag handler added in the constructor is still attached, so it is not added
			// again here.
			if (parent != null)
			{
				if (!parent.ConnectToGraphicsList.Contains(this))
				{
					parent.ConnectToGraphicsList.Add(this);
				}
				_connectFromGraphicsList.Add(parent);
			}

			// 初期化処理
			Init(nodeDirection, nodeNumber, soul);

		}	// End of Method - void Initialize(BusinessOverlookSoul parent, BusinessOverlookSoul.NodeDirectionType nodeDirection, int nodeNumber, SoulOfGraphics soul)

		#endregion

		#region メソッド - public void Allocate(SoulOfGraphics from)

		/// <summary>
		/// Sould属性化で設定する属性。
		/// </summary>
		/// <param name="from">SoulOfGraphics</param>
		public void Allocate(SoulOfGraphics from)
		{
			// 参照するソールを再設定
			if (from == null)
			{
				// With a null soul only the reference is cleared. The method returns before
				// BuildImageList, so _imageList and the colors keep what they held.
				_soul = null;
				return;
			}
			// _soul must be set before BuildImageList and the property reads, because both go
			// through it; BodyList simply returns _soul.BodyList.
			_soul = from;
			// body一覧の画像を取得
			BuildImageList();

			// _markTypeとargbColorを取得
			_idColor = (Color)BodyList.GetProperty("IDColor", Color.Black);
			// Each property falls back to the given default when it is not stored, and the cast
			// expects the stored value to have that type. Example: with no InsideFrameColor
			// stored, the fill color becomes White.
			_insideFrameColor = (Color)BodyList.GetProperty("InsideFrameColor", Color.White);
			_insideFrameColorIsLinearGradient = (bool)BodyList.GetProperty("InsideFrameColorIsLinearGradient", false);
			_insideFrameColorLinearGradientMode = (LinearGradientMode)BodyList.GetProperty("InsideFrameColorLinearGradientMode", LinearGradientMode.Vertical);
			_outsideFrameColor = (Color)BodyList.GetProperty("OutsideFrameColor", Color.Black);
			_markType = (MarkType)BodyList.GetProperty("MarkType", MarkType.STAR);
			_markColor = (Color)BodyList.GetProperty("MarkColor", Color.Red);
			// This overwrites the DisplayLongDirectoryName value that Initialize reset, so the
			// soul's stored setting decides how directories are shown.
			_displayLongDirectoryName = (bool)BodyList.GetProperty("DisplayLongDirectoryName", true);
		}	// End of Method - void Allocate(SoulOfGraphics from)

		#endregion

		#region メソッド - private void BuildImageList()

		/// <summary>
		/// Body一覧の画像を作成する
		/// </summary>
		private void BuildImageList()
		{
			// The list is cleared first, so rebuilding never duplicates images; a null soul leaves
			// it empty.
			_imageList.Clear();
			if (_soul == null)
			{
				return;
			}

			List<string> imagePathList = _soul.BodyImagePathList;
			foreach (string imagePath in imagePathList)
			{
				// Each path is loaded on its own. A file that fails to load is skipped without a
				// message, so _imageList can end up shorter than BodyImagePathList, and DrawImage
				// draws only what loaded.
				try
				{
					Image image = Image.FromFile(imagePath);
					_imageList.Add(image);
				}
				catch (Exception)
				{
					// 読込失敗
				}
			}

		}	// End of Method - private void BuildImageList()

		#endregion

		#region メソッド - protected override void CreateContextMenuStrip()

		/// <summary>
		/// コンテキストメニューの設定
		/// </summary>
		protected override void CreateContextMenuStrip()
		{
			// コンテキストメニューストリップの生成
			_contextMenu = new ContextMenuStrip();

			// メニュー項目の作成
			_contextMenu.Items.Add(new ToolStripMenuItem("俯瞰の中心にする(&G)", null, new EventHandler(OnDoCenterOfOverlookView_Click), "OnDoCenterOfOverlookView"));
			_contextMenu.Items.Add(new ToolStripSeparator() { Name = "Separator1"});
			// The last argument of each item is its name key. ControlContextMenu looks items up by
			// these keys, so renaming a key stops its enable or check update.
			_contextMenu.Items.Add(new ToolStripMenuItem("新ウィンドウでダイブ(&J)", null, new EventHandler(OnDiveInNewWindow_Click), "OnDiveInNewWindow"));
			_contextMenu.Items.Add(new ToolStripSeparator() { Name = "Separator2"});
			_contextMenu.Items.Add(new ToolStripMenuItem("子ノードを展開(&K)", null, new EventHandler(OnExpandChildNode_Click), "OnExpandChildNode"));
			_contextMenu.Items.Add(new ToolStripSeparator() { Name = "Separator3"});
			_contextMenu.Items.Add(new ToolStripMenuItem("子ノードを全て選択(&Y)", null, new EventHandler(OnChildItemsDoSelect_Click), "OnChildItemsDoSelect"));
			_contextMenu.Items.Add(new ToolStripMenuItem("同一階層ノードを全て選択(&S)", null, new EventHandler(OnSameNodeDoSelect_Click), "OnSameNodeDoSelect"));
			_contextMenu.Items.Add(new ToolStripSeparator() { Name = "Separator4"});
			_contextMenu.Items.Add(new ToolStripMenuItem("コピー(&C)", null, new EventHandler(OnCopy_Click), "OnCopy"));
			_contextMenu.Items.Add(new ToolStripMenuItem("コピー(追加)(&N)", null, new EventHandler(OnCopyAdd_Click), "OnCopyAdd"));
			_contextMenu.Items.Add(new ToolStripSeparator() { Name = "Separator0"});
			// The combo item has no click handler of its own; it only hosts a drop-down with the
			// bulk-open entry.
			var soulLinkMapCombo = new ToolStripMenuItem("SoulLinkMapコンボ(&P)", null, null, "OnSoulLinkMapCombo");
			_contextMenu.Items.Add(soulLinkMapCombo);
			soulLinkMapCombo.DropDown.Items.Add(new ToolStripMenuItem("Body一括オープン(&B)", null, new EventHandler(OnBodyListOpenInNewWindow_Click), "OnBodyListOpenInNewWindow"));
			_contextMenu.Items.Add(new ToolStripSeparator() { Name = "Separator5"});
			_contextMenu.Items.Add(new ToolStripMenuItem("Soulを入れ替える(&U)", null, new EventHandler(OnDoTwinSoul_Click), "OnDoTwinSoul"));
			_contextMenu.Items.Add(new ToolStripMenuItem("SoulMateを追加する(&Z)", null, new EventHandler(OnDoAddSoulMate_Click), "OnDoAddSoulMate"));
			_contextMenu.Items.Add(new ToolStripMenuItem("SoulMateを編集する(&V)", null, new EventHandler(OnDoEditSoulMate_Click), "OnDoEditSoulMate"));
			_contextMenu.Items.Add(new ToolStripSeparator() { Name = "Separator6"});
			// OnBodyList and OnMark are keys that ControlContextMenu updates.
			_contextMenu.Items.Add(new ToolStripMenuItem("Body一覧(&B)", null, new EventHandler(OnBodyList_Click), "OnBodyList"));
			_contextMenu.Items.Add(new ToolStripSeparator() { Name = "Separator7"});
			_contextMenu.Items.Add(new ToolStripMenuItem("ID編集(&I)", null, new EventHandler(OnEditId_Click), "OnEditId"));
			_contextMenu.Items.Add(new ToolStripMenuItem("タグ編集(&T)", null, new EventHandler(OnEditTag_Click), "OnEditTag"));
			_contextMenu.Items.Add(new ToolStripMenuItem("メッセージ編集(&M)", null, new EventHandler(OnEditMessage_Click), "OnEditMessage"));
			_contextMenu.Items.Add(new ToolStripMenuItem("マーク(&K)", null, new EventHandler(OnMark_Click), "OnMark"));
			_contextMenu.Items.Add(new ToolStripMenuItem("属性編集(&W)", null, new EventHandler(OnEditAttribute_Click), "OnEditAttribute"));
			_contextMenu.Items.Add(new ToolStripSeparator() { Name = "Separator8"});
			_contextMenu.Items.Add(new ToolStripMenuItem("書式を設定する(&S)", null, new EventHandler(OnDetailProperty_Click), "OnDetailProperty"));
			_contextMenu.Items.Add(new ToolStripSeparator() { Name = "Separator9"});
			_contextMenu.Items.Add(new ToolStripMenuItem("リンク先を編集する(&Q)", null, new EventHandler(OnEditLinkToList_Click), "OnEditLinkToList"));

		}	// End of Method - CreateContextMenuStrip()

		/// <summary>
		/// 「リンク先を編集する」メニュー選択時の処理。
		/// </summary>
		private void OnEditLinkToList_Click(object sender, System.EventArgs e)
		{
			// このSoulのbody一覧を生成する
			BusinessFilerGraphicsBaseList filerGraphicsList = new BusinessFilerGraphicsBaseList(BodyList);

			// The filer list is built fresh from BodyList for each click. The dialog is modal and
			// is disposed when the using block ends.
			using (var form = new GraphicsEditLinkToList())
			{
				form.BodyList = filerGraphicsList;
				form.ShowDialog();
			}
		}	// End of Method - private void OnEditLinkToList_Click(object sender, System.EventArgs e)

		/// <summary>
		/// 「俯瞰の中心にする」メニュー選択時の処理。
		/// </summary>
		protected void OnDoCenterOfOverlookView_Click(object sender, System.EventArgs e)
		{
			// Nothing happens when no handler is attached; the receiver decides how to center the
			// view on this node.
			if (OnDoCenterOfOverlookView != null)
			{
				OnDoCenterOfOverlookView(this, new EventArgs());
			}
		}	// End of Method - private void OnDoCenterOfOverlookView_Click(object sender, System.EventArgs e)

		/// <summary>
		/// コンテキストメニューストリップのコントロール処理
		/// </summary>
		protected override void ControlContextMenu()
		{
			// Body一覧
			if (_contextMenu.Items.ContainsKey("OnBodyList"))
			{
				// The body list item is enabled only when the soul has more than one body; with
				// zero or one body it is greyed out. These updates read _soul directly, so they
				// need a node whose soul is set.
				_contextMenu.Items["OnBodyList"].Enabled = (_soul.BodyList.Count > 1);
			}
			// Soul独立
			if (_contextMenu.Items.ContainsKey("OnSoulIndependent"))
			{
				// Each update is guarded by ContainsKey, so a key that the menu built above does
				// not contain is skipped without error.
				_contextMenu.Items["OnSoulIndependent"].Enabled = (_soul.BodyList.Count > 1);
			}
			// マーク表示
			if (_contextMenu.Items.ContainsKey("OnMark"))
			{
				(_contextMenu.Items["OnMark"] as ToolStripMenuItem).Checked = _soul.Marked;
			}
		}	// End of Method - ControlContextMenu()


		/// <summary>
		/// 「子ノードを全て選択」の本体の操作をする処理（再起処理）
		/// </summary>
		protected void InternalDoSelectChildItems(BusinessOverlookSoul root, bool selected, List<BusinessOverlookSoul> done)
		{
			// 行った
			if (done.Contains(root))
			{
				// The done list stops the walk from visiting a node twice, so a cycle in the
				// connect lists cannot recurse forever.
				return;
			}
			// 行った
			done.Add(root);
			// Only an expanded node's children are walked. Only visible children are selected and
			// descended into, so anything under a collapsed node keeps its selection state.
			if (root.Expanded)
			{
				// 子ソールを再帰探索
				foreach (BusinessOverlookSoul child in root.ConnectToGraphicsList)
				{
					if (child.Visible)
					{
						child.Selected = selected;
						InternalDoSelectChildItems(child, selected, done);
					}
				}
			}
		}	// End of Method - InternalDoSelectChildItems(BusinessOverlookSoul root, bool selected, List<BusinessOverlookSoul> done)

		/// <summary>
		/// 「子ノードを全て選択」メニュー選択時の処理。
		/// </summary>
		protected void OnChildItemsDoSelect_Click(object sender, System.EventArgs e)
		{
			// 自身が展開中で無ければ処理を抜けます
			if (!Expanded)
			{
				// The clicked node itself is never selected, only its visible descendants. A
				// collapsed node does nothing.
				return;
			}

			List<BusinessOverlookSoul> done = new List<BusinessOverlookSoul>();

			// 子ノードを再帰探索し、選択状態を設定
			foreach (BusinessOverlookSoul child in _connectToGraphicsList)
			{
				if (child.Visible)
				{
					// Each visible direct child is selected before its own subtree is walked. All
					// walks share the done list, so a node reached through two parents is
					// descended into once.
					child.Selected = true;
					InternalDoSelectChildItems(child, true, done);
				}
			}

		}	// End of Method - private void OnChildItemsDoSelect_Click(object sender, System.EventArgs e)

		/// <summary>
		/// 「子ノードを展開」メニュー選択時の処理。
		/// </summary>
		protected void OnExpandChildNode_Click(object sender, System.EventArgs e)
		{
			// ExpandにTrueを設定する
			Expanded = true;

			// 親ノードがExpandを変更した場合のイベント
			if (OnExpandChanged != null)
			{
				// Setting Expanded to true runs DoExpand only when the node was collapsed, but the
				// event is raised either way.
				OnExpandChanged(this, System.EventArgs.Empty);
			}

		}	// End of Method - private void OnExpandChildNode_Click(object sender, System.EventArgs e)

		/// <summary>
		/// 「子ノードを全て展開」の本体の操作をする処理（再起処理）
		/// </summary>
		private void InternalExpandChildNodeAll(BusinessOverlookSoul root, BusinessOverlookSoulList done)
		{
			// 行った
			if (done.Contains(root))
			{
				// Unlike the selection walk, this opens every child regardless of its current
				// visibility or expansion, and it also recurses through collapsed nodes.
				return;
			}
			done.Add(root);
			// 子ソールを再帰探索
			foreach (BusinessOverlookSoul child in root.ConnectToGraphicsList)
			{
				// vsible 0への対応
				child.Visible = true;
				// Setting Expanded to true on a collapsed child runs that child's DoExpand, which
				// already shows its own children. The recursion then forces every deeper level
				// open.
				child.Expanded = true;
				InternalExpandChildNodeAll(child, done);
			}
		}	// End of Method - private void InternalExpandChildNodeAll(BusinessOverlookSoul root, BusinessOverlookSoulList done)

		/// <summary>
		/// 「子ノードを全て展開」メニュー選択時の処理。
		/// </summary>
		protected void OnExpandChildNodeAll_Click(object sender, System.EventArgs e)
		{
			// ExpandにTrueを設定する
			Expanded = true;

			// 子ノードを再帰探索に開き（親子順設定ではない）
			BusinessOverlookSoulList done = new BusinessOverlookSoulList();
			// The same forced open-all is applied to each direct child. The done list is shared,
			// so a node reached twice is recursed into only once.
			foreach (BusinessOverlookSoul child in _connectToGraphicsList)
			{
				// vsible 0への対応
				child.Visible = true;
				child.Expanded = true;
				InternalExpandChildNodeAll(child, done);
			}

			// 親ノードがExpandを変更した場合のイベント
			if (OnExpandChanged != null)
			{
				OnExpandChanged(this, System.EventArgs.Empty);
			}

		}	// End of Method - OnExpandChildNodeAll_Click(object sender, System.EventArgs e)

		/// <summary>
		/// 「同一階層ノードを全て選択」メニュー選択時の処理。
		/// </summary>
		protected void OnSameNodeDoSelect_Click(object sender, System.EventArgs e)
		{
			// main処理内にて、_rootに対して展開された各ノードのうち、このソールと同じ階層のノードの選択状態をonにする。
			if (OnSameNodeDoSelect != null)
			{
				// This node only reports its direction and level; selecting the peer nodes is left
				// to the handler.
				OnSameNodeDoSelect(this, new SameNodeDoSelectEventArgs(this));
			}

		}	// End of Method - private void OnSameNodeDoSelect_Click(object sender, System.EventArgs e)

		#endregion

		#region メソッド - public BusinessSoulMateInfo FindSoulMateInfo(Point pt)

		/// <summary>
		/// 描かれたSoulメイトの矢印より、マップ上の位置が「pt」の場所のソールと、位置が「pt」の場所の矢印を指すソールのSoulメイト情報を取得。
		/// </summary>
		/// <param name="pt">マップ上の位置</param>
		/// <returns>（取得出来た場合）Soulメイト情報、（取得出来ない場合）null</returns>
		public BusinessSoulMateInfo FindSoulMateInfo(Point pt)
		{
			// An invisible node answers null. Otherwise the hit is taken from the arrows that the
			// last DrawParentLine registered, so the answer reflects the most recent draw or
			// measure pass.
			if (!Visible)
			{
				return null;
			}
			BusinessSoulMateInfo ret = null;

			DrawnSoulMateArrow soulMateArrow = _drawnSoulMateArrowList.Find(pt);
			if (soulMateArrow == null)
			{
				return null;
			}
			// The info is built from the query point, zero for both middle arguments, the arrow's
			// owning soul and its mate entry.
			ret = new BusinessSoulMateInfo(pt, 0, 0, soulMateArrow.Soul, soulMateArrow.SoulMate);

			return ret;

		}	// End of Method - BusinessSoulMateInfo FindSoulMateInfo(Point pt)

		#endregion

		#region プロパティ

		/// <summary>
		/// このオブジェクトに参照されているSoul。
		/// </summary>
		public override SoulOfGraphics Soul
		{
			get { return _soul; }
		}	// End of Property - Soul

		/// <summary>
		/// ImapNodeDirection
		/// </summary>
		public NodeDirectionType NodeDirection
		{
			get { return _nodeDirection; }
		}	// End of Property - NodeDirection

		/// <summary>
		/// NodeNumber
		/// </summary>
		public int NodeNumber
		{
			get { return _nodeNumber; }
		}	// End of Property - NodeNumber

		/// <summary>
		/// コネクトから来ているグラフィックスのリスト。
		/// </summary>
		public GraphicsBaseList ConnectFromGraphicsList
		{
			// The list itself is returned, not a copy, so callers that add or remove entries
			// change this node's links directly.
			get { return _connectFromGraphicsList; }
		}	// End of Property - ConnectFromGraphicsList

		/// <summary>
		/// コネクト先のグラフィックスのリスト。
		/// </summary>
		public GraphicsBaseList ConnectToGraphicsList
		{
			// As with ConnectFromGraphicsList, edits through this property change the live child
			// links that Sync, DoExpand and the tree walks use.
			get { return _connectToGraphicsList; }
		}	// End of Property - ConnectToGraphicsList

		#endregion

		#region メソッド - protected void InternalFindAllConnectToGraphicsListNested(BusinessOverlookSoul root, int depth, int restDepth, NodeDirectionType nodeDirection, bool visibleOnly, bool validOnly, bool expandedOnly, GraphicsBaseList items, BusinessOverlookSoulList done)

		/// <summary>
		/// コネクトしている子の一覧を取得する（再起処理）。
		/// </summary>
		/// <param name="root">処理対象のルート</param>
		/// <param name="depth">深さ</param>
		/// <param name="restDepth">残量の深さ</param>
		/// <param name="nodeDirection">ノードの方向</param>
		/// <param name="visibleOnly">表示状態の場合のみ取得するかどうか</param>
		/// <param name="validOnly">有効状態の場合のみ取得するかどうか</param>
		/// <param name="expandedOnly">展開状態の場合のみ取得するかどうか</param>
		/// <param name="items">コネクトしている子の一覧</param>
		/// <param name="done">処理済みの一覧</param>
		protected void InternalFindAllConnectToGraphicsListNested(BusinessOverlookSoul root, int depth, int restDepth, NodeDirectionType nodeDirection, bool visibleOnly, bool validOnly, bool expandedOnly, GraphicsBaseList items, BusinessOverlookSoulList done)
		{
			// 深さチェック
			if (restDepth < 1)
			{
				// restDepth counts the levels still allowed. A value of 1 collects only root's
				// direct children, and int.MaxValue leaves the depth practically unlimited.
				return;
			}
			// 行ったチェック
			if (done.Contains(root))
			{
				// The done list holds nodes whose children were already scanned, so each node's
				// list is scanned at most once per search.
				return;
			}
			// 行ったを記録
			done.Add(root);
			// 子ノードを再帰探索し、親子順を設定
			foreach (BusinessOverlookSoul child in root.ConnectToGraphicsList)
			{
				// 同じソールを登録しない
				if (items.Contains(child))
				{
					// The items list doubles as a duplicate filter: a child already collected
					// through another parent is skipped and is not recursed into from here.
					continue;
				}
				// ノードの方向を確認
				if (child.NodeDirection == NodeDirectionType.BOTTOM)
				{
					// 下を調べているときに、下方向のものでなかったら飛ばす
					if ((nodeDirection & NodeDirectionType.BOTTOM) != NodeDirectionType.BOTTOM)
					{
						// Only BOTTOM children are filtered by direction, and a TOP child passes
						// whatever nodeDirection is. Example: a nodeDirection of TOP (0) gives (0
						// & 1) = 0, which is not 1, so every BOTTOM child is skipped.
						continue;
					}
				}

				// 状態チェック
				if (visibleOnly)
				{
					if (!child.Visible)
					{
						continue;
					}
				}
				// visibleOnly and validOnly drop a failing child together with its whole subtree,
				// since the recursion is never reached for it. With expandedOnly, a collapsed
				// child is still collected, but its own children are not.
				if (validOnly)
				{
					if (!child.Valid)
					{
						continue;
					}
				}

				// 登録する
				items.Add(child);

				// 展開状態を調べる
				if (!expandedOnly || expandedOnly && child.Expanded)
				{
					// 再帰
					InternalFindAllConnectToGraphicsListNested(child, depth + 1, restDepth - 1, nodeDirection, visibleOnly, validOnly, expandedOnly, items, done);
				}
			}
		}	// End of Method - protected void InternalFindAllConnectToGraphicsListNested(BusinessOverlookSoul root, int depth, int restDepth, NodeDirectionType nodeDirection, bool visibleOnly, bool validOnly, bool expandedOnly, GraphicsBaseList items, BusinessOverlookSoulList done)

		/// <summary>
		/// 指定のネスト深さまで、コネクトしている子の一覧を取得。
		/// </summary>
		/// <param name="depthNestedTo">指定のネスト深さ</param>
		/// <param name="nodeDirection">ノードの方向</param>
		/// <param name="visibleOnly">表示状態の場合のみ取得するかどうか</param>
		/// <param name="validOnly">有効状態の場合のみ取得するかどうか</param>
		/// <param name="expandedOnly">展開状態の場合のみ取得するかどうか</param>
		/// <returns></returns>
		public GraphicsBaseList FindAllConnectToGraphicsList(
			int depthNestedTo, 
			NodeDirectionType nodeDirection, 
			bool visibleOnly, 
			bool validOnly,
			bool expandedOnly)
		{
			GraphicsBaseList items = new GraphicsBaseList();
			BusinessOverlookSoulList done = new BusinessOverlookSoulList();
			// The walk starts at this node, and depthNestedTo is the number of levels collected. A
			// value of 2 returns children and grandchildren, and zero or less returns an empty
			// list.
			InternalFindAllConnectToGraphicsListNested(this, 1, depthNestedTo, nodeDirection, visibleOnly, validOnly, expandedOnly, items, done);
			return items;
		}	// End of Method - GraphicsBaseList FindAllConnectToGraphicsList(int depthNestedTo, NodeDirectionType nodeDirection, bool visibleOnly, bool validOnly, bool expandedOnly)

		/// <summary>
		/// 無限階層またはネストしない指定になっていたら、コネクトしている子の一覧を取得。
		/// </summary>
		/// <param name="nested">展開をする場合は「true」</param>
		/// <param name="nodeDirection">ノードの方向</param>
		/// <param name="visibleOnly">表示状態の場合のみ取得するかどうか</param>
		/// <param name="validOnly">有効状態の場合のみ取得するかどうか</param>
		/// <param name="expandedOnly">展開状態の場合のみ取得するかどうか</param>
		/// <returns></returns>
		public GraphicsBaseList FindAllConnectToGraphicsList(
			bool nested,
			NodeDirectionType nodeDirection,
			bool visibleOnly,
			bool validOnly,
			bool expandedOnly)
		{
			GraphicsBaseList items = new GraphicsBaseList();
			BusinessOverlookSoulList done = new BusinessOverlookSoulList();
			if (nested)
			{
				// nested set to true searches with no practical depth limit: restDepth starts at
				// int.MaxValue and drops by one per level.
				InternalFindAllConnectToGraphicsListNested(this, 1, int.MaxValue, nodeDirection, visibleOnly, validOnly, expandedOnly, items, done);
			}
			else
			{
				// nested set to false collects only the direct children that pass the filters.
				InternalFindAllConnectToGraphicsListNested(this, 1, 1, nodeDirection, visibleOnly, validOnly, expandedOnly, items, done);
			}
			return items;
		}	// End of Method - GraphicsBaseList FindAllConnectToGraphicsList(bool nested, NodeDirectionType nodeDirection, bool visibleOnly, bool validOnly, bool expandedOnly)

		/// <summary>
		/// 有効状態の場合は「true」（Valid）。
		/// </summary>
		public bool Valid
		{
			get
			{
				return _valid;
			}
		}	// End of Property - Valid

		/// <summary>
		/// body一覧。
		/// </summary>
		public GraphicsBaseList BodyList
		{
			// This reads through _soul, so it throws NullReferenceException when no soul is
			// allocated.
			get { return _soul.BodyList; }
		}	// End of Property - BodyList

		/// <summary>
		/// 再起で表示状態を変更する処理。
		/// </summary>
		protected void InternalSetVisible(BusinessOverlookSoul root, bool visible, BusinessOverlookSoulList done)
		{
			// 行った
			if (done.Contains(root))
			{
				return;
			}
			// 行った
			done.Add(root);

			// Only expanded nodes pass visibility down. The children of a collapsed node keep
			// their visibility when an ancestor is shown or hidden, and the done list prevents
			// revisits.
			if (root.Expanded)
			{
				// 子ソールを再帰探索
				foreach (BusinessOverlookSoul child in root.ConnectToGraphicsList)
				{
					// This goes through the Visible property, whereas DoExpand sets the _visible
					// field of its direct children.
					child.Visible = visible;
					InternalSetVisible(child, visible, done);
				}
			}
		}	// End of Method - InternalSetVisible(BusinessOverlookSoul root, bool visible, BusinessOverlookSoulList done)

		/// <summary>
		/// 展開または折りたたみを実施する。
		/// </summary>
		/// <param name="expand">Trueの場合は展開</param>
		public void DoExpand(bool expand)
		{
			// _expanded is set here as well as in the Expanded setter, so calling DoExpand
			// directly, as the expand toggle click does, also updates the state.
			_expanded = expand;

			// Example: collapsing A, whose expanded child B has a child C, hides B through its
			// field and then C through InternalSetVisible. If B were collapsed, C would be left as
			// it was.
			BusinessOverlookSoulList done = new BusinessOverlookSoulList();

			// 子ノードを再帰探索
			foreach (BusinessOverlookSoul child in _connectToGraphicsList)
			{
				// 強制的に表示状態を変更する
				child._visible = expand;

				// 再帰で表示状態を変更する
				InternalSetVisible(child, expand, done);
			}
		}	// End of Method - DoExpand(bool expand)

		/// <summary>
		/// 展開中の情報を取得する
		/// </summary>
		public bool Expanded
		{
			get { return _expanded; }
			set
			{
				// Assigning the current value does nothing; only a real change runs DoExpand over
				// the subtree.
				if (!value.Equals(_expanded))
				{
					_expanded = value;
					DoExpand(_expanded);
				}
			}
		}	// End of Property - Expanded

		/// <summary>
		/// 親ソールリンクの表示「true」。非表示「false」。
		/// </summary>
		public bool DisplayParentSoulLink
		{
			get { return _displayParentSoulLink; }
			set
			{
				// Like the other display flags below, a change triggers Refresh and an unchanged
				// value does not.
				if (!value.Equals(_displayParentSoulLink))
				{
					_displayParentSoulLink = value;
					Refresh();
				}
			}
		}	// End of Property - DisplayParentSoulLink

		/// <summary>
		/// 子ソールリンクの表示「true」。非表示「false」。
		/// </summary>
		public bool DisplayChildSoulLink
		{
			get { return _displayChildSoulLink; }
			set
			{
				// Hiding child links only skips DrawChildSoulLink. The hit list keeps the
				// rectangles from the last pass until CalcBeDrawnOnBounds or BeDrawnOn runs again.
				if (!value.Equals(_displayChildSoulLink))
				{
					_displayChildSoulLink = value;
					Refresh();
				}
			}
		}	// End of Property - DisplayChildSoulLink

		/// <summary>
		/// Body一覧の中のリンクの表示「true」。非表示「false」。
		/// </summary>
		public bool DisplayLinkedItems
		{
			get { return _displayLinkedItems; }
			set
			{
				if (!value.Equals(_displayLinkedItems))
				{
					_displayLinkedItems = value;
					Refresh();
				}
			}
		}	// End of Property - DisplayLinkedItems

		/// <summary>
		/// ディレクトリ名を常に長くする場合は「true」。
		/// </summary>
		public bool DisplayLongDirectoryName
		{
			get { return _displayLongDirectoryName; }
			set
			{
				// This flag selects whether DrawLinkedItems shows a directory's full TargetPath
				// with path ellipsis, or its DisplayName with character ellipsis.
				if (!value.Equals(_displayLongDirectoryName))
				{
					_displayLongDirectoryName = value;
					Refresh();
				}
			}
		}	// End of Property - DisplayLongDirectoryName

		/// <summary>
		/// 帯画像を表示する場合は「true」。
		/// </summary>
		public bool DisplayImage
		{
			get { return _displayImage; }
			set
			{
				// Hiding images only skips DrawImage; the images in _imageList stay loaded.
				if (!value.Equals(_displayImage))
				{
					_displayImage = value;
					Refresh();
				}
			}
		}	// End of Property - DisplayImage

		/// <summary>
		/// 図形を斜線で塗り潰す場合は「true」。
		/// </summary>
		public bool DoFillFigureWithHatchBrush
		{
			get { return _doFillFigureWithHatchBrush; }
			set
			{
				// When on, FillFigure lays a sparse hatch in the inverse of the inside frame color
				// over the normal fill.
				if (!value.Equals(_doFillFigureWithHatchBrush))
				{
					_doFillFigureWithHatchBrush = value;
					Refresh();
				}
			}
		}	// End of Property - DoFillFigureWithHatchBrush

		/// <summary>
		/// 表示中の場合は「true」（Visible）。
		/// </summary>
		public override bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}	// End of Property - Visible

		/// <summary>
		/// 境界ボックスの位置とサイズに等しい境界線（IGraphicsBaseで上書き）。
		/// </summary>
		public override Rectangle Bounds
		{
			get
			{
				// A hidden or invalid node reports a zero-size rectangle at the origin. DrawExpand
				// anchors its toggle on this value, so it depends on the node being valid at that
				// moment.
				if ((!Visible) || (!Valid))
				{
					return new Rectangle(0, 0, 0, 0);
				}
				else
				{
					return base.Bounds;
				}
			}
		}	// End of Property - Bounds

		/// <summary>
		/// 描画されている境界ボックスの位置とサイズに等しい境界線。
		/// </summary>
		public override Rectangle BoundsBeDrawnOn
		{
			get
			{
				if ((!Visible) || (!Valid))
				{
					return new Rectangle(0, 0, 0, 0);
				}
				else
				{
					// Unlocked, movable nodes remeasure on each call through CalcBeDrawnOnBounds,
					// which also resets _valid, Width and Height. Other nodes return the
					// rectangles from the last pass.
					if ((!this.Locked) && (this.MovingStyle != MovingStyle.CAN_NOT_MOVE))
					{
						CalcBeDrawnOnBounds();
					}
					// The result is the union of the base drawn bounds with the parent line,
					// expand toggle, link blocks and image rectangles that this class tracks.
					return GraphicsUtil.GetBounds(
						base.BoundsBeDrawnOn,
						_beDrawnOnParentLine,
						_beDrawnOnBoundsExpand,
						_beDrawnOnBoundsParentSoulLink,
						_beDrawnOnBoundsChildSoulLink,
						_beDrawnOnBoundsLinkedItems,
						_beDrawnOnBoundsImage);
				}
			}
		}	// End of Property - BoundsBeDrawnOn

		/// <summary>
		/// 属性一覧。Soulの属性一覧を取得する。
		/// </summary>
		public override GraphicsAttributeList Attributes
		{
			// Reads and writes go to the soul itself, so a clone, which shares the same soul, sees
			// the same attributes.
			get { return _soul.BodyAttributes; }
			set { _soul.BodyAttributes = value; }
		}	// End of Property - Attributes


		#endregion

		#region メソッド - public void Sync(BusinessOverlookSoulList pool, ref int poolIdx, int restDepth, bool closeExpand, BusinessOverlookSoulList.HookOverlookSoulEventsHandler fnc, ViewSettings applyViewSettings)

		/// <summary>
		/// 表示内容の更新。
		/// </summary>
		/// <param name="pool">再利用の為のプール領域</param>
		/// <param name="poolIdx">プール領域のインデックス</param>
		/// <param name="restDepth">しきい値</param>
		/// <param name="closeExpand">自分のまでは表示する場合（デフォルト）は「false」、自分は表示しない場合は「true」</param>
		/// <param name="fnc">リクエストを実施した場合の作成ソールへの処理</param>
		/// <param name="applyViewSettings">ビューの設定</param>
		public void Sync(BusinessOverlookSoulList pool, ref int poolIdx, int restDepth, bool closeExpand, BusinessOverlookSoulList.HookOverlookSoulEventsHandler fnc, ViewSettings applyViewSettings)
		{
			// 深さチェック
			if (restDepth < 0)
			{
				// restDepth limits the recursion. Each level passes restDepth - 1, and a negative
				// value does nothing, so a value of 0 still syncs this node's direct children
				// while their own Sync calls stop at once.
				return;
			}

			// 子再帰探索（現ノードの下側）からは、親順ノードのみ
			NodeDirectionType nodeDirection = NodeDirectionType.BOTTOM;

			// 子ノードを再帰探索
			BusinessOverlookSoulList freeze = new BusinessOverlookSoulList(this.FindAllConnectToGraphicsList(false, nodeDirection, false, false, false));

			// 子ノードの一覧を取得する
			SoulOfGraphicsList soulOfGraphicsChildren = new SoulOfGraphicsList();
			// The desired children are the souls in this soul's mate list. The current children
			// were taken from direct BOTTOM links with no visibility, validity or expansion
			// filter.
			soulOfGraphicsChildren.AddRange(this.Soul.SoulMateList.SoulList);

			// 一覧に無くなったノードを消します
			foreach (BusinessOverlookSoul overlookSoul in freeze)
			{
				// Nodes whose soul is no longer a mate are unlinked both ways but stay in the
				// pool. The loop runs over the list that FindAllConnectToGraphicsList built, so
				// removing entries from ConnectToGraphicsList does not disturb it.
				if (!soulOfGraphicsChildren.Contains(overlookSoul.Soul))
				{
					// 消します
					overlookSoul.ConnectFromGraphicsList.Remove(this);
					this.ConnectToGraphicsList.Remove(overlookSoul);
				}
			}

			// 探索したノードの一覧にないsoulの場合は追加する。
			{
				// 親を調べる
				SoulOfGraphics parent = null;
				// The first ConnectFrom entry is treated as the parent. Its soul is excluded
				// below, so a mate link back to the parent does not add the parent again as this
				// node's child.
				if (this.ConnectFromGraphicsList.Count > 0)
				{
					parent = this.ConnectFromGraphicsList[0].Soul;
				}
				foreach (SoulOfGraphics child in soulOfGraphicsChildren)
				{
					// 親をペアで使わない
					if (parent != null)
					{
						if (child.Equals(parent))
						{
							// 同じソールだったら登録もしないです
							continue;
						}
					}

					// An existing child node for this soul is kept and only resynced; a missing
					// one is taken from the pool or created.
					BusinessOverlookSoul target = freeze.FindBySoul(child);
					if (target == null)
					{
						// 探す
						if (poolIdx < pool.Count)
						{
							// 再利用
							target = pool[poolIdx];

							// 使い回し用の初期化処理を実施する
							target.Initialize(
								this,
								nodeDirection,
								this.NodeNumber + 1,
								child);

						}
						else
						{
							// 新規に作成
							target = new BusinessOverlookSoul(
								this,
								new Point(0, 0),
								0,
								0,
								nodeDirection,
								this.NodeNumber + 1,
								child);
							// 作成情報をプールに登録
							pool.Add(target);
						}
						// poolIdx is the next free pool slot, and entries from it onward are
						// treated as free for reuse. It advances for each node placed, reused or
						// new. Example: with 3 pooled nodes and poolIdx 3, a new node is created,
						// appended, and poolIdx becomes 4 for the caller through ref.
						poolIdx++;

						// viewの設定を渡す
						target.ApplyViewSettings(applyViewSettings);

						// View settings are applied first, so the callback sees the final display
						// flags. fnc is invoked without a null check, so a callback must be
						// supplied.
						fnc.Invoke(target);

						// 閉じる場所を決定する
						closeExpand = true;
					}
					// 子ノードの更新を実施する
					target.Sync(pool, ref poolIdx, restDepth - 1, closeExpand, fnc, applyViewSettings);
				}
				// closeExpand becomes true once any new child is placed. It stays true for the
				// remaining siblings' Sync calls, so an existing child synced after a new sibling
				// is also collapsed, and at the end it collapses this node. A caller passing true
				// collapses this node even when nothing was added.
				if (closeExpand)
				{
					// 展開用の要素があるノードを閉じる
					this.Expanded = false;
				}
			}
		}	// End of Method - Sync(BusinessOverlookSoulList pool, ref int poolIdx, int restDepth, bool closeExpand, BusinessOverlookSoulList.HookOverlookSoulEventsHandler fnc, ViewSettings applyViewSettings)

		/// <summary>
		/// ビューの設定を反映する。
		/// </summary>
		/// <param name="viewSettings">ビューの設定</param>
		public void ApplyViewSettings(ViewSettings viewSettings)
		{
			// A null settings object leaves every flag unchanged and skips the remeasure.
			if (viewSettings == null)
			{
				return;
			}
			// 表示設定を反映する
			DisplayMark = viewSettings.DisplayMark;
			DisplaySoulCount = viewSettings.DisplaySoulCount;
			DisplaySoulMateCount = viewSettings.DisplaySoulMateCount;
			DisplayParentCount = viewSettings.DisplayParentCount;
			DisplayChildCount = viewSettings.DisplayChildCount;
			DisplayAttributes = viewSettings.DisplayAttributes;
			// The display setters defined in this class call Refresh on each change, so applying
			// settings can refresh several times. CalcBeDrawnOnBounds then runs once, so Width,
			// Height and validity match the new set of parts.
			DisplayParentSoulLink = viewSettings.DisplayParentSoulLink;
			DisplayChildSoulLink = viewSettings.DisplayChildSoulLink;
			DisplaySoulMateLink = viewSettings.DisplaySoulMateLink;

			DisplayMessage = viewSettings.DisplayMessage;
			DisplayLinkedItems = viewSettings.DisplayLinkedItems;
			DisplayImage = viewSettings.DisplayImage;

			// 境界線を再計算する
			CalcBeDrawnOnBounds();
		}	// End of Method - ApplyViewSettings(ViewSettings viewSettings)

		#endregion

		#region メソッド - public void AddLinkToList(LinkToList addList, bool doClone)

		/// <summary>
		/// リンク先一覧を追加する
		/// </summary>
		/// <param name="addList">追加リスト</param>
		/// <param name="doClone">クローンする場合は「true」</param>
		public void AddLinkToList(LinkToList addList, bool doClone)
		{
			// This delegates to the soul. The drawn hit list catches up on the next
			// DrawLinkedItems, which syncs against the soul's valid links.
			_soul.AddLinkToList(addList, doClone);
		}	// End of Method - AddLinkToList(LinkToList addList, bool doClone)

		#endregion

		#region メソッド - Clone()

		/// <summary>
		/// クローン処理。クローンでは、参照する
		/// </summary>
		public override object Clone()
		{
			// The clone is a new node with no parent, at the origin with zero size and default
			// display flags, and it shares the same soul object. Allocate runs in the constructor
			// and again below; BuildImageList clears first, so images are not doubled.
			BusinessOverlookSoul soul = new BusinessOverlookSoul(
				new Point(0, 0),
				0,
				0,
				_nodeDirection,
				_nodeNumber,
				_soul);

			// ソールへの参照を設定する
			soul.Allocate(soul._soul);

			return soul;
		}	// End of Method - Clone()

		#endregion

		#region メソッド - protected override void FillFigure(Graphics g)

		/// <summary>
		/// 図形を塗りつぶす関数
		/// </summary>
		/// <param name="g"></param>
		protected override void FillFigure(Graphics g)
		{
			// With _fillArea off, both the normal fill and the hatch are skipped, and
			// _beDrawnOnBoundsFillFigure is not recorded.
			if (!_fillArea)
			{
				return;
			}
			// Nothing is filled until a DrawFigure pass has stored _beDrawnOnBoundsFigure.
			// BeDrawnOn does not clear that rectangle, so the fill uses the outline from the
			// previous pass and lies under the text drawn after it.
			if (_beDrawnOnBoundsFigure.Equals(default(System.Drawing.Rectangle)))
			{
				return;
			}

			// 四角の部分を塗りつぶす
			Brush brush = Brush;
			try
			{
				// A zero corner radius fills a plain rectangle. Otherwise a rounded path with that
				// radius is built and disposed after filling.
				if (_cornerRadius == 0)
				{
					g.FillRectangle(brush, _beDrawnOnBoundsFigure);
				}
				else
				{
					// 角丸四角
					GraphicsPath roundRect = GraphicsUtil.CreateRoundedRectanglePath(_beDrawnOnBoundsFigure, _cornerRadius);
					try
					{
						g.FillPath(brush, roundRect);
					}
					finally
					{
						if (roundRect != null)
						{
							((IDisposable)roundRect).Dispose();
						}
					}
				}
			}
			finally
			{
				// The brush obtained from the Brush property is disposed here once the fill is
				// done.
				if (brush != null)
				{
					((IDisposable)brush).Dispose();
				}
			}
			// 斜線で塗りつぶして表示する
			if (_doFillFigureWithHatchBrush)
			{
				// The hatch color is the RGB inverse of the inside frame color, fully opaque.
				// Example: an inside color of (255, 240, 200) gives (0, 15, 55), and white gives
				// black.
				Color colorBrush = Color.FromArgb(255, 255 - _insideFrameColor.R, 255 - _insideFrameColor.G, 255 - _insideFrameColor.B);

				{
					// 四角の部分を塗りつぶす
					HatchBrush hatchbrush = new HatchBrush(HatchStyle.Percent05, colorBrush, Color.Transparent);
					try
					{
						if (_cornerRadius == 0)
						{
							g.FillRectangle(hatchbrush, _beDrawnOnBoundsFigure);
						}
						else
						{
							// 角丸四角
							GraphicsPath roundRect = GraphicsUtil.CreateRoundedRectanglePath(_beDrawnOnBoundsFigure, _cornerRadius);
							try
							{
								g.FillPath(hatchbrush, roundRect);
							}
							finally
							{
								if (roundRect != null)
								{
									((IDisposable)roundRect).Dispose();
								}
							}
						}
					}
					finally
					{
						if (hatchbrush != null)
						{
							((IDisposable)hatchbrush).Dispose();
						}
					}
				}
			}
			// This is recorded only after a fill ran; the early returns leave it at whatever the
			// caller reset it to.
			_beDrawnOnBoundsFillFigure = _beDrawnOnBoundsFigure;

		}	// End of Method - FillFigure(Graphics g)

		#endregion

		#region メソッド - protected override void DrawMark(Graphics g)

		/// <summary>
		/// マークの描画処理。
		/// </summary>
		/// <param name="g"></param>
		protected override void DrawMark(Graphics g)
		{
			// The mark starts at Location plus _margin on both axes. It is moved only when
			// GraphicsUtil.GetBounds() returns a non-empty rectangle: below it, or to the right of
			// a second such rectangle.
			Rectangle bounds = GraphicsUtil.GetBounds();
			Point posGraphics = Location;
			posGraphics.Offset(_margin, _margin);
			if (!bounds.Equals(default(Rectangle)))
			{
				Rectangle backBounds = GraphicsUtil.GetBounds();
				if (backBounds.Equals(default(Rectangle)))
				{
					posGraphics.Y = bounds.Bottom + 4;
				}
				else
				{
					posGraphics.X = backBounds.Right + 2;
					posGraphics.Y = backBounds.Top;
				}
			}

			Rectangle rect = new Rectangle();
			// The pen and brush are disposed in nested finally blocks. For a mark type the switch
			// does not handle, rect stays empty, so the parts placed afterwards behave as if no
			// mark was drawn.
			Pen pen = new Pen(Color.Black);

			try
			{
				// 塗りつぶし色
				Brush bsh = new SolidBrush(_markColor);
				try
				{
					switch (_markType)
					{
						// 円
						case MarkType.CIRCLE:
							// 矩形
							rect = new Rectangle(posGraphics, new Size(10, 10));

							// ポインタを描画
							g.FillEllipse(bsh, rect);
							// Circle and rectangle marks fill a 10 by 10 box at the start
							// position, then outline it in black so the border sits on top of the
							// fill.
							g.DrawEllipse(pen, rect);
							break;
						// 矩形
						case MarkType.RECTANGLE:
							// 矩形
							rect = new Rectangle(posGraphics, new Size(10, 10));

							// ポインタを描画
							g.FillRectangle(bsh, rect);
							g.DrawRectangle(pen, rect);
							break;
						case MarkType.STAR:

							// The star's center is offset by the radius on both axes from the
							// start position. Its fill is clipped to the intersection of the
							// bounding rectangle and the star polygon, using winding fill so the
							// inner pentagon is filled too, and the polygon is then outlined.
							int starRadius = 7;

							// 星の開始位置
							Point starStartPt = new Point(posGraphics.X + starRadius, posGraphics.Y + starRadius);

							// 星を描画
							Point[] pts = GraphicsUtil.GetPointsOfStar(starStartPt, starRadius);

							// 矩形を取得
							rect = GraphicsUtil.GetRectangle(starStartPt, starRadius);

							// 矩形のRegionを作る
							Region rgn = new Region(rect);

							{
								// 星形のGraphicsPathを作る
								using (GraphicsPath gp = new GraphicsPath())
								{
									gp.AddPolygon(pts);

									// 描画モード
									gp.FillMode = FillMode.Winding;

									// RegionとGraphicsPathの交差部分を取る
									rgn.Intersect(gp);
								}
							}

							// 描画
							g.FillRegion(bsh, rgn);

							// ポインタを描画
							{
								// The star outline uses its own black pen, which is disposed right
								// after drawing.
								Pen pt = new Pen(Color.Black);
								try
								{
									g.DrawPolygon(pt, pts);
								}
								finally
								{
									if (pt != null)
									{
										((IDisposable)pt).Dispose();
									}
								}
							}
							break;
					}
				}
				finally
				{
					if (bsh != null)
					{
						((IDisposable)bsh).Dispose();
					}
				}
			}
			finally
			{
				if (pen != null)
				{
					((IDisposable)pen).Dispose();
				}
			}
			// The mark rectangle feeds DrawID and the later parts, which place themselves to its
			// right or below it.
			_beDrawnOnBoundsMark = rect;
		}	// End of Method - DrawMark(Graphics g)

		#endregion

		#region メソッド - protected override void DrawID(Graphics g)

		/// <summary>
		/// 「ID」部分の文字列を描画する関数。
		/// </summary>
		/// <param name="g"></param>
		protected override void DrawID(Graphics g)
		{
			string id = ID;
			if (string.IsNullOrEmpty(id))
			{
				// An empty ID is still drawn, as N/A, so the node keeps a label and its size.
				id = "N/A";
			}

			Rectangle prevBounds = GraphicsUtil.GetBounds();
			Point posGraphics = Location;
			posGraphics.Offset(_margin, _margin);
			// With a non-empty GetBounds() result, the ID goes 4 pixels below it when there is no
			// mark, or to the right of the mark, level with its top, when there is one. With an
			// empty result, the ID only shifts to the right of a mark.
			if (!prevBounds.Equals(default(Rectangle)))
			{
				Rectangle markRect = GraphicsUtil.GetBounds(_beDrawnOnBoundsMark);
				if (markRect.Equals(default(Rectangle)))
				{
					posGraphics.Y = prevBounds.Bottom + 4;
				}
				else
				{
					posGraphics.X = markRect.Right + 2;
					posGraphics.Y = markRect.Top;
				}
			}
			else
			{
				Rectangle markRect = GraphicsUtil.GetBounds(_beDrawnOnBoundsMark);
				if (!(markRect.Equals(default(Rectangle)))) {
					posGraphics.X = markRect.Right + 2;
				}
			}

			// IDの左側の位置
			Point short_text_position = posGraphics;
			// IDの文字列の最大の右側の位置
			int pos_right = posGraphics.X + _maxWidth;

			Rectangle rectangleIdx, bounds = default(Rectangle);
			bool firstF = true;
			string[] idAry;
			// EnterをIDに入れている場合は分割し、複数行表示が出来るようにする
			if (string.IsNullOrEmpty(ID))
			{
				idAry = new string[] { id, };
			}
			else
			{
				idAry = StringUtil.Strings(id);
			}
			foreach (string idx in idAry)
			{
				// 表示
				rectangleIdx = GraphicsUtil.DrawString(g, posGraphics, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Dot, 0, idx, _idFont, Color.Transparent, _idColor);
				// bounds accumulates the union of all pieces. firstF avoids a union with the
				// initial empty rectangle, which would stretch the result out to the origin.
				bounds = (firstF ? rectangleIdx : Rectangle.Union(bounds, rectangleIdx));
				firstF = false;

				// Each next piece starts one pixel left of the previous piece's right edge. Once
				// that start passes pos_right (start X plus _maxWidth), it wraps back to the start
				// X below everything drawn so far. Example: start X 104 and _maxWidth 300 give
				// 404; a piece ending at 420 sets X to 419, so the next piece returns to 104.
				posGraphics.X = rectangleIdx.Right - 1;	// 一文字「かぶる」ようにする
				if (posGraphics.X > pos_right)
				{
					// IDの左側の位置に戻す
					posGraphics.X = short_text_position.X;
					posGraphics.Y = bounds.Bottom;
				}
			}
			_beDrawnOnBoundsID = bounds;
		}	// End of Method - DrawID(Graphics g)



		#endregion

		#region メソッド - protected override void DrawSoulCount(Graphics g)

		/// <summary>
		/// 「SoulCount」部分の文字列を描画する関数。
		/// </summary>
		/// <param name="g"></param>
		protected override void DrawSoulCount(Graphics g)
		{
			int soulCount = _soul.BodyList.Count;
			// Exactly one body draws nothing. Any other count, zero included, draws the ★ label
			// with the count.
			if (soulCount.Equals(1))
			{
				return;
			}

			// When a mark or ID was drawn, the label goes 2 pixels below them if GetBounds()
			// returns an empty rectangle, and otherwise to the right of that rectangle, level with
			// its top.
			Rectangle prevBounds = GraphicsUtil.GetBounds(_beDrawnOnBoundsMark, _beDrawnOnBoundsID);
			Point posGraphics = Location;
			posGraphics.Offset(_margin, _margin);
			if (!prevBounds.Equals(default(Rectangle)))
			{
				Rectangle backBounds = GraphicsUtil.GetBounds();
				if (backBounds.Equals(default(Rectangle)))
				{
					posGraphics.Y = prevBounds.Bottom + 2;
				}
				else
				{
					posGraphics.X = backBounds.Right + 2;
					posGraphics.Y = backBounds.Top;
				}
			}
			_beDrawnOnBoundsSoulCount = GraphicsUtil.DrawString(g, posGraphics, DrawSide.RIGHT_SIDE, "★" + _soul.BodyList.Count, BusinessCommonResource.Setting.SoulCountBackColor, BusinessCommonResource.Setting.SoulCountForeColor);

		}	// End of Method - DrawSoulCount(Graphics g)



		#endregion

		#region メソッド - protected override void DrawSoulMateCount(Graphics g)

		/// <summary>
		/// 「SoulMateCount」部分の文字列を描画する関数。
		/// </summary>
		/// <param name="g"></param>
		protected override void DrawSoulMateCount(Graphics g)
		{
			int soulMateCount = _soul.SoulMateList.Count;
			// With no mates there is no label. Otherwise the label goes to the right of the
			// soul-count label when that was drawn, or 2 pixels below the mark and ID when it was
			// not.
			if (soulMateCount.Equals(0))
			{
				return;
			}

			Rectangle prevBounds = GraphicsUtil.GetBounds(_beDrawnOnBoundsMark, _beDrawnOnBoundsID);
			Point posGraphics = Location;
			posGraphics.Offset(_margin, _margin);
			if (!prevBounds.Equals(default(Rectangle)))
			{
				Rectangle backBounds = GraphicsUtil.GetBounds(_beDrawnOnBoundsSoulCount);
				if (backBounds.Equals(default(Rectangle)))
				{
					posGraphics.Y = prevBounds.Bottom + 2;
				}
				else
				{
					posGraphics.X = backBounds.Right + 2;
					posGraphics.Y = backBounds.Top;
				}
			}
			_beDrawnOnBoundsSoulMateCount = GraphicsUtil.DrawString(g, posGraphics, DrawSide.RIGHT_SIDE, "○" + _soul.SoulMateList.Count, BusinessCommonResource.Setting.SoulMateCountBackColor, BusinessCommonResource.Setting.SoulMateCountForeColor);

		}	// End of Method - bool DrawSoulMateCount(Graphics g)



		#endregion

		#region メソッド - protected override void DrawAttributes(Graphics g)

		/// <summary>
		/// 「Attributes」部分の文字列を描画する。
		/// </summary>
		/// <param name="g"></param>
		protected override void DrawAttributes(Graphics g)
		{
			GraphicsAttributeList attributes = new GraphicsAttributeList();
			// A copy of BodyAttributes is iterated, so the drawing loop does not walk the soul's
			// own list.
			attributes.AddRange(_soul.BodyAttributes);
			int attributeCount = attributes.Count;
			if (attributeCount.Equals(0))
			{
				return;
			}

			Rectangle prevBounds = GraphicsUtil.GetBounds(_beDrawnOnBoundsMark, _beDrawnOnBoundsID);
			Point posGraphics = Location;
			posGraphics.Offset(_margin, _margin);
			if (!prevBounds.Equals(default(Rectangle)))
			{
				// The attribute row continues to the right of the count labels, or starts below
				// the mark and ID when no count was drawn.
				Rectangle backBounds = GraphicsUtil.GetBounds(_beDrawnOnBoundsSoulCount, _beDrawnOnBoundsSoulMateCount);
				if (backBounds.Equals(default(Rectangle)))
				{
					posGraphics.Y = prevBounds.Bottom + 2;
				}
				else
				{
					posGraphics.X = backBounds.Right + 2;
					posGraphics.Y = backBounds.Top;
				}
			}
			// Wrapped rows return to the node's left content edge (Location plus _margin), not to
			// where the first attribute started.
			Point soulMatePosGraphics = Location;
			soulMatePosGraphics.Offset(_margin, _margin);

			int pos_right = posGraphics.X + _maxWidth;

			Rectangle rectangle, bounds = default(Rectangle);
			bool firstF = true;
			// The 10-point font is created on each call and disposed in the finally block below.
			Font font = new Font("MS UI Gothic", 10f, FontStyle.Regular, GraphicsUnit.Point);
			try
			{
				foreach (GraphicsAttribute attribute in attributes)
				{
					// 値が表示できない場合は無視
					if (string.IsNullOrEmpty(attribute.Value))
					{
						// Attributes with an empty value are skipped entirely and take no space.
						continue;
					}
					// 表示
					rectangle = GraphicsUtil.DrawString(g, posGraphics, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Dot, 1, attribute.Value, font, attribute.BackColor, attribute.ForeColor);

					bounds = (firstF ? rectangle : Rectangle.Union(bounds, rectangle));
					firstF = false;

					posGraphics.X = rectangle.Right + 2;
					// Example: with a start X of 150 and _maxWidth 300, pos_right is 450. A chip
					// ending at 455 sets X to 457, which is past 450, so the next chip wraps to
					// Location.X + 4 at bounds.Bottom + 2.
					if (posGraphics.X > pos_right)
					{
						posGraphics.X = soulMatePosGraphics.X;
						posGraphics.Y = bounds.Bottom + 2;
					}
				}
			}
			finally
			{
				if (font != null)
				{
					((IDisposable)font).Dispose();
				}
			}
			_beDrawnOnBoundsAttributes = bounds;

		}	// End of Method - DrawAttributes(Graphics g)



		#endregion

		#region メソッド - protected void DrawParentSoulLink(Graphics g)

		/// <summary>
		/// 親ソールリンク部分の文字列を描画する関数。
		/// </summary>
		/// <param name="g"></param>
		protected void DrawParentSoulLink(Graphics g)
		{
			SoulOfGraphicsList parents = _soul.ParentSoulList;
			// Sync runs before the empty check, so the hit list is brought up to date even when
			// there are no parents. Every parent drawn below is then looked up in this list.
			_drawnParentSoulLinkToList.Sync(parents);

			// 親ソールリンクの数量が0の場合は処理を抜けます
			int parentsCount = parents.Count;
			if (parentsCount.Equals(0))
			{
				return;
			}

			Rectangle bounds = default(Rectangle);
			bool firstF = true;

			// 枠の設定
			Rectangle areaRectangle;
			Rectangle prevBounds = GraphicsUtil.GetBounds(_beDrawnOnBoundsMark, _beDrawnOnBoundsID);
			Point posGraphics = Location;
			posGraphics.Offset(_margin, _margin);
			if (!prevBounds.Equals(default(Rectangle)))
			{
				Rectangle backBounds = GraphicsUtil.GetBounds(_beDrawnOnBoundsSoulCount, _beDrawnOnBoundsSoulMateCount, _beDrawnOnBoundsAttributes);
				if (backBounds.Equals(default(Rectangle)))
				{
					posGraphics.Y = prevBounds.Bottom + 2;
				}
				else
				{
					// The block goes 6 pixels below the count and attribute labels, or 2 pixels
					// below the mark and ID when none of those was drawn. Horizontally it starts
					// at the left content edge.
					posGraphics.Y = backBounds.Bottom + 6;
				}
			}

			Font font = new Font("MS UI Gothic", 10f, FontStyle.Regular, GraphicsUnit.Point);
			try
			{
				Font fontUnderline = new Font("MS UI Gothic", 10f, FontStyle.Underline, GraphicsUnit.Point);
				try
				{
					// Selected and unselected entries use identically styled underlined fonts, so
					// selection shows only through the red text color.
					Font fontUnderlineSelected = new Font("MS UI Gothic", 10f, FontStyle.Underline, GraphicsUnit.Point);
					try
					{
						// 親ソールリンクの描画
						areaRectangle = GraphicsUtil.DrawString(g, posGraphics, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Dot, 1, "親" + parents.Count, font, Color.White, Color.Black);
						// The header chip shows the parent count. The entries start to its right
						// and stack downward, each 2 pixels below the previous one.
						bounds = (firstF ? areaRectangle : Rectangle.Union(bounds, areaRectangle));
						firstF = false;

						posGraphics.Offset(areaRectangle.Width + 2, 0);

						DrawnAreaRectangle<SoulOfGraphics> bodyArea = null;
						foreach (SoulOfGraphics bodyx in parents)
						{
							// 先に調べる
							bodyArea = _drawnParentSoulLinkToList.Find(bodyx);
							// Find is expected to return an entry for each parent, which the Sync
							// above provides. Selected is set by hover in OnMouseMove.
							Color color1 = (bodyArea.Selected ? Color.Red : Color.Black);
							Font font1 = (bodyArea.Selected ? fontUnderlineSelected : fontUnderline);

							Point posGraphics_1 = posGraphics;
							// Parents without an ID are still listed, as N/A.
							string id = (string.IsNullOrEmpty(bodyx.ID) ? "N/A" : bodyx.ID);

							// 親ソールリンクの描画
							areaRectangle = GraphicsUtil.DrawString(g, posGraphics_1, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, id, font1, Color.White, color1);

							// 探す場合が在ります
							bodyArea.BeDrawnOnBounds = areaRectangle;

							// ソールのbody一覧の枠の設定
							bounds = (firstF ? areaRectangle : Rectangle.Union(bounds, areaRectangle));
							// The entry's rectangle was just stored on its list entry.
							// OnMouseDown, OnMouseMove and ChangeMouseCursor hit-test that
							// rectangle later.
							firstF = false;

							posGraphics.Offset(0, areaRectangle.Height + 2);
						}
						// The union includes the header chip, so the whole block is one rectangle
						// for the parts placed after it.
						_beDrawnOnBoundsParentSoulLink = bounds;
					}
					finally
					{
						if (fontUnderlineSelected != null)
						{
							((IDisposable)fontUnderlineSelected).Dispose();
						}
					}
				}
				finally
				{
					if (fontUnderline != null)
					{
						((IDisposable)fontUnderline).Dispose();
					}
				}
			}
			finally
			{
				if (font != null)
				{
					((IDisposable)font).Dispose();
				}
			}
		}	// End of Method - DrawParentSoulLink(Graphics g)

		#endregion

		#region メソッド - protected void DrawChildSoulLink(Graphics g)

		/// <summary>
		/// 子ソールリンク部分の文字列を描画する関数。
		/// </summary>
		/// <param name="g"></param>
		protected void DrawChildSoulLink(Graphics g)
		{
			SoulOfGraphicsList children = _soul.ChildSoulList;
			// This mirrors DrawParentSoulLink for the soul's children. The block is placed below
			// the parent-link block when that was drawn.
			_drawnChildSoulLinkToList.Sync(children);

			// 子ソールリンクの数量が0の場合は処理を抜けます
			int childrenCount = children.Count;
			if (childrenCount.Equals(0))
			{
				return;
			}

			Rectangle bounds = default(Rectangle);
			bool firstF = true;

			// 枠の設定
			Rectangle areaRectangle;
			Rectangle prevBounds = GraphicsUtil.GetBounds(_beDrawnOnBoundsMark, _beDrawnOnBoundsID);
			Point posGraphics = Location;
			posGraphics.Offset(_margin, _margin);
			if (!prevBounds.Equals(default(Rectangle)))
			{
				Rectangle backBounds = GraphicsUtil.GetBounds(_beDrawnOnBoundsSoulCount, _beDrawnOnBoundsSoulMateCount, _beDrawnOnBoundsAttributes, _beDrawnOnBoundsParentSoulLink);
				if (backBounds.Equals(default(Rectangle)))
				{
					posGraphics.Y = prevBounds.Bottom + 2;
				}
				else
				{
					posGraphics.Y = backBounds.Bottom + 6;
				}
			}

			Font font = new Font("MS UI Gothic", 10f, FontStyle.Regular, GraphicsUnit.Point);
			try
			{
				Font fontUnderline = new Font("MS UI Gothic", 10f, FontStyle.Underline, GraphicsUnit.Point);
				try
				{
					Font fontUnderlineSelected = new Font("MS UI Gothic", 10f, FontStyle.Underline, GraphicsUnit.Point);
					try
					{
						// 子ソールリンクの描画
						areaRectangle = GraphicsUtil.DrawString(g, posGraphics, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Dot, 1, "子" + children.Count, font, Color.White, Color.Black);
						bounds = (firstF ? areaRectangle : Rectangle.Union(bounds, areaRectangle));
						firstF = false;

						posGraphics.Offset(areaRectangle.Width + 2, 0);

						DrawnAreaRectangle<SoulOfGraphics> bodyArea = null;
						foreach (SoulOfGraphics body in children)
						{
							// IDの無いBodyは抜けます
							if (string.IsNullOrEmpty(body.ID))
							{
								// Children without an ID are skipped and get no hit rectangle,
								// although the header count includes them. Example: three
								// children, one without an ID, show a count of 3 with two entries.
								continue;
							}

							// 先に調べる
							bodyArea = _drawnChildSoulLinkToList.Find(body);
							Color color1 = (bodyArea.Selected ? Color.Red : Color.Black);
							Font font1 = (bodyArea.Selected ? fontUnderlineSelected : fontUnderline);

							Point posGraphics_1 = posGraphics;
							string id = (string.IsNullOrEmpty(body.ID) ? "N/A" : body.ID);

							// 子ソールリンクの描画
							areaRectangle = GraphicsUtil.DrawString(g, posGraphics_1, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, id, font1, Color.White, color1);

							// 探す場合が在ります
							bodyArea.BeDrawnOnBounds = areaRectangle;
							
							// ソールのbody一覧の枠の設定
							bounds = (firstF ? areaRectangle : Rectangle.Union(bounds, areaRectangle));
							firstF = false;

							posGraphics.Offset(0, areaRectangle.Height + 2);
						}
						_beDrawnOnBoundsChildSoulLink = bounds;
					}
					finally
					{
						if (fontUnderlineSelected != null)
						{
							((IDisposable)fontUnderlineSelected).Dispose();
						}
					}
				}
				finally
				{
					if (fontUnderline != null)
					{
						((IDisposable)fontUnderline).Dispose();
					}
				}
			}
			finally
			{
				if (font != null)
				{
					((IDisposable)font).Dispose();
				}
			}
		}	// End of Method - DrawChildSoulLink(Graphics g)

		#endregion

		#region メソッド - protected override void DrawMessage(Graphics g)

		/// <summary>
		/// メッセージ部分の文字列を描画する関数。
		/// </summary>
		/// <param name="g"></param>
		protected override void DrawMessage(Graphics g)
		{
			string message = _soul.Message;
			if (string.IsNullOrEmpty(message))
			{
				// An empty or null message draws nothing.
				return;
			}

			// The message goes 6 pixels below every part drawn so far and starts at the left
			// content edge.
			Rectangle prevBounds = GraphicsUtil.GetBounds(_beDrawnOnBoundsMark, _beDrawnOnBoundsID, _beDrawnOnBoundsSoulCount, _beDrawnOnBoundsSoulMateCount, _beDrawnOnBoundsAttributes, _beDrawnOnBoundsParentSoulLink, _beDrawnOnBoundsChildSoulLink);
			Point posGraphics = Location;
			posGraphics.Offset(_margin, _margin);
			if (!prevBounds.Equals(default(Rectangle)))
			{
				posGraphics.Y = prevBounds.Bottom + 6;
			}

			// The layout width is the larger of _maxWidth minus both margins and the earlier
			// content width plus 1.5, truncated to int. Example: the defaults give 300 - 8 = 292,
			// and earlier content 320 wide gives 321.
			int fw = (int)Math.Max(_maxWidth - (_margin * 2), prevBounds.Width + 1.5f);

			// 文字列描画のオプションを指定
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Near;
			format.LineAlignment = StringAlignment.Near;
			//文字列のブロックをクリップするのではなく、1行がクリップされます
			format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit;
			//文字列がバウンディングボックスに途切れずに置かれている場合、文字幅の半分を超えない最後のテキストがバウンディングボックスの境界内にレイアウトされて、余分なテキストが最後の行のランプで表します；その他の場合には、利用できる最後の行のテキストは残った余分なものがなされます
			format.Trimming = StringTrimming.EllipsisCharacter;

			// Height is capped at _maxMessageHeight. With LineLimit, only whole lines that fit are
			// laid out, and EllipsisCharacter marks where text was cut.
			SizeF size = new SizeF(fw, _maxMessageHeight);
			int charactersFitted = 0;
			int linesFilled = 0;
			// The measured size plus 3 pixels each way becomes the chip rectangle. The text is
			// drawn into it with the same format, so it wraps as measured.
			SizeF fitSize = g.MeasureString(message, MessageFont, size, format, out charactersFitted, out linesFilled);

			// 最適なサイズのRectangle型を作成し直して調整
			RectangleF fitRect = new RectangleF(posGraphics,
				new SizeF((int)fitSize.Width + 3, (int)fitSize.Height + 3));
			// 枠の描画
			GraphicsUtil.DrawString(g, fitRect, 1.5f, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Dot, 1, message, MessageFont, Color.White, MessageColor, format);

			// 描画された領域のRectangleを取得
			_beDrawnOnBoundsMessage = Rectangle.Ceiling(fitRect);

		}	// End of Method - DrawMessage(Graphics g)

		#endregion

		#region メソッド - protected virtual void DrawLinkedItems(Graphics g)

		/// <summary>
		/// Body一覧の中の項目を描画する。
		/// </summary>
		/// <param name="g">Graphics</param>
		protected virtual void DrawLinkedItems(Graphics g)
		{
			// Body一覧領域の設定
			LinkToList linkedItems = _soul.BodyLinkedItems;
			if (linkedItems == null)
			{
				// A null list is replaced by an empty one, so the sync below still runs.
				linkedItems = new LinkToList();
			}

			// 見つからないリンクを追加し、無くなったリンクを削除し、存在する場合は更新する。
			_drawnLinkToList.Sync(linkedItems.ValidList());

			// Body一覧の項目の数量が0の場合は処理を抜けます
			int LinkTosCount = linkedItems.Count;
			// The early return tests the full list, while the groups below draw only the valid
			// URL, directory and file entries.
			if (LinkTosCount.Equals(0))
			{
				return;
			}

			Rectangle bounds = default(Rectangle);
			bool firstF = true;

			// BodyListの枠の設定
			Rectangle areaRectangle;
			Rectangle prevBounds = GraphicsUtil.GetBounds(_beDrawnOnBoundsMark, _beDrawnOnBoundsID);
			Point posGraphics = Location;
			posGraphics.Offset(_margin, _margin);
			if (!prevBounds.Equals(default(Rectangle)))
			{
				// The block goes 6 pixels below the counts, attributes, link blocks and message,
				// or 2 pixels below the mark and ID when none of those was drawn.
				Rectangle backBounds = GraphicsUtil.GetBounds(new Rectangle[]
						{
							_beDrawnOnBoundsSoulCount,
							_beDrawnOnBoundsSoulMateCount,
							_beDrawnOnBoundsAttributes,
							_beDrawnOnBoundsParentSoulLink,
							_beDrawnOnBoundsChildSoulLink,
							_beDrawnOnBoundsMessage }
						);
				if (backBounds.Equals(default(Rectangle)))
				{
					posGraphics.Y = prevBounds.Bottom + 2;
				}
				else
				{
					posGraphics.Y = backBounds.Bottom + 6;
				}
			}
			// This start point is kept so that each group (URL, directory, file) begins again at
			// the same X while Y continues downward.
			Point LinkToListPosGraphics = posGraphics;

			// Three 10-point fonts are used: regular, underlined, and strike-out for dead links.
			// All three are disposed in the nested finally blocks.
			Font fontNormal = new Font("MS UI Gothic", 10f, FontStyle.Regular, GraphicsUnit.Point);
			try
			{
				Font fontUnderlineSelected = new Font("MS UI Gothic", 10f, FontStyle.Underline, GraphicsUnit.Point);
				try
				{
					Font fontStrikeOut = new Font("MS UI Gothic", 10f, FontStyle.Strikeout, GraphicsUnit.Point);
					try
					{
						// URLリンクを描画 --------------------------------------------------------
						LinkToList urls = linkedItems.ValidUrlList();
						// Each group draws a label chip, then stacks its entries to the right of
						// that chip, one line each.
						if (urls.Count > 0)
						{
							// URLリンクの描画初期化
							areaRectangle = GraphicsUtil.DrawString(g, posGraphics, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, @"Url", fontNormal, Color.SeaShell, Color.DarkGreen);

							// フレーム情報を更新
							bounds = (firstF ? areaRectangle : Rectangle.Union(bounds, areaRectangle));
							firstF = false;

							// X moves past the chip. The valid-list sync above is what gives Find
							// an entry for every link drawn here.
							posGraphics.Offset(areaRectangle.Width + 2, 0);

							// Body一覧の通常のリンクの描画
							foreach (LinkTo linkedItemx in urls)
							{
								// 探索
								DrawnAreaRectangle<LinkTo> visibleArea = _drawnLinkToList.Find(linkedItemx);

								// 選択状態に応じた表示
								Color color1 = (visibleArea.Selected ? Color.Red : Color.Blue);
								// URL entries are always underlined, whether selected or not; only
								// the color shows selection, red when hovered and blue otherwise.
								// A dead link is struck out instead.
								Font font1 = fontUnderlineSelected;
								if (linkedItemx.IsDeadLink)
								{
									// リンク切れ
									font1 = fontStrikeOut;
								}

								// リンクの描画
								Point posGraphics_1 = posGraphics;
								// A marked link gets an 8 by 8 circle in its mark color, 3 pixels
								// below the line top, and its text shifts 10 pixels to the right.
								if (visibleArea.Key.Marked)
								{

									// マークの描画
									// 矩形
									Rectangle rect = new Rectangle(new Point(posGraphics.X, posGraphics.Y + 3), new Size(8, 8));
									// ポインタを描画
									Pen pen = new Pen(Color.Black);
									try
									{
										// 塗りつぶし色
										Brush bsh = new SolidBrush(visibleArea.Key.MarkColor);
										try
										{
											g.FillEllipse(bsh, rect);
											g.DrawEllipse(pen, rect);
										}
										finally
										{
											if (bsh != null)
											{
												((IDisposable)bsh).Dispose();
											}
										}
									}
									finally
									{
										if (pen != null)
										{
											((IDisposable)pen).Dispose();
										}
									}

									// 描画サイズを掛け合わせます
									posGraphics_1.Offset(rect.Width + 2, 0);
								}

								// 設定
								int fw = _maxWidth - (_margin * 2) - (posGraphics_1.X - Location.X) - 3;
								//文字列描画のオプションを指定
								StringFormat format = new StringFormat();
								// fw is the width left on the line: _maxWidth minus both margins,
								// minus the text's offset from the node's left edge, minus 3.
								// Example: with Location.X 100, text at X 150 and default values,
								// fw is 300 - 8 - 50 - 3 = 239.
								format.Alignment = StringAlignment.Near;
								format.LineAlignment = StringAlignment.Near;
								//文字列のブロックをクリップするのではなく、1行がクリップされます
								format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit;
								//文字列がバウンディングボックスに途切れずに置かれている場合、文字幅の半分を超えない最後のテキストがバウンディングボックスの境界内にレイアウトされて、余分なテキストが最後の行のランプで表します；その他の場合には、利用できる最後の行のテキストは残った余分なものがなされます
								format.Trimming = StringTrimming.EllipsisCharacter;
								// 表示名がリンク先そのものの場合は、パスとして省略する
								if (!string.IsNullOrEmpty(linkedItemx.DisplayName) && !string.IsNullOrEmpty(linkedItemx.TargetPath) && linkedItemx.DisplayName.Equals(linkedItemx.TargetPath))
								{
									// When the display name is the target path itself, path
									// ellipsis keeps the ends of the path and cuts the middle.
									format.Trimming = StringTrimming.EllipsisPath;
								}

								// 描画される文字の個数
								int charactersFimtted = 0;
								// The measure box is one line high (font height plus 1), so each
								// link is limited to a single trimmed line.
								int linesFilled = 0;
								// 指定した範囲に表示するサイズを求める
								SizeF fitSize = g.MeasureString(linkedItemx.DisplayName,
									font1,
									new SizeF(fw, font1.GetHeight(g) + 1),
									format,
									out charactersFimtted,
									out linesFilled);

								// 最適なサイズのRectangle型を作成し直して調整
								RectangleF fitRect = new RectangleF(posGraphics_1,
									new SizeF((int)fitSize.Width + 3, (int)fitSize.Height + 3));
								// 描画
								GraphicsUtil.DrawString(g, fitRect, 1.5f, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0,
									linkedItemx.DisplayName,
									font1,
									Color.White, color1,
									format);

								// リンクの枠と色を取得
								areaRectangle = Rectangle.Ceiling(fitRect);
								// The chip rectangle is stored on the link's entry for hover and
								// click hit tests, and the next entry starts 2 pixels below it.
								visibleArea.BeDrawnOnBounds = areaRectangle;

								// ソールのbody一覧の枠の設定
								bounds = (firstF ? areaRectangle : Rectangle.Union(bounds, areaRectangle));
								firstF = false;

								// 次の行
								posGraphics.Offset(0, areaRectangle.Height + 2);
							}
						}


						// ディレクトリリンクを描画 ---------------------------------------------------
						posGraphics.X = LinkToListPosGraphics.X;


						// Directory entries are drawn like URLs, except that the text is the full
						// TargetPath when _displayLongDirectoryName is on, and they are underlined
						// only while selected.
						LinkToList dirs = linkedItems.ValidDirectoryList();
						if (dirs.Count > 0)
						{
							// ディレクトリリンクの描画初期化
							areaRectangle = GraphicsUtil.DrawString(g, posGraphics, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, "Dir ", fontNormal, Color.SeaShell, Color.OrangeRed);
							bounds = (firstF ? areaRectangle : Rectangle.Union(bounds, areaRectangle));
							firstF = false;

							posGraphics.Offset(areaRectangle.Width + 2, 0);

							// Body一覧の通常のリンクの描画
							foreach (LinkTo linkedItemx in dirs)
							{
								// 探索
								DrawnAreaRectangle<LinkTo> visibleArea = _drawnLinkToList.Find(linkedItemx);

								string displayName = null;
								if (_displayLongDirectoryName)
								{
									displayName = linkedItemx.TargetPath;
								}
								else
								{
									displayName = linkedItemx.DisplayName;
								}
								// 選択状態に応じた表示
								Color color1 = (visibleArea.Selected ? Color.Red : Color.Black);
								Font font1 = (visibleArea.Selected ? fontUnderlineSelected : fontNormal);
								if (linkedItemx.IsDeadLink)
								{
									// リンク切れ
									font1 = fontStrikeOut;
								}

								// リンクの描画
								Point posGraphics_1 = posGraphics;
								if (visibleArea.Key.Marked)
								{
									// マークの描画
									// 矩形
									Rectangle rect = new Rectangle(new Point(posGraphics.X, posGraphics.Y + 3), new Size(8, 8));
									// ポインタを描画
									Pen pen = new Pen(Color.Black);
									try
									{
										// 塗りつぶし色
										Brush bsh = new SolidBrush(visibleArea.Key.MarkColor);
										try
										{
											g.FillEllipse(bsh, rect);
											g.DrawEllipse(pen, rect);
										}
										finally
										{
											if (bsh != null)
											{
												((IDisposable)bsh).Dispose();
											}
										}
									}
									finally
									{
										if (pen != null)
										{
											((IDisposable)pen).Dispose();
										}
									}

									// 描画サイズを掛け合わせます
									posGraphics_1.Offset(rect.Width + 2, 0);
								}

								// 設定
								int fw = _maxWidth - (_margin * 2) - (posGraphics_1.X - Location.X) - 3;
								//文字列描画のオプションを指定
								StringFormat format = new StringFormat();
								format.Alignment = StringAlignment.Near;
								format.LineAlignment = StringAlignment.Near;
								//文字列のブロックをクリップするのではなく、1行がクリップされます
								format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit;
								//文字列がバウンディングボックスに途切れずに置かれている場合、文字幅の半分を超えない最後のテキストがバウンディングボックスの境界内にレイアウトされて、余分なテキストが最後の行のランプで表します；その他の場合には、利用できる最後の行のテキストは残った余分なものがなされます
								if (_displayLongDirectoryName)
								{
									// Full paths use path ellipsis; short display names use
									// character ellipsis.
									format.Trimming = StringTrimming.EllipsisPath;
								}
								else
								{
									format.Trimming = StringTrimming.EllipsisCharacter;
								}

								// 描画される文字の個数
								int charactersFimtted = 0;
								int linesFilled = 0;
								// 指定した範囲に表示するサイズを求める
								SizeF fitSize = g.MeasureString(displayName,
									font1,
									new SizeF(fw, font1.GetHeight(g) + 1),
									format,
									out charactersFimtted,
									out linesFilled);

								// 最適なサイズのRectangle型を作成し直して調整
								RectangleF fitRect = new RectangleF(posGraphics_1,
									new SizeF((int)fitSize.Width + 3, (int)fitSize.Height + 3));
								// 描画
								GraphicsUtil.DrawString(g, fitRect, 1.5f, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0,
									displayName,
									font1,
									Color.White, color1,
									format);

								// リンクの枠と色を取得
								areaRectangle = Rectangle.Ceiling(fitRect);
								visibleArea.BeDrawnOnBounds = areaRectangle;

								// ソールのbody一覧の枠の設定
								bounds = (firstF ? areaRectangle : Rectangle.Union(bounds, areaRectangle));
								firstF = false;

								// 次の行
								posGraphics.Offset(0, areaRectangle.Height + 2);
							}
						}


						// ファイルリンクを描画 ---------------------------------------------------------
						posGraphics.X = LinkToListPosGraphics.X;


						// File entries follow the directory layout but always show DisplayName
						// with character ellipsis.
						LinkToList files = linkedItems.ValidFileList();
						if (files.Count > 0)
						{
							// ファイルリンクの描画初期化
							areaRectangle = GraphicsUtil.DrawString(g, posGraphics, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, @"File", fontNormal, Color.SeaShell, Color.Navy);
							bounds = (firstF ? areaRectangle : Rectangle.Union(bounds, areaRectangle));
							firstF = false;

							posGraphics.Offset(areaRectangle.Width + 2, 0);

							// Body一覧の通常のリンクの描画
							foreach (LinkTo linkedItemx in files)
							{
								// 探索
								DrawnAreaRectangle<LinkTo> visibleArea = _drawnLinkToList.Find(linkedItemx);

								// 選択状態に応じた表示
								Color color1 = (visibleArea.Selected ? Color.Red : Color.Black);
								Font font1 = (visibleArea.Selected ? fontUnderlineSelected : fontNormal);
								if (linkedItemx.IsDeadLink)
								{
									// リンク切れ
									font1 = fontStrikeOut;
								}

								// リンクの描画
								Point posGraphics_1 = posGraphics;
								if (visibleArea.Key.Marked)
								{
									// マークの描画
									// 矩形
									Rectangle rect = new Rectangle(new Point(posGraphics.X, posGraphics.Y + 3), new Size(8, 8));
									// ポインタを描画
									Pen pen = new Pen(Color.Black);
									try
									{
										// 塗りつぶし色
										Brush bsh = new SolidBrush(visibleArea.Key.MarkColor);
										try
										{
											g.FillEllipse(bsh, rect);
											g.DrawEllipse(pen, rect);
										}
										finally
										{
											if (bsh != null)
											{
												((IDisposable)bsh).Dispose();
											}
										}
									}
									finally
									{
										if (pen != null)
										{
											((IDisposable)pen).Dispose();
										}
									}

									// 描画サイズを掛け合わせます
									posGraphics_1.Offset(rect.Width + 2, 0);
								}

								// 設定
								int fw = _maxWidth - (_margin * 2) - (posGraphics_1.X - Location.X) - 3;
								//文字列描画のオプションを指定
								StringFormat format = new StringFormat();
								format.Alignment = StringAlignment.Near;
								format.LineAlignment = StringAlignment.Near;
								//文字列のブロックをクリップするのではなく、1行がクリップされます
								format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit;
								//文字列がバウンディングボックスに途切れずに置かれている場合、文字幅の半分を超えない最後のテキストがバウンディングボックスの境界内にレイアウトされて、余分なテキストが最後の行のランプで表します；その他の場合には、利用できる最後の行のテキストは残った余分なものがなされます
								format.Trimming = StringTrimming.EllipsisCharacter;

								// 描画される文字の個数
								int charactersFimtted = 0;
								int linesFilled = 0;
								// 指定した範囲に表示するサイズを求める
								SizeF fitSize = g.MeasureString(linkedItemx.DisplayName,
									font1,
									new SizeF(fw, font1.GetHeight(g) + 1),
									format,
									out charactersFimtted,
									out linesFilled);

								// 最適なサイズのRectangle型を作成し直して調整
								RectangleF fitRect = new RectangleF(posGraphics_1,
									new SizeF((int)fitSize.Width + 3, (int)fitSize.Height + 3));
								// 描画
								GraphicsUtil.DrawString(g, fitRect, 1.5f, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0,
									linkedItemx.DisplayName,
									font1,
									Color.White, color1,
									format);

								// リンクの枠と色を取得
								areaRectangle = Rectangle.Ceiling(fitRect);
								visibleArea.BeDrawnOnBounds = areaRectangle;

								// ソールのbody一覧の枠の設定
								bounds = (firstF ? areaRectangle : Rectangle.Union(bounds, areaRectangle));
								firstF = false;

								// 次の行
								posGraphics.Offset(0, areaRectangle.Height + 2);
							}
						}
						// One union rectangle covers all three groups, including their label
						// chips. It stays empty only when every group was empty.
						_beDrawnOnBoundsLinkedItems = bounds;
					}
					finally
					{
						if (fontStrikeOut != null)
						{
							((IDisposable)fontStrikeOut).Dispose();
						}
					}
				}
				finally
				{
					if (fontUnderlineSelected != null)
					{
						((IDisposable)fontUnderlineSelected).Dispose();
					}
				}
			}
			finally
			{
				if (fontNormal != null)
				{
					((IDisposable)fontNormal).Dispose();
				}
			}
		}	// End of Method - DrawLinkedItems(Graphics g)

		#endregion

		#region メソッド - private void DrawImage(Graphics g)

		/// <summary>
		/// 画像を描画。
		/// </summary>
		/// <param name="g"></param>
		private void DrawImage(Graphics g)
		{
			if (_imageList.Count == 0)
			{
				// With no loaded images there is nothing to draw; when the image flag is off this
				// method is not called at all.
				return;
			}

			// Images start 6 pixels below every part drawn before them, at the left content edge,
			// and stack with 4 pixels between them.
			Rectangle prevBounds = GraphicsUtil.GetBounds(_beDrawnOnBoundsMark, _beDrawnOnBoundsID, _beDrawnOnBoundsSoulCount, _beDrawnOnBoundsSoulMateCount, _beDrawnOnBoundsAttributes, _beDrawnOnBoundsParentSoulLink, _beDrawnOnBoundsChildSoulLink, _beDrawnOnBoundsMessage, _beDrawnOnBoundsLinkedItems);
			Point posGraphics = Location;
			posGraphics.Offset(_margin, _margin);
			if (!prevBounds.Equals(default(Rectangle)))
			{
				posGraphics.Y = prevBounds.Bottom + 6;
			}

			Rectangle bounds = default(Rectangle);
			bool firstF = true;
			int drawWidth;
			int drawHeight;
			foreach (Image image in _imageList)
			{
				// Images are scaled down, never up. The width is capped by the wider of the
				// content area and the earlier content, and the height follows the aspect ratio.
				// If that height passes _maxImageHeight, the height is capped and the width
				// recomputed. Example: a 600 by 400 image gets width 292 and height 194, which is
				// over 100, so it becomes 150 by 100.
				drawWidth = Math.Max(_maxWidth - _margin * 2, prevBounds.Width);
				if (image.Width < drawWidth)
				{
					drawWidth = image.Width;
				}
				drawHeight = image.Height * drawWidth / image.Width;
				if (drawHeight > _maxImageHeight)
				{
					drawWidth = (int)(image.Width * _maxImageHeight / image.Height);
					drawHeight = _maxImageHeight;
				}

				Rectangle drawSize = new Rectangle(posGraphics.X, posGraphics.Y, drawWidth, drawHeight);

				// 画像を描画
				GraphicsPath tabImageFrame = new GraphicsPath();
				tabImageFrame.AddRectangle(drawSize);

				// 描画範囲を設定
				Region targetSizeRegion = new Region(tabImageFrame);
				// The clip keeps each image inside its target rectangle. ResetClip afterwards
				// leaves g with no clipping, whatever clip it had before.
				g.Clip = targetSizeRegion;

				// 描画
				try
				{
					// 画像を描画
					g.DrawImage(image, drawSize);
				}
				finally
				{
					// 描画範囲を戻す
					g.ResetClip();
				}

				posGraphics.Offset(0, drawSize.Height + 4);

				// 描画された境界線を更新
				bounds = (firstF ? drawSize : Rectangle.Union(bounds, drawSize));
				firstF = false;
			}
			
			_beDrawnOnBoundsImage = bounds;
		}	// End of Method - DrawImage(Graphics g)

		#endregion

		#region メソッド - protected void DrawExpand(Graphics g)

		/// <summary>
		/// 「expanded」部分の文字列を描画する関数。
		/// </summary>
		/// <param name="g"></param>
		protected void DrawExpand(Graphics g)
		{
			// _connectToGraphicsListを取得
			GraphicsBaseList graphicsBaseList = FindAllConnectToGraphicsList(false, NodeDirectionType.BOTTOM, false, true, true);

			// _ConnectToGraphicsListを表示
			int connectToListCount = graphicsBaseList.Count;
			// This counts the direct BOTTOM children that are valid; hidden ones count too,
			// because visibleOnly is false. With no such child, no toggle is drawn, and its
			// rectangle stays empty, which also turns off its hit tests.
			if (connectToListCount.Equals(0))
			{
				return;
			}
			
			// _ConnectToGraphicsListを表示
			string str = null;
			if (_expanded)
			{
				// An expanded node shows a black minus; a collapsed node shows a red plus with the
				// child count, for example "+ 3".
				str = "-";
			}
			else
			{
				str = "+ " + graphicsBaseList.Count;
			}

			Font font = new Font("MS UI Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point);
			try
			{
				SizeF sizef = g.MeasureString(str, font);

				// The toggle sits just right of the node's top-right corner. Bounds depends on the
				// Width and Height that DrawFigure has just set, so this step must run after
				// DrawFigure.
				Rectangle bounds = this.Bounds;
				Point posGraphics = new Point(bounds.Right, bounds.Top);
				Color color = (_expanded ? Color.Black : Color.Red);
				_beDrawnOnBoundsExpand = GraphicsUtil.DrawString(g, posGraphics, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.NONE, 0, DashStyle.Dot, 0, str, font, Color.Transparent, color);
			}
			finally
			{
				if (font != null)
				{
					((IDisposable)font).Dispose();
				}
			}
		}	// End of Method - DrawExpand(Graphics g)

		#endregion

		#region メソッド -  DrawFigure(Graphics g)

		/// <summary>
		/// ソールの図形を表す関数。（Soulの四角）
		/// </summary>
		/// <param name="g"></param>
		protected override void DrawFigure(Graphics g)
		{
			// ソールの図形を包括するRectangleを算出
			Rectangle fromRect = GraphicsUtil.GetBounds(
				_beDrawnOnBoundsMark,
				_beDrawnOnBoundsID,
				_beDrawnOnBoundsSoulCount,
				_beDrawnOnBoundsSoulMateCount,
				_beDrawnOnBoundsAttributes,
				_beDrawnOnBoundsParentSoulLink,
				_beDrawnOnBoundsChildSoulLink,
				_beDrawnOnBoundsMessage,
				_beDrawnOnBoundsLinkedItems,
				_beDrawnOnBoundsImage,
				_beDrawnOnBoundsCustom);
			// When nothing was drawn, no frame is drawn, and Width and Height keep their earlier
			// values.
			if (fromRect.Equals(default(Rectangle)))
			{
				return;
			}

			// 図形を包括するRectangleからソールの図形を含まれるRectangleを作成
			Point formPos = Location;
			// The frame starts at Location and is the content size plus a margin on each side,
			// with a width of at least _minWidth. Example: content 120 by 40 gives 128 by 48, and
			// content 50 wide gives 58, which is raised to 70.
			Size formSize = new Size(fromRect.Width + _margin * 2, fromRect.Height + _margin * 2);
			Rectangle formRect = new Rectangle(formPos, formSize);
			if (formRect.Width < _minWidth)
			{
				formRect.Width = _minWidth;
			}

			// 枠の描画
			Pen pen = Pen;
			try
			{
				// A pen of zero width draws no frame, but the size below is still recorded.
				if (pen.Width > 0)
				{
					if (_cornerRadius == 0)
					{
						// 四角
						g.DrawRectangle(pen, formRect);
					}
					else
					{
						// 角丸四角
						GraphicsPath roundRect = GraphicsUtil.CreateRoundedRectanglePath(formRect, _cornerRadius);
						try
						{
							g.DrawPath(pen, roundRect);
						}
						finally
						{
							if (roundRect != null)
							{
								((IDisposable)roundRect).Dispose();
							}
						}
					}
				}
			}
			finally
			{
				if (pen != null)
				{
					((IDisposable)pen).Dispose();
				}
			}
			// Setting Width and Height here is what sizes the node to its content. Bounds,
			// DrawExpand and the next pass's FillFigure all depend on it.
			Width = formRect.Width;
			Height = formRect.Height;
			_beDrawnOnBoundsFigure = formRect;

		}	// End of Method - DrawFigure(Graphics g)

		#endregion

		#region メソッド - private void DrawParentLine(Graphics g)

		/// <summary>
		/// 親ノードの支持位置を探し、接続ラインを引く関数。
		/// </summary>
		/// <param name="g"></param>
		private void DrawParentLine(Graphics g)
		{
			// 境界線情報
			Rectangle areaRectangle, bounds = default(Rectangle);
			// The mate-arrow list is rebuilt on every pass, so FindSoulMateInfo and hover tests
			// only see arrows from the latest draw or measure.
			bool firstF = true;

			// 描画したSoulMate矢印情報の全てをClearする。
			_drawnSoulMateArrowList.Clear();

			// Parentの数ライン描くので、ループさせる
			foreach (BusinessOverlookSoul from in _connectFromGraphicsList)
			{
				// _soulが、ターゲットのソールの参照しているSoulMateに含まれるかを調べる。
				SoulMate toSoulMate = this.Soul.SoulMateList.Find(from.Soul);
				// A line to a parent is drawn only when both souls list each other as mates; a
				// one-sided link draws nothing.
				if (toSoulMate != null)
				{
					// fromソールが、_soulの参照しているSoulMateに含まれるかを調べる。
					SoulMate fromSoulMate = toSoulMate.Soul.SoulMateList.Find(_soul);
					if (fromSoulMate != null)
					{
						// CrossLineOutSideRect fills nearPoint1 and nearPoint2 from the parent's
						// bounds, this node's bounds and their centers of gravity. A return of
						// zero skips drawing.
						Point nearPoint1 = new Point(), nearPoint2 = new Point();
						Color color = Color.Black;
						// ラインを描くための二つの点を見つけます
						int ret = GraphicsUtil.CrossLineOutSideRect(
							from.Bounds,
							this.Bounds,
							from.GetCenterOfGravityPoint(),
							this.GetCenterOfGravityPoint(),
							ref nearPoint1,
							ref nearPoint2);
						if (ret != 0)
						{
							// Each link is drawn as two half arrows from the midpoint: one toward
							// nearPoint2, styled by fromSoulMate, and one toward nearPoint1,
							// styled by toSoulMate.
							Point centerpoint = GraphicsUtil.GetCenterOfGravity(nearPoint1, nearPoint2);
							switch (fromSoulMate.SoulMateType)
							{
								// 協力
								case SoulMateTypes.COOPERATION:
									// Mate types map to semi-transparent colors (alpha 190) of
									// blue, red or black. Any other type keeps the opaque black
									// set above.
									color = Color.FromArgb(190, Color.Blue);
									break;
								// 敵対
								case SoulMateTypes.OPPOSITION:
									color = Color.FromArgb(190, Color.Red);
									break;
								// その他
								case SoulMateTypes.OTHERS:
									color = Color.FromArgb(190, Color.Black);
									break;
							}
							{
								Pen pen = new Pen(color);
								try
								{
									// Powerが1未満だったら、ドット線で描きます
									if (fromSoulMate.Power > 0)
									{
										pen.Width = 4 + 2 * (fromSoulMate.Power - 1);	// Power=1ならば標準の線太さ
									}
									else
									{
										pen.Width = 3; // 状態を示す線の太さは固定
										pen.DashStyle = DashStyle.Dot; // ドット線で描く
									}
									// 線の太さに応じた矢印を付けます
									if (pen.Width < 5)
									{
										// Arrow cap sizes are in units of the pen width. Lines
										// narrower than 5 get a 3 by 3 cap and wider lines a 2 by
										// 2 cap.
										pen.CustomEndCap = new AdjustableArrowCap(3, 3);
									}
									else
									{
										pen.CustomEndCap = new AdjustableArrowCap(2, 2);
									}
									g.DrawLine(pen, centerpoint, nearPoint2);

									// Messageが付いていたら、マークを付ける
									if (!string.IsNullOrEmpty(fromSoulMate.Message))
									{
										// A mate with a message gets a semi-transparent yellow dot
										// in the middle of its half arrow.
										using (Brush bsh = new SolidBrush(Color.FromArgb(190, Color.Yellow)))
										{
											// 矩形
											Rectangle rect = GraphicsUtil.GetRectangle(GraphicsUtil.GetCenterOfGravity(centerpoint, nearPoint2), 3);
											g.FillEllipse(bsh, rect);
										}
									}

									// Soulメイトの矢印管理に登録する
									_drawnSoulMateArrowList.Add(new DrawnSoulMateArrow(toSoulMate.Soul, fromSoulMate, new Point[] { centerpoint, nearPoint2 }, pen.Width));
								}
								finally
								{
									if (pen != null)
									{
										((IDisposable)pen).Dispose();
									}
								}
							}

							// ラインの枠と色を取得
							areaRectangle = GraphicsUtil.GetRectangle(centerpoint, nearPoint2);
							// The bounds collect both half arrows. Through _beDrawnOnParentLine,
							// they widen BoundsBeDrawnOn to cover lines that leave the node box.
							bounds = (firstF ? areaRectangle : Rectangle.Union(bounds, areaRectangle));
							firstF = false;

							switch (toSoulMate.SoulMateType)
							{
								// 協力
								case SoulMateTypes.COOPERATION:
									color = Color.FromArgb(190, Color.Blue);
									break;
								// 敵対
								case SoulMateTypes.OPPOSITION:
									color = Color.FromArgb(190, Color.Red);
									break;
								// その他
								case SoulMateTypes.OTHERS:
									color = Color.FromArgb(190, Color.Black);
									break;
							}
							{
								Pen pen = new Pen(color);
								try
								{
									// Powerが1未満だったら、ドット線で描きます
									if (toSoulMate.Power > 0)
									{
										// The same width and cap rules apply to the half arrow
										// that points back toward the parent.
										pen.Width = 4 + 2 * (toSoulMate.Power - 1);	// Power=1ならば標準の線太さ
									}
									else
									{
										pen.Width = 3; // 状態を示す線の太さは固定
										pen.DashStyle = DashStyle.Dot; // ドット線で描く
									}
									// 線の太さに応じた矢印を付けます
									if (pen.Width < 5)
									{
										pen.CustomEndCap = new AdjustableArrowCap(3, 3);
									}
									else
									{
										pen.CustomEndCap = new AdjustableArrowCap(2, 2);
									}
									g.DrawLine(pen, centerpoint, nearPoint1);

									// Messageが付いていたら、マークを付ける
									if (!string.IsNullOrEmpty(toSoulMate.Message))
									{
										using (Brush bsh = new SolidBrush(Color.FromArgb(190, Color.Yellow)))
										{
											// 矩形
											Rectangle rect = GraphicsUtil.GetRectangle(GraphicsUtil.GetCenterOfGravity(centerpoint, nearPoint1), 3);
											g.FillEllipse(bsh, rect);
										}
									}

									// Soulメイトの矢印管理に登録する
									_drawnSoulMateArrowList.Add(new DrawnSoulMateArrow(_soul, toSoulMate, new Point[] { centerpoint, nearPoint1 }, pen.Width));
								}
								finally
								{
									if (pen != null)
									{
										((IDisposable)pen).Dispose();
									}
								}
							}

							// ラインの枠と色を取得
							areaRectangle = GraphicsUtil.GetRectangle(centerpoint, nearPoint1);
							bounds = (firstF ? areaRectangle : Rectangle.Union(bounds, areaRectangle));
							firstF = false;
						}
					}
				}
			}
			_beDrawnOnParentLine = bounds;
		}	// End of Method - DrawParentLine(Graphics g)

		#endregion

		#region メソッド - public virtual  void CalcBeDrawnOnBounds()

		/// <summary>
		/// Bufferedgraphicsdは手間がかかるので、
		/// 描画した部分に対する境界線を再起で調べてreturnする。
		/// Graphicsを生成する前にCalcBeDrawnOnBoundsを調べて、元の大きさよりも小さかったら作成しない。
		/// </summary>
		public override void CalcBeDrawnOnBounds()
		{
			// Measuring draws onto a throwaway 1 by 1 bitmap. Every Draw method runs for its side
			// effects (rectangles, hit lists, Width and Height), and the pixels are discarded.
			using (Bitmap bmp = new Bitmap(1, 1))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					// Every rectangle is cleared first, so parts that are now hidden or empty do
					// not keep old positions. _valid is reset so that the check at the end decides
					// afresh.
					_beDrawnOnBoundsFillFigure = default(Rectangle);
					_beDrawnOnBoundsMark = default(Rectangle);
					_beDrawnOnBoundsID = default(Rectangle);
					_beDrawnOnBoundsSoulCount = default(Rectangle);
					_beDrawnOnBoundsSoulMateCount = default(Rectangle);
					_beDrawnOnBoundsAttributes = default(Rectangle);
					_beDrawnOnBoundsParentSoulLink = default(Rectangle);
					_beDrawnOnBoundsChildSoulLink = default(Rectangle);
					_beDrawnOnBoundsMessage = default(Rectangle);
					_beDrawnOnBoundsLinkedItems = default(Rectangle);
					_beDrawnOnBoundsImage = default(Rectangle);
					_beDrawnOnBoundsCustom = default(Rectangle);
					_beDrawnOnBoundsExpand = default(Rectangle);
					_beDrawnOnBoundsFigure = default(Rectangle);
					_beDrawnOnParentLine = default(Rectangle);
					_beDrawnOnBoundsCompositionPoints = default(Rectangle);
					_beDrawnOnBoundsChildGraphicsFigure = default(Rectangle);
					_beDrawnOnBoundsDisplayBoundsCanMove = default(Rectangle);
					_beDrawnOnBoundsDisplayInformation = default(Rectangle);
					_beDrawnOnBoundsPriority = default(Rectangle);
					_beDrawnOnBoundsParentCount = default(Rectangle);
					_beDrawnOnBoundsChildCount = default(Rectangle);
					_beDrawnOnBoundsSoulMateLink = default(Rectangle);
					_valid = true;

					if (!Visible)
					{
						// A hidden node stops here with all rectangles empty but _valid true.
						return;
					}

					// マーク表示「Display Mark」書式設定の表示有無チェック 
					if (_displayMark && Marked)
					{
						// FillFigure is left out of measuring. The remaining steps run in the same
						// order as in BeDrawnOn, so the measured positions match the painted ones.
						DrawMark(g);
					}

					// ID表示「Display ID Contents」書式設定の表示有無チェック
					if (_displayID)
					{
						// IDの描画
						DrawID(g);
					}

					// ソール数表示「Display Soul Count」書式設定の表示有無チェック
					if (_displaySoulCount)
					{
						// ソール数の描画
						DrawSoulCount(g);
					}

					// Soulメイト数表示「Display SoulMate Count」書式設定の表示有無チェック
					if (_displaySoulMateCount)
					{
						// Soulメイト数の描画
						DrawSoulMateCount(g);
					}

					// 属性表示「Display Attributes」書式設定の表示有無チェック
					if (_displayAttributes)
					{
						// 属性の描画
						DrawAttributes(g);
					}

					// 親ソール数表示「Display Parent Soul Link」書式設定の表示有無チェック
					if (_displayParentSoulLink)
					{
						// 親ソールリンクの描画
						DrawParentSoulLink(g);
					}

					// 子ソール数表示「Display Child Soul Link」書式設定の表示有無チェック
					if (_displayChildSoulLink)
					{
						// 子ソールリンクの描画
						DrawChildSoulLink(g);
					}

					// メッセージ表示「Display Message」書式設定の表示有無チェック
					if (_displayMessage)
					{
						// メッセージの描画
						DrawMessage(g);
					}

					// リンク先一覧表示「Display LinkTo List」書式設定の表示有無チェック
					if (_displayLinkedItems)
					{
						// リンク先一覧の描画
						DrawLinkedItems(g);
					}

					// イメージ表示「Display Image」書式設定の表示有無チェック
					if (_displayImage)
					{
						// イメージ画像の描画
						DrawImage(g);
					}

					// カスタム描画
					DrawCustom(g);

					// ソールの図形を再描画（Expand枠のため）
					DrawFigure(g);

					// Expand（ボタン形式の情報）
					DrawExpand(g);		

					// 親線を引く
					DrawParentLine(g);

					// 自身のグラフィックス上に存在する点を赤い点で表示
					if (_displayPointOnGraphics)
					{
						// Composition points are drawn only when enabled, and they are not part of
						// the validity check below.
						DrawCompositionPoints(g);
					}
					
					// 「ID」が未登録で、他に描画するものが無い場合は無効にする
					{
						// A node with no ID becomes invalid when no other part, including the
						// expand toggle, drew anything. The N/A label drawn for a missing ID is
						// left out of this union, so it does not keep the node valid. Invalid
						// nodes report empty Bounds and are skipped by BeDrawnOn.
						if (string.IsNullOrEmpty(ID))
						{
							Rectangle b = GraphicsUtil.GetBounds(
								_beDrawnOnBoundsMark,
								_beDrawnOnBoundsSoulCount,
								_beDrawnOnBoundsSoulMateCount,
								_beDrawnOnBoundsAttributes,
								_beDrawnOnBoundsParentSoulLink,
								_beDrawnOnBoundsChildSoulLink,
								_beDrawnOnBoundsMessage,
								_beDrawnOnBoundsLinkedItems,
								_beDrawnOnBoundsImage,
								_beDrawnOnBoundsCustom,
								_beDrawnOnBoundsExpand
								);
							if (b.Equals(default(Rectangle)))
							{
								_valid = false;
							}
						}
					}
				}
			}
		}	// End of Method - CalcBeDrawnOnBounds()

		#endregion

		#region メソッド - public override void BeDrawnOn(Graphics g, ref int depth)

		/// <summary>
		/// 子を再帰して、ソールを描画する。
		/// </summary>
		/// <param name="g"></param>
		/// <param name="depth"></param>
		public override void BeDrawnOn(Graphics g, ref int depth)
		{
			// Rectangles are cleared as in measuring, except _beDrawnOnBoundsFigure, which
			// FillFigure takes from the previous pass to fill under the text.
			_beDrawnOnBoundsFillFigure = default(Rectangle);
			_beDrawnOnBoundsMark = default(Rectangle);
			_beDrawnOnBoundsID = default(Rectangle);
			_beDrawnOnBoundsSoulCount = default(Rectangle);
			_beDrawnOnBoundsSoulMateCount = default(Rectangle);
			_beDrawnOnBoundsAttributes = default(Rectangle);
			_beDrawnOnBoundsParentSoulLink = default(Rectangle);
			_beDrawnOnBoundsChildSoulLink = default(Rectangle);
			_beDrawnOnBoundsMessage = default(Rectangle);
			_beDrawnOnBoundsLinkedItems = default(Rectangle);
			_beDrawnOnBoundsImage = default(Rectangle);
			_beDrawnOnBoundsCustom = default(Rectangle);
			_beDrawnOnBoundsExpand = default(Rectangle);
			_beDrawnOnParentLine = default(Rectangle);
			_beDrawnOnBoundsCompositionPoints = default(Rectangle);
			_beDrawnOnBoundsChildGraphicsFigure = default(Rectangle);
			_beDrawnOnBoundsDisplayBoundsCanMove = default(Rectangle);
			_beDrawnOnBoundsDisplayInformation = default(Rectangle);
			_beDrawnOnBoundsPriority = default(Rectangle);
			_beDrawnOnBoundsParentCount = default(Rectangle);
			_beDrawnOnBoundsChildCount = default(Rectangle);
			_beDrawnOnBoundsSoulMateLink = default(Rectangle);

			// 深さの判定
			if (depth-- < 0)
			{
				// depth is post-decremented through ref: a caller's 0 still draws and leaves -1,
				// while a negative value draws nothing. The counter is shared, so each call uses
				// up one unit for the caller.
				return;
			}

			if (!Visible)
			{
				return;
			}
			// Valid comes from the last CalcBeDrawnOnBounds; painting does not decide it again.
			if (!Valid)
			{
				return;
			}

			// ソールの図形の描画
			FillFigure(g);

			// マーク表示「Display Mark」書式設定の表示有無チェック 
			if (_displayMark && Marked)
			{
				// マークの描画
				DrawMark(g);
			}

			// ID表示「Display ID Contents」書式設定の表示有無チェック
			if (_displayID)
			{
				// IDの描画
				DrawID(g);
			}

			// ソール数表示「Display Soul Count」書式設定の表示有無チェック
			if (_displaySoulCount)
			{
				// ソール数の描画
				DrawSoulCount(g);
			}

			// Soulメイト数表示「Display SoulMate Count」書式設定の表示有無チェック
			if (_displaySoulMateCount)
			{
				// Soulメイト数の描画
				DrawSoulMateCount(g);
			}

			// 属性表示「Display Attributes」書式設定の表示有無チェック
			if (_displayAttributes)
			{
				// 属性の描画
				DrawAttributes(g);
			}

			// 親ソール数表示「Display Parent Soul Link」書式設定の表示有無チェック
			if (_displayParentSoulLink)
			{
				// 親ソールリンクの描画
				DrawParentSoulLink(g);
			}

			// 子ソール数表示「Display Child Soul Link」書式設定の表示有無チェック
			if (_displayChildSoulLink)
			{
				// 子ソールリンクの描画
				DrawChildSoulLink(g);
			}

			// メッセージ表示「Display Message」書式設定の表示有無チェック
			if (_displayMessage)
			{
				// メッセージの描画
				DrawMessage(g);
			}

			// リンク先一覧表示「Display LinkTo List」書式設定の表示有無チェック
			if (_displayLinkedItems)
			{
				// リンク先一覧の描画
				DrawLinkedItems(g);
			}

			// イメージ表示「Display Image」書式設定の表示有無チェック
			if (_displayImage)
			{
				// イメージ画像の描画
				DrawImage(g);
			}

			// カスタム描画
			DrawCustom(g);

			// ソールの図形を再描画（Expand枠のため）
			DrawFigure(g);

			// Expand（ボタン形式の情報）
			DrawExpand(g);

			// 親線を引く
			DrawParentLine(g);

			// 自身のグラフィックス上に存在する点を赤い点で表示
			if (_displayPointOnGraphics)
			{
				DrawCompositionPoints(g);
			}
		}	// End of Method -  BeDrawnOn(Graphics g, ref int depth)

		#endregion

		#region メソッド - public override void OnMouseDown(MouseEventArgs e)

		/// <summary>
		/// マウスクリック時の処理。親ソールリンクのre-boot 等の為に、ソールの override 。
		/// </summary>
		/// <param name="e"></param>
		public override void OnMouseDown(MouseEventArgs e)
		{
			// A hidden node ignores clicks. The checks run in a fixed order, and the first area
			// hit handles the click and returns: expand toggle, parent links, child links, linked
			// items, then the base handling.
			if (!Visible)
			{
				return;
			}
			if (e.Button == MouseButtons.Left)
			{
				// 「Expand」（ボタン形式の情報）の探索
				if (GraphicsUtil.InRectangle(new Point(e.X, e.Y), _beDrawnOnBoundsExpand))
				{
					// Only the left button reaches the toggle. DoExpand flips the state and walks
					// the subtree, the node is selected, and listeners are told.
					DoExpand(!Expanded);
					Selected = true;

					// 親ノードがExpandを変更した場合のイベント
					if (OnExpandChanged != null)
					{
						OnExpandChanged(this, System.EventArgs.Empty);
					}
					return;
				}
			}
			// 親ソールリンクを表示されているか確認し、探索する。見つかった場合の処理。
			if (_displayParentSoulLink)
			{
				// クリック位置と合致する親ソールリンク情報の取得を試行する。
				DrawnAreaRectangle<SoulOfGraphics> area = _drawnParentSoulLinkToList.Find(new Point(e.X, e.Y));
				if (area != null)
				{
					// Any button on a parent link ends handling, but only the left button asks the
					// handler to follow the link. Child links below behave the same way.
					if (e.Button == System.Windows.Forms.MouseButtons.Left)
					{
						SoulOfGraphics parent = area.Key;
						if ((parent != null) && (OnDoLinkParentSoul != null))
						{
							OnDoLinkParentSoul(this, new DoLinkSoulEventArgs(this, parent));
						}
					}
					// 終了
					return;
				}
			}

			// 子ソールリンクを表示されているか確認し、探索する。見つかった場合の処理。
			if (_displayChildSoulLink)
			{
				// クリック位置と合致する子ソールリンク情報の取得を試行する。
				DrawnAreaRectangle<SoulOfGraphics> area = _drawnChildSoulLinkToList.Find(new Point(e.X, e.Y));
				if (area != null)
				{
					if (e.Button == System.Windows.Forms.MouseButtons.Left)
					{
						SoulOfGraphics child = area.Key;
						if ((child != null) && (OnDoLinkChildSoul != null))
						{
							OnDoLinkChildSoul(this, new DoLinkSoulEventArgs(this, child));
						}
					}
					// 終了
					return;
				}
			}

			// Body一覧のアイテムが表示されているか確認し、探索する。見つかった場合の処理
			if (_displayLinkedItems)
			{
				// いったん全てをNonselectにする
				_drawnLinkToList.ClearSelected();

				// posで示されている場所を示すBodyを探す
				DrawnAreaRectangle<LinkTo> area = _drawnLinkToList.Find(new Point(e.X, e.Y));
				// ClearSelected runs before the lookup, so a click outside every link also clears
				// the link highlight. A link that is hit is selected and the node refreshed.
				if (area != null)
				{
					// 再描画を実施
					_drawnLinkToList.DoSelect(area);
					Refresh();

					if (e.Button == System.Windows.Forms.MouseButtons.Left)
					{
						// A left click passes the link's target path to ExecSettings.Do.
						LinkTo item = area.Key;
						if (item != null)
						{
							// 実行する
							BusinessCommonResource.ExecSettings.Do(item.TargetPath);
						}
					}
					else if (e.Button == System.Windows.Forms.MouseButtons.Right)
					{
						// コンテキストメニューストリップを表示
						ContextMenuStrip contextmenu = new ContextMenuStrip();

						// A right click opens a small menu at the cursor: a mark toggle checked
						// from the link's current state, and an unlink that removes the link from
						// the soul. Both actions refresh afterwards, and both handlers use the
						// area entry captured from this click.
						ToolStripMenuItem item = new ToolStripMenuItem("マーク(&K)");
						item.CheckOnClick = true;
						item.Checked = area.Key.Marked;
						item.Click += delegate
						{
							area.Key.Marked = !area.Key.Marked;
							Refresh();
						};
						contextmenu.Items.Add(item);

						contextmenu.Items.Add(new ToolStripSeparator());

						item = new ToolStripMenuItem("リンク解除(&D)");
						item.Click += delegate
						{
							_soul.RemoveLinkToList(area.Key);
							Refresh();
						};
						contextmenu.Items.Add(item);

						contextmenu.Show(Cursor.Position);
					}

					// 終了
					return;
				}
			}
			// Only clicks that hit none of this node's areas fall through to the base class.
			base.OnMouseDown(e);
		}	// End of Method - OnMouseDown(MouseEventArgs e)

		/// <summary>
		/// BeDrawnOnBoundsを使わず、enable_actionを調べ、作用を起こすか調べるために使う
		/// </summary>
		/// <param name="iX"></param>
		/// <param name="iY"></param>
		/// <returns></returns>
		public override bool InActionArea(int iX, int iY)
		{
			// The result is true when the base area, the expand toggle or a drawn linked item
			// contains the point; parent and child link areas are not tested here.
			bool ret = base.InActionArea(iX, iY);

			if (!ret)
			{
				// 「Expand」（ボタン形式の情報）の探索
				ret = GraphicsUtil.InRectangle(new Point(iX, iY), _beDrawnOnBoundsExpand);
			}

			// ：表示されているURL/DIR/ファイル等のリンク先一覧を取得する
			if (!ret && _displayLinkedItems)
			{
				// posで示されている場所を示すBodyを探す
				DrawnAreaRectangle<LinkTo> area = _drawnLinkToList.Find(new Point(iX, iY));
				ret = (area != null);
			}

			return ret;
		}	// End of Method - InActionArea(int iX, int iY)

		#endregion

		#region メソッド - public override void OnMouseMove(MouseEventArgs e)

		/// <summary>
		/// マウスを移動したときの処理。
		/// </summary>
		/// <param name="e"></param>
		public override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			if (!Visible)
			{
				return;
			}
			// ソールをドラッグしていなかったときの処理
			if (!Dragged)
			{
				// 選択中の矩形が切り替わった場合はTrueになる
				bool redrawF = false; 

				// 親ソールリンクを探索する => 親ソールリンクを表示されているか確認し、探索する。見つかった場合の処理。
				if (!redrawF)
				{
					// Hover highlighting runs only while not dragging. The lists are checked in
					// order, and the first whose hovered entry changes stops the rest, so later
					// lists keep their old highlight until a move where no earlier list changes.
					if (_displayParentSoulLink)
					{
						// 再描画状態チェックフラグを適正化
						DrawnAreaRectangle<SoulOfGraphics> old = _drawnParentSoulLinkToList.SelectedItem;

						// 描かれた親ソールリンクを調べて、選択状態を消す
						_drawnParentSoulLinkToList.ClearSelected();
					
						// 描かれた親ソールリンクと演算を行って、矩形が切り替わっている場合はRedraw_flgをTrueにする
						DrawnAreaRectangle<SoulOfGraphics> current = _drawnParentSoulLinkToList.Find(new Point(e.X, e.Y));
						// The highlight is cleared and set again on every move, and redrawF is
						// true only when the hovered entry differs from before. Example: A before
						// and none now gives true; A before and A now gives false.
						if (current != null)
						{
							current.Selected = true;
						}

						// 再描画状態フラグ
						redrawF =
							(((old != null) && (!old.Equals(current))) || 
							((current != null) && (!current.Equals(old))));
					}
				}

				// 子ソールリンクを探索する => 子ソールリンクを表示されているか確認し、探索する。見つかった場合の処理。
				if (!redrawF)
				{
					if (_displayChildSoulLink)
					{
						// 再描画状態チェックフラグを適正化
						DrawnAreaRectangle<SoulOfGraphics> old = _drawnChildSoulLinkToList.SelectedItem;

						// 描かれた子ソールリンクを調べて、選択状態を消す
						_drawnChildSoulLinkToList.ClearSelected();

						// 描かれた子ソールリンクと演算を行って、矩形が切り替わっている場合はRedraw_flgをTrueにする
						DrawnAreaRectangle<SoulOfGraphics> current = _drawnChildSoulLinkToList.Find(new Point(e.X, e.Y));
						if (current != null)
						{
							current.Selected = true;
						}

						// 再描画状態フラグ
						redrawF =
							(((old != null) && (!old.Equals(current))) || 
							((current != null) && (!current.Equals(old))));
					}
				}

				// Body一覧のアイテムが表示されているか確認し、探索する。見つかった場合の処理
				if (!redrawF)
				{
					if (_displayLinkedItems)
					{
						// 再描画状態チェックフラグを適正化
						DrawnAreaRectangle<LinkTo> old = _drawnLinkToList.SelectedItem;

						// いったん全てをNonselectにする
						_drawnLinkToList.ClearSelected();

						// posで示されている場所を示すBodyを探す
						DrawnAreaRectangle<LinkTo> current = _drawnLinkToList.Find(new Point(e.X, e.Y));
						if (current != null)
						{
							// 再描画を実施
							current.Selected = true;
						}

						// 再描画状態フラグ
						redrawF =
							(((old != null) && (!old.Equals(current))) || 
							((current != null) && (!current.Equals(old))));
					}
				}

				// Soulメイトの矢印情報が表示されているかを確認し、探索する。見つかった場合の処理。
				if (!redrawF)
				{
					// 再描画状態チェックフラグを適正化
					DrawnSoulMateArrow old = _drawnSoulMateArrowList.SelectedItem;

					// いったん全てをNonselectにする
					_drawnSoulMateArrowList.ClearSelected();

					// posで示されている場所を示すBodyを探す
					DrawnSoulMateArrow current = _drawnSoulMateArrowList.Find(new Point(e.X, e.Y));
					// The mate arrows are tested without a display flag, using the arrows stored
					// by the last DrawParentLine.
					if (current != null)
					{
						// 再描画を実施
						current.Selected = true;
					}

					// 再描画状態フラグ
					redrawF =
						(((old != null) && (!old.Equals(current))) || 
						((current != null) && (!current.Equals(old))));
				}

				// 描かれた親ソールリンク・子ソールリンク・Body一覧・Soulメイトの矢印の全てで探索して、選択状態が切り替わった場合は再描画する
				if (redrawF)
				{
					// One Refresh covers whichever change was found above.
					Refresh();
				}
			}

			// 基本台のマウス移動メソッドを呼ぶ
			base.OnMouseMove(e);
		}	// End of Method - OnMouseMove(MouseEventArgs e)

		#endregion

		#region メソッド - protected override void ChangeMouseCursor(Point pt)

		/// <summary>
		/// マウスカーソルの変更。親ソールリンクリンク上でクリックするとカーソルが変化するように変更。
		/// 引数にはマウスカーソルの位置が入ります。
		/// </summary>
		/// <param name="pt"></param>
		protected override void ChangeMouseCursor(Point pt)
		{
			// The cursor does not change while the node is hidden or dragged. A hand is shown over
			// the expand toggle, a parent or child link, or a linked item, checked in that order;
			// anything else falls back to the base cursor logic.
			if ((!Visible) || Dragged)
			{
				return;
			}

			// 「Expand」（ボタン形式の情報）の探索
			if (GraphicsUtil.InRectangle(pt, _beDrawnOnBoundsExpand))
			{
				Cursor = Cursors.Hand;
				return;
			}

			// 親ソールリンクを表示されているか確認し、探索する。見つかった場合の処理。
			if (_displayParentSoulLink)
			{
				// 描かれた親ソールリンクと演算を行って、マウスカーソルの位置と合致するSoulOfGraphicsを探索する
				DrawnAreaRectangle<SoulOfGraphics> current = _drawnParentSoulLinkToList.Find(pt);

				// 合致するSoulOfGraphicsがあった場合はマウスカーソルを変更
				if (current != null)
				{
					Cursor = Cursors.Hand;
					return;
				}
			}

			// 子ソールリンクを表示されているか確認し、探索する。見つかった場合の処理。
			if (_displayChildSoulLink)
			{
				// 描かれた子ソールリンクと演算を行って、マウスカーソルの位置と合致するSoulOfGraphicsを探索する
				DrawnAreaRectangle<SoulOfGraphics> current = _drawnChildSoulLinkToList.Find(pt);

				// 合致するSoulOfGraphicsがあった場合はマウスカーソルを変更
				if (current != null)
				{
					Cursor = Cursors.Hand;
					return;
				}
			}

			// Body一覧のアイテムが表示されているか確認し、探索する。見つかった場合の処理
			if (_displayLinkedItems)
			{
				// 描かれたBody一覧と演算を行って、マウスカーソルの位置と合致するリンクを探索する
				DrawnAreaRectangle<LinkTo> current = _drawnLinkToList.Find(pt);

				// 合致するリンクがあった場合はマウスカーソルを変更
				if (current != null)
				{
					Cursor = Cursors.Hand;
					return;
				}
			}

			base.ChangeMouseCursor(pt);
		}	// End of Method - ChangeMouseCursor(Point pt)

		#endregion

		#region メソッド - 補助 イベントで使う処理

		/// <summary>
		/// 「すべての子アイテムを移動」の本体の操作をする処理（再起処理）
		/// </summary>
		protected void InternalMoveToChildItems(BusinessOverlookSoul root, Point axis, BusinessOverlookSoulList done)
		{
			// 行った
			if (done.Contains(root))
			{
				// The done list stops the walk from recursing into the same node twice.
				return;
			}
			// 行った
			done.Add(root);
			// 子ソールを再帰探索
			foreach (BusinessOverlookSoul child in root.ConnectToGraphicsList)
			{
				// Every descendant is passed the same two values that came from the drag event.
				child.MoveTo(axis.X, axis.Y);
				InternalMoveToChildItems(child, axis, done);
			}
		}	// End of Method - InternalMoveToChildItems(BusinessOverlookSoul root, Point axis, BusinessOverlookSoulList done)

		/// <summary>
		/// ドラッグで移動した場合に、子アイテムを移動する処理。
		/// </summary>
		private void BusinessOverlookSoul_OnDragAndMoved(IGraphicsBase sender, DragAndMovedEventArgs e)
		{
			// 自身が折りたたみ中なら、子ノードも一緒に移動する
			if (!_expanded)
			{
				// 子ノードを再帰探索
				BusinessOverlookSoulList done = new BusinessOverlookSoulList();
				// Only when this node is collapsed are its descendants moved with the values from
				// the drag event; for an expanded node this handler does nothing.
				foreach (BusinessOverlookSoul child in _connectToGraphicsList)
				{
					child.MoveTo(e.XAxis, e.YAxis);
					InternalMoveToChildItems(child, new Point(e.XAxis, e.YAxis), done);
				}

			}
		}	// End of Method - BusinessOverlookSoul_OnDragAndMoved(IGraphicsBase sender, DragAndMovedEventArgs e)

		#endregion
	}	// End of Class
}
