/*
 * Holds the state and the read-only accessors of a form that shows a graph of nodes on a canvas.
 * The state covers the node now shown, the view style, the node history, and separate sets of
 * fields for the body and soul overlook views. Most public properties store nothing of their own.
 * They read the checked state of context-menu items or the text of combo boxes at the moment they
 * are called and return it as an integer enum value or a bool. Drag, range-selection, gesture and
 * message fields keep their values between calls, and the events declared here let other code
 * react when nodes or the shown soul change.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization.Formatters.Soap;
using System.Web;
using System.Windows.Forms;
using MILELOR.Util;

namespace SoulLinkMap
{
    public partial class GraphicsNormalView : BusinessFormBase, ISoulLinkMapView
    {
        #region field & property

        #region 公開プロパティ
        /// <summary>
        /// Each of these events is null until some handler subscribes, so any code that raises one
        /// has to check for null first or it will throw a NullReferenceException.
        /// </summary>
        public event NodeDeletedEventHandler OnNodeDeleted;
        public event CurrentNodeChangedEventHandler OnCurrentNodeChanged;
        public event CurrentSoulChangedEventHandler OnCurrentSoulChanged;

        /// <summary>
        /// Both reallocation events sit beside the body and soul overlook state below, one for each
        /// kind of tree.
        /// </summary>
        public event ReAllocateBodyEventHandler OnReAllocateBody;
        public event ReAllocateSoulEventHandler OnReAllocateSoul;

        /// <summary>
        /// These two events are paired with the full-canvas and loupe display modes;
        /// _loupeGraphicsNode holds the node that the loupe mode works with.
        /// </summary>
        public event DoChangeFullViewEventHandler OnDoChangeFullCanvas;
        public event DoChangeLoupeViewEventHandler OnDoChangeLoupe;

        public event DoneControlGraphicsStyleEventHandler OnDoneControlGraphicsStyle;

        /// <summary>
        /// The property is a plain pass-through to the protected _seqNumber field, so subclasses
        /// can also set the field directly without going through this setter.
        /// </summary>
        public int SeqNumber { get { return _seqNumber; } set { _seqNumber = value; } }

        #endregion

        /// <summary>
        /// Backing field for CurrentNode; it keeps its value in every view style, so code inside
        /// the class that reads it directly sees the node even while the public property reports
        /// null.
        /// </summary>
        private IIncludeChildGraphics _currentNode;
        /// <summary>
        /// Read through the ViewStyle property, which decides whether CurrentNode exposes
        /// _currentNode or returns null.
        /// </summary>
        private GraphicsNormalView.ViewStyleType _viewStyle;

        private NodeHistoryList _nodeHistoryList;

        /// <summary>
        /// The overlook body root and the real root are separate fields of different types: one is
        /// the overlook tree's own node, the other is the graph node (IGraphicsBase) that the
        /// overlook tree starts from.
        /// </summary>
        private BusinessOverlookBody _ovBodyRootNode;
        private IGraphicsBase _ovBodyRealRootNode;
        /// <summary>
        /// A pool list paired with an integer index into it; the list and the index must be kept in
        /// step with each other.
        /// </summary>
        private BusinessOverlookBodyList _poolOvBodyList;
        private int _poolIdxOvBodyList;

        #region methodBusinessOverlookSoul
        /// <summary>
        /// These four fields mirror the body overlook fields above, with the real root typed as
        /// SoulOfGraphics instead of IGraphicsBase.
        /// </summary>
        private BusinessOverlookSoul _ovSoulRootNode;
        private SoulOfGraphics _ovSoulRealRootNode;
        private BusinessOverlookSoulList _poolOvSoulList;
        private int _poolIdxOvSoulList;
        #endregion

        private IIncludeChildGraphics _loupeGraphicsNode;

        /// <summary>
        /// A Bitmap holds unmanaged GDI+ memory, so a replaced bitmap should be disposed rather
        /// than only overwritten.
        /// </summary>
        private Bitmap _bmp;

        /// <summary>
        /// Flag and start point of a drag on the main canvas; the two are read together, so they
        /// must be set and cleared together.
        /// </summary>
        private bool _mainCanvasDragged = false;
        /// <summary>
        /// It starts at (-1, -1) rather than Point.Empty, so the unset value differs from a real
        /// press at the control's origin (0, 0).
        /// </summary>
        private Point _mainCanvasDragStartPoint = new Point(-1, -1);

        /// <summary>
        /// Null until the history form is created; any code that shows or updates that form must
        /// handle the null case.
        /// </summary>
        private GraphicsNodeHistory _nodeHistoryForm = null;

        protected int _seqNumber;

        private IGraphicsBase _ddeDragOverGraphics;

        /// <summary>
        /// The graphics being dragged, with a bitmap and a bounding rectangle kept beside them for
        /// drawing them while they move.
        /// </summary>
        private GraphicsBaseList _dragMovingGraphicsList;
        private Bitmap _dragMovingGraphicsBmp;
        private Rectangle _dragMovingGraphicsRect;

        /// <summary>
        /// Range selection keeps two points: one where the selection started and one expressed on
        /// the canvas. Screen and canvas positions differ, as the conversion in CenterOfScreenPoint
        /// through GetPointOnCanvas shows.
        /// </summary>
        private bool _mouseRangeSelectionMode;
        private Point _mouseRangeSelectionStartPoint;
        private Point _mouseRangeSelectionCanvasPoint;
        private Bitmap _mouseRangeSelectionBmp;
        private Rectangle _mouseRangeSelectionRect;

        /// <summary>
        /// A single flag that stays false until a scroll action sets it; it must be reset
        /// afterwards, or later code keeps behaving as if scrolling were still in progress.
        /// </summary>
        private bool _nowInScrollAction = false;

        #region メッセージ
        /// <summary>
        /// Gesture state: _gesturePoint starts as Point.Empty and _readyGesture starts as false, so
        /// no gesture is pending when the form opens.
        /// </summary>
        private MILELOR.Util.Mouse.MouseGesture _gesture;
        private Point _gesturePoint = Point.Empty;
        private bool _readyGesture = false;
        /// <summary>
        /// Text, type and time of the message shown to the user, kept together so they always
        /// describe the same message.
        /// </summary>
        private string _message;
        private MessageType _messageType;
        private string _messageTime;
        private bool _isRequiredTransition;

        /// <summary>
        /// The fields from here onward are the form's child controls, menus and dialogs; the
        /// properties below read their state live.
        /// </summary>
        private System.Windows.Forms.PictureBox pctMessage;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusMouseGesture;
        private ToolStripStatusLabel toolStripStatusMouseGestureShortcutName;
        private ToolStripStatusLabel toolStripStatusDummy;
        private ToolStripSplitButton toolStripSplitButtonCanvasRate;
        private ToolStripMenuItem toolStripMenuItemCanvasRate_016;
        private ToolStripMenuItem toolStripMenuItemCanvasRate_025;
        private ToolStripMenuItem toolStripMenuItemCanvasRate_300;
        private ToolStripMenuItem toolStripMenuItemCanvasRate_200;
        private ToolStripMenuItem toolStripMenuItemCanvasRate_150;
        private ToolStripMenuItem toolStripMenuItemCanvasRate_100;
        private ToolStripMenuItem toolStripMenuItemCanvasRate_075;
        private ToolStripMenuItem toolStripMenuItemCanvasRate_066;
        private ToolStripMenuItem toolStripMenuItemCanvasRate_050;
        private ToolStripMenuItem toolStripMenuItemCanvasRate_033;
        private ToolStripStatusLabel toolStripStatusSelectedItemCount;
        private Button btnChangeView;
        private PictureBox pctLocation;
        private PictureBox pctScreen;
        private Label lblPaintCount;
        private CheckBox chkTreeViewMode;
        private ContextMenuStrip contextMenuGraphcisMultiple;
        private ToolStripMenuItem toolStripMenuItemLiningUp;
        private ContextMenuStrip contextMenuGraphics;
        private ToolStripMenuItem toolStripMenuItemLiningUpLeft;
        private ToolStripMenuItem toolStripMenuItemLiningUpCenterOfH;
        private ToolStripMenuItem toolStripMenuItemLiningUpRight;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItemLiningUpTop;
        private ToolStripMenuItem toolStripMenuItemLiningUpCenterOfV;
        private ToolStripMenuItem toolStripMenuItemLiningUpBottom;
        private ToolStripSeparator toolStripSeparatorDrawLine;
        private ToolStripMenuItem toolStripMenuItemDrawLine;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItemSoulMateEachOther;
        private ToolStripMenuItem toolStripMenuItemRemoveAllSoulMate;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem toolStripMenuItemBookMarkOn;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem toolStripMenuItemEditProperty;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripMenuItem toolStripMenuItemEditLinkToList;
        private ToolStripSeparator toolStripSeparator35;
        private ToolStripMenuItem toolStripMenuItemCopy;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem toolStripMenuItemDelete;
        private ToolStripMenuItem toolStripMenuItemReturn;
        private ToolStripMenuItem toolStripMenuItemOverlookViewBody;
        private ToolStripMenuItem toolStripMenuItemOverlookViewSoul;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem toolStripMenuItemSync;
        private ToolStripMenuItem toolStripMenuItemOverlookItemPositionRefresh;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem toolStripMenuItemClonePaste;
        private ToolStripMenuItem toolStripMenuItemMoveHere;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripMenuItem toolStripMenuItemKeywordList;
        private ToolStripMenuItem toolStripMenuItemTagList;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem toolStripMenuItemBookMarkOff;
        private ToolStripMenuItem toolStripMenuItemBookMarkOffCurrentNodeOnly;
        private ToolStripMenuItem toolStripMenuItemBookMarkOffCurrentNodeReflexive;
        private ToolStripMenuItem toolStripMenuItemBookMarkOffRootReflexive;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem toolStripMenuItemReturnRoot;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem toolStripMenuItemCurrentNodeProperty;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItem toolStripMenuItemDrawChildItems;
        private ToolStripMenuItem toolStripMenuItemSyncSend;
        private ToolStripMenuItem toolStripMenuItemSyncReceive;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem toolStripMenuItemCanvasRate_085;
        private ToolStripMenuItem toolStripMenuItemCloneWindow;
        private ToolStripSeparator toolStripSeparator5;
        private ContextMenuStrip contextMenuSmallMenu;
        private Label lblMenu;
        private ToolStripMenuItem toolStripSmallMenuItemPosition;
        private ToolStripMenuItem toolStripSmallMenuItemPositionCenter;
        private ToolStripMenuItem toolStripSmallMenuItemPositionLeftTop;
        private ToolStripMenuItem toolStripSmallMenuItemPositionLeftBottom;
        private ToolStripMenuItem toolStripSmallMenuItemPositionRightTop;
        private ToolStripMenuItem toolStripSmallMenuItemPositionRightBottom;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem toolStripSmallMenuItemOverlookBodyExtendParent;
        private ToolStripComboBox toolStripComboBoxOverlookBodyExtendParentCount;
        private ToolStripMenuItem toolStripSmallMenuItemOverlookBodyExtendChild;
        private ToolStripComboBox toolStripComboBoxOverlookBodyExtendChildCount;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem toolStripSmallMenuItemOverlookSoulExtendChild;
        private ToolStripComboBox toolStripComboBoxOverlookSoulExtendChildCount;
        private ToolStripMenuItem toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection;
        private ToolStripMenuItem toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight;
        private ToolStripMenuItem toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft;
        private ToolStripMenuItem toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom;
        private ToolStripMenuItem toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop;
        private ToolStripMenuItem toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection;
        private ToolStripMenuItem toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight;
        private ToolStripMenuItem toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft;
        private ToolStripMenuItem toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom;
        private ToolStripMenuItem toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop;
        private ToolStripMenuItem toolStripMenuItemLayoutHorizontal;
        private ToolStripMenuItem toolStripMenuItemLayoutHorizontalEqual;
        private ToolStripMenuItem toolStripMenuItemLayoutVertical;
        private ToolStripMenuItem toolStripMenuItemLayoutVerticalEqual;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem toolStripMenuItemLayoutHorizontalRemove;
        private ToolStripMenuItem toolStripMenuItemLayoutVerticalRemove;
        private ToolStripMenuItem toolStripMenuItemLayoutHorizontalWiden;
        private ToolStripMenuItem toolStripMenuItemLayoutHorizontalNarrow;
        private ToolStripMenuItem toolStripMenuItemLayoutVerticalWiden;
        private ToolStripMenuItem toolStripMenuItemLayoutVerticalNarrow;
        private ToolStripMenuItem toolStripMenuItemArrangeSameSize;
        private ToolStripMenuItem toolStripMenuItemArrangeSameSizeWidth;
        private ToolStripMenuItem toolStripMenuItemArrangeSameSizeHeight;
        private ToolStripMenuItem toolStripMenuItemArrangeSameSizeBoth;
        private SaveFileDialog saveFileDialog1;
        #endregion

        private ToolStripMenuItem toolStripMenuItemAutoLiningUp2;
        private ToolStripSeparator toolStripSeparator16;

        /// <summary>
        /// _copyStyleMode and _pasteStyleMode are two separate flags, so each mode is set and
        /// cleared on its own.
        /// </summary>
        private string _location;
        private bool _copyStyleMode;
        private bool _pasteStyleMode;
        private Color _screenColor;

        private ToolStripMenuItem toolStripMenuItemAutoLiningUp;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem toolStripMenuItemCanvasRatePlus;
        private ToolStripMenuItem toolStripMenuItemCanvasRateMinus;
        private ToolStripMenuItem toolStripMenuItemCanvasRate_125;
        private ToolStripMenuItem toolStripMenuItemCopyAdd;
        private CheckBox chkSimpleDisplayView;
        private ToolStripMenuItem toolStripMenuItemGoBackHistory;
        private ToolStripMenuItem toolStripMenuItemForwardHistory;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem toolStripMenuItemOverlookViewSettings;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripMenuItem toolStripMenuItemImportOrExport;
        private ToolStripMenuItem toolStripMenuItemImport;
        private ToolStripMenuItem toolStripMenuItemExport;
        private ToolStripSeparator toolStripSeparator23;
        private DrawnGroupingAreaList dividedAreaList;

        #region メニュー各アイテム取得用
        /// <summary>
        /// Both sync properties return the Checked state of the menu item at call time, with no
        /// stored copy, so they change as soon as the user toggles the item.
        /// </summary>
        public bool SyncSend { get { return toolStripMenuItemSyncSend.Checked; } }
        public bool SyncReceive { get { return toolStripMenuItemSyncReceive.Checked; } }

        /// <summary>
        /// Read-only from outside; callers can see the canvas rate but not change it through this
        /// property.
        /// </summary>
        public float CanvasRate
        {
            get
            {
                return this._canvasRate;
            }
        }

        /// <summary>
        /// Returns the middle of the visible screen control, converted into canvas coordinates.
        /// </summary>
        public Point CenterOfScreenPoint
        {
            get
            {
                Rectangle rect = pctScreen.ClientRectangle;
                // The width and height are divided as integers before the PointF is built, so a
                // width of 801 and a height of 600 give (400, 300), and Point.Ceiling then has no
                // fraction left to round up.
                PointF center = new PointF(rect.Width / 2, rect.Height / 2);
                return GetPointOnCanvas(pctScreen, Point.Ceiling(center));
            }
        }

        /// <summary>
        /// Returns the overlook item position chosen in the small menu, as an int cast from
        /// ReMapStatusStyle.
        /// </summary>
        public int OverlookViewItemPosition
        {
            get
            {
                // The checks run in a fixed order: Center, LeftTop, LeftBottom, RightTop,
                // RightBottom. If more than one item is checked, the first in that order wins; for
                // example, LeftTop together with RightBottom gives LeftTop.
                if (this.toolStripSmallMenuItemPositionCenter.Checked)
                    return (int)GraphicsBase.ReMapCore.ReMapStatusStyle.General;
                else if (this.toolStripSmallMenuItemPositionLeftTop.Checked)
                    return (int)GraphicsBase.ReMapCore.ReMapStatusStyle.LeftTop;
                else if (this.toolStripSmallMenuItemPositionLeftBottom.Checked)
                    return (int)GraphicsBase.ReMapCore.ReMapStatusStyle.LeftBottom;
                else if (this.toolStripSmallMenuItemPositionRightTop.Checked)
                    return (int)GraphicsBase.ReMapCore.ReMapStatusStyle.RightTop;
                else if (this.toolStripSmallMenuItemPositionRightBottom.Checked)
                    return (int)GraphicsBase.ReMapCore.ReMapStatusStyle.RightBottom;
                // When no position item is checked, the result is General, the same value that the
                // Center item gives.
                return (int)GraphicsBase.ReMapCore.ReMapStatusStyle.General;
            }
        }

        public bool IsTreeViewMode
        {
            get
            {
                return this.chkTreeViewMode.Checked;
            }
        }

        /// <summary>
        /// The three extend-count properties parse the combo box text on every read.
        /// </summary>
        public int OverlookBodyExtendParentCount
        {
            // Text that is not a whole number, such as typed letters, makes int.Parse throw a
            // FormatException, and a number beyond the int range throws an OverflowException.
            // Callers get no fallback value.
            get { return int.Parse(this.toolStripComboBoxOverlookBodyExtendParentCount.Text); }
        }

        public int OverlookBodyExtendChildCount
        {
            get { return int.Parse(this.toolStripComboBoxOverlookBodyExtendChildCount.Text); }
        }

        public int OverlookSoulExtendChildCount
        {
            get { return int.Parse(this.toolStripComboBoxOverlookSoulExtendChildCount.Text); }
        }

        /// <summary>
        /// Returns the draw direction chosen for expanding body nodes, as an int cast from
        /// DrawDirectionStyle.
        /// </summary>
        public int OverlookBodyExtendNodeDrawDirection
        {
            get
            {
                // Checked in the order LeftToRight, RightToLeft, TopToBottom, BottomToTop; the
                // first checked item decides the result.
                if (this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight.Checked)
                    return (int)GraphicsBase.OrganizeExpandNodeCore.DrawDirectionStyle.LeftToRight;
                else if (this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft.Checked)
                    return (int)GraphicsBase.OrganizeExpandNodeCore.DrawDirectionStyle.RightToLeft;
                else if (this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom.Checked)
                    return (int)GraphicsBase.OrganizeExpandNodeCore.DrawDirectionStyle.TopToBottom;
                else if (this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop.Checked)
                    return (int)GraphicsBase.OrganizeExpandNodeCore.DrawDirectionStyle.BottomToTop;
                // When no direction item is checked, the result falls back to LeftToRight, the
                // same as the first choice.
                return (int)GraphicsBase.OrganizeExpandNodeCore.DrawDirectionStyle.LeftToRight;
            }
        }

        /// <summary>
        /// Same priority order and same LeftToRight fallback as the body version, but it reads the
        /// soul menu items.
        /// </summary>
        public int OverlookSoulExtendNodeDrawDirection
        {
            get
            {
                if (this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight.Checked)
                    return (int)GraphicsBase.OrganizeExpandNodeCore.DrawDirectionStyle.LeftToRight;
                else if (this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft.Checked)
                    return (int)GraphicsBase.OrganizeExpandNodeCore.DrawDirectionStyle.RightToLeft;
                else if (this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom.Checked)
                    return (int)GraphicsBase.OrganizeExpandNodeCore.DrawDirectionStyle.TopToBottom;
                else if (this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop.Checked)
                    return (int)GraphicsBase.OrganizeExpandNodeCore.DrawDirectionStyle.BottomToTop;
                return (int)GraphicsBase.OrganizeExpandNodeCore.DrawDirectionStyle.LeftToRight;
            }
        }

        /// <summary>
        /// Both simple-display flags can only be read from outside; only the class itself can
        /// change them.
        /// </summary>
        private bool _isSimpleDisplayViewBody;
        public bool IsSimpleDisplayViewBody { get { return this._isSimpleDisplayViewBody; } }

        private bool _isSimpleDisplayViewSoul;
        public bool IsSimpleDisplayViewSoul { get { return this._isSimpleDisplayViewSoul; } }

        /// <summary>
        /// Returned as the field holds it, with no copy made here.
        /// </summary>
        private ViewSettingsList _viewSettingsList;
        public ViewSettingsList ViewSettingsList { get { return this._viewSettingsList; } }
        #endregion

        #endregion

        #region method
        /// <summary>
        /// Invalidate only marks the screen control as needing a repaint. Drawing happens later,
        /// when its Paint is handled, not before this method returns.
        /// </summary>
        public void DoRefreshCanvas()
        {
            this.pctScreen.Invalidate();
        }

        /// <summary>
        /// Returns the history list field as held, whatever the view style.
        /// </summary>
        public NodeHistoryList NodeHistoryList
        {
            get
            {
                return this._nodeHistoryList;
            }
        }

        /// <summary>
        /// Node currently shown, exposed to the rest of the program only while the view style is
        /// Normal.
        /// </summary>
        public IIncludeChildGraphics CurrentNode
        {
            get
            {
                // Outside the Normal view style this returns null, even though _currentNode keeps
                // its value. Callers must handle null whenever the soul view is showing.
                if (this.ViewStyle == ViewStyleType.Normal)
                    return this._currentNode;
                else
                    return null;
            }
        }

        /// <summary>
        /// Unlike CurrentNode, both real-root properties return their fields with no check of the
        /// view style, so they can be read while the other view is showing.
        /// </summary>
        public IGraphicsBase OvBodyRealRootNode
        {
            get
            {
                return this._ovBodyRealRootNode;
            }
        }


        /// <summary>
        /// The soul counterpart of OvBodyRealRootNode, typed as SoulOfGraphics.
        /// </summary>
        public SoulOfGraphics OvSoulRealRootNode
        {
            get
            {
                return this._ovSoulRealRootNode;
            }
        }
        #endregion
    }
}
