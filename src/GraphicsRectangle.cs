using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Diagnostics;

namespace SoulLinkMap {
	/// <summary>グラフィック</summary>
	[Serializable]
	[DefaultProperty("ID")]
	public class GraphicsRectangle : IGraphicsBase, IDisposable, IGraphicsDragable, ICloneable, IHaveGraphicsStyle, IIncludeChildGraphics, IHaveContextMenuStrip, ISerializable {

		#region フィールド
		/// <summary>
		/// Shared identity record; ID, Tag, Message and Marked read and write through it, so every
		/// body attached to the same soul shows the same text and mark. Replace it through the Soul
		/// property so that the soul's body list stays in step.
		/// </summary>
		protected SoulOfGraphics _soul;
		/// <summary>
		/// Built once in InitializeGraphicsRectangle from the creation time, the process id and a
		/// Stopwatch tick, or restored by the deserializing constructor; nothing in this class
		/// changes it afterwards, and Clone gives the copy a fresh one.
		/// </summary>
		protected string _uniqueId;
		/// <summary>
		/// Creation time down to the millisecond as text, kept apart from _uniqueId and also
		/// written by GetObjectData.
		/// </summary>
		protected string _createDateTime;
		protected Font _idFont;
		protected Color _idColor;
		protected Font _messageFont;
		protected Color _messageColor;
		protected StringAlignment _messageAlignment;
		protected StringAlignment _messageLineAlignment;
		protected StringFormatFlags _messageFormatFlags;
		protected StringTrimming _messageTrimming;
		protected bool _messageOverArea;
		protected Point _messageOffsetPoint;
		protected MarkType _markType;
		protected Color _markColor;
		/// <summary>
		/// Side length in pixels of the mark drawn by DrawMark; the STAR mark uses half of it as
		/// its radius, so 18 gives a star of radius 9. The MarkRange setter rejects negative
		/// values.
		/// </summary>
		protected int _markRange;
		/// <summary>
		/// Drawing order key: DrawChildGraphicsFigure paints children grouped by it from low to
		/// high, so higher values end up on top. The host sets it in answer to OnDoChangePriority.
		/// </summary>
		protected int _priority;
		/// <summary>
		/// The value Priority held before its last change; the Priority setter stores it before
		/// raising OnPriorityChanged so that handlers can read both values.
		/// </summary>
		protected int _previousPriority;
		/// <summary>
		/// When true, StartDragging refuses to start and ChangeMouseCursor leaves the cursor alone,
		/// but selection and the context menu still work.
		/// </summary>
		protected bool _locked;
		/// <summary>
		/// Axis constraint for drags: FREE lets both axes follow the mouse, HORIZONTAL keeps Y,
		/// VERTICAL keeps X, and CAN_NOT_MOVE blocks dragging entirely.
		/// </summary>
		protected MovingStyle _movingStyle;
		protected bool _selected;
		protected bool _isBlink;
		protected bool _dragged;
		protected GraphicsAttributeList _attributes;
		/// <summary>
		/// Area the shape may be dragged within; a rectangle with zero width or height is treated
		/// as 0,0 to 99999,99999, which in practice means no limit.
		/// </summary>
		protected Rectangle _boundsCanMove;
		/// <summary>
		/// Number of nesting levels of children drawn inside the figure; BeDrawnOn(Graphics) copies
		/// it into a counter that drops by one per level.
		/// </summary>
		protected int _drawDepth;
		protected bool _displayPriority;
		protected bool _displayInformation;
		protected bool _displaySoulMateCount;
		/// <summary>
		/// The four corners, kept in creation order: index 0 top-left, 1 bottom-left, 2 top-right,
		/// 3 bottom-right. Location, size and outline are all derived from these points, and the
		/// synchronize links set up in both constructors depend on this index order.
		/// </summary>
		protected PointOnGraphicsList _compositionPoints;
		/// <summary>
		/// Center handle, recomputed from the path bounds at EndDragging and after corner changes
		/// made outside a drag.
		/// </summary>
		protected CenterOfGravity _centerOfGravity;
		/// <summary>
		/// Corner grabbed by the last mouse down; while it is non-null, OnMouseMove moves only this
		/// corner and its linked partners instead of the whole shape.
		/// </summary>
		protected PointOnGraphics _selectedCompositionPoint;
		protected Color _outsideFrameColor;
		protected int _outsideFrameWidth;
		protected DashStyle _outsideFrameDashStyle;
		protected Color _outsideFrameSelectedColor;
		protected int _outsideFrameSelectedWidth;
		protected DashStyle _outsideFrameSelectedDashStyle;
		protected Color _insideFrameColor;
		protected GraphicsBaseList _parentItems;
		protected GraphicsBaseList _childItems;
		/// <summary>
		/// Cached size. The Width and Height setters move corners by the difference, and
		/// CompositionPointChanged recomputes both values from the corner coordinates after any
		/// corner moves, so the cache follows the geometry.
		/// </summary>
		protected int _width;
		protected int _height;
		protected ContextMenuStrip _contextMenu;
		/// <summary>
		/// Mouse position at StartDragging; OnMouseMove offsets the snapshot by the distance from
		/// this point, so each move is computed from the start rather than added up step by step.
		/// </summary>
		protected Point _dragStartClickPoint;
		/// <summary>
		/// Corner coordinates copied at StartDragging, index for index with _compositionPoints;
		/// OnMouseMove translates a fresh copy of it each time, and OnMouseUp compares against it
		/// to decide whether anything moved.
		/// </summary>
		protected Point[] _savePoints;
		/// <summary>
		/// Indexes into _compositionPoints whose X follows the drag (and, in _draggedTargetY, whose
		/// Y follows it); a null array leaves that axis untouched, which is how a top or bottom
		/// side drag changes only Y.
		/// </summary>
		protected int[] _draggedTargetX;
		protected int[] _draggedTargetY;
		/// <summary>
		/// Limits on the mouse position rather than on the shape, worked out at StartDragging so
		/// that applying the mouse offset keeps the shape's edges inside BoundsCanMove.
		/// </summary>
		protected int _canMoveMinX;
		protected int _canMoveMaxX;
		protected int _canMoveMinY;
		protected int _canMoveMaxY;
		/// <summary>
		/// Area each drawing step covered in its last pass. All of these are reset at the start of
		/// BeDrawnOn and CalcBeDrawnOnBounds, later steps use earlier ones to place their badges,
		/// and BoundsBeDrawnOn returns their union.
		/// </summary>
		protected Rectangle _beDrawnOnBoundsFillFigure;
		protected Rectangle _beDrawnOnBoundsChildGraphicsFigure;
		protected Rectangle _beDrawnOnBoundsFigure;
		protected Rectangle _beDrawnOnBoundsMessage;
		protected Rectangle _beDrawnOnBoundsDisplayBoundsCanMove;
		protected Rectangle _beDrawnOnBoundsDisplayInformation;
		protected Rectangle _beDrawnOnBoundsSoulCount;
		protected Rectangle _beDrawnOnBoundsSoulMateCount;
		protected Rectangle _beDrawnOnBoundsSoulMateLink;
		protected Rectangle _beDrawnOnBoundsParentCount;
		protected Rectangle _beDrawnOnBoundsChildCount;
		protected Rectangle _beDrawnOnBoundsMark;
		protected Rectangle _beDrawnOnBoundsID;
		protected Rectangle _beDrawnOnBoundsPriority;
		protected Rectangle _beDrawnOnBoundsCompositionPoints;
		protected Rectangle _beDrawnOnBoundsAttributes;
		protected Rectangle _beDrawnOnBoundsCustom;
		/// <summary>
		/// Flipped by every tmr_Tick while blinking; Pen XORs it with Selected to alternate between
		/// the normal outline and the selected outline.
		/// </summary>
		protected bool _blinkToggle;
		/// <summary>
		/// Blink timer, created when IsBlink turns on and disposed when it turns off.
		/// </summary>
		protected System.Windows.Forms.Timer _tmr;

		/// <summary>
		/// Inset in pixels between the inner edge of the frame and the message text.
		/// </summary>
		protected int _messageMargin = 4;
		protected bool _enabled = true;
		protected bool _visible = true;
		protected bool _selectedTop = true;
		protected bool _canDragFourSide = true;
		/// <summary>
		/// Radius passed to CreateRoundedRectanglePath; InGraphic tests against the same path, so
		/// clicks in the cut-off corners miss the shape.
		/// </summary>
		protected int _cornerRadius = 4;
		protected bool _fillArea = true;
		protected bool _displayID = true;
		protected bool _displayMark = true;
		protected bool _displayBoundsCanMove = true;
		protected bool _displayParentCount = true;
		protected bool _displayChildCount = true;
		protected bool _displaySoulCount = true;
		protected bool _displaySoulMateLink = true;
		protected bool _displayMessage = true;
		protected bool _displayAttributes = true;
		protected bool _displayPointOnGraphics = true;
		protected bool _doDrawChildGraphicsFigure = true;
		protected bool _insideFrameColorIsLinearGradient = true;
		protected LinearGradientMode _insideFrameColorLinearGradientMode = LinearGradientMode.Vertical;
		/// <summary>
		/// Cursor last chosen by this shape; OnMouseMove reapplies it while a drag or a grabbed
		/// corner is active, so hovering over other areas does not change it mid-drag.
		/// </summary>
		protected System.Windows.Forms.Cursor _cursor = System.Windows.Forms.Cursors.Default;
		/// <summary>
		/// Edge grabbed at mouse down; any value other than NOT_SELECTSIDE turns StartDragging into
		/// a one-side resize.
		/// </summary>
		protected SelectedSideType _selectedSideType = SelectedSideType.NOT_SELECTSIDE;
		/// <summary>
		/// Tolerance in pixels around each edge, within which a click or hover counts as being on
		/// that side.
		/// </summary>
		protected int _selectedSideMargin = 5;
		/// <summary>
		/// Screen rectangles of the soul-mate link labels drawn in the last pass, used by the mouse
		/// handlers to find which label is under the pointer.
		/// </summary>
		protected DrawnSoulLinkToList _drawnSoulLinkToList = new DrawnSoulLinkToList();
		/// <summary>
		/// Once the next attribute label would start more than this many pixels right of the first
		/// one, DrawAttributes begins a new row.
		/// </summary>
		protected int _maxAttributeWidth = 100;
		protected int _alpha = 150;
		#endregion

		#region イベント
		/// <summary>
		/// These events are the shape's only channel to its host; the click handlers below just
		/// raise them, so a menu choice with no subscriber does nothing.
		/// </summary>
		public virtual event GraphicsRefreshCanvasEventHandler OnRefresh;
		public virtual event GraphicsChangeMouseCursorEventHandler OnChangeMouseCursor;
		public virtual event GraphicsClickedEventHandler OnClicked;
		public virtual event GraphicsDoubleClickedEventHandler OnDoubleClicked;
		public virtual event GraphicsSelectedChangedEventHandler OnSelectedChanged;
		public virtual event GraphicsSelectedEventHandler OnSelected;
		public virtual event GraphicsDoChangePriorityEventHandler OnDoChangePriority;
		public virtual event GraphicsPriorityChangedEventHandler OnPriorityChanged;
		public virtual event GraphicsDoCopyEventHandler OnCopy;
		public virtual event GraphicsDoCopyAddEventHandler OnCopyAdd;
		public virtual event GraphicsMoveEventHandler OnMove;
		public virtual event GraphicsDragAndMovedEventHandler OnDragAndMoved;
		public event GraphcisPointOnGraphicsDragAndMovedEventHandler OnPointOnGraphicsDragAndMoved;
		public virtual event GraphicsEditIDEventHandler OnEditId;
		public virtual event GraphicsEditIDModifiedEventHandler OnEditIdModified;
		public virtual event GraphicsEditTagEventHandler OnEditTag;
		public virtual event GraphicsEditMessageEventHandler OnEditMessage;
		public virtual event GraphicsEditAttributeEventHandler OnEditAttribute;
		public virtual event GraphicsEditPropertyEventHandler OnEditProperty;
		public virtual event GraphicsDoDeleteEventHandler OnDoDelete;
		public virtual event GraphicsDoTwinSoulEventHandler OnDoTwinSoul;
		public virtual event GraphicsDoAddSoulMateEventHandler OnDoAddSoulMate;
		public virtual event GraphicsDoEditSoulMateEventHandler OnDoEditSoulMate;
		public virtual event GraphicsDoLinkSoulEventHandler OnDoLinkSoulMate;
		public virtual event GraphicsBodyListEventHandler OnBodyList;
		public virtual event GraphicsDiveInNewWindowEventHandler OnDiveInNewWindow;
		public virtual event GraphicsBodyListOpenInNewWindowEventHandler OnBodyListOpenInNewWindow;
		public virtual event GraphicsImportEventHandler OnImport;
		public virtual event GraphicsExportEventHandler OnExport;
		public event ContextMenuStripCreateCompletedEventHandler OnContextMenuStripCreateCompleted;
		#endregion

		#region コンストラクタ
		/// <summary>指定したパラメータで初期化する</summary>
		/// <param name="location">位置</param>
		/// <param name="width">幅</param>
		/// <param name="height">高さ</param>
		public GraphicsRectangle(Point location, int width, int height) {
			// The shape starts with no parent; use the other constructor to register containment
			// at creation time.
			InitializeGraphicsRectangle(location, width, height);
		}

		/// <summary>指定したパラメータを含むIncludeChildGraphicsで初期化する</summary>
		/// <param name="parent">IIncludeChildGraphics</param>
		/// <param name="location">位置</param>
		/// <param name="width">幅</param>
		/// <param name="height">高さ</param>
		public GraphicsRectangle(IIncludeChildGraphics parent, Point location, int width, int height) {
			// Does the same setup as the plain constructor, then records the link on both sides so
			// that parent.ChildItems and this shape's ParentItems agree.
			InitializeGraphicsRectangle(location, width, height);

			if (parent != null) {
				// 親グラフィックアイテムを追加する
				_parentItems.Add((IGraphicsBase)parent);
				// 自分も親グラフィックアイテムに追加する
				if (!parent.ChildItems.Contains(this)) {
					// The Contains check above keeps a parent that already lists this shape from
					// holding it twice.
					parent.ChildItems.Add(this);
				}
			}
		}
		#endregion

		/// <summary>指定したパラメータで初期化する</summary>
		/// <param name="location">位置</param>
		/// <param name="width">幅</param>
		/// <param name="height">高さ</param>
		protected void InitializeGraphicsRectangle(Point location, int width, int height) {

			// The soul receives this shape as its body; the lines below give it empty text and
			// mark it enabled, visible and unmarked.
			_soul = new SoulOfGraphics(this);

			_soul.ID = "";
			_soul.Tag = "";
			_soul.Message = "";
			_soul.Enabled = true;
			_soul.Visible = true;
			_soul.Marked = false;

			// The clock is read once so that the date string and the millisecond part below come
			// from the same instant.
			DateTime dt = DateTime.Now;
			// ユニークなＩＤを生成する
			string dateTimeStr = dt.ToString("yyyy/MM/dd HH:mm:ss");
			Process thisProcess = Process.GetCurrentProcess();
			string millisecond = dt.ToString("fff");
			// PC音の速さや、ロックによる同時発生回避の為
			System.Threading.Thread.Sleep(1);
			// The key joins the second-resolution time, the process id and a Stopwatch tick.
			// Because of the one-millisecond pause before the tick is read, two shapes made back
			// to back in one process get different tick values, and the process id separates
			// processes started in the same second.
			_uniqueId = dateTimeStr + "_" + thisProcess.Id.ToString() + "_" + System.Diagnostics.Stopwatch.GetTimestamp().ToString();

			// Second-resolution time, an underscore, and the three-digit millisecond value taken
			// from the same instant.
			_createDateTime = dateTimeStr + "_" + millisecond;

			// The shape owns both fonts: Dispose frees them, the font setters free a replaced one,
			// and Assign disposes the target's fonts before cloning its own into it.
			_idFont = new System.Drawing.Font("ＭＳ ゴシック", 12, System.Drawing.FontStyle.Regular);
			_idColor = Color.Black;

			_attributes = new GraphicsAttributeList();

			// Stored before the corners are built from the same numbers, so the cached size and
			// the geometry agree from the start.
			_width = width;
			_height = height;

			// 外枠関連
			_outsideFrameColor = Color.Black;
			_outsideFrameWidth = 1;
			_outsideFrameDashStyle = DashStyle.Solid;
			_outsideFrameSelectedColor = Color.RoyalBlue;
			_outsideFrameSelectedWidth = 2;
			_outsideFrameSelectedDashStyle = DashStyle.Solid;

			// 内枠関連
			_insideFrameColor = Color.White;

			// 件名関連
			_messageFont = new Font("ＭＳ ゴシック", 9, System.Drawing.FontStyle.Regular);
			_messageColor = Color.Black;
			_messageAlignment = StringAlignment.Near;
			_messageLineAlignment = StringAlignment.Near;
			_messageFormatFlags = StringFormatFlags.FitBlackBox;
			_messageTrimming = StringTrimming.EllipsisCharacter;
			_messageOverArea = false;
			_messageOffsetPoint = new Point(0, 0);

			// マーキング
			_markType = MarkType.STAR;
			_markColor = Color.Red;
			_markRange = 18;

			// 親子関係アイテム
			_parentItems = new GraphicsBaseList();
			_childItems = new GraphicsBaseList();

			// _compositionPoints[構成点]：RECTANGLE用
			_compositionPoints = new PointOnGraphicsList();
			// Example: location (10,20) with width 100 and height 50 gives corners (10,20),
			// (10,70), (110,20) and (110,70) at indexes 0 to 3.
			_compositionPoints.Add(new PointOnGraphics(location, PointOnGraphicsType.RECTANGLE, false));									// GraphicsRectangle.LEFT
			_compositionPoints.Add(new PointOnGraphics(new Point(location.X, location.Y + height), PointOnGraphicsType.RECTANGLE, false));	// GraphicsRectangle.LEFT_BOTTOM
			_compositionPoints.Add(new PointOnGraphics(new Point(location.X + width, location.Y), PointOnGraphicsType.RECTANGLE, false));	// GraphicsRectangle.RIGHT
			_compositionPoints.Add(new PointOnGraphics(new Point(location.X + width, location.Y + height), PointOnGraphicsType.RECTANGLE, false));	// GraphicsRectangle.RIGHT_BOTTOM
			// Corners that share an edge are linked: 0 and 1 share X, 0 and 2 share Y, 2 and 3
			// share X, and 1 and 3 share Y. The Width and Height setters and a corner drag shift
			// these partners by the same difference, which keeps the four points an upright
			// rectangle.
			_compositionPoints[0].SynchronizeX.Add(_compositionPoints[1]);
			_compositionPoints[0].SynchronizeY.Add(_compositionPoints[2]);
			_compositionPoints[1].SynchronizeX.Add(_compositionPoints[0]);
			_compositionPoints[1].SynchronizeY.Add(_compositionPoints[3]);
			_compositionPoints[2].SynchronizeX.Add(_compositionPoints[3]);
			_compositionPoints[2].SynchronizeY.Add(_compositionPoints[0]);
			_compositionPoints[3].SynchronizeX.Add(_compositionPoints[2]);
			_compositionPoints[3].SynchronizeY.Add(_compositionPoints[1]);

			// _centerOfGravity : 重心点
			_centerOfGravity = new CenterOfGravity(GetCenterOfGravityPoint(), PointOnGraphicsType.ELLIPSE, true);
			_centerOfGravity.InsideFrameColorSelected = Color.Blue;

			// イベントを追加する
			foreach (PointOnGraphics point in _compositionPoints) {
				point.OnRefresh += new GraphicsRefreshCanvasEventHandler(CompositionOnRefresh);
				point.OnPointChanged += new PointOnGraphicsMoveEventHandler(CompositionPointChanged);
			}
		}

		#region リソースの解放

		/// <summary>ファイナライザ</summary>
		~GraphicsRectangle() {
			// Passing false leaves the corner objects and the center object alone.
			Dispose(false);
		}

		/// <summary>リソースの解放</summary>
		public void Dispose() {
			Dispose(true);
			//ガベージコレクションを抑制
			GC.SuppressFinalize(this);
		}

