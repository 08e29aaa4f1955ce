/*
 * Declares optional capability contracts a graphics element can add beside IGraphicsBase:
 * children, a background image, links, connection points, external commands, dragging, a context
 * menu and style copying. It also declares a smaller ISimpleGraphicsBase contract with its own
 * event delegates. Only declarations appear here, so all behaviour comes from implementers. The
 * simple contract repeats the state, hit-test, move and draw members of IGraphicsBase, but it
 * types every event sender as ISimpleGraphicsBase, so its handlers cannot be swapped with the
 * IGraphicsBase ones.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SoulLinkMap
{
	#region ImagePointInterface

	// グラフィックスに必要なInterface
	public interface IIncludeChildGraphics
    {
        GraphicsBaseList ParentItems { get; set; }
        GraphicsBaseList ChildItems { get; set; }
		/// <summary>
		/// Lets a caller choose parents or children with ParentOrChildItems, whose two values are
		/// GetParentItems and GetChildItems, instead of reading ParentItems or ChildItems directly.
		/// </summary>
		GraphicsBaseList Items(ParentOrChildItems which);
		string PathString();
		string PathString(int depth);
		GraphicsBaseList Path();
		/// <summary>
		/// Read-only here, unlike the settable ParentItems and ChildItems lists.
		/// </summary>
		IIncludeChildGraphics Parent { get; }
	}

	// グラフィックスに必要なInterface
	public interface IDrawBackGroundImage
    {
        bool DisplayImage { get; set; }
        Image Image { get; set; }
        string ImagePath { get; set; }
        ImageSizeModeList ImageSizeMode { get; set; }
    }

    // ハイパーリンク子要素
    public interface IIncludeLinkToList
    {
        LinkToList LinkedItems { get; }

        bool DisplayLinkedItems { get; set; }
        bool DisplayLongDirectoryName { get; set; }
    }

   //コネクトポイント
    public interface IConnectableGraphics
    {
        bool IsConnectable { get; set; }
        bool IsConnected { get; }
        GraphicsConnectList ConnectList { get;}
        /// <summary>
        /// idx is the same index that DisConnect later takes, so a connection is addressed by its
        /// slot and not by the connected element.
        /// </summary>
        void DoConnect(int idx, IGraphicsBase graphics, PointOnGraphics point);
        void DisConnect(int idx);
    }

    public interface ICallExternalCommand
    {
        ExternalCommmand FileExternalCommand { get;set;}
        ExternalCommmand FolderExternalCommand { get; set;}
    }

    // Dragできるグラフィックス
    public interface IGraphicsDragable
    {
        void StartDragging(Point pt);
        void EndDragging();
    }

    // ContextMenuStripを持つ要素
    public interface IHaveContextMenuStrip
    {
        ContextMenuStrip ContextMenu { get; }
        event ContextMenuStripCreateCompletedEventHandler OnContextMenuStripCreateCompleted;
    }

    // スタイルを割り当てる要素
    public interface IHaveGraphicsStyle
    {
        /// <summary>
        /// The implementer is the style source and the argument is the element that receives the
        /// style, which can be any IGraphicsBase.
        /// </summary>
        void AssignStyle(IGraphicsBase target);
    }
	#endregion

	#region 単純なグラフィックス用EventHandler
	public delegate void SimpleGraphicsRefreshCanvasEventHandler(object sender, EventArgs e);
	public delegate void SimpleGraphicsClickedEventHandler(ISimpleGraphicsBase sender, MouseEventArgs e);
	public delegate void SimpleGraphicsDoubleClickedEventHandler(ISimpleGraphicsBase sender, MouseEventArgs e);
	/// <summary>
	/// Carries plain EventArgs, unlike the selection handler for IGraphicsBase, so a handler must
	/// read Selected from the sender to tell a select from a deselect.
	/// </summary>
	public delegate void SimpleGraphicsSelectedChangedEventHandler(ISimpleGraphicsBase sender, EventArgs e);
	public delegate void SimpleGraphicsSelectedEventHandler(ISimpleGraphicsBase sender, EventArgs e);
	public delegate void SimpleGraphicsMoveEventHandler(ISimpleGraphicsBase sender, EventArgs e);
	public delegate void SimpleGraphicsDragAndMovedEventHandler(ISimpleGraphicsBase sender, DragAndMovedEventArgs e);
	public delegate void SimpleGraphicsDoDeleteEventHandler(ISimpleGraphicsBase sender, EventArgs e);
	#endregion

	#region 単純なグラフィックスのInterface
	/// <summary>
	/// 単純な画像要素が実装するIF
	/// </summary>
	public interface ISimpleGraphicsBase
	{
		string UniqueID { get; }
		string CreateDateTime { get; }
		string ID { get; set; }
		string Tag { get; set; }
		int Priority { get; set; }
		int PreviousPriority { get; set; }
		bool Enabled { get; set; }
		bool Visible { get; set; }
		bool Locked { get; set; }
		bool Selected { get; set; }
		bool SelectedTop { get; set; }
		bool Dragged { get; }

		System.Drawing.Drawing2D.GraphicsPath GraphicsPath { get; }
		bool InGraphic(int x, int y);
		bool IsVisible(Rectangle rect);

		/// <summary>
		/// Location is part of this contract but not of IGraphicsBase, which gives position only
		/// through Bounds.
		/// </summary>
		Point Location { get; set; }
		Rectangle Bounds { get; set; }
		Rectangle BoundsBeDrawnOn { get; }

		void MoveTo(int addX, int addY);
		void MoveTo(Point newLocation);
		void Refresh();
		void CalcBeDrawnOnBounds();
		void BeDrawnOn(Graphics g);

		void OnMouseDown(MouseEventArgs e);
		void OnMouseMove(MouseEventArgs e);
		void OnMouseUp(MouseEventArgs e);
		/// <summary>
		/// The same pair as in IGraphicsDragable, placed in this contract so a simple element needs
		/// no second interface for dragging.
		/// </summary>
		void StartDragging(Point pos);
		void EndDragging();

		event SimpleGraphicsRefreshCanvasEventHandler OnRefresh;
		event SimpleGraphicsClickedEventHandler OnClicked;
		event SimpleGraphicsDoubleClickedEventHandler OnDoubleClicked;
		event SimpleGraphicsSelectedChangedEventHandler OnSelectedChanged;
		event SimpleGraphicsSelectedEventHandler OnSelected;
		event SimpleGraphicsMoveEventHandler OnMove;
		event SimpleGraphicsDragAndMovedEventHandler OnDragAndMoved;
		event SimpleGraphicsDoDeleteEventHandler OnDoDelete;
	}
	#endregion
}
