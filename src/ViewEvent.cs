using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;

namespace SoulLinkMap
{
	#region EventArgs
#if false
	/// <summary>
	/// CreateGraphicsで使用するイベント用の引数
	/// </summary>
	public class CreateGraphicsEventArgs : EventArgs
	{
		public Point DrawPoint { get; set; }
		public GraphicsType GraphicsType { get; set; }
		/// <summary>
		/// ParentGraphics is the BodyUnit the new shape is created under.
		/// </summary>
		public BodyUnit ParentGraphics { get; set; }
		public CreateGraphicsEventArgs(GraphicsType type, Point point, BodyUnit parent)
		{ GraphicsType = type; DrawPoint = point; ParentGraphics = parent; }
	}

	/// <summary>
	/// ノードを削除した時に発生させるイベント用引数、削除したノード或いはソウルを引数に持つ。
	/// </summary>
	public class NodeDeletedEventArgs : EventArgs
	{
		/// <summary>
		/// Holds the element that was removed, whether node or soul, so listeners can drop their
		/// own references to it.
		/// </summary>
		public IGraphicsBase DeletedNode { get; set; }
		public NodeDeletedEventArgs(IGraphicsBase delNode) { DeletedNode = delNode; }
	}

	/// <summary>
	/// 画面の表示を変更する時のイベント用引数
	/// </summary>
	public class DoChangeScreenEventArgs : EventArgs
    {
		/// <summary>
		/// Lower-case property names, unlike the other args; bindings or reflection must use them
		/// as spelled.
		/// </summary>
		public GraphicsBaseList updateList { set; get; }
		/// <summary>
		/// The margins give the offset applied when the view is redrawn from updateList.
		/// </summary>
		public int leftMargin { set; get; }
		public int topMargin { set; get; }
		public DoChangeScreenEventArgs(GraphicsBaseList list, int leftMargin, int topMargin) 
		{
			updateList = list; this.leftMargin = leftMargin; this.topMargin = topMargin;
		}
	}

	/// <summary>
	/// Gives both the old and new current node, so listeners can clear highlight on one and set it
	/// on the other in a single handler.
	/// </summary>
	public class CurrentNodeChangedEventArgs : EventArgs
	{
		public IGraphicsBase PreviousNode { set; get; }
		public IGraphicsBase CurrentNode { set; get; }
		public CurrentNodeChangedEventArgs(IGraphicsBase PreNode, IGraphicsBase CurrentNode)
		{ this.PreviousNode = PreNode; this.CurrentNode = CurrentNode; }
    }

	/// <summary>
	/// Both values are typed IGraphicsBase although they hold souls, so a handler needs a cast to
	/// reach SoulOfGraphics members.
	/// </summary>
	public class CurrentSoulChangedEventArgs : EventArgs
	{
		public IGraphicsBase PreviousSoul { set; get; }
		public IGraphicsBase CurrentSoul { set; get; }
		public CurrentSoulChangedEventArgs(IGraphicsBase PreSoul, IGraphicsBase CurrentSoul)
		{ this.PreviousSoul = PreSoul; this.CurrentSoul = CurrentSoul; }
	}

#endif
	/// <summary>
	///body領域再配置用引数
	/// </summary>
	public class ReAllocateRelatedListEventArgs : EventArgs
	{
        /// <summary>
        /// 変更される範囲
        /// </summary>
        public Rectangle Range { get ; set; }
        /// <summary>
        /// 移動する値
        /// </summary>
        public Point Moved { get; set; }
        /// <summary>
        /// Range is the area to shift and Moved the offset, given as a Point; for example a Moved
        /// of (10, -5) shifts by 10 right and 5 up.
        /// </summary>
        public ReAllocateRelatedListEventArgs(Rectangle ran, Point mov) { Range = ran; Moved = mov; }
	}

#if false
	public class ReAllocateBodyEventArgs : EventArgs
	{
		public IGraphicsBase Body { get; set; }
		public Point NewLocation { get; set; }
		/// <summary>
		/// The constructor accepts only BodyUnit, but the property is IGraphicsBase and can later
		/// be set to any element.
		/// </summary>
		public ReAllocateBodyEventArgs(BodyUnit body, Point newLocation) { Body = body; NewLocation = newLocation; }
	}

