using System;
using System.Windows.Forms;
using System.Drawing;

namespace SoulLinkMap
{
	#region 画像用EventHandler
    /// <summary>
    /// Takes a plain object sender, unlike the other handlers here, so a canvas or view can raise a
    /// repaint request without being a graphics element.
    /// </summary>
    public delegate void GraphicsRefreshCanvasEventHandler(object sender, System.EventArgs e);
#if false
	/// <summary>
	/// Receives the element itself as sender, so a subscriber can act on the clicked shape without
	/// a cast from object.
	/// </summary>
	public delegate void GraphicsClickedEventHandler(IGraphicsBase sender, MouseEventArgs e);
#endif
	public delegate void GraphicsDoubleClickedEventHandler(IGraphicsBase sender, MouseEventArgs e);
	/// <summary>
	/// The new selection state travels in the args, so a handler can tell a select from a deselect
	/// without reading the element again.
	/// </summary>
	public delegate void GraphicsSelectedChangedEventHandler(IGraphicsBase sender, SelectedChangedEventArgs e);
	/// <summary>
	/// Separate from the selection-changed handler: this one carries no state and suits handlers
	/// that care only about becoming selected.
	/// </summary>
	public delegate void GraphicsSelectedEventHandler(IGraphicsBase sender, EventArgs e);
	public delegate void GraphicsPriorityChangedEventHandler(IGraphicsBase sender, PriorityChangedEventArgs e);
	public delegate void GraphicsMoveEventHandler(IGraphicsBase sender, EventArgs e);
	/// <summary>
	/// The args carry the drag result; this handler is meant for after a drag has finished, as
	/// distinct from the plain move handler above.
	/// </summary>
	public delegate void GraphicsDragAndMovedEventHandler(IGraphicsBase sender, DragAndMovedEventArgs e);
	/// <summary>
	/// Passes the TextBox itself rather than the text, so the handler can place, fill or read the
	/// editor control directly.
	/// </summary>
	public delegate void GraphicsEditIDEventHandler(IGraphicsBase sender, TextBox textBox);
	/// <summary>
	/// Same shape as the edit-ID handler; kept separate so starting an edit and committing a
	/// changed ID can be subscribed to independently.
	/// </summary>
	public delegate void GraphicsEditIDModifiedEventHandler(IGraphicsBase sender, TextBox textbox);
	public delegate void GraphicsEditTagEventHandler(IGraphicsBase sender, TextBox textBox);
    public delegate void GraphicsEditMessageEventHandler(IGraphicsBase sender, TextBox textBox);
	public delegate void GraphicsExportEventHandler(IGraphicsBase sender, EventArgs e);
	public delegate void GraphicsImportEventHandler(IGraphicsBase sender, EventArgs e);
	public delegate void GraphicsEditPropertyEventHandler(IGraphicsBase sender, EventArgs e);
	public delegate void GraphicsEditAttributeEventHandler(IGraphicsBase sender, EventArgs e);
	public delegate void GraphicsDoTwinSoulEventHandler(IGraphicsBase sender, EventArgs e);
	/// <summary>
	/// Unlike the twin-soul handler, this one carries link details in dedicated args.
	/// </summary>
	public delegate void GraphicsDoLinkSoulEventHandler(IGraphicsBase sender, DoLinkSoulEventArgs e);
#if false
	/// <summary>
	/// The sender is typed as SoulOfGraphics rather than IGraphicsBase, so it fits only events
	/// raised by a soul.
	/// </summary>
	public delegate void SoulOfGraphicsPropertyChanged(SoulOfGraphics sender, EventArgs e);
#endif
	#endregion


    #region 画像用EventArgs
#if false
    /// <summary>
    /// Carries the selection state after the change; the parameterless constructor gives false,
    /// meaning deselected.
    /// </summary>
    public class SelectedChangedEventArgs : EventArgs
    {
        /// <summary>
        /// True when the element has just become selected, false when it has just been deselected.
        /// </summary>
        public bool Selected { get; set; }
        public SelectedChangedEventArgs() { Selected = false; }
        public SelectedChangedEventArgs(bool selected) { Selected = selected; }
    }