		/// <summary>リソースの解放</summary>
		/// <param name="disposing">管理対象リソースを解放するかどうか</param>
		protected virtual void Dispose(bool disposing) {
			// The flag makes a second call do nothing.
			if (!this.disposed) {
				// 破棄するオブジェクトが参照しているオブジェクトの解放
				if (disposing) {
					foreach (PointOnGraphics disposingPoint in _compositionPoints) {
						disposingPoint.Dispose();
					}
					_centerOfGravity.Dispose();
				}

				// フォント解放
				if (_idFont != null) {
					_idFont.Dispose();
				}
				if (_messageFont != null) {
					_messageFont.Dispose();
				}
			}
			disposed = true;
		}
		/// <summary>リソース解放済みかどうかを保持します</summary>
		private bool disposed = false;
		#endregion

		/// <summary>解放処理</summary>
		/// <param name="parent">親IIncludeChildGraphics</param>
		public void Release(IIncludeChildGraphics parent) {
			// 親がいる場合は、親子関係を解除する
			if (parent != null) {
				// 親GraphicItemのChildGraphicsから自分を削除する
				parent.ChildItems.RemoveAll(target => { return target.Equals(this); });
				// 自分のParentItemsから親を削除する
				_parentItems.RemoveAll(target => { return target.Equals(parent); });
			}

			// Before this point the parent and this shape each drop the other from their lists.
			// The soul is left only once no parent remains, so a shape still held by another
			// parent keeps its ID and text there.
			if (_soul != null) {
				// 共有アイテムが自分であれば、自分が行ってもらい
				if (_parentItems.Count.Equals(0)) {
					_soul.RemoveBody(this, false);
					_soul = null;
				}
			}

			// 親がいない場合、自分(親)の子Items
			if (_parentItems.Count.Equals(0)) {
				// 保持している子解放処理
				GraphicsBaseList removingList = new GraphicsBaseList();
				// Children are collected first because each child's Release removes itself from
				// this ChildItems, and doing that inside a foreach over the same list would break
				// the enumeration.
				foreach (IGraphicsBase item in ChildItems) {
					IIncludeChildGraphics childObj = item as IIncludeChildGraphics;
					// Only children that still name this shape as a parent are released; an entry
					// without that back link is left alone.
					if (childObj != null && childObj.ParentItems.Contains(this)) {
						removingList.Add(item);
					}
				}

				// 子を解放する
				foreach (IGraphicsBase removeObject in removingList) {
					// The method is looked up on the runtime type, so any child class that exposes
					// a public Release(IIncludeChildGraphics) is released, not only this class; a
					// child type without such a method is skipped. Each child applies the same
					// rule, so a grandchild still held by another parent survives.
					Type[] argTypes = new Type[] { typeof(IIncludeChildGraphics) };
					System.Reflection.MethodInfo methodInfo = removeObject.GetType().GetMethod("Release", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, argTypes, null);
					if (methodInfo != null) {
						object[] args = new object[] { this };
						methodInfo.Invoke(removeObject, args);
					}
				}
			}
		}

		/// <summary>コンテキストメニュー</summary>
		protected virtual void CreateContextMenuStrip() {

			// Every item gets a Name that serves as its key. ControlContextMenu finds items by
			// these names, so renaming one silently stops its enable or check logic. Subclasses
			// can override this method to build a different menu.
			_contextMenu = new ContextMenuStrip();

			// 表示順序
			ToolStripMenuItem item0;
			item0 = new ToolStripMenuItem("順序(&R)", null, null, "OnChangePriority");
			_contextMenu.Items.Add(item0);

			// Each of these handlers only raises OnDoChangePriority with a direction; the new
			// Priority value is set by whoever handles the event.
			item0.DropDown.Items.Add(new ToolStripMenuItem("最前面へ移動(&T)", null, new EventHandler(OnChangePriorityTop_Click), "OnChangePriorityTop"));
			item0.DropDown.Items.Add(new ToolStripMenuItem("最背面へ移動(&K)", null, new EventHandler(OnChangePriorityBottom_Click), "OnChangePriorityBottom"));
			item0.DropDown.Items.Add(new ToolStripMenuItem("前面へ移動(&F)", null, new EventHandler(OnChangePriorityUp_Click), "OnChangePriorityUp"));
			item0.DropDown.Items.Add(new ToolStripMenuItem("背面へ移動(&B)", null, new EventHandler(OnChangePriorityDown_Click), "OnChangePriorityDown"));

			ToolStripSeparator sep1 = new ToolStripSeparator();
			sep1.Name = "Separator1";
			_contextMenu.Items.Add(sep1);

			_contextMenu.Items.Add(new ToolStripMenuItem("新ウィンドウでダイブ(&J)", null, new EventHandler(OnDiveInNewWindow_Click), "OnDiveInNewWindow"));

			ToolStripSeparator sep2 = new ToolStripSeparator();
			sep2.Name = "Separator2";
			_contextMenu.Items.Add(sep2);

			// Item
			_contextMenu.Items.Add(new ToolStripMenuItem("コピー(&C)", null, new EventHandler(OnCopy_Click), "OnCopy"));
			_contextMenu.Items.Add(new ToolStripMenuItem("コピー(追加)(&N)", null, new EventHandler(OnCopyAdd_Click), "OnCopyAdd"));

			ToolStripSeparator sep3 = new ToolStripSeparator();
			sep3.Name = "Separator3";
			_contextMenu.Items.Add(sep3);

			// 削除
			_contextMenu.Items.Add(new ToolStripMenuItem("削除(&D)", null, new EventHandler(OnDoDelete_Click), "OnDoDelete"));

			ToolStripSeparator sep0 = new ToolStripSeparator();
			sep0.Name = "Separator0";
			_contextMenu.Items.Add(sep0);

			// Soul関連
			item0 = new ToolStripMenuItem("SoulLinkMapコンボ(&P)", null, null, "OnSoulLinkMapCombo");
			_contextMenu.Items.Add(item0);

			// Enabled only when more than one body shares the soul; see ControlContextMenu.
			item0.DropDown.Items.Add(new ToolStripMenuItem("Soul共有のBody一括オープン(&B)", null, new EventHandler(OnBodyListOpenInNewWindow_Click), "OnBodyListOpenInNewWindow"));
			
			ToolStripSeparator sep4 = new ToolStripSeparator();
			sep4.Name = "Separator4";
			_contextMenu.Items.Add(sep4);

			_contextMenu.Items.Add(new ToolStripMenuItem("Soulを入れ替える(&U)", null, new EventHandler(OnDoTwinSoul_Click), "OnDoTwinSoul"));
			_contextMenu.Items.Add(new ToolStripMenuItem("SoulMateを追加する(&Z)", null, new EventHandler(OnDoAddSoulMate_Click), "OnDoAddSoulMate"));
			_contextMenu.Items.Add(new ToolStripMenuItem("SoulMateを編集する(&V)", null, new EventHandler(OnDoEditSoulMate_Click), "OnDoEditSoulMate"));

			ToolStripSeparator sep5 = new ToolStripSeparator();
			sep5.Name = "Separator5";
			_contextMenu.Items.Add(sep5);

			_contextMenu.Items.Add(new ToolStripMenuItem("Body一覧(&B)", null, new EventHandler(OnBodyList_Click), "OnBodyList"));

			ToolStripSeparator sep6 = new ToolStripSeparator();
			sep6.Name = "Separator6";
			_contextMenu.Items.Add(sep6);

			_contextMenu.Items.Add(new ToolStripMenuItem("Soulを独立させる(&L)", null, new EventHandler(OnSoulIndependent_Click), "OnSoulIndependent"));

			ToolStripSeparator sep7 = new ToolStripSeparator();
			sep7.Name = "Separator7";
			_contextMenu.Items.Add(sep7);

			// 項目の編集
			_contextMenu.Items.Add(new ToolStripMenuItem("ID編集(&I)", null, new EventHandler(OnEditId_Click), "OnEditId"));
			_contextMenu.Items.Add(new ToolStripMenuItem("タグ編集(&T)", null, new EventHandler(OnEditTag_Click), "OnEditTag"));
			_contextMenu.Items.Add(new ToolStripMenuItem("メッセージ編集(&M)", null, new EventHandler(OnEditMessage_Click), "OnEditMessage"));

			// The check mark on this item is refreshed from the soul each time the menu opens.
			_contextMenu.Items.Add(new ToolStripMenuItem("マーク(&K)", null, new EventHandler(OnMark_Click), "OnMark"));
			_contextMenu.Items.Add(new ToolStripMenuItem("属性編集(&W)", null, new EventHandler(OnEditAttribute_Click), "OnEditAttribute"));

			ToolStripSeparator sep8 = new ToolStripSeparator();
			sep8.Name = "Separator8";
			_contextMenu.Items.Add(sep8);

			// スタイル.ウインドウ
			_contextMenu.Items.Add(new ToolStripMenuItem("書式を設定する(&S)", null, new EventHandler(OnDetailProperty_Click), "OnDetailProperty"));

			ToolStripSeparator sep9 = new ToolStripSeparator();
			sep9.Name = "Separator9";
			_contextMenu.Items.Add(sep9);

			// Import Ot Export
			item0 = new ToolStripMenuItem("インポート／エクスポート(&X)", null, null, "OnImportOtExport");
			_contextMenu.Items.Add(item0);

			item0.DropDown.Items.Add(new ToolStripMenuItem("インポート(&I)", null, new EventHandler(OnImport_Click), "OnImport"));
			item0.DropDown.Items.Add(new ToolStripMenuItem("エクスポート(&O)", null, new EventHandler(OnExport_Click), "OnExport"));
		}

		/// <summary>
		/// Builds the menu on first use only, then raises OnContextMenuStripCreateCompleted once so
		/// the host can add or change items; later right clicks reuse the same strip.
		/// </summary>
		private void CreateContextMenu() {
			if (_contextMenu == null) {
				CreateContextMenuStrip();
				if (OnContextMenuStripCreateCompleted != null) {
					OnContextMenuStripCreateCompleted(this, EventArgs.Empty);
				}
			}
		}

		#region protected void OnChangePriorityXXX
		/// <summary>最前面へ移動クリックイベント</summary>
		protected void OnChangePriorityTop_Click(object sender, EventArgs e) {
			if (OnDoChangePriority != null) {
				OnDoChangePriority(this, new DoChangePriorityEventArgs(PriorityChanging.TOP_PRIORITY));
			}
		}

		/// <summary>最背面へ移動クリックイベント</summary>
		protected void OnChangePriorityBottom_Click(object sender, EventArgs e) {
			if (OnDoChangePriority != null) {
				OnDoChangePriority(this, new DoChangePriorityEventArgs(PriorityChanging.BOTTOM_PRIORITY));
			}
		}

		/// <summary>前面へ移動クリックイベント</summary>
		protected void OnChangePriorityUp_Click(object sender, EventArgs e) {
			if (OnDoChangePriority != null) {
				OnDoChangePriority(this, new DoChangePriorityEventArgs(PriorityChanging.UP_PRIORITY));
			}
		}

		/// <summary>背面へ移動クリックイベント</summary>
		protected void OnChangePriorityDown_Click(object sender, EventArgs e) {
			if (OnDoChangePriority != null) {
				OnDoChangePriority(this, new DoChangePriorityEventArgs(PriorityChanging.DOWN_PRIORITY));
			}
		}
		#endregion

		/// <summary>Soul共有のBody一括オープンクリックイベント</summary>
		protected virtual void OnBodyListOpenInNewWindow_Click(object sner, EventArgs e) {
			// The sender is ignored here and in the following click handlers; the event always
			// names this shape as its source.
			if (OnBodyListOpenInNewWindow != null) {
				OnBodyListOpenInNewWindow(this, new EventArgs());
			}
		}

		/// <summary>新ウィンドウでダイブクリックイベント</summary>
		protected virtual void OnDiveInNewWindow_Click(object sner, EventArgs e) {
			if (OnDiveInNewWindow != null) {
				OnDiveInNewWindow(this, new EventArgs());
			}
		}
		
		/// <summary>コピークリックイベント</summary>
		protected virtual void OnCopy_Click(object sender, EventArgs e) {
			if (OnCopy != null) {
				OnCopy(this, new EventArgs());
			}
		}
		
		/// <summary>コピー（追加）クリックイベント</summary>
		protected virtual void OnCopyAdd_Click(object sender, EventArgs e) {
			if (OnCopyAdd != null) {
				OnCopyAdd(this, new EventArgs());
			}
		}

		/// <summary>Body一覧クリックイベント</summary>
		protected virtual void OnBodyList_Click(object sender, EventArgs e) {
			if (OnBodyList != null) {
				OnBodyList(this, new EventArgs());
			}
		}

		/// <summary>Soulを入れ替えるクリックイベント</summary>
		protected virtual void OnDoTwinSoul_Click(object sender, EventArgs e) {
			if (OnDoTwinSoul != null) {
				OnDoTwinSoul(this, new EventArgs());
			}
		}

		/// <summary>SoulMateを追加するクリックイベント</summary>
		public virtual void OnDoAddSoulMate_Click(object sender, EventArgs e) {
			if (OnDoAddSoulMate != null) {
				OnDoAddSoulMate(this, new EventArgs());
			}
		}

		/// <summary>SoulMateを編集するクリックイベント</summary>
		public virtual void OnDoEditSoulMate_Click(object sender, EventArgs e) {
			if (OnDoEditSoulMate != null) {
				OnDoEditSoulMate(this, new EventArgs());
			}
		}

		/// <summary>IDを編集するクリックイベント</summary>
		public virtual void OnEditId_Click(object sender, EventArgs e) {

			// Ends any drag and releases a grabbed corner first, so the shape does not keep
			// following the mouse while the text box is open.
			EndDragging();

			// メッセージ編集用テキストボックス生成する
			CustomEditTextBox textBox = new CustomEditTextBox(ID);
			// OnPropertyChanged writes each keystroke straight into ID, so this shape and every
			// body sharing its soul update while the user types.
			textBox.DataBindings.Add(new Binding("Text", this, "ID", true, DataSourceUpdateMode.OnPropertyChanged));

			textBox.Name = "idTextBox";
			textBox.TabIndex = 0;
			textBox.Size = new Size(165, 19);
			Point formLocation = Location;
			// The box sits just above the shape: top-left Y minus the box height minus 2, clamped
			// to 0. With the shape at Y 10 and a 19-pixel box, 10 - 19 - 2 gives -11, so it goes
			// to 0 and overlaps the shape.
			formLocation.Offset(new Point(0, -textBox.Height));
			formLocation.Y -= 2;
			if (formLocation.Y < 0) {
				formLocation.Y = 0;
			}
			textBox.Location = formLocation;

			textBox.Multiline = false;
			textBox.AcceptsReturn = false;
			textBox.ScrollBars = ScrollBars.Both;
			textBox.ImeMode = ImeMode.NoControl;
			textBox.ShortcutsEnabled = true;

			// イベントを登録します
			textBox.OnKeyDownEnter += new EventHandler(textBox_OnKeyDownEnter);
			textBox.OnKeyDownEscape += new EventHandler(textBox_OnKeyDownEscape);
			textBox.Leave += new EventHandler(textBox_Leave);

			textBox.AllowDrop = true;
			textBox.DragEnter += new DragEventHandler(textBox_DragEnter);
			textBox.DragDrop += new DragEventHandler(textBox_DragDrop);

			// 渡す
			if (OnEditId != null) {
				// The box is not placed on any control here; the OnEditId handler has to add it to
				// a container for it to appear.
				OnEditId(this, textBox);
			}
		}

		/// <summary>Tagを編集するクリックイベント</summary>
		public virtual void OnEditTag_Click(object sender, EventArgs e) {

			EndDragging();

			// メッセージ編集用テキストボックス生成する
			CustomEditTextBox textBox = new CustomEditTextBox(Tag);
			// Works like ID editing but is bound to Tag and is wider; Tag changes do not trigger
			// the ID-modified report in textBox_Leave.
			textBox.DataBindings.Add(new Binding("Text", this, "Tag", true, DataSourceUpdateMode.OnPropertyChanged));

			textBox.Name = "tagTextBox";
			textBox.TabIndex = 0;
			textBox.Size = new Size(300, 19);
			Point formLocation = Location;
			formLocation.Offset(new Point(0, -textBox.Height));
			formLocation.Y -= 2;
			if (formLocation.Y < 0) {
				formLocation.Y = 0;
			}
			textBox.Location = formLocation;

			textBox.Multiline = false;
			textBox.AcceptsReturn = false;
			textBox.ScrollBars = ScrollBars.Both;
			textBox.ImeMode = ImeMode.NoControl;

			// イベントを登録します
			textBox.OnKeyDownEnter += new EventHandler(textBox_OnKeyDownEnter);
			textBox.OnKeyDownEscape += new EventHandler(textBox_OnKeyDownEscape);
			textBox.Leave += new EventHandler(textBox_Leave);

			textBox.AllowDrop = true;
			textBox.DragEnter += new DragEventHandler(textBox_DragEnter);
			textBox.DragDrop += new DragEventHandler(textBox_DragDrop);

			// 渡す
			if (OnEditTag != null) {
				OnEditTag(this, textBox);
			}
		}

		/// <summary>メッセージを編集するクリックイベント</summary>
		public virtual void OnEditMessage_Click(object sender, EventArgs e) {

			EndDragging();

			// メッセージ編集用テキストボックス生成する
			CustomEditTextBox textBox = new CustomEditTextBox(Message);
			textBox.DataBindings.Add(new Binding("Text", this, "Message", true, DataSourceUpdateMode.OnPropertyChanged));

			textBox.Name = "messageTextBox";
			textBox.TabIndex = 0;
			textBox.Size = new Size(300, 200);
			Point formLocation = Location;
			// The message box opens 20 pixels right of and below the top-left corner, so it starts
			// inside the shape, and it accepts several lines.
			formLocation.Offset(new Point(20, 20));
			if (formLocation.Y < 0) {
				formLocation.Y = 0;
			}
			textBox.Location = formLocation;

			textBox.Multiline = true;
			textBox.AcceptsReturn = true;
			textBox.ScrollBars = ScrollBars.Both;
			textBox.ImeMode = ImeMode.NoControl;

			// イベントを登録します
			textBox.OnKeyDownEnter += new EventHandler(textBox_OnKeyDownEnter);
			textBox.OnKeyDownEscape += new EventHandler(textBox_OnKeyDownEscape);
			textBox.Leave += new EventHandler(textBox_Leave);

			textBox.AllowDrop = true;
			textBox.DragEnter += new DragEventHandler(textBox_DragEnter);
			textBox.DragDrop += new DragEventHandler(textBox_DragDrop);

			// 渡す
			if (OnEditMessage != null) {
				OnEditMessage(this, textBox);
			}
		}

		/// <summary>
		/// Enter closes the box by disposing it; the binding has already copied the text into the
		/// property.
		/// </summary>
		protected void textBox_OnKeyDownEnter(object sender, EventArgs e) {
			(sender as IDisposable).Dispose();
		}
		/// <summary>
		/// Escape puts back InitValue, which the binding writes back to the bound property, and
		/// clears Modified so that textBox_Leave reports no ID change for it.
		/// </summary>
		protected void textBox_OnKeyDownEscape(object sender, EventArgs e) {
			CustomEditTextBox editTextBox = sender as CustomEditTextBox;
			editTextBox.Text = editTextBox.InitValue;
			editTextBox.Modified = false;
			editTextBox.Dispose();
		}

		/// <summary>
		/// Only the box named idTextBox in OnEditId_Click reports a change, and only when the user
		/// edited it; every box is disposed when focus leaves it.
		/// </summary>
		protected void textBox_Leave(object sender, EventArgs e) {
			TextBox editTextBox = sender as TextBox;
			if (editTextBox.Name.Equals("idTextBox")) {
				if (OnEditIdModified != null && editTextBox.Modified) {
					OnEditIdModified(this, editTextBox);
				}
			}
			editTextBox.Dispose();
		}

