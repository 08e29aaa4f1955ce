/*
 * Shows a tool window that lists one of three shape collections at a time: the shared copy list,
 * the shapes under the root node whose Marked flag is set, and the keyword search results. Each
 * list is the child set of its own zero-size rectangle node, rebuilt by the Refresh*Node methods
 * from BusinessCommonResource into wrapper items stacked in one column. `_extraNode` points at the
 * list chosen in the combo box, and painting, hit testing, scrolling and menu commands all act on
 * it. Mouse positions get the vertical scroll offset added before they reach the items. Selected
 * items can be dragged out as a GraphicsDragAndDropList, and such a list dropped here is added to
 * the visible collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using System.Web;
using MILELOR.Util.Mouse;

namespace SoulLinkMap {
	/// <summary>
	/// エクストラ情報窓
	/// </summary>
	public class GraphicsExtraView : BusinessFormBase {

	#region メンバ変数 *****************************************************************

		/// <summary>
		/// The single open instance. ShowView fills it and the FormClosed handler clears it, so
		/// `View` returns null whenever no window is open.
		/// </summary>
		static GraphicsExtraView _form;
		
		/// <summary>カレントノード変更</summary>
		public event CurrentNodeChangedEventHandler OnCurrentNodeChanged;

		/// <summary>ルーペ窓変更</summary>
		public event DoChangeLoupeViewEventHandler OnDoChangeLoupe;

		//private
		private IIncludeChildGraphics _extraNode = null;
		/// <summary>
		/// One container node per list kind, each built once in the constructor. The Refresh
		/// methods clear and refill their children, so references to the nodes themselves stay
		/// valid for the life of the form.
		/// </summary>
		private IIncludeChildGraphics _extraCopyGraphicsNode = null;
		private IIncludeChildGraphics _extraBookMarkGraphicsNode = null;
		private IIncludeChildGraphics _extraKeywordResultGraphicsNode = null;

		/// <summary>
		/// Receives the list of items that touched the visible area during the last paint.
		/// </summary>
		private IIncludeChildGraphics _loupeGraphicsNode;

		/// <summary>
		/// Set true only while the select-all and unselect-all menu commands run their bulk
		/// SetSelected call, then reset to false.
		/// </summary>
		private bool _inMouseMultipleSelectMode = false;
		private bool _canMouseMultipleSelectMode = true;
		/// <summary>
		/// Screen position of a plain left press on a selection, kept until the pointer leaves the
		/// system drag rectangle around it. Point.Empty means no drag is pending, so a press
		/// exactly at (0,0) can never start a drag.
		/// </summary>
		private Point _ddeDragStartPoint = Point.Empty;

	#endregion メンバ変数 *************************************************************

	#region スタティック *********************************************************************

		//static
		public static void ShowView(IWin32Window owner) {

			// Repeated calls while a window exists do nothing; they neither re-show nor re-own the
			// existing form.
			if (_form == null) {

				_form = new GraphicsExtraView();
				// The static handler is what resets `_form`. Without it, a closed and disposed
				// form would stay in the field and ShowView would never open a new one.
				_form.FormClosed += new FormClosedEventHandler(_form_FormClosed);
				_form.Show(owner);
			}
		}

		//static
		private static void _form_FormClosed(object sender, FormClosedEventArgs e) {

			// Cleared on close so the next ShowView builds a fresh form.
			_form = null;
		}

		//static
		public static GraphicsExtraView View {
			get {
				return _form;
			}
		}

		//static
		public static new void CloseView() {

			// A no-op when no window is open, so callers need not check `View` first.
			if (_form == null) {
				return;
			}

			_form.Close();
		}

	#endregion スタティック *******************************************************************

	#region コンストラクタ *************************************************************************

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GraphicsExtraView() {

			// The controls must exist before anything below touches the combo box, scroll bar or
			// menu items.
			InitializeComponent();

			// 表示リストの種類を設定する
			this.cmbExtraListType.DataSource = new KeyValuePairOfExtraListTypeList();
			this.cmbExtraListType.DisplayMember = "Key";
			this.cmbExtraListType.ValueMember = "Value";
			// The starting value is assigned before SelectedValueChanged is subscribed on the next
			// line. Because of that order the handler does not run yet; it is invoked by hand
			// further down, once the list nodes exist.
			this.cmbExtraListType.SelectedValue = GraphicsExtraListType.CopyGraphicsList;
			// The handler assigns `_extraNode` from the three node fields, so it must not run
			// before those nodes are created below.
			this.cmbExtraListType.SelectedValueChanged += new EventHandler(cmbExtraListType_SelectedValueChanged);

			// 各リストのノードを作成する
			_extraCopyGraphicsNode = new GraphicsRectangle(new Point(0, 0), 0, 0);
			(_extraCopyGraphicsNode as IGraphicsBase).ID = "copy";
			_extraBookMarkGraphicsNode = new GraphicsRectangle(new Point(0, 0), 0, 0);
			(_extraBookMarkGraphicsNode as IGraphicsBase).ID = "bookMark";
			_extraKeywordResultGraphicsNode = new GraphicsRectangle(new Point(0, 0), 0, 0);
			(_extraKeywordResultGraphicsNode as IGraphicsBase).ID = "keywordResult";

			// 初期表示はコピーリスト
			_extraNode = _extraCopyGraphicsNode;
			// Invoked directly with null arguments to apply the copy-list state: menu check, group
			// toggle disabled, `_extraNode` pointed at the copy node. The menu CheckedChanged
			// handlers are attached later, so the check set here triggers no further switching.
			cmbExtraListType_SelectedValueChanged(null, null);

			// スクロールバーの初期値
			this.vScrollBar2.Minimum = 0;
			// Maximum is one less than LargeChange, which leaves no scroll range. For a
			// 445-pixel-high picture box, Maximum is 444 and LargeChange is 445, so the largest
			// reachable Value is 444 + 1 - 445 = 0. SetValueOfExtraScrollBar widens the range
			// after each paint.
			this.vScrollBar2.Maximum = pctExtra.ClientSize.Height - 1;
			this.vScrollBar2.LargeChange = pctExtra.ClientSize.Height;
			this.vScrollBar2.SmallChange = 10;

			// ルーペ表示用ノード
			_loupeGraphicsNode = new GraphicsRectangle(new Point(0, 0), 0, 0);
			(_loupeGraphicsNode as IGraphicsBase).ID = "loupe";

			pctExtra.AllowDrop = true;
			// Wheel events arrive on the form rather than the picture box. Screen_MouseWheel
			// therefore hit-tests the cursor against pctExtra itself.
			this.MouseWheel += new MouseEventHandler(Screen_MouseWheel);

			// メニューのイベントを関連付ける
			this.toolStripMenuItemSoulMateEachOther.Click += new EventHandler(toolStripMenuItemSoulMateEachOther_Click);
			this.toolStripMenuItemRemoveAllSoulMate.Click += new EventHandler(toolStripMenuItemRemoveAllSoulMate_Click);
			this.toolStripMenuItemBookMarkOn.Click += new EventHandler(toolStripMenuItemBookMarkOn_Click);
			this.toolStripMenuItemEditProperty.Click += new EventHandler(toolStripMenuItemEditProperty_Click);
			this.toolStripMenuItemEditLinkToList.Click += new EventHandler(toolStripMenuItemEditLinkToList_Click);
			this.toolStripMenuItemCopy.Click += new EventHandler(toolStripMenuItemCopy_Click);
			this.toolStripMenuItemCopyAdd.Click += new EventHandler(toolStripMenuItemCopyAdd_Click);
			this.toolStripMenuItemDelete.Click += new EventHandler(toolStripMenuItemDelete_Click);
			// The three list-kind items share one handler. That handler detaches all three while
			// it adjusts their checks, so the items act like radio buttons without re-entering the
			// handler.
			this.toolStripExtraMenuItemRequiredCopyListInfo.CheckedChanged += new EventHandler(toolStripExtraMenuItemExtraListType_CheckedChanged);
			this.toolStripExtraMenuItemRequiredBookMarkListInfo.CheckedChanged += new EventHandler(toolStripExtraMenuItemExtraListType_CheckedChanged);
			this.toolStripExtraMenuItemRequiredKeywordResultListInfo.CheckedChanged += new EventHandler(toolStripExtraMenuItemExtraListType_CheckedChanged);
			this.toolStripExtraMenuItemRequiredRefreshInfo.Click += new EventHandler(toolStripExtraMenuItemRequiredRefreshInfo_Click);
			this.toolStripExtraMenuItemIsGroupBySoul.CheckedChanged += new EventHandler(toolStripExtraMenuItemIsGroupBySoul_CheckedChanged);
			this.toolStripExtraMenuItemChangeIsSimpleListModeInfo.CheckedChanged += new EventHandler(toolStripExtraMenuItemChangeIsSimpleListModeInfo_CheckedChanged);
			this.toolStripExtraMenuItemSelectAll.Click += new EventHandler(toolStripExtraMenuItemSelectAll_Click);
			this.toolStripExtraMenuItemUnSelectAll.Click += new EventHandler(toolStripExtraMenuItemUnSelectAll_Click);

			// メニューラベル
			this.lblMenu.Image = SoulLinkMap.Properties.Resources.menuSmall;
			// Swaps between the normal and highlighted menu icons on hover; clicking opens the
			// same list-type menu as a right-click on empty space.
			this.lblMenu.MouseEnter += new EventHandler(lblMenu_MouseEnter);
			this.lblMenu.MouseLeave += new EventHandler(lblMenu_MouseLeave);
			this.lblMenu.Click += new EventHandler(lblMenu_Click);

			// 各リストを作成する
			this.RefreshCopyNode();
			this.RefreshBookMarkNode();
			this.RefreshKeywordResultNode();
		}

	#endregion コンストラクタ **********************************************************************

	#region イベントハンドラ ****************************************

		/// <summary>
		/// ドラッグされたデータを受け付けるかどうかを決める
		/// </summary> <param name="sender">イベント発生源</param>
		/// <param name="e">イベント</param>
		private void pctExtra_DragEnter(object sender, DragEventArgs e) {

			// Activation alone did not let the list scroll during a drag, so the picture box is
			// also given focus. This handler is also wired to DragOver, so the effect is
			// recomputed on every move.
			this.Activate();
			//「this.Activate()」だけではなぜかスクロールできないので↓の対応を入れた
			pctExtra.Focus();
			// Only the application's own drag list type is accepted, and only with the Link
			// effect. That matches the effect offered by DoDragDrop in pctExtra_MouseMove.
			if (e.Data.GetDataPresent(typeof(GraphicsDragAndDropList))) {
				e.Effect = DragDropEffects.Link;
			} else {
				e.Effect = DragDropEffects.None;
			}
		}

		private void pctExtra_DragLeave(object sender, EventArgs e) {
		}

		/// <summary>
		/// ドロップされた図形をリストに追加する
		/// </summary> <param name="sender">イベント発生源</param>
		/// <param name="e">イベント</param>
		private void pctExtra_DragDrop(object sender, DragEventArgs e) {

			// ドロップ処理を実行する
			DropGraphics(e);
			// The bookmark branch of DropGraphics rebuilds its list directly. The repaint here
			// makes the dropped result visible in every case.
			pctExtra.Invalidate();
		}

		/// <summary>
		/// Takes the dragged list through four guards: the data is present, it is non-empty, the
		/// first entry has a root node, and that root equals the current document root. Any failed
		/// guard drops nothing. Only the first entry is checked for the root; the entries are then
		/// added to the list currently shown.
		/// </summary>
		private void DropGraphics(DragEventArgs e) {

			GraphicsDragAndDropList list = null;
			if (e.Data.GetDataPresent(typeof(GraphicsDragAndDropList))) {
				list = e.Data.GetData(typeof(GraphicsDragAndDropList)) as GraphicsDragAndDropList;
			}
			if (list == null) {
				// ドロップ対象リスト無し、アボート
				return;
			}
			// An empty drag list is rejected here, before `list[0]` is read below.
			if (list.Count.Equals(0)) {
				// 対象がゼロはアボート
				return;
			}
			if (list[0].RootNode == null) {
				// 対象がルートノードの直下でなければアボート
				return;
			}
			// Items dragged from a different root cannot be mixed into this document's lists, so
			// such drops are ignored.
			if (!BusinessCommonResource.RootNode.Equals(list[0].RootNode)) {
				// 現在のリストのルートノードと違う、アボート
				return;
			}

			// ドロップ対象
			IGraphicsBase dragGraphics = list[0].BaseGraphics;

			// ドラッグされているメッセージを作成
			string dragMessage = null;
			// Builds a text that names the drop. ID "A" whose parent node has ID "P" gives "A
			// (P)". Three dragged items with first ID "A" give "A を含む 計(3)". An empty ID becomes
			// "N/A".
			if (string.IsNullOrEmpty(dragGraphics.ID)) {
				dragMessage = "N/A";
			} else {
				dragMessage = dragGraphics.ID;
			}
			if (list.Count == 1) {
				// 選択中はドラッグした図形
				IIncludeChildGraphics dragParentNode = dragGraphics as IIncludeChildGraphics;
				if (dragParentNode != null) {
					if (dragParentNode.Parent != null) {
						dragMessage = dragMessage + " (" + (dragParentNode.Parent as IGraphicsBase).ID + ")";
					}
				}
			} else {
				// 選択中はドラッグした図形を含むリストの最初の図形
				dragMessage = dragMessage + " を含む 計(" + list.Count + ")";
			}

			// ドロップ先に応じて処理を変える
			GraphicsExtraListType selectedValue = (GraphicsExtraListType)this.cmbExtraListType.SelectedValue;
			// The target depends on the list being viewed. The copy and keyword lists are appended
			// through BusinessCommonResource with ListAddMethod.Add. The bookmark list is changed
			// by setting Marked on the shapes themselves and then rebuilding.
			switch (selectedValue) {
				case GraphicsExtraListType.CopyGraphicsList: {
						CopyGraphicsList ctList = new CopyGraphicsList();
						// Each shape that is itself a node carries its parent along, for later
						// pasting; other shapes carry a null parent. Entries with a null
						// BaseGraphics are skipped in every branch.
						foreach (GraphicsDragAndDrop ConfigMap in list) {
							if (ConfigMap.BaseGraphics != null) {
								IIncludeChildGraphics dragtarget = ConfigMap.BaseGraphics as IIncludeChildGraphics;
								if (dragtarget != null) {
									ctList.Add(new CopyGraphics(ConfigMap.BaseGraphics, dragtarget.Parent));
								} else {
									ctList.Add(new CopyGraphics(ConfigMap.BaseGraphics, null));
								}
							}
						}
						BusinessCommonResource.CopyGraphics(ctList, BusinessCommonResource.ListAddMethod.Add);
					}
					break;
				case GraphicsExtraListType.BookMarkGraphicsList: {
						foreach (GraphicsDragAndDrop ConfigMap in list) {
							if (ConfigMap.BaseGraphics != null) {
								ConfigMap.BaseGraphics.Marked = true;
							}
						}
						this.RefreshBookMarkNode();
					}
					break;
				// Bookmarks live on the shapes as a flag, but search results are a separate shared
				// list. For that reason this branch hands the shapes to KeywordResult instead of
				// flagging them.
				case GraphicsExtraListType.KeywordResultGraphicsList: {
						GraphicsBaseList targetList = new GraphicsBaseList();
						foreach (GraphicsDragAndDrop ConfigMap in list) {
							if (ConfigMap.BaseGraphics != null) {
								targetList.Add(ConfigMap.BaseGraphics);
							}
						}
						// 検索リストを作成する
						BusinessCommonResource.KeywordResult(targetList, BusinessCommonResource.ListAddMethod.Add);
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// 画面(コントロール)の識度(サイズ0～100)を基に、canvas上の画面中央のポイント取得
		/// </summary>
		private Point GetPointOnCanvas(Control canvas, bool getCenterPositionWhenOutSide) {

			// `cw_ch` plays the role of a zoom percentage. It is fixed at 100 here, and it is
			// passed together with the literal 100 into the coefficient used to scale screen
			// distances to list coordinates.
			int cw_ch = 100; // canvasを正方形で表したサイズ　デフォルト100

			Point point;
			Point mousePosition = MousePosition;
			Point mousePosCanvas = canvas.PointToClient(mousePosition);   // マウスポインタ座標(Canvas)	

			// The real cursor position is used when it lies inside the client area, or when the
			// caller does not ask for the centre. Otherwise the centre of the client area stands
			// in for it. Either way the scroll offset is added, turning a screen y into a list y.
			if (canvas.ClientRectangle.Contains(mousePosCanvas) || !getCenterPositionWhenOutSide) {
				// カーソルは、表示領域の矩形内に存在する

				mousePosCanvas.Y += this.vScrollBar2.Value;

				// The same coefficient is rebuilt in both branches. Both branches scale a point
				// that already includes the scroll offset.
				TwoDimensionCoefficient decRate = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(cw_ch, cw_ch), new SizeF(100f, 100f));

				int viewAreaCenterX = (int)(mousePosCanvas.X * decRate.X);
				int viewAreaCenterY = (int)(mousePosCanvas.Y * decRate.Y);
				point = new Point(viewAreaCenterX, viewAreaCenterY);
			} else {
				// カーソルは、表示領域の矩形外に存在する

				// PictureBoxのサイズ取得
				Size imageSize = canvas.ClientSize;

				// 表示領域の中央の座標にする
				mousePosCanvas.X = imageSize.Width / 2;
				mousePosCanvas.Y = imageSize.Height / 2;

				// Example: a 196x445 client area scrolled to 100 with the cursor outside gives
				// (98, 222 + 100) = (98, 322) before scaling.
				mousePosCanvas.Y += this.vScrollBar2.Value;

				TwoDimensionCoefficient decRate = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(cw_ch, cw_ch), new SizeF(100f, 100f));

				int viewAreaCenterX = (int)(mousePosCanvas.X * decRate.X);
				int viewAreaCenterY = (int)(mousePosCanvas.Y * decRate.Y);
				point = new Point(viewAreaCenterX, viewAreaCenterY);
			}
			return point;
		}
		/// <summary>
		/// 画面(コントロール)上の座標を基に、canvas上のポイント取得
		/// </summary>
		private Point GetPointOnCanvas(Control canvas, Point pos) {

			int cw_ch = 100; // canvasを正方形で表したサイズ　デフォルト100

			Point point;

			// マウスポインタ座標を取得する
			int mouseX = 0;                // マウスポインタ座標(Canvas)	
			int mouseY = 0;

			// Adding the scroll value turns a client-area y into a y within the whole list. With
			// Value 300, a click at y=20 hits items laid out at y=320. Mouse down, move and up all
			// convert through here before forwarding to the items.
			pos.Y += this.vScrollBar2.Value;

			TwoDimensionCoefficient decRate = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(cw_ch, cw_ch), new SizeF(100f, 100f));

			mouseX = (int)(pos.X * decRate.X);
			mouseY = (int)(pos.Y * decRate.Y);
			point = new Point(mouseX, mouseY);
			return point;
		}

		//private
		private void Screen_MouseWheel(object sender, MouseEventArgs e) {

			Point mousePosition = MousePosition;

			// The key state is read live through GetAsyncKeyState; a negative result means the key
			// is down now. This is used instead of the event's own modifier flags.
			bool isCtrlKey = (BusinessFormBase.GetAsyncKeyState((int)Keys.ControlKey) < 0);
			bool isShiftKey = (BusinessFormBase.GetAsyncKeyState((int)Keys.ShiftKey) < 0);

			// The wheel is acted on only when the picture box is visible and the cursor is over
			// it. Wheel turns elsewhere on the form are ignored.
			bool contains = pctExtra.Visible && GraphicsUtil.InRectangle(pctExtra.PointToClient(Control.MousePosition), pctExtra.ClientRectangle);

			if (contains) {

				this.pctExtra.Focus();
				
				// Ctrlキーが押されていたら簡易表示を切り替える
				if (isCtrlKey) {
					// With Ctrl held, the direction selects the display mode: forward turns simple
					// display on, backward turns it off. A zero delta is ignored so it is not read
					// as "off".
					if (e.Delta.Equals(0)) {
						return;
					}

					// Setting Checked goes through the menu item's CheckedChanged handler. That
					// handler applies simple display to all three lists and re-lays them out.
					this.toolStripExtraMenuItemChangeIsSimpleListModeInfo.Checked = (e.Delta > 0);
				} else {
					// One standard notch is 120, so a delta of -240 gives dx = -2 and moves the
					// scroll value down by two steps of the configured MouseWheelScrollValue.
					// Deltas smaller than a full notch divide to 0 and scroll nothing.
					int dx = e.Delta / 120;

					// Shiftキーが押されていたら何もしない
					if (isShiftKey == true) {
					} else {
						// ホイールの回転量に応じてスクロールする
						if (dx.Equals(0) == false) {
							// スクロールバーのY位置を取得
							int num = this.vScrollBar2.Value + BusinessCommonResource.Setting.MouseWheelScrollValue * -dx;

							// 位置が 0 より小さい場合は 0 にする
							if (num < 0) {
								// The value is clamped to [0, Maximum + 1 - LargeChange], which is
								// the highest value at which a full page still fits. Without the
								// upper clamp, the last page could scroll past the end of the
								// content.
								num = 0;
							}
							// 位置が一番下端より大きい場合は一番下端にする
							if (num > ((1 + this.vScrollBar2.Maximum) - this.vScrollBar2.LargeChange)) {
								num = ((1 + this.vScrollBar2.Maximum) - this.vScrollBar2.LargeChange);
							}
							// スクロールバーのY位置を設定
							this.vScrollBar2.Value = num;
						}
					}
				}
			} else {
				// 画像表示エリア外
			}
		}

		/// <summary>
		/// 指定した図形が画面中央になるようスクロールする
		/// </summary>
		/// <param name="target">対象の図形</param>
		private void SetCenterScreen(IGraphicsBase target) {

			// Only shapes in the list currently shown can be centred. Any other target leaves the
			// scroll position unchanged.
			if (!_extraNode.ChildItems.Contains(target)) {
				return;
			}

			// The target's centre of gravity becomes the point to bring to the middle of the view.
			Point pt = GraphicsUtil.GetCenterOfGravityRectangle(target.Bounds);

			this.SetCenterScreen(pt);
		}

		/// <summary>
		/// 指定した座標が画面中央になるようスクロールする
		/// </summary>
		/// <param name="pt">canvas上の座標</param>
		private void SetCenterScreen(Point pt) {

            // The coefficient here is built with its arguments in the opposite order from
            // GetPointOnCanvas, mapping list coordinates back toward screen distances.
            int cw_ch = 100;

			TwoDimensionCoefficient decRate = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100f, 100f), new SizeF(cw_ch, cw_ch));

			// Subtracting half the client size puts the point at the view's centre rather than its
			// top edge. For example, a point at list y=800 in a 445-pixel view asks for scroll
			// value 800 - 222 = 578 when the coefficient leaves values unchanged.
			int x = (int)(pt.X * decRate.X) - this.pctExtra.ClientSize.Width / 2;
			int y = (int)(pt.Y * decRate.Y) - this.pctExtra.ClientSize.Height / 2;

			if (x < 0) {
				x = 0;
			}
			if (y < 0) {
				y = 0;
			}
			// Only y reaches the scroll bar. It is clamped to the last full page, so targets near
			// the end stop with the final page in view.
			if (y > (1 + this.vScrollBar2.Maximum) - this.vScrollBar2.LargeChange) {
				y = (1 + this.vScrollBar2.Maximum) - this.vScrollBar2.LargeChange;
			}

			// スクロールバーのY位置を設定
			this.vScrollBar2.Value = y;
		}

		/// <summary>
		/// リサイズ終了時に座標を再計算する
		/// </summary> <param name="sender">イベント発生源</param>
		/// <param name="e">イベント</param>
		private void GraphicsExtraView_ResizeEnd(object sender, EventArgs e) {

			// Items are sized to the picture box width, so a width change only takes effect after
			// this re-layout. The next paint then recomputes the scroll range from the new
			// heights.
			this.CalcPositionOfExtraNodeList(_extraNode);
		}

		private void LoupeViewRefresh() {
		}

	#endregion イベントハンドラ *************************************************

	#region メソッド ******************************************************

		/// <summary>
		/// Stacks the node's children in one column 3 pixels from the left, starting at y=2, with 3
		/// pixels between items. Each item takes the picture box width minus 6. For a 196-wide box,
		/// items are 190 wide. Children that are not BusinessGraphicsInfo are neither moved nor
		/// counted.
		/// </summary>
		private void CalcPositionOfExtraNodeList(IIncludeChildGraphics node) {

			int xy = 3;
			int w = pctExtra.Width - xy * 2;

			Point nextPosition = new Point(xy, 2);

			foreach (IGraphicsBase graphicsBase in node.ChildItems) {

				BusinessGraphicsInfo graphics = graphicsBase as BusinessGraphicsInfo;

				if (graphics != null) {
					graphics.Width = w;
					// In full display, the height is derived from the width by
					// BusinessEnvironment.GetGoldRateHeight and rounded up. In simple display the
					// item keeps whatever height it already has.
					if (!graphics.IsSimpleDisplay) {
						graphics.Height = (int)Math.Ceiling(BusinessEnvironment.GetGoldRateHeight(w));
					}
					graphics.MoveTo(nextPosition);
					// The next item starts below this one's drawn bounds rather than its Height.
					// Anything drawn beyond Height therefore still pushes later items down.
					nextPosition.Offset(0, graphics.BoundsBeDrawnOn.Height + xy);
				}
			}
		}

		/// <summary>
		/// Rebuilds every list from the shared sources. Callers use this after the underlying data
		/// has changed while the window stayed open.
		/// </summary>
		public void Initialize() {
			
			// 窓表示時の初期処理
			this.RefreshAllNode();
		}

		/// <summary>
		/// Rebuilds all three lists in a fixed order. Only the one on screen is repainted by the
		/// individual Refresh methods.
		/// </summary>
		public void RefreshAllNode() {

			// コピーリストを更新する
			this.RefreshCopyNode();
			// ブックマークリストを更新する
			this.RefreshBookMarkNode();

			// 検索結果リストを更新する
			this.RefreshKeywordResultNode();
		}

		/// <summary>
		/// Rebuilds the copy list from BusinessCommonResource.CopyGraphicsList. The old wrappers
		/// are discarded, and a new wrapper is created for each entry with the stored parent node.
		/// This list is never grouped by soul, whatever the toggle says.
		/// </summary>
		public void RefreshCopyNode() {

			// 表示リスト
			GraphicsExtraListType listType = (GraphicsExtraListType)this.cmbExtraListType.SelectedValue;

			// SoulNoでは集約したStyleでの表示
			bool isGroupBySoul = this.toolStripExtraMenuItemIsGroupBySoul.Checked;

			// 簡易モード
			bool listModeIsSimple = this.toolStripExtraMenuItemChangeIsSimpleListModeInfo.Checked;

			// 子ノードを全て削除
			this._extraCopyGraphicsNode.ChildItems.Clear();

			// コピーリストの情報作成
			foreach(CopyGraphics configMapCode in BusinessCommonResource.CopyGraphicsList) {
				// The wrapper is created with the copy node as its container and a zero rectangle.
				// Its real position and size come from CalcPositionOfExtraNodeList after the loop.
				BusinessCopyGraphicsInfo cpInfo =
					new BusinessCopyGraphicsInfo(
						_extraCopyGraphicsNode, new Point(0, 0), 0, 0, configMapCode.Graphics, configMapCode.ParentNode);
				// The priority is read from the node's current child count, so numbers rise in
				// build order. The visible label repeats it, for example "(3) ".
				cpInfo.Priority = this._extraCopyGraphicsNode.ChildItems.Count;
				cpInfo.OrderNumber = "(" + cpInfo.Priority + ") ";
				cpInfo.IDColor = Color.Black;
				cpInfo.DisplayParentNodeID = true;
				cpInfo.IsSimpleDisplay = listModeIsSimple;
				cpInfo.IsGroupBySoul = false;
				// 関連付け
				HookGraphicsInfoEvents(cpInfo);
			}

			// 座標を再計算
			this.CalcPositionOfExtraNodeList(_extraCopyGraphicsNode);

			// 現在の表示が対象なら描写内容を更新して再描写する
			if (listType == GraphicsExtraListType.CopyGraphicsList) {
				// Resets the scroll range to a single page. SetValueOfExtraScrollBar, called at
				// the end of the paint requested here, widens it again if the new content is
				// taller.
				vScrollBar2.Maximum = pctExtra.ClientSize.Height - 1;
				pctExtra.Invalidate();
			}
		}

		/// <summary>
		/// Rebuilds the bookmark list from the shapes flagged Marked under the current root. When
		/// grouping by soul, one entry is made per soul, using its first body. Otherwise one entry
		/// is made per marked shape.
		/// </summary>
		public void RefreshBookMarkNode() {

			// 表示リスト
			GraphicsExtraListType listType = (GraphicsExtraListType)this.cmbExtraListType.SelectedValue;

			// SoulNoでは集約したStyleでの表示
			bool isGroupBySoul = this.toolStripExtraMenuItemIsGroupBySoul.Checked;

			// 簡易モード
			bool listModeIsSimple = this.toolStripExtraMenuItemChangeIsSimpleListModeInfo.Checked;

			// ブックマークの図形リストを取得
			GraphicsBaseList bookMarkList = GraphicsBaseList.MarkedItems(BusinessCommonResource.RootNode);

			// 子ノードを全て削除
			this._extraBookMarkGraphicsNode.ChildItems.Clear();

			// ブックマークリストの情報作成
			if (isGroupBySoul) {
				// The marked shapes are collapsed to their souls, so several marked bodies of one
				// soul produce a single entry.
				SoulOfGraphicsList soulList = new SoulOfGraphicsList(bookMarkList);
				foreach(SoulOfGraphics soul in soulList) {
					// The grouped entry represents the soul by its first body. The parent shown is
					// that body's parent, or null when the body is not a node. The parent ID is
					// not displayed for grouped entries because the soul may have other bodies
					// under other parents.
					IIncludeChildGraphics firstParentNode = soul.FirstBody as IIncludeChildGraphics;
					IIncludeChildGraphics graphicsFirstParent = null;
					if (firstParentNode != null) {
						graphicsFirstParent = firstParentNode.Parent;
					}
					BusinessBookMarkGraphicsInfo bmInfo =
						new BusinessBookMarkGraphicsInfo(
							_extraBookMarkGraphicsNode, new Point(0, 0), 0, 0, soul.FirstBody, graphicsFirstParent);
					bmInfo.Priority = this._extraBookMarkGraphicsNode.ChildItems.Count;
					bmInfo.OrderNumber = "(" + bmInfo.Priority + ") ";
					bmInfo.IDColor = Color.Black;
					bmInfo.DisplayParentNodeID = false;
					bmInfo.IsSimpleDisplay = listModeIsSimple;
					bmInfo.IsGroupBySoul = true;
					// 関連付け
					HookGraphicsInfoEvents(bmInfo);
				}
			} else {
				// Ungrouped, each marked shape gets its own entry, showing its parent's ID.
				foreach(IGraphicsBase graphicsBase in bookMarkList) {
					IIncludeChildGraphics parentNode = graphicsBase as IIncludeChildGraphics;
					IIncludeChildGraphics graphicsParentNode = null;
					if (parentNode != null) {
						graphicsParentNode = parentNode.Parent;
					}
					BusinessBookMarkGraphicsInfo bmInfo =
						new BusinessBookMarkGraphicsInfo(
							_extraBookMarkGraphicsNode, new Point(0, 0), 0, 0, graphicsBase, graphicsParentNode);
					bmInfo.Priority = this._extraBookMarkGraphicsNode.ChildItems.Count;
					bmInfo.OrderNumber = "(" + bmInfo.Priority + ") ";
					bmInfo.IDColor = Color.Black;
					bmInfo.DisplayParentNodeID = true;
					bmInfo.IsSimpleDisplay = listModeIsSimple;
					bmInfo.IsGroupBySoul = false;
					// 関連付け
					HookGraphicsInfoEvents(bmInfo);
				}
			}

			// 座標を再計算
			this.CalcPositionOfExtraNodeList(_extraBookMarkGraphicsNode);

			// 現在の表示が対象なら描写内容を更新して再描写する
			if (listType == GraphicsExtraListType.BookMarkGraphicsList) {
				// Only resets the scroll range and repaints when the bookmark list is the one on
				// screen. A hidden list is rebuilt but not drawn.
				vScrollBar2.Maximum = pctExtra.ClientSize.Height - 1;
				pctExtra.Invalidate();
			}
		}
		
		/// <summary>
		/// Mirrors RefreshBookMarkNode, with BusinessCommonResource.KeywordResultList as the source
		/// instead of the marked shapes.
		/// </summary>
		public void RefreshKeywordResultNode() {

			// 表示リスト
			GraphicsExtraListType listType = (GraphicsExtraListType)this.cmbExtraListType.SelectedValue;

			// SoulNoでは集約したStyleでの表示
			bool isGroupBySoul = this.toolStripExtraMenuItemIsGroupBySoul.Checked;

			// 簡易モード
			bool listModeIsSimple = this.toolStripExtraMenuItemChangeIsSimpleListModeInfo.Checked;

			// 子ノードを全て削除
			this._extraKeywordResultGraphicsNode.ChildItems.Clear();

			// 検索結果リストの情報作成
			if (isGroupBySoul) {
				// The grouped branch builds bookmark-type wrappers. The ungrouped branch below
				// builds keyword-result wrappers.
				SoulOfGraphicsList soulList = new SoulOfGraphicsList(BusinessCommonResource.KeywordResultList);
				foreach(SoulOfGraphics soul in soulList) {
					IIncludeChildGraphics firstParentNode = soul.FirstBody as IIncludeChildGraphics;
					IIncludeChildGraphics graphicsFirstParent = null;
					if (firstParentNode != null) {
						graphicsFirstParent = firstParentNode.Parent;
					}
					BusinessBookMarkGraphicsInfo bmInfo =
						new BusinessBookMarkGraphicsInfo(
							_extraKeywordResultGraphicsNode, new Point(0, 0), 0, 0, soul.FirstBody, graphicsFirstParent);
					bmInfo.Priority = this._extraKeywordResultGraphicsNode.ChildItems.Count;
					bmInfo.OrderNumber = "(" + bmInfo.Priority + ") ";
					bmInfo.IDColor = Color.Black;
					bmInfo.DisplayParentNodeID = false;
					bmInfo.IsSimpleDisplay = listModeIsSimple;
					bmInfo.IsGroupBySoul = true;
					// 関連付け
					HookGraphicsInfoEvents(bmInfo);
				}
			} else {
				// Ungrouped, each search hit is listed separately, in the order KeywordResultList
				// holds them.
				foreach(IGraphicsBase graphicsBase in BusinessCommonResource.KeywordResultList) {
					IIncludeChildGraphics parentNode = graphicsBase as IIncludeChildGraphics;
					IIncludeChildGraphics graphicsParentNode = null;
					if (parentNode != null) {
						graphicsParentNode = parentNode.Parent;
					}
					BusinessKeywordResultGraphicsInfo krInfo =
						new BusinessKeywordResultGraphicsInfo(
							_extraKeywordResultGraphicsNode, new Point(0, 0), 0, 0, graphicsBase, graphicsParentNode);
					krInfo.Priority = this._extraKeywordResultGraphicsNode.ChildItems.Count;
					krInfo.OrderNumber = "(" + krInfo.Priority + ") ";
					krInfo.IDColor = Color.Black;
					krInfo.DisplayParentNodeID = true;
					krInfo.IsSimpleDisplay = listModeIsSimple;
					krInfo.IsGroupBySoul = false;
					// 関連付け
					HookGraphicsInfoEvents(krInfo);
				}
			}

			// 座標を再計算
			this.CalcPositionOfExtraNodeList(_extraKeywordResultGraphicsNode);

			// 現在の表示が対象なら描写内容を更新して再描写する
			if (listType == GraphicsExtraListType.KeywordResultGraphicsList) {
				vScrollBar2.Maximum = pctExtra.ClientSize.Height - 1;
				pctExtra.Invalidate();
			}
		}

		/// <summary>
		/// Style editing is handed to the application controller, which opens its editor for the
		/// given shapes.
		/// </summary>
		public void OpenEditStyleForm(GraphicsBaseList list) {
			BusinessController.Controller.OpenEditStyleView(list);
		}

		public void OpenEditSoulMateForm(SoulOfGraphics soul) {
			BusinessController.Controller.OpenEditSoulMateView(soul);

		}

		/// <summary>
		/// Removes the handlers before adding them, because taking away a delegate that was never
		/// added has no effect in C#. Calling this twice for one wrapper therefore still leaves a
		/// single subscription per event, and each action runs once per click.
		/// </summary>
		private void HookGraphicsInfoEvents(BusinessGraphicsInfo businessGraphicsInfo, bool addHandler) {

			if (addHandler) {
				// 複数回、関連付けしないように解除
				HookGraphicsInfoEvents(businessGraphicsInfo, false);
				// The same handler method is used on every wrapper; handlers read `sender` to find
				// out which entry raised the event.
				businessGraphicsInfo.OnRefresh += new GraphicsRefreshCanvasEventHandler(businessGraphicsInfo_OnRefresh);
				businessGraphicsInfo.OnChangeMouseCursor += new GraphicsChangeMouseCursorEventHandler(businessGraphicsInfo_OnChangeMouseCursor);
				businessGraphicsInfo.OnDoubleClicked += new GraphicsDoubleClickedEventHandler(businessGraphicsInfo_OnDoubleClicked);
				businessGraphicsInfo.OnSelected += new GraphicsSelectedEventHandler(businessGraphicsInfo_OnSelected);

				// 拡張機能
				businessGraphicsInfo.OnCopy += new GraphicsDoCopyEventHandler(businessGraphicsInfo_OnCopy);
				businessGraphicsInfo.OnCopyAdd += new GraphicsDoCopyAddEventHandler(businessGraphicsInfo_OnCopyAdd);
				businessGraphicsInfo.OnEditAttribute += new GraphicsEditAttributeEventHandler(businessGraphicsInfo_OnEditAttribute);
				businessGraphicsInfo.OnEditProperty += new GraphicsEditPropertyEventHandler(businessGraphicsInfo_OnEditProperty);
				businessGraphicsInfo.OnDoDelete += new GraphicsDoDeleteEventHandler(businessGraphicsInfo_OnDoDelete);
				businessGraphicsInfo.OnDoAddSoulMate += new GraphicsDoAddSoulMateEventHandler(businessGraphicsInfo_OnDoAddSoulMate);
				businessGraphicsInfo.OnDoEditSoulMate += new GraphicsDoEditSoulMateEventHandler(businessGraphicsInfo_OnDoEditSoulMate);
				businessGraphicsInfo.OnBodyList += new GraphicsBodyListEventHandler(businessGraphicsInfo_OnBodyList);
				businessGraphicsInfo.OnBodyListOpenInNewWindow += new GraphicsBodyListOpenInNewWindowEventHandler(businessGraphicsInfo_OnBodyListOpenInNewWindow);
			} else {
				businessGraphicsInfo.OnRefresh -= new GraphicsRefreshCanvasEventHandler(businessGraphicsInfo_OnRefresh);
				businessGraphicsInfo.OnChangeMouseCursor -= new GraphicsChangeMouseCursorEventHandler(businessGraphicsInfo_OnChangeMouseCursor);
				businessGraphicsInfo.OnDoubleClicked -= new GraphicsDoubleClickedEventHandler(businessGraphicsInfo_OnDoubleClicked);
				businessGraphicsInfo.OnSelected -= new GraphicsSelectedEventHandler(businessGraphicsInfo_OnSelected);

				// 拡張機能
				businessGraphicsInfo.OnCopy -= new GraphicsDoCopyEventHandler(businessGraphicsInfo_OnCopy);
				businessGraphicsInfo.OnCopyAdd -= new GraphicsDoCopyAddEventHandler(businessGraphicsInfo_OnCopyAdd);
				businessGraphicsInfo.OnEditAttribute -= new GraphicsEditAttributeEventHandler(businessGraphicsInfo_OnEditAttribute);
				businessGraphicsInfo.OnEditProperty -= new GraphicsEditPropertyEventHandler(businessGraphicsInfo_OnEditProperty);
				businessGraphicsInfo.OnDoDelete -= new GraphicsDoDeleteEventHandler(businessGraphicsInfo_OnDoDelete);
				businessGraphicsInfo.OnDoAddSoulMate -= new GraphicsDoAddSoulMateEventHandler(businessGraphicsInfo_OnDoAddSoulMate);
				businessGraphicsInfo.OnDoEditSoulMate -= new GraphicsDoEditSoulMateEventHandler(businessGraphicsInfo_OnDoEditSoulMate);
				businessGraphicsInfo.OnBodyList -= new GraphicsBodyListEventHandler(businessGraphicsInfo_OnBodyList);
				businessGraphicsInfo.OnBodyListOpenInNewWindow -= new GraphicsBodyListOpenInNewWindowEventHandler(businessGraphicsInfo_OnBodyListOpenInNewWindow);
			}
		}
		/// <summary>
		/// Shorthand overloads that always subscribe, for a single wrapper or for a whole list.
		/// </summary>
		private void HookGraphicsInfoEvents(BusinessGraphicsInfo graphics) {
			HookGraphicsInfoEvents(graphics, true);
		}
		private void HookGraphicsInfoEvents(BusinessGraphicsInfoList list, bool addHandler) {
			foreach (BusinessGraphicsInfo graphics in list) {
				this.HookGraphicsInfoEvents(graphics, addHandler);
			}
		}
		private void HookGraphicsInfoEvents(BusinessGraphicsInfoList list) {
			this.HookGraphicsInfoEvents(list, true);
		}

		/// <summary>
		/// Items ask for a redraw through this event; the whole picture box is invalidated.
		/// </summary>
		private void businessGraphicsInfo_OnRefresh(object sender, EventArgs e) {

			pctExtra.Invalidate();
		}

		private void businessGraphicsInfo_OnChangeMouseCursor(IGraphicsBase sender, Cursor cursor) {

			this.pctExtra.Cursor = cursor;
		}

		/// <summary>
		/// Opens the shape behind an entry in the main view. The shape must exist, must be a node,
		/// and must have a parent; otherwise nothing happens.
		/// </summary>
		private void businessGraphicsInfo_OnDoubleClicked(IGraphicsBase sender, MouseEventArgs e) {

			BusinessGraphicsInfo senderInfo = sender as BusinessGraphicsInfo;

			IIncludeChildGraphics senderBaseNode = senderInfo.BaseGraphics as IIncludeChildGraphics;

			if (senderInfo.BaseGraphics == null) {
				return;
			}
			if (senderBaseNode == null) {
				return;
			}
			if (senderBaseNode.Parent == null) {
				return;
			}

			// The wait cursor is reset in the finally block, so an exception from a subscriber
			// still restores the default cursor.
			this.Cursor = Cursors.WaitCursor;
			try {

				IGraphicsBase senderParentBase = senderInfo.BaseGraphics;
				// The wrapper's stored parent is preferred, since copy entries remember where a
				// shape was taken from. The shape's own parent is used when none was stored.
				IIncludeChildGraphics senderParentNode = senderInfo.ParentNode;
				if (senderParentNode == null) {
					senderParentNode = senderBaseNode.Parent;
				}
			
				// Subscribers receive the parent node, the shape and a true flag. With no
				// subscriber attached, the double-click only repaints.
				if (OnCurrentNodeChanged != null) {
					OnCurrentNodeChanged(this, new CurrentNodeChangedEventArgs(
						senderParentNode,
						senderParentBase,
						true));
				}

				this.pctExtra.Invalidate();
			} finally {
				// Runs even when a subscriber throws, so the form is not left with the wait
				// cursor.
				this.Cursor = Cursors.Default;
			}
		}

		private void businessGraphicsInfo_OnSelected(IGraphicsBase sender, EventArgs e) {
		}

		/// <summary>
		/// Replaces the whole copy list with the entry's bodies, passing ListAddMethod.ReplaceAll.
		/// OnCopyAdd below differs only in passing Add.
		/// </summary>
		private void businessGraphicsInfo_OnCopy(IGraphicsBase sender, EventArgs e) {

			BusinessGraphicsInfo graphics = sender as BusinessGraphicsInfo;
			if (graphics == null) {
				return;
			}

			// Every body of the entry goes in, each paired with its parent when it is a node and
			// with null otherwise. An entry with an empty BodyList replaces the copy list with an
			// empty list.
			CopyGraphicsList ctList = new CopyGraphicsList();
			foreach (IGraphicsBase body in graphics.BodyList) {
				IIncludeChildGraphics parent = body as IIncludeChildGraphics;
				if (parent != null) {
					ctList.Add(new CopyGraphics(body, parent.Parent));
				} else {
					ctList.Add(new CopyGraphics(body, null));
				}
			}
			BusinessCommonResource.CopyGraphics(ctList, BusinessCommonResource.ListAddMethod.ReplaceAll);
		}

		private void businessGraphicsInfo_OnCopyAdd(IGraphicsBase sender, EventArgs e) {

			BusinessGraphicsInfo graphics = sender as BusinessGraphicsInfo;
			if (graphics == null) {
				return;
			}

			CopyGraphicsList ctList = new CopyGraphicsList();
			foreach (IGraphicsBase body in graphics.BodyList) {
				IIncludeChildGraphics parent = body as IIncludeChildGraphics;
				if (parent != null) {
					ctList.Add(new CopyGraphics(body, parent.Parent));
				} else {
					ctList.Add(new CopyGraphics(body, null));
				}
			}
			// Add appends to the existing copy list instead of replacing it.
			BusinessCommonResource.CopyGraphics(ctList, BusinessCommonResource.ListAddMethod.Add);
		}

		/// <summary>
		/// 属性値の編集
		/// </summary> <param name="sender">イベント発生源</param>
		/// <param name="e">イベント</param>
		private void businessGraphicsInfo_OnEditAttribute(IGraphicsBase sender, EventArgs e) {

			BusinessGraphicsInfo graphics = sender as BusinessGraphicsInfo;

			if (graphics == null) {
				return;
			}
			// Opens the attribute editor as a modal dialog for the wrapped shape's soul and
			// attributes. The `using` block disposes the dialog once it closes.
			using (GraphicsEditAttribute view = new GraphicsEditAttribute(graphics.BaseGraphics.Soul, graphics.BaseGraphics.Attributes, false)) {
				// 属性値の編集窓用要求を出す
				view.ShowDialog(this);
			}
		}

		/// <summary>
		/// An entry with no underlying shape is ignored. Otherwise all bodies of the entry are sent
		/// to the style editor together.
		/// </summary>
		private void businessGraphicsInfo_OnEditProperty(IGraphicsBase sender, EventArgs e) {

			BusinessGraphicsInfo graphics = sender as BusinessGraphicsInfo;
			if ((graphics == null) || (graphics.BaseGraphics == null)) {
				return;
			}

			// 書式編集対象
			GraphicsBaseList list = graphics.BodyList;
			this.OpenEditStyleForm(list);
		}

		/// <summary>
		/// Removes a single entry from the list currently shown. The removal goes to the source
		/// (copy list, Marked flag or search list), and the view is then rebuilt from that source.
		/// </summary>
		private void businessGraphicsInfo_OnDoDelete(IGraphicsBase sender, EventArgs e) {
			BusinessGraphicsInfo info = sender as BusinessGraphicsInfo;
			if (info == null) {
				return;
			}

			// 現在表示するリスト
			GraphicsExtraListType listType = (GraphicsExtraListType)this.cmbExtraListType.SelectedValue;

			// ソウルで集約して表示しているかどうか
			bool isGroupBySoul = this.toolStripExtraMenuItemIsGroupBySoul.Checked;

			// 依存するリストを除外する
			switch (listType) {
				// The copy and search cases match on Equals against the underlying shape; grouped
				// search entries match on its soul. The bookmark case clears the shape's mark and
				// rebuilds the list from the marks.
				case GraphicsExtraListType.CopyGraphicsList:
					// コピーリスト対象から除外する
					BusinessCommonResource.CopyGraphicsList.RemoveAll(
						delegate(CopyGraphics target) {
							// An entry without a shape matches nothing, so the copy list stays
							// unchanged in that case.
							return
								(info.BaseGraphics != null) ?
								target.Graphics.Equals(info.BaseGraphics) :
								false;
						}
					);
					this.RefreshCopyNode();
					break;
				case GraphicsExtraListType.BookMarkGraphicsList:
					// ブックマークリスト対象から除外する
					info.BaseGraphics.Marked = false;
					// Rebuilding is what drops the entry: the bookmark list is regenerated from
					// the Marked flags.
					this.RefreshBookMarkNode();
					break;
				case GraphicsExtraListType.KeywordResultGraphicsList:
					// 検索結果対象から除外する
					BusinessCommonResource.KeywordResultList.RemoveAll(
						delegate(IGraphicsBase target) {
							// When grouped, every result sharing the entry's soul is removed. For
							// example, a soul with three hits in the list loses all three to one
							// delete.
							return
								isGroupBySoul ?
								target.Soul.Equals(info.BaseGraphics.Soul) :
								target.Equals(info.BaseGraphics);
						}
					);
					this.RefreshKeywordResultNode();
					break;
				default:
					break;
			}

			// The Refresh methods repaint only when their list is visible. This repaint covers the
			// end of the handler whatever branch ran.
			this.pctExtra.Invalidate();
		}

		/// <summary>
		/// SoulMateを登録 / インポート
		/// </summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">イベント</param>
		private void businessGraphicsInfo_OnDoAddSoulMate(IGraphicsBase sender, EventArgs e) {

			// Collects search criteria in a modal dialog, searches the children of the root node,
			// and offers the matching souls as SoulMates of the entry's soul.
			BusinessGraphicsInfo info = sender as BusinessGraphicsInfo;
			if (info == null) {
				return;
			}

			// ソウルメイトの編集窓用検索を行う

			// 検索条件を取得して画面を終了する
			BusinessKeywordSearchSettings keywordSearchProperty = new BusinessKeywordSearchSettings();
			// `keywordSearchProperty` is filled by the dialog and read after it closes. Cancelling
			// or closing with anything but OK ends the handler with nothing searched.
			using (GraphicsKeywordSearchSettingsView subForm = new GraphicsKeywordSearchSettingsView(
				keywordSearchProperty, "SoulMateの条件を指定")) {
				if (subForm.ShowDialog(this) != DialogResult.OK) {
					return;
				}
			}

			// 検索を行う(対象はソウルメイトの編集窓用なので、include, exclude)
			GraphicsBaseList seachResultLlist = GraphicsBaseList.KeywordSearch(
				GraphicsBaseList.KeywordSearchMethodType.ChildItems,
				BusinessCommonResource.RootNode as IGraphicsBase,
				keywordSearchProperty
			);
			// Hits are reduced to distinct souls before offering them.
			SoulOfGraphicsList seachResultSoulLlist = new SoulOfGraphicsList(seachResultLlist);
			// The entry's own soul is taken out, so a soul is never offered as its own SoulMate.
			seachResultSoulLlist.RemoveAll(delegate(SoulOfGraphics target) {
					return
						target.Equals(info.BaseGraphics.Soul);
				}
			);
			// When every hit belonged to the entry's own soul, or nothing matched, the SoulMate
			// dialog is not opened at all.
			if (seachResultSoulLlist.Count.Equals(0)) {
				// 検索結果が存在しないので、ソウルメイトの編集窓用を開くことなく終了する
				return;
			}

			// ソウルメイトの編集窓用を開く
			using (GraphicsSoulLinkSettings subForm = new GraphicsSoulLinkSettings(
				GraphicsSoulLinkSettings.ScreenModeType.SoulMate,
				info.BaseGraphics.Soul,
				seachResultSoulLlist
			)) {
				subForm.ShowDialog(this);
			}
			this.pctExtra.Invalidate();
		}

		/// <summary>
		/// Hands the sender's soul to the controller's SoulMate editor.
		/// </summary>
		private void businessGraphicsInfo_OnDoEditSoulMate(IGraphicsBase sender, EventArgs e) {

			this.OpenEditSoulMateForm(sender.Soul);
		}

		/// <summary>
		/// Opens a list window holding every body of the sender's soul.
		/// </summary>
		private void businessGraphicsInfo_OnBodyList(IGraphicsBase sender, EventArgs e) {

			BusinessGraphicsInfo graphics = sender as BusinessGraphicsInfo;
			if (graphics == null) {
				return;
			}
			GraphicsBaseList list = new GraphicsBaseList();
			list.AddRange(sender.Soul.BodyList);
			// An empty soul ID shows as "N/A" in the title.
			string ID = string.IsNullOrEmpty(sender.Soul.ID) ? "N/A" : sender.Soul.ID;
			// Example: a soul with ID "S1" and three bodies gives the title "'S1' のBody一覧(3)".
			string title = "'" + ID + "' のBody一覧(" + list.Count + ")";
			BusinessController.Controller.OpenGraphicsExtractListView(list, title);
		}

		/// <summary>
		/// Opens one floating normal view per body of the sender's soul that has a parent node.
		/// Each view shows the parent and is centred on that body's centre of gravity. A soul with
		/// four bodies under parents opens four windows.
		/// </summary>
		private void businessGraphicsInfo_OnBodyListOpenInNewWindow(IGraphicsBase sender, EventArgs e) {

			GraphicsBaseList list = new GraphicsBaseList();
			list.AddRange(sender.Soul.BodyList);
			// The bodies are selected before the views open.
			list.DoSelect();

			// Bodies that are not nodes, or have no parent, are skipped, so no window opens for
			// them.
			foreach (IGraphicsBase graphicsBase in list) {
				IIncludeChildGraphics itemBaseNode = graphicsBase as IIncludeChildGraphics;
				if (itemBaseNode != null) {
					IIncludeChildGraphics parentNode = itemBaseNode.Parent;
					if (parentNode != null) {
						GraphicsNormalView floatingView = BusinessController.Controller.OpenView();
						floatingView.Initialize(
							GraphicsNormalView.ViewStyleType.Normal,
							parentNode,
							null,
							null,
							new NodeHistoryList(parentNode),
							false,
							false,
							100f,
							0, 0, 0,
							false,
							BusinessCommonResource.Setting.OverlookBodyParentDrawDepthCount,
							BusinessCommonResource.Setting.OverlookBodyChildDrawDepthCount,
							BusinessCommonResource.Setting.OverlookSoulChildDrawDepthCount,
							false,
							false,
							null,
							graphicsBase.CenterOfGravity.XY);
					}
				}
			}
		}

		/// <summary>
		/// A scroll change only requires a repaint, because Paint reads the current scroll value
		/// into its transform and its visible rectangle.
		/// </summary>
		private void hScrollBar2_ValueChanged(object sender, EventArgs e) {
			pctExtra.Invalidate();
		}
		private void vScrollBar2_ValueChanged(object sender, EventArgs e) {
			pctExtra.Invalidate();
		}

		/// <summary>
		/// Fits the vertical scroll range to the drawn size of the current list and clamps Value
		/// into it. Paint calls it after drawing.
		/// </summary>
		private void SetValueOfExtraScrollBar() {

            int cw_ch = 100;
			int max = this.vScrollBar2.Maximum;

			// SizeBeDrawnOn is the extent of the drawn children; an empty list gives 0x0.
			Size sizeCanvas = _extraNode.ChildItems.SizeBeDrawnOn;

			// canvasを正方形で表したサイズ　デフォルト100
			TwoDimensionCoefficient decRate = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100f, 100f), new SizeF(cw_ch, cw_ch));

			sizeCanvas.Width = (int)(sizeCanvas.Width * decRate.X);
			sizeCanvas.Height = (int)(sizeCanvas.Height * decRate.Y);

			// 描画サイズが無い場合は、表示領域の高さを最大値にする
			if (sizeCanvas.Width.Equals(0)) {
				// With nothing drawn, the range shrinks to a single page, which makes scrolling
				// impossible.
				if (sizeCanvas.Height.Equals(0)) {
					max = this.pctExtra.ClientSize.Height - 1;
				}
			}

			// スクロールバーのタテ位置が、ノード最大値を超えているかどうかチェック
			// 【補足】タテスクロールバー用
			if (sizeCanvas.Height > 0) {
				// Content taller than the view extends the range to the content height plus
				// CanvasMargin. For a 1000-high list, Maximum becomes 999 + CanvasMargin, and
				// Value can reach 1000 + CanvasMargin - 445 in a 445-high view. This branch only
				// raises Maximum; it never lowers it.
				if (sizeCanvas.Height > pctExtra.ClientSize.Height) {
					if (sizeCanvas.Height - 1 + BusinessCommonResource.Setting.CanvasMargin > max) {
						max = sizeCanvas.Height - 1 + BusinessCommonResource.Setting.CanvasMargin;
					}
				} else {
					// Content that fits resets the range to a single page, so Value can only be 0.
					max = this.pctExtra.ClientSize.Height - 1;
				}
			}

			// スクロールバーの最大値を設定
			this.vScrollBar2.Maximum = max;
			this.vScrollBar2.LargeChange = pctExtra.ClientSize.Height;

			// スクロールバーのタテ位置が、ノード最大値を超えているかどうかチェック
			if (this.vScrollBar2.Value > (1 + this.vScrollBar2.Maximum) - this.vScrollBar2.LargeChange) {
				this.vScrollBar2.Value = (1 + this.vScrollBar2.Maximum) - this.vScrollBar2.LargeChange;
			}
		}

		/// <summary>
		/// Draws the visible part of the current list into an off-screen bitmap the size of the
		/// picture box, then copies it to the screen in one step. Afterwards it updates the scroll
		/// range from what was drawn.
		/// </summary>
		private void pctExtra_Paint(object sender, PaintEventArgs e) {

            int cw_ch = 100; // canvasを正方形で表したサイズ　デフォルト100

			// 描画結果を保管するビットマップの準備
			Size graphicsSize = this.pctExtra.ClientSize;
			// A zero-size client area (for example a minimized window) makes the Bitmap
			// constructor throw.
			using (Bitmap bitmap = new Bitmap(graphicsSize.Width, pctExtra.ClientSize.Height)) {

				// ピクチャーボックスに表示されていないところはレンダリングしないで
				// あらかじめビットマップに描画しておく
				using (Graphics bitmapGraphics = Graphics.FromImage(bitmap)) {

					GraphicsUtil.SetQualityModeMiddle(bitmapGraphics);

					// 変換行列を初期化
					bitmapGraphics.ResetTransform();

					// 変換行列を作る
					// （倍率、移動）
					bitmapGraphics.ScaleTransform(cw_ch / 100f, cw_ch / 100f, MatrixOrder.Append);
					// The scale is applied first and the scroll translation appended after it.
					// List coordinates are therefore scaled by `cw_ch`/100 (1.0 at the default),
					// and the result is shifted up by the scroll value, so list y = Value lands at
					// the top of the bitmap.
					bitmapGraphics.TranslateTransform(0f, -vScrollBar2.Value, MatrixOrder.Append);

					// 表示領域の矩形を求める
					TwoDimensionCoefficient decRate = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100, 100), new SizeF(cw_ch, cw_ch));

					// The visible area expressed in list coordinates. With Value 300 in a 196x445
					// view and a unit coefficient, it is (0, 300, 196, 445).
					Rectangle pictureBoxRectangle = new Rectangle();
					pictureBoxRectangle.Location = new Point(
						(int)(0 / decRate.X),
						(int)(vScrollBar2.Value / decRate.Y)
					);
					pictureBoxRectangle.Width = (int)(pctExtra.ClientSize.Width / decRate.X);
					pictureBoxRectangle.Height = (int)(this.pctExtra.ClientSize.Height / decRate.Y);

					// 表示領域に触れている図形を描画する
					GraphicsBaseList touchedExtraList = new GraphicsBaseList();

					// Items are visited from low to high priority, so higher-priority items are
					// painted last and appear on top. Only items whose drawn bounds touch the
					// visible area are drawn.
					foreach (KeyValuePair<int, GraphicsBaseList> graphicsRow in _extraNode.ChildItems.SortedByLowPriority()) {

						foreach(IGraphicsBase graphics in graphicsRow.Value) {

							// 表示領域に触れているかどうかを判定する。
							// 触れていれば描画し、触れていなければ何もしない
							if (GraphicsUtil.IsTouchedRectangle(graphics.BoundsBeDrawnOn, pictureBoxRectangle)) {
								graphics.BeDrawnOn(bitmapGraphics);
								// 表示領域に触れているものを追加
								touchedExtraList.Add(graphics);
							}
						}
					}

					// ルーペ表示用ノードに表示中の図形を設定する
					_loupeGraphicsNode.ChildItems = touchedExtraList;

					// ビットマップをピクチャーボックスに表示する
					GraphicsUtil.SetQualityMode(e.Graphics, BusinessCommonResource.Setting);
					// The bitmap has already received the scroll transform, so it is placed at (0,
					// 0) without any offset.
					e.Graphics.DrawImage(bitmap, 0, 0);
				}
			}

			// The range is updated here because SizeBeDrawnOn reflects the layout just drawn. A
			// change to Value inside this call raises ValueChanged, which schedules another paint.
			SetValueOfExtraScrollBar();
		}

		/// <summary>
		/// Turns a press into list coordinates and applies selection rules to the hit item. When a
		/// selection is left under a plain single left press, the press position is recorded for a
		/// possible drag.
		/// </summary>
		private void pctExtra_MouseDown(object sender, MouseEventArgs e) {

			pctExtra.Focus();

			// Any earlier pending drag is cancelled before the new press is evaluated.
			_ddeDragStartPoint = Point.Empty;

			PictureBox pictureBoxView = sender as PictureBox;

			// Items receive coordinates in the list's frame, so the MouseEventArgs passed on are
			// rebuilt from the converted point.
			Point pointViewToCanvas = this.GetPointOnCanvas(pictureBoxView, new Point(e.Location.X, e.Location.Y));

			MouseEventArgs ceMouse = new MouseEventArgs(
				e.Button, e.Clicks, pointViewToCanvas.X, pointViewToCanvas.Y, e.Delta);

			GraphicsBaseList list = _extraNode.ChildItems;

			// `hitGraphics` is the item whose action area is under the cursor, or null when the
			// press is on empty space.
			IGraphicsBase hitGraphics = list.FindItemInActionArea(pointViewToCanvas);

			// "Hover enabled" means the press should go through the normal single-selection path.
			// That is the case when nothing was hit, and also when Ctrl is up, several items are
			// selected and the hit item is not one of them. Clicking outside a group therefore
			// starts a new single selection.
			bool mouseHoverEnabled = (hitGraphics == null);
			bool controlKeyPressed = (BusinessFormBase.GetAsyncKeyState((int)Keys.ControlKey) < 0);
			bool multipleSelectedGraphics = list.SelectedItems().Count > 1;
			// With Ctrl up, several items selected and a click on one of the selected items, the
			// flag stays false. The else branch then leaves the group intact, so it can be dragged
			// or given the multi-selection menu.
			if (!mouseHoverEnabled && !controlKeyPressed) {
				if (multipleSelectedGraphics && !hitGraphics.Selected) {
					mouseHoverEnabled = true;
				}
			}

			// A right press on empty space returns before any selection change. MouseUp then shows
			// the list-type menu.
			if (e.Button == MouseButtons.Right && hitGraphics == null) {
				// 図形のないところで右クリックならば処理をせず通常メニューを表示する
				return;

			}

			//
			// この中の処理で、選択状態を意図的に解除する
			// なぜなら、処理終了後、選択状態にした図形で右メニュー表示などを行いたいから
			//
			if (mouseHoverEnabled ||
				(!controlKeyPressed && !multipleSelectedGraphics)
				) {
				// 画像上にカーソルがありCtrlが押されていないか、Ctrlが押されていても複数選択していない場合
				IGraphicsBase singleAliveGraphics = null;
				// Items are offered the press from high to low priority. The first one that ends
				// up Selected claims it, and every later item is deselected without seeing the
				// event. With overlapping items, the topmost selectable one wins.
				foreach (KeyValuePair<int, GraphicsBaseList> column in list.SortedByHighPriority()) {
					foreach (IGraphicsBase graphics in column.Value) {
						if (singleAliveGraphics == null) {
							graphics.OnMouseDown(ceMouse);
							if (graphics.Selected) {
								// 図形は１つ正常にSelectedしている
								singleAliveGraphics = graphics;
							}
						} else {
							// Deselecting the rest is what keeps this branch at one selected item.
							graphics.Selected = false;
						}
					}
				}
			} else {
				// ポイント上になにもないところで押されていないか、押されていても複数選択している場合など
				if (e.Button == MouseButtons.Left) {
					// Ctrl with a left press toggles only the item under the point. Right presses
					// and Ctrl presses on empty space change nothing here.
					if (controlKeyPressed) {
						// Ctrlが押されていて左クリックならばポイント図形を反転
						IGraphicsBase mouseItem = list.FindItem(pointViewToCanvas);
						if (mouseItem != null) {
							mouseItem.Selected = !mouseItem.Selected;
						}
					}
				}
			}

			// A drag can only start from a state with at least one selected item.
			GraphicsBaseList selectedNodeItems = this._extraNode.ChildItems.SelectedItems();
			if (selectedNodeItems.Count > 0) {
				if (e.Button == MouseButtons.Left) {
					// GetAsyncKeyState must return exactly 0 here, not merely a non-negative
					// value. A press counts as a drag start only when Ctrl is fully up and the
					// press is a single click.
					if (e.Clicks.Equals(1) && BusinessFormBase.GetAsyncKeyState((int)Keys.ControlKey) == 0) {
						// ドラッグの開始条件の座標間隔
						_ddeDragStartPoint = new Point(e.X, e.Y);
					}
				}
			}
		}
		/// <summary>
		/// While a drag start is pending, movement is measured against it; items get no move events
		/// until the drag starts or the button is released. Otherwise each move is forwarded to
		/// every item.
		/// </summary>
		private void pctExtra_MouseMove(object sender, MouseEventArgs e) {

			PictureBox pictureBoxView = sender as PictureBox;

			Point pointViewToCanvas = this.GetPointOnCanvas(pictureBoxView, new Point(e.Location.X, e.Location.Y));

			if (_ddeDragStartPoint != Point.Empty) {

				// A rectangle of SystemInformation.DragSize centred on the press. With a 4x4 drag
				// size and a press at (50,50), it covers x and y from 48 up to but not including
				// 52. Moving to (52,50) is already outside and starts the drag.
				Rectangle dragSize = new Rectangle(
						_ddeDragStartPoint.X - SystemInformation.DragSize.Width / 2,
						_ddeDragStartPoint.Y - SystemInformation.DragSize.Height / 2,
						SystemInformation.DragSize.Width,
						SystemInformation.DragSize.Height);

				// Small jitters inside the rectangle neither start a drag nor reach the items.
				if (!dragSize.Contains(e.X, e.Y)) {

					// The selection at the moment the drag starts is what gets dragged.
					GraphicsBaseList list = _extraNode.ChildItems.SelectedItems();

					//図形のドラッグ時のプロパティ値をリセットする
					foreach (IGraphicsBase graphics in list) {
						IGraphicsDragable dgGraphics = (graphics as IGraphicsDragable);
						if (dgGraphics != null) {
							dgGraphics.EndDragging();
						}
					}
					// Refresh repaints at once, before DoDragDrop blocks, so the items appear in
					// their non-dragging state during the drag.
					this.pctExtra.Refresh();

					// The check box is read here while other handlers read the menu item. The two
					// are kept in step by their CheckedChanged handlers.
					bool isGroupBySoul = this.chkIsGroupBySoul.Checked;
					GraphicsDragAndDropList dropList = new GraphicsDragAndDropList();
					foreach (IGraphicsBase graphics in list) {
						BusinessGraphicsInfo graphicsInfo = graphics as BusinessGraphicsInfo;
						if (graphics != null) {
							if (graphicsInfo.BaseGraphics != null) {
								if (isGroupBySoul) {
									foreach (IGraphicsBase itembase in graphicsInfo.BaseGraphics.Soul.BodyList) {
										IIncludeChildGraphics parent = null;
										IIncludeChildGraphics itemBaseNode = itembase as IIncludeChildGraphics;
										if (itemBaseNode != null) {
											// Grouped drags carry every body of the soul. A body's
											// parent is passed only when it has exactly one
											// parent; a body with several parents goes with a null
											// parent.
											if (itemBaseNode.ParentItems.Count.Equals(1)) {
												parent = itemBaseNode.Parent;
											}
										}
										dropList.Add(new GraphicsDragAndDrop(itembase, parent, BusinessCommonResource.RootNode));
									}
								} else {
									dropList.Add(new GraphicsDragAndDrop(graphicsInfo.BaseGraphics, graphicsInfo.ParentNode, BusinessCommonResource.RootNode));
								}
							}
						}
					}

					// Cleared before the drag: Mono delivers mouse moves during DoDragDrop, and a
					// move seen with the start point still set would start a second drag over the first.
					_ddeDragStartPoint = Point.Empty;
					// Nothing is dragged when no selected entry had an underlying shape. The
					// method returns either way, so this move is not forwarded to the items.
					if (dropList.Count > 0) {
						DoDragDrop(dropList, DragDropEffects.Link);
					}
					return;
				} else {
					// ドラッグ開始範囲内ならば何もしない
					return;
				}
			}

			// The cursor is reset before items see the move; an item under the pointer can set its
			// own through OnChangeMouseCursor.
			pictureBoxView.Cursor = Cursors.Default;
			MouseEventArgs ceMouse = new MouseEventArgs(
				e.Button, e.Clicks, pointViewToCanvas.X, pointViewToCanvas.Y, e.Delta);

			// Moves go to items in low-to-high priority order, the opposite of presses and
			// releases.
			foreach (KeyValuePair<int, GraphicsBaseList> column in _extraNode.ChildItems.SortedByLowPriority()) {
				foreach (IGraphicsBase graphics in column.Value) {
					graphics.OnMouseMove(ceMouse);
				}
			}

			// The loupe refresh runs only for moves with no button held.
			if ((e.Button == MouseButtons.None)) {
				this.LoupeViewRefresh();
			}
		}
		/// <summary>
		/// Ends any pending drag, forwards the release to every item, and on a right release
		/// chooses a context menu.
		/// </summary>
		private void pctExtra_MouseUp(object sender, MouseEventArgs e) {

			// A release always cancels a pending drag, so a press and release without movement
			// never starts one.
			_ddeDragStartPoint = Point.Empty;

			PictureBox pictureBoxView = sender as PictureBox;

			Point pointViewToCanvas = this.GetPointOnCanvas(pictureBoxView, new Point(e.Location.X, e.Location.Y));

			MouseEventArgs ceMouse = new MouseEventArgs(
				e.Button, e.Clicks, pointViewToCanvas.X, pointViewToCanvas.Y, e.Delta);

			// Releases go to items from high to low priority, matching the order used for presses.
			foreach (KeyValuePair<int, GraphicsBaseList> column in _extraNode.ChildItems.SortedByHighPriority()) {
				foreach (IGraphicsBase graphics in column.Value) {
					graphics.OnMouseUp(ceMouse);
				}
			}

			// 右クリック時はメニューを表示する
			if (e.Button == MouseButtons.Right) {
				// メニューの表示をコントロールする
				ControlContextMenu();

				// The hit test runs again after the items have handled the release, using both the
				// action-area test and the plain FindItem test.
				GraphicsBaseList list = _extraNode.ChildItems; 
                IGraphicsBase hitGraphics = list.FindItemInActionArea(pointViewToCanvas);
				IGraphicsBase hitGraphicsShift = list.FindItem(pointViewToCanvas);
				// Only when neither test finds an item does the list-type menu open.
				bool hitNone = ((hitGraphics == null) && (hitGraphicsShift == null));
				// The multi-selection menu needs at least two selected items. A right release on
				// an item while one or none is selected opens no menu here.
				bool selectedSomething = (list.SelectedItems().Count > 1);
				if (hitNone) {
					this.contextMenuStripExtraListType.Show(Cursor.Position);
				} else if (selectedSomething) {
					this.contextMenuGraphcisMultiple.Show(Cursor.Position);
				}
			}
		}

		/// <summary>
		/// 通常メニュー、複数選択メニューの表示をコントロールする
		/// </summary>
		private void ControlContextMenu() {
		}

	#endregion メソッド ***************************************************

	#region IPVCControlableフォームのメソッド ********************************************

		//private
		private void toolStripMenuItemSoulMateEachOther_Click(object sender, EventArgs e) {

			// リストからSoul番号が異なるS要素のみを抜き出したリストを作成
			SoulOfGraphicsList soulListUniq = new SoulOfGraphicsList(_extraNode.ChildItems.SelectedItems());
			GraphicsBaseList soulListAll = _extraNode.ChildItems.SelectedItems();
			// At least two distinct souls are required. Several entries of one soul count as one,
			// so selecting them alone shows the prompt.
			if (soulListUniq.Count < 2) {
				MessageBox.Show("相互SoulMate対象のアイテムを複数選択して下さい", "確認", MessageBoxButtons.OK);
				return;
			}
			// Links every unordered pair of distinct souls once as COOPERATION SoulMates. Four
			// souls make 4*3/2 = 6 AddSoulMate calls.
			for (int i = 0; i < soulListUniq.Count; i++) {
				for (int j = i + 1; j < soulListUniq.Count; j++) {
					soulListUniq[i].AddSoulMate(soulListUniq[j], SoulMateTypes.COOPERATION);
				}
			}
			this.pctExtra.Invalidate();
		}

		//private
		private void toolStripMenuItemRemoveAllSoulMate_Click(object sender, EventArgs e) {

			// The selection is reduced to distinct souls. RemoveAllSoulMate is applied to each
			// one, after an OK/Cancel confirmation.
			SoulOfGraphicsList soulList = new SoulOfGraphicsList(_extraNode.ChildItems.SelectedItems());

			if (soulList.Count.Equals(0)) {
				MessageBox.Show("SoulMateを解除するアイテムを選択して下さい", "確認", MessageBoxButtons.OK);
				return;
			}
			// Only OK proceeds. Cancel or closing the box leaves every SoulMate in place.
			DialogResult result = MessageBox.Show("選択グループのSoulMateを全て解除します", "処理続行の確認", MessageBoxButtons.OKCancel);
			if (result != DialogResult.OK) {
				return;
			}
			foreach (SoulOfGraphics soul in soulList) {
				soul.RemoveAllSoulMate();
			}
			this.pctExtra.Invalidate();
		}

		//private
		private void toolStripMenuItemBookMarkOn_Click(object sender, EventArgs e) {

			// SetMarked is applied to the selected list entries themselves.
			GraphicsBaseList selectedList = _extraNode.ChildItems.SelectedItems();
			
			//現在選択中の図形をブックマークリストに追加。
			selectedList.SetMarked(true);        //ブックマーク追加
		}

		//private
		private void toolStripMenuItemEditProperty_Click(object sender, EventArgs e) {

			// Selected entries are converted to their underlying bodies, so the style editor works
			// on the real shapes, not on the list wrappers.
			BusinessGraphicsInfoList infoList = new BusinessGraphicsInfoList(_extraNode.ChildItems.SelectedItems());

			// 書式編集対象
			GraphicsBaseList list = infoList.BodyList;
			this.OpenEditStyleForm(list);
		}

		//private
		private void toolStripMenuItemEditLinkToList_Click(object sender, EventArgs e) {

			// リンク先編集対象
			BusinessFilerGraphicsBaseList filerList = null;

			// The link editor receives the bodies of every selected entry, wrapped in a
			// BusinessFilerGraphicsBaseList, and runs as a modal dialog.
			BusinessGraphicsInfoList infoList = new BusinessGraphicsInfoList(_extraNode.ChildItems.SelectedItems());
			GraphicsBaseList list = infoList.BodyList;
			filerList = new BusinessFilerGraphicsBaseList(list);
			using (GraphicsEditLinkToList subForm = new GraphicsEditLinkToList()) {
				// リンク編集窓に、編集対象全体のリストを渡す
				subForm.BodyList = filerList;
				// リンク先編集窓を表示する
				subForm.ShowDialog(this);
			}
		}

		/// <summary>
		/// 選択中の図形をコピーする
		/// </summary>
		/// <param name="sender">イベントの送信オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void toolStripMenuItemCopy_Click(object sender, EventArgs e) {
			// Copy replaces the shared copy list; CopyAdd below appends to it. Both go through
			// DoCopySelectedItems.
			this.DoCopySelectedItems(BusinessCommonResource.ListAddMethod.ReplaceAll);
		}

		/// <summary>
		/// 選択中の図形をコピーリストに追加する
		/// </summary> <param name="sender">イベント発生源</param>
		/// <param name="e">イベント</param>
		private void toolStripMenuItemCopyAdd_Click(object sender, EventArgs e) {
			this.DoCopySelectedItems(BusinessCommonResource.ListAddMethod.Add);
		}

		/// <summary>
		/// Builds a copy list from the selected entries and hands it to BusinessCommonResource with
		/// the given add method. When grouping by soul, every body of each selected entry's soul is
		/// included.
		/// </summary>
		private void DoCopySelectedItems(BusinessCommonResource.ListAddMethod copyMethod) {

			// 現在表示するリスト
			GraphicsExtraListType listType = (GraphicsExtraListType)this.cmbExtraListType.SelectedValue;

			// ソウルで集約して表示しているかどうか
			bool isGroupBySoul = this.toolStripExtraMenuItemIsGroupBySoul.Checked;

			// リストの簡易表示
			bool listModeIsSimple = this.toolStripExtraMenuItemChangeIsSimpleListModeInfo.Checked;

			// 選択中の図形リストを取得
			GraphicsBaseList selectedList = _extraNode.ChildItems.SelectedItems();
			// An empty selection returns early. Even with ReplaceAll, the shared copy list is then
			// left untouched instead of being emptied.
			if (selectedList.Count.Equals(0)) {
				return;
			}

			// コピーリスト系の場合、可能なものならば親ノードを取得してリストに登録する
			CopyGraphicsList ctList = new CopyGraphicsList();
			// The foreach casts every selected item to BusinessGraphicsInfo. The list is therefore
			// expected to hold only such wrappers, which is what the Refresh methods put in it.
			foreach (BusinessGraphicsInfo baseGraphics in selectedList) {

				if (baseGraphics.BaseGraphics != null) {

					// The loop does not merge souls. Two selected entries of the same soul each
					// add all of its bodies, so those bodies enter `ctList` twice.
					if (isGroupBySoul) {
						foreach (IGraphicsBase body in baseGraphics.BaseGraphics.Soul.BodyList) {

							IIncludeChildGraphics parent = body as IIncludeChildGraphics;
							if (parent != null) {
								ctList.Add(new CopyGraphics(body, parent.Parent));
							} else {
								ctList.Add(new CopyGraphics(body, null));
							}
						}
					} else {

						// An ungrouped copy takes just the entry's shape, with its parent when the
						// shape is a node.
						IIncludeChildGraphics parent = baseGraphics.BaseGraphics as IIncludeChildGraphics;
						if (parent != null) {
							ctList.Add(new CopyGraphics(baseGraphics.BaseGraphics, parent.Parent));
						} else {
							ctList.Add(new CopyGraphics(baseGraphics.BaseGraphics, null));
						}
					}
				}
			}
			BusinessCommonResource.CopyGraphics(ctList, copyMethod);
		}

		/// <summary>
		/// 選択中の図形リストを対象のリストから除外する
		/// </summary> <param name="sender">イベント発生源</param>
		/// <param name="e">イベント</param>
		private void toolStripMenuItemDelete_Click(object sender, EventArgs e) {

			// 現在表示するリスト
			GraphicsExtraListType listType = (GraphicsExtraListType)this.cmbExtraListType.SelectedValue;

			// ソウルで集約して表示しているかどうか
			bool isGroupBySoul = this.toolStripExtraMenuItemIsGroupBySoul.Checked;

			// 選択中の図形リストを取得
			GraphicsBaseList selectedList = new BusinessGraphicsInfoList(_extraNode.ChildItems.SelectedItems()).BodyList;

			// Removes every selected entry from the list on screen by changing that list's source,
			// then rebuilds the view. With no selected entry nothing is changed.
			if (selectedList.Count.Equals(0)) {
				return;
			}

			// リストから依存する図形リストを除外する
			SoulOfGraphicsList soulList = new SoulOfGraphicsList(selectedList);
			// In the copy and search lists, entries are matched by soul when grouped and by exact
			// shape otherwise. In the bookmark list, the Marked flag is cleared on each selected
			// soul even when the list is not grouped.
			switch (listType) {
				case GraphicsExtraListType.CopyGraphicsList:
					// Grouped removal takes every copy entry whose shape belongs to a selected
					// soul, including bodies not shown as separate entries.
					if (isGroupBySoul) {
						BusinessCommonResource.CopyGraphicsList.RemoveAll(
							delegate(CopyGraphics target) {
								return soulList.Contains(target.Graphics.Soul);
							}
						);
					} else {
						BusinessCommonResource.CopyGraphicsList.RemoveAll(
							delegate(CopyGraphics target) {
								return selectedList.Contains(target.Graphics);
							}
						);
					}
					this.RefreshCopyNode();
					break;
				case GraphicsExtraListType.BookMarkGraphicsList:
					// Unmarking happens on the souls, so the rebuilt bookmark list drops all their
					// bodies at once.
					foreach (SoulOfGraphics soul in soulList) {
						soul.Marked = false;
					}
					this.RefreshBookMarkNode();
					break;
				case GraphicsExtraListType.KeywordResultGraphicsList:
					if (isGroupBySoul) {
						BusinessCommonResource.KeywordResultList.RemoveAll(
							delegate(IGraphicsBase target) {
								return soulList.Contains(target.Soul);
							}
						);
					} else {
						BusinessCommonResource.KeywordResultList.RemoveAll(
							delegate(IGraphicsBase target) {
								return selectedList.Contains(target);
							}
						);
					}
					this.RefreshKeywordResultNode();
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Gives the three list-kind menu items radio behaviour and forwards the choice to the
		/// combo box. The combo box's SelectedValueChanged handler then switches the list shown.
		/// </summary>
		private void toolStripExtraMenuItemExtraListType_CheckedChanged(object sender, EventArgs e) {

			// カレントを保持したイベントの削除を行う
			toolStripExtraMenuItemRequiredCopyListInfo.CheckedChanged -= new EventHandler(toolStripExtraMenuItemExtraListType_CheckedChanged);
			// All three subscriptions are removed first. Without that, the Checked changes made
			// below would re-enter this handler through the other items.
			toolStripExtraMenuItemRequiredBookMarkListInfo.CheckedChanged -= new EventHandler(toolStripExtraMenuItemExtraListType_CheckedChanged);
			toolStripExtraMenuItemRequiredKeywordResultListInfo.CheckedChanged -= new EventHandler(toolStripExtraMenuItemExtraListType_CheckedChanged);

			// The finally block re-subscribes even on the early returns, so the items never stay
			// without a handler.
			try {

				if (sender.Equals(toolStripExtraMenuItemRequiredCopyListInfo)) {
					// Clicking the item that is already checked would uncheck it. It is checked
					// again instead, so exactly one list kind always stays selected.
					if (!toolStripExtraMenuItemRequiredCopyListInfo.Checked) {
						toolStripExtraMenuItemRequiredCopyListInfo.Checked = true;
						return;
					}
					this.toolStripExtraMenuItemRequiredBookMarkListInfo.Checked = false;
					this.toolStripExtraMenuItemRequiredKeywordResultListInfo.Checked = false;
					// Setting SelectedValue triggers cmbExtraListType_SelectedValueChanged, which
					// switches `_extraNode`. Its own setting of this item's Checked causes no
					// recursion while the handlers are detached.
					this.cmbExtraListType.SelectedValue = GraphicsExtraListType.CopyGraphicsList;
				} else if (sender.Equals(toolStripExtraMenuItemRequiredBookMarkListInfo)) {
					if (!toolStripExtraMenuItemRequiredBookMarkListInfo.Checked) {
						toolStripExtraMenuItemRequiredBookMarkListInfo.Checked = true;
						return;
					}
					this.toolStripExtraMenuItemRequiredCopyListInfo.Checked = false;
					this.toolStripExtraMenuItemRequiredKeywordResultListInfo.Checked = false;
					this.cmbExtraListType.SelectedValue = GraphicsExtraListType.BookMarkGraphicsList;
				} else if (sender.Equals(toolStripExtraMenuItemRequiredKeywordResultListInfo)) {
					if (!toolStripExtraMenuItemRequiredKeywordResultListInfo.Checked) {
						toolStripExtraMenuItemRequiredKeywordResultListInfo.Checked = true;
						return;
					}
					this.toolStripExtraMenuItemRequiredCopyListInfo.Checked = false;
					this.toolStripExtraMenuItemRequiredBookMarkListInfo.Checked = false;
					this.cmbExtraListType.SelectedValue = GraphicsExtraListType.KeywordResultGraphicsList;
				}
			} finally {
				// カレントを保持したイベントの登録を行う
				toolStripExtraMenuItemRequiredCopyListInfo.CheckedChanged += new EventHandler(toolStripExtraMenuItemExtraListType_CheckedChanged);
				// Re-subscribed for all three items, matching the three removals at the start.
				toolStripExtraMenuItemRequiredBookMarkListInfo.CheckedChanged += new EventHandler(toolStripExtraMenuItemExtraListType_CheckedChanged);
				toolStripExtraMenuItemRequiredKeywordResultListInfo.CheckedChanged += new EventHandler(toolStripExtraMenuItemExtraListType_CheckedChanged);
			}
		}

		/// <summary>
		/// Only the bookmark list is rebuilt here, and the combo handler enables this menu item
		/// only while that list is shown. The copy and search lists change only through their own
		/// commands.
		/// </summary>
		private void toolStripExtraMenuItemRequiredRefreshInfo_Click(object sender, EventArgs e) {

			GraphicsExtraListType listType = (GraphicsExtraListType)this.cmbExtraListType.SelectedValue;

			switch (listType) {
				case GraphicsExtraListType.CopyGraphicsList:
					break;
				// The bookmark list is rebuilt from the current Marked flags and made current.
				// That picks up marks set elsewhere since the list was last built.
				case GraphicsExtraListType.BookMarkGraphicsList:
					// ブックマークリストを更新する
					RefreshBookMarkNode();

					// ブックマークリストに切り替える
					this._extraNode = this._extraBookMarkGraphicsNode;
					break;
				case GraphicsExtraListType.KeywordResultGraphicsList:
					break;
				default:
					break;
			}

			this.pctExtra.Invalidate();
		}

		private void toolStripExtraMenuItemIsGroupBySoul_CheckedChanged(object sender, EventArgs e) {

			// カレントを保持したイベントの削除を行う
			chkIsGroupBySoul.CheckedChanged -= new EventHandler(chkIsGroupBySoul_CheckedChanged);
			// The check box handler is detached while its state is synced. Otherwise setting the
			// box would run chkIsGroupBySoul_CheckedChanged, which sets this menu item again.
			try {

				GraphicsExtraListType listType = (GraphicsExtraListType)this.cmbExtraListType.SelectedValue;

				// ソウルで集約して表示しているかどうか
				bool isGroupBySoul = this.toolStripExtraMenuItemIsGroupBySoul.Checked;

				// The check box mirrors the menu item; both must agree because drag code reads the
				// check box and the list builders read the menu item.
				this.chkIsGroupBySoul.Checked = isGroupBySoul;

				// ブックマークリストを更新する
				this.RefreshBookMarkNode();
				// 検索結果リストを更新する
				this.RefreshKeywordResultNode();

				// The copy list is not rebuilt because it ignores grouping. Only the two lists
				// that use the toggle are regenerated before this repaint.
				this.pctExtra.Invalidate();
			} finally {
				// カレントを保持したイベントの登録を行う
				chkIsGroupBySoul.CheckedChanged += new EventHandler(chkIsGroupBySoul_CheckedChanged);
			}
		}

		/// <summary>
		/// Applies simple or full display to every entry of all three lists, then re-lays each list
		/// out. The new heights change item positions, so layout must follow the flag change.
		/// </summary>
		private void toolStripExtraMenuItemChangeIsSimpleListModeInfo_CheckedChanged(object sender, EventArgs e) {

			// 簡易モード
			bool isSimple = this.toolStripExtraMenuItemChangeIsSimpleListModeInfo.Checked;

			// コピーリストのノード表示モードを変更して座標を再計算する
			GraphicsBaseList.Items(this._extraCopyGraphicsNode).ForEach(
				delegate(IGraphicsBase target) {
					BusinessGraphicsInfo info = target as BusinessGraphicsInfo;
					if (info != null) {
						info.IsSimpleDisplay = isSimple;
					}
				}
			);
			// Positions depend on each item's height, and the height depends on the flag just set,
			// so the layout is recalculated after each list is updated.
			this.CalcPositionOfExtraNodeList(_extraCopyGraphicsNode);

			// ブックマークリストのノード表示モードを変更して座標を再計算する
			GraphicsBaseList.Items(this._extraBookMarkGraphicsNode).ForEach(
				delegate(IGraphicsBase target) {
					BusinessGraphicsInfo info = target as BusinessGraphicsInfo;
					if (info != null) {
						info.IsSimpleDisplay = isSimple;
					}
				}
			);
			this.CalcPositionOfExtraNodeList(_extraBookMarkGraphicsNode);

			// 検索結果リストのノード表示モードを変更して座標を再計算する
			GraphicsBaseList.Items(this._extraKeywordResultGraphicsNode).ForEach(
				delegate(IGraphicsBase target) {
					BusinessGraphicsInfo info = target as BusinessGraphicsInfo;
					if (info != null) {
						info.IsSimpleDisplay = isSimple;
					}
				}
			);
			this.CalcPositionOfExtraNodeList(_extraKeywordResultGraphicsNode);

			// Refresh repaints synchronously instead of waiting for an invalidate, and the paint
			// recomputes the scroll range for the new heights.
			pctExtra.Refresh();
		}

		/// <summary>
		/// 表示リストの切替
		/// </summary> <param name="sender">イベント発生源</param>
		/// <param name="e">イベント</param>
		private void cmbExtraListType_SelectedValueChanged(object sender, EventArgs e) {

			// Applies the chosen list kind: which menu commands are enabled, the matching radio
			// item, the group toggle's state and colour, and `_extraNode`. Then it repaints at
			// once.
			GraphicsExtraListType listType = (GraphicsExtraListType)this.cmbExtraListType.SelectedValue;

			// 同時に値を変更する
			switch (listType) {
				case GraphicsExtraListType.CopyGraphicsList:
					// Refresh is enabled only for the bookmark list, the only one rebuilt from
					// scratch by that command.
					this.toolStripExtraMenuItemRequiredRefreshInfo.Enabled = false;
					this.toolStripExtraMenuItemRequiredCopyListInfo.Checked = true;

					this.toolStripExtraMenuItemIsGroupBySoul.Enabled = false;
					this.chkIsGroupBySoul.Enabled = false;
					this.chkIsGroupBySoul.FlatAppearance.CheckedBackColor = Color.FromArgb(
						236, 233, 216);

					// コピーリストに切り替える
					this._extraNode = this._extraCopyGraphicsNode;

					// The copy list is shown as it was last built, without a rebuild. Grouping is
					// disabled for it because it is never grouped.
					pctExtra.Refresh();
					break;
				case GraphicsExtraListType.BookMarkGraphicsList:
					// The bookmark list is rebuilt before it is shown, so marks set while another
					// list was visible appear immediately.
					this.toolStripExtraMenuItemRequiredRefreshInfo.Enabled = true;
					this.toolStripExtraMenuItemRequiredBookMarkListInfo.Checked = true;

					this.toolStripExtraMenuItemIsGroupBySoul.Enabled = true;
					this.chkIsGroupBySoul.Enabled = true;
					this.chkIsGroupBySoul.FlatAppearance.CheckedBackColor = Color.FromArgb(
						255, 192, 128);

					// ブックマークリストを更新する
					this.RefreshBookMarkNode();

					// ブックマークリストに切り替える
					this._extraNode = this._extraBookMarkGraphicsNode;

					pctExtra.Refresh();
					break;
				case GraphicsExtraListType.KeywordResultGraphicsList:
					this.toolStripExtraMenuItemRequiredRefreshInfo.Enabled = false;
					this.toolStripExtraMenuItemRequiredKeywordResultListInfo.Checked = true;

					this.toolStripExtraMenuItemIsGroupBySoul.Enabled = true;
					this.chkIsGroupBySoul.Enabled = true;
					this.chkIsGroupBySoul.FlatAppearance.CheckedBackColor = Color.FromArgb(
						255, 192, 128);

					// 検索結果リストに切り替える
					this._extraNode = this._extraKeywordResultGraphicsNode;

					pctExtra.Refresh();
					break;
				default:
					break;
			}
		}

		//private
		private void chkIsGroupBySoul_CheckedChanged(object sender, EventArgs e) {

			// メニュー項目のチェック状態(この時、再帰発生しない場所で、実行される)
			this.toolStripExtraMenuItemIsGroupBySoul.Checked = this.chkIsGroupBySoul.Checked;
			
			// フォーカスを戻さないとスクロールできない
			this.pctExtra.Focus();
		}

		//private
		private void btnExtraListType_Click(object sender, EventArgs e) {

			GraphicsExtraListType listType = (GraphicsExtraListType)this.cmbExtraListType.SelectedValue;

			// Cycles copy, bookmark, search and back to copy. Each step goes through
			// SelectedValueChanged to switch the list.
			switch (listType) {
				case GraphicsExtraListType.CopyGraphicsList:
					this.cmbExtraListType.SelectedValue = GraphicsExtraListType.BookMarkGraphicsList;
					break;
				case GraphicsExtraListType.BookMarkGraphicsList:
					this.cmbExtraListType.SelectedValue = GraphicsExtraListType.KeywordResultGraphicsList;
					break;
				case GraphicsExtraListType.KeywordResultGraphicsList:
					this.cmbExtraListType.SelectedValue = GraphicsExtraListType.CopyGraphicsList;
					break;
			}

			// スクロールできるようフォーカスを戻す
			this.pctExtra.Focus();
		}

		/// <summary>
		/// このフォーム限定の、機能メニュー（右クリック）の「すべて選択」をクリックした時の処理
		/// </summary> <param name="sender">イベント発生源</param>
		/// <param name="e">イベント</param>
		private void toolStripExtraMenuItemSelectAll_Click(object sender, EventArgs e) {
			// SetSelected with true selects every entry of the current list.
			this._inMouseMultipleSelectMode = true;
			GraphicsBaseList.SetSelected(_extraNode, true, false);
			this._inMouseMultipleSelectMode = false;
		}

		/// <summary>
		/// このフォーム限定の、機能メニュー（右クリック）の「選択解除」をクリックした時の処理
		/// </summary> <param name="sender">イベント発生源</param>
		/// <param name="e">イベント</param>
		private void toolStripExtraMenuItemUnSelectAll_Click(object sender, EventArgs e) {
			this._inMouseMultipleSelectMode = true;
			GraphicsBaseList.SetSelected(_extraNode, false, false);
			this._inMouseMultipleSelectMode = false;
		}


		//private
		private void lblMenu_MouseEnter(object sender, EventArgs e) {
			// Icon swap on hover only; leaving restores the normal icon.
			this.lblMenu.Image = SoulLinkMap.Properties.Resources.menuSmallSelected;
		}
		//private
		private void lblMenu_MouseLeave(object sender, EventArgs e) {
			this.lblMenu.Image = SoulLinkMap.Properties.Resources.menuSmall;
		}
		//private
		private void lblMenu_Click(object sender, EventArgs e) {
			this.contextMenuStripExtraListType.Show(Cursor.Position);
		}

		/// <summary>
		/// Arrow keys scroll the list by half a page, or a whole page with Ctrl. Returning true
		/// consumes the key so the focused control does not act on it as well.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData) {

			Keys key = keyData & Keys.KeyCode;
			switch (key) {
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					// Alt and Shift combinations are passed on unhandled (false) instead of
					// scrolling.
					if ((keyData & Keys.Alt) == Keys.Alt) {
						// Alt押しはここで処理しない
						return false;
					}
					if ((keyData & Keys.Shift) == Keys.Shift) {
						// Shift押しはここで処理しない
						return false;
					}
					// The view's centre is moved by the step and the scroll is re-centred on the
					// result. For a 445-high view, Down adds 222, and 444 with Ctrl.
					Size sizeCanvasView = this.pctExtra.ClientSize;
					Point viewAreaCenter = GraphicsUtil.GetCenterOfGravityRectangle(new Rectangle(new Point(), sizeCanvasView));
					float moveX = 0f;
					float moveY = 0f;
					if (key == Keys.Up) {
						moveY -= sizeCanvasView.Height / 2;
					} else if (key == Keys.Down) {
						moveY += sizeCanvasView.Height / 2;
					} else if (key == Keys.Left) {
						moveX -= sizeCanvasView.Width / 2;
					} else if (key == Keys.Right) {
						moveX += sizeCanvasView.Width / 2;
					}
					// Ctrl doubles the step to a full page.
					if ((keyData & Keys.Control) == Keys.Control) {
						moveX *= 2;
						moveY *= 2;
					}
					viewAreaCenter.Offset((int)moveX, (int)moveY);
					// The shifted centre is converted to list coordinates, which adds the current
					// scroll, and then centred. With Value 100, Down in a 445-high view centres
					// list y 444, giving a new Value of 322 when the coefficient leaves values
					// unchanged, before clamping.
					SetCenterScreen(this.GetPointOnCanvas(this.pctExtra, viewAreaCenter));
					return true;
				default:
					break;
			}
			// Other keys keep the default dialog-key handling.
			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// キー入力に応じた処理を行う
		/// </summary> <param name="sender">イベント発生源</param>
		/// <param name="e">イベント</param>
		private void GraphicsExtraView_KeyDown(object sender, KeyEventArgs e) {
			// KeyPreview lets the form see keys first. Escape closes the window and then still
			// goes through DoAction, so a shortcut bound to Escape would also run.
			if (e.KeyCode == Keys.Escape) {
				this.Close();
			}
			// Passing null for the gesture makes DoAction look up the key only.
			this.DoAction(e, null);
		}

		/// <summary>
		/// ショートカットキー、マウスジェスチャーに応じた処理を行う
		/// </summary>
		/// <param name="keyEvent">キーイベント</param>
		/// <param name="mouseGesture">マウスジェスチャー</param>
		private void DoAction(KeyEventArgs keyEvent, MouseGesture mouseGesture) {

			// The key event is consulted first; the mouse gesture is used only when no key event
			// is given.
			BusinessShortcutKeyType businessShortcutKeyType = BusinessShortcutKeyType.NONE;
			if (keyEvent != null) {
				businessShortcutKeyType = BusinessCommonResource.ShortcutKeySettings.FindByKeyEventArgs(keyEvent);
			} else if (mouseGesture != null) {
				businessShortcutKeyType = BusinessCommonResource.ShortcutKeySettings.FindByMouseGesture(mouseGesture);
			}

			// NONE is tested both by value and by name; both comparisons lead to the same early
			// return.
			if (businessShortcutKeyType.Equals(BusinessShortcutKeyType.NONE) ||
				businessShortcutKeyType.ToString().Equals(BusinessShortcutKeyType.NONE.ToString())) {
				// 何も実行しない
				return;
			}

			BusinessShortcutKey searchKey = BusinessCommonResource.ShortcutKeySettings.FindByShortcutKeyType(businessShortcutKeyType);

			// Starts out true and is cleared by the cases this window does not handle. Only
			// handled keys are marked Handled, so unhandled shortcuts can still reach other
			// handlers.
			bool processed = true;
			GraphicsBaseList list;
			IGraphicsBase hitParent;
			switch (businessShortcutKeyType) {
				case BusinessShortcutKeyType.GRAPHICS_DELETE:
					this.toolStripMenuItemDelete_Click(null, null);
					break;
				case BusinessShortcutKeyType.GRAPHICS_COPY:
					this.toolStripMenuItemCopy_Click(null, null);
					break;
				case BusinessShortcutKeyType.GRAPHICS_COPY_ADD:
					this.toolStripMenuItemCopyAdd_Click(null, null);
					break;
				case BusinessShortcutKeyType.GRAPHICS_SELECT_CURRENTNODEITEMS:
					this.toolStripExtraMenuItemSelectAll_Click(null, null);
					break;
				case BusinessShortcutKeyType.GRAPHICS_SELECTOFF_CURRENTNODEITEMS:
					this.toolStripExtraMenuItemUnSelectAll_Click(null, null);
					break;

				case BusinessShortcutKeyType.GRAPHICS_BODYLIST:

					// The body list opens only for exactly one selected entry. Zero or several
					// selected entries leave the key unhandled.
					list = _extraNode.ChildItems.SelectedItems();
					if (!list.Count.Equals(1)) {
						// 図形が1つだけ選択されていない
						return;
					}
					hitParent = list[0];
					// A soul with a single body has no other bodies to list, so the window is not
					// opened.
					if (hitParent.Soul.BodyCount <= 1) {
						// グラフィックスは孤立していてBody一覧が存在しない
						return;
					}
					// Body一覧を表示
					this.businessGraphicsInfo_OnBodyList(hitParent, null);
					break;

				case BusinessShortcutKeyType.DO_KEYWORD_SEARCH:
					BusinessController.Controller.OpenKeywordSearchView();
					break;
				case BusinessShortcutKeyType.DO_TAG_SEARCH:
					BusinessController.Controller.OpenTagListView();
					break;

				case BusinessShortcutKeyType.GRAPHICS_PASTE:
					// Paste, move and the SoulMate shortcuts do nothing here and leave the key
					// event unhandled.
					processed = false;
					break;
				case BusinessShortcutKeyType.GRAPHICS_MOVE:
					processed = false;
					break;
				case BusinessShortcutKeyType.GRAPHICS_ADD_SOULMATE:
					processed = false;
					break;
				case BusinessShortcutKeyType.GRAPHICS_EDIT_SOULMATE:
					processed = false;
					break;
				default:
					processed = false;
					break;
			}
			// イベントを処理済みにして
			// イベントを処理させない
			if (processed && keyEvent != null) {
				// Handled stops the key from being processed further once this window has acted on
				// it.
				keyEvent.Handled = true;
			}
		}
	#endregion IPVCControlableフォームのメソッド ***********************************************

	#region Windows フォーム デザイナで生成されたコード *********************************************

		/// <summary>
		/// Holds the two context menus, which are created with this container, so disposing the
		/// container in Dispose releases them with the form.
		/// </summary>
		private IContainer components = null;
		private CheckBox chkIsGroupBySoul;
		private Button btnExtraListType;
		private ComboBox cmbExtraListType;
		private PictureBox pctExtra;
		private VScrollBar vScrollBar2;
		private ContextMenuStrip contextMenuStripExtraListType;
		private ToolStripMenuItem toolStripExtraMenuItemRequiredCopyListInfo;
		private ToolStripMenuItem toolStripExtraMenuItemRequiredBookMarkListInfo;
		private ToolStripMenuItem toolStripExtraMenuItemRequiredKeywordResultListInfo;
		private ToolStripSeparator toolStripSeparator36;
		private ToolStripMenuItem toolStripExtraMenuItemRequiredRefreshInfo;
		private ToolStripSeparator toolStripSeparator37;
		private ToolStripMenuItem toolStripExtraMenuItemIsGroupBySoul;
		private ToolStripMenuItem toolStripExtraMenuItemChangeIsSimpleListModeInfo;
		private Label lblMenu;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem toolStripExtraMenuItemSelectAll;
		private ToolStripMenuItem toolStripExtraMenuItemUnSelectAll;
		private ContextMenuStrip contextMenuGraphcisMultiple;
		private ToolStripSeparator toolStripSeparator13;
		private ToolStripMenuItem toolStripMenuItemBookMarkOn;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripMenuItem toolStripMenuItemEditProperty;
		private ToolStripSeparator toolStripSeparator21;
		private ToolStripMenuItem toolStripMenuItemEditLinkToList;
		private ToolStripSeparator toolStripSeparator35;
		private ToolStripMenuItem toolStripMenuItemCopy;
		private ToolStripMenuItem toolStripMenuItemCopyAdd;
		private ToolStripSeparator toolStripSeparator14;
		private ToolStripMenuItem toolStripMenuItemDelete;
		private ToolStripMenuItem toolStripMenuItemSoulMateEachOther;
		private ToolStripMenuItem toolStripMenuItemRemoveAllSoulMate;
		private ToolStripMenuItem toolStripMenuItemLayoutVerticalEqual;
		private ToolStripMenuItem toolStripMenuItemLayoutVerticalWiden;
		private ToolStripMenuItem toolStripMenuItemLayoutVerticalNarrow;
		private ToolStripMenuItem toolStripMenuItemLayoutVerticalRemove;
		private ToolStripMenuItem toolStripMenuItemLayoutHorizontalEqual;
		private ToolStripMenuItem toolStripMenuItemLayoutHorizontalWiden;
		private ToolStripMenuItem toolStripMenuItemLayoutHorizontalNarrow;
		private ToolStripMenuItem toolStripMenuItemLayoutHorizontalRemove;
		private ToolStripMenuItem toolStripMenuItemArrangeSameSizeWidth;
		private ToolStripMenuItem toolStripMenuItemArrangeSameSizeHeight;
		private ToolStripMenuItem toolStripMenuItemArrangeSameSizeBoth;
		private ToolStripMenuItem toolStripMenuItemLiningUpLeft;
		private ToolStripMenuItem toolStripMenuItemLiningUpCenterOfH;
		private ToolStripMenuItem toolStripMenuItemLiningUpRight;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem toolStripMenuItemLiningUpTop;
		private ToolStripMenuItem toolStripMenuItemLiningUpCenterOfV;
		private ToolStripMenuItem toolStripMenuItemLiningUpBottom;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			// The context menus are released through `components`. The base class then disposes
			// the controls on the form.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and places the controls and wires their events. The picture box's DragEnter and
		/// DragOver both go to pctExtra_DragEnter. The initial menu icon set here is replaced in
		/// the constructor, and KeyPreview routes keys to GraphicsExtraView_KeyDown before the
		/// focused control.
		/// </summary>
		private void InitializeComponent() {
			this.components = new Container();
			this.chkIsGroupBySoul = new CheckBox();
			this.btnExtraListType = new Button();
			this.cmbExtraListType = new ComboBox();
			this.contextMenuStripExtraListType = new ContextMenuStrip(this.components);
			this.toolStripExtraMenuItemRequiredCopyListInfo = new ToolStripMenuItem();
			this.toolStripExtraMenuItemRequiredBookMarkListInfo = new ToolStripMenuItem();
			this.toolStripExtraMenuItemRequiredKeywordResultListInfo = new ToolStripMenuItem();
			this.toolStripSeparator36 = new ToolStripSeparator();
			this.toolStripExtraMenuItemRequiredRefreshInfo = new ToolStripMenuItem();
			this.toolStripSeparator37 = new ToolStripSeparator();
			this.toolStripExtraMenuItemIsGroupBySoul = new ToolStripMenuItem();
			this.toolStripExtraMenuItemChangeIsSimpleListModeInfo = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.toolStripExtraMenuItemSelectAll = new ToolStripMenuItem();
			this.toolStripExtraMenuItemUnSelectAll = new ToolStripMenuItem();
			this.vScrollBar2 = new VScrollBar();
			this.pctExtra = new PictureBox();
			this.lblMenu = new Label();
			this.contextMenuGraphcisMultiple = new ContextMenuStrip(this.components);
			this.toolStripMenuItemSoulMateEachOther = new ToolStripMenuItem();
			this.toolStripMenuItemRemoveAllSoulMate = new ToolStripMenuItem();
			this.toolStripSeparator13 = new ToolStripSeparator();
			this.toolStripMenuItemBookMarkOn = new ToolStripMenuItem();
			this.toolStripSeparator7 = new ToolStripSeparator();
			this.toolStripMenuItemEditProperty = new ToolStripMenuItem();
			this.toolStripSeparator21 = new ToolStripSeparator();
			this.toolStripMenuItemEditLinkToList = new ToolStripMenuItem();
			this.toolStripSeparator35 = new ToolStripSeparator();
			this.toolStripMenuItemCopy = new ToolStripMenuItem();
			this.toolStripMenuItemCopyAdd = new ToolStripMenuItem();
			this.toolStripSeparator14 = new ToolStripSeparator();
			this.toolStripMenuItemDelete = new ToolStripMenuItem();
			this.toolStripMenuItemLayoutVerticalEqual = new ToolStripMenuItem();
			this.toolStripMenuItemLayoutVerticalWiden = new ToolStripMenuItem();
			this.toolStripMenuItemLayoutVerticalNarrow = new ToolStripMenuItem();
			this.toolStripMenuItemLayoutVerticalRemove = new ToolStripMenuItem();
			this.toolStripMenuItemLayoutHorizontalEqual = new ToolStripMenuItem();
			this.toolStripMenuItemLayoutHorizontalWiden = new ToolStripMenuItem();
			this.toolStripMenuItemLayoutHorizontalNarrow = new ToolStripMenuItem();
			this.toolStripMenuItemLayoutHorizontalRemove = new ToolStripMenuItem();
			this.toolStripMenuItemArrangeSameSizeWidth = new ToolStripMenuItem();
			this.toolStripMenuItemArrangeSameSizeHeight = new ToolStripMenuItem();
			this.toolStripMenuItemArrangeSameSizeBoth = new ToolStripMenuItem();
			this.toolStripMenuItemLiningUpLeft = new ToolStripMenuItem();
			this.toolStripMenuItemLiningUpCenterOfH = new ToolStripMenuItem();
			this.toolStripMenuItemLiningUpRight = new ToolStripMenuItem();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.toolStripMenuItemLiningUpTop = new ToolStripMenuItem();
			this.toolStripMenuItemLiningUpCenterOfV = new ToolStripMenuItem();
			this.toolStripMenuItemLiningUpBottom = new ToolStripMenuItem();
			this.contextMenuStripExtraListType.SuspendLayout();
			((ISupportInitialize)(this.pctExtra)).BeginInit();
			this.contextMenuGraphcisMultiple.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkIsGroupBySoul
			// 
			this.chkIsGroupBySoul.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.chkIsGroupBySoul.Appearance = Appearance.Button;
			this.chkIsGroupBySoul.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 192, 128);
			this.chkIsGroupBySoul.FlatStyle = FlatStyle.Flat;
			this.chkIsGroupBySoul.Location = new Point(120, 2);
			this.chkIsGroupBySoul.Name = "chkIsGroupBySoul";
			this.chkIsGroupBySoul.Size = new Size(39, 21);
			this.chkIsGroupBySoul.TabIndex = 134;
			this.chkIsGroupBySoul.Text = "集約";
			this.chkIsGroupBySoul.TextAlign = ContentAlignment.MiddleCenter;
			this.chkIsGroupBySoul.UseVisualStyleBackColor = true;
			this.chkIsGroupBySoul.CheckedChanged += new EventHandler(this.chkIsGroupBySoul_CheckedChanged);
			// 
			// btnExtraListType
			// 
			this.btnExtraListType.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.btnExtraListType.FlatStyle = FlatStyle.Flat;
			this.btnExtraListType.Location = new Point(160, 2);
			this.btnExtraListType.Name = "btnExtraListType";
			this.btnExtraListType.Size = new Size(39, 21);
			this.btnExtraListType.TabIndex = 133;
			this.btnExtraListType.Text = "切替";
			this.btnExtraListType.UseVisualStyleBackColor = true;
			this.btnExtraListType.Click += new EventHandler(this.btnExtraListType_Click);
			// 
			// cmbExtraListType
			// 
			this.cmbExtraListType.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.cmbExtraListType.ContextMenuStrip = this.contextMenuStripExtraListType;
			this.cmbExtraListType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbExtraListType.FormattingEnabled = true;
			this.cmbExtraListType.Location = new Point(3, 2);
			this.cmbExtraListType.Name = "cmbExtraListType";
			this.cmbExtraListType.Size = new Size(115, 20);
			this.cmbExtraListType.TabIndex = 132;
			// 
			// contextMenuStripExtraListType
			// 
			this.contextMenuStripExtraListType.Items.AddRange(new ToolStripItem[] {
				this.toolStripExtraMenuItemRequiredCopyListInfo,
				this.toolStripExtraMenuItemRequiredBookMarkListInfo,
				this.toolStripExtraMenuItemRequiredKeywordResultListInfo,
				this.toolStripSeparator36,
				this.toolStripExtraMenuItemRequiredRefreshInfo,
				this.toolStripSeparator37,
				this.toolStripExtraMenuItemIsGroupBySoul,
				this.toolStripExtraMenuItemChangeIsSimpleListModeInfo,
				this.toolStripSeparator1,
				this.toolStripExtraMenuItemSelectAll,
				this.toolStripExtraMenuItemUnSelectAll});
			this.contextMenuStripExtraListType.Name = "contextMenuStripExtraTitle";
			this.contextMenuStripExtraListType.Size = new Size(185, 198);
			// 
			// toolStripExtraMenuItemRequiredCopyListInfo
			// 
			this.toolStripExtraMenuItemRequiredCopyListInfo.CheckOnClick = true;
			this.toolStripExtraMenuItemRequiredCopyListInfo.Name = "toolStripExtraMenuItemRequiredCopyListInfo";
			this.toolStripExtraMenuItemRequiredCopyListInfo.Size = new Size(184, 22);
			this.toolStripExtraMenuItemRequiredCopyListInfo.Text = "コピーリスト(&C)";
			// 
			// toolStripExtraMenuItemRequiredBookMarkListInfo
			// 
			this.toolStripExtraMenuItemRequiredBookMarkListInfo.CheckOnClick = true;
			this.toolStripExtraMenuItemRequiredBookMarkListInfo.Name = "toolStripExtraMenuItemRequiredBookMarkListInfo";
			this.toolStripExtraMenuItemRequiredBookMarkListInfo.Size = new Size(184, 22);
			this.toolStripExtraMenuItemRequiredBookMarkListInfo.Text = "ブックマーク一覧(&B)";
			// 
			// toolStripExtraMenuItemRequiredKeywordResultListInfo
			// 
			this.toolStripExtraMenuItemRequiredKeywordResultListInfo.CheckOnClick = true;
			this.toolStripExtraMenuItemRequiredKeywordResultListInfo.Name = "toolStripExtraMenuItemRequiredKeywordResultListInfo";
			this.toolStripExtraMenuItemRequiredKeywordResultListInfo.Size = new Size(184, 22);
			this.toolStripExtraMenuItemRequiredKeywordResultListInfo.Text = "検索結果一覧(&F)";
			// 
			// toolStripSeparator36
			// 
			this.toolStripSeparator36.Name = "toolStripSeparator36";
			this.toolStripSeparator36.Size = new Size(181, 6);
			// 
			// toolStripExtraMenuItemRequiredRefreshInfo
			// 
			this.toolStripExtraMenuItemRequiredRefreshInfo.Name = "toolStripExtraMenuItemRequiredRefreshInfo";
			this.toolStripExtraMenuItemRequiredRefreshInfo.Size = new Size(184, 22);
			this.toolStripExtraMenuItemRequiredRefreshInfo.Text = "最新の状態に更新(&U)";
			// 
			// toolStripSeparator37
			// 
			this.toolStripSeparator37.Name = "toolStripSeparator37";
			this.toolStripSeparator37.Size = new Size(181, 6);
			// 
			// toolStripExtraMenuItemIsGroupBySoul
			// 
			this.toolStripExtraMenuItemIsGroupBySoul.CheckOnClick = true;
			this.toolStripExtraMenuItemIsGroupBySoul.Name = "toolStripExtraMenuItemIsGroupBySoul";
			this.toolStripExtraMenuItemIsGroupBySoul.Size = new Size(184, 22);
			this.toolStripExtraMenuItemIsGroupBySoul.Text = "Soulで集約して表示(&G)";
			// 
			// toolStripExtraMenuItemChangeIsSimpleListModeInfo
			// 
			this.toolStripExtraMenuItemChangeIsSimpleListModeInfo.CheckOnClick = true;
			this.toolStripExtraMenuItemChangeIsSimpleListModeInfo.Name = "toolStripExtraMenuItemChangeIsSimpleListModeInfo";
			this.toolStripExtraMenuItemChangeIsSimpleListModeInfo.Size = new Size(184, 22);
			this.toolStripExtraMenuItemChangeIsSimpleListModeInfo.Text = "簡易表示(&S)";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(181, 6);
			// 
			// toolStripExtraMenuItemSelectAll
			// 
			this.toolStripExtraMenuItemSelectAll.Name = "toolStripExtraMenuItemSelectAll";
			this.toolStripExtraMenuItemSelectAll.Size = new Size(184, 22);
			this.toolStripExtraMenuItemSelectAll.Text = "全選択(&A)";
			// 
			// toolStripExtraMenuItemUnSelectAll
			// 
			this.toolStripExtraMenuItemUnSelectAll.Name = "toolStripExtraMenuItemUnSelectAll";
			this.toolStripExtraMenuItemUnSelectAll.Size = new Size(184, 22);
			this.toolStripExtraMenuItemUnSelectAll.Text = "全選択解除(&Z)";
			// 
			// vScrollBar2
			// 
			this.vScrollBar2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
			this.vScrollBar2.Location = new Point(200, 25);
			this.vScrollBar2.Name = "vScrollBar2";
			this.vScrollBar2.Size = new Size(15, 445);
			this.vScrollBar2.TabIndex = 131;
			this.vScrollBar2.ValueChanged += new EventHandler(this.vScrollBar2_ValueChanged);
			// 
			// pctExtra
			// 
			this.pctExtra.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.pctExtra.BackColor = Color.Gray;
			this.pctExtra.Location = new Point(3, 25);
			this.pctExtra.Name = "pctExtra";
			this.pctExtra.Size = new Size(196, 445);
			this.pctExtra.TabIndex = 130;
			this.pctExtra.TabStop = false;
			this.pctExtra.DragOver += new DragEventHandler(this.pctExtra_DragEnter);
			this.pctExtra.MouseDown += new MouseEventHandler(this.pctExtra_MouseDown);
			this.pctExtra.MouseMove += new MouseEventHandler(this.pctExtra_MouseMove);
			this.pctExtra.Paint += new PaintEventHandler(this.pctExtra_Paint);
			this.pctExtra.DragDrop += new DragEventHandler(this.pctExtra_DragDrop);
			this.pctExtra.DragEnter += new DragEventHandler(this.pctExtra_DragEnter);
			this.pctExtra.MouseUp += new MouseEventHandler(this.pctExtra_MouseUp);
			this.pctExtra.DragLeave += new EventHandler(this.pctExtra_DragLeave);
			// 
			// lblMenu
			// 
			this.lblMenu.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.lblMenu.Image = SoulLinkMap.Properties.Resources.menuSmallUnAvailable;
			this.lblMenu.Location = new Point(199, 3);
			this.lblMenu.Name = "lblMenu";
			this.lblMenu.Size = new Size(17, 17);
			this.lblMenu.TabIndex = 153;
			// 
			// contextMenuGraphcisMultiple
			// 
			this.contextMenuGraphcisMultiple.Items.AddRange(new ToolStripItem[] {
				this.toolStripMenuItemCopy,
				this.toolStripMenuItemCopyAdd,
				this.toolStripSeparator35,
				this.toolStripMenuItemSoulMateEachOther,
				this.toolStripMenuItemRemoveAllSoulMate,
				this.toolStripSeparator13,
				this.toolStripMenuItemBookMarkOn,
				this.toolStripSeparator7,
				this.toolStripMenuItemEditProperty,
				this.toolStripSeparator21,
				this.toolStripMenuItemEditLinkToList,
				this.toolStripSeparator14,
				this.toolStripMenuItemDelete});
			this.contextMenuGraphcisMultiple.Name = "contextMenuGraphcisMultiple";
			this.contextMenuGraphcisMultiple.Size = new Size(196, 232);
			// 
			// toolStripMenuItemSoulMateEachOther
			// 
			this.toolStripMenuItemSoulMateEachOther.Name = "toolStripMenuItemSoulMateEachOther";
			this.toolStripMenuItemSoulMateEachOther.Size = new Size(195, 22);
			this.toolStripMenuItemSoulMateEachOther.Text = "相互にSoulMateにする(&M)";
			// 
			// toolStripMenuItemRemoveAllSoulMate
			// 
			this.toolStripMenuItemRemoveAllSoulMate.Name = "toolStripMenuItemRemoveAllSoulMate";
			this.toolStripMenuItemRemoveAllSoulMate.Size = new Size(195, 22);
			this.toolStripMenuItemRemoveAllSoulMate.Text = "SoulMateを解除する(&R)";
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			this.toolStripSeparator13.Size = new Size(192, 6);
			// 
			// toolStripMenuItemBookMarkOn
			// 
			this.toolStripMenuItemBookMarkOn.Name = "toolStripMenuItemBookMarkOn";
			this.toolStripMenuItemBookMarkOn.Size = new Size(195, 22);
			this.toolStripMenuItemBookMarkOn.Text = "ブックマークに設定(&F)";
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new Size(192, 6);
			// 
			// toolStripMenuItemEditProperty
			// 
			this.toolStripMenuItemEditProperty.Name = "toolStripMenuItemEditProperty";
			this.toolStripMenuItemEditProperty.Size = new Size(195, 22);
			this.toolStripMenuItemEditProperty.Text = "書式を一括設定する(&S)";
			// 
			// toolStripSeparator21
			// 
			this.toolStripSeparator21.Name = "toolStripSeparator21";
			this.toolStripSeparator21.Size = new Size(192, 6);
			// 
			// toolStripMenuItemEditLinkToList
			// 
			this.toolStripMenuItemEditLinkToList.Name = "toolStripMenuItemEditLinkToList";
			this.toolStripMenuItemEditLinkToList.Size = new Size(195, 22);
			this.toolStripMenuItemEditLinkToList.Text = "リンク先を編集する(&Q)";
			// 
			// toolStripSeparator35
			// 
			this.toolStripSeparator35.Name = "toolStripSeparator35";
			this.toolStripSeparator35.Size = new Size(192, 6);
			// 
			// toolStripMenuItemCopy
			// 
			this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
			this.toolStripMenuItemCopy.Size = new Size(195, 22);
			this.toolStripMenuItemCopy.Text = "コピー(&C)";
			// 
			// toolStripMenuItemCopyAdd
			// 
			this.toolStripMenuItemCopyAdd.Name = "toolStripMenuItemCopyAdd";
			this.toolStripMenuItemCopyAdd.Size = new Size(195, 22);
			this.toolStripMenuItemCopyAdd.Text = "コピー(追加)(&N)";
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			this.toolStripSeparator14.Size = new Size(192, 6);
			// 
			// toolStripMenuItemDelete
			// 
			this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
			this.toolStripMenuItemDelete.Size = new Size(195, 22);
			this.toolStripMenuItemDelete.Text = "リストから除外(&D)...";
			// 
			// toolStripMenuItemLayoutVerticalEqual
			// 
			this.toolStripMenuItemLayoutVerticalEqual.Name = "toolStripMenuItemLayoutVerticalEqual";
			this.toolStripMenuItemLayoutVerticalEqual.Size = new Size(170, 22);
			this.toolStripMenuItemLayoutVerticalEqual.Text = "間隔を均等にする(&E)";
			// 
			// toolStripMenuItemLayoutVerticalWiden
			// 
			this.toolStripMenuItemLayoutVerticalWiden.Name = "toolStripMenuItemLayoutVerticalWiden";
			this.toolStripMenuItemLayoutVerticalWiden.Size = new Size(170, 22);
			this.toolStripMenuItemLayoutVerticalWiden.Text = "間隔を広くする(&I)";
			// 
			// toolStripMenuItemLayoutVerticalNarrow
			// 
			this.toolStripMenuItemLayoutVerticalNarrow.Name = "toolStripMenuItemLayoutVerticalNarrow";
			this.toolStripMenuItemLayoutVerticalNarrow.Size = new Size(170, 22);
			this.toolStripMenuItemLayoutVerticalNarrow.Text = "間隔を狭くする(&D)";
			// 
			// toolStripMenuItemLayoutVerticalRemove
			// 
			this.toolStripMenuItemLayoutVerticalRemove.Name = "toolStripMenuItemLayoutVerticalRemove";
			this.toolStripMenuItemLayoutVerticalRemove.Size = new Size(170, 22);
			this.toolStripMenuItemLayoutVerticalRemove.Text = "削除(&R)";
			// 
			// toolStripMenuItemLayoutHorizontalEqual
			// 
			this.toolStripMenuItemLayoutHorizontalEqual.Name = "toolStripMenuItemLayoutHorizontalEqual";
			this.toolStripMenuItemLayoutHorizontalEqual.Size = new Size(170, 22);
			this.toolStripMenuItemLayoutHorizontalEqual.Text = "間隔を均等にする(&E)";
			// 
			// toolStripMenuItemLayoutHorizontalWiden
			// 
			this.toolStripMenuItemLayoutHorizontalWiden.Name = "toolStripMenuItemLayoutHorizontalWiden";
			this.toolStripMenuItemLayoutHorizontalWiden.Size = new Size(170, 22);
			this.toolStripMenuItemLayoutHorizontalWiden.Text = "間隔を広くする(&I)";
			// 
			// toolStripMenuItemLayoutHorizontalNarrow
			// 
			this.toolStripMenuItemLayoutHorizontalNarrow.Name = "toolStripMenuItemLayoutHorizontalNarrow";
			this.toolStripMenuItemLayoutHorizontalNarrow.Size = new Size(170, 22);
			this.toolStripMenuItemLayoutHorizontalNarrow.Text = "間隔を狭くする(&D)";
			// 
			// toolStripMenuItemLayoutHorizontalRemove
			// 
			this.toolStripMenuItemLayoutHorizontalRemove.Name = "toolStripMenuItemLayoutHorizontalRemove";
			this.toolStripMenuItemLayoutHorizontalRemove.Size = new Size(170, 22);
			this.toolStripMenuItemLayoutHorizontalRemove.Text = "削除(&R)";
			// 
			// toolStripMenuItemArrangeSameSizeWidth
			// 
			this.toolStripMenuItemArrangeSameSizeWidth.Name = "toolStripMenuItemArrangeSameSizeWidth";
			this.toolStripMenuItemArrangeSameSizeWidth.Size = new Size(110, 22);
			this.toolStripMenuItemArrangeSameSizeWidth.Text = "幅(&W)";
			// 
			// toolStripMenuItemArrangeSameSizeHeight
			// 
			this.toolStripMenuItemArrangeSameSizeHeight.Name = "toolStripMenuItemArrangeSameSizeHeight";
			this.toolStripMenuItemArrangeSameSizeHeight.Size = new Size(110, 22);
			this.toolStripMenuItemArrangeSameSizeHeight.Text = "高さ(&H)";
			// 
			// toolStripMenuItemArrangeSameSizeBoth
			// 
			this.toolStripMenuItemArrangeSameSizeBoth.Name = "toolStripMenuItemArrangeSameSizeBoth";
			this.toolStripMenuItemArrangeSameSizeBoth.Size = new Size(110, 22);
			this.toolStripMenuItemArrangeSameSizeBoth.Text = "両方(&B)";
			// 
			// toolStripMenuItemLiningUpLeft
			// 
			this.toolStripMenuItemLiningUpLeft.Name = "toolStripMenuItemLiningUpLeft";
			this.toolStripMenuItemLiningUpLeft.Size = new Size(135, 22);
			this.toolStripMenuItemLiningUpLeft.Text = "左(&L)";
			// 
			// toolStripMenuItemLiningUpCenterOfH
			// 
			this.toolStripMenuItemLiningUpCenterOfH.Name = "toolStripMenuItemLiningUpCenterOfH";
			this.toolStripMenuItemLiningUpCenterOfH.Size = new Size(135, 22);
			this.toolStripMenuItemLiningUpCenterOfH.Text = "左右中央(&C)";
			// 
			// toolStripMenuItemLiningUpRight
			// 
			this.toolStripMenuItemLiningUpRight.Name = "toolStripMenuItemLiningUpRight";
			this.toolStripMenuItemLiningUpRight.Size = new Size(135, 22);
			this.toolStripMenuItemLiningUpRight.Text = "右(&R)";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new Size(182, 6);
			// 
			// toolStripMenuItemLiningUpTop
			// 
			this.toolStripMenuItemLiningUpTop.Name = "toolStripMenuItemLiningUpTop";
			this.toolStripMenuItemLiningUpTop.Size = new Size(135, 22);
			this.toolStripMenuItemLiningUpTop.Text = "上(&S)";
			// 
			// toolStripMenuItemLiningUpCenterOfV
			// 
			this.toolStripMenuItemLiningUpCenterOfV.Name = "toolStripMenuItemLiningUpCenterOfV";
			this.toolStripMenuItemLiningUpCenterOfV.Size = new Size(135, 22);
			this.toolStripMenuItemLiningUpCenterOfV.Text = "上下中央(&M)";
			// 
			// toolStripMenuItemLiningUpBottom
			// 
			this.toolStripMenuItemLiningUpBottom.Name = "toolStripMenuItemLiningUpBottom";
			this.toolStripMenuItemLiningUpBottom.Size = new Size(135, 22);
			this.toolStripMenuItemLiningUpBottom.Text = "下(&B)";
			// 
			// GraphicsExtraView
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(216, 473);
			this.Controls.Add(this.lblMenu);
			this.Controls.Add(this.cmbExtraListType);
			this.Controls.Add(this.pctExtra);
			this.Controls.Add(this.vScrollBar2);
			this.Controls.Add(this.chkIsGroupBySoul);
			this.Controls.Add(this.btnExtraListType);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GraphicsExtraView";
			this.ShowInTaskbar = false;
			this.Text = "エクストラリスト";
			this.KeyDown += new KeyEventHandler(this.GraphicsExtraView_KeyDown);
			this.ResizeEnd += new EventHandler(this.GraphicsExtraView_ResizeEnd);
			this.contextMenuStripExtraListType.ResumeLayout(false);
			((ISupportInitialize)(this.pctExtra)).EndInit();
			this.contextMenuGraphcisMultiple.ResumeLayout(false);
			this.ResumeLayout(false);
		}

	#endregion Windows フォーム デザイナで生成されたコード ******************************************
	}
}
