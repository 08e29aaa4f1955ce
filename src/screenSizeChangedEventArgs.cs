using System;
using System.Drawing;

namespace SoulLinkMap
{
    #region クラス DoChangeFullViewEventArgsクラス
    /// <summary>
    /// 全体画面への切り替え情報
    /// </summary>
    public class DoChangeFullViewEventArgs : EventArgs
    {
        #region メンバ変数
        /// <summary>Currently selected The Graphics immediately after execution</summary>
        protected IIncludeChildGraphics _currentNode;

        /// <summary>背景色</summary>
        protected Color _backColor;
        /// <summary>Screen display range</summary>
        protected RectangleF _screenRectF;

        /// <summary>ドラッグ中に画面変更イベントを要求するかどうか</summary>
        protected bool _requireDoChangeScreenEventWhenDragging;
        /// <summary>画面スクロール要求かどうか</summary>
        protected bool _onlyScrollScreenRectF;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="currentNode">Currently selected The Graphics immediately after execution</param>
        /// <param name="backColor">背景色</param>
        /// <param name="screenRectF">Screen display range</param>
        /// <param name="requireDoChangeScreenEventWhenDragging">ドラッグ中に画面変更イベントを要求するかどうか</param>
        /// <param name="onlyScrollScreenRectF">画面スクロール要求かどうか</param>
        public DoChangeFullViewEventArgs(IIncludeChildGraphics currentNode, Color backColor, RectangleF screenRectF, bool requireDoChangeScreenEventWhenDragging, bool onlyScrollScreenRectF)
        {
            // All five values are fixed at construction and can only be read afterwards.
            _currentNode = currentNode;
            _backColor = backColor;
            // RectangleF is a value type, so this is a copy that later changes by the caller do
            // not affect.
            _screenRectF = screenRectF;
            // Tells handlers whether they are expected to raise screen-change events while a drag
            // is still in progress.
            _requireDoChangeScreenEventWhenDragging = requireDoChangeScreenEventWhenDragging;
            // When true, the request is a scroll of the display range and not a full view change.
            _onlyScrollScreenRectF = onlyScrollScreenRectF;
        }
        #endregion

        #region プロパティ(読み取りのみ)
        /// <summary>Currently selected The Graphics immediately after execution</summary>
        public IIncludeChildGraphics CurrentNode
        {
            get { return _currentNode; }
        }
        /// <summary>背景色</summary>
        public Color BackColor
        {
            get { return _backColor; }
        }
        /// <summary>Screen display range</summary>
        public RectangleF ScreenRectF
        {
            get { return _screenRectF; }
        }
        /// <summary>ドラッグ中に画面変更イベントを要求するかどうか</summary>
        public bool RequireDoChangeScreenEventWhenDragging
        {
            get { return _requireDoChangeScreenEventWhenDragging; }
        }
        /// <summary>画面スクロール要求かどうか</summary>
        public bool OnlyScrollScreenRectF
        {
            get { return _onlyScrollScreenRectF; }
        }
        #endregion
    }
    #endregion

    #region クラス DoChangeScreenEventArgsクラス
    /// <summary>
    /// 画面の大きさ変更情報
    /// </summary>
    public class DoChangeScreenEventArgs : EventArgs
    {
        #region メンバ変数
        /// <summary>Screen display range</summary>
         protected RectangleF _screenRectF;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="screenRectF">Screen display range</param>
         public DoChangeScreenEventArgs(RectangleF screenRectF)
        {
            // Held as a copy of the struct, so the range cannot change after the event is raised.
            _screenRectF = screenRectF;
        }
        #endregion
        #region プロパティ(読み取りのみ)
        /// <summary>Screen display range</summary>
         public RectangleF ScreenRectF
        {
            get { return _screenRectF; }
        }
        #endregion
    }
    #endregion
    #region クラス DoChangeLoupeViewEventArgsクラス
    /// <summary>
    /// 虫眼鏡画面への切り替え情報
    /// </summary>
    public class DoChangeLoupeViewEventArgs : EventArgs
    {
        #region メンバ変数

        /// <summary>Currently selected The Graphics immediately after execution</summary>
        protected IIncludeChildGraphics _currentNode;

        /// <summary>マウスポインタのCanvas上の位置</summary>
        protected Point _mousePointOnCanvas;
        /// <summary>背景色</summary>
        protected Color _backColor;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="currentNode">Currently selected The Graphics immediately after execution</param>
        /// <param name="mousePointOnCanvas">マウスポインタのCanvas上の位置</param>
        /// <param name="backColor">背景色</param>
        public DoChangeLoupeViewEventArgs(IIncludeChildGraphics currentNode, Point mousePointOnCanvas, Color backColor)
        {
            // Point and Color are value types, so both are copies taken at construction.
            _currentNode = currentNode;
            // Given in canvas coordinates, not screen coordinates.
            _mousePointOnCanvas = mousePointOnCanvas;
            _backColor = backColor;
        }
        #endregion

        #region プロパティ(読み取りのみ)
        /// <summary>Currently selected The Graphics immediately after execution</summary>
        public IIncludeChildGraphics CurrentNode
        {
            get { return _currentNode; }
        }
        /// <summary>マウスポインタのCanvas上の位置</summary>
        public Point MousePointOnCanvas
        {
            get { return _mousePointOnCanvas; }
        }
        /// <summary>背景色</summary>
        public Color BackColor
        {
            get { return _backColor; }
        }
        #endregion
    }
    #endregion
}