		/// <summary>EditTextBoxでドラッグした時</summary>
		protected void textBox_DragEnter(object sender, DragEventArgs e) {
			// Copy is allowed only when the drag carries a file list; anything else is refused.
			e.Effect = (e.Data.GetData(DataFormats.FileDrop) != null) ? DragDropEffects.Copy : DragDropEffects.None;
		}
		/// <summary>EditTextBoxでドロップした時</summary>
		protected void textBox_DragDrop(object sender, DragEventArgs e) {

			// Replaces the box text with the contents of the dropped files, each read with the
			// system default encoding; a newline goes only between files that were actually read.
			TextBox editTextBox = sender as TextBox;

			if (editTextBox == null) {
				return;
			}
			editTextBox.Text = string.Empty;

			string newLine = "";
			foreach (string fileName in (string[])e.Data.GetData(DataFormats.FileDrop, false)) {
				// Only paths that still exist, are not directories and are at most 100 × 1024 =
				// 102400 bytes are read; the rest are skipped without notice.
				FileInfo fileInfo = new FileInfo(fileName);
				FileAttributes fileAttributes = fileInfo.Attributes;

				// ファイルのみ対象
				if (fileInfo.Exists && (fileAttributes & FileAttributes.Directory) != FileAttributes.Directory && fileInfo.Length <= (100*1024)) {
					StreamReader streamReader = new StreamReader(fileName, Encoding.Default);
					editTextBox.AppendText(newLine + streamReader.ReadToEnd());
					streamReader.Close();
					newLine = Environment.NewLine;
				}
			}
		}

		/// <summary>属性を編集クリックイベント</summary>
		public virtual void OnEditAttribute_Click(object sender, EventArgs e) {
			if (OnEditAttribute != null) {
				OnEditAttribute(this, new EventArgs());
			}
		}

		/// <summary>マーククリックイベント</summary>
		protected void OnMark_Click(object sender, EventArgs e) {
			// The flag lives on the soul, so every body sharing it shows or hides the mark
			// together.
			_soul.Marked = !_soul.Marked;
			(sender as ToolStripMenuItem).Checked = _soul.Marked;

			Refresh();
		}

		/// <summary>独立化クリックイベント</summary>
		protected void OnSoulIndependent_Click(object sender, EventArgs e) {

			// The copy gets the current soul's soul-mate list. Assigning it through Soul detaches
			// this body from the old soul and attaches it to the copy, so later ID or message
			// edits no longer reach the bodies left on the old soul.
			SoulOfGraphics newSoul = (SoulOfGraphics)_soul.Clone();
			newSoul.SoulMateList = Soul.SoulMateList;

			Soul = newSoul;

			Refresh();
		}

		/// <summary>詳細を設定クリックイベント</summary>
		protected void OnDetailProperty_Click(object sender, EventArgs e) {
			if (OnEditProperty != null) {
				OnEditProperty(this, new EventArgs());
			}
		}

		protected void OnDoDelete_Click(object sender, EventArgs e) {
			if (OnDoDelete != null) {
				OnDoDelete(this, new EventArgs());
			}
		}

		private void OnPopUpMenu01Click(object sender, EventArgs e) {
			Height = Width;
		}
		private void OnPopUpMenu02Click(object sender, EventArgs e) {
			Width = Height;
		}
		private void OnPopUpMenu03Click(object sender, EventArgs e) {
			Width = Width / 2;
			Height = Height / 2;
		}
		private void OnPopUpMenu04Click(object sender, EventArgs e) {
			Width = Width * 2;
			Height = Height * 2;
		}

		/// <summary>インポートクリックイベント</summary>
		protected void OnImport_Click(object sender, EventArgs e) {
			if (OnImport != null) {
				OnImport(this, new EventArgs());
			}
		}

		/// <summary>エクスポートクリックイベント</summary>
		protected void OnExport_Click(object sender, EventArgs e) {
			if (OnExport != null) {
				OnExport(this, new EventArgs());
			}
		}

		/// <summary>メニューの制御</summary>
		protected virtual void ControlContextMenu() {

			// Runs before each showing of the menu. The body-list actions and Independent make
			// sense only when the soul has more than one body, and the mark item mirrors the
			// soul's flag.
			if (_contextMenu.Items.ContainsKey("OnSoulLinkMapCombo")) {
				ToolStripMenuItem parent = _contextMenu.Items["OnSoulLinkMapCombo"] as ToolStripMenuItem;
				// 新ウィンドウで個別オープン
				if (parent.DropDown.Items.ContainsKey("OnBodyListOpenInNewWindow")) {
					parent.DropDown.Items["OnBodyListOpenInNewWindow"].Enabled = _soul.BodyList.Count > 1;
				}
			}
			if (_contextMenu.Items.ContainsKey("OnBodyList")) {
				_contextMenu.Items["OnBodyList"].Enabled = _soul.BodyList.Count > 1;
			}
			if (_contextMenu.Items.ContainsKey("OnSoulIndependent")) {
				_contextMenu.Items["OnSoulIndependent"].Enabled = _soul.BodyList.Count > 1;
			}
			// ブックマーク
			if (_contextMenu.Items.ContainsKey("OnMark")) {
				(_contextMenu.Items["OnMark"] as ToolStripMenuItem).Checked = _soul.Marked;
			}
		}

		#region SoulLinkMap用

		/// <summary>Soul (☆)</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("識別")]
		[Description("魂(ハート)")]
		public virtual SoulOfGraphics Soul {
			get { return _soul; }
			set {
				// 変更なし
				if (value == null) {
					// A null value detaches this body and gives it a fresh soul of its own instead
					// of leaving _soul empty, because ID and the other text properties read
					// through it.
					if (_soul != null) {
						_soul.RemoveBody(this, false);
					}
					_soul = new SoulOfGraphics(this);
					return;
				}
				// Without this check, reassigning the current soul would remove the body and add
				// it again.
				if (value.Equals(_soul)) {
					return;
				}

				// 初期登録
				if (_soul == null) {
					_soul = value;
					_soul.AddBody(this, false);
				}
				else {
					_soul.RemoveBody(this, false);
					_soul = value;
					_soul.AddBody(this, false);
				}
			}
		}

		/// <summary>名前</summary>
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("識別")]
		[Description("名前です")]
		public string ID {
			get { return _soul.ID; }
			set {
				// Compares first, so an unchanged value, such as a bound text box writing back the
				// same string, causes no repaint.
				if (!value.Equals(ID)) {
					_soul.ID = value;
					Refresh();
				}
			}
		}