    /// <summary>
    /// Carries both the new and the previous priority, so a subscriber can undo the change or
    /// reorder relative to the old slot without keeping its own copy.
    /// </summary>
    public class PriorityChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Higher values are drawn further in front, as with the Priority of IGraphicsBase.
        /// </summary>
        public int Priority { get; set; }
        /// <summary>
        /// The value before this change; per the interface, this is what undo restores.
        /// </summary>
        public int PreviousPriority { get; set; }
        /// <summary>
        /// Argument order is new value first, then previous; swapping them would silently invert an
        /// undo.
        /// </summary>
        public PriorityChangedEventArgs(int priority, int previousPriority) { Priority = priority; PreviousPriority = previousPriority; }
    }
#endif
    #endregion



    #region 画像用IFace
    /// <summary>
	/// 画像要素が実装するIF
	/// </summary>
	public interface IGraphicsBase
    {

        #region 画像用要素

        /// <summary>
        /// メモリ管理のためUniqueIDを割り振る。書込み禁止
        /// </summary>
        string UniqueID { get; }
        /// <summary>
        /// 画像を識別するために使用するID
		/// </summary>
		string ID { get; set; }
        /// <summary>
        /// 画像IDのFont
        /// </summary>
        Font IDFont { get; set; }
        /// <summary>
        /// 画像IDの表示色
        /// </summary>
        Color IDColor { get; set; }
        /// <summary>
        /// 他画像を参照するときのIDとして使用
        /// </summary>
        string Tag { get; set; }
        /// <summary>
        /// 表示優先度 高いほど手前に表示
        /// </summary>
        int Priority { get; set; }
        /// <summary>
        /// 画像が動的生成された時の時間 動的生成後は書込み禁止
        /// </summary>
        string CreateDateTime { get; }
        /// <summary>
        /// 直前のPriority 取り消し処理で使用
        /// </summary>
        int PreviousPriority { get; set; }
        /// <summary>
        /// マウスで動かした時の動き方
        /// </summary>
        MovingStyle MovingStyle { get; set; }
        /// <summary>
        /// Trueなら機能する。
        /// </summary>
        bool Enabled { get; set; }
        /// <summary>
        /// Trueなら表示する。
        /// </summary>
        bool Visible { get; set; }
        /// <summary>
        /// Trueならマウスが反応しない。
        /// </summary>
        bool Locked { get; set; }
        /// <summary>
        /// 選択状態の時にTrue
        /// </summary>
        bool Selected { get; set; }
        /// <summary>
        /// 常に前面に表示するか
        /// </summary>
        bool SelectedTop { get; set; }
        /// <summary>
        /// マーク表示
        /// </summary>
        bool Marked { get; set; }
        /// <summary>
        /// マークの種類
        /// </summary>
        MarkType MarkType { get; set; }
        /// <summary>
        /// マークカラー
        /// </summary>
        Color MarkColor { get; set; }
        /// <summary>
        /// マークの大きさレンジ
        /// </summary>
        int MarkRange { get; set; }
        /// <summary>
        /// 叩くとチカチカ光る
        /// </summary>
        bool IsBlink { get; set;}
        /// <summary>
        /// マウスで動かしているときにTrue
        /// </summary>
        bool Dragged { get;}
        /// <summary>
        /// マウスで構成ポイントを動かしているときにTrue
        /// </summary>
        bool DraggedCompositionPoints { get; }
        /// <summary>
        /// 他画像をアトリビュートで記述
        /// </summary>
        GraphicsAttributeList Attributes { get; set; }
        /// <summary>
        /// 紐づくSoul
        /// </summary>
        SoulOfGraphics Soul { get; set; }


        #region 表示用
        /// <summary>
        /// ID文字を表示するか
        /// </summary>
        bool DisplayID { get; set; }
        /// <summary>
        /// 優先度を表示するか
        /// </summary>
        bool DisplayPriority { get; set; }
        /// <summary>
        /// マークを表示するか
        /// </summary>
        bool DisplayMark { get; set; }
        /// <summary>
        /// リンク先の情報を表示するか
        /// </summary>
		bool DisplayInfomation { get; set;}
		/// <summary>
		/// 動かせる範囲を表示するか
		/// </summary>
		bool DisplayBoundsCanMove { get; set; }
        /// <summary>
        /// アトリビュートの情報を表示するか
        /// </summary>
        bool DisplayAttributes { get; set; }

        /// <summary>
        /// 構成point要素を表示するか
        /// </summary>
        bool DisplayPointOnGraphics { get; set; }
        #endregion
        #endregion


        #region 描画関連

        #region 描画可領域
        /// <summary>
        /// 入力されたXYが描画領域内に含まれるかどうか
        /// </summary>
        /// <param name="iX">X</param>
        /// <param name="iY">Y</param>
        /// <returns>true:領域内</returns>
        bool InGraphic(int iX, int iY);

		/// <summary>
		/// 指定した矩形やグラフィックス パス内にこのプロパティで指定した座標が
		/// 含まれるかどうかを判断するための情報を返す。
		/// </summary>
		/// <param name="iX">X</param>
		/// <param name="iY">Y</param>
		/// <returns>true:領域内</returns>
		bool InActionArea(int iX, int iY);
        /// <summary>
        /// 描画範囲内にあるか？
        /// </summary>
        /// <returns></returns>
        bool IsVisible(Rectangle rect);
        /// <summary>
        /// 実体
        /// </summary>
        System.Drawing.Drawing2D.GraphicsPath GraphicsPath { get; }
        #endregion

        #region 重心
        /// <summary>
        /// 何がなんでも中心点。サイズを変えても書き換わらない
        /// </summary>
        CenterOfGravity CenterOfGravity { get; }

        /// <summary>
        /// 重心を取得する
        /// </summary>
        /// <returns>重心</returns>
        Point GetCenterOfGravityPoint();
        #endregion

        #region Bounds

        /// <summary>
        /// 描画する範囲
        /// </summary>
        Rectangle Bounds { get; set;}
        /// <summary>
        /// 移動可能な矩形エリア
        /// </summary>
        Rectangle BoundsCanMove { get; set; }
        /// <summary>
        /// 実際に描画される範囲。影とかあったらより大きな範囲になるかも
        /// </summary>
        Rectangle BoundsBeDrawnOn { get;}

		#endregion

		#region Pointの取得
		/// <summary>
        /// 構成ポイントのList
        /// </summary>
        PointOnGraphicsList PointOnGraphicsList { get; }
        #endregion

        #region 描画順序に関する
        /// <summary>
        /// 描画の深さ
        /// </summary>
        int DrawDepth { get; set; }


        #endregion
        #endregion


        #region イベント処理関連

        #region Graphics関連
        #region Graphics派生クラスで定義
        #region マウス関連
        /// <summary>
        /// マウスが押された時の処理。Not Override
        /// </summary>
        /// <param name="e">イベントの引数</param>
        void OnMouseDown(MouseEventArgs e);
		/// <summary>
		/// マウスが移動した時の処理。Not Override
		/// </summary>
		/// <param name="e">イベントの引数</param>
		void OnMouseMove(MouseEventArgs e);
		/// <summary>
		/// マウスが離された時の処理。Not Override
		/// </summary>
		/// <param name="e">イベントの引数</param>
		void OnMouseUp(MouseEventArgs e);
        #endregion

        #endregion
        #region 基本
        /// <summary>
        /// 移動/動かした時の処理。
        /// </summary>
        /// <param name="addX">X移動量</param>
		/// <param name="addY">Y移動量</param>
		void MoveTo(int addX, int addY);
		/// <summary>
		/// 移動/動かした時の処理。
		/// </summary>
		/// <param name="newLocation">動かす先</param>
		void MoveTo(Point newLocation);
		/// <summary>
		/// 再描画。
		/// </summary>
		void Refresh();
        #endregion

        #region 描画関連
        /// <summary>
        /// BoudsBeDrawnOnを算出する処理。マウスで大きさ等が変化した時に
        /// </summary>
        void CalcBeDrawnOnBounds();

        /// <summary>
        /// 実際の描画処理。
        /// </summary>
        /// <param name="g">描画する源</param>
        void BeDrawnOn(Graphics g);
        /// <summary>
        /// 常に一番手前に描画されるタイプのObject用
        /// </summary>
        /// <param name="g">すべて</param>
        /// <param name="depth">描画済み数</param>
        void BeDrawnOn(Graphics g, ref int depth);
        #endregion
        #endregion


        #region Graphics関連
        /// <summary>
        /// Graphicsの再描画が必要な時のイベント
        /// </summary>
        event GraphicsRefreshCanvasEventHandler OnRefresh;
        /// <summary>
        /// カーソルが移動したときに発生
        /// </summary>
        event GraphicsChangeMouseCursorEventHandler OnChangeMouseCursor;
        /// <summary>
        /// Graphicsがクリックされたときに発生
        /// </summary>
        event GraphicsClickedEventHandler OnClicked;
        /// <summary>
        /// Graphicsがダブルクリックされたときに発生
        /// </summary>
        event GraphicsDoubleClickedEventHandler OnDoubleClicked;
        /// <summary>
        /// Graphicsが選択された/選択解除された時に発生
        /// </summary>
        event GraphicsSelectedChangedEventHandler OnSelectedChanged;
        /// <summary>
        /// Graphicsが選択された時に発生
        /// </summary>
        event GraphicsSelectedEventHandler OnSelected;
        /// <summary>
        /// Graphicsの優先度の変更を要求
        /// </summary>
        event GraphicsDoChangePriorityEventHandler OnDoChangePriority;
        /// <summary>
        /// Priorityが変更されたことを通知
        /// </summary>
        event GraphicsPriorityChangedEventHandler OnPriorityChanged;
        /// <summary>
        /// Copy処理
        /// </summary>
        event GraphicsDoCopyEventHandler OnCopy;
		/// <summary>
		/// CopyAdd処理
		/// </summary>
		event GraphicsDoCopyAddEventHandler OnCopyAdd;
		/// <summary>
		/// 置かれている場所が移動された時に発生
		/// </summary>
		event GraphicsMoveEventHandler OnMove;
        /// <summary>
        /// Dragで移動された後に発生
        /// </summary>
        event GraphicsDragAndMovedEventHandler OnDragAndMoved;
        /// <summary>
        /// 構成ポイントがDragされた時に発生
        /// </summary>
		event GraphcisPointOnGraphicsDragAndMovedEventHandler OnPointOnGraphicsDragAndMoved;
        /// <summary>
        /// ID編集要求時に発生
        /// </summary>
		event GraphicsEditIDEventHandler OnEditId;
		/// <summary>
		/// ID変更要求時に発生
		/// </summary>
		event GraphicsEditIDModifiedEventHandler OnEditIdModified;
        /// <summary>
        /// tag変更要求時に発生
        /// </summary>
		event GraphicsEditTagEventHandler OnEditTag;
		/// <summary>
		/// message変更要求時に発生
		/// </summary>
		event GraphicsEditMessageEventHandler OnEditMessage;
		/// <summary>
		/// property変更要求時に発生
		/// </summary>
		event GraphicsEditPropertyEventHandler OnEditProperty;
        /// <summary>
        /// Attribute変更要求時に発生
        /// </summary>
		event GraphicsEditAttributeEventHandler OnEditAttribute;
        /// <summary>
        /// Graphicsが削除されることを通知
        /// </summary>
        event GraphicsDoDeleteEventHandler OnDoDelete;
        /// <summary>
        /// twin魂を通知
        /// </summary>
		event GraphicsDoTwinSoulEventHandler OnDoTwinSoul;
        /// <summary>
        /// addsoulmateを通知
        /// </summary>
        event GraphicsDoAddSoulMateEventHandler OnDoAddSoulMate;
        /// <summary>
        /// edit soul mate通知
        /// </summary>
        event GraphicsDoEditSoulMateEventHandler OnDoEditSoulMate;
        /// <summary>
        /// link soul mate
        /// </summary>
        event GraphicsDoLinkSoulEventHandler OnDoLinkSoulMate;
        /// <summary>
        /// 派生体の一覧表示
        /// </summary>
        event GraphicsBodyListEventHandler OnBodyList;
        /// <summary>
        /// 派生体からの潜行
        /// </summary>
        event GraphicsDiveInNewWindowEventHandler OnDiveInNewWindow;
        /// <summary>
        /// 派生体の一覧表示から別のウインドウを開く
        /// </summary>
        event GraphicsBodyListOpenInNewWindowEventHandler OnBodyListOpenInNewWindow;
        /// <summary>
        /// import 
        /// </summary>
        event GraphicsImportEventHandler OnImport;
        /// <summary>
        /// Export
        /// </summary>
		event GraphicsExportEventHandler OnExport;
		#endregion

		#endregion

	}
	#endregion
}
