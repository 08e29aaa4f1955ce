/*
 * Models a rectangular, optionally round-cornered figure that draws itself onto a Graphics, tests
 * whether a point hits it, and turns forwarded mouse events into selection and dragging. Property
 * setters usually store a value only when it differs and then call Refresh, which raises OnRefresh
 * so the owner can repaint. Visible, Enabled, Selected and Dragged are chained: hiding disables,
 * disabling deselects, and deselecting ends a drag. The host is expected to forward OnMouseDown,
 * OnMouseMove and OnMouseUp in that order: down selects and can start a drag, move shifts the
 * location from the drag baseline, and up reports the net offset through OnDragAndMoved. BeDrawnOn
 * fills, outlines and labels the figure and records the rectangle each step covered, which
 * BoundsBeDrawnOn combines. With AutoSizeByID on, the size follows the measured ID text plus
 * margins, raised to a minimum.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SoulLinkMap
{
    /// <summary>
    /// All state lives in protected fields that InitializeProperty sets. Derived classes can
    /// override the virtual drawing, pen, brush, colour and visibility members to change the look
    /// while reusing the selection and drag handling below.
    /// </summary>
    public class SimpleGraphicsRectangle : ISimpleGraphicsBase
    {
        #region プロパティ

        /// <summary>ユニークID</summary>
        protected string _uniqueId;

        /// <summary>生成日時</summary>
        protected string _createDateTime;

        /// <summary>ID</summary>
        protected string _id;

        /// <summary>タグ</summary>
        protected string _tag;

        /// <summary>優先度</summary>
        protected int _priority;

        /// <summary>前回の優先度</summary>
        protected int _previousPriority;

        /// <summary>有効フラグ</summary>
        protected bool _enabled;

        /// <summary>表示フラグ</summary>
        protected bool _visible;

        /// <summary>ロックフラグ</summary>
        protected bool _locked;

        /// <summary>選択フラグ</summary>
        protected bool _selected;

        /// <summary>上部選択フラグ</summary>
        protected bool _selectedTop;

        /// <summary>ドラッグ中フラグ</summary>
        protected bool _dragged;

        /// <summary>カーソル種類</summary>
        protected System.Windows.Forms.Cursor _cursor = System.Windows.Forms.Cursors.Default;

        /// <summary>ドラッグ開始クリックポイント</summary>
        protected Point _dragStartClickPoint = Point.Empty;

        /// <summary>ドラッグ開始ロケーション</summary>
        protected Point _dragStartLocation = Point.Empty;

        /// <summary>座標</summary>
        protected Point _location;

        /// <summary>ID表示マージン</summary>
        protected int _idMargin = 2;

        /// <summary>幅</summary>
        protected int _width;

        /// <summary>高さ</summary>
        protected int _height;

        /// <summary>角丸め半径</summary>
        protected int _cornerRadius;

        /// <summary>IDフォント</summary>
        protected System.Drawing.Font _idFont;

        /// <summary>ID色</summary>
        protected System.Drawing.Color _idColor;

        /// <summary>枠線外色</summary>
        protected System.Drawing.Color _outsideFrameColor;

        /// <summary>枠線幅</summary>
        protected int _outsideFrameWidth;

        /// <summary>枠線ダッシュスタイル</summary>
        protected System.Drawing.Drawing2D.DashStyle _outsideFrameDashStyle;

        /// <summary>枠線外選択色</summary>
        protected System.Drawing.Color _outsideFrameSelectedColor;

        /// <summary>枠線選択幅</summary>
        protected int _outsideFrameSelectedWidth;

        /// <summary>枠線選択ダッシュスタイル</summary>
        protected System.Drawing.Drawing2D.DashStyle _outsideFrameSelectedDashStyle;

        /// <summary>枠線内色</summary>
        protected System.Drawing.Color _insideFrameColor;

        /// <summary>エリア塗りつぶし</summary>
        protected bool _fillArea;

        /// <summary>ID表示</summary>
        protected bool _displayID;

        /// <summary>優先度表示</summary>
        protected bool _displayPriority;

        /// <summary>ID文字による自動サイジング</summary>
        protected bool _autoSizeByID;

        /// <summary>自動サイジングの最小値</summary>
        protected System.Drawing.Size _autoSizeLimitMinimum;


        /// <summary>表示再度描画イベント</summary>
        public event SimpleGraphicsRefreshCanvasEventHandler OnRefresh;

        /// <summary>指定位置への描画の矩形の範囲</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsFillFigure;

        /// <summary>指定位置への描画の矩形の範囲</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsPriority;

        /// <summary>指定位置への描画の矩形の範囲</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsID;

        /// <summary>指定位置への描画の矩形の範囲</summary>
        protected System.Drawing.Rectangle _beDrawnOnBoundsFigure;
        

        #endregion

        #region イベントプロパティ

        /// <summary>
        /// クリックイベント
        /// </summary>
        public event SimpleGraphicsClickedEventHandler OnClicked;

        /// <summary>
        /// ダブルクリックイベント
        /// </summary>
        public event SimpleGraphicsDoubleClickedEventHandler OnDoubleClicked;

        /// <summary>
        /// 選択変更のイベント
        /// </summary>
        public event SimpleGraphicsSelectedChangedEventHandler OnSelectedChanged;

        /// <summary>
        /// 選択された場合に発生するイベント
        /// </summary>
        public event SimpleGraphicsSelectedEventHandler OnSelected;

        /// <summary>
        /// 移動のイベント
        /// </summary>
        public event SimpleGraphicsMoveEventHandler OnMove;

        /// <summary>
        /// ドラッグ移動のイベント
        /// </summary>
        public event SimpleGraphicsDragAndMovedEventHandler OnDragAndMoved;

        /// <summary>
        /// 削除のイベント
        /// </summary>
        public event SimpleGraphicsDoDeleteEventHandler OnDoDelete;

        #endregion

        #region プロパティ変更プロパティ

        /// <summary>
        /// ユニークID
        /// </summary>
        public string UniqueID
        {
            // Set once in InitializeProperty from the formatted creation time, the process id and
            // a Stopwatch tick, and never changed afterwards.
            get { return this._uniqueId; }
        }

        /// <summary>
        /// 生成日時
        /// </summary>
        public string CreateDateTime
        {
            // Built in the layout "yyyy/MM/dd HH:mm:ss" followed by "_" and the three millisecond
            // digits, from the same DateTime.Now reading as UniqueID.
            get { return this._createDateTime; }
        }

        /// <summary>
        /// ID
        /// </summary>
        public string ID
        {
            get { return _id; }
            set
            {
                // The incoming value must not be null, because Equals is called on it. An equal
                // value returns without resizing or refreshing.
                if (value.Equals(this._id) == false)
                {
                    this._id = value;
                    if (this._autoSizeByID)
                    {
                        // DoAutoSizeByID writes through the Width and Height setters, each of
                        // which can raise its own refresh, so one ID change may raise OnRefresh
                        // several times.
                        DoAutoSizeByID();
                    }
                    Refresh();
                }
            }
        }

        /// <summary>
        /// タグ
        /// </summary>
        public string Tag
        {
            get { return _tag; }
            set
            {
                // The tag is not used by any drawing here, but a change still requests a repaint.
                // As with ID, a null value throws because Equals is called on it.
                if (value.Equals(this._tag) == false)
                {
                    this._tag = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// 優先度
        /// </summary>
        public int Priority
        {
            get { return _priority; }
            set
            {
                if (value.Equals(this._priority) == false)
                {
                    // The old value is saved before it is overwritten, so PreviousPriority always
                    // holds the value from before the latest change; for example, 3 then 5 leaves
                    // PreviousPriority at 3. No Refresh is raised here, even though DrawPriority
                    // shows this number.
                    this.PreviousPriority = this._priority;
                    this._priority = value;
                }
            }
        }

        /// <summary>
        /// 前回の優先度
        /// </summary>
        public int PreviousPriority
        {
            get { return _previousPriority; }
            set
            {
                if (value.Equals(this._previousPriority) == false)
                {
                    // Also publicly settable, so a caller can overwrite the history without
                    // changing Priority.
                    this._previousPriority = value;
                }
            }
        }

        /// <summary>
        /// 有効フラグ
        /// </summary>
        public bool Enabled
        {
            get { return this._enabled; }
            set
            {
                if (value.Equals(this._enabled) == false)
                {
                    // A hidden figure cannot be enabled: the request is dropped silently.
                    // Disabling is never blocked.
                    if (Visible == false) // 非表示の場合
                    {
                        if (value == true) // TRUEの場合
                        {
                            return;
                        }
                    }

                    this._enabled = value;

                    if (!this._enabled)
                    {
                        // Deselecting also ends any drag and raises the selection events, so a
                        // disabled figure is never left selected or mid-drag.
                        this.Selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// 表示フラグ
        /// </summary>
        public bool Visible
        {
            get { return this._visible; }
            set
            {
                if (value.Equals(this._visible) == false)
                {
                    // The flag is stored before Enabled is changed, so Bounds and the other
                    // readers already see the figure as hidden during the chained updates.
                    this._visible = value;
                    if (this._visible == false)
                    {
                        // Hiding forces Enabled off, and through it Selected off. Showing the
                        // figure again does not re-enable it, so Enabled stays false until it is
                        // set explicitly.
                        this.Enabled = false;
                    }
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// ロックフラグ
        /// </summary>
        public bool Locked
        {
            get { return this._locked; }
            set
            {
                if (value.Equals(this._locked) == false)
                {
                    // Only StartDragging and ChangeMouseCursor consult this flag. A locked figure
                    // can still be selected and clicked, but it cannot be dragged.
                    this._locked = value;
                }
            }
        }

        /// <summary>
        /// 選択フラグ
        /// </summary>
        public bool Selected
        {
            get { return this._selected; }
            set
            {
                if (value.Equals(this._selected) == false)
                {
                    // A hidden figure cannot become selected, but it can be deselected. Being
                    // disabled does not block selection, because OnMouseDown selects disabled
                    // figures too.
                    if (Visible == false) // 非表示の場合
                    {
                        if (value == true) // TRUEの場合
                        {
                            return;
                        }
                    }

                    this._selected = value;
                    if (this._selected == false)
                    {
                        // The drag is ended before the events fire, so handlers already see
                        // Dragged as false after a deselect.
                        this.EndDragging();
                    }

                    if (OnSelectedChanged != null)
                    {
                        // OnSelectedChanged fires on every change in either direction. OnSelected
                        // below fires only when the figure becomes selected.
                        OnSelectedChanged(this, System.EventArgs.Empty);
                    }

                    if (OnSelected != null)
                    {
                        if (this._selected == true)
                        {
                            OnSelected(this, new System.EventArgs());
                        }
                    }

                    Refresh();
                }
            }
        }

        /// <summary>
        /// 上部選択フラグ
        /// </summary>
        public bool SelectedTop
        {
            get { return this._selectedTop; }
            set
            {
                // Unlike the other setters, there is no equality check, so every accepted
                // assignment requests a repaint. The flag is only stored and is not read by any
                // drawing here.
                if (Visible == false) // 非表示の場合
                {
                    if (value == true) // TRUEの場合
                    {
                        return;
                    }
                }

                this._selectedTop = value;
                Refresh();
            }
        }

        /// <summary>
        /// ドラッグ中フラグ
        /// </summary>
        public bool Dragged
        {
            get { return this._dragged; }
        }

        /// <summary>
        /// GraphicsPath
        /// </summary>
        public GraphicsPath GraphicsPath
        {
            // A new path is built on every call from the current Bounds. The caller owns it and
            // must dispose it, as the using blocks in this class do.
            get { return GraphicsUtil.CreateRoundedRectanglePath(this.Bounds, this._cornerRadius); }
        }

        /// <summary>
        /// InGraphicの判定
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <returns>図の内部の時TRUE</returns>
        public bool InGraphic(int x, int y)
        {
            // Hidden figures never hit, and because Bounds collapses to an empty rectangle when
            // hidden, the path would be empty anyway.
            if (Visible == false) // 非表示の場合
            {
                return false;
            }

            using (GraphicsPath gp = this.GraphicsPath)
            {
                // Intersecting the rectangle with the rounded path means a point inside a cut-away
                // corner does not count as a hit.
                Region rg = new Region(Bounds);
                rg.Intersect(gp);
                if (rg.IsVisible(new Point(x, y)) == true)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 可視判定
        /// </summary>
        /// <param name="rect">判定表示エリア</param>
        /// <returns>表示される場合True</returns>
        public virtual bool IsVisible(System.Drawing.Rectangle rect)
        {
            using (GraphicsPath gp = this.GraphicsPath)
            {
                using (Pen pen = this.Pen)
                {
                    // Widening by the current pen makes the outline thickness count. The selected
                    // pen (width 2 by default) therefore gives a slightly larger area than the
                    // normal one (width 1).
                    gp.Widen(pen); // 枠線に含める
                }
                return GraphicsUtil.InRectangle(gp.GetBounds(), rect);
            }
        }

        /// <summary>
        /// 座標
        /// </summary>
        public System.Drawing.Point Location
        {
            get
            {
                return _location;
            }
            set
            {
                if (value.Equals(this._location) == false)
                {
                    // MoveTo turns the target into a delta and raises OnMove plus a refresh, and
                    // the extra Refresh below makes a second request.
                    this.MoveTo(value);
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// 標準的な表示レイアウトの描画矩形の範囲
        /// </summary>
        public System.Drawing.Rectangle Bounds
        {
            get
            {
                // A hidden figure reports an empty rectangle, so GraphicsPath, InGraphic and
                // DrawID, which all start from Bounds, also collapse to nothing.
                if (Visible == false) // 非表示の場合
                {
                    return new System.Drawing.Rectangle(0, 0, 0, 0);
                }

                Point _startPt = this._location;
                return new System.Drawing.Rectangle(_startPt.X, _startPt.Y, this.Width, this.Height);
            }
            set
            {
                // The assignment is ignored when the figure is hidden, when the value is the empty
                // rectangle, or when it matches the current Bounds.
                if (Visible == false) // 非表示の場合
                {
                    return;
                }

                if (value.Equals(new System.Drawing.Rectangle(0, 0, 0, 0)) == true)
                {
                    return;
                }
                if (value.Equals(this.Bounds) == true)
                {
                    return;
                }
                // The fields are written directly instead of going through MoveTo, Width and
                // Height, so OnMove is not raised and only the single Refresh below runs.
                _location = value.Location;
                _width = value.Width;
                _height = value.Height;
                Refresh();
            }
        }

        /// <summary>
        /// 指定位置への描画の矩形の範囲
        /// </summary>
        public System.Drawing.Rectangle BoundsBeDrawnOn
        {
            get
            {
                if (Visible == false) // 非表示の場合
                {
                    return new System.Drawing.Rectangle(0, 0, 0, 0);
                }

                // The bounds are recomputed by replaying the drawing, so the result reflects the
                // current pen (selected or not), fill, ID text and priority label.
                CalcBeDrawnOnBounds();
                // The four rectangles recorded by FillFigure, DrawPriority, DrawID and DrawFigure
                // are passed to GraphicsUtil.GetBounds. Any step that was skipped contributes an
                // empty rectangle.
                return GraphicsUtil.GetBounds(this._beDrawnOnBoundsFillFigure, this._beDrawnOnBoundsPriority, this._beDrawnOnBoundsID, this._beDrawnOnBoundsFigure);
            }
        }

        /// <summary>
        /// 幅
        /// </summary>
        public int Width
        {
            get { return _width; }
            set
            {
                // No range check is made, so zero or negative sizes are stored as given.
                if (value.Equals(this._width) == false)
                {
                    this._width = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// 高さ
        /// </summary>
        public int Height
        {
            get { return _height; }
            set
            {
                if (value.Equals(this._height) == false)
                {
                    this._height = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// 角丸め半径
        /// </summary>
        public int CornerRadius
        {
            get { return _cornerRadius; }
            set
            {
                // A negative radius is dropped silently and the old radius stays.
                if (value < 0)
                {
                    return;
                }
                if (value.Equals(this._cornerRadius) == false)
                {
                    this._cornerRadius = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// idフォント
        /// </summary>
        public System.Drawing.Font IDFont
        {
            get { return _idFont; }
            set
            {
                // A null value throws because Equals is called on it.
                if (value.Equals(this._idFont) == false)
                {
                    if (_idFont != null)
                    {
                        // This object takes ownership of its font: the previous one is disposed
                        // when replaced, and the current one is disposed in Dispose. A font passed
                        // in here becomes unusable once it is replaced later.
                        this._idFont.Dispose();
                    }
                    this._idFont = value;
                    if (this._autoSizeByID)
                    {
                        // The figure is resized after the font is swapped, so the measurement uses
                        // the new font.
                        DoAutoSizeByID();
                    }
                    Refresh();
                }
            }
        }

        /// <summary>
        /// ID色
        /// </summary>
        public virtual System.Drawing.Color IDColor
        {
            get { return _idColor; }
            set
            {
                // This is the text brush colour used by DrawID.
                if (value.Equals(this._idColor) == false)
                {
                    this._idColor = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// 枠線外色
        /// </summary>
        public virtual System.Drawing.Color OutsideFrameColor
        {
            get { return _outsideFrameColor; }
            set
            {
                if (value.Equals(this._outsideFrameColor) == false)
                {
                    this._outsideFrameColor = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// 枠線幅
        /// </summary>
        public int OutsideFrameWidth
        {
            get { return _outsideFrameWidth; }
            set
            {
                // The frame width is used twice: as the width of the unselected pen, and to inset
                // the ID text area in DrawID. DrawID uses this width even while the selected pen
                // is active.
                if (value.Equals(this._outsideFrameWidth) == false)
                {
                    this._outsideFrameWidth = value;
                    Refresh();
                }
            }
        }
        
        /// <summary>
        /// 枠線ダッシュスタイル
        /// </summary>
        public System.Drawing.Drawing2D.DashStyle OutsideFrameDashStyle
        {
            get { return _outsideFrameDashStyle; }
            set
            {
                if (value.Equals(this._outsideFrameDashStyle) == false)
                {
                    this._outsideFrameDashStyle = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// 枠線外選択色
        /// </summary>
        public System.Drawing.Color OutsideFrameSelectedColor
        {
            get { return _outsideFrameSelectedColor; }
            set
            {
                // This colour, and the selected width and dash style below, only take effect while
                // Selected is true, through the Pen property.
                if (value.Equals(this._outsideFrameSelectedColor) == false)
                {
                    this._outsideFrameSelectedColor = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// 枠線選択幅
        /// </summary>
        public int OutsideFrameSelectedWidth
        {
            get { return _outsideFrameSelectedWidth; }
            set
            {
                if (value.Equals(this._outsideFrameSelectedWidth) == false)
                {
                    this._outsideFrameSelectedWidth = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// 枠線選択ダッシュスタイル
        /// </summary>
        public System.Drawing.Drawing2D.DashStyle OutsideFrameSelectedDashStyle
        {
            get { return _outsideFrameSelectedDashStyle; }
            set
            {
                if (value.Equals(this._outsideFrameSelectedDashStyle) == false)
                {
                    this._outsideFrameSelectedDashStyle = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// 枠線内色
        /// </summary>
        public virtual System.Drawing.Color InsideFrameColor
        {
            get { return _insideFrameColor; }
            set
            {
                // This is the fill colour used through SolidBrush, and it is only painted while
                // FillArea is true.
                if (value.Equals(this._insideFrameColor) == false)
                {
                    this._insideFrameColor = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// エリア塗りつぶし
        /// </summary>
        public bool FillArea
        {
            get { return _fillArea; }
            set
            {
                // Turning the fill off leaves the fill rectangle empty in the next BeDrawnOn, so
                // it drops out of BoundsBeDrawnOn.
                if (value.Equals(this._fillArea) == false)
                {
                    this._fillArea = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// ID表示
        /// </summary>
        public bool DisplayID
        {
            get { return _displayID; }
            set
            {
                if (value.Equals(this._displayID) == false)
                {
                    // Even when this is on, the ID is only drawn if it is non-empty.
                    this._displayID = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// 優先度表示
        /// </summary>
        public bool DisplayPriority
        {
            get { return _displayPriority; }
            set
            {
                if (value.Equals(this._displayPriority) == false)
                {
                    // When this is on, BeDrawnOn adds the priority label through DrawPriority, and
                    // that label's rectangle joins BoundsBeDrawnOn.
                    this._displayPriority = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// ID文字による自動サイジング
        /// </summary>
        public bool AutoSizeByID
        {
            get { return _autoSizeByID; }
            set
            {
                if (value.Equals(this._autoSizeByID) == false)
                {
                    // Turning auto-sizing on resizes immediately. Turning it off keeps the current
                    // size instead of restoring an earlier one.
                    this._autoSizeByID = value;
                    if (this._autoSizeByID)
                    {
                        DoAutoSizeByID();
                    }
                    Refresh();
                }
            }
        }

        /// <summary>
        /// 自動サイジングの最小値
        /// </summary>
        public System.Drawing.Size AutoSizeLimitMinimum
        {
            get { return _autoSizeLimitMinimum; }
            set
            {
                if (value.Equals(this._autoSizeLimitMinimum) == false)
                {
                    // The new minimum applies at once when auto-sizing is on; otherwise it waits
                    // until the next auto-size.
                    this._autoSizeLimitMinimum = value;
                    if (this._autoSizeByID)
                    {
                        DoAutoSizeByID();
                    }
                    Refresh();
                }
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="location">座標</param>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>
        public SimpleGraphicsRectangle(Point location, int width, int height)
        {
            // The size is taken as given, and auto-sizing stays off.
            InitializeProperty(location, width, height);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="location">座標</param>
        /// <param name="id">ID</param>
        /// <param name="idFont">ID表示フォント</param>
        public SimpleGraphicsRectangle(Point location, string id, System.Drawing.Font idFont)
        {
            // The size starts at 0 x 0 and is replaced by the auto-size below. The fields are
            // assigned directly, so the ID and font setters' checks and events are bypassed.
            InitializeProperty(location, 0, 0);

            this._id = id;
            this._idFont = idFont;
            this._autoSizeByID = true;
            // Worked example with the default margin of 2: text measuring 50.7 x 13.2 truncates to
            // 50 x 13 and becomes 54 x 17, which is above the 10 x 10 minimum.
            this.DoAutoSizeByID();
        }
        
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~SimpleGraphicsRectangle()
        {
            // ファイナライザから呼ばれる場合引数はfalse
            Dispose(false);
        }
        /// <summary>
        /// デストラクタ呼び出し用メソッド
        /// </summary>
        public void Dispose()
        {
            // 明示的にDispose()メソッドが呼ばれた場合
            // 引数はTrue
            Dispose(true);

            // このオブジェクトに対するdispose()は不要であることをGCに伝える
            GC.SuppressFinalize(this);

        }

        /// <summary>
        /// Disposeフラグ
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// リソースの解放
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
             // The ID font is the only resource this class releases. The flag stops a second call
             // from disposing it again.
             if (! this.disposed)
             {
                 if (this._idFont != null)
                 {
                     this._idFont.Dispose();
                 }
             }

            this.disposed = true;
        }

        #endregion

        #region インスタンスメソッド

        /// <summary>
        /// プロパティ初期化
        /// </summary>
        /// <param name="location">座標</param>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>
        protected virtual void InitializeProperty(Point location, int width, int height)
        {
            DateTime time = DateTime.Now;
            // The same DateTime reading feeds both UniqueID and CreateDateTime, so their time
            // parts agree.
            string timeStr = time.ToString("yyyy/MM/dd HH:mm:ss");
            string timeStrForCreateDateTime = time.ToString("fff");
            System.Diagnostics.Process p = System.Diagnostics.Process.GetCurrentProcess();

            // The 1 ms pause spaces out figures created back to back. The Stopwatch tick appended
            // below is the part that tells them apart.
            System.Threading.Thread.Sleep(1); //一応ウェイトかけとく
            // The result is the formatted time, the process id and a high-resolution tick, joined
            // by underscores.
            this._uniqueId = timeStr + "_" + p.Id + "_" + System.Diagnostics.Stopwatch.GetTimestamp();
            this._createDateTime = timeStr + "_" + timeStrForCreateDateTime;
            this._id = null;
            this._tag = null;
            this._priority = 0;
            this._previousPriority = 0;
            this._enabled = true;
            this._visible = true;
            this._locked = false;
            this._selected = false;
            this._selectedTop = false;
            this._dragged = false;
            this._location = location;
            this._width = width;
            this._height = height;
            this._cornerRadius = 0;
            // This is a 10-point default font, owned by this object. It is later disposed either
            // by the IDFont setter or by Dispose.
            this._idFont = new System.Drawing.Font("ＭＳ ゴシック", 10);
            this._idColor = Color.Black;
            this._outsideFrameColor = Color.Black;
            this._outsideFrameWidth = 1;
            this._outsideFrameDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this._outsideFrameSelectedColor = Color.Blue;
            // By default the selected outline is blue and twice as wide as the normal black
            // outline of width 1.
            this._outsideFrameSelectedWidth = 2;
            this._outsideFrameSelectedDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this._insideFrameColor = Color.White;
            this._fillArea = true;
            this._displayID = true;
            this._displayPriority = false;
            this._autoSizeByID = false;
            // The minimum auto-size is 10 x 10; an empty ID auto-sizes to exactly this.
            this._autoSizeLimitMinimum = new Size(10, 10);
            this._cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// 指定位置へ移動
        /// </summary>
        /// <param name="addX">X座標移動相対位置</param>
        /// <param name="addY">Y座標移動相対位置</param>
        public virtual void MoveTo(int addX, int addY)
        {
            // A zero delta returns without raising OnMove or Refresh. No clamping is done here;
            // only the drag path in OnMouseMove keeps coordinates non-negative.
            if ((addX.Equals(0) == true) && (addY.Equals(0) == true))
            {
                return;
            }

            this._location.X += addX;
            this._location.Y += addY;

            // OnMove fires once per call, so a drag raises it on every mouse move that changes the
            // position.
            if (OnMove != null)
            {
                OnMove(this, new System.EventArgs());
            }

            Refresh();
        }

        /// <summary>
        /// 指定位置へ移動
        /// </summary>
        /// <param name="newLocation">新しい位置</param>
        public void MoveTo(Point newLocation)
        {
            // The absolute target is converted into a delta. For example, moving from (10,20) to
            // (15,18) calls MoveTo(5,-2).
            MoveTo(newLocation.X - this.Location.X, newLocation.Y - this.Location.Y);
        }

        /// <summary>
        /// キャンバスに対して再描画処理を予約する
        /// </summary>
        public void Refresh()
        {
            // This only raises the event. With no handler attached, nothing is repainted.
            if (OnRefresh != null)
            {
                OnRefresh(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// 指定位置への描画の矩形の範囲を計算を行う
        /// </summary>
        public void CalcBeDrawnOnBounds()
        {
            // The 1x1 bitmap is scratch space: what is drawn is discarded, and the only useful
            // result is the set of rectangles that BeDrawnOn records.
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1, 1))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                {
                    this.BeDrawnOn(g);
                }
            }
        }

        /// <summary>
        /// グラフィックへ描画
        /// </summary>
        /// <param name="g">描画グラフィック</param>
        public void BeDrawnOn(System.Drawing.Graphics g)
        {
            // The recorded rectangles are reset on every draw, so a step that is skipped this time
            // leaves an empty rectangle rather than a stale one.
            this._beDrawnOnBoundsFillFigure = new Rectangle();
            this._beDrawnOnBoundsFigure = new Rectangle();
            this._beDrawnOnBoundsID = new Rectangle();
            this._beDrawnOnBoundsPriority= new Rectangle();

            if (Visible == false) // 非表示の場合
            {
                return;
            }

            // The fill is painted before the outline so the outline sits on top, and the ID and
            // priority text are drawn last, over both.
            FillFigure(g);
            DrawFigure(g);
            if (this._displayID == true)
            {
                if (string.IsNullOrEmpty(this.ID) == false)
                {
                    DrawID(g);
                }
            }
            if (this._displayPriority == true)
            {
                DrawPriority(g);
            }
        }

        /// <summary>
        /// マウスダウン
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (Visible == false) // 非表示の場合
            {
                return;
            }

            // A right press selects the figure on a hit and deselects it on a miss. It never
            // starts a drag or reports a double click. OnClicked fires only for a single click.
            if (e.Button == System.Windows.Forms.MouseButtons.Right) // 右クリックの場合
            {
                if (InGraphic(e.X, e.Y) == true)
                {
                    this.Selected = true;

                    if (OnClicked != null)
                    {
                        if (e.Clicks.Equals(1) == true)
                        {
                            OnClicked(this, e);
                        }
                    }

                    // The cursor is reset to the default after a right-click selection.
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
                else
                {
                    this.Selected = false;
                }
                return;
            }
            else
            {
                // A disabled figure can still be selected and clicked with the other buttons, but
                // it cannot be dragged, and its double clicks are not reported.
                if (this.Enabled == false) // 無効時
                {
                    if (InGraphic(e.X, e.Y) == true)
                    {
                        this.Selected = true;

                        if (OnClicked != null)
                        {
                            if (e.Clicks.Equals(1) == true)
                            {
                                OnClicked(this, e);
                            }
                        }
                    }
                    else
                    {
                        this.Selected = false;
                    }
                    return;
                }
            }

            // For an enabled figure, a hit selects it, and a left press also tries to start a
            // drag; StartDragging refuses if the figure is locked.
            if (InGraphic(e.X, e.Y) == true)
            {
                this.Selected = true;

                if (e.Button == System.Windows.Forms.MouseButtons.Left) // 左クリックの場合
                {
                    this.StartDragging(new Point(e.X, e.Y));
                }

                if (OnClicked != null)
                {
                    if (e.Clicks.Equals(1) == true)
                    {
                        OnClicked(this, e);
                    }
                }
            }
            else
            {
                // A press outside the figure deselects it, which also ends any drag.
                this.Selected = false;
            }

            // Only a press with Clicks equal to 2 on a selected figure reaches here. That same
            // press has already started a drag at the left-click step, so EndDragging cancels it
            // before the handler runs. OnClicked is not raised for this press.
            if (OnDoubleClicked != null)
            {
                if (this.Selected == true)
                {
                    if (e.Clicks.Equals(2) == true)
                    {
                        EndDragging();
                        OnDoubleClicked(this, e);
                    }
                }
            }
        }

        /// <summary>
        /// マウスムーブ
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        public void OnMouseMove(MouseEventArgs e)
        {
            if (Visible == false) // 非表示の場合
            {
                return;
            }

            // An unselected figure only updates the hover cursor and never moves.
            if (this.Selected == false)
            {
                ChangeMouseCursor(new Point(e.X, e.Y));
                return;
            }

            // A selected but disabled figure ignores movement entirely.
            if (Enabled == false)
            {
                return;
            }

            if (this.Dragged == true)
            {
                // During a drag the stored drag cursor is applied again on each move, so
                // Cursor.Current keeps showing SizeAll.
                this.Cursor = this._cursor;
            }
            else
            {
                ChangeMouseCursor(new Point(e.X, e.Y));
            }

            if (this.Dragged == true)
            {
                // The new position is the location when the drag started plus how far the mouse
                // has moved from the original click.
                Point _startPt = this._dragStartClickPoint;
                Point _currentPt = Point.Empty;
                _currentPt.X = e.X;
                _currentPt.Y = e.Y;
                int _x = _currentPt.X - _startPt.X;
                int _y = _currentPt.Y - _startPt.Y;
                Point _newLocation = this._dragStartLocation;
                _newLocation.X += _x;
                _newLocation.Y += _y;
                // Worked example: drag start at (100,50), click at (110,60), mouse now at (90,40).
                // The delta is (-20,-20), giving (80,30). With the mouse at (0,0), the delta is
                // (-110,-60), giving (-10,-10), which is clamped to (0,0).
                if (_newLocation.X < 0)
                {
                    _newLocation.X = 0;
                }
                if (_newLocation.Y < 0)
                {
                    _newLocation.Y = 0;
                }
                // MoveTo works relative to the current location, so repeated moves do not
                // accumulate error. A move that lands on the same point raises nothing.
                this.MoveTo(_newLocation);
            }
        }

        /// <summary>
        /// マウスアップ
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        public void OnMouseUp(MouseEventArgs e)
        {
            if (Visible == false) // 非表示の場合
            {
                return;
            }

            // For a disabled figure, releasing the button only cancels any drag; no move event is
            // reported.
            if (Enabled == false)
            {
                EndDragging();
                return;
            }

            // ドラッグアンドムーブ処理
            if ((this.Dragged == true)
                && (this._location.Equals(this._dragStartLocation) == false))
            {
                // The net offset is measured from the drag start. For example, a start at (100,50)
                // and an end at (80,30) report (-20,-20). A press and release without any movement
                // reports nothing.
                Point _newPt = this._location;
                _newPt.Offset(-this._dragStartLocation.X, -this._dragStartLocation.Y);
                if (OnDragAndMoved != null)
                {
                    OnDragAndMoved(this, new DragAndMovedEventArgs(_newPt.X, _newPt.Y));
                }
                Refresh();
            }

            // The drag always ends and the cursor returns to the default, whether or not the
            // figure moved.
            EndDragging();
        }

        #region ドラッグ処理

        /// <summary>
        /// ドラッグ開始
        /// </summary>
        public void StartDragging(Point pt)
        {
            // Hidden, disabled or locked figures refuse to start a drag, and Dragged stays false.
            if (!(this.Enabled && this.Visible))
                return;

            if (this.Locked == true)
            {
                return;
            }
            this._dragged = true;
            // The click point and the current location are the two baselines that OnMouseMove and
            // OnMouseUp measure against until EndDragging.
            this._dragStartClickPoint = pt;
            this._dragStartLocation = this.Location;
            this.Cursor = System.Windows.Forms.Cursors.SizeAll;
        }

        /// <summary>
        /// ドラッグ終了
        /// </summary>
        public void EndDragging()
        {
            // This can be called when no drag is active; it just clears the flag and resets the
            // cursor to the default.
            this._dragged = false;
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        #endregion

        /// <summary>
        /// 図形内に表示するIDの文字列から自動サイズの設定
        /// </summary>
        private void DoAutoSizeByID()
        {
            // An empty or null ID gives exactly the minimum size.
            if (string.IsNullOrEmpty(this._id) == true)
            {
                this.Width = this._autoSizeLimitMinimum.Width;
                this.Height = this._autoSizeLimitMinimum.Height;
                return;
            }

            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1, 1))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                {
                    System.Drawing.StringFormat sf = new StringFormat();

                    // The text is measured with the ID font on a scratch 1x1 bitmap, so no real
                    // surface is needed.
                    SizeF sz = g.MeasureString(this.ID, this.IDFont);

                    // The margin is added on both sides, so the size is the truncated text size
                    // plus twice the margin, before the minimum is applied below.
                    this.Width = (int)sz.Width + (this._idMargin * 2);
                    this.Height = (int)sz.Height + (this._idMargin * 2);
                }
            }

            // Worked example: a short ID measuring 5.8 x 8.4 gives 9 x 12, and the width is then
            // raised to the minimum of 10.
            if (this.Width < this._autoSizeLimitMinimum.Width)
            {
                this.Width = this._autoSizeLimitMinimum.Width;
            }
            if (this.Height < this._autoSizeLimitMinimum.Height)
            {
                this.Height = this._autoSizeLimitMinimum.Height;
            }
        }

        /// <summary>
        /// ペン
        /// </summary>
        protected virtual System.Drawing.Pen Pen
        {
            get
            {
                System.Drawing.Pen _pen;

                // A new pen is built on every call, and the caller disposes it. Selection alone
                // decides which colour, width and dash style are used.
                if (this.Selected == false)
                {
                    _pen = new Pen(this._outsideFrameColor, this._outsideFrameWidth);
                    _pen.DashStyle = this._outsideFrameDashStyle;
                }
                else
                {
                    _pen = new Pen(this._outsideFrameSelectedColor, this._outsideFrameSelectedWidth);
                    _pen.DashStyle = this._outsideFrameSelectedDashStyle;
                }

                return _pen;
            }
        }

        /// <summary>
        /// 内部塗りつぶしのブラシ
        /// </summary>
        protected virtual System.Drawing.SolidBrush SolidBrush
        {
            get
            {
                System.Drawing.Color _clr;
                _clr = this._insideFrameColor;

                // A new brush is built on every call, and the caller disposes it.
                return new SolidBrush(_clr);
            }
        }

        /// <summary>
        /// 図形の塗りつぶし
        /// </summary>
        /// <param name="g">描画先Graphics</param>
        protected virtual void FillFigure(System.Drawing.Graphics g)
        {
            // With FillArea off, nothing is filled and the fill rectangle stays empty.
            if (this._fillArea == false)
            {
                return;
            }

            using (GraphicsPath gp = this.GraphicsPath)
            {
                using (System.Drawing.Brush brush = this.SolidBrush)
                {
                    g.FillPath(brush, gp);
                    // The recorded bounds are the path's float bounds, truncated to whole pixels.
                    this._beDrawnOnBoundsFillFigure = Rectangle.Truncate(gp.GetBounds());
                }
            }
        }

        /// <summary>
        /// 図形の描画
        /// </summary>
        /// <param name="g">描画先Graphics</param>
        protected virtual void DrawFigure(Graphics g)
        {
            using (GraphicsPath gp = this.GraphicsPath)
            {
                using (System.Drawing.Pen pen = this.Pen)
                {
                    // A pen of width 0 skips the outline, but the figure's bounds are still
                    // recorded below.
                    if (pen.Width > 0)
                    {
                        g.DrawPath(pen, gp);
                    }
                    this._beDrawnOnBoundsFigure = Rectangle.Truncate(gp.GetBounds());
                }
            }
        }

        /// <summary>
        /// 図形中心にIDの表示
        /// </summary>
        /// <param name="g">描画先Graphics</param>
        protected virtual void DrawID(Graphics g)
        {
            if (string.IsNullOrEmpty(this.ID) == true)
            {
                return;
            }

            Point _startPt;
            Rectangle _rect = this.Bounds;
            // The area is shrunk by the full frame width and shifted by half of it, using integer
            // division. With Bounds of (0,0,54,17), a frame width of 1 gives (0,0,53,16), and a
            // frame width of 2 gives (1,1,52,15).
            _rect.Width -= this.OutsideFrameWidth;
            _rect.Height -= this.OutsideFrameWidth;
            _rect.X += this.OutsideFrameWidth / 2;
            _rect.Y += this.OutsideFrameWidth / 2;
            _startPt = _rect.Location;

            System.Drawing.StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            sf.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit;
            sf.Trimming = StringTrimming.EllipsisCharacter;
            SizeF sz = g.MeasureString(this.ID, this.IDFont);
            // The text area is shifted by the margin and shrunk by one margin. For example,
            // (1,1,52,15) with a margin of 2 becomes (3,3,50,13). The text is centred in this area
            // and trimmed with an ellipsis if it does not fit.
            RectangleF _rect2 = new RectangleF(new Point(_startPt.X + _idMargin, _startPt.Y + _idMargin), new Size(_rect.Width - _idMargin, _rect.Height - _idMargin)); //領域のみ
            using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(this.IDColor))
            {
                g.DrawString(this.ID, this.IDFont, brush, _rect2, sf);
            }

            // The recorded rectangle is the whole layout area rounded up, not the actual extent of
            // the text.
            this._beDrawnOnBoundsID = Rectangle.Ceiling(_rect2);
        }

        /// <summary>
        /// 図形付近に優先度の表示
        /// </summary>
        /// <param name="g">描画先Graphics</param>
        protected virtual void DrawPriority(Graphics g)
        {
            // The priority is drawn at Location by GraphicsUtil in fixed colours, and the
            // rectangle it returns is recorded for BoundsBeDrawnOn.
            this._beDrawnOnBoundsPriority = GraphicsUtil.DrawString(g, this.Location, DrawSide.RIGHT_SIDE, this.Priority.ToString(), System.Drawing.Color.CornflowerBlue, System.Drawing.Color.White);
        }

        /// <summary>
        /// カーソル種類設定・取得
        /// </summary>
        protected System.Windows.Forms.Cursor Cursor
        {
            get { return _cursor; }
            set
            {
                // Each assignment also changes the application's current cursor immediately, not
                // only this stored field.
                _cursor = value;
                System.Windows.Forms.Cursor.Current = _cursor;
            }
        }

        /// <summary>
        /// カーソルの変更
        /// </summary>
        /// <param name="pt">Point</param>
        protected virtual void ChangeMouseCursor(Point pt)
        {
            // The hover cursor is left alone while hidden, dragging, disabled or locked.
            if (Visible == false) // 非表示の場合
            {
                return;
            }

            if (this.Dragged == true)
            {
                return;
            }

            if (this.Enabled == false)
            {
                return;
            }

            if (this.Locked == true)
            {
                return;
            }

            System.Windows.Forms.Cursor _nextCursor = null;

            // The cursor only ever switches to SizeAll here. It goes back to the default through
            // EndDragging or the right-click path, not when the pointer leaves the figure.
            if (this.InGraphic(pt.X, pt.Y) == true) //Rectangleなので四角形の部分だけ
            {
                _nextCursor = System.Windows.Forms.Cursors.SizeAll;
            }

            if (_nextCursor != null)
            {
                this.Cursor = _nextCursor;
            }
        }
        #endregion
    }
}
