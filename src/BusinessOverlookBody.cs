/*
 * Draws a node of an overview map that stands in for one allocated graphic, or for every body
 * sharing its Soul when grouping is on, as a card of badges, message, links and images. Nodes
 * point to parents and children through paired ConnectFrom/ConnectTo lists. Sync walks the
 * graphic's parent or child items and creates or reuses nodes from a pool to mirror them.
 * CalcBeDrawnOnBounds runs the same draw steps on a 1 x 1 bitmap to measure layout, and each step
 * places itself from regions recorded by earlier steps, so their order is fixed. Mouse handlers
 * hit-test those recorded regions.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SoulLinkMap {
	/// <summary>
	/// Eval用の図形クラスです（ベース）
	/// </summary>
	[Serializable]
	public class BusinessOverlookBody : GraphicsRectangle {

		#region コンストラクタ
		/// <summary>
		/// Eval用の図形クラスのインスタンスを初期化します
		/// </summary>
		/// <param name="location">図形左上の位置</param>
		/// <param name="width">図形の幅</param>
		/// <param name="height">図形の高さ</param>
		public BusinessOverlookBody(Point location, int width, int height, NodeDirectionType nodeDirection, int nodeNumber, IGraphicsBase allocatedGraphics)
			: this(null, location, width, height, nodeDirection, nodeNumber, allocatedGraphics) {
		}
		#endregion

		#region 保護された、または、プライベートの変数
		/// <summary>
		/// 自身と、自身と親子関係にある図形の向きを指定する列挙型です
		/// </summary>
		[Flags]
		public enum NodeDirectionType {
			/// <summary>親方向に伸びているノード</summary>
			TOP = 0x01,
			/// <summary>子方向に伸びているノード</summary>
			BOTTOM = 0x02,
		}
		/// <summary>
		/// Which side this node sits on. Sync assigns BOTTOM to nodes built from child items and
		/// TOP to nodes built from parent items. FindAllConnectToGraphicsList filters links by it.
		/// </summary>
		protected NodeDirectionType _nodeDirection;
		/// <summary>
		/// Level counter. Sync gives each node it creates or reuses its linking node's number plus
		/// one. SameNodeDoSelectEventArgs carries it so a handler can pick nodes on the same level.
		/// </summary>
		protected int _nodeNumber;
		/// <summary>
		/// コンストラクタで生成された時に指定された図形
		/// </summary>
		protected IGraphicsBase _allocatedGraphics;
		/// <summary>
		/// 親図形からのリンク先
		/// </summary>
		protected GraphicsBaseList _connectFromGraphicsList = new GraphicsBaseList();
		/// <summary>
		/// 子図形へのリンク先
		/// </summary>
		protected GraphicsBaseList _connectToGraphicsList = new GraphicsBaseList();
		/// <summary>
		/// 有効かどうかのフラグ
		/// </summary>
		protected bool _valid = true;
		/// <summary>
		/// 子図形を展開しているかどうかのフラグ
		/// </summary>
		protected bool _expanded = true;
		/// <summary>
		/// 同じSoulを持つ図形をまとめて表示する有無の設定値
		/// </summary>
		protected bool _doGroupBySoul;
		/// <summary>
		/// 祖父の表示有無の設定値
		/// </summary>
		protected bool _displayGrandfather;
		/// <summary>
		/// リンク情報を表示有無の設定値
		/// </summary>
		protected bool _displayLinkedItems = true;
		/// <summary>
		/// リンクのディレクトリをフルパスで表示有無の設定値
		/// </summary>
		protected bool _displayLongDirectoryName = true;
		/// <summary>
		/// 画像ファイルを表示有無の設定値
		/// </summary>
		protected bool _displayImage = true;
		/// <summary>
		/// 表示対象の画像リスト
		/// </summary>
		protected List<Image> _imageList = new List<Image>();
		/// <summary>
		/// 図形内をハッチブラシで塗りつぶす有無の設定値
		/// </summary>
		protected bool _doFillFigureWithHatchBrush;
		/// <summary>
		/// マージン
		/// </summary>
		protected int _margin = 4;
		/// <summary>
		/// 図形の最小横幅
		/// </summary>
		protected int _minWidth = 70;
		/// <summary>
		/// 図形の最大横幅
		/// </summary>
		protected int _maxWidth = 300;
		/// <summary>
		/// リンク情報を表示する時のメッセージを表示する最大縦幅
		/// </summary>
		protected int _maxMessageHeight = 300;
		/// <summary>
		/// 画像ファイルを表示する時の最大縦高さ
		/// </summary>
		protected int _maxImageHeight = 100;
		/// <summary>
		/// 親線を描いた矩形領域
		/// </summary>
		protected Rectangle _beDrawnOnParentLine;
		/// <summary>
		/// 祖父を描いた矩形領域
		/// </summary>
		protected Rectangle _beDrawnOnBoundsGrandfather;
		/// <summary>
		/// 展開ボタンを描いた矩形領域
		/// </summary>
		protected Rectangle _beDrawnOnBoundsExpand;
		/// <summary>
		/// リンク情報を描いた矩形領域
		/// </summary>
		protected Rectangle _beDrawnOnBoundsLinkedItems;
		/// <summary>
		/// 画像ファイルを描いた矩形領域
		/// </summary>
		protected Rectangle _beDrawnOnBoundsImage;
		/// <summary>
		/// リンク情報の描画後の情報
		/// </summary>
		protected DrawnLinkToList _drawnLinkToList = new DrawnLinkToList();
		#endregion

		#region パブリック メソッド
		/// <summary>
		/// 同一階層上の子ノードをすべて選択する時のイベントハンドラの形式
		/// </summary>
		/// <param name="sender">イベントを発生させた対象</param>
		/// <param name="e">イベントに伴う引数</param>
		public delegate void SameNodeDoSelectEventHandler(BusinessOverlookBody sender, SameNodeDoSelectEventArgs e);

		#region 子ノードを同一階層上の子ノードをすべて選択する時のイベント
		/// <summary>
		/// 子ノードを同一階層上の子ノードをすべて選択する時のイベントハンドラ
		/// </summary>
		public virtual event SameNodeDoSelectEventHandler OnSameNodeDoSelect;
		#endregion

		#region 俯瞰の中心にするイベント
		/// <summary>
		/// 俯瞰の中心にするイベント
		/// </summary>
		/// <param name="sender">イベントを発生させた図形</param>
		/// <param name="e">イベントに伴う引数</param>
		public delegate void DoCenterOfOverlookViewEventEventHandler(BusinessOverlookBody sender, EventArgs e);
		/// <summary>
		/// 俯瞰の中心にするイベントハンドラ
		/// </summary>
		public virtual event DoCenterOfOverlookViewEventEventHandler OnDoCenterOfOverlookView;
		#endregion

		#region ExpandChanged時のイベント

		/// <summary>
		/// ExpandChanged時のイベント
		/// </summary>
		/// <param name="sender">イベントを発生させた図形</param>
		/// <param name="e">イベントに伴う引数</param>
		public delegate void ExpandChangedEventHandler(BusinessOverlookBody sender, EventArgs e);

		/// <summary>
		/// ExpandChangedイベントハンドラ
		/// </summary>
		public virtual event ExpandChangedEventHandler OnExpandChanged;

		#endregion

		#endregion

		/// <summary>
		/// Eval用の図形クラスのインスタンスを初期化します
		/// </summary>
		/// <param name="parent">親オブジェクト</param>
		/// <param name="location">図形左上の位置</param>
		/// <param name="width">図形の幅</param>
		/// <param name="height">図形の高さ</param>
		public BusinessOverlookBody(BusinessOverlookBody parent, Point location, int width, int height, NodeDirectionType nodeDirection, int nodeNumber, IGraphicsBase allocatedGraphics) : base(location, width, height) {
			//
			// 親側の処理
			//
			if (parent != null) {
				// Registers this node on the parent's child side, skipping the add when it is
				// already listed so the parent holds no duplicate. The back link below is added
				// unconditionally; a new instance has an empty from-list, so the parent becomes
				// its only parent.
				if (parent.ConnectToGraphicsList.Contains(this) == false) {
					parent.ConnectToGraphicsList.Add(this);
				}
				_connectFromGraphicsList.Add(parent);
				// 展開中であれば
				if (parent.Expanded == true) {
					// 表示する
					_visible = true;
					// 展開中とする
					_expanded = true;

				// 展開中で無ければ
				} else {
					// 表示しない
					_visible = false;
					// 展開しない
					_expanded = false;
				}
			}
			// Init runs after the parent links and visibility are set. It ends in Allocate, which
			// reads the allocated graphic's Soul, images and display properties.
			Init(nodeDirection, nodeNumber, allocatedGraphics);
	
			//
			// ドラッグ＆移動処理時
			//
			OnDragAndMoved += new GraphicsDragAndMovedEventHandler(BusinessOverlookBody_OnDragAndMoved);
		}
		/// <summary>
		/// Shared tail of construction and of Initialize. It gives the node its own clones of the
		/// configured ID and message fonts, so they are separate from the setting objects. It then
		/// fixes the overview styling (dotted outline, red 2 px selection frame, no four-side drag)
		/// and stores direction and level. It hides the child-count badge and composition points
		/// and finally allocates the graphic.
		/// </summary>
		private void Init(NodeDirectionType nodeDirection, int nodeNumber, IGraphicsBase allocatedGraphics) {

			//
			// フォントの設定
			//
			IDFont = (Font)BusinessCommonResource.Setting.OverlookViewIdFont.Clone();
			MessageFont = (Font)BusinessCommonResource.Setting.OverlookViewMessageFont.Clone();
			MessageColor = Color.Black;

			//
			// その他のフィールドの設定
			//
			_canDragFourSide = false;
			_outsideFrameDashStyle = DashStyle.Dot;
			_outsideFrameSelectedColor = Color.Red;
			_outsideFrameSelectedWidth = 2;
			_nodeDirection = nodeDirection;
			_nodeNumber = nodeNumber;
			_displayChildCount = false;
			DisplayPointOnGraphics = false;

			Allocate(allocatedGraphics);
		}
		/// <summary>
		/// 再利用するインスタンスを初期化します
		/// </summary>
		/// <param name="parent">親オブジェクト</param>
		/// <param name="nodeDirection">ノードの方向</param>
		/// <param name="nodeNumber">ノードの位置</param>
		/// <param name="allocatedGraphics">割り当てる図形</param>
		public void Initialize(BusinessOverlookBody parent, NodeDirectionType nodeDirection, int nodeNumber, IGraphicsBase allocatedGraphics) {

			//
			// 親側の処理
			//
			// 親が展開中であれば
			if (parent != null && parent.Expanded == true) {
				// 表示する
				_visible = true;
				// 展開中とする
				_expanded = true;

			// 展開中で無ければ
			} else {
				// 表示しない
				_visible = false;
				// 展開しない
				_expanded = false;
			}
			//
			// リンク先をクリア
			//
			_connectToGraphicsList.Clear();
			// Both link lists are emptied before the parent is re-added further down, so a pooled
			// node starts with only the link to its new parent. Unlike the constructor, the
			// visibility block above also forces the node hidden and collapsed when parent is
			// null.
			_connectFromGraphicsList.Clear();

			//
			// リンク情報の描画後の情報
			//
			_drawnLinkToList.Clear();

			//
			// 有効化
			//
			this._enabled = true;
			// _valid is reset here and again on every CalcBeDrawnOnBounds. A node that was invalid
			// in its previous use therefore shows again until the next layout pass decides
			// otherwise.
			_valid = true;

			//
			// ImageList系クリア
			//
			_imageList.Clear();

			// The display switches are written as fields rather than through their properties, so
			// the reset triggers no Refresh. The child-count badge stays off, matching what Init
			// sets.
			_doFillFigureWithHatchBrush = false;
			_selected = false;
			_doGroupBySoul = false;
			_displayGrandfather = false;
			// 表示ON/OFF関連
			_displayLongDirectoryName = true;
			_displayMark = true;
			_displaySoulCount = true;
			_displaySoulMateCount = true;
			_displayParentCount = true;
			_displayChildCount = false;
			_displayAttributes = true;
			_displaySoulMateLink = true;
			_displayMessage = true;
			_displayLinkedItems = true;
			_displayImage = true;

			// Size and position are zeroed so stale layout from the previous use does not carry
			// over. DrawFigure sets Width and Height again on the next layout pass.
			Width = 0;
			Height = 0;
			MoveTo(new Point(0, 0));

			//
			// 親側の処理
			//
			if (parent != null) {
				// Same two-way linking as the constructor, done after the clears above so the new
				// parent link survives them.
				if (parent.ConnectToGraphicsList.Contains(this) == false) {
					parent.ConnectToGraphicsList.Add(this);
				}
				_connectFromGraphicsList.Add(parent);
			}
			// Init reallocates the new graphic, which reloads Soul, images and colours for the
			// reused node.
			Init(nodeDirection, nodeNumber, allocatedGraphics);
		}
		#region メソッド

		/// <summary>
		/// リンク先を検索する
		/// </summary>
		/// <param name="nested">検索方式（depth=1の場合はダミー）
		/// true時は、ネストION,
		/// false時はネストOFF</param>
		/// <param name="nodeDirection">ノードの方向</param>
		/// <param name="visibleOnly">ONの場合は表示されているもののみ</param>
		/// <param name="validOnly">ONの場合は有効なもののみ</param>
		/// <param name="expandedOnly">ONのの場合は展開中のものだけ子ノードを検索する</param>
		/// <returns>見つかった図形のリスト</returns>
		public GraphicsBaseList FindAllConnectToGraphicsList(bool nested, NodeDirectionType nodeDirection, bool visibleOnly, bool validOnly, bool expandedOnly) {
			// Collects the linked nodes reachable through ConnectTo lists. With nested false,
			// restDepth is 1, so only this node's direct links are examined because the recursive
			// call gets 0 and stops. With nested true there is no practical depth limit, and the
			// done list stops cycles. expandedOnly stops descent below collapsed nodes, but the
			// collapsed node itself is still returned.
			GraphicsBaseList items = new GraphicsBaseList();
			BusinessOverlookBodyList done = new BusinessOverlookBodyList();
			if (nested == true) {
				InternalFindAllConnectToGraphicsListNested(this, 1, int.MaxValue, nodeDirection, visibleOnly, validOnly, expandedOnly, items, done);
			} else {
				InternalFindAllConnectToGraphicsListNested(this, 1, 1, nodeDirection, visibleOnly, validOnly, expandedOnly, items, done);
			}
			return items;
		}

		/// <summary>
		/// Depth-first walk. done holds nodes whose links were already scanned, and items holds
		/// nodes already returned. A node reached along two paths is therefore listed once, and
		/// each node's list is scanned at most once. A node that fails a filter is neither returned
		/// nor descended into, so everything reachable only through it is left out.
		/// </summary>
		protected void InternalFindAllConnectToGraphicsListNested(
			BusinessOverlookBody root, 
			int depth,
			int restDepth, 
			NodeDirectionType nodeDirection,
			bool visibleOnly, 
			bool validOnly, 
			bool expandedOnly, 
			GraphicsBaseList items,
			BusinessOverlookBodyList done) {
			//
			// 終了条件
			//
			if (restDepth < 1) {
				return;
			}
			if(done.Contains(root) == true) {
				return;
			}
			done.Add(root);

			//
			// 処理
			//
			foreach(BusinessOverlookBody current in root.ConnectToGraphicsList) {

				if (items.Contains(current) == true) {
					continue;
				}
				// A link passes when its NodeDirection is requested in the flag mask. With
				// TOP|BOTTOM both kinds pass; with BOTTOM alone, TOP nodes are skipped.
				if(current.NodeDirection == NodeDirectionType.BOTTOM &&
					(nodeDirection & NodeDirectionType.BOTTOM) != NodeDirectionType.BOTTOM) {
					continue;
				}
				if(current.NodeDirection == NodeDirectionType.TOP &&
					(nodeDirection & NodeDirectionType.TOP) != NodeDirectionType.TOP) {
					continue;
				}
				if (visibleOnly == true) {
					if(current.Visible == false) {
						continue;
					}
				}
				if (validOnly == true) {
					if(current.Valid == false) {
						continue;
					}
				}
				items.Add(current);

				// Descends into the node just added unless expandedOnly is set and that node is
				// collapsed.
				if(expandedOnly == false ||
					(expandedOnly == true && current.Expanded == true)) {
					InternalFindAllConnectToGraphicsListNested(current, depth+1, restDepth-1, nodeDirection, visibleOnly, validOnly, expandedOnly, items, done);
				}
			}
		}
		/// <summary>
		/// Builds a detail popup for the allocated graphic when pt lies on the ID area recorded by
		/// the last DrawID. It returns null for unallocated or hidden nodes and for points
		/// elsewhere. The popup uses the graphic's drawn size plus 20 px of height, its parent
		/// container when it has one, and a 12-point ID font from GraphicsUtil.MakeFont in dark
		/// blue.
		/// </summary>
		public BusinessGraphicsInfo FindGraphicsInfo(Point pt) {

			if (_allocatedGraphics == null) {
				return null;
			}
			if (this.Visible == false) {
				return null;
			}
			BusinessGraphicsInfo ret = null;
			if (GraphicsUtil.InRectangle(pt, _beDrawnOnBoundsID) == false) {
				return null;
			}
			Rectangle bounds = _allocatedGraphics.BoundsBeDrawnOn;
			IIncludeChildGraphics include = _allocatedGraphics as IIncludeChildGraphics;
			IIncludeChildGraphics parent = null;
			if (include != null) {
				parent = include.Parent;
			}
			ret = new BusinessGraphicsInfo(pt, bounds.Width, bounds.Height + 20, _allocatedGraphics, parent);
			ret.AllowAutoResize = true;
			ret.IDFont = GraphicsUtil.MakeFont("MS UI Gothic", 12, true, false, false, false);
			ret.IDColor = Color.DarkBlue;
			return ret;
		}
		/// <summary>
		/// 展開中の子図形以降の表示有無を設定する
		/// </summary>
		/// <param name="root">処理開始位置</param>
		/// <param name="visible">表示有無</param>
		/// <param name="done">処理済みの図形</param>
		protected void InternalSetVisible(BusinessOverlookBody root, bool visible, BusinessOverlookBodyList done) {
			// Applies visible to root's children only when root is expanded, then recurses, so
			// collapsed subtrees keep their own state. Example: A expanded, B collapsed, C below
			// B. Calling with A sets B, then stops at B, leaving C unchanged. done stops cycles.
			if(done.Contains(root) == true) {
				return;
			}
			done.Add(root);

			if (root.Expanded == true) {
				foreach (BusinessOverlookBody current in root.ConnectToGraphicsList) {
					current.Visible = visible;
					InternalSetVisible(current, visible, done);
				}
			}
		}
		/// <summary>
		/// 子図形の展開をON/OFFする
		/// </summary>
		/// <param name="expand">展開する場合は真</param>
		public void DoExpand(bool expand) {
			// Direct children take the new state through the _visible field. Nodes below them
			// follow only through expanded nodes via InternalSetVisible. One done list is shared
			// across the loop, so a node reachable from two children is processed once. No event
			// is raised here; callers such as OnMouseDown raise OnExpandChanged themselves.
			_expanded = expand;
			BusinessOverlookBodyList done = new BusinessOverlookBodyList();
			foreach (BusinessOverlookBody current in _connectToGraphicsList) {
				current._visible = expand;
				InternalSetVisible(current, expand, done);
			}
		}
		#endregion

		#region プロパティ

		#region AllocatedGraphics
		/// <summary>
		/// コンストラクタで生成された時に指定された図形
		/// </summary>
		public IGraphicsBase AllocatedGraphics {
			get {
				return _allocatedGraphics;
			}
		}
		#endregion

		#region AllocatedGraphicsType
		/// <summary>
		/// コンストラクタで生成された時に指定された図形の型(クラス)名を取得する
		/// </summary>
		public string AllocatedGraphicsType {
			get {
				// Needs an allocated graphic, since Allocate(null) leaves the field null.
				return _allocatedGraphics.GetType().Name;
			}
		}
		#endregion

		#region Soul
		/// <summary>
		/// ソウルの取得/設定
		/// </summary>
		public override SoulOfGraphics Soul {
			get {
				return _soul;
			}
			set {
				// 同じ場合なら、何もしない
				if (value != null && value.Equals(_soul) == true) {
					return;
				}
				// 元図形が割り当てられているなら、元図形にソウルを設定する
				if (_allocatedGraphics != null) {
					// With an allocated graphic, the Soul lives on that graphic. Reading it back,
					// instead of storing value, keeps _soul in step with what the graphic holds.
					_allocatedGraphics.Soul = value;
					_soul = _allocatedGraphics.Soul;
				// 元図形が割り当てられていない場合
				} else {
					// 入力がnullなら
					if (value == null) {
						// 新規にインスタンスを生成する
						_soul = new SoulOfGraphics(this);
					// 入力がnull以外なら
					} else {
						// インスタンスを差替える
						_soul = value;
					}
				}
			}
		}
		#endregion

		#region NodeDirection

		/// <summary>
		/// 自身と、自身と親子関係にある図形の向きを取得する
		/// </summary>
		public NodeDirectionType NodeDirection {
			get {
				return _nodeDirection;
			}
		}

		#endregion
		#region NodeNumber
		/// <summary>
		/// ノードの位置
		/// </summary>
		public int NodeNumber {
			get {
				return _nodeNumber;
			}
		}
		#endregion
		#region ConnectFromGraphicsList
		/// <summary>
		/// 親図形からの接続先
		/// </summary>
		public GraphicsBaseList ConnectFromGraphicsList {
			get {
				return _connectFromGraphicsList;
			}
		}
		#endregion

		#region ConnectToGraphicsList
		/// <summary>
		/// 子図形への接続先
		/// </summary>
		public GraphicsBaseList ConnectToGraphicsList {
			get {
				return _connectToGraphicsList;
			}
		}
		#endregion

		#region Valid
		/// <summary>
		/// 有効かどうか
		/// </summary>
		public bool Valid {
			get {
				return _valid;
			}
		}
		#endregion

		#region DoGroupBySoul
		/// <summary>
		/// リンク情報を関連付けているSoulの全図形からまとめて取得する有無の取得/設定
		/// </summary>
		public bool DoGroupBySoul {
			get {
				return _doGroupBySoul;
			}
			set {
				// 値に変化があったなら
				if (value.Equals(_doGroupBySoul) == false) {
					_doGroupBySoul = value;
					// Re-allocating is needed because colours, mark, images and the directory-name
					// flag were copied from BodyList, and its contents depend on this flag.
					Allocate(_allocatedGraphics);
					Refresh();
				}
			}
		}
		/// <summary>
		/// 全図形からまとめて取得する時に、かつ、同じソウルを持った々図形が複数ある場合だけ
		/// </summary>
		public bool IsGroupBySoul {
			get {
				// Grouping takes effect only when the flag is on and the Soul has more than one
				// body. With a single body the node behaves as ungrouped even when DoGroupBySoul
				// is true. Every grouped/ungrouped branch in this class goes through this test.
				return _doGroupBySoul && _soul.BodyCount > 1;
			}
		}
		/// <summary>
		/// 図形リストを取得する
		/// </summary>
		public GraphicsBaseList BodyList {
			get  {
				// When grouped, returns the Soul's body list; otherwise returns a fresh
				// one-element list holding the allocated graphic.
				if (IsGroupBySoul == true) {
					return _soul.BodyList;
				} else {
					return new GraphicsBaseList(_allocatedGraphics);
				}
			}
		}
		#endregion

		#region DisplayGrandfather
		/// <summary>
		/// 祖父を表示する有無
		/// </summary>
		public bool DisplayGrandfather {
			get {
				return _displayGrandfather;
			}
			set {
				// 値に変化があったなら
				if (value.Equals(_displayGrandfather) == false) {
					_displayGrandfather = value;
					this.Refresh();
				}
			}
		}
		#endregion

		#region Expanded
		/// <summary>
		/// 子図形の展開の有無を取得/設定
		/// </summary>
		public bool Expanded {
			get {
				return _expanded;
			}
			set {
				// 値に変化があったなら
				if (value.Equals(_expanded) == false) {
					// Changing Expanded shows or hides the linked nodes through DoExpand. No
					// OnExpandChanged is raised from the setter.
					_expanded = value;
					DoExpand(_expanded);
				}
			}
		}
		#endregion

		#region DisplayLinkedItems
		/// <summary>
		/// リンク情報を表示する有無
		/// </summary>
		public bool DisplayLinkedItems {
			get {
				return _displayLinkedItems;
			}
			set {
				// 値に変化があったなら
				if (value.Equals(_displayLinkedItems) == false) {
					_displayLinkedItems = value;
					this.Refresh();
				}
			}
		}
		#endregion
		#region DisplayLongDirectoryName
		/// <summary>
		/// リンク情報のディレクトリをフルパスで表示する有無
		/// </summary>
		public bool DisplayLongDirectoryName {
			get {
				return _displayLongDirectoryName;
			}
			set {
				// 値に変化があったなら
				if (value.Equals(_displayLongDirectoryName) == false) {
					_displayLongDirectoryName = value;
					this.Refresh();
				}
			}
		}
		#endregion

		#region DisplayImage
		/// <summary>
		/// 画像ファイルを表示する有無
		/// </summary>
		public bool DisplayImage {
			get {
				return _displayImage;
			}
			set {
				if (value.Equals(_displayImage) == false) {
					_displayImage = value;
					Refresh();
				}
			}
		}
		#endregion

		#region DoFillFigureWithHatchBrush
		/// <summary>
		/// 図形内をハッチブラシで塗りつぶす有無
		/// </summary>
		public bool DoFillFigureWithHatchBrush {
			get {
				return _doFillFigureWithHatchBrush;
			}
			set {
				if (value.Equals(_doFillFigureWithHatchBrush) == false) {
					_doFillFigureWithHatchBrush = value;
					Refresh();
				}
			}
		}
		#endregion

		#region Visible
		/// <summary>
		/// 表示有無
		/// </summary>
		public override bool Visible {
			get {
				return base.Visible;
			}
			set {
				base.Visible = value;
			}
		}
		#endregion

		#region Bounds
		/// <summary>
		/// 行動範囲を取得
		/// </summary>
		public override Rectangle Bounds {
			get {
				// Hidden or invalid nodes report an empty rectangle at the origin. Layout,
				// DrawExpand positioning and the parent-line computation, which reads
				// parent.Bounds, then treat them as absent.
				if (Visible == true && Valid == true) {
					return base.Bounds;
				} else {
					return new Rectangle(0, 0, 0, 0);
				}
			}
		}
		#endregion

		#region BoundsBeDrawnOn
		/// <summary>
		/// 描写領域を取得
		/// </summary>
		public override Rectangle BoundsBeDrawnOn {
			get {
				if (Visible == true && Valid == true) {
					// Locked or immovable nodes skip re-measuring and keep the regions of the last
					// pass. The union adds the parent arrows, grandfather labels, expand button,
					// links and images to the base area, because the arrows and the expand button
					// lie outside the frame.
					if (!Locked && MovingStyle != SoulLinkMap.MovingStyle.CAN_NOT_MOVE) {
						this.CalcBeDrawnOnBounds();
					}
					return GraphicsUtil.GetBounds(new Rectangle[] { 
						base.BoundsBeDrawnOn, 
						_beDrawnOnParentLine,
						_beDrawnOnBoundsGrandfather,
						_beDrawnOnBoundsExpand,
						_beDrawnOnBoundsLinkedItems,
						_beDrawnOnBoundsImage});
				} else {
					return new Rectangle(0, 0, 0, 0);
				}
			}
		}
		#endregion

		#region Attributes
		/// <summary>
		/// 属性リストを取得/設定する
		/// </summary>
		public override GraphicsAttributeList Attributes {
			get {
				// Grouped nodes read and write the Soul's combined body attributes. Otherwise the
				// allocated graphic's list is used, which requires an allocated graphic.
				if (this.IsGroupBySoul == true) {
					return _soul.BodyAttributes;
				} else {
					return _allocatedGraphics.Attributes;
				}
			}
			set {
				if (this.IsGroupBySoul == true) {
					_soul.BodyAttributes = value;
				} else {
					_allocatedGraphics.Attributes = value;
				}
			}
		}
		#endregion

		#endregion

		#region システムからアクセス可能なメソッド

		/// <summary>
		/// アロケーションを実施する
		/// </summary>
		/// <param name="from">割り当てる図形</param>
		public void Allocate(IGraphicsBase from) {
			// Binds the node to a graphic and copies its display state. Order matters: _soul must
			// be set before BuildImageList and the BodyList reads, because IsGroupBySoul reads
			// _soul to choose between the Soul's bodies and the single graphic. null only clears
			// the reference; the Soul, images and colours copied earlier stay as they were.
			if (from == null) {
				_allocatedGraphics = null;
				return;
			}
			// アロケーション対象のインスタンスへの参照を作成
			_allocatedGraphics = from;
			// ソウルの参照を作成
			_soul = from.Soul;
			// 背景画像ファイル情報を取得する
			BuildImageList();

			// Soulにアロケーションされた図形のBodyListの全図形のプロパティに対して、
			// アロケーションされた図形のプロパティが等しくなるように生成する

			// IDの色
			_idColor = (Color)this.BodyList.GetProperty("IDColor", Color.Black);
			// 内枠色
			_insideFrameColor = (Color)this.BodyList.GetProperty("InsideFrameColor", Color.White);
			// The second argument of each GetProperty call is the fallback value, e.g. White for
			// the inner frame colour, Vertical for the gradient mode and STAR for the mark type.
			_insideFrameColorIsLinearGradient = (bool)this.BodyList.GetProperty("InsideFrameColorIsLinearGradient", false);
			_insideFrameColorLinearGradientMode = (LinearGradientMode)this.BodyList.GetProperty("InsideFrameColorLinearGradientMode", LinearGradientMode.Vertical);
			// 外枠色
			_outsideFrameColor = (Color)this.BodyList.GetProperty("OutsideFrameColor", Color.Black);
			// マークタイプ
			_markType = (MarkType)this.BodyList.GetProperty("MarkType", MarkType.STAR);
			// マーク色
			_markColor = (Color)this.BodyList.GetProperty("MarkColor", Color.Red);
			// ディレクトリを短く表示有
			_displayLongDirectoryName = (bool)this.BodyList.GetProperty("DisplayLongDirectoryName", true);

			//
			// 描写領域の再計算は実施しない
			//

			//
			// チャイルドアイテム連動
			//
			IIncludeChildGraphics iicg = from as IIncludeChildGraphics;
			// When the graphic exposes child and parent items, the node takes those collections.
			// DrawGrandfather reads _parentItems. A graphic without them leaves whatever values
			// these fields had before.
			if (iicg != null) {
				_childItems = iicg.ChildItems;
				_parentItems = iicg.ParentItems;
			}
		}
		/// <summary>
		/// 背景画像ファイル情報を取得する
		/// </summary>
		private void BuildImageList() {
			// Reloads images from disk on each allocation. Grouped nodes take every path the Soul
			// collects from its bodies. Single nodes take the graphic's ImagePath only when it
			// implements IDrawBackGroundImage, has DisplayImage on and has a non-empty path. A
			// path that Image.FromFile cannot load is skipped silently, so the list can be shorter
			// than the path list.
			_imageList.Clear();
			if (_allocatedGraphics == null) {
				return;
			}
			List<string> imagePathList = null;
			if (this.IsGroupBySoul == true) {
				imagePathList = _allocatedGraphics.Soul.BodyImagePathList;
			} else {
				imagePathList = new List<string>();
				IDrawBackGroundImage prop = _allocatedGraphics as IDrawBackGroundImage;
				if (prop != null) {
					if (prop.DisplayImage == true && string.IsNullOrEmpty(prop.ImagePath) == false) {
						imagePathList.Add(prop.ImagePath);
					}
				}
			}
			foreach (string path in imagePathList) {
				try {
					Image img = Image.FromFile(path);
					_imageList.Add(img);
				} catch (Exception) {
				}
			}
		}
		/// <summary>
		/// 割り当てられた図形の親子関係に合わせて、リンク先の図形を同期する
		/// </summary>
		/// <param name="pool">再利用する図形のリスト</param>
		/// <param name="poolIdx">次に再利用する図形の位置</param>
		/// <param name="restDepth">残りの深さ</param>
		/// <param name="closeExpand">真の場合は展開を閉じる</param>
		/// <param name="which">親側/子側のどちらを同期するか</param>
		/// <param name="fnc">新たに割り当てた図形にイベントを関連付ける処理</param>
		/// <param name="applyViewSettings">新たに割り当てた図形に適用する表示設定</param>
		public void Sync(BusinessOverlookBodyList pool, ref int poolIdx, int restDepth, bool closeExpand, ParentOrChildItems which, BusinessOverlookBodyList.HookOverlookBodyEventsHandler fnc, ViewSettings applyViewSettings) {
			// Mirrors the parent or child items of the allocated graphic, or of all grouped
			// bodies, as linked nodes on one side, recursively. restDepth counts extra levels: a
			// call with 0 still syncs its own links and stops in its children, so restDepth 1
			// builds children and grandchildren. Links whose graphic is no longer a target are
			// removed on both sides. Missing targets take the next pooled node or a new node
			// appended to the pool; poolIdx advances across the whole recursion.
			if (restDepth < 0) {
				return;
			}
			// Child items become BOTTOM nodes and parent items TOP nodes. currentList holds only
			// this node's direct links on that side, hidden and invalid ones included.
			NodeDirectionType direction = (which == ParentOrChildItems.GetChildItems) ? NodeDirectionType.BOTTOM : NodeDirectionType.TOP;
			BusinessOverlookBodyList currentList = new BusinessOverlookBodyList(FindAllConnectToGraphicsList(false, direction, false, false, false));

			//
			// 同期対象の図形を集める
			//
			GraphicsBaseList targetList = new GraphicsBaseList();
			foreach (IGraphicsBase body in this.BodyList) {
				// Targets are the union over all bodies without duplicates, so a grouped node
				// shows a shared parent or child once. Every body must implement
				// IIncludeChildGraphics for the cast and Items call to succeed.
				foreach (IGraphicsBase item in (body as IIncludeChildGraphics).Items(which)) {
					if (targetList.Contains(item) == false) {
						targetList.Add(item);
					}
				}
			}

			//
			// 対象外となった図形のリンクを外す
			//
			foreach (BusinessOverlookBody current in currentList) {
				if (targetList.Contains(current.AllocatedGraphics) == false) {
					current.ConnectFromGraphicsList.Remove(this);
					ConnectToGraphicsList.Remove(current);
				}
			}

			//
			// 不足している図形を割り当てる
			//
			foreach (IGraphicsBase target in targetList) {
				// Existing nodes are matched by allocated graphic and keep their state. Only
				// unmatched targets get a node.
				BusinessOverlookBody child = currentList.FindByAllocatedGraphics(target);
				if (child == null) {
					if (poolIdx < pool.Count) {
						child = pool[poolIdx];
						// A pooled node is re-initialised in place, which links it under this node
						// with level NodeNumber + 1.
						child.Initialize(this, direction, NodeNumber + 1, target);
					} else {
						child = new BusinessOverlookBody(this, new Point(0, 0), 0, 0, direction, NodeNumber + 1, target);
						pool.Add(child);
					}
					poolIdx++;
					// New nodes get the caller's view settings. A grouped node with more than one
					// body also turns on grandfather labels for new children.
					child.ApplyViewSettings(applyViewSettings);
					if (IsGroupBySoul == true && which == ParentOrChildItems.GetChildItems && Soul.BodyList.Count > 1) {
						child.DisplayGrandfather = true;
					}
					fnc(child);
					// Once a node is newly added, closeExpand stays true for the rest of this loop
					// and is passed to the later targets' Sync calls. This node is also collapsed
					// at the end, so newly found branches start folded. Targets handled before the
					// first new node receive the caller's value.
					closeExpand = true;
				}
				// Existing and new nodes alike recurse, so deeper levels are refreshed too, with
				// one fewer level remaining.
				child.Sync(pool, ref poolIdx, restDepth - 1, closeExpand, which, fnc, applyViewSettings);
			}
			if (closeExpand == true) {
				Expanded = false;
			}
		}
		/// <summary>
		/// 表示設定を適用する
		/// </summary>
		/// <param name="viewSettings">表示設定</param>
		public void ApplyViewSettings(ViewSettings viewSettings) {
			// null is ignored. Each switch is written through its property; DisplayLinkedItems and
			// DisplayImage refresh only when their value changes. CalcBeDrawnOnBounds then
			// re-measures so the size matches the new switches.
			if (viewSettings == null) {
				return;
			}
			DisplayMark = viewSettings.DisplayMark;
			DisplaySoulCount = viewSettings.DisplaySoulCount;
			DisplaySoulMateCount = viewSettings.DisplaySoulMateCount;
			DisplayParentCount = viewSettings.DisplayParentCount;
			DisplayChildCount = viewSettings.DisplayChildCount;
			DisplayAttributes = viewSettings.DisplayAttributes;
			DisplaySoulMateLink = viewSettings.DisplaySoulMateLink;
			DisplayMessage = viewSettings.DisplayMessage;
			DisplayLinkedItems = viewSettings.DisplayLinkedItems;
			DisplayImage = viewSettings.DisplayImage;
			CalcBeDrawnOnBounds();
		}
		/// <summary>
		/// リンク先を追加する
		/// </summary>
		/// <param name="addList">追加するリンク先</param>
		/// <param name="doClone">真の場合は複製して追加する</param>
		public void AddLinkToList(LinkToList addList, bool doClone) {
			// Grouped nodes hand the list to the Soul with the same doClone flag. Otherwise links
			// go to the allocated graphic when it implements IIncludeLinkToList and are dropped
			// silently when it does not.
			if (IsGroupBySoul == true) {
				_soul.AddLinkToList(addList, doClone);
				return;
			}
			if (_allocatedGraphics == null) {
				return;
			}
			IIncludeLinkToList include = _allocatedGraphics as IIncludeLinkToList;
			if (include == null) {
				return;
			}
			LinkToList list = addList;
			// Cloning builds fresh LinkTo objects from type, target path and display name, so the
			// added entries are not the caller's instances. Other state such as Marked is not
			// passed to the constructor.
			if (doClone == true) {
				list = new LinkToList();
				foreach (LinkTo linkTo in addList) {
					list.Add(new LinkTo(linkTo.LinkType, linkTo.TargetPath, linkTo.DisplayName));
				}
			}
			include.LinkedItems.AddWithInDuplicateCheck(list);
		}
		#endregion

		#region オーバーライドされたメソッド

		/// <summary>
		/// 複製を生成する
		/// </summary>
		/// <returns>複製した図形</returns>
		public override object Clone() {
			// The copy shares the allocated graphic and keeps direction and level. It has no
			// parent or child links and starts at the origin with zero size.
			BusinessOverlookBody ret = new BusinessOverlookBody(new Point(0, 0), 0, 0, _nodeDirection, _nodeNumber, _allocatedGraphics);
			ret.Allocate(ret._allocatedGraphics);
			return ret;
		}

		/// <summary>
		/// ローカルメニューを生成
		/// </summary>
		protected override void CreateContextMenuStrip() {
			// Each item's last argument is its Name key. ControlContextMenu looks up OnBodyList,
			// OnSoulIndependent and OnMark by these keys, so renaming them silently disables that
			// control logic. Ampersands mark access keys, and K is used by both the expand item
			// and the Mark item.
			_contextMenu = new ContextMenuStrip();
			_contextMenu.Items.Add(new ToolStripMenuItem("俯瞰の中心にする(&G)", null, new EventHandler(OnDoCenterOfOverlookView_Click), "OnDoCenterOfOverlookView"));
			ToolStripMenuItem mi;
			ToolStripSeparator sp = new ToolStripSeparator();
			sp.Name = "Separator1";
			_contextMenu.Items.Add(sp);
			_contextMenu.Items.Add(new ToolStripMenuItem("新ウィンドウでダイブ(&J)", null, new EventHandler(OnDiveInNewWindow_Click), "OnDiveInNewWindow"));
			sp = new ToolStripSeparator();
			sp.Name = "Separator2";
			_contextMenu.Items.Add(sp);
			_contextMenu.Items.Add(new ToolStripMenuItem("子ノードを展開(&K)", null, new EventHandler(OnExpandChildNode_Click), "OnExpandChildNode"));
			sp = new ToolStripSeparator();
			sp.Name = "Separator3";
			_contextMenu.Items.Add(sp);
			_contextMenu.Items.Add(new ToolStripMenuItem("子ノードを全て選択(&Y)", null, new EventHandler(OnChildItemsDoSelect_Click), "OnChildItemsDoSelect"));
			_contextMenu.Items.Add(new ToolStripMenuItem("同一階層ノードを全て選択(&S)", null, new EventHandler(OnSameNodeDoSelect_Click), "OnSameNodeDoSelect"));
			sp = new ToolStripSeparator();
			sp.Name = "Separator4";
			_contextMenu.Items.Add(sp);
			_contextMenu.Items.Add(new ToolStripMenuItem("コピー(&C)", null, new EventHandler(OnCopy_Click), "OnCopy"));
			_contextMenu.Items.Add(new ToolStripMenuItem("コピー(追加)(&N)", null, new EventHandler(OnCopyAdd_Click), "OnCopyAdd"));
			sp = new ToolStripSeparator();
			sp.Name = "Separator0";
			_contextMenu.Items.Add(sp);
			// The combo entry is a submenu with no click handler of its own; its child item opens
			// the body list in new windows.
			mi = new ToolStripMenuItem("SoulLinkMapコンボ(&P)", null, null, "OnSoulLinkMapCombo");
			_contextMenu.Items.Add(mi);
			mi.DropDownItems.Add(new ToolStripMenuItem("Body一括オープン(&B)", null, new EventHandler(this.OnBodyListOpenInNewWindow_Click), "OnBodyListOpenInNewWindow"));
			sp = new ToolStripSeparator();
			sp.Name = "Separator5";
			_contextMenu.Items.Add(sp);
			_contextMenu.Items.Add(new ToolStripMenuItem("Soulを入れ替える(&U)", null, new EventHandler(OnDoTwinSoul_Click), "OnDoTwinSoul"));
			_contextMenu.Items.Add(new ToolStripMenuItem("SoulMateを追加する(&Z)", null, new EventHandler(OnDoAddSoulMate_Click), "OnDoAddSoulMate"));
			_contextMenu.Items.Add(new ToolStripMenuItem("SoulMateを編集する(&V)", null, new EventHandler(OnDoEditSoulMate_Click), "OnDoEditSoulMate"));
			sp = new ToolStripSeparator();
			sp.Name = "Separator6";
			_contextMenu.Items.Add(sp);
			_contextMenu.Items.Add(new ToolStripMenuItem("Body一覧(&B)", null, new EventHandler(OnBodyList_Click), "OnBodyList"));
			sp = new ToolStripSeparator();
			sp.Name = "Separator7";
			_contextMenu.Items.Add(sp);
			_contextMenu.Items.Add(new ToolStripMenuItem("Soulを独立させる(&L)", null, new EventHandler(OnSoulIndependent_Click), "OnSoulIndependent"));
			sp = new ToolStripSeparator();
			sp.Name = "Separator8";
			_contextMenu.Items.Add(sp);
			_contextMenu.Items.Add(new ToolStripMenuItem("ID編集(&I)", null, new EventHandler(OnEditId_Click), "OnEditId"));
			_contextMenu.Items.Add(new ToolStripMenuItem("タグ編集(&T)", null, new EventHandler(OnEditTag_Click), "OnEditTag"));
			_contextMenu.Items.Add(new ToolStripMenuItem("メッセージ編集(&M)", null, new EventHandler(OnEditMessage_Click), "OnEditMessage"));
			_contextMenu.Items.Add(new ToolStripMenuItem("マーク(&K)", null, new EventHandler(OnMark_Click), "OnMark"));
			_contextMenu.Items.Add(new ToolStripMenuItem("属性編集(&W)", null, new EventHandler(OnEditAttribute_Click), "OnEditAttribute"));
			sp = new ToolStripSeparator();
			sp.Name = "Separator9";
			_contextMenu.Items.Add(sp);
			_contextMenu.Items.Add(new ToolStripMenuItem("書式を設定する(&S)", null, new EventHandler(OnDetailProperty_Click), "OnDetailProperty"));
			sp = new ToolStripSeparator();
			sp.Name = "Separator10";
			_contextMenu.Items.Add(sp);
			_contextMenu.Items.Add(new ToolStripMenuItem("リンク先を編集する(&Q)", null, new EventHandler(OnEditLinkToList_Click), "OnEditLinkToList"));
		}
		/// <summary>
		/// リンク先を編集するメニューをクリックした時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnEditLinkToList_Click(object sender, EventArgs e) {
			// Edits the links of every body the node represents, which is all Soul bodies when
			// grouped. The dialog is modal and disposed on return; the node is not refreshed here.
			GraphicsBaseList bodyList = this.BodyList;
			BusinessFilerGraphicsBaseList list = new BusinessFilerGraphicsBaseList(bodyList);
			using (GraphicsEditLinkToList dialog = new GraphicsEditLinkToList()) {
				dialog.BodyList = list;
				dialog.ShowDialog();
			}
		}

		/// <summary>
		/// 俯瞰の中心にするイベント
		/// </summary>
		/// <param name="sender">イベントが発生した図形</param>
		/// <param name="e">イベントに伴う引数</param>
		protected void OnDoCenterOfOverlookView_Click(object sender, EventArgs e) {
			// Raises the centring request with empty arguments only when a handler is attached;
			// the handler decides how the view recentres on this node.
			if (OnDoCenterOfOverlookView != null) {
				OnDoCenterOfOverlookView(this, new EventArgs());
			}
		}

		/// <summary>
		/// 独立ソウルID設定メニューをクリックした時
		/// </summary>
		/// <param name="sender">イベントが発生した図形</param>
		/// <param name="e">イベントに伴う引数</param>
		protected void OnSoulIndependentOverlook_Click(object sender, EventArgs e) {
			// Gives bodies their own Soul copies. For a grouped node, after confirmation, every
			// body of the shared Soul receives a clone, and Cancel leaves everything unchanged.
			// For an ungrouped node, only the allocated graphic's Soul is cloned, without asking.
			// Unallocated nodes do nothing.
			if (_allocatedGraphics == null) {
				return;
			}
			if (this.IsGroupBySoul == true) {
				DialogResult ret = MessageBox.Show(
					"(" + _soul.ID + ")" + " 同Soulを持つ全てのアイテムのSoulを独立します", 
					"適用有無の確認", 
					MessageBoxButtons.OKCancel);
				if (ret == DialogResult.Cancel) {
					return;
				}
				if (ret == DialogResult.OK) {
					// コピーするので、リスト自体を変化させてはいけない
					IGraphicsBase[] items = _soul.BodyList.ToArray();
					// The loop runs over an array snapshot taken first, so changes to
					// _soul.BodyList while souls are reassigned do not affect the iteration.
					foreach (IGraphicsBase gb in items) {
						gb.Soul = (SoulOfGraphics)gb.Soul.Clone();
					}
					// _soul is re-read from the allocated graphic, so the node follows its own
					// graphic's new Soul rather than the old shared one.
					_soul = _allocatedGraphics.Soul;
					Refresh();
				}
			} else {
				SoulOfGraphics newSoul = (SoulOfGraphics)_soul.Clone();
				_allocatedGraphics.Soul = newSoul;
				_soul = _allocatedGraphics.Soul;
				Refresh();
			}
		}
		/// <summary>
		/// コンボの使用状況を制御する
		/// </summary>
		protected override void ControlContextMenu() {
			// Soul-wide items apply only to a Soul with several bodies, so Body list and Soul
			// independence are disabled for a single body. The Mark item's check shows the Soul's
			// marked state. ContainsKey guards skip items that are absent.
			if (_contextMenu.Items.ContainsKey("OnBodyList") == true) {
				_contextMenu.Items["OnBodyList"].Enabled = _soul.BodyList.Count > 1;
			}
			if (_contextMenu.Items.ContainsKey("OnSoulIndependent") == true) {
				_contextMenu.Items["OnSoulIndependent"].Enabled = _soul.BodyList.Count > 1;
			}
			if (_contextMenu.Items.ContainsKey("OnMark") == true) {
				(_contextMenu.Items["OnMark"] as ToolStripMenuItem).Checked = _soul.Marked;
			}
		}
		
		/// <summary>
		/// 子図形以降を無限に選択する
		/// </summary>
		/// <param name="root">処理開始位置</param>
		/// <param name="selected">ONの場合は選択有効化、OFFの場合は選択無効</param>
		/// <param name="done">処理済みの図形</param>
		protected void InternalDoSelectChildItems(BusinessOverlookBody root, bool selected, BusinessOverlookBodyList done) {
			// Selects through expanded nodes only and only visible children. A hidden child is
			// neither selected nor descended into. done prevents cycles.
			if(done.Contains(root) == true) {
				return;
			}
			done.Add(root);

			if (root.Expanded == true) {
				foreach (BusinessOverlookBody current in root.ConnectToGraphicsList) {
					if (current.Visible == true) {
						current.Selected = selected;
						InternalDoSelectChildItems(current, selected, done);
					}
				}
			}
		}
		/// <summary>
		/// 子図形以降の図形を選択状態にする
		/// </summary>
		/// <param name="sender">イベントが発生した図形</param>
		/// <param name="e">イベントに伴う引数</param>
		protected void OnChildItemsDoSelect_Click(object sender, EventArgs e) {
			// Does nothing on a collapsed node. One done list across all children avoids
			// revisiting shared descendants. Selection is only set to true here, never cleared.
			if (this.Expanded == true) {
				BusinessOverlookBodyList done = new BusinessOverlookBodyList();
				foreach (BusinessOverlookBody current in this._connectToGraphicsList) {
					// リンク先が表示中なら
					if (current.Visible == true) {
						// リンク先を選択状態にする
						current.Selected = true;
						// リンク先が展開中なら、その先のアイテムを取得し、選択状態にする
						InternalDoSelectChildItems(current, true, done);
					}
				}
			}
		}
		/// <summary>
		/// 子図形（局所）の図形を展開する
		/// </summary>
		/// <param name="sender">イベントが発生した図形</param>
		/// <param name="e">イベントに伴う引数</param>
		protected void OnExpandChildNode_Click(object sender, EventArgs e) {
			// Expands one level. OnExpandChanged is raised even when the node was already expanded
			// and the setter did nothing.
			Expanded = true;
			if (OnExpandChanged != null) {
				OnExpandChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 子図形（再帰）の図形を展開する
		/// </summary>
		/// <param name="root">処理開始位置</param>
		private void InternalExpandChildNodeAll(BusinessOverlookBody root, BusinessOverlookBodyList done) {
			// Unlike InternalSetVisible, this forces every reachable node visible and expanded
			// regardless of its previous state. Setting Expanded on a collapsed node also runs
			// DoExpand for its own children.
			if(done.Contains(root) == true) {
				return;
			}
			done.Add(root);

			foreach (BusinessOverlookBody current in root.ConnectToGraphicsList) {
				current.Visible = true;
				current.Expanded = true;
				InternalExpandChildNodeAll(current, done);
			}
		}
		/// <summary>
		/// 子図形（再帰）の図形を展開する
		/// </summary>
		/// <param name="sender">イベントが発生した図形</param>
		/// <param name="e">イベントに伴う引数</param>
		protected void OnExpandChildNodeAll_Click(object sender, EventArgs e) {
			// Expands the whole reachable subtree, then raises OnExpandChanged once, for this node
			// only.
			Expanded = true;

			BusinessOverlookBodyList done = new BusinessOverlookBodyList();
			foreach (BusinessOverlookBody current in this._connectToGraphicsList) {
				current.Visible = true;
				current.Expanded = true;
				InternalExpandChildNodeAll(current, done);
			}
			if (OnExpandChanged != null) {
				OnExpandChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 同一階層上の子図形をすべて選択する
		/// </summary>
		/// <param name="sender">イベントが発生した図形</param>
		/// <param name="e">イベントに伴う引数</param>
		protected void OnSameNodeDoSelect_Click(object sender, EventArgs e) {
			// The arguments capture this node's direction and level at click time; the handler
			// chooses which nodes match.
			if (OnSameNodeDoSelect != null) {
				OnSameNodeDoSelect(this, new SameNodeDoSelectEventArgs(this));
			}
		}
		#endregion

		#region アプリケーション定義の修飾子付メソッド

		/// <summary>
		/// 図形内を塗りつぶす
		/// </summary>
		/// <param name="g">描画対象</param>
		protected override void FillFigure(Graphics g) {
			// Fills the frame left by the last DrawFigure call, since BeDrawnOn fills before it
			// draws the frame. Nothing is filled while that rectangle is still empty. A corner
			// radius of 0 gives a plain rectangle; otherwise a rounded path is used.
			if (_fillArea == false) {
				return;
			}
			if (_beDrawnOnBoundsFigure.IsEmpty == true) {
				return;
			}
			using (Brush brush = this.Brush) {
				if (_cornerRadius == 0) {
					g.FillRectangle(brush, _beDrawnOnBoundsFigure);
				} else {
					using (GraphicsPath path = GraphicsUtil.CreateRoundedRectanglePath(_beDrawnOnBoundsFigure, _cornerRadius)) {
						g.FillPath(brush, path);
					}
				}
			}
			// 集約表示時、または、指定時はハッチブラシで塗りつぶす
			if (IsGroupBySoul == true || _doFillFigureWithHatchBrush == true) {
				// The hatch colour is the RGB inverse of the inner frame colour, e.g. (200, 120,
				// 0) gives (55, 135, 255), so the 5 percent dot pattern contrasts with the fill.
				// Its transparent background keeps the base fill visible.
				Color hatchColor = Color.FromArgb(255, 255 - _insideFrameColor.R, 255 - _insideFrameColor.G, 255 - _insideFrameColor.B);
				using (HatchBrush hatchBrush = new HatchBrush(HatchStyle.Percent05, hatchColor, Color.Transparent)) {
					if (_cornerRadius == 0) {
						g.FillRectangle(hatchBrush, _beDrawnOnBoundsFigure);
					} else {
						using (GraphicsPath path = GraphicsUtil.CreateRoundedRectanglePath(_beDrawnOnBoundsFigure, _cornerRadius)) {
							g.FillPath(hatchBrush, path);
						}
					}
				}
			}
			// Records the filled area so it can be reported with the other drawn regions.
			_beDrawnOnBoundsFillFigure = _beDrawnOnBoundsFigure;
		}

		/// <summary>
		/// マークを描く
		/// </summary>
		/// <param name="g">描画対象</param>
		protected override void DrawMark(Graphics g) {
			Rectangle upperBounds = GraphicsUtil.GetBounds(new Rectangle[] { });
			Point location = Location;
			location.Offset(_margin, _margin);
			if (upperBounds.IsEmpty == false) {
				Rectangle leftBounds = GraphicsUtil.GetBounds(new Rectangle[] { });
				if (leftBounds.IsEmpty == true) {
					location.Y = upperBounds.Bottom + 4;
				} else {
					location.X = leftBounds.Right + 2;
					location.Y = leftBounds.Top;
				}
			}
			// Circle and square marks are 10 x 10 at the top-left content corner, Location offset
			// by _margin. The star uses a centre 7 px right of and below that corner, e.g.
			// Location (10, 20) gives corner (14, 24) and centre (21, 31). The recorded bounds let
			// DrawID start 2 px to the right of the mark.
			Rectangle markBounds = new Rectangle();
			using (Pen pen = new Pen(Color.Black)) {
				using (Brush brush = new SolidBrush(_markColor)) {
					switch (_markType) {
					case SoulLinkMap.MarkType.CIRCLE:
						markBounds = new Rectangle(location, new Size(10, 10));
						g.FillEllipse(brush, markBounds);
						g.DrawEllipse(pen, markBounds);
						break;
					case SoulLinkMap.MarkType.RECTANGLE:
						markBounds = new Rectangle(location, new Size(10, 10));
						g.FillRectangle(brush, markBounds);
						g.DrawRectangle(pen, markBounds);
						break;
					case SoulLinkMap.MarkType.STAR: {
							int radius = 7;
							Point center = new Point(location.X + radius, location.Y + radius);
							Point[] points = GraphicsUtil.GetPointsOfStar(center, radius);
							markBounds = GraphicsUtil.GetRectangle(center, radius);
							// The star is filled as its polygon path intersected with its bounding
							// rectangle. Winding fill mode fills every area the polygon encloses,
							// including where its edges cross. The outline is then drawn from the
							// same points.
							Region region = new Region(markBounds);
							GraphicsPath path = new GraphicsPath();
							path.AddPolygon(points);
							path.FillMode = FillMode.Winding;
							region.Intersect(path);
							g.FillRegion(brush, region);
							using (Pen starPen = new Pen(Color.Black)) {
								g.DrawPolygon(starPen, points);
							}
						}
						break;
					}
				}
			}
			_beDrawnOnBoundsMark = markBounds;
		}

		/// <summary>
		/// IDを描く
		/// </summary>
		/// <param name="g">描画対象</param>
		protected override void DrawID(Graphics g) {
			// An empty ID shows N/A as a single word. Real IDs are split by StringUtil.Strings and
			// laid out word by word.
			string id = ID;
			if (string.IsNullOrEmpty(id)) {
				id = "N/A";
			}
			Rectangle upperBounds = GraphicsUtil.GetBounds(new Rectangle[] { });
			Point location = Location;
			location.Offset(_margin, _margin);
			if (upperBounds.IsEmpty == false) {
				Rectangle leftBounds = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsMark });
				if (leftBounds.IsEmpty == true) {
					location.Y = upperBounds.Bottom + 4;
				} else {
					location.X = leftBounds.Right + 2;
					location.Y = leftBounds.Top;
				}
			} else {
				Rectangle leftBounds = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsMark });
				if (leftBounds.IsEmpty == false) {
					location.X = leftBounds.Right + 2;
				}
			}
			Point start = location;
			int right = location.X + _maxWidth;
			Rectangle drawn;
			Rectangle bounds = new Rectangle();
			bool first = true;
			string[] words;
			if (string.IsNullOrEmpty(ID)) {
				words = new string[] { id };
			} else {
				words = StringUtil.Strings(id);
			}
			// Words flow left to right, each overlapping the previous by 1 px. The wrap test runs
			// after a word is drawn, so a line can overrun the limit by one word. Example: start.X
			// 14 and _maxWidth 300 give right 314. A word ending at 320 moves location.X to 319,
			// past 314, so the next word starts at X 14 below the union so far.
			foreach (string word in words) {
				drawn = GraphicsUtil.DrawString(g, location, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Dot, 0, word, _idFont, Color.Transparent, _idColor);
				bounds = first ? drawn : Rectangle.Union(bounds, drawn);
				first = false;
				location.X = drawn.Right - 1;
				// 最大横幅を超えたら折り返す
				if (location.X > right) {
					location.X = start.X;
					location.Y = bounds.Bottom;
				}
			}
			// The grouped tag follows the last word at the current position and is included in the
			// ID region, so the FindGraphicsInfo hit area covers it too.
			if (IsGroupBySoul == true) {
				using (Font font = new Font("MS UI Gothic", 10f)) {
					drawn = GraphicsUtil.DrawString(g, location, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Dot, 0, "(集約)", font, Color.Transparent, _idColor);
					bounds = first ? drawn : Rectangle.Union(bounds, drawn);
				}
			}
			// This region anchors the rows below it and is the area FindGraphicsInfo tests.
			_beDrawnOnBoundsID = bounds;
		}

		/// <summary>
		/// 祖父を描く
		/// </summary>
		/// <param name="g">描画対象</param>
		private void DrawGrandfather(Graphics g) {
			// Lists the parents of this node's parent items as labels below the mark and ID. done
			// skips a grandfather shared by several parents. Each label goes 2 px right of the
			// union of labels drawn so far, so all sit on one row. That union lives in
			// _beDrawnOnBoundsGrandfather, which callers must clear before drawing, or labels
			// would continue from the last pass.
			if (_parentItems.Count == 0) {
				return;
			}
			GraphicsBaseList done = new GraphicsBaseList();
			Rectangle upperBounds = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsMark, _beDrawnOnBoundsID });
			Point location = Location;
			location.Offset(_margin, _margin);
			if (upperBounds.IsEmpty == false) {
				location.Y = upperBounds.Bottom;
			}
			foreach (IIncludeChildGraphics parent in ParentItems) {
				foreach (IGraphicsBase grandfather in parent.ParentItems) {
					if (done.Contains(grandfather) == true) {
						continue;
					}
					done.Add(grandfather);
					Rectangle drawnBounds = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsGrandfather });
					if (drawnBounds.IsEmpty == false) {
						Rectangle leftBounds = GraphicsUtil.GetBounds(new Rectangle[] { });
						if (leftBounds.IsEmpty == true) {
							location.X = drawnBounds.Right + 2;
						} else {
							location.X = leftBounds.Right + 2;
							location.Y = leftBounds.Top;
						}
					}
					Rectangle drawn = GraphicsUtil.DrawString(g, location, DrawSide.RIGHT_SIDE, "" + grandfather.ID + "", BusinessCommonResource.Setting.GrandfatherBackColor, BusinessCommonResource.Setting.GrandfatherForeColor);
					_beDrawnOnBoundsGrandfather = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsGrandfather, drawn });
				}
			}
		}

		/// <summary>
		/// 同じソウルを持つ図形の数を描く
		/// </summary>
		/// <param name="g">描画対象</param>
		protected override void DrawSoulCount(Graphics g) {
			// Shown only when the Soul has other bodies; with N bodies it reads ★N. It goes 2 px
			// below the mark, ID and grandfather block when that block is non-empty.
			if (_soul.BodyList.Count == 1) {
				return;
			}
			Rectangle upperBounds = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsMark, _beDrawnOnBoundsID, _beDrawnOnBoundsGrandfather });
			Point location = Location;
			location.Offset(_margin, _margin);
			if (upperBounds.IsEmpty == false) {
				Rectangle leftBounds = GraphicsUtil.GetBounds(new Rectangle[] { });
				if (leftBounds.IsEmpty == true) {
					location.Y = upperBounds.Bottom + 2;
				} else {
					location.X = leftBounds.Right + 2;
					location.Y = leftBounds.Top;
				}
			}
			_beDrawnOnBoundsSoulCount = GraphicsUtil.DrawString(g, location, DrawSide.RIGHT_SIDE, "★" + _soul.BodyList.Count, BusinessCommonResource.Setting.SoulCountBackColor, BusinessCommonResource.Setting.SoulCountForeColor);
		}

		/// <summary>
		/// SoulMateの数を描く
		/// </summary>
		/// <param name="g">描画対象</param>
		protected override void DrawSoulMateCount(Graphics g) {
			// Skipped when there are no soul mates. Callers also skip it while the soul-mate link
			// list is on, since DrawSoulMateLink draws its own count. It goes right of the
			// soul-count badge when that was drawn, otherwise on the row under the header.
			if (_soul.SoulMateList.Count == 0) {
				return;
			}
			Rectangle upperBounds = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsMark, _beDrawnOnBoundsID, _beDrawnOnBoundsGrandfather });
			Point location = Location;
			location.Offset(_margin, _margin);
			if (upperBounds.IsEmpty == false) {
				Rectangle leftBounds = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsSoulCount });
				if (leftBounds.IsEmpty == true) {
					location.Y = upperBounds.Bottom + 2;
				} else {
					location.X = leftBounds.Right + 2;
					location.Y = leftBounds.Top;
				}
			}
			_beDrawnOnBoundsSoulMateCount = GraphicsUtil.DrawString(g, location, DrawSide.RIGHT_SIDE, "○" + _soul.SoulMateList.Count.ToString(), BusinessCommonResource.Setting.SoulMateCountBackColor, BusinessCommonResource.Setting.SoulMateCountForeColor);
		}

		/// <summary>
		/// 親図形の数を描く
		/// </summary>
		/// <param name="g">描画対象</param>
		protected override void DrawParentCount(Graphics g) {
			// Hidden only for exactly one parent, so zero and several parents both show, as ↑0 or
			// ↑N. Grouped nodes count the Soul's parent bodies. Ungrouped nodes skip the badge
			// when the graphic has no child or parent items.
			int count = 0;
			if (IsGroupBySoul == true) {
				count = _soul.ParentBodyCount;
			} else {
				IIncludeChildGraphics iicg = _allocatedGraphics as IIncludeChildGraphics;
				if (iicg == null) {
					return;
				}
				count = iicg.ParentItems.Count;
			}
			if (count == 1) {
				return;
			}
			Rectangle upperBounds = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsMark, _beDrawnOnBoundsID, _beDrawnOnBoundsGrandfather });
			Point location = Location;
			location.Offset(_margin, _margin);
			if (upperBounds.IsEmpty == false) {
				Rectangle leftBounds = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsSoulCount, _beDrawnOnBoundsSoulMateCount });
				if (leftBounds.IsEmpty == true) {
					location.Y = upperBounds.Bottom + 2;
				} else {
					location.X = leftBounds.Right + 2;
					location.Y = leftBounds.Top;
				}
			}
			_beDrawnOnBoundsParentCount = GraphicsUtil.DrawString(g, location, DrawSide.RIGHT_SIDE, "↑" + count, BusinessCommonResource.Setting.ParentCountBackColor, BusinessCommonResource.Setting.ParentCountForeColor);
		}

		/// <summary>
		/// 子図形の数を描く
		/// </summary>
		/// <param name="g">描画対象</param>
		protected override void DrawChildCount(Graphics g) {
			// Shown only when there are children. Init and Initialize turn this badge off, so it
			// appears only after a view setting enables it.
			int count = 0;
			if (IsGroupBySoul == true) {
				count = _soul.ChildBodyCount;
			} else {
				IIncludeChildGraphics iicg = _allocatedGraphics as IIncludeChildGraphics;
				if (iicg == null) {
					return;
				}
				count = iicg.ChildItems.Count;
			}
			if (count == 0) {
				return;
			}
			Rectangle upperBounds = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsMark, _beDrawnOnBoundsID, _beDrawnOnBoundsGrandfather });
			Point location = Location;
			location.Offset(_margin, _margin);
			if (upperBounds.IsEmpty == false) {
				Rectangle leftBounds = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsSoulCount, _beDrawnOnBoundsSoulMateCount, _beDrawnOnBoundsParentCount });
				if (leftBounds.IsEmpty == true) {
					location.Y = upperBounds.Bottom + 2;
				} else {
					location.X = leftBounds.Right + 2;
					location.Y = leftBounds.Top;
				}
			}
			_beDrawnOnBoundsChildCount = GraphicsUtil.DrawString(g, location, DrawSide.RIGHT_SIDE, "↓" + count, BusinessCommonResource.Setting.ChildCountBackColor, BusinessCommonResource.Setting.ChildCountForeColor);
		}

		/// <summary>
		/// 属性を描く
		/// </summary>
		/// <param name="g">描画対象</param>
		protected override void DrawAttributes(Graphics g) {
			// Attributes come from the Soul when grouped, else from the graphic, and are gathered
			// into a local list. Entries with empty values are skipped. Tags flow right with 2 px
			// gaps. When location.X passes the first tag's X plus _maxWidth, the next tag restarts
			// at the left content edge, 2 px below, even if the first row began right of the
			// badges.
			GraphicsAttributeList attributes = new GraphicsAttributeList();
			if (IsGroupBySoul == true) {
				attributes.AddRange(_soul.BodyAttributes);
			} else {
				attributes.AddRange(_allocatedGraphics.Attributes);
			}
			if (attributes.Count == 0) {
				return;
			}
			Rectangle upperBounds = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsMark, _beDrawnOnBoundsID, _beDrawnOnBoundsGrandfather });
			Point location = Location;
			location.Offset(_margin, _margin);
			if (upperBounds.IsEmpty == false) {
				Rectangle leftBounds = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsSoulCount, _beDrawnOnBoundsSoulMateCount, _beDrawnOnBoundsParentCount, _beDrawnOnBoundsChildCount });
				if (leftBounds.IsEmpty == true) {
					location.Y = upperBounds.Bottom + 2;
				} else {
					location.X = leftBounds.Right + 2;
					location.Y = leftBounds.Top;
				}
			}
			Point start = Location;
			start.Offset(_margin, _margin);
			int right = location.X + _maxWidth;
			Rectangle bounds = new Rectangle();
			bool first = true;
			using (Font font = new Font("MS UI Gothic", 10f)) {
				foreach (GraphicsAttribute attribute in attributes) {
					if (string.IsNullOrEmpty(attribute.Value) == true) {
						continue;
					}
					Rectangle drawn = GraphicsUtil.DrawString(g, location, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Dot, 1, attribute.Value, font, attribute.BackColor, attribute.ForeColor);
					bounds = first ? drawn : Rectangle.Union(bounds, drawn);
					first = false;
					location.X = drawn.Right + 2;
					// 最大横幅を超えたら折り返す
					if (location.X > right) {
						location.X = start.X;
						location.Y = bounds.Bottom + 2;
					}
				}
			}
			_beDrawnOnBoundsAttributes = bounds;
		}

		/// <summary>
		/// SoulMateへのリンクを描く
		/// </summary>
		/// <param name="g">描画対象</param>
		protected override void DrawSoulMateLink(Graphics g) {
			// The drawn-area list is synced to the current soul mates before the empty check, so
			// it is updated even when none remain. Layout is a count badge, then each mate's ID
			// (N/A when empty) stacked downward starting right of the badge. A selected entry is
			// red. Each ID's rectangle is stored on its entry.
			_drawnSoulLinkToList.Sync(_soul.SoulMateList.SoulList);
			if (_soul.SoulMateList.Count == 0) {
				return;
			}
			Rectangle bounds = new Rectangle();
			bool first = true;
			Rectangle upperBounds = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsMark, _beDrawnOnBoundsID, _beDrawnOnBoundsGrandfather });
			Point location = Location;
			location.Offset(_margin, _margin);
			if (upperBounds.IsEmpty == false) {
				// The block starts 6 px below the badges and attributes when any were drawn,
				// otherwise 2 px below the header.
				Rectangle middleBounds = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsSoulCount, _beDrawnOnBoundsSoulMateCount, _beDrawnOnBoundsParentCount, _beDrawnOnBoundsChildCount, _beDrawnOnBoundsAttributes });
				if (middleBounds.IsEmpty == true) {
					location.Y = upperBounds.Bottom + 2;
				} else {
					location.Y = middleBounds.Bottom + 6;
				}
			}
			using (Font countFont = new Font("MS UI Gothic", 10f))
			using (Font linkFont = new Font("MS UI Gothic", 10f, FontStyle.Underline))
			using (Font selectedLinkFont = new Font("MS UI Gothic", 10f, FontStyle.Underline)) {
				Rectangle drawn = GraphicsUtil.DrawString(g, location, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Dot, 1, "○" + _soul.SoulMateList.Count, countFont, BusinessCommonResource.Setting.SoulMateCountBackColor, BusinessCommonResource.Setting.SoulMateCountForeColor);
				bounds = first ? drawn : Rectangle.Union(bounds, drawn);
				first = false;
				location.Offset(drawn.Width + 2, 0);
				foreach (SoulMate soulMate in _soul.SoulMateList) {
					DrawnAreaRectangle<SoulOfGraphics> drawnSoul = _drawnSoulLinkToList.Find(soulMate.Soul);
					Color color = drawnSoul.Selected ? Color.Red : Color.Black;
					Font font = drawnSoul.Selected ? selectedLinkFont : linkFont;
					string text = string.IsNullOrEmpty(soulMate.Soul.ID) ? "N/A" : soulMate.Soul.ID;
					drawn = GraphicsUtil.DrawString(g, location, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, text, font, Color.White, color);
					drawnSoul.BeDrawnOnBounds = drawn;
					bounds = first ? drawn : Rectangle.Union(bounds, drawn);
					first = false;
					location.Offset(0, drawn.Height + 2);
				}
				_beDrawnOnBoundsSoulMateLink = bounds;
			}
		}

		/// <summary>
		/// メッセージを描く
		/// </summary>
		/// <param name="g">描画対象</param>
		protected override void DrawMessage(Graphics g) {
			// The message comes from the allocated graphic's Soul, grouped or not, and sits 6 px
			// below everything drawn so far. Width is the larger of _maxWidth minus both margins
			// and the upper block width plus 1.5: for a 310 px block, 292 versus 311.5 gives 311.
			// Height is capped by _maxMessageHeight, and LineLimit with ellipsis trimming cuts
			// text that does not fit.
			string message = _allocatedGraphics.Soul.Message;
			if (string.IsNullOrEmpty(message)) {
				return;
			}
			Rectangle upperBounds = GraphicsUtil.GetBounds(new Rectangle[] { 
				_beDrawnOnBoundsMark, 
				_beDrawnOnBoundsID, 
				_beDrawnOnBoundsGrandfather, 
				_beDrawnOnBoundsSoulCount, 
				_beDrawnOnBoundsSoulMateCount, 
				_beDrawnOnBoundsParentCount, 
				_beDrawnOnBoundsChildCount, 
				_beDrawnOnBoundsAttributes, 
				_beDrawnOnBoundsSoulMateLink});
			Point location = Location;
			location.Offset(_margin, _margin);
			if (upperBounds.IsEmpty == false) {
				location.Y = upperBounds.Bottom + 6;
			}
			int width = (int)Math.Max((float)(_maxWidth - _margin * 2), upperBounds.Width + 1.5f);
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Near;
			format.LineAlignment = StringAlignment.Near;
			format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit;
			format.Trimming = StringTrimming.EllipsisCharacter;
			int charactersFitted = 0;
			int linesFilled = 0;
			SizeF layoutArea = new SizeF(width, _maxMessageHeight);
			SizeF size = g.MeasureString(message, MessageFont, layoutArea, format, out charactersFitted, out linesFilled);
			// The box is the measured size truncated to whole pixels plus 3, matching the 1.5 px
			// padding passed to DrawString on each side.
			RectangleF rect = new RectangleF(location, new SizeF((int)size.Width + 3f, (int)size.Height + 3f));
			GraphicsUtil.DrawString(g, rect, 1.5f, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Dot, 1, message, MessageFont, Color.White, MessageColor, format);
			_beDrawnOnBoundsMessage = Rectangle.Ceiling(rect);
		}

		/// <summary>
		/// リンク情報を描く
		/// </summary>
		/// <param name="g">描画対象</param>
		protected virtual void DrawLinkedItems(Graphics g) {
			// Links come from the Soul when grouped, else from the graphic when it implements
			// IIncludeLinkToList. A missing list is treated as empty. The drawn-area list is
			// synced to the valid links before the empty check, so it is updated even when nothing
			// gets drawn.
			LinkToList linkToList = null;
			if (IsGroupBySoul == true) {
				linkToList = _allocatedGraphics.Soul.BodyLinkedItems;
			} else {
				IIncludeLinkToList include = _allocatedGraphics as IIncludeLinkToList;
				if (include != null) {
					linkToList = include.LinkedItems;
				}
			}
			if (linkToList == null) {
				linkToList = new LinkToList();
			}
			_drawnLinkToList.Sync(linkToList.ValidList());
			if (linkToList.Count == 0) {
				return;
			}
			Rectangle bounds = new Rectangle();
			bool first = true;
			Rectangle upperBounds = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsMark, _beDrawnOnBoundsID, _beDrawnOnBoundsGrandfather });
			Point location = Location;
			location.Offset(_margin, _margin);
			if (upperBounds.IsEmpty == false) {
				Rectangle middleBounds = GraphicsUtil.GetBounds(new Rectangle[] { 
					_beDrawnOnBoundsSoulCount, 
					_beDrawnOnBoundsSoulMateCount, 
					_beDrawnOnBoundsParentCount, 
					_beDrawnOnBoundsChildCount, 
					_beDrawnOnBoundsAttributes, 
					_beDrawnOnBoundsSoulMateLink, 
					_beDrawnOnBoundsMessage});
				if (middleBounds.IsEmpty == true) {
					location.Y = upperBounds.Bottom + 2;
				} else {
					location.Y = middleBounds.Bottom + 6;
				}
			}
			// Draws three sections, Url, Dir and File, each a coloured header followed by its
			// entries. Entries stack 2 px apart, starting right of the header. location.X returns
			// to start.X after each section while Y keeps growing, so sections stack downward.
			// Dead links use the strikeout font.
			Point start = location;
			using (Font headerFont = new Font("MS UI Gothic", 10f))
			using (Font normalFont = new Font("MS UI Gothic", 10f))
			using (Font underlineFont = new Font("MS UI Gothic", 10f, FontStyle.Underline))
			using (Font strikeoutFont = new Font("MS UI Gothic", 10f, FontStyle.Strikeout)) {
				Rectangle drawn;

				//
				// Url
				//
				LinkToList urlList = linkToList.ValidUrlList();
				if (urlList.Count > 0) {
					drawn = GraphicsUtil.DrawString(g, location, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, "Url", headerFont, Color.SeaShell, Color.DarkGreen);
					bounds = first ? drawn : Rectangle.Union(bounds, drawn);
					first = false;
					location.Offset(drawn.Width + 2, 0);
					foreach (LinkTo linkTo in urlList) {
						DrawnAreaRectangle<LinkTo> drawnLinkTo = _drawnLinkToList.Find(linkTo);
						Color color = drawnLinkTo.Selected ? Color.Red : Color.Blue;
						Font font = linkTo.IsDeadLink ? strikeoutFont : underlineFont;
						StringTrimming trimming = StringTrimming.EllipsisCharacter;
						// When the display name is the path itself, path-style ellipsis removes
						// text from the middle, keeping both ends of the URL visible.
						if (string.IsNullOrEmpty(linkTo.DisplayName) == false && string.IsNullOrEmpty(linkTo.TargetPath) == false && linkTo.DisplayName.Equals(linkTo.TargetPath)) {
							trimming = StringTrimming.EllipsisPath;
						}
						drawn = DrawLinkToItem(g, location, drawnLinkTo, linkTo.DisplayName, font, color, trimming);
						bounds = first ? drawn : Rectangle.Union(bounds, drawn);
						first = false;
						location.Offset(0, drawn.Height + 2);
					}
				}
				location.X = start.X;

				//
				// ディレクトリ
				//
				LinkToList directoryList = linkToList.ValidDirectoryList();
				if (directoryList.Count > 0) {
					drawn = GraphicsUtil.DrawString(g, location, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, "Dir ", headerFont, Color.SeaShell, Color.OrangeRed);
					bounds = first ? drawn : Rectangle.Union(bounds, drawn);
					first = false;
					location.Offset(drawn.Width + 2, 0);
					foreach (LinkTo linkTo in directoryList) {
						DrawnAreaRectangle<LinkTo> drawnLinkTo = _drawnLinkToList.Find(linkTo);
						string text = null;
						// The long-name switch chooses between the full path with path ellipsis
						// and the display name with character ellipsis.
						if (_displayLongDirectoryName == true) {
							text = linkTo.TargetPath;
						} else {
							text = linkTo.DisplayName;
						}
						Color color = drawnLinkTo.Selected ? Color.Red : Color.Black;
						Font font = drawnLinkTo.Selected ? underlineFont : normalFont;
						if (linkTo.IsDeadLink == true) {
							font = strikeoutFont;
						}
						StringTrimming trimming = _displayLongDirectoryName ? StringTrimming.EllipsisPath : StringTrimming.EllipsisCharacter;
						drawn = DrawLinkToItem(g, location, drawnLinkTo, text, font, color, trimming);
						bounds = first ? drawn : Rectangle.Union(bounds, drawn);
						first = false;
						location.Offset(0, drawn.Height + 2);
					}
				}
				location.X = start.X;

				//
				// ファイル
				//
				LinkToList fileList = linkToList.ValidFileList();
				if (fileList.Count > 0) {
					drawn = GraphicsUtil.DrawString(g, location, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, "File", headerFont, Color.SeaShell, Color.Navy);
					bounds = first ? drawn : Rectangle.Union(bounds, drawn);
					first = false;
					location.Offset(drawn.Width + 2, 0);
					foreach (LinkTo linkTo in fileList) {
						DrawnAreaRectangle<LinkTo> drawnLinkTo = _drawnLinkToList.Find(linkTo);
						Color color = drawnLinkTo.Selected ? Color.Red : Color.Black;
						Font font = drawnLinkTo.Selected ? underlineFont : normalFont;
						if (linkTo.IsDeadLink == true) {
							font = strikeoutFont;
						}
						drawn = DrawLinkToItem(g, location, drawnLinkTo, linkTo.DisplayName, font, color, StringTrimming.EllipsisCharacter);
						bounds = first ? drawn : Rectangle.Union(bounds, drawn);
						first = false;
						location.Offset(0, drawn.Height + 2);
					}
				}
				_beDrawnOnBoundsLinkedItems = bounds;
			}
		}

		/// <summary>
		/// リンク情報の1件を描く
		/// </summary>
		/// <param name="g">描画対象</param>
		/// <param name="location">描く位置</param>
		/// <param name="drawnLinkTo">描画後の情報</param>
		/// <param name="text">表示する文字列</param>
		/// <param name="font">フォント</param>
		/// <param name="color">文字色</param>
		/// <param name="trimming">省略方法</param>
		/// <returns>描いた矩形領域</returns>
		private Rectangle DrawLinkToItem(Graphics g, Point location, DrawnAreaRectangle<LinkTo> drawnLinkTo, string text, Font font, Color color, StringTrimming trimming) {
			// Draws one entry, optionally led by an 8 x 8 mark dot 3 px down, which shifts the
			// text 10 px right. Width is what remains of _maxWidth after both margins and the
			// indent from Location, minus 3: Location.X 10 and text at X 60 give 300 - 8 - 50 - 3
			// = 239. The layout height is one line (font height + 1), so with LineLimit the entry
			// stays on one line and the rest is trimmed.
			Point textLocation = location;
			// マーク付きならマークを描く
			if (drawnLinkTo.Key.Marked == true) {
				Rectangle markBounds = new Rectangle(new Point(location.X, location.Y + 3), new Size(8, 8));
				using (Pen pen = new Pen(Color.Black)) {
					using (Brush brush = new SolidBrush(drawnLinkTo.Key.MarkColor)) {
						g.FillEllipse(brush, markBounds);
						g.DrawEllipse(pen, markBounds);
					}
				}
				textLocation.Offset(markBounds.Width + 2, 0);
			}
			int width = _maxWidth - _margin * 2 - (textLocation.X - Location.X) - 3;
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Near;
			format.LineAlignment = StringAlignment.Near;
			format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit;
			format.Trimming = trimming;
			int charactersFitted = 0;
			int linesFilled = 0;
			SizeF layoutArea = new SizeF(width, font.GetHeight(g) + 1f);
			SizeF size = g.MeasureString(text, font, layoutArea, format, out charactersFitted, out linesFilled);
			RectangleF rect = new RectangleF(textLocation, new SizeF((int)size.Width + 3f, (int)size.Height + 3f));
			GraphicsUtil.DrawString(g, rect, 1.5f, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, text, font, Color.White, color, format);
			Rectangle drawn = Rectangle.Ceiling(rect);
			// These stored bounds are what OnMouseDown, OnMouseMove, InActionArea and
			// ChangeMouseCursor find by point.
			drawnLinkTo.BeDrawnOnBounds = drawn;
			return drawn;
		}

		/// <summary>
		/// 画像ファイルを描く
		/// </summary>
		/// <param name="g">描画対象</param>
		private void DrawImage(Graphics g) {
			// Images stack 4 px apart below all other content and are scaled down, never up. Width
			// is capped at the larger of _maxWidth minus margins and the upper block width. Height
			// follows the aspect ratio, and when it exceeds _maxImageHeight the image is fitted by
			// height instead. With a 292 limit, 600 x 400 gives 292 x 194, which is too tall, so
			// 150 x 100. Integer division truncates.
			if (_imageList.Count == 0) {
				return;
			}
			Rectangle upperBounds = GraphicsUtil.GetBounds(new Rectangle[] { 
				_beDrawnOnBoundsMark, 
				_beDrawnOnBoundsID, 
				_beDrawnOnBoundsGrandfather, 
				_beDrawnOnBoundsSoulCount, 
				_beDrawnOnBoundsSoulMateCount, 
				_beDrawnOnBoundsParentCount, 
				_beDrawnOnBoundsChildCount, 
				_beDrawnOnBoundsAttributes, 
				_beDrawnOnBoundsSoulMateLink, 
				_beDrawnOnBoundsMessage, 
				_beDrawnOnBoundsLinkedItems});
			Point location = Location;
			location.Offset(_margin, _margin);
			if (upperBounds.IsEmpty == false) {
				location.Y = upperBounds.Bottom + 6;
			}
			Rectangle bounds = new Rectangle();
			bool first = true;
			foreach (Image image in _imageList) {
				// 最大横幅、最大縦高さに収まるように縮小する
				int width = Math.Max(_maxWidth - _margin * 2, upperBounds.Width);
				if (image.Width < width) {
					width = image.Width;
				}
				int height = image.Height * width / image.Width;
				if (height > _maxImageHeight) {
					width = image.Width * _maxImageHeight / image.Height;
					height = _maxImageHeight;
				}
				Rectangle imageBounds = new Rectangle(location.X, location.Y, width, height);
				GraphicsPath path = new GraphicsPath();
				path.AddRectangle(imageBounds);
				Region region = new Region(path);
				// The clip limits drawing to the image rectangle. It is reset in finally so later
				// drawing on g is not clipped, even if DrawImage throws.
				g.Clip = region;
				try {
					g.DrawImage(image, imageBounds);
				} finally {
					g.ResetClip();
				}
				location.Offset(0, imageBounds.Height + 4);
				bounds = first ? imageBounds : Rectangle.Union(bounds, imageBounds);
				first = false;
			}
			_beDrawnOnBoundsImage = bounds;
		}

		/// <summary>
		/// 展開ボタンを描く
		/// </summary>
		/// <param name="g">描画対象</param>
		protected void DrawExpand(Graphics g) {
			// The button appears only when the node has direct valid links on either side, hidden
			// ones included. Expanded nodes show a black minus; collapsed ones show red "+ N",
			// where N is the number of those links. It sits at the top-right corner of Bounds,
			// outside the frame, and mouse handlers test its area to toggle.
			GraphicsBaseList items = FindAllConnectToGraphicsList(false, NodeDirectionType.TOP | NodeDirectionType.BOTTOM, false, true, true);
			if (items.Count == 0) {
				return;
			}
			string text = null;
			if (_expanded == true) {
				text = "-";
			} else {
				text = "+ " + items.Count.ToString();
			}
			using (Font font = new Font("MS UI Gothic", 9f)) {
				Rectangle bounds = Bounds;
				Point location = new Point(bounds.Right, bounds.Top);
				Color color = _expanded ? Color.Black : Color.Red;
				_beDrawnOnBoundsExpand = GraphicsUtil.DrawString(g, location, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.NONE, 0, DashStyle.Dot, 0, text, font, Color.Transparent, color);
			}
		}

		/// <summary>
		/// 図形の枠を描く
		/// </summary>
		/// <param name="g">描画対象</param>
		protected override void DrawFigure(Graphics g) {
			// Frame size follows content: the union of all drawn regions plus _margin on each
			// side, at least _minWidth wide, anchored at Location. Example: content 120 x 40 gives
			// 128 x 48; content 50 wide gives 58, raised to 70. A zero pen width skips the
			// outline. No content means no frame, and the previous Width and Height stay.
			Rectangle contentBounds = GraphicsUtil.GetBounds(new Rectangle[] { 
				_beDrawnOnBoundsMark, 
				_beDrawnOnBoundsID, 
				_beDrawnOnBoundsGrandfather, 
				_beDrawnOnBoundsSoulCount, 
				_beDrawnOnBoundsSoulMateCount, 
				_beDrawnOnBoundsParentCount, 
				_beDrawnOnBoundsChildCount, 
				_beDrawnOnBoundsAttributes, 
				_beDrawnOnBoundsSoulMateLink, 
				_beDrawnOnBoundsMessage, 
				_beDrawnOnBoundsLinkedItems, 
				_beDrawnOnBoundsImage, 
				_beDrawnOnBoundsCustom});
			if (contentBounds.IsEmpty == true) {
				return;
			}
			Size size = new Size(contentBounds.Width + _margin * 2, contentBounds.Height + _margin * 2);
			Rectangle figure = new Rectangle(Location, size);
			if (figure.Width < _minWidth) {
				figure.Width = _minWidth;
			}
			using (Pen pen = this.Pen) {
				if (pen.Width > 0f) {
					if (_cornerRadius == 0) {
						g.DrawRectangle(pen, figure);
					} else {
						using (GraphicsPath path = GraphicsUtil.CreateRoundedRectanglePath(figure, _cornerRadius)) {
							g.DrawPath(pen, path);
						}
					}
				}
			}
			// Setting Width and Height here makes every measuring or painting pass resize the node
			// to its content.
			Width = figure.Width;
			Height = figure.Height;
			_beDrawnOnBoundsFigure = figure;
		}

		/// <summary>
		/// 親図形からの線を描く
		/// </summary>
		/// <param name="g">描画対象</param>
		private void DrawParentLine(Graphics g) {
			// Draws one arrow per parent, ending at this node. CrossLineOutSideRect finds the end
			// points on the two borders along the line between the centres of gravity; a zero
			// result draws nothing. The union of the drawn lines becomes part of BoundsBeDrawnOn.
			Rectangle bounds = new Rectangle();
			bool first = true;
			foreach (BusinessOverlookBody parent in _connectFromGraphicsList) {
				Point start = new Point();
				Point end = new Point();
				Color color = Color.Black;
				int crossed = GraphicsUtil.CrossLineOutSideRect(parent.Bounds, Bounds, parent.GetCenterOfGravityPoint(), GetCenterOfGravityPoint(), ref start, ref end);
				if (crossed != 0) {
					using (Pen pen = new Pen(color)) {
						pen.Width = 1f;
						pen.DashStyle = DashStyle.Solid;
						pen.EndCap = LineCap.ArrowAnchor;
						g.DrawLine(pen, start, end);
					}
					Rectangle line = GraphicsUtil.GetRectangle(start, end);
					bounds = first ? line : Rectangle.Union(bounds, line);
					first = false;
				}
			}
			_beDrawnOnParentLine = bounds;
		}

		/// <summary>
		/// 図形描写領域を計算する
		/// </summary>
		public override void CalcBeDrawnOnBounds() {
			
			#region 描画用の領域をクリア

			// Measures by running the draw steps on a throwaway 1 x 1 bitmap, so regions, Width
			// and Height match a real paint without showing anything. All regions are cleared
			// first because several steps extend or read regions from earlier steps. FillFigure is
			// not called, but the expand button and parent lines are still measured.
			using (Bitmap bitmap = new Bitmap(1, 1)) {
				using (Graphics g = Graphics.FromImage(bitmap)) {
					_beDrawnOnBoundsFillFigure = new Rectangle(0, 0, 0, 0);
					_beDrawnOnBoundsMark = new Rectangle(0, 0, 0, 0);
					_beDrawnOnBoundsID = new Rectangle(0, 0, 0, 0);
					_beDrawnOnBoundsGrandfather = new Rectangle(0, 0, 0, 0);
					_beDrawnOnBoundsSoulCount = new Rectangle(0, 0, 0, 0);
					_beDrawnOnBoundsSoulMateCount = new Rectangle(0, 0, 0, 0);
					_beDrawnOnBoundsParentCount = new Rectangle(0, 0, 0, 0);
					_beDrawnOnBoundsChildCount = new Rectangle(0, 0, 0, 0);
					_beDrawnOnBoundsAttributes = new Rectangle(0, 0, 0, 0);
					_beDrawnOnBoundsSoulMateLink = new Rectangle(0, 0, 0, 0);
					_beDrawnOnBoundsMessage = new Rectangle(0, 0, 0, 0);
					_beDrawnOnBoundsLinkedItems = new Rectangle(0, 0, 0, 0);
					_beDrawnOnBoundsImage = new Rectangle(0, 0, 0, 0);
					_beDrawnOnBoundsCustom = new Rectangle(0, 0, 0, 0);
					_beDrawnOnBoundsExpand = new Rectangle(0, 0, 0, 0);
					_beDrawnOnParentLine = new Rectangle(0, 0, 0, 0);

					// アプリケーション定義メソッドに値を持たせる
					_beDrawnOnBoundsFigure = new Rectangle(0, 0, 0, 0);
					_beDrawnOnBoundsCompositionPoints = new Rectangle(0, 0, 0, 0);
					_beDrawnOnBoundsChildGraphicsFigure = new Rectangle(0, 0, 0, 0); 
					_beDrawnOnBoundsDisplayBoundsCanMove = new Rectangle(0, 0, 0, 0); 
					_beDrawnOnBoundsDisplayInformation = new Rectangle(0, 0, 0, 0); 
					_beDrawnOnBoundsPriority = new Rectangle(0, 0, 0, 0);

					// _valid is decided afresh on every pass. It starts true, and a hidden node
					// returns here with all regions empty and stays valid.
					_valid = true;
					if(this.Visible == false) {
						return;
					}

					if (_displayMark == true && this.Marked == true) {
						DrawMark(g);
					}
					if (_displayID == true) {
						DrawID(g);
					}
					if(_displayGrandfather == true) {
						DrawGrandfather(g);
					}
					if (_displaySoulCount == true) {
						DrawSoulCount(g);
					}
					if (_displaySoulMateCount == true && _displaySoulMateLink == false) {
						DrawSoulMateCount(g);
					}
					if (_displayParentCount == true) {
						DrawParentCount(g);
					}
					if (_displayChildCount == true) {
						DrawChildCount(g);
					}
					if (_displayAttributes == true) {
						DrawAttributes(g);
					}
					if (_displaySoulMateLink == true) {
						DrawSoulMateLink(g);
					}
					if (_displayMessage == true) {
						DrawMessage(g);
					}
					if (_displayLinkedItems == true) {
						DrawLinkedItems(g);
					}
					if (_displayImage == true) {
						DrawImage(g);
					}
					DrawCustom(g);
					DrawFigure(g);
					DrawExpand(g);
					// 親線を描く
					DrawParentLine(g);
					// 特徴座標を描く
					if (_displayPointOnGraphics == true) {
						DrawCompositionPoints(g);
					}
					// A node with no ID and no child items becomes invalid when nothing else was
					// drawn. Bounds, BoundsBeDrawnOn and BeDrawnOn then treat it as absent, and
					// validOnly searches such as DrawExpand's count skip it. The ID region is left
					// out of this union because an empty ID still draws N/A.
					IIncludeChildGraphics iicg = _allocatedGraphics as IIncludeChildGraphics;
					if(string.IsNullOrEmpty(this.ID)) {
						if(iicg == null || iicg.ChildItems.Count == 0) {
							Rectangle bounds = GraphicsUtil.GetBounds(new Rectangle[] { 
								_beDrawnOnBoundsMark,
								_beDrawnOnBoundsGrandfather,
								_beDrawnOnBoundsSoulCount,
								_beDrawnOnBoundsSoulMateCount,
								_beDrawnOnBoundsParentCount,
								_beDrawnOnBoundsChildCount,
								_beDrawnOnBoundsAttributes,
								_beDrawnOnBoundsSoulMateLink,
								_beDrawnOnBoundsMessage,
								_beDrawnOnBoundsLinkedItems,
								_beDrawnOnBoundsImage,
								_beDrawnOnBoundsCustom,
								_beDrawnOnBoundsExpand});
							if (bounds.IsEmpty == true) {
								_valid = false;
							}
						}
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// 図形を描写します
		/// ※描画対象領域の算出を兼ねます
		/// </summary>
		/// <param name="g">描画対象</param>
		/// <param name="depth">子図形の最大読み込む数</param>
		public override void BeDrawnOn(Graphics g, ref int depth) {
			
			#region 描画用の領域をクリア

			// Paints with the same step order as CalcBeDrawnOnBounds, with FillFigure first.
			// Regions are cleared before the depth and visibility checks, so a node that is not
			// painted leaves empty regions and cannot be hit. _beDrawnOnBoundsFigure is not
			// cleared, so FillFigure still sees the last frame.
			_beDrawnOnBoundsFillFigure = new Rectangle(0, 0, 0, 0);
			_beDrawnOnBoundsMark = new Rectangle(0, 0, 0, 0);
			_beDrawnOnBoundsID = new Rectangle(0, 0, 0, 0);
			_beDrawnOnBoundsGrandfather = new Rectangle(0, 0, 0, 0);
			_beDrawnOnBoundsSoulCount = new Rectangle(0, 0, 0, 0);
			_beDrawnOnBoundsSoulMateCount = new Rectangle(0, 0, 0, 0);
			_beDrawnOnBoundsParentCount = new Rectangle(0, 0, 0, 0);
			_beDrawnOnBoundsChildCount = new Rectangle(0, 0, 0, 0);
			_beDrawnOnBoundsAttributes = new Rectangle(0, 0, 0, 0);
			_beDrawnOnBoundsSoulMateLink = new Rectangle(0, 0, 0, 0);
			_beDrawnOnBoundsMessage = new Rectangle(0, 0, 0, 0);
			_beDrawnOnBoundsLinkedItems = new Rectangle(0, 0, 0, 0);
			_beDrawnOnBoundsImage = new Rectangle(0, 0, 0, 0);
			_beDrawnOnBoundsCustom = new Rectangle(0, 0, 0, 0);
			_beDrawnOnBoundsExpand = new Rectangle(0, 0, 0, 0);
			_beDrawnOnParentLine = new Rectangle(0, 0, 0, 0);

			// アプリケーション定義メソッドに値を持たせる
			_beDrawnOnBoundsCompositionPoints = new Rectangle(0, 0, 0, 0); 
			_beDrawnOnBoundsChildGraphicsFigure = new Rectangle(0, 0, 0, 0);
			_beDrawnOnBoundsDisplayBoundsCanMove = new Rectangle(0, 0, 0, 0);
			_beDrawnOnBoundsDisplayInformation = new Rectangle(0, 0, 0, 0);
			_beDrawnOnBoundsPriority = new Rectangle(0, 0, 0, 0);
			#endregion

			// depth is shared by reference and decremented on every call, including ones that then
			// return. With depth 0 this node paints and leaves -1, and the next call returns at
			// once.
			if (depth-- < 0) {
				return;
			}

			if (this.Visible == false) {
				return;
			}
			if (this.Valid == false) {
				return;
			}

			FillFigure(g);

			if (_displayMark == true && this.Marked == true) {
				DrawMark(g);
			}
			if (_displayID == true) {
				DrawID(g);
			}
			if(_displayGrandfather == true) {
				DrawGrandfather(g);
			}
			if (_displaySoulCount == true) {
				DrawSoulCount(g);
			}
			if (_displaySoulMateCount == true && _displaySoulMateLink == false) {
				DrawSoulMateCount(g);
			}
			if (_displayParentCount == true) {
				DrawParentCount(g);
			}
			if (_displayChildCount == true) {
				DrawChildCount(g);
			}
			if (_displayAttributes == true) {
				DrawAttributes(g);
			}
			if (_displaySoulMateLink == true) {
				DrawSoulMateLink(g);
			}
			if (_displayMessage == true) {
				DrawMessage(g);
			}
			if (_displayLinkedItems == true) {
				DrawLinkedItems(g);
			}
			if (_displayImage == true) {
				DrawImage(g);
			}
			DrawCustom(g);
			DrawFigure(g);
			DrawExpand(g);
			// 親線を描く
			DrawParentLine(g);
			// 特徴座標を描く
			if (_displayPointOnGraphics == true) {
				DrawCompositionPoints(g);
			}
		}

		/// <summary>
		/// マウス左ボタン押下時の処理
		/// </summary>
		public override void OnMouseDown(MouseEventArgs e) {
			if (this.Visible == false) {
				return;
			}

			// A left click on the expand button toggles expansion, selects the node, raises
			// OnExpandChanged and stops. Other buttons over the button fall through to link
			// handling.
			if (e.Button == MouseButtons.Left && GraphicsUtil.InRectangle(new Point(e.X, e.Y), _beDrawnOnBoundsExpand)) {
				DoExpand(!this.Expanded);
				Selected = true;
				if (OnExpandChanged != null) {
					OnExpandChanged(this, EventArgs.Empty);
				}
				return;
			}

			#region リンク情報の処理
			// Any press inside the link area first clears the link selection, then selects the
			// entry hit. A left click passes its target path to ExecSettings.Do. A right click
			// shows a small menu to toggle the entry's mark or remove the link from the Soul
			// (grouped) or the graphic. A hit on a link returns before base.OnMouseDown.
			if (_displayLinkedItems == true) {
				_drawnLinkToList.ClearSelected();
				DrawnAreaRectangle<LinkTo> clicked = _drawnLinkToList.Find(new Point(e.X, e.Y));
				if (clicked != null) {
					_drawnLinkToList.DoSelect(clicked);
					Refresh();

					// 左ボタンの場合は、リンクを起動する
					if (e.Button == MouseButtons.Left) {
						LinkTo lto = clicked.Key;
						if (lto != null) {
							BusinessCommonResource.ExecSettings.Do(lto.TargetPath);
						}
					// 右ボタンの場合は、メニューを表示する
					} else if (e.Button == MouseButtons.Right) {
						ContextMenuStrip contextMenu = new ContextMenuStrip();
						ToolStripMenuItem mi = new ToolStripMenuItem("マーク(&K)");
						mi.CheckOnClick = true;
						mi.Checked = clicked.Key.Marked;
						// The handlers capture clicked, so they act on the entry that was under
						// the cursor when the menu opened.
						mi.Click += new EventHandler((s, ea) => {
							clicked.Key.Marked = !clicked.Key.Marked;
							Refresh();
						});
						contextMenu.Items.Add(mi);
						contextMenu.Items.Add(new ToolStripSeparator());
						mi = new ToolStripMenuItem("リンク解除(&D)");
						mi.Click += new EventHandler(delegate(object s, EventArgs ea) {
							if(IsGroupBySoul == true) {
								_soul.RemoveLinkToList(clicked.Key);
								Refresh();
							} else {
								IIncludeLinkToList liTo = _allocatedGraphics as IIncludeLinkToList;
								if(liTo != null) {
									liTo.LinkedItems.Remove(clicked.Key);
									Refresh();
								}
							}
						});
						contextMenu.Items.Add(mi);
						contextMenu.Show(Cursor.Position);
					}
					return;
				}
			}
			#endregion

			base.OnMouseDown(e);
		}

		/// <summary>
		/// 行動範囲内かどうか
		/// </summary>
		/// <param name="iX">Ｘ座標</param>
		/// <param name="iY">Ｙ座標</param>
		/// <returns>行動範囲内なら真、そうでなければ偽を返す</returns>
		/// <remarks>利用シーン：ドラッグ＆移動時</remarks>
		public override bool InActionArea(int iX, int iY) {
			// Extends the base hit area with the expand button and, while links are shown, any
			// drawn link, since both can lie outside the frame.
			bool ret = base.InActionArea(iX, iY);
			if (ret == false) {
				ret = GraphicsUtil.InRectangle(new Point(iX, iY), _beDrawnOnBoundsExpand);
			}
			if (ret == false) {
				if (_displayLinkedItems == true) {
					DrawnAreaRectangle<LinkTo> clicked = _drawnLinkToList.Find(new Point(iX, iY));
					ret = (clicked != null);
				}
			}
			return ret;
		}

		/// <summary>
		/// マウス移動時の処理
		/// </summary>
		public override void OnMouseMove(MouseEventArgs e) {
			if (this.Visible == false) {
				return;
			}

			// ドラッグ＆移動中でない場合は
			if (Dragged == false) {
				// Hover highlight: the link under the cursor becomes the selected entry, and the
				// node refreshes only when the selection changed. Moving within the same link, or
				// across empty space with nothing selected, causes no repaint. Nothing happens
				// here while dragging.
				bool r = false;
				if (r == false && _displayLinkedItems == true) {
					DrawnAreaRectangle<LinkTo> oldSelected = _drawnLinkToList.SelectedItem;
					_drawnLinkToList.ClearSelected();
					DrawnAreaRectangle<LinkTo> newSelected = _drawnLinkToList.Find(new Point(e.X, e.Y));
					if (newSelected != null) {
						newSelected.Selected = true;
					}
					r = (oldSelected != null && !oldSelected.Equals(newSelected)) || (newSelected != null && !newSelected.Equals(oldSelected));
				}
				if (r == true) {
					this.Refresh();
				}
			}
			base.OnMouseMove(e);
		}

		/// <summary>
		/// マウスカーソルの形を変化させる
		/// </summary>
		/// <param name="pt">検索対象の座標</param>
		protected override void ChangeMouseCursor(Point pt) {
			// Shows a hand over the expand button and over drawn links; otherwise the base class
			// decides. Hidden or dragging nodes leave the cursor alone.
			if (this.Visible == false) {
				return;
			}

			// ドラッグ＆移動中だったら何もしない
			if (Dragged == true) {
				return;
			}

			if (GraphicsUtil.InRectangle(pt, _beDrawnOnBoundsExpand)) {
				Cursor = Cursors.Hand;
				return;
			}
			if (_displayLinkedItems == true) {
				DrawnAreaRectangle<LinkTo> linkTo = _drawnLinkToList.Find(pt);
				if (linkTo != null) {
					Cursor = Cursors.Hand;
					return;
				}
			};

			base.ChangeMouseCursor(pt);
		}
		#endregion

		/// <summary>
		/// 子図形以降を再帰的に呼び出し、移動を指示する。
		/// 
		/// tips:親子の両方に子図形を持つ図形があるとループが起きる
		/// </summary>
		/// <param name="root">処理開始位置</param>
		/// <param name="done">処理済みの図形</param>
		protected void InternalMoveToChildItems(BusinessOverlookBody root, Point axis, BusinessOverlookBodyList done) {
			// Passes the same axis to MoveTo on every node reachable through child links, expanded
			// or not. done stops the loop the summary describes.
			if(done.Contains(root) == true) {
				return;
			}
			done.Add(root);
			foreach (BusinessOverlookBody current in root.ConnectToGraphicsList) {
				current.MoveTo(axis.X, axis.Y);
				InternalMoveToChildItems(current, axis, done);
			}
		}

		/// <summary>
		/// この図形をドラッグ＆移動時のイベントに実行される処理
		/// </summary>
		/// <param name="sender">図形</param>
		/// <param name="e">イベントをサポートする引数</param>
		private void BusinessOverlookBody_OnDragAndMoved(IGraphicsBase sender, DragAndMovedEventArgs e) {

			// 子図形を折り畳んでいるなら
			if (_expanded == false) {
				// Only a collapsed node drags its hidden descendants along, so folded branches
				// follow it. Children of an expanded node stay where they are.
				BusinessOverlookBodyList done = new BusinessOverlookBodyList();
				foreach (BusinessOverlookBody current in _connectToGraphicsList) {
					// 座標を移動させたら、連動して移動するようにする
					current.MoveTo(e.XAxis, e.YAxis);
					InternalMoveToChildItems(current, new Point(e.XAxis, e.YAxis), done);
				}
			}
		}

		#region 子ノードを同一階層上の子ノードをすべて選択すると時のイベント定義
		/// <summary>
		/// 子ノードを同一階層上の子ノードをすべて選択すると時のイベント
		/// </summary>
		public class SameNodeDoSelectEventArgs : EventArgs {
			/// <summary>
			/// 同一階層の選択対象ノードの方向
			/// </summary>
			protected BusinessOverlookBody.NodeDirectionType _nodeDirection;
			/// <summary>
			/// 同一階層の選択対象ノード
			/// </summary>
			protected int _nodeNumber;

			/// <summary>
			/// Copies direction and level at construction, so later changes to the node do not
			/// alter the arguments.
			/// </summary>
			public SameNodeDoSelectEventArgs(BusinessOverlookBody businessOverlook) {
				_nodeDirection = businessOverlook.NodeDirection;
				_nodeNumber = businessOverlook.NodeNumber;
			}
			/// <summary>
			/// 同一階層の選択対象ノードの方向を取得
			/// </summary>
			public BusinessOverlookBody.NodeDirectionType NodeDirection {
				get {
					return _nodeDirection;
				}
			}
			/// <summary>
			/// 同一階層の選択対象ノードを取得
			/// </summary>
			public int NodeNumber {
				get {
					return _nodeNumber;
				}
			}
		}
		#endregion
	}
}