	public class ReAllocateSoulEventArgs : EventArgs
	{
		public IGraphicsBase Soul { get; set; }
		public Point NewLocation { get; set; }
		/// <summary>
		/// The constructor accepts only SoulOfGraphics, while the property is typed IGraphicsBase.
		/// </summary>
		public ReAllocateSoulEventArgs(SoulOfGraphics soul, Point newLocation) { Soul = soul; NewLocation = newLocation; }
	}
#endif
	#endregion

	#region Viewのイベントで使用するdelegate型
	public delegate void NodeDeletedEventHandler(object sender, NodeDeletedEventArgs e);
#if false
	public delegate void DoChangeFullViewEventHandler(object sender, DoChangeScreenEventArgs e);
	public delegate void DoChangeLoupeViewEventHandler(object sender, DoChangeScreenEventArgs e);
	public delegate void CurrentNodeChangedEventHandler(object sender, CurrentNodeChangedEventArgs e);
	public delegate void CurrentSoulChangedEventHandler(object sender, CurrentSoulChangedEventArgs e);
#endif
	public delegate void ReAllocateBodyEventHandler(object sender, ReAllocateBodyEventArgs e);
	public delegate void ReAllocateSoulEventHandler(object sender, ReAllocateSoulEventArgs e);
	#endregion

	#region SoulLinkMapViewのIF
	/// <summary>
	/// The contract a map view must meet: it raises node, soul and layout events and takes the
	/// matching Do... calls.
	/// </summary>
	public interface ISoulLinkMapView
	{
		event NodeDeletedEventHandler OnNodeDeleted;
		event CurrentNodeChangedEventHandler OnCurrentNodeChanged;
		event CurrentSoulChangedEventHandler OnCurrentSoulChanged;
		event ReAllocateBodyEventHandler OnReAllocateBody;
		event ReAllocateSoulEventHandler OnReAllocateSoul;
		event DoChangeFullViewEventHandler OnDoChangeFullCanvas;
		event DoChangeLoupeViewEventHandler OnDoChangeLoupe;

		void DoCreateGraphics(object sender, CreateGraphicsEventArgs e);
		/// <summary>
		/// doDelegate turns forwarding of element events to this view on or off.
		/// </summary>
		void DoControlGraphicsDelegateEvent(bool doDelegate);
		void NodeDeleted(object sender, NodeDeletedEventArgs e);
		void DoChangeCurrentNode(object sender, CurrentNodeChangedEventArgs e);
		void DoChangeCurrentSoul(object sender, CurrentSoulChangedEventArgs e);
		void DoReAllocateBody(object sender, ReAllocateBodyEventArgs e);
		void DoReAllocateSoul(object sender, ReAllocateSoulEventArgs e);
        void FullViewOperated(object sender, DoChangeScreenEventArgs e);
        void RefreshTitle();
		void FullViewRefresh();
	}
    #endregion

	#region 別ビューを開いた時の処理を何もしないクラス
	/// <summary>
	/// A do-nothing view: every method returns at once and its events are declared but never raised
	/// here, so callers can hold a view without null checks.
	/// </summary>
	public class VirtualLinkMapView : ISoulLinkMapView
	{
		public event NodeDeletedEventHandler OnNodeDeleted;
		public event CurrentNodeChangedEventHandler OnCurrentNodeChanged;
		public event CurrentSoulChangedEventHandler OnCurrentSoulChanged;
		public event ReAllocateBodyEventHandler OnReAllocateBody;
		public event ReAllocateSoulEventHandler OnReAllocateSoul;
		public event DoChangeFullViewEventHandler OnDoChangeFullCanvas;
		public event DoChangeLoupeViewEventHandler OnDoChangeLoupe;

		public void DoCreateGraphics(object sender, CreateGraphicsEventArgs e) { }
		public void DoControlGraphicsDelegateEvent(bool doDelegate) { }
		public void NodeDeleted(object sender, NodeDeletedEventArgs e) { }
		public void DoChangeCurrentNode(object sender, CurrentNodeChangedEventArgs e) { }
		public void DoChangeCurrentSoul(object sender, CurrentSoulChangedEventArgs e) { }
		public void DoReAllocateBody(object sender, ReAllocateBodyEventArgs e) { }
		public void DoReAllocateSoul(object sender, ReAllocateSoulEventArgs e) { }
        public void FullViewOperated(object sender, DoChangeScreenEventArgs e) { }
		public void RefreshTitle() { }
		public void FullViewRefresh() { }

	}
	#endregion
}
