/*
 * Shows a Wikipedia page as a zoomable, scrollable canvas of boxes, one per linked page, and lets
 * the user select, filter and "dive" into them. UrlDive downloads a page, loads it into the
 * WikipediaBoxList in _graphicsList and hands it to ChangeCurrentNode, which re-hooks the box
 * events, records history and updates the title and status labels. Painting and mouse handling
 * share one coordinate rule: boxes live in storage units, the screen shows them scaled by
 * _canvasRate percent and shifted by the scroll bar values, and GetPointOnCanvas converts back. A
 * mouse press picks one mode at a time, kept in fields until mouse up: range selection, canvas
 * panning, item dragging, or a pending text drag-and-drop. Keyboard shortcuts, the context menus
 * and the toolbar buttons all end in the same few methods (Dive, OpenUrl, ChangeCanvasRate, the
 * filter form).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace SoulLinkMap
{
    /// <summary>
    /// Wikipediaダイバー
    /// </summary>
    public partial class WikipediaDiverView : BusinessFormBase
    {
        #region 定数
        // キャンバスとスクロールバーの間隔
        private const int CanvasMargin = 10;

        // マウスホイールスクロールバー移動量
        private const int MouseWheelScrollValue = 60;

        // ページタイプ　ページ
        private const int PAGETYPE_ITEM = 0;

        // ページタイプ　カテゴリー
        private const int PAGETYPE_CATEGORY = 1;
        #endregion

        #region フィールド

        // Wikipedia全体情報リスト⇒ダイブした時にコンテキストを作り直す
        private WikipediaBoxList _graphicsList;

        // ビットマップキャンパス
        private Bitmap _bmp = null;

        // ドラッグ移動中フラグ
        private bool _mainCanvasDragged = false;

        // ドラッグ開始点
        private Point _mainCanvasDragStartPoint = new Point(0, 0);

        // フィルタ設定
        private WikipediaFilterOption _filterOptionForm;

        // ドラッグ移動中のオブジェクトのリスト
        private SimpleGraphicsBaseList _dragMovingGraphicsList;

        // ドラッグ移動中オブジェクトの画像
        private Bitmap _dragMovingGraphicsBmp;

        // ドラッグ移動現在矩形
        private Rectangle _dragMovingGraphicsRect;

        // ドラッグ開始点
        private Point _dragMovingGraphicsStartPoint = Point.Empty;

        /// <summary>
        /// True while a rubber-band selection is being drawn, and also set briefly around bulk
        /// SetSelected calls; while true, graphics_OnSelected does not move each newly selected box
        /// to the top, and pctScreen_Paint only overlays the band on the last frame.
        /// </summary>
        private bool _mouseRangeSelectionMode = false;

        /// <summary>
        /// Where the band started, in storage units, used on mouse up to decide which boxes fall
        /// inside it.
        /// </summary>
        private Point _mouseRangeSelectionStartPoint;
        /// <summary>
        /// The same start point in control pixels, used while dragging to draw the band on the
        /// screen-sized overlay bitmap.
        /// </summary>
        private Point _mouseRangeSelectionCanvasPoint;
        /// <summary>
        /// Screen-sized overlay holding only the band's rectangle; it is drawn on top of _bmp
        /// during range selection and disposed on mouse up.
        /// </summary>
        private Bitmap _mouseRangeSelectionBmp;
        /// <summary>
        /// The rectangle drawn on the overlay by the previous mouse move, in control pixels, so the
        /// next move can paint over it first.
        /// </summary>
        private Rectangle _mouseRangeSelectionRect;

        /// <summary>
        /// Set by ChangeCurrentNode whenever the shown node changes; pctScreen_MouseDown clears it
        /// before passing the press to the boxes and stops its loop as soon as it turns true again.
        /// </summary>
        private bool _isRequiredTransition = false;

        /// <summary>
        /// The box last clicked with any button; the single-item context menu handlers (open, dive,
        /// dive in new window, copy) all act on it.
        /// </summary>
        private WikipediaBox _contextItem = null;

        // 文字列入力ドラッグ&ドロップ開始点
        private Point _ddeDragStartPoint = Point.Empty;

        // 表示倍率
        private int _canvasRate = 100;
        
        // 設定
        private WikipediaSettings _wikipediaSettings;

        // ページ情報
        private WikipediaPage _wikipediaPege = null;

        // ダイブ履歴
        private WikipediaDiveHistory _wikipediaDiveHistory = null;

        // 外部指定データ取得URL
        // null以上であれば外部指定されていることを表す
        private string _paramUrl = null;

        // ホームキーワード
        private string _homeKeyword = "主要カテゴリ";
        // ホームキーワードのページタイプ 0:ページ 1:カテゴリ
        private int _homePageType = 1;

        // エラー発生フラグ
        private bool _haveError = false;

        #endregion

        #region プロパティ
        /// <summary>
        /// エラー発生フラグ trueだと後片付けはもう出て処理が終っている
        /// </summary>
        public bool HaveError
        {
            // Set by UrlDive just before it closes the form after a failed download, so a caller
            // can tell that the form has already shut itself down.
            get { return _haveError; }
        }
        #endregion

        #region 初期化関連
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="wikipediaSettings"></param>
        public WikipediaDiverView(WikipediaSettings wikipediaSettings)
        {
            // The settings object may be shared with other views; subscribing here makes every
            // look change re-style this view's boxes through _wikipediaSettings_OnLooksChanged.
            InitializeComponent();

            // 設定を保存する。
            _wikipediaSettings = wikipediaSettings;

            // 表示外観が更新された時
            _wikipediaSettings.OnLooksChanged += new EventHandler(_wikipediaSettings_OnLooksChanged);
        }

        /// <summary>
        /// コンストラクタ
        /// 外部からWikipediaをダイブさせた時などに使用する
        /// </summary>
        /// <param name="wikipediaSettings"></param>
        /// <param name="url">Wikipedia対象URL</param>
        public WikipediaDiverView(WikipediaSettings wikipediaSettings, string url)
        {
            // Same as the other constructor, but stores a start URL; WikipediaDiverView_Load dives
            // to it instead of the home category when it is not null or empty.
            InitializeComponent();

            // 設定を保存する。
            _wikipediaSettings = wikipediaSettings;

            // 表示外観が更新された時
            _wikipediaSettings.OnLooksChanged += new EventHandler(_wikipediaSettings_OnLooksChanged);

            // 外部指定で生成
            _paramUrl = url;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~WikipediaDiverView()
        {
            // Releases the three bitmaps this form creates, each only if it was ever assigned.
            if (_bmp != null)
            {
                _bmp.Dispose();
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
        /// ロード時の処理
        /// </summary>
        private void WikipediaDiverView_Load(object sender, EventArgs e)
        {
            // コンボボックスは先頭を選択しておく
            // 初めてフィルタを開いた時に固まることがあるのでここで触っておく。
            cmbType.SelectedIndex = PAGETYPE_ITEM;

            // Wikiダイブ履歴生成
            _wikipediaDiveHistory = new WikipediaDiveHistory();

            // Wikipediaリストの初期生成
            _graphicsList = new WikipediaBoxList(_wikipediaSettings);

            // UI変数初期化
            // ダイブ履歴は最初が入らない。
            if (string.IsNullOrEmpty(_paramUrl))
            {
                // ここはデザイナでやりたいが今の仕様ではできない。
                KeywordDive("Category:" + _homeKeyword, true);
            }
            else
            {
                // 外部からダイブ
                UrlDive(_paramUrl, true);
            }

            // 描画領域サイズセット            
            hScrollBar1.Minimum = 0;
            // By here the first dive has already run; the scroll bars start with exactly one
            // screen of range (Maximum is client size minus one, LargeChange the client size), so
            // no scrolling is possible until SetValueOfScrollBar widens them.
            hScrollBar1.Maximum = this.pctScreen.ClientSize.Width - 1;
            hScrollBar1.LargeChange = this.pctScreen.ClientSize.Width;
            hScrollBar1.SmallChange = CanvasMargin;

            vScrollBar1.Minimum = 0;
            vScrollBar1.Maximum = this.pctScreen.ClientSize.Height - 1;
            vScrollBar1.LargeChange = this.pctScreen.ClientSize.Height;
            vScrollBar1.SmallChange = CanvasMargin;

            // 描画用ビットマップ
            _bmp = new Bitmap(this.pctScreen.ClientSize.Width, this.pctScreen.ClientSize.Height);

            // マウスホール関連を受け取る。
            this.MouseWheel += new MouseEventHandler(Screen_MouseWheel);

            // UI初期化
            toolStripStatusMouseGesture.Text = "";
            toolStripStatusMouseGestureShortcutName.Text = "";
            // The zoom menu items and the split button are wired here rather than in the designer;
            // each preset item ends in ChangeCanvasRate, which also keeps their check marks in
            // step.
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
            toolStripSplitButtonCanvasRate.ButtonClick += new EventHandler(toolStripSplitButtonCanvasRate_ButtonClick);
            toolStripMenuItemCanvasRatePlus.Click += new EventHandler(toolStripMenuItemCanvasRatePlus_Click);
            toolStripMenuItemCanvasRateMinus.Click += new EventHandler(toolStripMenuItemCanvasRateMinus_Click);

            // Applies the starting rate of 100 so the split button text, the check marks and the
            // scroll bars all agree with _canvasRate from the start.
            ChangeCanvasRate(_canvasRate);
        }

        /// <summary>
        /// ボタン全部をフックする
        /// </summary>
        /// <param name="graphics">フックしたい対象</param>
        /// <param name="addHandler">trueだとフック、falseだとフックを解除</param>
        private void HookIGraphicsEvents(ISimpleGraphicsBase graphics, bool addHandler)
        {
            // Hooking first removes the same eight handlers, so calling this twice for one box
            // still leaves exactly one subscription of each; removing a handler that was never
            // added does nothing for ordinary events.
            if (addHandler == true)
            {
                // ここまで付けたハンドラを全部外す。
                HookIGraphicsEvents(graphics, false);

                // Every box event the view reacts to: repaint requests, clicks, double clicks
                // (dive), selection changes (status bar), selection (bring to top), moves, drags
                // and delete requests.
                graphics.OnRefresh += new SimpleGraphicsRefreshCanvasEventHandler(graphics_OnRefresh);
                graphics.OnClicked += new SimpleGraphicsClickedEventHandler(graphics_OnClicked);
                graphics.OnDoubleClicked += new SimpleGraphicsDoubleClickedEventHandler(graphics_OnDoubleClicked);
                graphics.OnSelectedChanged += new SimpleGraphicsSelectedChangedEventHandler(graphics_OnSelectedChanged);
                graphics.OnSelected += new SimpleGraphicsSelectedEventHandler(graphics_OnSelected);
                graphics.OnMove += new SimpleGraphicsMoveEventHandler(graphics_OnMove);
                graphics.OnDragAndMoved += new SimpleGraphicsDragAndMovedEventHandler(graphics_OnDragAndMoved);
                graphics.OnDoDelete += new SimpleGraphicsDoDeleteEventHandler(graphics_OnDoDelete);
            }
            else
            {
                // Used by ChangeCurrentNode to detach the current list before re-hooking it, so
                // boxes do not keep calling into this view twice.
                graphics.OnRefresh -= new SimpleGraphicsRefreshCanvasEventHandler(graphics_OnRefresh);
                graphics.OnClicked -= new SimpleGraphicsClickedEventHandler(graphics_OnClicked);
                graphics.OnDoubleClicked -= new SimpleGraphicsDoubleClickedEventHandler(graphics_OnDoubleClicked);
                graphics.OnSelectedChanged -= new SimpleGraphicsSelectedChangedEventHandler(graphics_OnSelectedChanged);
                graphics.OnSelected -= new SimpleGraphicsSelectedEventHandler(graphics_OnSelected);
                graphics.OnMove -= new SimpleGraphicsMoveEventHandler(graphics_OnMove);
                graphics.OnDragAndMoved -= new SimpleGraphicsDragAndMovedEventHandler(graphics_OnDragAndMoved);
                graphics.OnDoDelete -= new SimpleGraphicsDoDeleteEventHandler(graphics_OnDoDelete);
            }
        }

        /// <summary>
        /// ボタン全部をフックする
        /// </summary>
        /// <param name="graphics">フックしたい対象</param>
        private void HookIGraphicsEvents(ISimpleGraphicsBase graphics)
        {
            // Shorthand used where only hooking is wanted; it still unhooks first through the
            // two-argument overload.
            HookIGraphicsEvents(graphics, true);
        }

        /// <summary>
        /// リスト内のIGraphicsすべてをフックする
        /// </summary>
        /// <param name="list"></param>
        /// <param name="addHandler"></param>
        private void HookIGraphicsEvents(SimpleGraphicsBaseList list, bool addHandler)
        {
            // Applies the per-box hook or unhook to each item of the list in turn; an empty list
            // does nothing.
            foreach (ISimpleGraphicsBase graphics in list)
            {
                HookIGraphicsEvents(graphics, addHandler);
            }
        }

        /// <summary>
        /// リスト内のIGraphicsすべてをフックする
        /// </summary>
        /// <param name="list"></param>
        private void HookIGraphicsEvents(SimpleGraphicsBaseList list)
        {
            // Hooks every box of the list, each with the unhook-first guard of the single-box
            // overload.
            HookIGraphicsEvents(list, true);
        }


        /// <summary>
        /// 再描画依頼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void graphics_OnRefresh(object sender, EventArgs e)
        {
            // A box asks for a repaint; invalidating defers the work to pctScreen_Paint, which
            // redraws the whole visible area.
            this.pctScreen.Invalidate();
        }

        /// <summary>
        /// クリックされた
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void graphics_OnClicked(ISimpleGraphicsBase sender, MouseEventArgs e)
        {
            // Only WikipediaBox items carry page info; clicks from any other kind of item are
            // ignored.
            WikipediaBox target = sender as WikipediaBox;
            if (target == null)
            {
                return;
            }

            // Remembered for both buttons, so a later context menu command acts on the box clicked
            // last, not on the current selection.
            _contextItem = target;

            // A right click on a box opens the single-box menu here; a right click on empty canvas
            // is handled in pctScreen_MouseUp with the other menu.
            if (e.Button == MouseButtons.Right)
            {
                // 単独選択用
                contextMenuGraphicsSingle.Show(Control.MousePosition);
            }
        }

        /// <summary>
        /// ダブルクリックされた
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void graphics_OnDoubleClicked(ISimpleGraphicsBase sender, MouseEventArgs e)
        {
            WikipediaBox target = sender as WikipediaBox;
            if (target == null)
            {
                return;
            }

            // A double click dives into the box's page in this window, with history; outer links
            // are refused inside Dive.
            Dive(target);
        }

        /// <summary>
        /// 選択状態遷移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void graphics_OnSelectedChanged(ISimpleGraphicsBase sender, EventArgs e)
        {
            // Any selection change refreshes the "選択(n)" status count.
            ShowStatusSelectedCount();
        }

        /// <summary>
        /// 選択状態にされた
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void graphics_OnSelected(ISimpleGraphicsBase sender, EventArgs e)
        {
            // During rubber-band or bulk selection many boxes get selected at once, and reordering
            // each one to the top would be wasted work.
            if (_mouseRangeSelectionMode)
            {
                return;
            }

            // Moves the freshly selected box to the front of the list, which changes the order in
            // which boxes are painted and hit-tested.
            _graphicsList.SetSelectedTop(sender);
        }

        /// <summary>
        /// 移動中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void graphics_OnMove(ISimpleGraphicsBase sender, EventArgs e)
        {
            // とりあえずちらつかないように放置・・・
        }

        /// <summary>
        /// ドラッグされた
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void graphics_OnDragAndMoved(ISimpleGraphicsBase sender, DragAndMovedEventArgs e)
        {
        }

        /// <summary>
        /// 削除対象になった
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void graphics_OnDoDelete(ISimpleGraphicsBase sender, EventArgs e)
        {
            // The list drops the box and the canvas repaints without it; the box's event handlers
            // are not removed here.
            _graphicsList.Remove(sender);
            this.pctScreen.Invalidate();
        }

        /// <summary>
        /// 設定に変更があったので反映する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _wikipediaSettings_OnLooksChanged(object sender, EventArgs e)
        {
            // Every box gets its own clone of the settings font, so no two boxes share one Font
            // object, and a frame colour chosen by its page type; AlignBoxes then lays them out
            // again.
            foreach (WikipediaBox target in _graphicsList)
            {
                // ページ名
                target.IDFont = (Font)_wikipediaSettings.Font.Clone();

                // フレーム色
                target.InsideFrameColor = _wikipediaSettings.GetPageTypeColor(target.PageInfo.PageType);
            }

            // 再描画
            _graphicsList.AlignBoxes();
        }
        #endregion

        #region スクロール関連

        /// <summary>
        /// 横スクロールバー値が変わった時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            // The scroll values feed the paint transform directly, so any change only needs a
            // repaint.
            this.pctScreen.Invalidate();
        }

        /// <summary>
        /// 縦スクロールバー値が変わった時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            // Same as the horizontal bar: pctScreen_Paint reads vScrollBar1.Value as the vertical
            // offset in screen pixels.
            this.pctScreen.Invalidate();
        }

        /// <summary>
        /// スクロールバー大きさ更新
        /// </summary>
        private void SetValueOfScrollBar()
        {
            // Starts from the current maxima, so the scroll range only ever grows while the
            // content is wider or taller than the screen; it shrinks back only when the content
            // fits or there is none.
            int hsbMax = hScrollBar1.Maximum;
            int vsbMax = vScrollBar1.Maximum;
            // 現在の格納エリアサイズ
            Size storage = _graphicsList.SizeBeDrawnOn;

            // キャンバスに表示されるサイズ
            TwoDimensionCoefficient canvasRate = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100, 100), new SizeF(_canvasRate, _canvasRate));

            // Converts the content size from storage units into screen pixels at the current zoom,
            // the same units the scroll bars use.
            storage.Width = (int)(storage.Width * canvasRate.X);
            storage.Height = (int)(storage.Height * canvasRate.Y);

            // An empty list (both sides zero) resets both bars to exactly one screen of range.
            if (storage.Width == 0
                && storage.Height == 0)
            {
                // 対象オブジェクトなし
                hsbMax = this.pctScreen.ClientSize.Width - 1;
                vsbMax = this.pctScreen.ClientSize.Height - 1;
            }

            if (storage.Width > 0)
            {
                // Example with client width 569 and scaled content 1200: hsbMax becomes at least
                // 1200 − 1 + 10 = 1209, leaving a CanvasMargin of 10 pixels past the right edge.
                if (storage.Width > this.pctScreen.ClientSize.Width)
                {
                    // Only raises the maximum; a larger value set earlier, for example before
                    // zooming out, is kept.
                    if (storage.Width - 1 + CanvasMargin > hsbMax)
                    {
                        hsbMax = storage.Width - 1 + CanvasMargin;
                    }
                }
                else
                {
                    // Content narrower than the screen needs no horizontal scrolling, so the range
                    // is cut back to one screen.
                    hsbMax = this.pctScreen.ClientSize.Width - 1;
                }
            }

            if (storage.Height > 0)
            {
                if (storage.Height > this.pctScreen.ClientSize.Height)
                {
                    if (storage.Height - 1 + CanvasMargin > vsbMax)
                    {
                        vsbMax = storage.Height - 1 + CanvasMargin;
                    }
                }
                else
                {
                    vsbMax = this.pctScreen.ClientSize.Height - 1;
                }
            }

            // The new maxima and page sizes are applied together before the values are clamped
            // below.
            hScrollBar1.Maximum = hsbMax;
            vScrollBar1.Maximum = vsbMax;
            hScrollBar1.LargeChange = this.pctScreen.ClientSize.Width;
            vScrollBar1.LargeChange = this.pctScreen.ClientSize.Height;

            // A WinForms scroll bar can only reach Maximum − LargeChange + 1; with Maximum 1209
            // and LargeChange 569 the highest value is 641, so a larger current value is pulled
            // back to it.
            if (hScrollBar1.Value > 1 + hScrollBar1.Maximum - hScrollBar1.LargeChange)
            {
                hScrollBar1.Value = 1 + hScrollBar1.Maximum - hScrollBar1.LargeChange;
            }
            if (vScrollBar1.Value > 1 + vScrollBar1.Maximum - vScrollBar1.LargeChange)
            {
                vScrollBar1.Value = 1 + vScrollBar1.Maximum - vScrollBar1.LargeChange;
            }
        }

        /// <summary>
        /// マウスホイール動かした時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Screen_MouseWheel(object sender, MouseEventArgs e)
        {
            // A negative GetAsyncKeyState result means the key is down at the moment the wheel
            // event is handled, not when it was queued.
            bool isControlKeyDown = GetAsyncKeyState((int)Keys.ControlKey) < 0;
            bool isShiftKeyDown = GetAsyncKeyState((int)Keys.ShiftKey) < 0;

            // The wheel event arrives at the form, so it only acts when pctScreen is shown and the
            // cursor is over its client area; focus moves to the canvas so its key shortcuts
            // apply.
            if (this.pctScreen.Visible
                && GraphicsUtil.InRectangle(pctScreen.PointToClient(MousePosition), pctScreen.ClientRectangle))
            {
                this.pctScreen.Focus();

                // A wheel notch is 120 units of Delta; partial notches give zero and are ignored.
                // With Ctrl held one notch up changes the zoom by +5 percent, for example 100 to
                // 105.
                if (isControlKeyDown)
                {
                    // ズーム
                    int wheelDelta = e.Delta / 120;
                    if (!wheelDelta.Equals(0))
                    {
                        int actVal = _canvasRate;
                        // Two notches down at 100 percent give 100 + (−2 × 5) = 90;
                        // ChangeCanvasRate clamps the result to 10..500.
                        actVal += (wheelDelta * 5);
                        ChangeCanvasRate(actVal);
                        return;
                    }
                }
                else
                {
                    // スクロール
                    int wheelDelta = e.Delta / 120;

                    // Shift turns the wheel into horizontal scrolling; without it the wheel
                    // scrolls vertically.
                    if (isShiftKeyDown)
                    {
                        // 横スクロール
                        if (!wheelDelta.Equals(0))
                        {
                            // お下品なコードだがまぁこれでよし。
                            int changedValue = hScrollBar1.Value + MouseWheelScrollValue * -wheelDelta;
                            // Each notch moves 60 pixels, and wheeling up (positive Delta) moves
                            // toward the start: value 30 with one notch up gives 30 − 60 = −30,
                            // clamped to 0.
                            if (changedValue < 0)
                            {
                                changedValue = 0;
                            }
                            // Upper clamp is the last reachable scroll bar value, Maximum −
                            // LargeChange + 1; setting Value beyond Maximum would throw.
                            if (changedValue > 1 + hScrollBar1.Maximum - hScrollBar1.LargeChange)
                            {
                                changedValue = 1 + hScrollBar1.Maximum - hScrollBar1.LargeChange;
                            }
                            hScrollBar1.Value = changedValue;
                            return;
                        }
                    }
                    else
                    {
                        // 縦スクロール
                        if (!wheelDelta.Equals(0))
                        {
                            // お下品なコードだがまぁこれでよし。
                            int changedValue = vScrollBar1.Value + MouseWheelScrollValue * -wheelDelta;
                            // Vertical twin of the Shift branch: 60 pixels per notch, clamped to 0
                            // and to the last reachable value.
                            if (changedValue < 0)
                            {
                                changedValue = 0;
                            }
                            if (changedValue > 1 + vScrollBar1.Maximum - vScrollBar1.LargeChange)
                            {
                                changedValue = 1 + vScrollBar1.Maximum - vScrollBar1.LargeChange;
                            }
                            vScrollBar1.Value = changedValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 倍率300%
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCanvasRate_300_Click(object sender, EventArgs e)
        {
            // Each preset menu item passes its fixed percentage to ChangeCanvasRate, which updates
            // the check marks, so CheckOnClick from the designer does not decide which item stays
            // checked.
            ChangeCanvasRate(300);
        }

        /// <summary>
        /// 倍率200%
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCanvasRate_200_Click(object sender, EventArgs e)
        {
            ChangeCanvasRate(200);
        }

        /// <summary>
        /// 倍率150%
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCanvasRate_150_Click(object sender, EventArgs e)
        {
            ChangeCanvasRate(150);
        }

        /// <summary>
        /// 倍率125%
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCanvasRate_125_Click(object sender, EventArgs e)
        {
            ChangeCanvasRate(125);
        }


        /// <summary>
        /// 倍率100%
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCanvasRate_100_Click(object sender, EventArgs e)
        {
            ChangeCanvasRate(100);
        }

        /// <summary>
        /// 倍率85%
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCanvasRate_085_Click(object sender, EventArgs e)
        {
            ChangeCanvasRate(85);
        }

        /// <summary>
        /// 倍率75%
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCanvasRate_075_Click(object sender, EventArgs e)
        {
            ChangeCanvasRate(75);
        }

        /// <summary>
        /// 倍率66%
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCanvasRate_066_Click(object sender, EventArgs e)
        {
            ChangeCanvasRate(66);
        }

        /// <summary>
        /// 倍率50%
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCanvasRate_050_Click(object sender, EventArgs e)
        {
            ChangeCanvasRate(50);
        }

        /// <summary>
        /// 倍率33%
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCanvasRate_033_Click(object sender, EventArgs e)
        {
            ChangeCanvasRate(33);
        }

        /// <summary>
        /// 倍率25%
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCanvasRate_025_Click(object sender, EventArgs e)
        {
            ChangeCanvasRate(25);
        }

        /// <summary>
        /// 倍率16%
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCanvasRate_016_Click(object sender, EventArgs e)
        {
            ChangeCanvasRate(16);
        }

        /// <summary>
        /// 倍率+5%
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCanvasRatePlus_Click(object sender, EventArgs e)
        {
            // Steps the zoom up by 5 percent from the current rate; ChangeCanvasRate caps it at
            // 500.
            int actVal = _canvasRate;
            actVal += 5;
            ChangeCanvasRate(actVal);
        }

        /// <summary>
        /// 倍率-5%
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCanvasRateMinus_Click(object sender, EventArgs e)
        {
            // Steps down by 5 percent; ChangeCanvasRate raises anything below 10 back to 10.
            int actVal = _canvasRate;
            actVal -= 5;
            ChangeCanvasRate(actVal);
        }

        /// <summary>
        /// 倍率ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripSplitButtonCanvasRate_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the button part cycles 100 → 125 → 150, and any other rate, including 150,
            // returns to 100.
            switch (_canvasRate)
            {
                case 100:
                    ChangeCanvasRate(125);
                    break;
                case 125:
                    ChangeCanvasRate(150);
                    break;
                default:
                    ChangeCanvasRate(100);
                    break;
            }
        }

        /// <summary>
        /// 表示倍率を変更する
        /// </summary>
        /// <param name="canvasRate"></param>
        private void ChangeCanvasRate(int canvasRate)
        {
            // The rate is kept between CanvasMargin (10) and 500 percent: 3 becomes 10, 700
            // becomes 500.
            _canvasRate = canvasRate;
            if (_canvasRate < CanvasMargin)
            {
                _canvasRate = CanvasMargin;
            }
            if (_canvasRate > 500)
            {
                _canvasRate = 500;
            }

            // The bars are hidden while their ranges are rewritten and shown again once the new
            // scroll position is set.
            hScrollBar1.Visible = false;
            vScrollBar1.Visible = false;

            // Resets both ranges to one screen; they only grow again through SetValueOfScrollBar,
            // here when a box is selected or on the next paint.
            hScrollBar1.Maximum = this.pctScreen.ClientSize.Width - 1;
            vScrollBar1.Maximum = this.pctScreen.ClientSize.Height - 1;

            // With a selection, the first selected box is kept centred at the new zoom; without
            // one the view stays at the current scroll values.
            SimpleGraphicsBaseList selectedItems = _graphicsList.SelectedItems();
            ISimpleGraphicsBase activeItem = selectedItems.Count > 0 ? selectedItems[0] : null;
            if (activeItem != null)
            {
                SetValueOfScrollBar();
                SetCenterScreen(activeItem);
            }
            this.pctScreen.Invalidate();

            hScrollBar1.Visible = true;
            vScrollBar1.Visible = true;

            // The split button shows the clamped rate, for example "105%", even when no preset
            // matches it.
            toolStripSplitButtonCanvasRate.Text = _canvasRate.ToString() + "%";
            toolStripMenuItemCanvasRate_300.Checked = false;
            toolStripMenuItemCanvasRate_200.Checked = false;
            toolStripMenuItemCanvasRate_150.Checked = false;
            toolStripMenuItemCanvasRate_125.Checked = false;
            toolStripMenuItemCanvasRate_100.Checked = false;
            toolStripMenuItemCanvasRate_085.Checked = false;
            toolStripMenuItemCanvasRate_075.Checked = false;
            toolStripMenuItemCanvasRate_066.Checked = false;
            toolStripMenuItemCanvasRate_050.Checked = false;
            toolStripMenuItemCanvasRate_033.Checked = false;
            toolStripMenuItemCanvasRate_025.Checked = false;
            toolStripMenuItemCanvasRate_016.Checked = false;
            // Exactly one preset is checked when the rate equals its value; rates between presets,
            // such as 105, leave all of them unchecked.
            if (_canvasRate == 300)
            {
                toolStripMenuItemCanvasRate_300.Checked = true;
            }
            if (_canvasRate == 200)
            {
                toolStripMenuItemCanvasRate_200.Checked = true;
            }
            if (_canvasRate == 150)
            {
                toolStripMenuItemCanvasRate_150.Checked = true;
            }
            if (_canvasRate == 125)
            {
                toolStripMenuItemCanvasRate_125.Checked = true;
            }
            if (_canvasRate == 100)
            {
                toolStripMenuItemCanvasRate_100.Checked = true;
            }
            if (_canvasRate == 85)
            {
                toolStripMenuItemCanvasRate_085.Checked = true;
            }
            if (_canvasRate == 75)
            {
                toolStripMenuItemCanvasRate_075.Checked = true;
            }
            if (_canvasRate == 66)
            {
                toolStripMenuItemCanvasRate_066.Checked = true;
            }
            if (_canvasRate == 50)
            {
                toolStripMenuItemCanvasRate_050.Checked = true;
            }
            if (_canvasRate == 33)
            {
                toolStripMenuItemCanvasRate_033.Checked = true;
            }
            if (_canvasRate == 25)
            {
                toolStripMenuItemCanvasRate_025.Checked = true;
            }
            if (_canvasRate == 16)
            {
                toolStripMenuItemCanvasRate_016.Checked = true;
            }
        }
        #endregion

        #region 画面描画関連

        /// <summary>
        /// スクリーンを描画
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pctScreen_Paint(object sender, PaintEventArgs e)
        {
            // Paint time in seconds goes to a hidden debug label, as do the mouse handler timings.
            Stopwatch timer = new Stopwatch();
            timer.Start();
            PictureBox pcb = (PictureBox)sender;
            // Cursor position in storage units, needed only by the drag-move branch below; with
            // false, the cursor is converted even when it is outside the canvas.
            Point cursorPos = GetPointOnCanvas(pcb, false);

            // 矩形選択中は専用描画
            if (_mouseRangeSelectionMode)
            {
                // Rubber-band drawing reuses the last full frame in _bmp and puts the band overlay
                // on top, without repainting any box.
                e.Graphics.ResetTransform();
                this.SetQualityMode(e.Graphics);
                e.Graphics.DrawImage(_bmp, 0, 0);
                e.Graphics.DrawImage(_mouseRangeSelectionBmp, 0, 0);
                return;
            }
            // ドラッグ移動中は専用描画
            if (_dragMovingGraphicsStartPoint != Point.Empty)
            {
                // 表示倍率を考慮した格納エリアの倍率を調べる。
                TwoDimensionCoefficient storageRate = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100, 100), new SizeF(_canvasRate, _canvasRate));

                // Keeps the grab offset: the dragged image's top left sits where the box started
                // plus how far the cursor moved since the drag began, still in storage units.
                int x = cursorPos.X - (_dragMovingGraphicsStartPoint.X - _dragMovingGraphicsRect.X);
                int y = cursorPos.Y - (_dragMovingGraphicsStartPoint.Y - _dragMovingGraphicsRect.Y);
                // Converts to screen pixels with the same scale-then-scroll rule as the normal
                // paint transform.
                x = (int)(x * storageRate.X) - hScrollBar1.Value;
                y = (int)(y * storageRate.Y) - vScrollBar1.Value;

                e.Graphics.ResetTransform();
                this.SetQualityMode(e.Graphics);
                e.Graphics.DrawImage(_bmp, 0, 0);
                e.Graphics.DrawImage(_dragMovingGraphicsBmp, x, y);
                using (Pen pen = new Pen(Color.Black))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    e.Graphics.DrawRectangle(pen, new Rectangle(new Point(x, y), _dragMovingGraphicsBmp.Size));
                }
                return;
            }

            // 以降通常描画処理
            // 描画カウンタ更新
            try
            {
                // Counts normal paints in a hidden label; a failure to parse or set it is
                // swallowed so painting continues.
                int paintCount = int.Parse(lblPaintCount.Text) + 1;
                lblPaintCount.Text = paintCount.ToString();
            }
            catch (Exception)
            {
                // しゃーなしの飽和！
            }

            // The back buffer is rebuilt on every normal paint, so it always matches the current
            // client size after a resize.
            if (_bmp != null)
            {
                _bmp.Dispose();
            }
            _bmp = new Bitmap(pcb.ClientSize.Width, pcb.ClientSize.Height);

            using (Graphics gdc = Graphics.FromImage(_bmp))
            {
                gdc.ResetTransform();
                // With Append order the scale applies first and the scroll shift after it, so a
                // storage point p appears at p × rate/100 − scroll, with scroll in screen pixels.
                gdc.ScaleTransform(_canvasRate / 100f, _canvasRate / 100f, System.Drawing.Drawing2D.MatrixOrder.Append);
                // Example at 200 percent with scroll 100: a box at storage x 75 is drawn at 75 × 2
                // − 100 = 50.
                gdc.TranslateTransform(-hScrollBar1.Value, -vScrollBar1.Value, System.Drawing.Drawing2D.MatrixOrder.Append);

                this.SetQualityMode(gdc);

                // 表示倍率を考慮した格納エリアの倍率を調べる。
                TwoDimensionCoefficient storageRate = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100, 100), new SizeF(_canvasRate, _canvasRate));
                // The visible area back in storage units: at 200 percent with scroll 100 and a
                // 569-pixel canvas it starts at 50 and is 284 units wide.
                Rectangle visibleRect = new Rectangle();
                visibleRect.Location = new Point((int)(hScrollBar1.Value / storageRate.X), (int)(vScrollBar1.Value / storageRate.Y));
                visibleRect.Width = (int)(pcb.ClientSize.Width / storageRate.X);
                visibleRect.Height = (int)(pcb.ClientSize.Height / storageRate.Y);

                // Lowest priority first, so higher-priority boxes are drawn later and end up on
                // top; hit-testing in pctScreen_MouseDown walks the opposite order.
                foreach (KeyValuePair<int, SimpleGraphicsBaseList> pair in _graphicsList.SortedByLowPriority())
                {
                    foreach (ISimpleGraphicsBase target in pair.Value)
                    {
                        // 表示範囲内にいたら描画する
                        if (GraphicsUtil.IsTouchedRectangle(target.BoundsBeDrawnOn, visibleRect))
                        {
                            // Boxes fully outside the visible area are skipped; touching the edge
                            // is enough to be drawn.
                            target.BeDrawnOn(gdc);
                        }
                    }
                }

                // チラツキ防止のためバッファにまず描画して後で転送する
                // 選択中一括補助
                SimpleGraphicsBaseList selectedItems = _graphicsList.SelectedItems();
                // A dotted rectangle around the whole selection appears only when two or more
                // boxes are selected.
                if (selectedItems.Count > 1)
                {
                    using (Pen pen = new Pen(Color.Black))
                    {
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        gdc.DrawRectangle(pen, selectedItems.RectangleBeDrawnOn);
                    }
                }

                // 描画内容を転送する
                this.SetQualityMode(e.Graphics);
                e.Graphics.DrawImage(_bmp, 0, 0);
                // The buffer starts transparent, so the PictureBox background shows through
                // wherever no box is drawn; it follows the settings' background colour.
                this.pctScreen.BackColor = _wikipediaSettings.BackColor;
            }

            // scrollBarのlargeChangeを考慮しよう。
            SetValueOfScrollBar();

            timer.Stop();
            {
                // Elapsed ticks divided by Stopwatch.Frequency gives seconds.
                double time = (double)timer.ElapsedTicks / (double)Stopwatch.Frequency;
                lblTimePaint.Text = time.ToString();
            }
        }

        /// <summary>
        /// マウスボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pctScreen_MouseDown(object sender, MouseEventArgs e)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            // Activating the form and focusing the canvas lets WikipediaDiverView_KeyDown see
            // pctScreen as the active control.
            this.Activate();
            this.pctScreen.Focus();

            // Any earlier drag, text drag or gesture display is reset on every press.
            _dragMovingGraphicsStartPoint = Point.Empty;
            _dragMovingGraphicsList = null;

            if (_dragMovingGraphicsBmp != null)
            {
                _dragMovingGraphicsBmp.Dispose();
            }
            _ddeDragStartPoint = Point.Empty;
            toolStripStatusMouseGesture.Text = "";
            toolStripStatusMouseGestureShortcutName.Text = "";

            PictureBox pcb = (PictureBox)sender;
            // The press position in storage units, used for all hit tests and passed on to the
            // boxes in changedE.
            Point pos = GetPointOnCanvas(pcb, e.Location);
            MouseEventArgs changedE = new MouseEventArgs(e.Button, e.Clicks, pos.X, pos.Y, e.Delta);
            // Removes any child controls placed on the canvas.
            pcb.Controls.Clear();

            // The box under the cursor, or null on empty canvas.
            ISimpleGraphicsBase active = _graphicsList.FindItem(pos);

            // 押して欲しかったオブジェクトなし
            if (e.Button == MouseButtons.Right && active == null)
            {
                // てか右クリックならコンテキスト出すなよな
                return;
            }

            // キャンバスドラッグ開始？
            if (active == null && GetAsyncKeyState((int)Keys.ControlKey) < 0)
            {
                // Ctrl held on empty canvas starts panning; the start point is kept in control
                // pixels because pctScreen_MouseMove adds pixel deltas straight to the scroll
                // values.
                _mainCanvasDragged = true;
                // ドラッグ開始点を持っておく
                _mainCanvasDragStartPoint = new Point(e.X, e.Y);
                pcb.Cursor = Cursors.Hand;
                return;
            }

            // "No item" also covers a press on an unselected box while several are selected
            // without Ctrl, so that click starts a fresh single selection instead of a group drag.
            bool noItemSelected = (active == null);
            bool isControlKeyDown = GetAsyncKeyState((int)Keys.ControlKey) < 0;
            bool includeMultiSelected = _graphicsList.SelectedItems().Count > 1;

            // Example: three boxes selected, a plain click on a fourth box sets noItemSelected and
            // the press goes to the single-selection path below.
            if (includeMultiSelected && !isControlKeyDown)
            {
                if (!noItemSelected && !active.Selected)
                {
                    noItemSelected = true;
                }
            }

            // Single-selection path: empty canvas, or a plain click when at most one box is
            // selected. Otherwise Ctrl toggles the box or a plain press drags the group.
            if (noItemSelected || (!isControlKeyDown && !includeMultiSelected))
            {
                // 囲い込み選択開始
                if (active == null && e.Button == MouseButtons.Left)
                {
                    // Only a left press on empty canvas starts a rubber band; pctScreen_MouseMove
                    // draws it and pctScreen_MouseUp selects what it encloses.
                    _mouseRangeSelectionMode = true;
                    _mouseRangeSelectionStartPoint = pos;
                    _mouseRangeSelectionCanvasPoint = new Point(e.X, e.Y);
                    Size clientSize = pcb.ClientSize;
                    _mouseRangeSelectionBmp = new Bitmap(clientSize.Width, clientSize.Height);
                    _mouseRangeSelectionRect = new Rectangle();

                    // Marks the new bitmap's fill colour, read from its corner pixel, as
                    // transparent, so only the lines drawn on it cover the last frame.
                    _mouseRangeSelectionBmp.MakeTransparent(_mouseRangeSelectionBmp.GetPixel(0, 0));
                }

                ISimpleGraphicsBase selectedTarget = null;
                // Cleared before the boxes see the press, so a node change triggered by one of
                // them is noticed right after its OnMouseDown returns.
                _isRequiredTransition = false;
                // リストを走査する。

                foreach (KeyValuePair<int, SimpleGraphicsBaseList> pair in _graphicsList.SortedByHighPriority())
                {
                    // Boxes get the press from highest priority down until one becomes selected;
                    // every box after it is deselected, leaving at most one selected.
                    foreach (ISimpleGraphicsBase target in pair.Value)
                    {
                        if (selectedTarget == null)
                        {
                            target.OnMouseDown(changedE);
                            // A box reacting to the press can lead to ChangeCurrentNode; the loop
                            // then stops instead of walking on.
                            if (_isRequiredTransition)
                            {
                                return;
                            }

                            if (target.Selected)
                            {
                                selectedTarget = target;
                            }
                        }
                        else
                        {
                            // Boxes behind the one that took the press lose their selection.
                            target.Selected = false;
                        }
                    }
                }
            }
            else
            {
                // Group path: only the left button does anything; a right press on a box still
                // reaches the text-drag check below.
                if (e.Button == MouseButtons.Left)
                {
                    if (isControlKeyDown)
                    {
                        ISimpleGraphicsBase target = _graphicsList.FindItem(pos);
                        if (target != null)
                        {
                            // Ctrl-click toggles the box under the cursor in or out of the
                            // selection.
                            target.Selected = !target.Selected;
                        }
                    }
                    else if (includeMultiSelected)
                    {
                        if (active != null)
                        {
                            // The pressed box becomes the top selected item before the whole
                            // selection starts dragging from the storage position.
                            _graphicsList.SetSelectedTop(active);
                        }

                        // Dragging starts for every selected box from the same storage point.
                        _graphicsList.SelectedItems().StartDragging(pos);
                    }
                }
            }

            // 文字列ドラッグ&ドロップの開始点を記録する
            if (e.Button == MouseButtons.Left
                && e.Clicks == 1
                && GetAsyncKeyState((int)Keys.ControlKey) == 0x00)
            {
                // A plain single left click with something selected arms a text drag-and-drop; the
                // first move outside the drag threshold in pctScreen_MouseMove starts it.
                SimpleGraphicsBaseList selected = _graphicsList.SelectedItems();
                if (selected.Count == 0)
                {
                    return;
                }

                {
                    // 1回クリックした時はpicCanvasのMouseMoveより先にこっちを通るため
                    // ドラッグ開始点を持っておく。
                    _ddeDragStartPoint = new Point(e.X, e.Y);
                }
            }

            // Mouse-down time in seconds for the hidden debug label.
            timer.Stop();
            {
                double time = (double)timer.ElapsedTicks / (double)Stopwatch.Frequency;
                lblTimeMouseDown.Text = time.ToString();
            }
        }

        /// <summary>
        /// マウスが移動した時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pctScreen_MouseMove(object sender, MouseEventArgs e)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            PictureBox pcb = (PictureBox)sender;
            // Storage position of the move, passed on to the boxes below.
            Point pos = GetPointOnCanvas(pcb, e.Location);

            // ドラッグ&移動中はクリックじゃねぇよ
            if (_dragMovingGraphicsStartPoint != Point.Empty)
            {
                // While a box image is being dragged, moves only repaint; pctScreen_Paint places
                // the image at the cursor.
                this.pctScreen.Invalidate();
                return;
            }

            // 文字列によるドラッグ＆ドロップ対応
            if (_ddeDragStartPoint != Point.Empty)
            {
                // The system drag size defines a dead zone around the press so small jitters do
                // not start a drag-and-drop.
                var dragSize = SystemInformation.DragSize;

                // Centred on the press point: with a 4×4 drag size and a press at (100,100) the
                // zone covers x and y from 98 to 101.
                Rectangle dragRect = new Rectangle(_ddeDragStartPoint.X - (dragSize.Width / 2),
                                                   _ddeDragStartPoint.Y - (dragSize.Height /2),
                                                   dragSize.Width,
                                                   dragSize.Height);

                // Still inside the zone: nothing happens yet and the text drag stays armed.
                if (dragRect.Contains(e.X, e.Y))
                {
                    return;
                }

                // Any item drag begun on mouse down is ended before the data is handed to
                // drag-and-drop.
                SimpleGraphicsBaseList selectedList = _graphicsList.SelectedItems();
                selectedList.EndDragging();
                this.pctScreen.Refresh();
                WikipediaDragAndDropList ddeList = new WikipediaDragAndDropList();

                foreach (SimpleGraphicsRectangle target in selectedList)
                {
                    WikipediaBox wikiBox = target as WikipediaBox;
                    if (wikiBox != null)
                    {
                        // Each selected WikipediaBox contributes its ID, its page type as text and
                        // its URL; other kinds of selected item add nothing.
                        ddeList.Add(new WikipediaDragAndDrop(wikiBox.ID, wikiBox.PageInfo.PageType.ToString(), wikiBox.PageInfo.Url));
                    }
                }
                // Cleared before the drag: Mono delivers mouse moves during DoDragDrop, and a move
                // seen with the start point still set would start a second drag over the first.
                _ddeDragStartPoint = Point.Empty;
                // DoDragDrop runs until the drop completes or is cancelled; nothing starts when no
                // selected item was a WikipediaBox.
                if (ddeList.Count > 0)
                {
                    DoDragDrop(ddeList, DragDropEffects.Link);
                }
                return;
            }

            if (_mouseRangeSelectionMode)
            {
                // The band runs from the press point to the cursor in control pixels; GetRectangle
                // is given the two corners in either order.
                Rectangle selectRange = GraphicsUtil.GetRectangle(_mouseRangeSelectionCanvasPoint, new Point(e.X, e.Y));
                using (Graphics gdc = Graphics.FromImage(_mouseRangeSelectionBmp))
                {
                    this.SetQualityMode(gdc);
                    gdc.Clear(Color.Transparent);
                    // The previous rectangle is redrawn in the canvas colour before the new one is
                    // drawn in black.
                    using (Pen oldRectPen = new Pen(pcb.BackColor))
                    using (Pen newRectPen = new Pen(Color.Black))
                    {
                        gdc.DrawRectangle(oldRectPen, _mouseRangeSelectionRect);
                        gdc.DrawRectangle(newRectPen, selectRange);
                    }
                    _mouseRangeSelectionRect = selectRange;
                    // Refresh paints synchronously, so the band follows the cursor without waiting
                    // for the message queue.
                    pcb.Refresh();
                }
                return;
            }

            // キャンバスドラッグ中はスクロールのみ
            if (_mainCanvasDragged)
            {
                // Movement since the last event in control pixels; the start point then advances
                // by the same amount, so the next event measures only new movement.
                Point changed = new Point(e.X, e.Y);
                changed.Offset(-_mainCanvasDragStartPoint.X, -_mainCanvasDragStartPoint.Y);
                _mainCanvasDragStartPoint.Offset(changed.X, changed.Y);

                int tmpX = 0;
                // Dragging right by 20 pixels raises the scroll value by 20, clamped between 0 and
                // the last reachable value.
                tmpX = hScrollBar1.Value + changed.X;
                if (tmpX < 0)
                {
                    tmpX = 0;
                }
                else if (tmpX > 1 + hScrollBar1.Maximum - hScrollBar1.LargeChange)
                {
                    tmpX = 1 + hScrollBar1.Maximum - hScrollBar1.LargeChange;
                }

                int tmpY = 0;
                tmpY = vScrollBar1.Value + changed.Y;
                if (tmpY < 0)
                {
                    tmpY = 0;
                }
                else if (tmpY > 1 + vScrollBar1.Maximum - vScrollBar1.LargeChange)
                {
                    tmpY = 1 + vScrollBar1.Maximum - vScrollBar1.LargeChange;
                }

                hScrollBar1.Value = tmpX;
                vScrollBar1.Value = tmpY;
                return;
            }

            // The normal case: no drag or selection mode active, so the cursor reverts and every
            // box receives the move.
            pcb.Cursor = Cursors.Default;

            #region 対象へのマウス入力処理
            {
                MouseEventArgs changedE = new MouseEventArgs(e.Button, e.Clicks, pos.X, pos.Y, e.Delta);
                // Every box gets the move in storage units, lowest priority first, so each can
                // track hover or its own drag.
                foreach (KeyValuePair<int, SimpleGraphicsBaseList> pair in _graphicsList.SortedByLowPriority())
                {
                    foreach (ISimpleGraphicsBase target in pair.Value)
                    {
                        target.OnMouseMove(changedE);
                    }
                }
            }
            #endregion

            timer.Stop();
            {
                double time = (double)timer.ElapsedTicks / (double)Stopwatch.Frequency;
                lblTimeMouseMove.Text = time.ToString();
            }
        }

        /// <summary>
        /// マウスのボタンが離された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pctScreen_MouseUp(object sender, MouseEventArgs e)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();
            PictureBox pcb = (PictureBox)sender;
            Point pos = GetPointOnCanvas(pcb, e.Location);
            MouseEventArgs changedE = new MouseEventArgs(e.Button, e.Clicks, pos.X, pos.Y, e.Delta);

            // Releasing always disarms a pending text drag, so a later move cannot start one.
            _ddeDragStartPoint = Point.Empty;

            // Ending a rubber band: the overlay is thrown away and boxes inside the band are
            // selected; boxes do not receive this release.
            if (_mouseRangeSelectionMode)
            {
                _mouseRangeSelectionRect = new Rectangle();
                if (_mouseRangeSelectionBmp != null)
                {
                    _mouseRangeSelectionBmp.Dispose();
                }
                // Unlike drawing, the test uses storage units from the stored start point to the
                // release point, so it matches box positions at any zoom.
                Rectangle selectRange = GraphicsUtil.GetRectangle(_mouseRangeSelectionStartPoint, pos);
                // Bands no more than 2 units wide or tall select nothing, so a plain click on
                // empty canvas selects no box.
                if (selectRange.Width > 2 && selectRange.Height > 2)
                {
                    foreach (ISimpleGraphicsBase target in _graphicsList)
                    {
                        // Boxes are only added to the selection here; none are deselected by the
                        // band.
                        if (target.IsVisible(selectRange))
                        {
                            target.Selected = true;
                        }
                    }
                }
                // Clearing the mode before the refresh makes pctScreen_Paint draw a full frame
                // again.
                _mouseRangeSelectionMode = false;
                ISimpleGraphicsBase prv = _graphicsList.SelectedTop;
                pctScreen.Refresh();
                return;
            }

            #region 影響するのでこれより前に来ては困る

            //影響するので影響を受けてはならぬものと隔絶する
            {
                // Ending a pan only restores the cursor; returning here keeps the release away
                // from the boxes.
                if (_mainCanvasDragged)
                {
                    _mainCanvasDragged = false;
                    pcb.Cursor = Cursors.Default;
                    return;
                }
            }

            // ドラッグ&移動中だったら移動を完了する
            if (_dragMovingGraphicsStartPoint != Point.Empty)
            {
                #region 対象へのマウス入力処理
                {
                    // A final move at the release point goes to the dragged boxes so they end
                    // where the button was released.
                    MouseEventArgs moveEvent = new MouseEventArgs(e.Button, e.Clicks, pos.X, pos.Y, e.Delta);
                    foreach (KeyValuePair<int, SimpleGraphicsBaseList> pair in _dragMovingGraphicsList.SortedByLowPriority())
                    {
                        foreach (ISimpleGraphicsBase target in pair.Value)
                        {
                            target.OnMouseMove(moveEvent);
                        }
                    }
                }
                #endregion

                // Clearing the start point switches pctScreen_Paint back to normal drawing.
                _dragMovingGraphicsStartPoint = Point.Empty;
                if (_dragMovingGraphicsBmp != null)
                {
                    _dragMovingGraphicsBmp.Dispose();
                }
                _dragMovingGraphicsList = null;
            }
            #endregion

            #region 対象へのマウス入力処理
            // Every box gets the release, highest priority first, in storage units.
            foreach (KeyValuePair<int, SimpleGraphicsBaseList> pair in _graphicsList.SortedByHighPriority())
            {
                foreach (ISimpleGraphicsBase target in pair.Value)
                {
                    target.OnMouseUp(changedE);
                }
            }
            #endregion

            // 右ボタンクリックなら右クリックメニューを出す
            if (e.Button == MouseButtons.Right)
            {
                // A right release on empty canvas opens the canvas menu (filter, zoom, settings,
                // select all); a right click on a box was handled in graphics_OnClicked.
                ISimpleGraphicsBase active = _graphicsList.FindItem(pos);
                if (active == null)
                {
                    contextMenuWikipediaDiver.Show(Cursor.Position);
                }
            }

            timer.Stop();
            {
                double time = (double)timer.ElapsedTicks / (double)Stopwatch.Frequency;
                lblTimeMouseUp.Text = time.ToString();
            }
        }
        #endregion

        #region Wikipediaダイブ関係

        /// <summary>
        /// ダイブ開始
        /// </summary>
        private void Dive(WikipediaBox box)
        {
            // Null covers callers that pass "as WikipediaBox" on an item of another kind.
            if (box == null)
            {
                return;
            }

            WikipediaPageInfo pageInfo = box.PageInfo;

            // 外部リンクは除く。
            if (pageInfo.PageType == WikipediaPage.WikiPageType.OuterLink)
            {
                MessageBox.Show("外部リンクへはダイブできません");
                return;
            }
            // Dives with history; on failure UrlDive closes the form.
            UrlDive(pageInfo.Url, true);
        }

        /// <summary>
        /// ブラウザでオープン
        /// </summary>
        /// <param name="box"></param>
        private void OpenUrl(WikipediaBox box)
        {
            if (box == null)
            {
                return;
            }

            // Boxes without a URL are silently skipped.
            if (string.IsNullOrEmpty(box.PageInfo.Url))
            {
                return;
            }
            // Hands the page URL to Process.Start, which opens it outside this application.
            System.Diagnostics.Process.Start(box.PageInfo.Url);
        }

        /// <summary>
        /// キーワードダイブ
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="addHistory"></param>
        private void KeywordDive(string keyword, bool addHistory)
        {
            // The keyword is appended to the Japanese Wikipedia article path as is, for example
            // "Category:" plus a name for a category page.
            string url = "http://ja.wikipedia.org/wiki/" + keyword;
            UrlDive(url, addHistory);
        }

        /// <summary>
        /// URlダイブ
        /// </summary>
        /// <param name="url"></param>
        /// <param name="addHistory"></param>
        public bool UrlDive(string url, bool addHistory)
        {
            // The wait cursor stays until the finally block, whether the dive succeeds or fails.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                using (WikipediaPageDownloader downloader = new WikipediaPageDownloader())
                {
                    // ページ情報
                    string content = downloader.GetPageContents(url);
                    // The page is parsed from the downloaded content; the URL is kept for history,
                    // the title link and the status bar.
                    _wikipediaPege = new WikipediaPage(content, url);

                    _graphicsList.LoadFromWikiPageInfo(_wikipediaPege);
                    // The same list object is loaded and then passed as the new node, so
                    // ChangeCurrentNode unhooks and re-hooks its boxes and refreshes the UI.
                    ChangeCurrentNode(_graphicsList, addHistory);
                }

                return true;
            }
            catch (Exception e)
            {
                // Any failure (download, parse or load) shows the message and then closes this
                // form.
                MessageBox.Show("Wikiページの取得に失敗しました。フォームは閉じられます。\r\n\r\n" + e.Message);

                try
                {
                    // HaveError tells callers the form has already closed itself; errors while
                    // closing are swallowed and false is still returned.
                    _haveError = true;
                    this.Close();
                }
                catch (Exception)
                {
                }
                return false;
            }
            finally
            {
                // Runs on success and failure alike, after the return value is decided.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 作業対象変更
        /// </summary>
        private void ChangeCurrentNode(WikipediaBoxList node, bool addHistory)
        {
            if (node == null)
            {
                return;
            }

            // Unhooks the current boxes first so each handler stays subscribed once, even when
            // node is the same list as _graphicsList.
            if (_graphicsList != null && _graphicsList.Count > 0)
            {
                HookIGraphicsEvents(_graphicsList, false);
            }

            // 作業対象変更
            _isRequiredTransition = true;
            // From here on every handler works on the new node; _isRequiredTransition was set just
            // before, so a running mouse-down loop stops.
            _graphicsList = node;

            // An empty node is not hooked; it has no boxes to raise events.
            if (_graphicsList != null && _graphicsList.Count > 0)
            {
                HookIGraphicsEvents(_graphicsList, true);
            }

            // ダイブ履歴追加？
            if (addHistory)
            {
                // ダイブ履歴に追加する
                _wikipediaDiveHistory.AddPageInfo(_wikipediaPege.Info);
            }
            // History navigation (back and forward buttons) calls UrlDive with addHistory false,
            // so only new dives append to the history; the buttons mirror what is still possible.
            btnHistoryBack.Enabled = _wikipediaDiveHistory.CanBack;
            btnHistoryForward.Enabled = _wikipediaDiveHistory.CanForward;

            ShowStatusSelectedCount();
            ShowStatusFilteredCount();

            // The title bar shows the page type in brackets and is coloured by the settings colour
            // for that type.
            if (_wikipediaPege.PageType == WikipediaPage.WikiPageType.Category)
            {
                lblTitle.Text = "[カテゴリ] " + _wikipediaPege.Title;
            }
            else
            {
                lblTitle.Text = "[ページ] " + _wikipediaPege.Title;
            }
            lblTitle.BackColor = _wikipediaSettings.GetPageTypeColor(_wikipediaPege.PageType);
            // The count is the number of referenced URLs on the page, which can differ from the
            // number of boxes after filtering.
            lblItemCount.Text = _wikipediaPege.RefUrlList.Count + " 件";

            // 再描画
            RefreshTitle(lblTitle.Text);
            // Scroll ranges are reset to one screen for the new page; the paint that follows grows
            // them again through SetValueOfScrollBar.
            hScrollBar1.Maximum = this.pctScreen.ClientSize.Width - 1;
            vScrollBar1.Maximum = this.pctScreen.ClientSize.Height - 1;
            this.pctScreen.Invalidate();
        }

        /// <summary>
        /// キャンパス上での座標を計算
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="getCenterPositionWhenOutSide"></param>
        /// <returns></returns>
        private Point GetPointOnCanvas(Control canvas, bool getCenterPositionWhenOutSide)
        {
            // Reads the live cursor position rather than an event's, so it reflects where the
            // mouse is at the time of the call.
            Point pos = MousePosition;
            Point client = canvas.PointToClient(pos);
            Rectangle clientRect = canvas.ClientRectangle;
            bool isInClient = clientRect.Contains(client);
            int x = 0;
            int y = 0;

            // Inside the canvas, or when centring is not asked for, the cursor is converted;
            // otherwise the canvas centre is used.
            if (isInClient || !getCenterPositionWhenOutSide)
            {
                // Inverts the paint transform: storage = (screen + scroll) × 100/rate. At 200
                // percent with scroll 100, screen x 50 gives storage 75.
                client.X += this.hScrollBar1.Value;
                client.Y += this.vScrollBar1.Value;

                // 表示倍率を考慮した格納エリアの倍率を調べる。
                TwoDimensionCoefficient storageRate = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(_canvasRate, _canvasRate), new SizeF(100, 100));

                x = (int)(client.X * storageRate.X);
                y = (int)(client.Y * storageRate.Y);
            }
            else
            {
                // Outside the canvas with centring asked for, the client centre is converted in
                // the same way.
                client.X = canvas.ClientSize.Width / 2;
                client.Y = canvas.ClientSize.Height / 2;
                client.X += this.hScrollBar1.Value;
                client.Y += this.vScrollBar1.Value;

                // 表示倍率を考慮した格納エリアの倍率を調べる。
                TwoDimensionCoefficient storageRate = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(_canvasRate, _canvasRate), new SizeF(100, 100));

                x = (int)(client.X * storageRate.X);
                y = (int)(client.Y * storageRate.Y);
            }
            return new Point(x, y);
        }

        /// <summary>
        /// キャンパス上での座標を計算
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        private Point GetPointOnCanvas(Control canvas, Point pos)
        {
            int x = 0;
            int y = 0;

            // The event-position overload uses the same inversion as the cursor version but takes
            // the position in control pixels from the caller.
            pos.X += this.hScrollBar1.Value;
            pos.Y += this.vScrollBar1.Value;

            // 表示倍率を考慮した格納エリアの倍率を調べる。
            TwoDimensionCoefficient storageRate = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(_canvasRate, _canvasRate), new SizeF(100, 100));

            x = (int)(pos.X * storageRate.X);
            y = (int)(pos.Y * storageRate.Y);
            return new Point(x, y);
        }

        /// <summary>
        /// 対象物を画面中央に持ってくる
        /// </summary>
        /// <param name="target"></param>
        private void SetCenterScreen(ISimpleGraphicsBase target)
        {
            // Boxes not in the current list are ignored.
            if (!_graphicsList.Contains(target))
            {
                return;
            }

            // The centre of the box's storage bounds is the point brought to the middle of the
            // screen.
            Point pt = GraphicsUtil.GetCenterOfGravityRectangle(target.Bounds);
            SetCenterScreen(pt);
        }

        /// <summary>
        /// 指定した座標を画面中央に持ってくる
        /// </summary>
        /// <param name="pt"></param>
        private void SetCenterScreen(Point pt)
        {
            TwoDimensionCoefficient storageRate = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100, 100), new SizeF(_canvasRate, _canvasRate));

            // Scaled into screen pixels minus half the client size: at 100 percent, a centre at x
            // 600 in a 569-pixel canvas gives 600 − 284 = 316.
            int x = (int)(pt.X * storageRate.X) - (pctScreen.ClientSize.Width / 2);
            int y = (int)(pt.Y * storageRate.Y) - (pctScreen.ClientSize.Height / 2);
            if (x < 0)
            {
                x = 0;
            }
            if (y < 0)
            {
                y = 0;
            }
            // Clamped to the last reachable value so the scroll bar never gets an out-of-range
            // Value.
            if (x > 1 + hScrollBar1.Maximum - hScrollBar1.LargeChange)
            {
                x = 1 + hScrollBar1.Maximum - hScrollBar1.LargeChange;
            }
            if (y > 1 + vScrollBar1.Maximum - vScrollBar1.LargeChange)
            {
                y = 1 + vScrollBar1.Maximum - vScrollBar1.LargeChange;
            }
            hScrollBar1.Value = x;
            vScrollBar1.Value = y;
        }

        /// <summary>
        /// 高画質描画
        /// </summary>
        /// <param name="g"></param>
        private void SetQualityMode(Graphics g)
        {
            GraphicsUtil.SetQualityModeHigh(g);
        }

        #endregion

        /// <summary>
        /// 表題を再描画
        /// </summary>
        public void RefreshTitle(string title)
        {
            // 同一アプリが起動している時にウィンドウの判別を可能とする
            this.Text = title;
        }

        /// <summary>
        /// 選択アイテム数表示
        /// </summary>
        private void ShowStatusSelectedCount()
        {
            // Empty when nothing is selected, otherwise "選択(n)".
            toolStripStatusSelectedItemCount.Text = "";
            var selectedItems = _graphicsList.SelectedItems();
            if (selectedItems.Count > 0)
            {
                toolStripStatusSelectedItemCount.Text = "選択(" + selectedItems.Count + ")";
            }
        }

        /// <summary>
        /// フィルタによる非表示アイテム数表示
        /// </summary>
        private void ShowStatusFilteredCount()
        {
            // Shows how many boxes pass the filter, and only when that differs from the total,
            // that is when some boxes are hidden.
            toolStripStatusFilteredItemCount.Text = "";
            var notFilteredItems = _graphicsList.NotFilteredItems();
            if (!notFilteredItems.Count.Equals(_graphicsList.Count))
            {
                toolStripStatusFilteredItemCount.Text = "フィルタ(" + notFilteredItems.Count + ")";
            }
        }

        /// <summary>
        /// 画面サイズリサイズ完了時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GraphicsNormalView_ResizeEnd(object sender, EventArgs e)
        {
            // Repaints the whole form once the user finishes resizing; the canvas paint rebuilds
            // its buffer at the new size.
            this.Refresh();
        }

        /// <summary>
        /// ブラウザで開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemOpenUrl_Click(object sender, EventArgs e)
        {
            // Nothing happens if no box has been clicked yet.
            if (_contextItem == null)
            {
                return;
            }
            OpenUrl(_contextItem);
        }

        /// <summary>
        /// ダイブメニュークリック時（新ウィンドウで開く）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemDiveNewWindow_Click(object sender, EventArgs e)
        {
            if (_contextItem == null)
            {
                return;
            }
            // Outer links are refused here as in Dive, before any new window is created.
            WikipediaPageInfo pageInfo = _contextItem.PageInfo;

            // 外部リンクは除く。
            if (pageInfo.PageType == WikipediaPage.WikiPageType.OuterLink)
            {
                MessageBox.Show("外部リンクへはダイブできません");
                return;
            }
            // The new window shares this window's settings and starts from the box's URL; it joins
            // the same MDI parent if this one has one.
            var view = new WikipediaDiverView(_wikipediaSettings, pageInfo.Url);
            view.MdiParent = this.MdiParent;
            view.Show();
        }

        /// <summary>
        /// ダイブメニュークリック時（リンク先へ移動）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemDive_Click(object sender, EventArgs e)
        {
            if (_contextItem == null)
            {
                return;
            }
            Dive(_contextItem);
        }

        /// <summary>
        /// コピーメニュークリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
        {
            if (_contextItem == null)
            {
                return;
            }
            // Copies three lines: the box ID, its page type name and its URL, each ending in CRLF.
            string text = _contextItem.ID + "\r\n"
                        + _contextItem.PageInfo.PageType.ToString() + "\r\n"
                        + _contextItem.PageInfo.Url + "\r\n";
            Clipboard.SetText(text);
        }

        /// <summary>
        /// 倍率コンボボックスが選ばれた時
        /// </summary>
        private void toolStripMenuItemCmbZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo holds only numeric strings (200 down to 10), so the selected item parses
            // as a percentage.
            int canvasRate = int.Parse(this.toolStripMenuItemCmbZoom.SelectedItem.ToString());
            ChangeCanvasRate(canvasRate);
        }

        /// <summary>
        /// 倍率コンボボックスがペイントされた時
        /// </summary>
        private void toolStripMenuItemCmbZoom_Paint(object sender, PaintEventArgs e)
        {
            // Keeps the combo text in step with zoom changes made from anywhere else, such as
            // Ctrl+wheel.
            toolStripMenuItemCmbZoom.Text = _canvasRate.ToString();
        }

        /// <summary>
        /// 全て選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemSelectAll_Click(object sender, EventArgs e)
        {
            // The mode flag stops graphics_OnSelected from reordering every box while all are
            // selected at once.
            _mouseRangeSelectionMode = true;
            _graphicsList.SetSelected(true);
            _mouseRangeSelectionMode = false;
        }

        /// <summary>
        /// フィルタ対象のみ全て選択
        /// </summary>
        private void toolStripMenuItemSelectAllNotFiltered_Click(object sender, EventArgs e)
        {
            // Deselects everything first, then selects only the boxes that pass the current
            // filter, all with top-reordering suppressed.
            _mouseRangeSelectionMode = true;
            _graphicsList.SetSelected(false);
            var items = _graphicsList.NotFilteredItems();
            items.SetSelected(true);
            _mouseRangeSelectionMode = false;
        }

        /// <summary>
        /// フィルタメニュークリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemFilter_Click(object sender, EventArgs e)
        {
            // Only one filter window at a time; it is cleared again in
            // _filterOptionForm_FormClosed.
            if (_filterOptionForm != null)
            {
                return;
            }

            _filterOptionForm = new WikipediaFilterOption();
            // The window opens modeless with the current filter list; the view then listens for
            // filter requests and for the close.
            _filterOptionForm.Show(this, _graphicsList.CurrentFilter.ToArray());
            _filterOptionForm.OnDoWikipediaFilter += new DoWikipediaFilterEventHandler(_filterOptionForm_OnDoWikipediaFilter);
            _filterOptionForm.FormClosed += new FormClosedEventHandler(_filterOptionForm_FormClosed);
        }

        /// <summary>
        /// フィルター実行
        /// </summary>
        private void _filterOptionForm_OnDoWikipediaFilter(object sender, DoWikipediaFilterEventArgs e)
        {
            // Match keeps boxes matching the text (FilterBoxes with false), UnMatch passes true,
            // Clear removes all filtering; the status count updates in every case.
            switch (e.FilterOption)
            {
                case WikipediaFilterOptionType.Match:
                    // An empty filter text is ignored for both Match and UnMatch.
                    if (!string.IsNullOrEmpty(e.Filter))
                    {
                        _graphicsList.FilterBoxes(e.Filter, false);
                    }
                    break;
                case WikipediaFilterOptionType.UnMatch:
                    if (!string.IsNullOrEmpty(e.Filter))
                    {
                        _graphicsList.FilterBoxes(e.Filter, true);
                    }
                    break;
                case WikipediaFilterOptionType.Clear:
                    _graphicsList.ClearFilter();
                    break;
            }
            ShowStatusFilteredCount();
        }

        /// <summary>
        /// フィルターフォームクローズ時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _filterOptionForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaches the filter handler and forgets the window so the next filter command opens
            // a new one.
            _filterOptionForm.OnDoWikipediaFilter -= new DoWikipediaFilterEventHandler(_filterOptionForm_OnDoWikipediaFilter);
            _filterOptionForm = null;
        }

        /// <summary>
        /// ダイバー設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemDiverOption_Click(object sender, EventArgs e)
        {
            // Modal settings dialog placed at the cursor and disposed when it closes; look changes
            // reach the boxes through _wikipediaSettings_OnLooksChanged.
            using (WikipediaDiverOption option = new WikipediaDiverOption(_wikipediaSettings))
            {
                option.Location = Cursor.Position;
                option.ShowDialog(this);
            }
        }

        /// <summary>
        /// ダイブ履歴戻るボタンクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHistoryBack_Click(object sender, EventArgs e)
        {
            // The history cursor moves first, then the page at the new position is loaded without
            // adding another history entry.
            if (!_wikipediaDiveHistory.CanBack) { return; }

            _wikipediaDiveHistory.GoBack();
            var info = _wikipediaDiveHistory.CurrentPageInfo;
            UrlDive(info.Url, false);
        }

        /// <summary>
        /// ダイブ履歴進むボタンクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHistoryForward_Click(object sender, EventArgs e)
        {
            if (!_wikipediaDiveHistory.CanForward) { return; }

            _wikipediaDiveHistory.GoForward();
            var info = _wikipediaDiveHistory.CurrentPageInfo;
            UrlDive(info.Url, false);
        }

        /// <summary>
        /// ホームボタンクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHome_Click(object sender, EventArgs e)
        {
            // With the default home type 1 (category) this dives to "Category:" plus the home
            // keyword; type 0 would dive to a plain page.
            if (_homePageType == PAGETYPE_CATEGORY)
            {
                KeywordDive("Category:" + _homeKeyword, true);
                return;
            }
            KeywordDive(_homeKeyword, true);
        }

        /// <summary>
        /// リフレッシュボタンクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Re-runs the box layout; F5 on the canvas does the same.
            _graphicsList.AlignBoxes();
        }

        /// <summary>
        /// ダイブボタンクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDive_Click(object sender, EventArgs e)
        {
            // An empty keyword box is filled with the home keyword and type, so Dive on empty
            // input goes home.
            if (string.IsNullOrEmpty(txtKeyword.Text))
            {
                txtKeyword.Text = _homeKeyword;
                cmbType.SelectedIndex = _homePageType;
            }
            // Combo index 1 is the category entry, so the keyword gets the "Category:" prefix;
            // index 0 dives to a page.
            if (cmbType.SelectedIndex.Equals(PAGETYPE_CATEGORY))
            {
                KeywordDive("Category:" + txtKeyword.Text, true);
                return;
            }
            KeywordDive(txtKeyword.Text, true);
        }

        /// <summary>
        /// オプションボタンクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOption_Click(object sender, EventArgs e)
        {
            toolStripMenuItemDiverOption_Click(sender, e);
        }

        /// <summary>
        /// フィルタボタンクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            toolStripMenuItemFilter_Click(sender, e);
        }

        /// <summary>
        /// タイトルボタンクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTitle_Click(object sender, EventArgs e)
        {
            // Opens the page shown in this window outside the application; nothing happens if it
            // has no URL.
            if (string.IsNullOrEmpty(_wikipediaPege.Url))
            {
                return;
            }
            System.Diagnostics.Process.Start(_wikipediaPege.Url);
        }

        /// <summary>
        /// 検索文字列キー押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtKeyword_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the keyword box dives just like the button.
            if (e.KeyCode == Keys.Return)
            {
                btnDive_Click(btnDive, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 検索文字列Enter時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtKeyword_Enter(object sender, EventArgs e)
        {
            txtKeyword.SelectAll();
        }

        /// <summary>
        /// キー押下
        /// </summary>
        private void WikipediaDiverView_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see keys first, but these shortcuts only apply when the
            // canvas has focus, leaving keys in the keyword box alone.
            if (this.ActiveControl == pctScreen)
            {
                switch (e.KeyCode)
                {
                    case Keys.F5:
                        btnRefresh_Click(btnRefresh, EventArgs.Empty);
                        break;
                    case Keys.Return:
                        // Enter acts only when exactly one box is selected: plain Enter dives,
                        // Shift+Enter opens it outside the application.
                        SimpleGraphicsBaseList selectedNode = _graphicsList.SelectedItems();
                        if (!selectedNode.Count.Equals(1))
                        {
                            break;
                        }
                        if (e.Shift)
                        {
                            OpenUrl(selectedNode[0] as WikipediaBox);
                        }
                        else
                        {
                            Dive(selectedNode[0] as WikipediaBox);
                        }
                        break;
                    case Keys.Left:
                        // Alt+Left and Alt+Backspace go back in history, Alt+Right goes forward.
                        if ((e.Modifiers & (Keys.Alt)) == (Keys.Alt))
                        {
                            btnHistoryBack_Click(btnHistoryBack, EventArgs.Empty);
                        }
                        break;
                    case Keys.Right:
                        if ((e.Modifiers & (Keys.Alt)) == (Keys.Alt))
                        {
                            btnHistoryForward_Click(btnHistoryForward, EventArgs.Empty);
                        }
                        break;
                    case Keys.Back:
                        if ((e.Modifiers & (Keys.Alt)) == (Keys.Alt))
                        {
                            btnHistoryBack_Click(btnHistoryBack, EventArgs.Empty);
                        }
                        break;
                    case Keys.A:
                        if ((e.Modifiers & (Keys.Control)) == (Keys.Control))
                        {
                            // Ctrl+A selects every box with top-reordering suppressed, like the
                            // select-all menu item.
                            _mouseRangeSelectionMode = true;
                            _graphicsList.SetSelected(true);
                            _mouseRangeSelectionMode = false;
                        }
                        break;
                    case Keys.Z:
                        if ((e.Modifiers & (Keys.Control)) == (Keys.Control))
                        {
                            // Ctrl+Z deselects every box, again with reordering suppressed.
                            _mouseRangeSelectionMode = true;
                            _graphicsList.SetSelected(false);
                            _mouseRangeSelectionMode = false;
                        }
                        break;
                    case Keys.F:
                        if ((e.Modifiers & (Keys.Control)) == (Keys.Control))
                        {
                            btnFilter_Click(btnFilter, EventArgs.Empty);
                        }
                        break;
                }
            }
        }

    }
}
