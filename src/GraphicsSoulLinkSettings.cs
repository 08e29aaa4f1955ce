/*
 * Lets the user pick, for one given soul, either a soul-sharing partner or a SoulMate from a
 * candidate list, depending on the screen mode passed in. The constructor stores the soul and
 * list, builds the pooled overview node lists, and then either applies the screen mode or, for an
 * empty list, disables everything except the close button. The Load handler sizes the scroll bars
 * and the two canvas bitmaps, wires the menu, combo-box and zoom handlers, sorts and binds the
 * list, and applies the starting overview scale. ViewStyle switches between a body-based and a
 * soul-based overview, dropping the other view's root nodes. SetMessage stores a text, type and
 * time that pctMessage_Paint draws in the status picture box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SoulLinkMap
{
	public partial class GraphicsSoulLinkSettings : BusinessFormBase
	{
		/// <summary>
		/// Win32 message a window receives once the user finishes moving or resizing it.
		/// </summary>
		private const int WM_EXITSIZEMOVE = 0x0232;
        
		/// <summary>
		/// Set to the moment the constructor ran.
		/// </summary>
		protected DateTime _createTime;
		/// <summary>
		/// Backing field for ScreenMode; when the list is empty the constructor never sets the
		/// property, so this keeps its default value.
		/// </summary>
		protected ScreenModeType _screenMode;
        

		/// <summary>
		/// The soul whose ID is shown in the window title for both screen modes.
		/// </summary>
		protected SoulOfGraphics _soul;
		/// <summary>
		/// Candidate list; the SoulOfGraphicsList setter replaces it and sorts it by ID in place.
		/// </summary>
		protected SoulOfGraphicsList _list;
		/// <summary>
		/// Exposed read-only through SelectedTwinSoul.
		/// </summary>
		protected SoulOfGraphics _selectedTwinSoul;


		/// <summary>
		/// When the list is empty, Load gives this a zero-size rectangle whose ID is "root".
		/// </summary>
		private IIncludeChildGraphics _currentNodeOverLookView;
		/// <summary>
		/// Backing field for ViewStyle.
		/// </summary>
		private ViewStyleType _viewStyle;

		/// <summary>
		/// Root nodes of the body overview; set to null when ViewStyle switches to OverlookSoul.
		/// </summary>
		private BusinessOverlookBody _ovBodyRootNode;
		private IGraphicsBase _ovBodyRealRootNode;
		/// <summary>
		/// Pool created in the constructor with HookOverlookBodyEvents as its hook; the index
		/// starts at 0.
		/// </summary>
		private BusinessOverlookBodyList _poolOvBodyList;
		private int _poolIdxOvBodyList;

		/// <summary>
		/// Root nodes of the soul overview; set to null when ViewStyle switches to OverlookBody.
		/// </summary>
		private BusinessOverlookSoul _ovSoulRootNode;
		private SoulOfGraphics _ovSoulRealRootNode;
		/// <summary>
		/// Pool created in the constructor with HookOverlookSoulEvents as its hook; the index
		/// starts at 0.
		/// </summary>
		private BusinessOverlookSoulList _poolOvSoulList;
		private int _poolIdxOvSoulList;

		/// <summary>
		/// Created in Load at the client size of pctOverLook and pctGraphics, and disposed in the
		/// finalizer.
		/// </summary>
		private Bitmap _bmpOverlook;
		private Bitmap _bmpGraphics;

		private bool _canvasOverlookDragged;
		private Point _canvasOverlookDragStartPoint = Point.Empty;

		private IIncludeChildGraphics _loupeGraphicsNode;

		/// <summary>
		/// State for dragging shapes; the bitmap is disposed in the finalizer.
		/// </summary>
		private GraphicsBaseList _dragMovingGraphicsList;
		private Bitmap _dragMovingGraphicsBmp;
		private Rectangle _dragMovingGraphicsRect;
		private Point _dragMovingGraphicsStartPoint = Point.Empty;

		/// <summary>
		/// State for selecting a range with the mouse; the bitmap is disposed in the finalizer.
		/// </summary>
		private bool _mouseRangeSelectionMode;
		private Point _mouseRangeSelectionStartPoint;
		private Point _mouseRangeSelectionCanvasPoint; 
		private Bitmap _mouseRangeSelectionBmp;
		private Rectangle _mouseRangeSelectionRect;

		/// <summary>
		/// Created and configured in Load.
		/// </summary>
		private MILELOR.Util.Mouse.MouseGesture _gesture;
		private Point _gesturePoint;
		private bool _readyGesture;

		private bool _isRequiredTransition;
		/// <summary>
		/// Picks the text colour in pctMessage_Paint.
		/// </summary>
		private MessageType _messageType;

		//### グルーピング用の変数
		private DrawnGroupingAreaList dividedAreaList;

		//###渡り結ぎ用の変数の宣言
		private Color _screenColor;

		/// <summary>
		/// Controls created by InitializeComponent, which the constructor calls before it touches
		/// any of them.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGridView soulOfGraphicsListDataGridView;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.PictureBox pctOverLook;
		private System.Windows.Forms.PictureBox pctGraphics;
		private System.Windows.Forms.HScrollBar hScrollBar1;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.PictureBox pctMessage;
		private System.Windows.Forms.Button btnAddSoulMate;
		private System.Windows.Forms.BindingSource soulOfGraphicsListBindingSource;
		private System.Windows.Forms.BindingSource bodyListBindingSource;
		private System.Windows.Forms.ComboBox cmbBody;
		private System.Windows.Forms.ContextMenuStrip contextMenuGraphics;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOverlookViewBody;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOverlookViewSoul;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusMouseGesture;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusMouseGestureShortcutName;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusDummy;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn AlreadySoulMate;
		private System.Windows.Forms.DataGridViewTextBoxColumn tagDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ParentCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn ChildCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn BodyCount;
		private System.Windows.Forms.DataGridViewCheckBoxColumn markedDataGridViewCheckBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn createDateTimeDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn uniqueIDDataGridViewTextBoxColumn;
		private System.Windows.Forms.Button btnChangeView;
		private System.Windows.Forms.ToolStripSplitButton toolStripSplitButtonCanvasRate;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_016;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_025;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_033;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_050;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_066;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_075;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_085;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_100;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_150;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_200;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_300;
		private System.Windows.Forms.CheckBox chkTreeViewMode;
		private System.Windows.Forms.Label lblMenu;
		private System.Windows.Forms.ContextMenuStrip contextMenuSmallMenu;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemPosition;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemPositionCenter;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemPositionLeftTop;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemPositionLeftBottom;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemPositionRightTop;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemPositionRightBottom;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemOverlookBodyExtendParent;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBoxOverlookBodyExtendParentCount;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemOverlookBodyExtendChild;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBoxOverlookBodyExtendChildCount;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemOverlookSoulExtendChild;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBoxOverlookSoulExtendChildCount;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOverlookItemPositionRefresh;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom;
		private System.Windows.Forms.ToolStripMenuItem toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRatePlus;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRateMinus;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_125;
		private System.Windows.Forms.ContextMenuStrip contextMenuGraphcisMultiple;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSoulMateEachOther;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRemoveAllSoulMate;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBookMarkOn;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEditLinkToList;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator35;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopyAdd;

		//###イベントハンドラの定義
		public event DoChangeLoupeViewEventHandler OnDoChangeLoupe;


		/// <summary>
		/// InitializeComponent must run first, because the rest of the constructor sets properties
		/// on controls it creates. DialogResult starts as Cancel, so closing the form without
		/// choosing anything reports Cancel.
		/// </summary>
		public GraphicsSoulLinkSettings(ScreenModeType screenMode, SoulOfGraphics soul, SoulOfGraphicsList list)
		{
			InitializeComponent();

			_createTime = DateTime.Now;
			DialogResult = DialogResult.Cancel;
			_soul = soul;
			_list = list;

			BusinessOverlookBodyList bodyList = new BusinessOverlookBodyList();
			// Both pools start from a count of 0, and each is given the handler that hooks events
			// onto its pooled nodes.
			_poolOvBodyList = bodyList.CreatePoolList(0, HookOverlookBodyEvents);
			_poolIdxOvBodyList = 0;

			BusinessOverlookSoulList soulList = new BusinessOverlookSoulList();
			_poolOvSoulList = soulList.CreatePoolList(0, HookOverlookSoulEvents);
			_poolIdxOvSoulList = 0;

			chkTreeViewMode.Checked = true;

			// The ScreenMode setter is called only for a non-empty list; an empty list gets the
			// close-only state in the else branch.
			if (_list.Count > 0)
			{
				ScreenMode = screenMode;
			}
			else // _list.Count.Equals(0)
			{
				// Empty list: the only usable control is the cancel button, which is relabelled as
				// a close button; view switching, the tree-view check box and both context menus
				// are disabled.
				btnSelect.Enabled = false;
				btnAddSoulMate.Enabled = false;
				btnCancel.Text = "閉じる";
				btnCancel.Enabled = true;
				btnChangeView.Enabled = false;
				chkTreeViewMode.Enabled = false;
				lblMenu.Enabled = false;
				contextMenuSmallMenu.Enabled = false;
				contextMenuGraphics.Enabled = false;
			}

		}

		/// <summary>
		/// Runs on the finalizer thread when the garbage collector reclaims the form, disposing
		/// each bitmap that was created.
		/// </summary>
		~GraphicsSoulLinkSettings()
		{
			//# リソースの開放
			if (_bmpOverlook != null)
			{
				_bmpOverlook.Dispose();
			}

			if (_bmpGraphics != null)
			{
				_bmpGraphics.Dispose();
			}

			if (_dragMovingGraphicsBmp != null)
			{
				_dragMovingGraphicsBmp.Dispose();
			}

			if (_mouseRangeSelectionBmp != null)
			{
				_mouseRangeSelectionBmp.Dispose();
			}

		}

		/// <summary>
		/// Takes the centre of pctOverLook's client area and converts it with GetPointOnCanvas. The
		/// halves use integer division, so for a 301 by 200 client area the centre is (150, 100)
		/// before conversion, and Ceiling leaves these whole values unchanged.
		/// </summary>
		public Point CenterOfScreenPoint
		{
			get
			{
				Rectangle rect = pctOverLook.ClientRectangle;
				PointF center = new PointF(rect.Width / 2, rect.Height / 2);
				return GetPointOnCanvas(pctOverLook, Point.Ceiling(center));
			}
		}

		/// <summary>
		/// The setter stores the mode first, then returns at once for an empty list, so the
		/// constructor's close-only state is kept.
		/// </summary>
		protected ScreenModeType ScreenMode
		{
			get { return _screenMode; }
			set
			{
				_screenMode = value;

				if(_list.Count.Equals(0)) return;

				switch (_screenMode)
				{
					case ScreenModeType.TwinSoul:
						// The title shows the soul's ID and the candidate count; a list of 12
						// items ends the title with "(12)".
						this.Text = "'" + _soul.ID + "' のSoul共有の選択" + "(" + _list.Count.ToString() + ")";
						btnSelect.Text = "Soul共有";
						btnSelect.Enabled = true;
						btnAddSoulMate.Text = "SoulMate";
						btnAddSoulMate.Enabled = true;
						btnCancel.Text = "キャンセル";
						// SetMessage repaints the message box at once, so the mode change shows as
						// soon as the setter runs.
						SetMessage("Soul共有アイテムの選択モードに切り替えました", MessageType.Warning);
						break;

					case ScreenModeType.SoulMate:
						this.Text = "'" + _soul.ID + "' のSoulMateの候補" + "(" + _list.Count.ToString() + ")";
						btnSelect.Text = "選択";
						btnSelect.Enabled = true;
						btnAddSoulMate.Text = "継続選択";
						btnAddSoulMate.Enabled = true;
						btnCancel.Text = "閉じる";
						SetMessage("SoulMateの選択モードに切り替えました", MessageType.Warning);
						break;
					// Any other mode leaves the title and buttons unchanged.
					default:
						break;
				}

			}
		}

		/// <summary>
		/// Runs after the constructor, once the controls have their final client sizes; the scroll
		/// bars and bitmaps below are sized from those sizes.
		/// </summary>
		private void SoulLinkSettings_Load(object sender, EventArgs e)
		{
			_gesture = new MILELOR.Util.Mouse.MouseGesture();
			_gesture.Interval = 5;
			_gesture.Slant = false;	//※硬めで調整中
			_gesture.Strict = 3;
			_gesture.Duplicate = false;

			// An empty list gets a placeholder root node, so code that reads the current overview
			// node has an object to work with.
			if (_list.Count.Equals(0))
			{
				_currentNodeOverLookView = new GraphicsRectangle(new Point(0, 0), 0, 0);
				(_currentNodeOverLookView as IGraphicsBase).ID = "root";
			}

			// Maximum is width minus 1 and LargeChange is the full width, so the bar spans exactly
			// one view. With a width of 400, Maximum is 399 and LargeChange is 400, so the highest
			// value a user can scroll to is 399 - 400 + 1 = 0.
			hScrollBar1.Minimum = 0;
			hScrollBar1.Maximum = pctOverLook.ClientSize.Width - 1;
			hScrollBar1.LargeChange = pctOverLook.ClientSize.Width;
			hScrollBar1.SmallChange = 10;

			// Same single-view range as the horizontal bar, using the height.
			vScrollBar1.Minimum = 0;
			vScrollBar1.Maximum = pctOverLook.ClientSize.Height - 1;
			vScrollBar1.LargeChange = pctOverLook.ClientSize.Height;
			vScrollBar1.SmallChange = 10;

			// Sized only here from the current client areas; nothing in this method recreates
			// them.
			_bmpOverlook = new Bitmap(pctOverLook.ClientSize.Width, pctOverLook.ClientSize.Height);	// 登録図形の全体図
			_bmpGraphics = new Bitmap(pctGraphics.ClientSize.Width, pctGraphics.ClientSize.Height);	// 登録図形の一部分の拡大図

			// The three depth combo boxes start from the overview depth counts in the shared
			// settings.
			toolStripComboBoxOverlookBodyExtendParentCount.Text = BusinessCommonResource.Setting.OverlookBodyParentDrawDepthCount.ToString();
			toolStripComboBoxOverlookBodyExtendChildCount.Text = BusinessCommonResource.Setting.OverlookBodyChildDrawDepthCount.ToString();
			toolStripComboBoxOverlookSoulExtendChildCount.Text = BusinessCommonResource.Setting.OverlookSoulChildDrawDepthCount.ToString();
			
			// Zero-size placeholder with ID "loupe", created for every list, empty or not.
			_loupeGraphicsNode = new GraphicsRectangle(new Point(0, 0), 0, 0);
			(_loupeGraphicsNode as IGraphicsBase).ID = "loupe";

			// Wheel events are taken from the form itself.
			this.MouseWheel += new MouseEventHandler(GraphicsSoulLinkSettings_MouseWheel);

			toolStripStatusMouseGesture.Text = "";
			toolStripStatusMouseGestureShortcutName.Text = "";

			// Each subscription below adds one handler, so wiring them a second time would make
			// each click run its handler twice.
			toolStripMenuItemOverlookViewBody.Click += new EventHandler(toolStripMenuItemOverlookViewBody_Click);
			toolStripMenuItemOverlookViewSoul.Click += new EventHandler(toolStripMenuItemOverlookViewSoul_Click);
			toolStripMenuItemOverlookItemPositionRefresh.Click += new EventHandler(toolStripMenuItemOverlookItemPositionRefresh_Click);

			toolStripMenuItemSoulMateEachOther.Click += new EventHandler(toolStripMenuItemSoulMateEachOther_Click);
			toolStripMenuItemRemoveAllSoulMate.Click += new EventHandler(toolStripMenuItemRemoveAllSoulMate_Click);
			toolStripMenuItemBookMarkOn.Click += new EventHandler(toolStripMenuItemBookMarkOn_Click);
			toolStripMenuItemEditLinkToList.Click += new EventHandler(toolStripMenuItemEditLinkToList_Click);

			toolStripMenuItemCopy.Click += new EventHandler(toolStripMenuItemCopy_Click);
			toolStripMenuItemCopyAdd.Click += new EventHandler(toolStripMenuItemCopyAdd_Click);

			toolStripMenuItemCanvasRate_300.Click += new EventHandler(toolStripMenuItemCanvasRate_300_Click);
			toolStripMenuItemCanvasRate_200.Click += new EventHandler(toolStripMenuItemCanvasRate_200_Click);
			toolStripMenuItemCanvasRate_150.Click += new EventHandler(toolStripMenuItemCanvasRate_150_Click);
			toolStripMenuItemCanvasRate_125.Click += new EventHandler(toolStripMenuItemCanvasRate_125_Click);
			toolStripMenuItemCanvasRate_100.Click += new EventHandler(toolStripMenuItemCanvasRate_100_Click);
			toolStripMenuItemCanvasRate_085.Click += new EventHandler(toolStripMenuItemCanvasRate_085_Click);
			toolStripMenuItemCanvasRate_075.Click += new EventHandler(toolStripMenuItemCanvasRate_075_Click);
			toolStripMenuItemCanvasRate_066.Click += new EventHandler(toolStripMenuItemCanvasRate_066_Click);
			toolStripMenuItemCanvasRate_050.Click += new EventHandler(toolStripMenuItemCanvasRate_050_Click);
			toolStripMenuItemCanvasRate_033.Click += new EventHandler(toolStripMenuItemCanvasRate_033_Click);
			toolStripMenuItemCanvasRate_025.Click += new EventHandler(toolStripMenuItemCanvasRate_025_Click);
			toolStripMenuItemCanvasRate_016.Click += new EventHandler(toolStripMenuItemCanvasRate_016_Click);

			toolStripSplitButtonCanvasRate.ButtonClick += new System.EventHandler(toolStripSplitButtonCanvasRate_ButtonClick);

            toolStripMenuItemCanvasRatePlus.Click += new EventHandler(toolStripMenuItemCanvasRatePlus_Click);
            toolStripMenuItemCanvasRateMinus.Click += new EventHandler(toolStripMenuItemCanvasRateMinus_Click);
			
            lblMenu.Image = SoulLinkMap.Properties.Resources.menuSmallUnAvailable;
			lblMenu.MouseEnter += new EventHandler(lblMenu_MouseEnter);
			lblMenu.MouseLeave += new EventHandler(lblMenu_MouseLeave);
			lblMenu.Click += new EventHandler(lblMenu_Click);

			// Centre is the position that starts checked.
			toolStripSmallMenuItemPositionCenter.Checked = true;
			toolStripSmallMenuItemPositionCenter.Click += new EventHandler(toolStripSmallMenuItemPositionCenter_Click);
			toolStripSmallMenuItemPositionLeftTop.Click += new EventHandler(toolStripSmallMenuItemPositionLeftTop_Click);
			toolStripSmallMenuItemPositionLeftBottom.Click += new EventHandler(toolStripSmallMenuItemPositionLeftBottom_Click);
			toolStripSmallMenuItemPositionRightTop.Click += new EventHandler(toolStripSmallMenuItemPositionRightTop_Click);
			toolStripSmallMenuItemPositionRightBottom.Click += new EventHandler(toolStripSmallMenuItemPositionRightBottom_Click);

			// The three depth combo boxes share one Enter handler, but each has its own
			// TextChanged and LostFocus handler.
			toolStripComboBoxOverlookBodyExtendParentCount.Enter += new EventHandler(toolStripComboBoxOverlookExtendCount_Enter);
			toolStripComboBoxOverlookBodyExtendParentCount.TextChanged += new EventHandler(toolStripComboBoxOverlookBodyExtendParentCount_TextChanged);
			toolStripComboBoxOverlookBodyExtendParentCount.LostFocus += new EventHandler(toolStripComboBoxOverlookBodyExtendParentCount_LostFocus);

			toolStripComboBoxOverlookBodyExtendChildCount.Enter += new EventHandler(toolStripComboBoxOverlookExtendCount_Enter);
			toolStripComboBoxOverlookBodyExtendChildCount.TextChanged += new EventHandler(toolStripComboBoxOverlookBodyExtendChildCount_TextChanged);
			toolStripComboBoxOverlookBodyExtendChildCount.LostFocus += new EventHandler(toolStripComboBoxOverlookBodyExtendChildCount_LostFocus);

			toolStripComboBoxOverlookSoulExtendChildCount.Enter += new EventHandler(toolStripComboBoxOverlookExtendCount_Enter);
			toolStripComboBoxOverlookSoulExtendChildCount.TextChanged += new EventHandler(toolStripComboBoxOverlookSoulExtendChildCount_TextChanged);
			toolStripComboBoxOverlookSoulExtendChildCount.LostFocus += new EventHandler(toolStripComboBoxOverlookSoulExtendChildCount_LostFocus);

			// Left to right starts checked. All four direction items share one click handler,
			// which receives the clicked item as its sender.
			toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight.Checked = true;
			toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft.Checked = false;
			toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom.Checked = false;
			toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop.Checked = false;
			toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight.Click += new EventHandler(toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click);
			toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft.Click += new EventHandler(toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click);
			toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom.Click += new EventHandler(toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click);
			toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop.Click += new EventHandler(toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click);

			// Same arrangement for the soul overview: left to right checked, one shared click
			// handler.
			toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight.Checked = true;
			toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft.Checked = false;
			toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom.Checked = false;
			toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop.Checked = false;
			toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight.Click += new EventHandler(toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click);
			toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft.Click += new EventHandler(toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click);
			toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom.Click += new EventHandler(toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click);
			toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop.Click += new EventHandler(toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click);

			
			// Assigned through the property so that the list is sorted by ID and set as the
			// binding source's data; it is the same list object the constructor stored.
			this.SoulOfGraphicsList = _list;

			// Applies the starting overview scale, 85 from the field initializer, which runs
			// before the constructor body.
			ChangeCanvasRate(_canvasRateOverLook);
			RefreshChkTreeViewText();

			//コントローラー側のロジックと結びつける
			OnDoChangeLoupe += new DoChangeLoupeViewEventHandler(BusinessController.Controller.OnDoChangeLoupeView);
		}
		
		private void GraphicsSoulLinkSettings_FormClosing(object sender, FormClosingEventArgs e)
		{

		}

		#region 全体図縮尺率

		/// <summary>
		/// _canvasRateOverLook is the value Load passes to ChangeCanvasRate when the form first
		/// opens.
		/// </summary>
		private int _canvasRateOverLook = 85;
		private int _canvasMargin = 30;
		private int _canvasRateScreen = 100;

		#endregion

		#region 全体図種別

		/// <summary>
		/// Choosing one view style sets the other view's root nodes to null, and does the same to
		/// the grouping area list. It also enables only the menu items that belong to the chosen
		/// view.
		/// </summary>
		private ViewStyleType ViewStyle
		{
			get{ return _viewStyle; }
			set
			{
				_viewStyle = value;
				switch (_viewStyle)
				{
					case ViewStyleType.OverlookBody:
						_ovSoulRootNode = null;
						_ovSoulRealRootNode = null;
						// Cleared in both cases, so grouping areas from the previous view are not
						// kept.
						dividedAreaList = null;
						toolStripSmallMenuItemOverlookBodyExtendParent.Enabled = true;
						toolStripSmallMenuItemOverlookBodyExtendChild.Enabled = true;
						toolStripSmallMenuItemOverlookSoulExtendChild.Enabled = false;
						chkTreeViewMode.Visible = true;
						toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection.Enabled = true;
						toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection.Enabled = false;
						RefreshChkTreeViewText();
						btnChangeView.Text = "Body";
						// Replaces the unavailable menu icon set in Load once a view style has
						// been chosen.
						lblMenu.Image = SoulLinkMap.Properties.Resources.menuSmall;

						break;
					case ViewStyleType.OverlookSoul:
						_ovBodyRootNode = null;
						_ovBodyRealRootNode = null;
						dividedAreaList = null;
						toolStripSmallMenuItemOverlookBodyExtendParent.Enabled = false;
						toolStripSmallMenuItemOverlookBodyExtendChild.Enabled = false;
						toolStripSmallMenuItemOverlookSoulExtendChild.Enabled = true;
						chkTreeViewMode.Visible = true;
						toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection.Enabled = false;
						toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection.Enabled = true;
						RefreshChkTreeViewText();
						btnChangeView.Text = "Soul";
						lblMenu.Image = SoulLinkMap.Properties.Resources.menuSmall;
						break;
					// Any other value only stores the field and changes no control.
					default:
						break;
				}

			}
		}

		/// <summary>
		/// Setter only: sorts the given list by ID in place, keeps it as the candidate list and
		/// makes it the binding source's data.
		/// </summary>
		public SoulOfGraphicsList SoulOfGraphicsList
		{
			set
			{
				this._list = value;
				this._list.SortByID();
				this.soulOfGraphicsListBindingSource.DataSource = this._list;
			}
		}

		/// <summary>
		/// Read-only access to the soul kept in _selectedTwinSoul.
		/// </summary>
		public SoulOfGraphics SelectedTwinSoul
		{
			get { return this._selectedTwinSoul; }
		}
		#endregion 

		#region メッセージ表示プロパティ・メソッド
		/// <summary>
		/// Both start empty, so a paint before any SetMessage call draws empty text.
		/// </summary>
		private string _message = "";
		private string _messageTime = "";

		/// <summary>
		/// Stores the text, its type and the current time as a 24-hour string such as "14:05:09".
		/// Refresh repaints pctMessage at once rather than waiting for the next idle paint.
		/// </summary>
		private void SetMessage(string message, MessageType messageType)
		{
			_message = message;
			_messageType = messageType;
			_messageTime = DateTime.Now.ToString("HH:mm:ss");
			pctMessage.Refresh();
		}

		private string Message
		{
			get { return _message; }
		}

		/// <summary>
		/// Starts from black text with a white shadow and all style flags off. Warning keeps
		/// exactly these values and Error only turns the text red, so any other message type draws
		/// like a warning.
		/// </summary>
		private void pctMessage_Paint(object sender, PaintEventArgs e)
		{
			Color textColor = Color.Black;
			Color shadowColor = Color.White;
			bool underLine = false;
			bool delLine = false;
			bool boldLine = false;
			bool italicLine = false;

			if (_messageType == MessageType.Warning)
			{
				textColor = Color.Black;
				shadowColor = Color.White;
				underLine = false;
				delLine = false;
				boldLine = false;
				italicLine = false;
			}
			else if (_messageType == MessageType.Error)
			{
				textColor = Color.Red;
				shadowColor = Color.White;
				underLine = false;
				delLine = false;
				boldLine = false;
				italicLine = false;
			}

			// Draws the stored message and time into pctMessage's paint surface in a 9-point font,
			// using the colours and flags chosen above.
			PrintMessage(_message, _messageTime, "ＭＳ ゴシック", 9, textColor, underLine, delLine, boldLine, italicLine, shadowColor, pctMessage, e.Graphics, true);
		}
		
        #endregion
    }
}