		/// <summary>Tag</summary>
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("識別")]
		[Description("タグを入力します")]
		public string Tag {
			get { return _soul.Tag; }
			set {
				if (!value.Equals(Tag)) {
					_soul.Tag = value;
					Refresh();
				}
			}
		}

		/// <summary>Message</summary>
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("メッセージ")]
		[Description("メッセージ内容です")]
		public string Message {
			get { return _soul.Message; }
			set {
				if (!value.Equals(_soul.Message)) {
					_soul.Message = value;
					Refresh();
				}
			}
		}

		/// <summary>Mark</summary>
		[DefaultValue(false)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("識別")]
		[Description("マーキングするかどうか")]
		public bool Marked {
			get { return _soul.Marked; }
			set {
				if (!value.Equals(_soul.Marked)) {
					_soul.Marked = value;
					Refresh();
				}
			}
		}

		/// <summary>コンテキストメニュー</summary>
		public ContextMenuStrip ContextMenu {
			get { return _contextMenu; }
		}

		/// <summary>一般ID部（SoulLinkMap用）</summary>
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("識別")]
		[Description("ユニークに生成時された識別IDです")]
		public string UniqueID {
			get { return _uniqueId; }
		}

		/// <summary>CreateDateTime</summary>
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("識別")]
		[Description("生成された時刻です")]
		public string CreateDateTime {
			get { return _createDateTime; }
		}


		/// <summary>フォント(ID)</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("識別")]
		[Description("名前のフォントを指定します")]
		public Font IDFont {
			get { return _idFont; }
			set {
				// Disposes the old font when the new value is not equal to it, then takes the new
				// one; unlike most setters, this one does not call Refresh.
				if (_idFont != null) {
					if (!value.Equals(_idFont)) {
						_idFont.Dispose();
					}
				}
				_idFont = value; 
			}
		}

		/// <summary>色(ID)</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("識別")]
		[Description("名前の色を指定します")]
		public virtual Color IDColor {
			get { return _idColor; }
			set {
				if (!value.Equals(_idColor)) {
					_idColor = value;
					Refresh();
				}
			}
		}

		/// <summary>プロパティグリッド用</summary>
		private bool ShouldSerializeIDColor() {
			// The property grid uses this to decide bold display and Reset: only a color other
			// than the constructor default, black, counts as changed. Comparing ARGB values treats
			// a named black and an equal literal color as the same.
			Color tmpColor = IDColor;
			return ! tmpColor.ToArgb().Equals(Color.Black.ToArgb());
		}

		/// <summary>フォント(Messge)</summary>
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("メッセージ")]
		[Description("メッセージのフォントを指定します")]
		public Font MessageFont {
			get { return _messageFont; }
			set {
				if (_messageFont != null) {
					if (!value.Equals(_messageFont)) {
						_messageFont.Dispose();
					}
				}
				_messageFont = value;
			}
		}

		/// <summary>色(Message)</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("メッセージ")]
		[Description("メッセージの色を指定します")]
		public Color MessageColor {
			get { return _messageColor; }
			set {
				if (!value.Equals(_messageColor)) {
					_messageColor = value;
					Refresh();
				}
			}
		}

		/// <summary>プロパティグリッド用</summary>
		private bool ShouldSerializeMessageColor() {
			Color tmpColor = MessageColor;
			return !tmpColor.ToArgb().Equals(Color.Black.ToArgb());
		}

		/// <summary>水平位置(Message)</summary>
		[DefaultValue(StringAlignment.Near)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("メッセージ")]
		[Description("水平方向のメッセージの位置合わせを行います")]
		public StringAlignment MessageAlignment {
			get {
				return _messageAlignment;
			}
			set {
				if (!value.Equals(_messageAlignment)) {
					_messageAlignment = value;
					Refresh();
				}
			}
		}

		/// <summary>垂直位置(Message)</summary>
		[DefaultValue(StringAlignment.Near)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("メッセージ")]
		[Description("垂直方向のメッセージの位置合わせを行います")]
		public StringAlignment MessageLineAlignment {
			get {
				return _messageLineAlignment;
			}
			set {
				if (!value.Equals(_messageLineAlignment)) {
					_messageLineAlignment = value;
					Refresh();
				}
			}
		}

		/// <summary>フォーマットフラグス(Message)</summary>
		[DefaultValue(StringFormatFlags.FitBlackBox)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("メッセージ")]
		[Description("メッセージのクリッピングと折り返しの方法を指定します")]
		public StringFormatFlags MessageFormatFlags {
			get {
				return _messageFormatFlags;
			}
			set {
				if (!value.Equals(_messageFormatFlags)) {
					_messageFormatFlags = value;
					Refresh();
				}
			}
		}

		/// <summary>トリミング(Message)</summary>
		[DefaultValue(StringTrimming.EllipsisCharacter)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("メッセージ")]
		[Description("レイアウト形状に収まらない文字のトリムの方法を指定します")]
		public StringTrimming MessageTrimming {
			get {
				return _messageTrimming;
			}
			set {
				if (!value.Equals(_messageTrimming)) {
					_messageTrimming = value;
					Refresh();
				}
			}
		}

		/// <summary>図形からのはみ出しを許可する(Message)</summary>
		[DefaultValue(false)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("メッセージ")]
		[Description("メッセージを図形領域外に描画することを許可します")]
		public bool MessageOverArea {
			get {
				return _messageOverArea;
			}
			set {
				if (!value.Equals(_messageOverArea)) {
					_messageOverArea = value;
					Refresh();
				}
			}
		}

		/// <summary>表示位置オフセット(Message)</summary>
		[ReadOnly(false)]
		[Browsable(true)]
		[Category("メッセージ")]
		[Description("メッセージを表示する位置のオフセット")]
		public Point MessageOffsetPoint {
			get {
				return _messageOffsetPoint;
			}
			set {
				if (!value.Equals(_messageOffsetPoint)) {
					_messageOffsetPoint = value;
					Refresh();
				}
			}
		}

		/// <summary>プロパティグリッド用</summary>
		private bool ShouldSerializeMessageOffsetPoint() {
			return !MessageOffsetPoint.Equals(new Point(0, 0));
		}

		/// <summary>タイプ(Mark)</summary>
		[DefaultValue(MarkType.STAR)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("識別")]
		[Description("マーキングの種別を指定します")]
		public virtual MarkType MarkType {
			get { return _markType; }
			set {
				if (!value.Equals(_markType)) {
					_markType = value;
					Refresh();
				}
			}
		}

		/// <summary>色(Mark)</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("識別")]
		[Description("マーキングの色を指定します")]
		public virtual System.Drawing.Color MarkColor {
			get { return _markColor; }
			set {
				if (!value.Equals(_markColor)) {
					_markColor = value;
					Refresh();
				}
			}
		}

		/// <summary>プロパティグリッド用</summary>
		private bool ShouldSerializeMarkColor() {
			Color tmpColor = MarkColor;
			return !tmpColor.ToArgb().Equals(Color.Red.ToArgb());
		}

		/// <summary>大きさ(Mark)</summary>
		[DefaultValue(9)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("識別")]
		[Description("マーキングの大きさを指定します")]
		public int MarkRange {
			get { return _markRange; }
			// A negative size is dropped silently and the old value stays.
			set {
				// 負は許可しない
				if (value < 0) {
					return;
				}

				if (!value.Equals(_markRange)) {
					_markRange = value;
					Refresh();
				}
			}
		}

		/// <summary>優先順位</summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("情報")]
		[Description("描画時の優先順位を指定します")]
		public int Priority {
			get { return _priority; }
			// The old value is stored first so that OnPriorityChanged receives both; going from 3
			// to 5 sets PreviousPriority to 3 and raises the event with 3 and 5.
			set {
				if (!value.Equals(_priority)) {
					PreviousPriority = _priority;
					_priority = value;
					if (OnPriorityChanged != null) {
						OnPriorityChanged(this, new PriorityChangedEventArgs(PreviousPriority, Priority));
					}
				}
			}
		}

		/// <summary>直前優先順位</summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("情報")]
		[Description("描画時の直前に変更された優先順位を指定します")]
		public int PreviousPriority {
			get { return _previousPriority; }
			set {
				if (!value.Equals(_previousPriority)) {
					_previousPriority = value;
				}
			}
		}

		/// <summary>有効かどうか</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("情報")]
		[DefaultValue(true)]
		[Description("利用可否を指定します")]
		public bool Enabled {
			get { return _enabled; }
			set {
				if (!value.Equals(_enabled)) {
					// A hidden shape cannot be enabled, and disabling deselects the shape, which
					// also ends any drag.
					if (!Visible && value) {
						return;
					}

					_enabled = value;
					if (!_enabled) {
						Selected = false;
					}
				}
			}
		}

		/// <summary>可視かどうか</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("情報")]
		[DefaultValue(true)]
		[Description("可視かどうか指定します")]
		public virtual bool Visible {
			get { return _visible; }
			set {
				if (!value.Equals(_visible)) {
					_visible = value;
					// Showing re-enables the shape and hiding disables it, so a shape that was
					// disabled on purpose comes back enabled after being hidden and shown again.
					if (_visible) {
						if (!Enabled) {
							Enabled = true;
						}
					}
					else {
						Enabled = false;
					}
					Refresh();
				}
			}
		}

		/// <summary>ロックされているかどうか</summary>
		[DefaultValue(false)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("情報")]
		[Description("ロックされているかどうか")]
		public bool Locked {
			get { return _locked; }
			set {
				if (!value.Equals(_locked)) {
					_locked = value;
				}
			}
		}

		/// <summary>移動可能方向</summary>
		[DefaultValue(MovingStyle.FREE)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("制約")]
		[Description("移動可能な方向を指定します")]
		public MovingStyle MovingStyle {
			get { return _movingStyle; }
			set { _movingStyle = value; }
		}

		/// <summary>選択されているかどうか</summary>
		[DefaultValue(false)]
		[Browsable(true)] // プロパティグリッドに表示させる
		[ReadOnly(false)]
		[Category("情報")]
		[Description("選択されているかどうか")]
		public bool Selected {
			get { return _selected; }
			set {
				if (!value.Equals(_selected)) {

					// A hidden shape cannot be selected. Deselecting ends any drag before
					// OnSelectedChanged fires, and OnSelected fires only when the shape becomes
					// selected.
					if (!Visible && value) {
						return;
					}

					_selected = value;
					if (!_selected) {
						EndDragging();
					}
					if (OnSelectedChanged != null) {
						OnSelectedChanged(this, new SelectedChangedEventArgs(this, _selected));
					}

					if (OnSelected != null && _selected) {
						OnSelected(this, new EventArgs());
					}
					Refresh();
				}
			}
		}

		/// <summary>代表選択</summary>
		[DefaultValue(false)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("情報")]
		[Description("代表選択かどうか")]
		public bool SelectedTop {
			get { return _selectedTop; }
			set {
				if (!Visible) {
					if (value) {
						return;
					}
				}
				_selectedTop = value;
				// Restyles the corner handles: the leading selection gets hollow blue handles, and
				// the others get filled black ones.
				if (_selectedTop) {
					foreach (PointOnGraphics point in _compositionPoints) {
						point.FillArea = false;
						point.InsideFrameColor = Color.Blue;
					}
				}
				else {
					foreach (PointOnGraphics point in _compositionPoints) {
						point.FillArea = true;
						point.InsideFrameColor = Color.Black;
					}
				}
				Refresh();
			}
		}

		/// <summary>明滅中かどうか</summary>
		[DefaultValue(false)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("情報")]
		[Description("明滅中かどうか")]
		public bool IsBlink {
			get { return _isBlink; }
			set {
				if (!value.Equals(_isBlink)) {

					_isBlink = value;
					// Starts a 500 ms WinForms timer that flips _blinkToggle on each tick. Turning
					// blinking off stops and disposes the timer and resets the toggle, so the
					// steady outline comes back.
					if (value) {
						_tmr = new System.Windows.Forms.Timer();
						_tmr.Interval = 500;
						_tmr.Tick += new EventHandler(tmr_Tick);
						_tmr.Enabled = true;
					}
					else {
						_tmr.Enabled = false;
						_tmr.Tick -= tmr_Tick;
						_tmr.Dispose();
						_blinkToggle = false;
					}
					Refresh();
				}
			}
		}

		/// <summary>明滅適用時のタイマイベント</summary>
		protected void tmr_Tick(object sender, EventArgs e) {
			if (_isBlink) {
				_blinkToggle = !_blinkToggle;
				Refresh();
			}
		}

		/// <summary>４辺のドラッグを許可するかどうか</summary>
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("制約")]
		[Description("４辺のドラッグを許可するかどうか")]
		public bool CanDragFourSide {
			get { return _canDragFourSide; }
			set {
				if (!value.Equals(_canDragFourSide)) {
					_canDragFourSide = value;
				}
			}
		}

		/// <summary>角の丸め半径</summary>
		[DefaultValue(4)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("表示")]
		[Description("角を丸める場合の半径の大きさ")]
		public int CornerRadius {
			get { return _cornerRadius; }
			set {
				// 負は許可しない
				if (value < 0) {
					return;
				}

				if (!value.Equals(_cornerRadius)) {
					_cornerRadius = value;
					Refresh();
				}
			}
		}

		/// <summary>ドラッグ中かどうか</summary>
		[DefaultValue(false)]
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("情報")]
		[Description("ドラッグ中かどうか")]
		public bool Dragged {
			get { return _dragged; }
		}

		/// <summary>図形構成点ドラッグ中かどうか</summary>
		[DefaultValue(false)]
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("情報")]
		[Description("図形構成点がドラッグ中かどうか")]
		public bool DraggedCompositionPoints {
			// True while a corner is held or an edge was grabbed at mouse down.
			get { return ((_compositionPoints.SelectedPoints.Count > 0) || (_selectedSideType != SelectedSideType.NOT_SELECTSIDE)); }
		}

		/// <summary>属性</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("情報")]
		[Description("属性")]
		public virtual GraphicsAttributeList Attributes {
			get { return _attributes; }
			set {
				if (!value.Equals(_attributes)) {
					_attributes = value;
					Refresh();
				}
			}
		}


		/// <summary>塗りつぶすかどうか</summary>
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("表示")]
		[Description("内部を塗りつぶすかどうか")]
		public bool FillArea {
			get { return _fillArea; }
			set {
				if (!value.Equals(_fillArea)) {
					_fillArea = value;
					Refresh();
				}
			}
		}

		/// <summary>移動可能領域</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("制約")]
		[Description("移動可能な領域を指定します")]
		public Rectangle BoundsCanMove {
			get { return _boundsCanMove; }
			set { _boundsCanMove = value; }
		}

		/// <summary>プロパティグリッド用</summary>
		private bool ShouldSerializeBoundsCanMove() {
			Rectangle bcm = BoundsCanMove;
			return !bcm.Equals(default(Rectangle));
		}

		/// <summary>描画深度</summary>
		[DefaultValue(1)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("包含アイテム")]
		[Description("描画する包含アイテムの深度を指定します")]
		public int DrawDepth {
			get { return _drawDepth; }
			set {
				// Negative depths are ignored.
				if ((!value.Equals(_drawDepth)) && (value >= 0)) {
					_drawDepth = value;
					Refresh();
				}
			}
		}

		/// <summary>名前を表示するかどうか</summary>
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("識別")]
		[Description("名前を表示するかどうか")]
		public bool DisplayID {
			get { return _displayID; }
			set {
				if (!value.Equals(_displayID)) {
					_displayID = value;
					Refresh();
				}
			}
		}

		/// <summary>優先順位を表示するかどうか</summary>
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("識別")]
		[Description("優先順位を表示するかどうか")]
		public bool DisplayPriority {
			get { return _displayPriority; }
			set {
				if (!value.Equals(_displayPriority)) {
					_displayPriority = value;
					Refresh();
				}
			}
		}

		/// <summary>ブックマーキングするかどうか</summary>
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("識別")]
		[Description("ブックマークを表示するかどうか")]
		public bool DisplayMark {
			get { return _displayMark; }
			set {
				if (!value.Equals(_displayMark)) {
					_displayMark = value;
					Refresh();
				}
			}
		}

		/// <summary>カスタム詳細情報を表示するかどうか</summary>
		[DefaultValue(false)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("表示")]
		[Description("カスタム詳細を表示するかどうか")]
		public bool DisplayInfomation {
			get { return _displayInformation; }
			set {
				if (!value.Equals(_displayInformation)) {
					_displayInformation = value;
					Refresh();
				}
			}
		}

		/// <summary>移動可能領域を表示するかどうか</summary>
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("制約")]
		[Description("移動可能な領域に制約がある場合にその領域を表示するかどうか")]
		public bool DisplayBoundsCanMove {
			get { return _displayBoundsCanMove; }
			set {
				if (!value.Equals(_displayBoundsCanMove)) {
					_displayBoundsCanMove = value;
					Refresh();
				}
			}
		}

		/// <summary>親アイテム件数を表示するかどうか</summary>
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("包含アイテム")]
		[Description("包含するアイテム件数(親)を表示するかどうか")]
		public bool DisplayParentCount {
			get { return _displayParentCount; }
			set {
				if (!value.Equals(_displayParentCount)) {
					_displayParentCount = value;
					Refresh();
				}
			}
		}

		/// <summary>子アイテム件数を表示するかどうか</summary>
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("包含アイテム")]
		[Description("包含するアイテム件数(子)を表示するかどうか")]
		public bool DisplayChildCount {
			get { return _displayChildCount; }
			set {
				if (!value.Equals(_displayChildCount)) {
					_displayChildCount = value;
					Refresh();
				}
			}
		}

		/// <summary>Soul件数を表示するかどうか</summary>
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("情報")]
		[Description("Soul共有のアイテム数を表示するかどうか")]
		public bool DisplaySoulCount {
			get { return _displaySoulCount; }
			set {
				if (!value.Equals(_displaySoulCount)) {
					_displaySoulCount = value;
					Refresh();
				}
			}
		}

		/// <summary>SoulMate件数を表示するかどうか</summary>
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("情報")]
		[Description("SoulMate数を表示するかどうか")]
		public bool DisplaySoulMateCount {
			get { return _displaySoulMateCount; }
			set {
				if (!value.Equals(_displaySoulMateCount)) {
					_displaySoulMateCount = value;
					Refresh();
				}
			}
		}

		/// <summary>SoulMateへのリンクを表示するかどうか</summary>
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("情報")]
		[Description("SoulMateへのリンクを表示するかどうか")]
		public bool DisplaySoulMateLink {
			get { return _displaySoulMateLink; }
			set {
				if (!value.Equals(_displaySoulMateLink)) {
					_displaySoulMateLink = value;
					Refresh();
				}
			}
		}

		/// <summary>メッセージを表示するかどうか</summary>
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("情報")]
		[Description("メッセージを表示するかどうか")]
		public bool DisplayMessage {
			get { return _displayMessage; }
			set {
				if (!value.Equals(_displayMessage)) {
					_displayMessage = value;
					Refresh();
				}
			}
		}

		/// <summary>属性を表示するかどうか</summary>
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("情報")]
		[Description("属性を表示するかどうか")]
		public bool DisplayAttributes {
			get { return _displayAttributes; }
			set {
				if (!value.Equals(_displayAttributes)) {
					_displayAttributes = value;
					Refresh();
				}
			}
		}

		/// <summary>図形構成点を表示するかどうか</summary>
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("情報")]
		[Description("図形構成点を描画するかどうか")]
		public bool DisplayPointOnGraphics {
			get { return _displayPointOnGraphics; }
			set {
				if (!value.Equals(_displayPointOnGraphics)) {
					_displayPointOnGraphics = value;
					// ChangeMouseCursor gives resize cursors only over visible corners, so this
					// also switches those cursors on or off.
					foreach (PointOnGraphics point in _compositionPoints) {
						point.Visible = _displayPointOnGraphics;
					}
					Refresh();
				}
			}
		}

		/// <summary>子を描画するかどうか</summary>
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("包含アイテム")]
		[Description("包含するアイテムを図形内部に描画するかどうか")]
		public bool DoDrawChildGraphicsFigure {
			get { return _doDrawChildGraphicsFigure; }
			set {
				if (!value.Equals(_doDrawChildGraphicsFigure)) {
					_doDrawChildGraphicsFigure = value;
					Refresh();
				}
			}
		}

		/// <summary>描画領域</summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("情報")]
		[Description("描画領域です")]
		public virtual Rectangle Bounds {
			get {
				// A hidden shape reports an empty rectangle, which also makes Brush fall back to a
				// solid fill.
				if (!Visible) {
					return new Rectangle(0, 0, 0, 0);
				}
				Point location = Location;
				return new Rectangle(location.X, location.Y, Width, Height);
			}
			set {
				if (!Visible) {
					return;
				}
				if (value.Equals(new Rectangle(0, 0, 0, 0))) {
					return;
				}
				// Each corner is rescaled relative to the old rectangle. With old (0,0,100,50) and
				// new (10,10,200,100), both scales are 2, so the corner at (100,50) goes to
				// (10+200, 10+100) = (210,110). Setting the empty rectangle is ignored.
				Rectangle tmp = Bounds;
				double mag_x = (double)value.Width / (double)tmp.Width;
				double mag_y = (double)value.Height / (double)tmp.Height;
				foreach (PointOnGraphics point in _compositionPoints) {
					int x = value.Left + (int)((point.X - tmp.Left) * mag_x);
					int y = value.Top + (int)((point.Y - tmp.Top) * mag_y);
					point.XY = new Point(x, y);
				}
				Refresh();
			}
		}

		/// <summary>描画領域</summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("情報")]
		[Description("実際の描画領域です")]
		public virtual Rectangle BoundsBeDrawnOn {
			get {
				if (Visible) {
					// Runs a full offscreen measuring pass first, so the union reflects the
					// current text, badges and links even if nothing has been painted since the
					// last change.
					CalcBeDrawnOnBounds();
					return GraphicsUtil.GetBounds(new Rectangle[] { 
								_beDrawnOnBoundsFillFigure,
								_beDrawnOnBoundsChildGraphicsFigure,
								_beDrawnOnBoundsFigure,
								_beDrawnOnBoundsMessage,
								_beDrawnOnBoundsDisplayBoundsCanMove, 
								_beDrawnOnBoundsDisplayInformation, 
								_beDrawnOnBoundsSoulCount,
								_beDrawnOnBoundsSoulMateCount,
								_beDrawnOnBoundsSoulMateLink,
								_beDrawnOnBoundsParentCount,
								_beDrawnOnBoundsChildCount,
								_beDrawnOnBoundsMark,
								_beDrawnOnBoundsID,
								_beDrawnOnBoundsPriority,
								_beDrawnOnBoundsCompositionPoints, 
								_beDrawnOnBoundsAttributes,
								_beDrawnOnBoundsCustom,
								_compositionPoints.RectangleBeDrawnOn});
				}
				return new Rectangle(0, 0, 0, 0);
			}
		}

		/// <summary>図形構成要素</summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("情報")]
		[Description("図形を構成する要素です")]
		public PointOnGraphicsList PointOnGraphicsList {
			get { return _compositionPoints; }
		}

		/// <summary>重心点</summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("情報")]
		[Description("図形を構成する要素です")]
		public CenterOfGravity CenterOfGravity {
			get { return _centerOfGravity; }
		}

		/// <summary>色(枠線)</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("表示")]
		[Description("外枠色です")]
		public virtual Color OutsideFrameColor {
			get { return _outsideFrameColor; }
			set {
				if (!value.Equals(_outsideFrameColor)) {
					_outsideFrameColor = value;
					Refresh();
				}
			}
		}

		/// <summary>プロパティグリッド用</summary>
		private bool ShouldSerializeOutsideFrameColor() {
			Color tmpColor = OutsideFrameColor;
			return !tmpColor.ToArgb().Equals(Color.Black.ToArgb());
		}

		/// <summary>太さ(枠線)</summary>
		[DefaultValue(1)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("表示")]
		[Description("外枠の太さです")]
		public int OutsideFrameWidth {
			get { return _outsideFrameWidth; }
			set {
				if (!value.Equals(_outsideFrameWidth)) {
					_outsideFrameWidth = value;
					Refresh();
				}
			}
		}

		/// <summary>図形の輪郭線の破線のスタイルを取得または設定します。</summary>
		[DefaultValue(DashStyle.Solid)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("表示")]
		[Description("外枠の破線のスタイルを指定します")]
		public DashStyle OutsideFrameDashStyle {
			get { return _outsideFrameDashStyle; }
			set {
				if (!value.Equals(_outsideFrameDashStyle)) {
					_outsideFrameDashStyle = value;
					Refresh();
				}
			}
		}

		/// <summary>色(枠線)</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("表示(選択時)")]
		[Description("選択時の外枠色です")]
		public Color OutsideFrameSelectedColor {
			get { return _outsideFrameSelectedColor; }
			set {
				if (!value.Equals(_outsideFrameSelectedColor)) {
					_outsideFrameSelectedColor = value;
					Refresh();
				}
			}
		}

		/// <summary>プロパティグリッド用</summary>
		private bool ShouldSerializeOutsideFrameSelectedColor() {
			Color tmpColor = OutsideFrameSelectedColor;
			return !tmpColor.ToArgb().Equals(Color.RoyalBlue.ToArgb());
		}

		/// <summary>太さ(枠線)</summary>
		[DefaultValue(2)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("表示(選択時)")]
		[Description("選択時の外枠の太さです")]
		public int OutsideFrameSelectedWidth {
			get { return _outsideFrameSelectedWidth; }
			set {
				if (!value.Equals(_outsideFrameSelectedWidth)) {
					_outsideFrameSelectedWidth = value;
					Refresh();
				}
			}
		}

		/// <summary>図形の輪郭線の破線のスタイルを取得または設定します。</summary>
		[DefaultValue(DashStyle.Solid)]
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("表示(選択時)")]
		[Description("選択時の外枠の破線のスタイルを指定します")]
		public DashStyle OutsideFrameSelectedDashStyle {
			get { return _outsideFrameSelectedDashStyle; }
			set {
				if (!value.Equals(_outsideFrameSelectedDashStyle)) {
					_outsideFrameSelectedDashStyle = value;
					Refresh();
				}
			}
		}

		/// <summary>色(内枠背景)</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("表示")]
		[Description("内枠の背景色を指定します")]
		public virtual Color InsideFrameColor {
			get { return _insideFrameColor; }
			set {
				if (!value.Equals(_insideFrameColor)) {
					_insideFrameColor = value;
					Refresh();
				}
			}
		}

		/// <summary>プロパティグリッド用</summary>
		private bool ShouldSerializeInsideFrameColor() {
			Color tmpColor = InsideFrameColor;
			return !tmpColor.ToArgb().Equals(Color.White.ToArgb());
		}

		/// <summary>グラデーション有無(内枠背景)</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("表示")]
		[Description("グラデーションを利用するかどうかを指定します")]
		public bool InsideFrameColorIsLinearGradient {
			get { return _insideFrameColorIsLinearGradient; }
			set { _insideFrameColorIsLinearGradient = value; }
		}

		/// <summary>グラデーションモード(内枠背景)</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("表示")]
		[Description("グラデーション方向を指定します")]
		public LinearGradientMode InsideFrameColorLinearGradientMode {
			get { return _insideFrameColorLinearGradientMode; }
			set { _insideFrameColorLinearGradientMode = value; }
		}

		/// <summary>親アイテムリスト</summary>
		[Browsable(false)]
		[ReadOnly(true)]
		[Category("包含アイテム")]
		[Description("包含する親アイテムリストです")]
		public GraphicsBaseList ParentItems {
			get { return _parentItems; }
			set { _parentItems = value; }
		}

		/// <summary>子アイテムリスト</summary>
		[Browsable(false)]
		[ReadOnly(true)]
		[Category("包含アイテム")]
		[Description("包含する子アイテムリストです")]
		public GraphicsBaseList ChildItems {
			get { return _childItems; }
			set { _childItems = value; }
		}

		/// <summary>親アイテム</summary>
		[Browsable(false)]
		[ReadOnly(true)]
		[Category("包含アイテム")]
		[Description("代表となる親アイテムです")]
		public virtual IIncludeChildGraphics Parent {
			get {
				if (ParentItems.Count > 0) {
					// Only the first entry counts, so when a shape has several parents, path
					// strings follow the first one.
					return ParentItems[0] as IIncludeChildGraphics;
				}
				return null;
			}
		}

		/// <summary>左上位置</summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("情報")]
		[Description("左上の位置です")]
		public Point Location {
			get {
				// 左上
				int index = GraphicsUtil.FindPoint(_compositionPoints.Points, FindPointFourCornersType.LEFT_TOP);
				// The index is looked up from the coordinates each time instead of being taken as
				// 0, so the answer follows the points wherever drags have moved them.
				return _compositionPoints[index].XY;
			}
		}

		/// <summary>左下位置</summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("情報")]
		[Description("左下の位置です")]
		public Point LeftBottomPoint {
			get {
				// 左下
				int index = GraphicsUtil.FindPoint(_compositionPoints.Points, FindPointFourCornersType.LEFT_BOTTOM);
				return _compositionPoints[index].XY;
			}
		}

		/// <summary>右上位置</summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("情報")]
		[Description("右上の位置です")]
		public Point RightTopPoint {
			get {
				// 右上
				int index = GraphicsUtil.FindPoint(_compositionPoints.Points, FindPointFourCornersType.RIGHT_TOP);
				return _compositionPoints[index].XY;
			}
		}

		/// <summary>右下位置</summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("情報")]
		[Description("右下の位置です")]
		public Point RightBottomPoint {
			get {
				// 右下
				int index = GraphicsUtil.FindPoint(_compositionPoints.Points, FindPointFourCornersType.RIGHT_BOTTOM);
				return _compositionPoints[index].XY;
			}
		}

		/// <summary>幅</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("情報")]
		[Description("図形の幅です")]
		public int Width {
			get { return _width; }
			set {
				if (!value.Equals(_width)) {
					// Moves the corner that FindPoint reports as top-right, and its X partner, by
					// the difference: changing the width from 100 to 120 with the right edge at X
					// 110 moves both right corners to X 130. Each moved corner fires
					// CompositionPointChanged, which recomputes _width from the coordinates.
					int diff = value - _width;
					_width = value;
					// 右上
					int index = GraphicsUtil.FindPoint(_compositionPoints.Points, FindPointFourCornersType.RIGHT_TOP);
					_compositionPoints[index].X += diff;
					foreach (PointOnGraphics synchronizeX in _compositionPoints[index].SynchronizeX) {
						synchronizeX.X += diff;
					}
					Refresh();
				}
			}
		}

		/// <summary>高さ</summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Category("情報")]
		[Description("図形の高さです")]
		public int Height {
			get { return _height; }
			set {
				if (!value.Equals(_height)) {
					// Works the same way for height: the bottom-left corner and its Y partner move
					// down or up by the difference.
					int diff = value - _height;
					_height = value;
					// 左下
					int index = GraphicsUtil.FindPoint(_compositionPoints.Points, FindPointFourCornersType.LEFT_BOTTOM);
					_compositionPoints[index].Y += diff;
					foreach (PointOnGraphics synchronizeY in _compositionPoints[index].SynchronizeY) {
						synchronizeY.Y += diff;
					}
					Refresh();
				}
			}
		}
		#endregion

		#region 親アイテムと子アイテムクラス

		/// <summary>親または子のアイテムリスト</summary>
		public GraphicsBaseList Items(ParentOrChildItems which) {
			// Any value other than GetChildItems, including an undefined one, returns the parent
			// list.
			switch (which) {
				case ParentOrChildItems.GetChildItems:
					return _childItems;
				// Any value other than GetChildItems returns the parents.
				default:
					return _parentItems;
			}
		}

		/// <summary>パス文字列を返す</summary>
		public virtual string PathString(int depth) {
			// Starts from this shape's ID and prepends one ancestor per level through the first
			// parent. If A contains B and B contains C, C.PathString() gives "A -> B -> C" and
			// C.PathString(1) gives "B -> C".
			string pathString = ID;
			GraphicsBaseList pathList = new GraphicsBaseList();
			GetPath(this, ref pathString, ref pathList, depth);
			return pathString;
		}

		/// <summary>パス文字列を返す</summary>
		public virtual string PathString() {
			// int.MaxValue stands for no depth limit.
			return PathString(int.MaxValue);
		}

		/// <summary>パスリストを返す</summary>
		public virtual GraphicsBaseList Path() {
			// The list starts with this shape and ancestors are inserted in front of it, so for
			// the example above it holds A, B, C in that order.
			string pathString = ID;
			GraphicsBaseList pathList = new GraphicsBaseList();
			pathList.Add(this);
			GetPath(this, ref pathString, ref pathList, int.MaxValue);
			return pathList;
		}

		/// <summary>再起的に文字列を返す</summary>
		private void GetPath(IGraphicsBase node, ref string pathString, ref GraphicsBaseList pathList, int restDepth) {
			// Stops when the depth runs out, when a node cannot hold parents, or at a shape with
			// no parent.
			if (restDepth < 1) {
				return;
			}
			IIncludeChildGraphics workIIncludeChildGraphics = node as IIncludeChildGraphics;
			if (workIIncludeChildGraphics == null) {
				return;
			}
			if (workIIncludeChildGraphics.Parent == null) {
				return;
			}
			pathString = (workIIncludeChildGraphics.Parent as IGraphicsBase).ID + " -> " + pathString;
			pathList.Insert(0, workIIncludeChildGraphics.Parent as IGraphicsBase);
			restDepth = restDepth - 1;
			GetPath(workIIncludeChildGraphics.Parent as IGraphicsBase, ref pathString, ref pathList, restDepth);
		}
		#endregion

		#region 定常処理

		/// <summary>GraphicsPath</summary>
		public virtual GraphicsPath GraphicsPath {
			get {
				// A new path is built on every read, so callers must dispose it, as the using
				// blocks in this class do.
				return GraphicsUtil.CreateRoundedRectanglePath(Bounds, _cornerRadius);
			}
		}

		/// <summary>座標が図形内に該当するかどうか</summary>
		/// <param name="iX">座標X</param>
		/// <param name="iY">座標Y</param>
		/// <returns>該当する場合は真(true)</returns>
		public virtual bool InGraphic(int iX, int iY) {

			// Hit test in three stages: first the rounded outline, then, only while selected, a
			// band of _selectedSideMargin pixels along the edges, then the corner handles. A
			// selected shape can therefore be grabbed slightly outside its outline.
			if (!Visible) {
				return false;
			}

			using (GraphicsPath path = GraphicsPath) {
				Region region = new Region(Bounds);
				region.Intersect(path);
				if (region.IsVisible(new Point(iX, iY))) {
					return true;
				}
			}

			// 右辺・左辺を移動する場合に必要
			if (Selected && GraphicsUtil.FindSideTypeOfRectangle(Location, Width, Height, new Point(iX, iY), _selectedSideMargin) != SelectedSideType.NOT_SELECTSIDE) {
				return true;
			}

			if (Selected && _displayPointOnGraphics) {
				foreach (PointOnGraphics compositionPoint in _compositionPoints) {
					if (compositionPoint.InRange(new Point(iX, iY))) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>座標がActionArea(GraphicsとSoulMateLink)に該当するかどうか</summary>
		/// <param name="iX">座標X</param>
		/// <param name="iY">座標Y</param>
		/// <returns>該当する場合は真(true)</returns>
		public virtual bool InActionArea(int iX, int iY) {

			// Adds the soul-mate link labels to the hit area when they are shown, so clicks on
			// them reach OnMouseDown.
			bool result = InGraphic(iX, iY);

			if (!result && _displaySoulMateLink) {
				DrawnAreaRectangle<SoulOfGraphics> found = _drawnSoulLinkToList.Find(new Point(iX, iY));
				result = found != null;
			}
			return result;
		}

		/// <summary>指定域内に該当するかどうか</summary>
		/// <param name="rect">指定域</param>
		/// <returns>該当する場合は真(true)</returns>
		public virtual bool IsVisible(Rectangle rect) {

			// Widening by the current pen counts the outline's thickness, so the bounds passed to
			// InRectangle grow with a thick or selected frame.
			using (GraphicsPath path = GraphicsPath) {
				using (Pen pen = Pen) {
					path.Widen(pen);
					return GraphicsUtil.InRectangle(path.GetBounds(), rect);
				}
			}
		}

		/// <summary>重心点を求める</summary>
		public virtual Point GetCenterOfGravityPoint() {
			// 座標配列に変換して
			using (GraphicsPath path = GraphicsPath) {
				// Truncating to whole pixels keeps the center on integer coordinates.
				Rectangle bound = System.Drawing.Rectangle.Truncate(path.GetBounds());
				return GraphicsUtil.GetCenterOfGravityRectangle(bound);
			}
		}
		#endregion

		#region ドラッグ作業
		/// <summary>指定したパラメータで移動する</summary>
		/// <param name="addX">加算する横移動量</param>
		/// <param name="addY">加算する縦移動量</param>
		public virtual void MoveTo(int addX, int addY) {
			// A zero offset changes nothing and raises no OnMouseMove event. Otherwise every
			// corner is translated, so MoveTo(5,-3) moves (10,20) to (15,17), and each corner
			// write triggers CompositionPointChanged.
			if (!(addX.Equals(0) && addY.Equals(0))) {
				System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
				matrix.Translate(addX, addY, System.Drawing.Drawing2D.MatrixOrder.Append);
				Point[] targetPoints = _compositionPoints.Points;
				matrix.TransformPoints(targetPoints);
				for (int i = 0; i < targetPoints.Length; i++) {
					_compositionPoints[i].XY = targetPoints[i];
				}

				if (OnMove != null) {
					OnMove(this, new EventArgs());
				}
			}
		}
		/// <summary>移動する</summary>
		/// <param name="newLocation">新しい表示位置</param>
		public void MoveTo(Point newLocation) {
			// Turns a target top-left into an offset: moving a shape at (10,20) to (40,10) calls
			// MoveTo(30,-10).
			MoveTo(newLocation.X - Location.X, newLocation.Y - Location.Y);
		}

		/// <summary>CompositionOnRefresh</summary>
		private void CompositionOnRefresh(object sender, EventArgs e) {
			Refresh();
		}

		/// <summary>PointOnGraphicsMoveEvent</summary>
		private void CompositionPointChanged(PointOnGraphics sender, EventArgs e) {

			// 右上
			int width_index = GraphicsUtil.FindPoint(_compositionPoints.Points, FindPointFourCornersType.RIGHT_TOP);
			// Width and height are measured from the top-left corner to the right-top and
			// left-bottom corners after every corner move, so the cache follows drags that bypass
			// the setters.
			_width = _compositionPoints[width_index].X - Location.X;
			// 左下
			int height_index = GraphicsUtil.FindPoint(_compositionPoints.Points, FindPointFourCornersType.LEFT_BOTTOM);
			_height = _compositionPoints[height_index].Y - Location.Y;
			// The center is left alone during a drag or while a corner is held; EndDragging
			// recomputes it once the mouse is released.
			if (!Dragged) {
				if (_compositionPoints.SelectedPoints.Count.Equals(0)) {
					_centerOfGravity.XY = GetCenterOfGravityPoint();
				}
			}
		}

		/// <summary>ドラッグを開始する</summary>
		/// <param name="pt">Clickした座標位置</param>
		public void StartDragging(Point pt) {
			// Hidden, disabled, locked or fixed shapes never enter the drag state.
			if (!Enabled || !Visible) {
				return;
			}
			if (Locked) {
				return;
			}
			if (this.MovingStyle == MovingStyle.CAN_NOT_MOVE) {
				return;
			}

			_dragged = true;

			// ドラッグスタート位置
			_dragStartClickPoint = pt;

			// 引き止め用
			_savePoints = (Point[])_compositionPoints.Points.Clone();

			// Both arrays are rebuilt below, so nothing from an earlier drag carries over.
			_draggedTargetX = null;
			_draggedTargetY = null;

			int i;
			// A grabbed side moves only the two corners on that side, and only along one axis;
			// with no side grabbed, every corner moves on both axes.
			switch (_selectedSideType) {
				case SelectedSideType.TOPSIDE:
					_draggedTargetY = new int[2];
					// 左上
					_draggedTargetY[0] = GraphicsUtil.FindPoint(_compositionPoints.Points, FindPointFourCornersType.LEFT_TOP);
					// 右上
					_draggedTargetY[1] = GraphicsUtil.FindPoint(_compositionPoints.Points, FindPointFourCornersType.RIGHT_TOP);
					break;
				case SelectedSideType.BOTTOMSIDE:
					_draggedTargetY = new int[2];
					// 左下
					_draggedTargetY[0] = GraphicsUtil.FindPoint(_compositionPoints.Points, FindPointFourCornersType.LEFT_BOTTOM);
					// 右下
					_draggedTargetY[1] = GraphicsUtil.FindPoint(_compositionPoints.Points, FindPointFourCornersType.RIGHT_BOTTOM);
					break;
				case SelectedSideType.RIGHTSIDE:
					_draggedTargetX = new int[2];
					// 右上
					_draggedTargetX[0] = GraphicsUtil.FindPoint(_compositionPoints.Points, FindPointFourCornersType.RIGHT_TOP);
					// 右下
					_draggedTargetX[1] = GraphicsUtil.FindPoint(_compositionPoints.Points, FindPointFourCornersType.RIGHT_BOTTOM);
					break;
				case SelectedSideType.LEFTSIDE:
					_draggedTargetX = new int[2];
					// 左上
					_draggedTargetX[0] = GraphicsUtil.FindPoint(_compositionPoints.Points, FindPointFourCornersType.LEFT_TOP);
					// 左下
					_draggedTargetX[1] = GraphicsUtil.FindPoint(_compositionPoints.Points, FindPointFourCornersType.LEFT_BOTTOM);
					break;
				default:
					_draggedTargetX = new int[_compositionPoints.Count];
					_draggedTargetY = new int[_compositionPoints.Count];
					for (i = 0; i < _compositionPoints.Count; i++) {
						_draggedTargetX[i] = i;
						_draggedTargetY[i] = i;
					}
					break;
			}

			// マウスカーソルの移動可能域
			Rectangle boundsCanMove = BoundsCanMove;
			// Example for a whole-shape drag: with limits (0,0,500,400), the shape spanning X 100
			// to 200 and a click at X 150, minX is 0 + 50 = 50 and maxX is 500 + (150 - 200) =
			// 450. This keeps the left edge at or right of 0 and the right edge at or left of 500.
			if (boundsCanMove.Width == 0 || boundsCanMove.Height == 0) {
				boundsCanMove = new Rectangle(0, 0, 99999, 99999);
			}
			// For a top or bottom side, the mouse X is pinned to the click so that only the
			// vertical offset survives; the left and right sides pin Y instead.
			switch (_selectedSideType) {
				case SelectedSideType.TOPSIDE:
					_canMoveMinX = pt.X;
					_canMoveMaxX = pt.X;
					_canMoveMinY = boundsCanMove.Top + (pt.Y - Location.Y);
					_canMoveMaxY = boundsCanMove.Bottom + (pt.Y - Location.Y);
					break;
				case SelectedSideType.BOTTOMSIDE:
					_canMoveMinX = pt.X;
					_canMoveMaxX = pt.X;
					_canMoveMinY = boundsCanMove.Top + (pt.Y - LeftBottomPoint.Y);
					_canMoveMaxY = boundsCanMove.Bottom + (pt.Y - LeftBottomPoint.Y);
					break;
				case SelectedSideType.RIGHTSIDE:
					_canMoveMinX = boundsCanMove.Left + (pt.X - RightTopPoint.X);
					_canMoveMaxX = boundsCanMove.Right + (pt.X - RightTopPoint.X);
					_canMoveMinY = pt.Y;
					_canMoveMaxY = pt.Y;
					break;
				case SelectedSideType.LEFTSIDE:
					_canMoveMinX = boundsCanMove.Left + (pt.X - Location.X);
					_canMoveMaxX = boundsCanMove.Right + (pt.X - Location.X);
					_canMoveMinY = pt.Y;
					_canMoveMaxY = pt.Y;
					break;
				default:
					_canMoveMinX = boundsCanMove.Left + (pt.X - Location.X);
					_canMoveMaxX = boundsCanMove.Right + (pt.X - RightTopPoint.X);
					_canMoveMinY = boundsCanMove.Top + (pt.Y - Location.Y);
					_canMoveMaxY = boundsCanMove.Bottom + (pt.Y - LeftBottomPoint.Y);
					break;
			}

			// Whole-shape drags show the move cursor; side drags keep the cursor that
			// ChangeMouseCursor picks for that edge.
			if (_selectedSideType == SelectedSideType.NOT_SELECTSIDE) {
				Cursor = System.Windows.Forms.Cursors.SizeAll;
			}
			else {
				ChangeMouseCursor(pt);
			}
		}

		/// <summary>ドラッグを終了する</summary>
		public void EndDragging() {
			// Called from mouse up, deselection, double click and the edit menu items, so it must
			// be harmless when no drag is active. It also recomputes the center that was frozen
			// during the drag.
			_dragged = false;
			_selectedSideType = SelectedSideType.NOT_SELECTSIDE;
			if (_selectedCompositionPoint != null) {
				_selectedCompositionPoint.Selected = false;
				_selectedCompositionPoint = null;
			}
			_centerOfGravity.XY = GetCenterOfGravityPoint();
			Cursor = System.Windows.Forms.Cursors.Default;

		}
		#endregion

		#region 描画処理
		/// <summary>外線Pen</summary>
		protected virtual System.Drawing.Pen Pen {
			get {
				System.Drawing.Pen pen;
				// While blinking, the pen alternates on each tick between the normal and the
				// selected color and width, and the line is drawn dashed whatever style is
				// configured. The XOR with Selected means a selected shape starts on the normal
				// pen.
				if (_isBlink) {
					if (_blinkToggle ^ Selected) {
						pen = new System.Drawing.Pen(_outsideFrameColor, _outsideFrameWidth);
						pen.DashStyle = _outsideFrameDashStyle;
						pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

					}
					else {
						pen = new System.Drawing.Pen(_outsideFrameSelectedColor, _outsideFrameSelectedWidth);
						pen.DashStyle = _outsideFrameSelectedDashStyle;
						pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					}
				}
				else {
					if (!Selected) {
						pen = new System.Drawing.Pen(_outsideFrameColor, _outsideFrameWidth);
						pen.DashStyle = _outsideFrameDashStyle;
					}
					else {
						pen = new System.Drawing.Pen(_outsideFrameSelectedColor, _outsideFrameSelectedWidth);
						pen.DashStyle = _outsideFrameSelectedDashStyle;
					}
				}
				// The caller owns the returned pen and disposes it.
				return pen;
			}
		}

		/// <summary>内部塗られる領域(外線の内側)</summary>
		protected virtual System.Drawing.Brush Brush {
			get {
				Color _tmpInsideFrameColor = _insideFrameColor;
				Rectangle boundsTarget = Bounds;
				// Fades from white to the inside color across Bounds in the chosen direction. A
				// zero-sized rectangle cannot define a gradient, so that case and the gradient-off
				// case use a solid brush.
				if (_insideFrameColorIsLinearGradient && boundsTarget.Height > 0 && boundsTarget.Width > 0) {
					Brush returnBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundsTarget, Color.White, _tmpInsideFrameColor, _insideFrameColorLinearGradientMode);
					// ガンマ補正 ）
					((System.Drawing.Drawing2D.LinearGradientBrush)returnBrush).GammaCorrection = true;
					return returnBrush;
				}
				else {
					return new SolidBrush(_tmpInsideFrameColor);
				}
			}
		}

		/// <summary>図形内の描画</summary>
		protected virtual void FillFigure(System.Drawing.Graphics g) {
			// Skipped when FillArea is false, which also leaves the fill rectangle empty for
			// BoundsBeDrawnOn.
			if (!_fillArea) {
				// 描画なし
				return;
			}
			using (GraphicsPath path = GraphicsPath) {
				using (Brush brush = this.Brush) {
					g.FillPath(brush, path);
					_beDrawnOnBoundsFillFigure = System.Drawing.Rectangle.Truncate(path.GetBounds());
				}
			}
		}

		/// <summary>図形内の描画(子)</summary>
		protected virtual void DrawChildGraphicsFigure(System.Drawing.Graphics g, ref int depth) {
			// 子イメージ
			if (_childItems.Count > 0) {
				// Draws all children into an offscreen bitmap the size of this shape and then
				// copies it onto the figure, so children never spill outside it. If either the
				// children's drawn area or this shape is 1 pixel or less wide or high, nothing is
				// drawn.
				int margin = 6;

				// 描画最小領域
				Rectangle minBoundsBeDrawnOn = _childItems.RectangleBeDrawnOn;
				// 描画最適領域
				Rectangle bounds = Bounds;

				// 上記どちらかのサイズならば中断する
				if (minBoundsBeDrawnOn.Width <= 1 || minBoundsBeDrawnOn.Height <= 1 ||
					bounds.Width <= 1 || bounds.Height <= 1) {
					return;
				}

				// 再描画される幅と高さがthis.Boundsの幅と高さに収まっていない場合は、拡大縮小して収まるようにする
				using (Bitmap workBitmap = new Bitmap(bounds.Width, bounds.Height)) {
					using (Graphics workGraphics = Graphics.FromImage(workBitmap)) {

						// The margin is added on both sides before fitting, so a 400 by 200 union
						// is fitted as 412 by 212.
						minBoundsBeDrawnOn.Width += (margin * 2);
						minBoundsBeDrawnOn.Height += (margin * 2);

						// １．原点位置をminBoundsBeDrawnOnの左上＋マージンに移動する
						TwoDimensionCoefficient setBounds = GraphicsUtil.GetTwoDimensionCoefficient(minBoundsBeDrawnOn.Size, bounds.Size);
						// Taking the smaller coefficient keeps the aspect ratio, and capping it at
						// 1 shrinks children to fit but never enlarges them.
						float magnification = (setBounds.X < setBounds.Y) ? (float)setBounds.X : (float)setBounds.Y;
						magnification = (magnification > 1) ? 1 : magnification;
						workGraphics.ResetTransform();
						// The translation is applied before the scaling, so a child point p lands
						// in the bitmap at (p minus the union's top-left plus the margin) times
						// the magnification.
						workGraphics.TranslateTransform(-minBoundsBeDrawnOn.Left + margin, -minBoundsBeDrawnOn.Top + margin, MatrixOrder.Append);
						workGraphics.ScaleTransform(magnification, magnification, MatrixOrder.Append);

						// zindexの小さい順
						foreach (KeyValuePair<int, GraphicsBaseList> subList in _childItems.SortedByLowPriority()) {
							// Lower priorities come first, so later, higher-priority children
							// paint over them.
							foreach (IGraphicsBase item in subList.Value) {
								// Each child gets its own copy of the remaining depth, because
								// BeDrawnOn decrements it by reference and siblings must not use
								// up each other's levels.
								int workDepth = depth;
								item.BeDrawnOn(workGraphics, ref workDepth);
							}
						}

						// workBitmapを描画ターゲットに描画する
						g.DrawImage(workBitmap, new System.Drawing.Point(bounds.Left, bounds.Top));
					}
				}
			}
			// Reached when there are no children or after the child image is drawn, and it records
			// the whole figure in both cases.
			_beDrawnOnBoundsChildGraphicsFigure = Bounds;
		}

		/// <summary>図形の描画</summary>
		protected virtual void DrawFigure(System.Drawing.Graphics g) {
			using (GraphicsPath path = GraphicsPath) {
				using (Pen pen = Pen) {
					// A zero-width pen draws nothing, but the path bounds are still recorded.
					if (pen.Width > 0) {
						g.DrawPath(pen, path);
					}
					_beDrawnOnBoundsFigure = System.Drawing.Rectangle.Truncate(path.GetBounds());
				}
			}
		}

		/// <summary>移動可能領域図形の描画</summary>
		protected virtual void DrawDisplayBoundsCanMove(System.Drawing.Graphics g) {
			using (Pen pen = new Pen(Color.Black)) {
				pen.DashStyle = DashStyle.Dot;
				pen.Width = 1;
				Rectangle boundsCanMove = BoundsCanMove;
				if (boundsCanMove.Width > 0 && boundsCanMove.Height > 0) {
					g.DrawRectangle(pen, boundsCanMove);
				}
			}
			// Records the limit area even when it was not drawn because it was empty.
			_beDrawnOnBoundsDisplayBoundsCanMove = BoundsCanMove;
		}

		/// <summary>カスタム詳細情報の描画</summary>
		protected virtual void DrawDisplayInformation(System.Drawing.Graphics g) {

			Font font = new Font("MS UI Gothic", 9, FontStyle.Regular);
			SolidBrush brushBlack = new SolidBrush(Color.Black);
			SolidBrush brushWhite = new SolidBrush(Color.White);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.Append("Priority ：");
			sb.AppendLine(Priority.ToString());
			sb.Append("ID ：");
			sb.AppendLine(ID.ToString());
			sb.Append("Selected：");
			sb.AppendLine(Selected.ToString());
			sb.Append("MovingStyle ：");
			sb.AppendLine(this.MovingStyle.ToString());
			sb.Append("左上座標：");
			sb.AppendLine(Location.X.ToString() + "," + Location.Y.ToString());
			sb.Append("右上座標:");
			sb.AppendLine(RightTopPoint.X.ToString() + "," + RightTopPoint.Y.ToString());
			sb.Append("左下座標：");
			sb.AppendLine(LeftBottomPoint.X.ToString() + "," + LeftBottomPoint.Y.ToString());
			sb.Append("右下座標:");
			sb.AppendLine(RightBottomPoint.X.ToString() + "," + RightBottomPoint.Y.ToString());
			sb.Append("重心点：");
			sb.AppendLine(GetCenterOfGravityPoint().X.ToString() + "," + GetCenterOfGravityPoint().Y.ToString());
			sb.Append("幅：");
			sb.AppendLine(Width.ToString());
			sb.Append("高さ：");
			sb.AppendLine(Height.ToString());
			sb.Append("FillArea：");
			sb.AppendLine(FillArea.ToString());
			sb.Append("Enabled ：");
			sb.AppendLine(Enabled.ToString());
			sb.Append("Draged：");
			sb.AppendLine(Dragged.ToString());

			Point destinationPoint = Location;
			// The text block sits 5 pixels inside the top-left corner and is sized to the measured
			// text.
			System.Drawing.Rectangle description = new System.Drawing.Rectangle(new Point(destinationPoint.X + 5, destinationPoint.Y + 5), g.MeasureString(sb.ToString(), font).ToSize());
			g.DrawString(sb.ToString(), font, brushBlack, description);

			// リソースの解放
			font.Dispose();
			brushBlack.Dispose();
			brushWhite.Dispose();
			_beDrawnOnBoundsDisplayInformation = description;
		}

		/// <summary>ID情報を描画</summary>
		protected virtual void DrawID(System.Drawing.Graphics g) {
			if (String.IsNullOrEmpty(ID)) {
				return;
			}
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit;
			stringFormat.Trimming = StringTrimming.EllipsisCharacter;

			// Measures with the same format used for drawing, so the label box fits the text.
			System.Drawing.SizeF sizeF = g.MeasureString(ID, _idFont, new PointF(), stringFormat);

			int destinationX;
			int destinationY;
			Point destinationPoint = Location;
			// The label sits above and left of the top-left corner. With Location (100,100), a
			// frame width of 2 and a text height of 16, the point moves to (99,99) and the label
			// starts at X 89, Y 89 - 16 = 73.
			destinationPoint.Offset(-(int)(OutsideFrameWidth / 2), -(int)(OutsideFrameWidth / 2));
			if (true) {
				// ID
				destinationX = destinationPoint.X - 10;
				destinationY = destinationPoint.Y - 10;
				destinationY = destinationY - (int)sizeF.Height;
			}
			Point destinationStringPoint = new Point(destinationX, destinationY);

            // The box is 3 pixels larger than the measured text in each direction, truncated to
            // whole pixels.
            RectangleF outsideRectangle = new RectangleF(destinationStringPoint, new System.Drawing.SizeF((int)(sizeF.Width + 3.0f), (int)(sizeF.Height + 3.0f)));
            GraphicsUtil.DrawString(g, outsideRectangle, 1.5f, DrawOutsideFrameType.NONE, 2, DashStyle.Solid, 0, ID, _idFont, Color.White, _idColor, stringFormat);

			// DrawMark reads this rectangle, so DrawID must run before it in every pass.
			_beDrawnOnBoundsID = Rectangle.Ceiling(outsideRectangle);
		}

		/// <summary>Mark情報を描画</summary>
		protected virtual void DrawMark(System.Drawing.Graphics g) {
			Rectangle mark = new System.Drawing.Rectangle();
			using (Pen pen = new Pen(Color.Black)) {
				using (Brush brush = new SolidBrush(_markColor)) {

					Point destinationPoint;
					// When an ID label is drawn, the mark sits just left of it and is centered
					// vertically; otherwise it sits above and left of the top-left corner. With
					// markRange 18 and a label at left 89, top 73, height 19, the start point
					// (89,82) is offset by (-20,-11) to (69,71).
					if (_displayID && !String.IsNullOrEmpty(ID)) {
						destinationPoint = new Point(_beDrawnOnBoundsID.Left, _beDrawnOnBoundsID.Top + _beDrawnOnBoundsID.Height / 2);
						destinationPoint.Offset(-_markRange - 2, -_markRange / 2 - 2);
					}
					else {
						destinationPoint = Location;
						destinationPoint.Offset(-_markRange - 1 - (int)(_outsideFrameWidth / 2), -_markRange - 1 - (int)(_outsideFrameWidth / 2));
					}

					switch (_markType) {
						case MarkType.CIRCLE:
							mark = new System.Drawing.Rectangle(destinationPoint, new System.Drawing.Size(_markRange, _markRange));
							g.FillEllipse(brush, mark);
							g.DrawEllipse(pen, mark);
							break;
						case MarkType.RECTANGLE:
							mark = new System.Drawing.Rectangle(destinationPoint, new System.Drawing.Size(_markRange, _markRange));
							g.FillRectangle(brush, mark);
							g.DrawRectangle(pen, mark);
							break;
						case MarkType.STAR:
							// The star is centered in the mark square with half the range as its
							// radius; its fill is clipped to the square around that center, and
							// then the outline is drawn.
							int markRange_half = _markRange / 2;
							Point centerPoint = new Point(destinationPoint.X + markRange_half, destinationPoint.Y + markRange_half);
							Point[] pointsOfStar = GraphicsUtil.GetPointsOfStar(centerPoint, markRange_half);

							// 星形と外接円の交差部分だけ切り出した矩形領域を塗りつぶす
							mark = GraphicsUtil.GetRectangle(centerPoint, markRange_half);
							Region region = new Region(mark);
							GraphicsPath path = new GraphicsPath();
							path.AddPolygon(pointsOfStar);
							path.FillMode = FillMode.Winding;
							region.Intersect(path);
							g.FillRegion(brush, region);

							using (Pen tmpPen = new Pen(Color.Black)) {
								g.DrawPolygon(tmpPen, pointsOfStar);
							}
							break;
					}
				}
			}
			_beDrawnOnBoundsMark = mark;
		}

		/// <summary>優先順位情報を描画</summary>
		protected virtual void DrawPriority(System.Drawing.Graphics g) {
			// The priority number is drawn on the left side of the top-left corner, using colors
			// from shared settings.
			_beDrawnOnBoundsPriority = GraphicsUtil.DrawString(g, Location, DrawSide.LEFT_SIDE, Priority.ToString(), BusinessCommonResource.Setting.ZOrderBackColor, BusinessCommonResource.Setting.ZOrderForeColor);
		}

		/// <summary>SoulCount情報を描画</summary>
		protected virtual void DrawSoulCount(System.Drawing.Graphics g) {
			// Shown only when more than one body shares the soul; a lone body has nothing to
			// count.
			if (_soul.BodyList.Count <= 1) {
				return;
			}

			// 描画済領域取得
			Rectangle boundsBeDrawn = GraphicsUtil.GetBounds(new Rectangle[] { });
			// 右上
			Point destinationPoint = RightTopPoint;
			if (!boundsBeDrawn.Equals(new Rectangle())) {
				destinationPoint = new Point(boundsBeDrawn.Right, destinationPoint.Y);
				destinationPoint.Offset(2, 0);
			}
			else {
				// With nothing drawn before it, the badge starts half the frame width plus 4
				// pixels right of the top-right corner.
				destinationPoint.Offset(OutsideFrameWidth / 2 + 4, 0);
			}

			_beDrawnOnBoundsSoulCount = GraphicsUtil.DrawString(g, destinationPoint, DrawSide.RIGHT_SIDE, "★" + _soul.BodyList.Count, BusinessCommonResource.Setting.SoulCountBackColor, BusinessCommonResource.Setting.SoulCountForeColor);
		}

		/// <summary>SoulMateCount情報を描画</summary>
		protected virtual void DrawSoulMateCount(System.Drawing.Graphics g) {
			if (_soul.SoulMateList.Count.Equals(0)) {
				return;
			}

			// 描画済領域取得
			Rectangle boundsBeDrawn = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsSoulCount  });
			// 右上
			Point destinationPoint = RightTopPoint;
			// Each badge in this row starts 2 pixels right of the union of the badges drawn before
			// it, or beside the top-right corner when none were drawn, so these steps must keep
			// their order in BeDrawnOn.
			if (!boundsBeDrawn.Equals(new Rectangle())) {
				destinationPoint = new Point(boundsBeDrawn.Right, destinationPoint.Y);
				destinationPoint.Offset(2, 0);
			}
			else {
				destinationPoint.Offset(OutsideFrameWidth / 2 + 4, 0);
			}

			_beDrawnOnBoundsSoulMateCount = GraphicsUtil.DrawString(g, destinationPoint, DrawSide.RIGHT_SIDE, "○" + _soul.SoulMateList.Count, BusinessCommonResource.Setting.SoulMateCountBackColor, BusinessCommonResource.Setting.SoulMateCountForeColor);
		}


		/// <summary>ParentCount情報を描画</summary>
		protected virtual void DrawParentCount(System.Drawing.Graphics g) {
			// A single parent is the normal case, so the count appears only with two or more
			// parents.
			if (_parentItems.Count <= 1) {
				return;
			}

			// 描画済領域取得
			Rectangle boundsBeDrawn = GraphicsUtil.GetBounds(new Rectangle[] {_beDrawnOnBoundsSoulCount, _beDrawnOnBoundsSoulMateCount  });
			// 右上
			Point destinationPoint = RightTopPoint;
			if (!boundsBeDrawn.Equals(new Rectangle())) {
				destinationPoint = new Point(boundsBeDrawn.Right, destinationPoint.Y);
				destinationPoint.Offset(2, 0);
			}
			else {
				destinationPoint.Offset(OutsideFrameWidth / 2 + 4, 0);
			}

			_beDrawnOnBoundsParentCount = GraphicsUtil.DrawString(g, destinationPoint, DrawSide.RIGHT_SIDE, "↑" + _parentItems.Count, BusinessCommonResource.Setting.ParentCountBackColor, BusinessCommonResource.Setting.ParentCountForeColor);
		}

		/// <summary>ChildCount情報を描画</summary>
		protected virtual void DrawChildCount(System.Drawing.Graphics g) {
			int workCount = _childItems.Count;
			if (workCount.Equals(0)) {
				return;
			}

			// 描画済領域取得
			Rectangle boundsBeDrawn = GraphicsUtil.GetBounds(new Rectangle[] {_beDrawnOnBoundsSoulCount, _beDrawnOnBoundsSoulMateCount, _beDrawnOnBoundsParentCount  });
			// 右上
			Point destinationPoint = RightTopPoint;
			if (!boundsBeDrawn.Equals(new Rectangle())) {
				destinationPoint = new Point(boundsBeDrawn.Right, destinationPoint.Y);
				destinationPoint.Offset(2, 0);
			}
			else {
				destinationPoint.Offset(OutsideFrameWidth / 2 + 4, 0);
			}

			_beDrawnOnBoundsChildCount = GraphicsUtil.DrawString(g, destinationPoint, DrawSide.RIGHT_SIDE, "↓" + _childItems.Count, BusinessCommonResource.Setting.ChildCountBackColor, BusinessCommonResource.Setting.ChildCountForeColor);
		}

		/// <summary>属性情報を描画</summary>
		protected virtual void DrawAttributes(System.Drawing.Graphics g) {
			if (_attributes.Count.Equals(0)) {
				return;
			}

			// 描画済領域取得
			Rectangle boundsBeDrawn = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsSoulCount, _beDrawnOnBoundsSoulMateCount, _beDrawnOnBoundsParentCount, _beDrawnOnBoundsChildCount });

			// 右上
			Point destinationPoint = RightTopPoint;
			// The attribute labels start 4 pixels below the badge row, or beside the corner when
			// there is no badge.
			if (!boundsBeDrawn.Equals(new Rectangle())) {
				destinationPoint = new Point(boundsBeDrawn.Left, boundsBeDrawn.Bottom);
				destinationPoint.Offset(0, 4);
			}
			else {
				destinationPoint.Offset(OutsideFrameWidth / 2 + 4, 0);
			}
			Point positionTop = destinationPoint;

			// この幅を超えたら京に改行する
			int border = destinationPoint.X + _maxAttributeWidth;

			// Example: labels starting at X 300 with the default width of 100 give a border of
			// 400. Once a label ends past X 398, the next one goes back to X 300 on a row 2 pixels
			// below everything drawn so far.
			Rectangle bounds = new System.Drawing.Rectangle();
			bool first = true;
			using (Font font = new Font("MS UI Gothic", 10, FontStyle.Regular)) {
				foreach (GraphicsAttribute attribute in _attributes) {
					// Attributes with an empty value are skipped and take no space.
					if (!string.IsNullOrEmpty(attribute.Value)) {
						Rectangle tmp = GraphicsUtil.DrawString(g, destinationPoint, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Dot, 1, attribute.Value, font, attribute.BackColor, attribute.ForeColor);
						bounds = (first) ? tmp : System.Drawing.Rectangle.Union(bounds, tmp);
						first = false;
						destinationPoint.X = tmp.Right + 2;
						if (destinationPoint.X > border) {
							destinationPoint.X = positionTop.X;
							destinationPoint.Y = bounds.Bottom + 2;
						}
					}
				}
			}

			_beDrawnOnBoundsAttributes = bounds;
		}

		/// <summary>SoulMateLink情報を描画</summary>
		protected virtual void DrawSoulMateLink(System.Drawing.Graphics g) {

			// _drawnSoulLinkToListを更新
			_drawnSoulLinkToList.Sync(_soul.SoulMateList.SoulList);

			// 描画済領域取得
			Rectangle boundsBeDrawn = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsSoulCount, _beDrawnOnBoundsSoulMateCount, _beDrawnOnBoundsParentCount, _beDrawnOnBoundsChildCount, _beDrawnOnBoundsAttributes });

			// The link areas are synced before this empty check, so removed soul mates lose their
			// clickable area even when no labels are drawn.
			int workCount = _soul.SoulMateList.Count;
			if (workCount.Equals(0)) {
				return;
			}

			// 右上
			Point destinationPoint = RightTopPoint;
			if (!boundsBeDrawn.Equals(new Rectangle())) {
				// The link list goes below everything in the badge and attribute area.
				destinationPoint = new Point(boundsBeDrawn.Left, boundsBeDrawn.Bottom);
				destinationPoint.Offset(0, 4);
			}
			else {
				destinationPoint.Offset(OutsideFrameWidth / 2 + 4, 0);
			}

			bool first = true;
			Rectangle bounds = new Rectangle();
			Rectangle s;

			using (Font fontOrdinary = new Font("MS UI Gothic", 10, FontStyle.Regular)) {
				using (Font fontUnderline = new Font("MS UI Gothic", 10, FontStyle.Underline)) {
					using (Font fontBold = new Font("MS UI Gothic", 10, FontStyle.Underline)) {

						// A "Link" header comes first, then each soul mate indented 10 pixels and
						// spaced by its label height plus 4.
						if (_displaySoulMateLink) {
							// ヘッダ部分表示
							s = GraphicsUtil.DrawString(g, destinationPoint, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, "Link", fontOrdinary, Color.SeaShell, Color.DarkSlateGray);

							bounds = (first) ? s : System.Drawing.Rectangle.Union(bounds, s);
							first = false;
							destinationPoint.Offset(0, s.Height + 2);
							destinationPoint.Offset(10, 0);

							// リストを表示する
							foreach (SoulMate soulMate in _soul.SoulMateList) {
								DrawnAreaRectangle<SoulOfGraphics> link = _drawnSoulLinkToList.Find(soulMate.Soul);
								// The label under the mouse is drawn in red; an empty ID is shown
								// as N/A.
								Color iD_forceColor = (link.Selected) ? Color.Red : Color.Black;
								Font iD_font = (link.Selected) ? fontBold : fontUnderline;

								s = GraphicsUtil.DrawString(g, destinationPoint, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, (string.IsNullOrEmpty(soulMate.Soul.ID)) ? "N/A" : soulMate.Soul.ID, iD_font, Color.White, iD_forceColor);
								// Storing the drawn rectangle is what lets the mouse handlers find
								// this label later.
								link.BeDrawnOnBounds = s;
								bounds = (first) ? s : System.Drawing.Rectangle.Union(bounds, s);
								first = false;
								destinationPoint.Offset(0, s.Height + 4);

							}
						}
						_beDrawnOnBoundsSoulMateLink = bounds;
					}
				}
			}
		}

		/// <summary>メッセージを描画</summary>
		protected virtual void DrawMessage(System.Drawing.Graphics g) {

			if (string.IsNullOrEmpty(Message)) {
				return;
			}

			// The text area is the figure shrunk by the frame width, then moved by the offset and
			// inset by the margin. With Bounds (0,0,100,50), a frame width of 2, no offset and a
			// margin of 4, the area is (1,1,98,48) and the text rectangle is (5,5,94,44).
			Rectangle destinationRectangle = this.Bounds;
			destinationRectangle.Width -= (int)OutsideFrameWidth;
			destinationRectangle.Height -= (int)OutsideFrameWidth;
			destinationRectangle.X += (int)(OutsideFrameWidth / 2);
			destinationRectangle.Y += (int)(OutsideFrameWidth / 2);

			Point location = destinationRectangle.Location;
			location.Offset(_messageOffsetPoint);

			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = _messageAlignment;
			stringFormat.LineAlignment = _messageLineAlignment;
			stringFormat.FormatFlags = _messageFormatFlags;
			stringFormat.Trimming = _messageTrimming;

			SizeF sizeF = g.MeasureString(Message, MessageFont);
			RectangleF stringRectangle = new RectangleF(new Point(location.X + _messageMargin, location.Y + _messageMargin), new Size(destinationRectangle.Width - _messageMargin, destinationRectangle.Height - _messageMargin));
			// Spilling over is allowed by widening the rectangle so that it also covers the text's
			// measured natural size.
			if (_messageOverArea) {
				RectangleF measuredRectangle = new RectangleF(new Point(location.X + _messageMargin, location.Y + _messageMargin), sizeF);
				stringRectangle = RectangleF.Union(stringRectangle, measuredRectangle);
				using (SolidBrush solidBrush = new SolidBrush(_messageColor)) {
					g.DrawString(Message, MessageFont, solidBrush, stringRectangle, stringFormat);
				}
			}
			else {
				using (SolidBrush solidBrush = new SolidBrush(_messageColor)) {
					g.DrawString(Message, MessageFont, solidBrush, stringRectangle, stringFormat);
				}
			}
			_beDrawnOnBoundsMessage = Rectangle.Ceiling(stringRectangle);
		}

		/// <summary>Custom情報を描画</summary>
		protected virtual void DrawCustom (System.Drawing.Graphics g) {
		}

		/// <summary>選択状態における図形構成点描画</summary>
		protected virtual void DrawCompositionPoints(System.Drawing.Graphics g) {
			// Handles are drawn only while the shape is selected, but their area is always
			// recorded.
			if (Selected) {
				_compositionPoints.BeDrawnOn(g);
			}
			_beDrawnOnBoundsCompositionPoints = GraphicsUtil.GetBounds(_compositionPoints.Points);
		}

		/// <summary>再描画依頼へ</summary>
		public virtual void Refresh() {
			// Only signals the host; painting happens when the host calls BeDrawnOn.
			if (OnRefresh != null) {
				OnRefresh(this, new EventArgs());
			}
		}

		/// <summary>描画</summary>
		public void BeDrawnOn(System.Drawing.Graphics g) {
			// A copy is passed so that the decrement does not use up the stored DrawDepth.
			int depth = _drawDepth;
			BeDrawnOn(g, ref depth);
		}

		/// <summary>描画領域を計算する</summary>
		public virtual void CalcBeDrawnOnBounds() {
			// A dry run of the painting steps on a 1 by 1 bitmap, which fills every part rectangle
			// without touching the screen. It follows the same order as BeDrawnOn because later
			// steps position themselves from rectangles that earlier ones record; children are not
			// measured here.
			using (Bitmap workBitmap = new Bitmap(1, 1)) {
				using (Graphics workGraphics = Graphics.FromImage(workBitmap)) {
					_beDrawnOnBoundsFillFigure = new Rectangle();
					_beDrawnOnBoundsChildGraphicsFigure = new Rectangle();
					_beDrawnOnBoundsFigure = new Rectangle();
					_beDrawnOnBoundsMessage = new Rectangle();
					_beDrawnOnBoundsDisplayBoundsCanMove = new Rectangle();
					_beDrawnOnBoundsDisplayInformation = new Rectangle();
					_beDrawnOnBoundsSoulCount = new Rectangle();
					_beDrawnOnBoundsSoulMateCount = new Rectangle();
					_beDrawnOnBoundsSoulMateLink = new Rectangle();
					_beDrawnOnBoundsParentCount = new Rectangle();
					_beDrawnOnBoundsChildCount = new Rectangle();
					_beDrawnOnBoundsMark = new Rectangle();
					_beDrawnOnBoundsID = new Rectangle();
					_beDrawnOnBoundsPriority = new Rectangle();
					_beDrawnOnBoundsCompositionPoints = new Rectangle();
					_beDrawnOnBoundsAttributes = new Rectangle();
					_beDrawnOnBoundsCustom = new Rectangle();

					// A hidden shape ends up with every part rectangle empty.
					if (!Visible) {
						return;
					}

					FillFigure(workGraphics);
					DrawFigure(workGraphics);
					if (Selected && _displayBoundsCanMove) {
						DrawDisplayBoundsCanMove(workGraphics);
					}
					if (_displayInformation) {
						DrawDisplayInformation(workGraphics);
					}
					if (_displayID && !String.IsNullOrEmpty(ID)) {
						DrawID(workGraphics);
					}
					if (_displayMark && Marked) {
						DrawMark(workGraphics);
					}
					if (_displaySoulCount) {
						DrawSoulCount(workGraphics);
					}
					if (_displaySoulMateCount) {
						DrawSoulMateCount(workGraphics);
					}
					if (_displayParentCount) {
						DrawParentCount(workGraphics);
					}
					if (_displayChildCount) {
						DrawChildCount(workGraphics);
					}
					if (_displayAttributes) {
						DrawAttributes(workGraphics);
					}
					if (_displaySoulMateLink) {
						DrawSoulMateLink(workGraphics);
					}
					if (_displayMessage) {
						DrawMessage(workGraphics);
					}
					if (_displayPriority) {
						DrawPriority(workGraphics);
					}
					// Custom
					DrawCustom(workGraphics);

					if (_displayPointOnGraphics) {
						DrawCompositionPoints(workGraphics);
					}
				}
			}
		}

		/// <summary>描画</summary>
		public virtual void BeDrawnOn(System.Drawing.Graphics g, ref int depth) {
			// Clearing first means that a pass which stops early leaves no stale areas from an
			// earlier pass.
			_beDrawnOnBoundsFillFigure = new Rectangle();
			_beDrawnOnBoundsChildGraphicsFigure = new Rectangle();
			_beDrawnOnBoundsFigure = new Rectangle();
			_beDrawnOnBoundsMessage = new Rectangle();
			_beDrawnOnBoundsDisplayBoundsCanMove = new Rectangle();
			_beDrawnOnBoundsDisplayInformation = new Rectangle();
			_beDrawnOnBoundsSoulCount = new Rectangle();
			_beDrawnOnBoundsSoulMateCount = new Rectangle();
			_beDrawnOnBoundsSoulMateLink = new Rectangle();
			_beDrawnOnBoundsParentCount = new Rectangle();
			_beDrawnOnBoundsChildCount = new Rectangle();
			_beDrawnOnBoundsMark = new Rectangle();
			_beDrawnOnBoundsID = new Rectangle();
			_beDrawnOnBoundsPriority = new Rectangle();
			_beDrawnOnBoundsCompositionPoints = new Rectangle();
			_beDrawnOnBoundsAttributes = new Rectangle();
			_beDrawnOnBoundsCustom = new Rectangle();

			// Compares before decrementing. A depth of 1 draws this shape and hands 0 to its
			// children, which draw themselves and hand -1 to the grandchildren, which stop, so
			// DrawDepth 1 shows one level of nesting.
			if (depth-- < 0) {
				return;
			}
			if (!Visible) {
				return;
			}

			// Fill first, then children, then the outline, so the frame is drawn over the child
			// image.
			FillFigure(g);
			if (_doDrawChildGraphicsFigure) {
				DrawChildGraphicsFigure(g, ref depth);
			}
			DrawFigure(g);
			if (Selected && _displayBoundsCanMove) {
				DrawDisplayBoundsCanMove(g);
			}
			if (_displayInformation) {
				DrawDisplayInformation(g);
			}
			if (_displayID && !String.IsNullOrEmpty(ID)) {
				DrawID(g);
			}
			if (_displayMark && Marked) {
				DrawMark(g);
			}
			if (_displaySoulCount) {
				DrawSoulCount(g);
			}
			if (_displaySoulMateCount) {
				DrawSoulMateCount(g);
			}
			if (_displayParentCount) {
				DrawParentCount(g);
			}
			if (_displayChildCount) {
				DrawChildCount(g);
			}
			if (_displayAttributes) {
				DrawAttributes(g);
			}
			if (_displaySoulMateLink) {
				DrawSoulMateLink(g);
			}
			if (_displayMessage) {
				DrawMessage(g);
			}
			if (_displayPriority) {
				DrawPriority(g);
			}
			// Custom
			DrawCustom(g);
			if (_displayPointOnGraphics) {
				DrawCompositionPoints(g);
			}
		}
		#endregion

		#region マウスイベント等
		/// <summary>OnMouseDown</summary>
		public virtual void OnMouseDown(System.Windows.Forms.MouseEventArgs e) {

			if (!Visible) {
				return;
			}
			// Link labels come first and consume the click: the left button asks the host to link
			// to that soul, and the right button opens a one-item menu that removes the soul mate.
			if (_displaySoulMateLink) {
				_drawnSoulLinkToList.ClearSelected();
				DrawnAreaRectangle<SoulOfGraphics> found = _drawnSoulLinkToList.Find(new Point(e.X, e.Y));

				if (found != null) {
					// 選択したもの以外の選択も解除
					_drawnSoulLinkToList.DoSelect(found);
					Refresh();

					if (e.Button == System.Windows.Forms.MouseButtons.Left) {
						SoulOfGraphics targetSoul = found.Key;
						if (targetSoul != null) {
							if (OnDoLinkSoulMate != null) {
								OnDoLinkSoulMate(this, new DoLinkSoulEventArgs(this, targetSoul));
							}
						}
					}
					else if (e.Button == MouseButtons.Right) {
						ContextMenuStrip contextMenu = new System.Windows.Forms.ContextMenuStrip();
						ToolStripMenuItem removeSoulMateItem = new System.Windows.Forms.ToolStripMenuItem("SoulMate解除(&D)");
						// The handler captures found, so the menu removes the soul mate that was
						// clicked even if hovering has changed the selected label since then.
						removeSoulMateItem.Click += delegate(object workObject, System.EventArgs workE) {
							_soul.RemoveSoulMate(found.Key);
							_drawnSoulLinkToList.Sync(_soul.SoulMateList.SoulList);
							Refresh();
						};
						contextMenu.Items.Add(removeSoulMateItem);
						contextMenu.Show(Cursor.Position);
					}
					return;
				}
			}

			// A right click on the shape selects it, builds the menu on first use, updates its
			// items and shows it; a right click elsewhere deselects the shape.
			if (e.Button == System.Windows.Forms.MouseButtons.Right) {
				if (InGraphic(e.X, e.Y)) {
					Selected = true;
					if (OnClicked != null) {
						if (e.Clicks.Equals(1)) {
							OnClicked(this, e);
						}
					}
					Cursor = Cursors.Default;
					CreateContextMenu();
					ControlContextMenu();
					if (_contextMenu.Items.Count > 0) {
						_contextMenu.Show(System.Windows.Forms.Cursor.Position);
					}
				}
				else {
					Selected = false;
				}
				return;
			}

			// 使用不可だったら以降処理不要
			if (!Enabled) {
				// A disabled shape can still be selected and clicked, but it is never dragged.
				if (InGraphic(e.X, e.Y)) {
					Selected = true;
					if (OnClicked != null) {
						if (e.Clicks.Equals(1)) {
							OnClicked(this, e);
						}
					}
				}
				else {
					Selected = false;
				}
				return;
			}

			// For a selected shape that can move, a corner handle is tried first, then an edge
			// within the margin; an edge hit starts a one-side resize drag.
			if (Selected && !Locked && this.MovingStyle != MovingStyle.CAN_NOT_MOVE) {
				// 図形構成点のドラッグ
				if (_displayPointOnGraphics) {
					_selectedCompositionPoint = _compositionPoints.FindPointInRange(new Point(e.X, e.Y));
					if (_selectedCompositionPoint != null) {
						_selectedCompositionPoint.Selected = true;
					}
				}
				// 図形４辺のドラッグ
				if (_selectedCompositionPoint == null && _canDragFourSide) {
					_selectedSideType = GraphicsUtil.FindSideTypeOfRectangle(Location, Width, Height, new Point(e.X, e.Y), _selectedSideMargin);
					if (_selectedSideType != SelectedSideType.NOT_SELECTSIDE) {
						StartDragging(new Point(e.X, e.Y));
					}
				}
			}
			// 図形全体のドラッグ
			if (_selectedCompositionPoint == null && _selectedSideType == SelectedSideType.NOT_SELECTSIDE) {
				if (InGraphic(e.X, e.Y)) {
					Selected = true;
					if (e.Button == System.Windows.Forms.MouseButtons.Left) {
						StartDragging(new Point(e.X, e.Y));
					}
					if (OnClicked != null) {
						if (e.Clicks.Equals(1)) {
							OnClicked(this, e);
						}
					}
				}
				else {
					Selected = false;
				}
			}
			// ダブルクリック
			if (OnDoubleClicked != null && Selected) {
				// The second press of a double click may have started a drag, so that drag is
				// ended before the host is notified.
				if (e.Clicks.Equals(2)) { 
					EndDragging();
					OnDoubleClicked(this, e);
				}
			}
		}

		/// <summary>OnMouseMove</summary>
		public virtual void OnMouseMove(MouseEventArgs e) {

			if (!Visible) {
				return;
			}

			// SoulMate線が未検索であるとき
			if (!Dragged) {
				// Hover feedback for link labels: the shape repaints only when the label under the
				// mouse has changed.
				bool refreshed = false;
				if (!refreshed && _displaySoulMateLink) {
					DrawnAreaRectangle<SoulOfGraphics> oldSelected = _drawnSoulLinkToList.SelectedItem;
					_drawnSoulLinkToList.ClearSelected();
					DrawnAreaRectangle<SoulOfGraphics> newSelected = _drawnSoulLinkToList.Find(new Point(e.X, e.Y));
					if (newSelected != null) {
						newSelected.Selected = true;
					}
					// 同じなら更新しない
					refreshed = (oldSelected != null && !oldSelected.Equals(newSelected)) || (newSelected != null && !newSelected.Equals(oldSelected));
				}
				if (refreshed) {
					Refresh();
				}
			}

			// 非選択の場合はカーソルを動かすだけ
			if (!Selected) {
				// An unselected shape only updates the cursor.
				ChangeMouseCursor(new Point(e.X, e.Y));
				return;
			}

			// 使用不可は移動不要
			if (!Enabled) {
				return;
			}

			// ドラッグ中は拘束状態を所定のカーソルにする
			if (Dragged || _selectedCompositionPoint != null) {
				// While dragging, the cursor chosen at the start of the drag is reapplied, so
				// hovering over other areas does not replace it.
				Cursor = _cursor;
			}
			else{
				ChangeMouseCursor(new Point(e.X, e.Y));
			}

			// 図形構成点ドラッグ
			if (_selectedCompositionPoint != null) {
				// Moving a single corner: the corner follows the mouse on the allowed axes,
				// clamped to BoundsCanMove, and the linked corners shift by the same amount.
				// Dragging the top-left corner from (10,20) to (4,25) moves the bottom-left
				// corner's X to 4 and the top-right corner's Y to 25.
				Point targetPoint = _selectedCompositionPoint.XY;
				Point newPoint = new Point();
				Rectangle boundsCanMove = BoundsCanMove;
				if (boundsCanMove.Width == 0 || boundsCanMove.Height == 0) {
					boundsCanMove = new Rectangle(0, 0, 99999, 99999);
				}

				if (this.MovingStyle == MovingStyle.FREE || this.MovingStyle == MovingStyle.HORIZONTAL) {
					newPoint.X = e.X;
				}
				else {
					newPoint.X = targetPoint.X;
				}
				if (newPoint.X < boundsCanMove.Left) {
					newPoint.X = boundsCanMove.Left;
				}
				if (newPoint.X > boundsCanMove.Right) {
					newPoint.X = boundsCanMove.Right;
				}

				if (this.MovingStyle == MovingStyle.FREE || this.MovingStyle == MovingStyle.VERTICAL) {
					newPoint.Y = e.Y;
				}
				else {
					newPoint.Y = targetPoint.Y;
				}
				if (newPoint.Y < boundsCanMove.Top) {
					newPoint.Y = boundsCanMove.Top;
				}
				if (newPoint.Y > boundsCanMove.Bottom) {
					newPoint.Y = boundsCanMove.Bottom;
				}

				// The differences are taken before the corner moves, so the partners follow
				// exactly the corner's change.
				int diffX = newPoint.X - _selectedCompositionPoint.X;
				int diffY = newPoint.Y - _selectedCompositionPoint.Y;

				_selectedCompositionPoint.XY = newPoint;

				foreach (PointOnGraphics synchronizeX in _selectedCompositionPoint.SynchronizeX) {
					synchronizeX.X += diffX;
				}
				foreach (PointOnGraphics synchronizeY in _selectedCompositionPoint.SynchronizeY) {
					synchronizeY.Y += diffY;
				}
				if (OnMove != null && (diffX != 0 || diffY != 0)) {
					OnMove(this, new EventArgs());
				}
			}
			// 描画中はマウス位置に座標を設定する
			else if (Dragged) {
				// Whole-shape or side drag: the mouse is clamped to the limits set in
				// StartDragging, and the offset from the starting click is applied to a copy of
				// the snapshot. Only the corners and axes chosen in StartDragging take the new
				// values, so a right-side drag from X 150 to X 170 moves just the two right
				// corners 20 pixels right.
				Point dragTarget = _dragStartClickPoint;
				Point targetPoint = new Point();

				if (this.MovingStyle == MovingStyle.FREE || this.MovingStyle == MovingStyle.HORIZONTAL) {
					targetPoint.X = e.X;
				}
				else {
					targetPoint.X = dragTarget.X;
				}
				if (this.MovingStyle == MovingStyle.FREE || this.MovingStyle == MovingStyle.VERTICAL) {
					targetPoint.Y = e.Y;
				}
				else {
					targetPoint.Y = dragTarget.Y;
				}
				if (targetPoint.X < _canMoveMinX) {
					targetPoint.X = _canMoveMinX;
				}
				if (targetPoint.X > _canMoveMaxX) {
					targetPoint.X = _canMoveMaxX;
				}
				if (targetPoint.Y < _canMoveMinY) {
					targetPoint.Y = _canMoveMinY;
				}
				if (targetPoint.Y > _canMoveMaxY) {
					targetPoint.Y = _canMoveMaxY;
				}

				int diff_x = targetPoint.X - dragTarget.X;
				int diff_y = targetPoint.Y - dragTarget.Y;
				System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
				Point[] targetPoints = (Point[])_savePoints.Clone();
				matrix.Translate(diff_x, diff_y, System.Drawing.Drawing2D.MatrixOrder.Append);
				matrix.TransformPoints(targetPoints);
				if (_draggedTargetX != null) {
					for (int i = 0; i < _draggedTargetX.Length; i++) {
						int tmp = _draggedTargetX[i];
						_compositionPoints[tmp].X = targetPoints[tmp].X;
					}
				}
				if (_draggedTargetY != null) {
					for (int i = 0; i < _draggedTargetY.Length; i++) {
						int tmp = _draggedTargetY[i];
						_compositionPoints[tmp].Y = targetPoints[tmp].Y;
					}
				}

				if (OnMove != null) {
					if (diff_x != 0 || diff_y != 0) {
						OnMove(this, new EventArgs());
					}
				}
			}
		}

		/// <summary>OnMouseUp</summary>
		public virtual void OnMouseUp(System.Windows.Forms.MouseEventArgs e) {

			if (!Visible) {
				return;
			}
			if (!Enabled) {
				EndDragging();
				return;
			}
			// ドラッグ移動の場合に実施
			if (Dragged) {
				// Reports the move only if some corner differs from the snapshot. The offset
				// passed is that of the first corner found to have moved, which for a whole-shape
				// move equals the offset of every corner.
				if (_savePoints != null) {
					// 変更有無判定
					bool isChanged = false;
					Point diff = new Point();
					for (int i = 0; i < _savePoints.Length; i++) {
						diff = _compositionPoints[i].XY;
						diff.Offset(-_savePoints[i].X, -_savePoints[i].Y);
						if (diff.X != 0 || diff.Y != 0) {
							isChanged = true;
							break;
						}
					}
					if (isChanged) {
						if (OnDragAndMoved != null) {
							OnDragAndMoved(this, new DragAndMovedEventArgs(diff.X, diff.Y));
							Refresh(); // マウスが反対方向を指しているとき位置がもどっちゃうので……
						}
					}
				}
			}
			// A finished corner drag is reported together with the corner and its index in the
			// list.
			if (_selectedCompositionPoint != null) {
				if (OnPointOnGraphicsDragAndMoved != null) {
					int index = _compositionPoints.FindIndex(delegate(PointOnGraphics target) {
						return target.Equals(_selectedCompositionPoint);
					});
					if (!index.Equals(-1)) {
						OnPointOnGraphicsDragAndMoved(this, new PointOnGraphicsDragAndMovedEventArgs(this, _compositionPoints[index], index));
						Refresh();
					}
				}
			}
			// Always clears the drag state, whether or not anything moved.
			EndDragging();
		}
		#endregion

		#region 雑用
		/// <summary>スタイルを指定したinstanceにコピーする</summary>
		/// <param name="target">対象となるinstance</param>
		public void AssignStyle(IGraphicsBase target) {

			// 入力チェック
			if (target == null) {
				// A null target is ignored; the copying itself is done by
				// GraphicsPropertyFieldList.
				return;
			}

			// GraphicsPropertyFieldList(取得元：this)を生成する
			GraphicsPropertyFieldList getList = new GraphicsPropertyFieldList(new GraphicsBaseList(this));

			// 設定先を生成する
			GraphicsBaseList setList = new GraphicsBaseList(target);

			// コピーする
			getList.AssignStyle(setList);
		}

		/// <summary>値コピー</summary>
		/// <param name="target">コピー先GraphicsRectangle</param>
		public virtual void Assign(GraphicsRectangle target) {
			// Shares the soul rather than copying it: the target joins this soul's bodies through
			// the Soul setter, so both shapes show the same ID and text.
			target.Soul = Soul;
			// Fonts are cloned so that each shape owns and disposes its own.
			target._idFont.Dispose();
			target._idFont = (System.Drawing.Font)_idFont.Clone();
			target._idColor = _idColor;
			target._messageFont.Dispose();
			target._messageFont = (System.Drawing.Font)_messageFont.Clone();
			target._messageColor = _messageColor;
			target._messageAlignment = _messageAlignment;
			target._messageLineAlignment = _messageLineAlignment;
			target._messageFormatFlags = _messageFormatFlags;
			target._messageTrimming = _messageTrimming;
			target._messageOverArea = _messageOverArea;
			target._messageOffsetPoint = _messageOffsetPoint;
			target._messageMargin = _messageMargin;
			// マーキング
			target._markType = _markType;
			target._markColor = _markColor;
			target._markRange = _markRange;
			// 4線ドラッグ
			target._canDragFourSide = _canDragFourSide;
			target._cornerRadius = _cornerRadius;
			target._fillArea = _fillArea;
			// 直接リス時に配置位置に影響を受けるので先に実行
			target._boundsCanMove = _boundsCanMove;
			// 描画深度
			target._drawDepth = _drawDepth;
			// 属性
			target._attributes.Clear();
			// Attributes are copied one by one into new objects, so later edits to one list do not
			// reach the other.
			foreach (GraphicsAttribute attribute in _attributes) {
				target._attributes.Add(new GraphicsAttribute(attribute.Value, attribute.BackColor, attribute.ForeColor));
			}
			// 表示設定
			target._displayID = _displayID;
			target._displayPriority = _displayPriority;
			target._displayMark = _displayMark;
			target._displayInformation = _displayInformation;
			target._displayBoundsCanMove = _displayBoundsCanMove;
			target._displayParentCount = DisplayParentCount;
			target._displayChildCount = _displayChildCount;
			target._displaySoulCount = _displaySoulCount;
			target._displaySoulMateCount = _displaySoulMateCount;
			target._displaySoulMateLink = DisplaySoulMateLink;
			target._displayMessage = DisplayMessage;
			target._displayAttributes = _displayAttributes;
			target._displayPointOnGraphics = _displayPointOnGraphics;
			target._doDrawChildGraphicsFigure = _doDrawChildGraphicsFigure;

			target._outsideFrameColor = _outsideFrameColor;
			target._outsideFrameWidth = _outsideFrameWidth;
			target._outsideFrameDashStyle = _outsideFrameDashStyle;
			target._outsideFrameSelectedColor = _outsideFrameSelectedColor;
			target._outsideFrameSelectedWidth = _outsideFrameSelectedWidth;
			target._outsideFrameSelectedDashStyle = _outsideFrameSelectedDashStyle;
			target._insideFrameColor = _insideFrameColor;
			target._insideFrameColorIsLinearGradient = _insideFrameColorIsLinearGradient;
			target._insideFrameColorLinearGradientMode = _insideFrameColorLinearGradientMode;
			// The size goes through the setters, which move the target's corners, and MoveTo then
			// shifts them to this shape's top-left. Cloning a 100 by 60 shape at (40,30) widens
			// the new 0 by 0 shape at the origin to 100 by 60 and then moves it by (40,30).
			target.Width = _width;
			target.Height = _height;
			target.MoveTo(Location);
			// Going through IsBlink starts or stops the target's timer to match.
			target.IsBlink = IsBlink;
		}
		#endregion

		#region マウスカーソルの制御
		/// <summary>Cursor</summary>
		protected System.Windows.Forms.Cursor Cursor {
			get { return _cursor; }
			set {
				_cursor = value;
				// Also sets the current cursor right away, so the change shows without waiting for
				// the next mouse event.
				Cursor.Current = _cursor;
			}
		}

		/// <summary>マウスカーソルを変更する</summary>
		/// <param name="pt">対象座標</param>
		protected virtual void ChangeMouseCursor(Point pt) {
			// 不許可
			if (!Visible) {
				// Cursor priority: a link label, then corner handles, then edges of a selected
				// shape, then the inside of the shape; anywhere else the cursor is left unchanged.
				return;
			}
			// ドラッグ中
			if (Dragged) {
				return;
			}

			// Soulリンク
			if (_displaySoulMateLink) {
				// A link label under the pointer shows a hand even on a disabled or locked shape,
				// because the links stay clickable.
				DrawnAreaRectangle<SoulOfGraphics> find = _drawnSoulLinkToList.Find(pt);
				if (find != null) {
					Cursor = System.Windows.Forms.Cursors.Hand;
					return;
				}
			}

			// 使用不可は移動不要
			if (!Enabled) {
				return;
			}
			if (Locked) {
				return;
			}
			if (this.MovingStyle == MovingStyle.CAN_NOT_MOVE) {
				return;
			}
			bool isSettingCursor = false;

			Cursor tmpOfCursor = null;
			// Corner handles and edges only change the cursor while the shape is selected,
			// matching the extra hit areas in InGraphic.
			if (Selected) {
				if (_displayPointOnGraphics) {
					foreach (PointOnGraphics point in _compositionPoints) {
						if (point.Visible && point.InRange(pt)) {
							isSettingCursor = true;
							// The diagonal cursors pair opposite corners: top-left and
							// bottom-right share one, and top-right and bottom-left share the
							// other.
							switch (GraphicsUtil.GetFourCornersPointType(point.XY, _compositionPoints.Points)) {
								case FourCornersPointType.LEFT_TOP:
									tmpOfCursor = Cursors.SizeNWSE;
									break;
								case FourCornersPointType.LEFT_BOTTOM:
									tmpOfCursor = Cursors.SizeNESW;
									break;
								case FourCornersPointType.RIGHT_TOP:
									tmpOfCursor = Cursors.SizeNESW;
									break;
								case FourCornersPointType.RIGHT_BOTTOM:
									tmpOfCursor = Cursors.SizeNWSE;
									break;
							}
							if (isSettingCursor) {
								break;
							}
						}
					}
				}
				if (!isSettingCursor) {
					if (_canDragFourSide) {
						switch (GraphicsUtil.FindSideTypeOfRectangle(Location, Width, Height, pt, _selectedSideMargin)) {
							case SelectedSideType.TOPSIDE:
								tmpOfCursor = Cursors.PanNorth;
								isSettingCursor = true;
								break;
							case SelectedSideType.BOTTOMSIDE:
								tmpOfCursor = Cursors.PanSouth;
								isSettingCursor = true;
								break;
							case SelectedSideType.RIGHTSIDE:
								tmpOfCursor = Cursors.PanEast;
								isSettingCursor = true;
								break;
							case SelectedSideType.LEFTSIDE:
								tmpOfCursor = Cursors.PanWest;
								isSettingCursor = true;
								break;
						}
					}
				}
			}
			if (!isSettingCursor) {
				if (InGraphic(pt.X, pt.Y)) {
					tmpOfCursor = Cursors.SizeAll;
				}
			}
			if (tmpOfCursor != null) {
				Cursor = tmpOfCursor;
			}
		}
		#endregion

		#region ICloneable メンバ
		/// <summary>ボディ複製</summary>
		/// <returns>ボディ</returns>
		public virtual System.Object Clone() {
			// ディレービス複製
			GraphicsRectangle graphicsElementary = new GraphicsRectangle(new Point(0, 0), 0, 0);

			// ベース情報複製
			Assign(graphicsElementary);

			// 生成情報返却
			return graphicsElementary;
		}
		#endregion


		/// <summary>コンテキストメニューは非同期で読み込まれるためのデリゲート</summary>
		protected delegate void CreateContextMenuStripAsyncDelegate();

		#region SyriarizableとISerializable
		/// <summary>コンストラクタ</summary>
		public GraphicsRectangle() {
		}

		/// <summary>デシリアライズコンストラクタ</summary>
		protected GraphicsRectangle(SerializationInfo info, StreamingContext context) {

			// Reads the keys written by GetObjectData. A renamed key on either side breaks
			// loading, so the keys for trimming and for the child and soul counts must stay as
			// they are even though they differ from the field names.
			_soul = (SoulOfGraphics)info.GetValue("_soul", typeof(SoulOfGraphics));
			_uniqueId = (string)info.GetValue("_uniqueId", typeof(string));
			_createDateTime = (string)info.GetValue("_createDateTime", typeof(string));

			// ID関連 -----------------------------------------------------------------------------------------
			{
				string name = (string)info.GetValue("_idFont.Name", typeof(string));
				float size = (float)info.GetValue("_idFont.Size", typeof(float));
				bool bold = (bool)info.GetValue("_idFont.Bold", typeof(bool));
				bool italic = (bool)info.GetValue("_idFont.Italic", typeof(bool));
				bool strikeout = (bool)info.GetValue("_idFont.Strikeout", typeof(bool));
				bool underline = (bool)info.GetValue("_idFont.Underline", typeof(bool));
				// Fonts are rebuilt from name, size and style flags, because GetObjectData stores
				// only those parts.
				_idFont = GraphicsUtil.MakeFont(name, size, bold, italic, strikeout, underline);
			}
			_idColor = (Color)info.GetValue("_idColor", typeof(Color));

			// メッセージ関連-----------------------------------------------------------------------------------
			{
				string name = (string)info.GetValue("_messageFont.Name", typeof(string));
				float size = (float)info.GetValue("_messageFont.Size", typeof(float));
				bool bold = (bool)info.GetValue("_messageFont.Bold", typeof(bool));
				bool italic = (bool)info.GetValue("_messageFont.Italic", typeof(bool));
				bool strikeout = (bool)info.GetValue("_messageFont.Strikeout", typeof(bool));
				bool underline = (bool)info.GetValue("_messageFont.Underline", typeof(bool));
				_messageFont = GraphicsUtil.MakeFont(name, size, bold, italic, strikeout, underline);
			}
			_messageColor = (Color)info.GetValue("_messageColor", typeof(Color));
			_messageAlignment = (StringAlignment)info.GetValue("_messageAlignment", typeof(StringAlignment));
			_messageLineAlignment = (StringAlignment)info.GetValue("_messageLineAlignment", typeof(StringAlignment));
			_messageFormatFlags = (StringFormatFlags)info.GetValue("_messageFormatFlags", typeof(StringFormatFlags));
			_messageTrimming = (StringTrimming)info.GetValue("_messgeTrimming", typeof(StringTrimming));
			_messageOverArea = (bool)info.GetValue("_messageOverArea", typeof(bool));
			_messageOffsetPoint = (Point)info.GetValue("_messageOffsetPoint", typeof(Point));
			// Reads wrapped in try/catch handle data written without that key; the field then
			// keeps its declared default.
			try { _markType = (MarkType)info.GetValue("_markType", typeof(MarkType)); }
			catch (Exception) { }
			_markColor = (Color)info.GetValue("_markColor", typeof(Color));
			_markRange = (int)info.GetValue("_markRange", typeof(int));

			// 優先度,有効,可視関連
			_priority = (int)info.GetValue("_priority", typeof(int));
			_previousPriority = (int)info.GetValue("_previousPriority", typeof(int));

			_enabled = (bool)info.GetValue("_enabled", typeof(bool));
			_visible = (bool)info.GetValue("_visible", typeof(bool));
			try {
				_locked = (bool)info.GetValue("_locked", typeof(bool));
			}
			catch (Exception) {
				_locked = false;
			}
			_movingStyle = (MovingStyle)info.GetValue("_movingStyle", typeof(MovingStyle));
			_selected = (bool)info.GetValue("_selected", typeof(bool));
			// Drag state and the grabbed corner are never restored, so a loaded shape is never
			// mid-drag.
			_dragged = false;

			// 4線ドラッグ
			try { _canDragFourSide = (bool)info.GetValue("_canDragFourSide", typeof(bool)); }
			catch (Exception) { }
			_cornerRadius = (int)info.GetValue("_cornerRadius", typeof(int));
			_fillArea = (bool)info.GetValue("_fillArea", typeof(bool));

			// 制約関連
			_boundsCanMove = (System.Drawing.Rectangle)info.GetValue("_boundsCanMove", typeof(System.Drawing.Rectangle));
			_drawDepth = (int)info.GetValue("_drawDepth", typeof(int));

			// 属性
			_attributes = (GraphicsAttributeList)info.GetValue("_attributes", typeof(GraphicsAttributeList));

			// 情報表示に関して
			_displayID = (bool)info.GetValue("_displayID", typeof(bool));
			_displayPriority = (bool)info.GetValue("_displayPriority", typeof(bool));
			try { _displayMark = (bool)info.GetValue("_displayMark", typeof(bool)); }
			catch (Exception) { }
			_displayInformation = (bool)info.GetValue("_displayInformation", typeof(bool));
			_displayBoundsCanMove = (bool)info.GetValue("_displayBoundsCanMove", typeof(bool));
			try { _displayParentCount = (bool)info.GetValue("_displayParentCount", typeof(bool)); }
			catch (Exception) { }
			_displayChildCount = (bool)info.GetValue("_displayChildGraphicsCount", typeof(bool));
			_displaySoulCount = (bool)info.GetValue("_displaySoulGraphicsCount", typeof(bool));
			try { _displaySoulMateCount = (bool)info.GetValue("_displaySoulMateCount", typeof(bool)); }
			catch (Exception) { }
			try { _displaySoulMateLink = (bool)info.GetValue("_displaySoulMateLink", typeof(bool)); }
			catch (Exception) { }
			try { _displayMessage = (bool)info.GetValue("_displayMessage", typeof(bool)); }
			catch (Exception) { }
			_displayAttributes = (bool)info.GetValue("_displayAttributes", typeof(bool));
			try { _displayPointOnGraphics = (bool)info.GetValue("_displayPointOnGraphics", typeof(bool)); }
			catch (Exception) { }
			_doDrawChildGraphicsFigure = (bool)info.GetValue("_doDrawChildGraphicsFigure", typeof(bool));

			// 図形構成関連
			_compositionPoints = (PointOnGraphicsList)info.GetValue("_compositionPoints", typeof(PointOnGraphicsList));
			_centerOfGravity = (CenterOfGravity)info.GetValue("_centerOfGravity", typeof(CenterOfGravity));
			_selectedCompositionPoint = null;

			// _pen関連
			_outsideFrameColor = (Color)info.GetValue("_outsideFrameColor", typeof(Color));
			_outsideFrameWidth = (int)info.GetValue("_outsideFrameWidth", typeof(int));
			_outsideFrameDashStyle = (DashStyle)info.GetValue("_outsideFrameDashStyle", typeof(DashStyle));
			_outsideFrameSelectedColor = (Color)info.GetValue("_outsideFrameSelectedColor", typeof(Color));
			_outsideFrameSelectedWidth = (int)info.GetValue("_outsideFrameSelectedWidth", typeof(int));
			_outsideFrameSelectedDashStyle = (DashStyle)info.GetValue("_outsideFrameSelectedDashStyle", typeof(DashStyle));
			_insideFrameColor = (Color)info.GetValue("_insideFrameColor", typeof(Color));
			try {
				_insideFrameColorIsLinearGradient = (bool)info.GetValue("_insideFrameColorIsLinearGradient", typeof(bool));
				_insideFrameColorLinearGradientMode = (LinearGradientMode)info.GetValue("_insideFrameColorLinearGradientMode", typeof(LinearGradientMode));
			}
			catch (Exception) {
				// 旧バージョンGraphicsRectangleには以下のプロパティはない
			}

			// システム用
			_cursor = Cursors.Default;

			// 親子関係アイテム
			_parentItems = (GraphicsBaseList)info.GetValue("_parentItems", typeof(GraphicsBaseList));
			_childItems = (GraphicsBaseList)info.GetValue("_childItems", typeof(GraphicsBaseList));

			_width = (int)info.GetValue("_width", typeof(int));
			_height = (int)info.GetValue("_height", typeof(int));

			// リンク再接続
			_compositionPoints[0].SynchronizeX.Add(_compositionPoints[1]);
			// Corner links and handlers are rebuilt the same way as in
			// InitializeGraphicsRectangle, which relies on the stored list keeping the four
			// corners in creation order.
			_compositionPoints[0].SynchronizeY.Add(_compositionPoints[2]);
			_compositionPoints[1].SynchronizeX.Add(_compositionPoints[0]);
			_compositionPoints[1].SynchronizeY.Add(_compositionPoints[3]);
			_compositionPoints[2].SynchronizeX.Add(_compositionPoints[3]);
			_compositionPoints[2].SynchronizeY.Add(_compositionPoints[0]);
			_compositionPoints[3].SynchronizeX.Add(_compositionPoints[2]);
			_compositionPoints[3].SynchronizeY.Add(_compositionPoints[1]);

			// イベントを追加する
			foreach (PointOnGraphics point in _compositionPoints) {
				point.OnRefresh += new GraphicsRefreshCanvasEventHandler(CompositionOnRefresh);
				point.OnPointChanged += new PointOnGraphicsMoveEventHandler(CompositionPointChanged);
			}

			// 明滅
			IsBlink = (bool)info.GetValue("_isBlink", typeof(bool));

			// IsBlink above is set through the property so that a blinking shape gets a running
			// timer again; likewise, when this key is absent, SelectedTop is set through its
			// property so that the handles are restyled.
			try {
				_selectedTop = (bool)info.GetValue("_selectedTop", typeof(bool));
			}
			catch (Exception) {
				// Data without the key takes the leading-selection flag from the selection state.
				SelectedTop = _selected;
			}
		}

		/// <summary>シリアライズ実行</summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			// Only state is stored; events, the timer, the cursor, the context menu and the drag
			// state are left out. Souls, attributes, corners and item lists are added as objects,
			// so a formatter that keeps object identity within one stream restores shared souls
			// and parent-child links as shared instances.
			info.AddValue("_soul", _soul);
			info.AddValue("_uniqueId", _uniqueId);
			info.AddValue("_createDateTime", _createDateTime);

			// ID関連
			info.AddValue("_idFont.Name", _idFont.Name);
			info.AddValue("_idFont.Size", _idFont.Size);
			info.AddValue("_idFont.Bold", _idFont.Bold);
			info.AddValue("_idFont.Italic", _idFont.Italic);
			info.AddValue("_idFont.Strikeout", _idFont.Strikeout);
			info.AddValue("_idFont.Underline", _idFont.Underline);
			info.AddValue("_idColor", _idColor);

			// メッセージ関連
			info.AddValue("_messageFont.Name", _messageFont.Name);
			info.AddValue("_messageFont.Size", _messageFont.Size);
			info.AddValue("_messageFont.Bold", _messageFont.Bold);
			info.AddValue("_messageFont.Italic", _messageFont.Italic);
			info.AddValue("_messageFont.Strikeout", _messageFont.Strikeout);
			info.AddValue("_messageFont.Underline", _messageFont.Underline);
			info.AddValue("_messageColor", _messageColor);
			info.AddValue("_messageAlignment", _messageAlignment);
			info.AddValue("_messageLineAlignment", _messageLineAlignment);
			info.AddValue("_messageFormatFlags", _messageFormatFlags);
			info.AddValue("_messgeTrimming", _messageTrimming);
			info.AddValue("_messageOverArea", _messageOverArea);
			info.AddValue("_messageOffsetPoint", _messageOffsetPoint);
			info.AddValue("_messageMargin", _messageMargin);
			info.AddValue("_markType", _markType);
			info.AddValue("_markColor", _markColor);
			info.AddValue("_markRange", _markRange);

			// 優先度,有効,可視関連
			info.AddValue("_priority", _priority);
			info.AddValue("_previousPriority", _previousPriority);

			info.AddValue("_enabled", _enabled);
			info.AddValue("_visible", _visible);
			info.AddValue("_locked", _locked);
			info.AddValue("_movingStyle", _movingStyle);
			info.AddValue("_selected", _selected);
			info.AddValue("_selectedTop", _selectedTop);
			info.AddValue("_isBlink", _isBlink);

			// 4線ドラッグ
			info.AddValue("_canDragFourSide", _canDragFourSide);
			info.AddValue("_cornerRadius", _cornerRadius);
			info.AddValue("_fillArea", _fillArea);

			// 制約関連
			info.AddValue("_boundsCanMove", _boundsCanMove);
			info.AddValue("_drawDepth", _drawDepth);

			// 属性
			info.AddValue("_attributes", _attributes);

			// 情報表示に関して
			info.AddValue("_displayID", _displayID);
			info.AddValue("_displayPriority", _displayPriority);
			info.AddValue("_displayMark", _displayMark);
			info.AddValue("_displayInformation", _displayInformation);
			info.AddValue("_displayBoundsCanMove", _displayBoundsCanMove);
			info.AddValue("_displayParentCount", _displayParentCount);
			info.AddValue("_displayChildGraphicsCount", _displayChildCount);
			info.AddValue("_displaySoulGraphicsCount", _displaySoulCount);
			info.AddValue("_displaySoulMateCount", _displaySoulMateCount);
			info.AddValue("_displaySoulMateLink", _displaySoulMateLink);
			info.AddValue("_displayMessage", _displayMessage);
			info.AddValue("_displayAttributes", _displayAttributes);
			info.AddValue("_displayPointOnGraphics", _displayPointOnGraphics);
			info.AddValue("_doDrawChildGraphicsFigure", _doDrawChildGraphicsFigure);

			// 図形構成関連
			info.AddValue("_compositionPoints", _compositionPoints);
			info.AddValue("_centerOfGravity", _centerOfGravity);

			// _pen関連
			info.AddValue("_outsideFrameColor", _outsideFrameColor);
			info.AddValue("_outsideFrameWidth", _outsideFrameWidth);
			info.AddValue("_outsideFrameDashStyle", _outsideFrameDashStyle);
			info.AddValue("_outsideFrameSelectedColor", _outsideFrameSelectedColor);
			info.AddValue("_outsideFrameSelectedWidth", _outsideFrameSelectedWidth);
			info.AddValue("_outsideFrameSelectedDashStyle", _outsideFrameSelectedDashStyle);
			info.AddValue("_insideFrameColor", _insideFrameColor);
			info.AddValue("_insideFrameColorIsLinearGradient", _insideFrameColorIsLinearGradient);
			info.AddValue("_insideFrameColorLinearGradientMode", _insideFrameColorLinearGradientMode);

			// 親子関係アイテム
			info.AddValue("_parentItems", _parentItems);
			info.AddValue("_childItems", _childItems);

			info.AddValue("_width", _width);
			info.AddValue("_height", _height);
		}
		#endregion
	}
}
