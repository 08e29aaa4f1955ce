/*
 * Shows a single tool window with a magnified view of the children of CurrentNode around one
 * canvas point. ShowView creates at most one instance, held in a static field; the FormClosed
 * handler clears that field, so View returns null again once the window closes. Callers set
 * CurrentNode and MousePointOnCanvas, but those setters do not repaint; only the CanvasRate and
 * DisplayCenterCrossLine setters invalidate the picture box, and only when the value changes.
 * Painting draws the visible children into an offscreen bitmap, shifted and scaled so the mouse
 * point falls at the centre, then copies it to the screen and adds optional cross lines. The
 * context menu drives the rate and cross-line properties, and NodeDeleted prunes children that can
 * no longer reach the root node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SoulLinkMap
{
    /// <summary>
    /// Loupe画面クラス
    /// </summary>
    public partial class GraphicsLoupeView : BusinessFormBase
    {
        #region "多重起動禁止"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GraphicsLoupeView()
        {
            //画面設定
            InitializeComponent();
            // This outer size, including the tool-window border, replaces the designer's 256x225
            // client size; lblMenu is anchored top-right, so it moves with the right edge.
            this.Size = new Size(204 , 215);

            //イベント設定
            toolStripMenuItem075Rate.Click += new EventHandler(toolStripMenuItemRate_Click);
            toolStripMenuItem085Rate.Click += new EventHandler(toolStripMenuItemRate_Click);
            toolStripMenuItem100Rate.Click += new EventHandler(toolStripMenuItemRate_Click);
            toolStripMenuItem125Rate.Click += new EventHandler(toolStripMenuItemRate_Click);
            toolStripMenuItem150Rate.Click += new EventHandler(toolStripMenuItemRate_Click);
            toolStripMenuItem200Rate.Click += new EventHandler(toolStripMenuItemRate_Click);
            toolStripMenuItem400Rate.Click += new EventHandler(toolStripMenuItemRate_Click);
            toolStripMenuItem800Rate.Click += new EventHandler(toolStripMenuItemRate_Click);
            // The designer sets CheckOnClick on this item, so a click flips Checked and raises
            // CheckedChanged, which forwards the new state to DisplayCenterCrossLine.
            toolStripMenuItemdisplayCenterCrossLine.CheckedChanged += new EventHandler(toolStripMenuItemdisplayCenterCrossLine_CheckedChanged);

            //メニューボタン設定
            lblMenu.Image = Properties.Resources.menuSmall;
            // The designer image is replaced above; these handlers swap between the normal and
            // hover images and open the context menu on click.
            lblMenu.MouseEnter += new EventHandler(lblMenu_MouseEnter);
            lblMenu.MouseLeave += new EventHandler(lblMenu_MouseLeave);
            lblMenu.Click += new EventHandler(lblMenu_Click);
        }
        /// <summary>
        /// Holds the one open loupe window, or null when none is open; ShowView, View and CloseView
        /// all read it.
        /// </summary>
        private static GraphicsLoupeView _form;
        /// <summary>
        /// 画面を表示します。
        /// </summary>
        /// <param name="owner">親画面</param>
        public static void ShowView(IWin32Window owner)
        {
            // If a window is already open, the call does nothing; it neither activates that window
            // nor changes its owner.
            if (_form == null)
            {
                _form = new GraphicsLoupeView();
                // Clearing the field on close lets the next ShowView call build a new window
                // instead of reusing a disposed one.
                _form.FormClosed += new FormClosedEventHandler(_form_FormClosed);
                _form.Show(owner);
            }
        }
        static void _form_FormClosed(object sender, FormClosedEventArgs e)
        {
            _form = null;
        }
        /// <summary>
        /// 起動しているルーペ画面を取得します。
        /// </summary>
        public static GraphicsLoupeView View
        {
            get
            {
                // Returns null whenever no loupe is open, so callers must check before calling
                // instance members.
                return _form;
            }
        }

        /// <summary>
        /// 開いているウインドウを閉じます。
        /// </summary>
        public static void CloseView()
        {
            // Calling this with no open window is harmless.
            if (_form == null)
            {
                return;
            }
            // Close raises FormClosed, whose handler sets _form back to null.
            _form.Close();
        }
        #endregion

        #region "初期化メソッド"
        /// <summary>
        /// 画面を初期化処理をします。
        /// </summary>
        public void Initialize()
        {
            // Only the node, the mouse point and the background colour are reset; the zoom rate
            // and cross-line setting are kept, and nothing is invalidated here.
            this.CurrentNode = null;
            this.MousePointOnCanvas = new Point();
            this._canvasBackColor = Color.White;
        }
        #endregion

        #region "スクリーンを取得"
        /// <summary>
        /// キャビネット内のキャンパス（PictureBox）を返却します。
        /// </summary>
        /// <remarks>
        /// ※ PictureBoxの定義が無いため、プロパティとして準備しており、
        ///    new修飾により独自のプロパティを定義してもかまいません。　
        /// </remarks>
        public new System.Windows.Forms.PictureBox Canvas
        {
            get
            {
                // The new modifier hides any inherited Canvas member, so callers typed as this
                // class get the picture box.
                return this.pctScreen;
            }
        }
        #endregion

        #region "親ノード"
        /// <summary>
        /// Node whose ChildItems are painted; while it is null, the paint handler draws nothing
        /// over the picture box's white background.
        /// </summary>
        private IIncludeChildGraphics _currentNode;
        /// <summary>
        /// 親ノード
        /// ( 親 は、グリッド座標 ( 0 , 0 ) に描画されるもの )
        /// </summary>
        public IIncludeChildGraphics CurrentNode
        {
            get
            {
                return this._currentNode;
            }
            set
            {
                this._currentNode = value;
            }
        }
        #endregion

        #region "マウス指定座標"
        /// <summary>
        /// A point in canvas coordinates, not loupe pixels; painting places it at the centre of the
        /// picture box.
        /// </summary>
        private Point _mousePointOnCanvas;
        /// <summary>
        /// ルーペに表示させるキャンバス上のマウス指定座標
        /// </summary>
        public Point MousePointOnCanvas
        {
            get
            {
                return this._mousePointOnCanvas;
            }
            set
            {
                this._mousePointOnCanvas = value;
            }
        }
        #endregion

        #region "キャンバス背景色"
        private Color _canvasBackColor = Color.White;
        /// <summary>
        /// キャンバス背景色
        /// </summary>
        public Color CanvasBackColor
        {
            get
            {
                return this._canvasBackColor;
            }
            set
            {
                this._canvasBackColor = value;
            }
        }
        #endregion

        #region "表示倍率"
        /// <summary>
        /// Zoom in percent, where 100 draws canvas units one to one; the menu offers values from 75
        /// to 800.
        /// </summary>
        private float _canvasRate = 100.0f;
        /// <summary>
        /// 表示倍率
        /// </summary>
        public float CanvasRate
        {
            get
            {
                return this._canvasRate;
            }
            set
            {
                //設定している倍率と、異なる倍率が適用された場合
                if (!(value.Equals(this._canvasRate)))
                {
                    // The compare is an exact float equality, so only a real change stores the
                    // value and triggers a repaint.
                    this._canvasRate = value;
                    this.pctScreen.Invalidate();
                }
            }
        }
        #endregion

        #region "中央線を表示"
        private bool _displayCenterCrossLine = true;
        /// <summary>
        /// 中央線を表示
        /// </summary>
        public bool DisplayCenterCrossLine
        {
            get
            {
                return this._displayCenterCrossLine;
            }
            set
            {
                //設定している内容と、異なる内容が適用された場合
                if (!(value.Equals(this._displayCenterCrossLine)))
                {
                    // As with CanvasRate, the picture box is invalidated only when the setting
                    // actually changes.
                    this._displayCenterCrossLine = value;
                    this.pctScreen.Invalidate();
                }
            }
        }
        #endregion

        /// <summary>
        /// 削除によるノード上の情報更新を知らせます。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">NodeDeletedEventArgs</param>
        public void NodeDeleted(object sender , NodeDeletedEventArgs e)
        {
            //自分自身からの通知は処理不要
            if (sender.Equals(this))
            {
                // Notices the loupe raised itself are ignored.
                return;
            }

            //1つも削除が無い場合は処理不要
            if (e.DeletedNodeList.Count.Equals(0))
            {
                return;
            }

            //ルーペ画面で表示している起点がなければ、処理終了
            IIncludeChildGraphics currentNode = this._currentNode;
            // The field is copied to a local so the later checks and the removal all use the same
            // node.
            if (currentNode == null)
            {
                return;
            }

            #region "ヌルチェック"
            //ルーペ画面で表示している起点に、子要素が無ければ処理終了
            List<IGraphicsBase> nd  = currentNode.ChildItems;
            if (nd == null)
            {
                return;
            }
            //ルーペ画面で表示している起点に、子要素が無ければ処理終了
            if (nd.Count == 0)
            {
                // Past this point, each child is kept only if ExistsNode finds it linked to the
                // root node through parent items; the rest are removed from this list and the
                // loupe repaints.
                return;
            }
            #endregion

            //起点ノードの中の、どこからもつながれていないノードをは消す
            nd.RemoveAll((target) =>
                         !(GraphicsBaseList.ExistsNode(target as IIncludeChildGraphics,
                                                       (BusinessCommonResource.RootNode as IGraphicsBase),
                                                       ParentOrChildItems.GetParentItems)));

            //画面を再表示
            this.pctScreen.Invalidate();
        }
        #region "メニューイベント"
        /// <summary>
        /// ツールバーで発生したメニューイベントを実行します。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void toolStripMenuItemRate_Click(Object sender, EventArgs e)
        {
            //倍率の選択状態をOffに設定
            this.toolStripMenuItem075Rate.Checked = false;
            // Every rate item is unchecked first, because these items lack CheckOnClick; the
            // branch below checks the one clicked, so exactly one stays checked.
            this.toolStripMenuItem085Rate.Checked = false;
            this.toolStripMenuItem100Rate.Checked = false;
            this.toolStripMenuItem125Rate.Checked = false;
            this.toolStripMenuItem150Rate.Checked = false;
            this.toolStripMenuItem200Rate.Checked = false;
            this.toolStripMenuItem400Rate.Checked = false;
            this.toolStripMenuItem800Rate.Checked = false;

            #region "選択上、１つ１つの倍率に対しての処理"
            // The clicked item is found by comparing sender with each item in turn; each branch
            // sets CanvasRate, whose setter repaints only if the rate changed.
            if (sender.Equals(this.toolStripMenuItem075Rate))
            {
                this.toolStripMenuItem075Rate.Checked = true;
                CanvasRate = 75.0f;
                return;
            }
            if (sender.Equals(this.toolStripMenuItem085Rate))
            {
                this.toolStripMenuItem085Rate.Checked = true;
                CanvasRate = 85.0f;
                return;
            }
            if (sender.Equals(this.toolStripMenuItem100Rate))
            {
                this.toolStripMenuItem100Rate.Checked = true;
                CanvasRate = 100.0f;
                return;
            }
            if (sender.Equals(this.toolStripMenuItem125Rate))
            {
                this.toolStripMenuItem125Rate.Checked = true;
                CanvasRate = 125.0f;
                return;
            }
            if (sender.Equals(this.toolStripMenuItem150Rate))
            {
                this.toolStripMenuItem150Rate.Checked = true;
                CanvasRate = 150.0f;
                return;
            }
            if (sender.Equals(this.toolStripMenuItem200Rate))
            {
                this.toolStripMenuItem200Rate.Checked = true;
                CanvasRate = 200.0f;
                return;
            }
            if (sender.Equals(this.toolStripMenuItem400Rate))
            {
                this.toolStripMenuItem400Rate.Checked = true;
                CanvasRate = 400.0f;
                return;
            }
            if (sender.Equals(this.toolStripMenuItem800Rate))
            {
                this.toolStripMenuItem800Rate.Checked = true;
                CanvasRate = 800.0f;
                return;
            }
            #endregion
        }
        /// <summary>
        /// 中央線メニュー
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void toolStripMenuItemdisplayCenterCrossLine_CheckedChanged(Object sender, EventArgs e)
        {
            //中央線を表示・隠すを操作
            this.DisplayCenterCrossLine = this.toolStripMenuItemdisplayCenterCrossLine.Checked;
        }

        /// <summary>
        ///  ContextMenu表示エリアのmouseEnter
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void lblMenu_MouseEnter(object sender, EventArgs e)
        {
            // Hover image shown while the pointer is over the menu button.
            lblMenu.Image = Properties.Resources.menuSmallSelected;
        }
        /// <summary>
        ///  ContextMenu表示エリアのmouseLeave
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void lblMenu_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal image when the pointer leaves.
            lblMenu.Image = Properties.Resources.menuSmall;
        }

        /// <summary>
        /// ContextMenu表示
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void lblMenu_Click(object sender, EventArgs e)
        {
            // Opens the same context menu as a right-click, at the pointer's screen position.
            this.contextMenuCanvas.Show(Cursor.Position);
        }
        #endregion

        #region "再描画処理"
        /// <summary>
        /// 描画処理
        /// </summary>
        /// <param name="sender">pctScreen</param>
        /// <param name="e">PaintEventArgs</param>
        private void pctScreen_Paint(object sender, PaintEventArgs e)
        {
            //親ノードヌルチェック
            if (CurrentNode == null)
            {
                // With no node there is nothing to draw.
                return;
            }

            PictureBox pctBox = (PictureBox)sender;
            Size pctSize = pctBox.ClientSize;

            //描画領域が無い場合は処理不要
            if (pctSize.Width <= 0 || pctSize.Height <= 0)
            {
                // A Bitmap with zero width or height throws, so an empty client area returns
                // before the bitmap is created below.
                return;
            }

            #region "2次元レート計算"
            // td is derived from the current rate against a base of 100 and feeds both the
            // centring shift and the visible-area size.
            TwoDimensionCoefficient td = 
                                GraphicsUtil.GetTwoDimensionCoefficient(
                                        new SizeF(
                                             this._canvasRate,this._canvasRate
                                            ),new SizeF(100.0f, 100.0f));
            #endregion

            #region "キャンバス移動距離("現在表示座標" 設定)"


            //現在表示座標
            double columnToShow = (-1.0 * this._mousePointOnCanvas.X  + pctSize.Width * td.X / 2.0);
            
            // The translation is appended before the scale, so a canvas point p lands at (p +
            // shift) * rate / 100, and the mouse point sits at the centre when td is 100 / rate.
            // Example: rate 200, width 200, mouse X 500 gives shift -500 + 100 * 0.5 = -450, and
            // (500 - 450) * 2 = 100, the centre.
            double rowToShow    = (-1.0 * this._mousePointOnCanvas.Y  + pctSize.Height * td.Y / 2.0);
            #endregion

            #region "キャンバス作成"
            // The scene is built offscreen at client size and copied in one step; both the bitmap
            // and its Graphics are disposed on leaving.
            using (Bitmap bmTmp = new Bitmap(pctSize.Width, pctSize.Height))
            using (Graphics gp = Graphics.FromImage(bmTmp))
            {
                #region "画面にキャンバスを張りつけて、移動、拡大を行う"
                //描画に使用する品質をの高さを優先(Default)
                GraphicsUtil.SetQualityMode(gp, BusinessCommonResource.Setting);

                //Transform : Identity単位行列(1, 0, 0, 1, 0, 0)
                gp.ResetTransform();

                //シフト
                gp.TranslateTransform((float)columnToShow, (float)rowToShow, MatrixOrder.Append);

                //拡大
                gp.ScaleTransform(this._canvasRate / 100.0f, this._canvasRate / 100.0f, MatrixOrder.Append);

                //可視エリア内判定用矩形
                RectangleF canVas = new RectangleF();
                // The rectangle's corner is the canvas point that maps to bitmap pixel (0, 0),
                // namely minus the shift; in the example above that is X = 450.
                canVas.Location = new PointF((float)(-1 * columnToShow), (float)(-1 * rowToShow));
                // The size is the client size scaled by td and truncated to whole units; at rate
                // 200 a 200-pixel-wide box covers 100 canvas units.
                canVas.Width = (float)(int)(pctSize.Width * td.X);
                canVas.Height = (float)(int)(pctSize.Height * td.Y);

                //ルーペ画面のみの！！！コンテキストを切り開く(グラフィックスの制御はルーペ画面のみ)
                GraphicsBaseList willDrawGC = new GraphicsBaseList();
                #region "描画処理"
                #region "表示優先度が低い順(数値が大きい順)で表示"
                // Groups are drawn in the order SortedByLowPriority yields them, so objects in
                // later groups paint over those in earlier ones.
                foreach (KeyValuePair<int, GraphicsBaseList> d in CurrentNode.ChildItems.SortedByLowPriority())
                {
                    #region "スクリーン内にドロオブジェクトが存在するかを確認しながらBitMapに描画"
                    foreach (IGraphicsBase dro in d.Value)
                    {
                        #region "可視エリアにオブジェクトが触れているかどうか"
                        // Objects whose drawn bounds do not touch the visible rectangle are
                        // skipped without drawing.
                        if (!(GraphicsUtil.IsTouchedRectangle(dro.BoundsBeDrawnOn, canVas)))
                        {
                            continue;
                        }
                        #endregion

                        #region "オブジェクトを描く"
                        // Each object draws itself through gp, so the shift and scale set above
                        // apply to it.
                        dro.BeDrawnOn(gp);
                        #endregion

                        #region "ロケーションを記録しておく"
                        willDrawGC.Add(dro);
                        #endregion
                    }
                    #endregion
                }
                #endregion
                #endregion "描画処理"
                #endregion

                #region "キャンパスにビットマップを展開し直す"
                // The screen Graphics gets the same quality settings as the offscreen one before
                // the copy.
                GraphicsUtil.SetQualityMode(e.Graphics, BusinessCommonResource.Setting);

                // The target size equals the bitmap size, so the copy is one to one with no
                // further scaling.
                e.Graphics.DrawImage(bmTmp, 0, 0, pctBox.ClientSize.Width, pctBox.ClientSize.Height);
                #endregion

                #region "中央線を描く"
                if (this._displayCenterCrossLine)
                {
                    // Resetting the transform draws the cross lines in plain pixel coordinates,
                    // independent of zoom.
                    e.Graphics.ResetTransform();
                    PointF topPt = new PointF(((float)pctSize.Width / 2.0f), 0);
                    PointF bottomPt = new PointF(((float)pctSize.Width / 2.0f), (float)pctSize.Height);
                    PointF leftPt = new PointF(0, ((float)pctSize.Height / 2.0f));
                    PointF rightPt = new PointF((float)pctSize.Width, ((float)pctSize.Height / 2.0f));

                    PointF centerPt =
                            new PointF(((float)pctSize.Width / 2.0f), ((float)pctSize.Height / 2.0f));

                    // Each of the four brushes fades from opaque grey at an edge to translucent
                    // white at the centre, so each line is strongest at the border and faint near
                    // the marked point.
                    using (LinearGradientBrush topLinearGradientBrush =
                                    new LinearGradientBrush(topPt,
                                                            centerPt,
                                                            Color.FromArgb(255, 130, 130, 130),
                                                            Color.FromArgb(120, Color.White)))
                    using (LinearGradientBrush bottomLinearGradientBrush =
                                    new LinearGradientBrush(bottomPt,
                                                             centerPt,
                                                             Color.FromArgb(255, 130, 130, 130),
                                                             Color.FromArgb(120, Color.White)))
                    using (LinearGradientBrush leftLinearGradientBrush =
                                    new LinearGradientBrush(leftPt,
                                                              centerPt,
                                                              Color.FromArgb(255, 130, 130, 130),
                                                              Color.FromArgb(120, Color.White)))
                    using (LinearGradientBrush rightLinearGradientBrush =
                                    new LinearGradientBrush(rightPt,
                                                              centerPt,
                                                              Color.FromArgb(255, 130, 130, 130),
                                                              Color.FromArgb(120, Color.White)))
                    using(Pen myPen = new Pen(Color.Black))
                    {
                        // The pen's colour is replaced by each brush in turn, and each line is
                        // drawn from an edge midpoint inward to the centre.
                        myPen.Width = 1.0f;
                        //↑方向の線
                        myPen.Brush = topLinearGradientBrush;
                        e.Graphics.DrawLine(myPen,
                                            topPt,
                                            centerPt);

                        //↓方向の線
                        myPen.Brush = bottomLinearGradientBrush;
                        e.Graphics.DrawLine(myPen,
                                            bottomPt,
                                            centerPt);

                        //←方向の線
                        myPen.Brush = leftLinearGradientBrush;
                        e.Graphics.DrawLine(myPen,
                                            leftPt,
                                            centerPt);

                        //→方向の線
                        myPen.Brush = rightLinearGradientBrush;
                        e.Graphics.DrawLine(myPen,
                                            rightPt,
                                            centerPt);
                    }
                }
                #endregion
            }
            #endregion
        }
        #endregion

        #region "画面操作"
        /// <summary>
        /// リサイズのイベントでCanvasがViewと共に拡大縮小する（upされると）
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void GraphicsLoupe_ResizeEnd(object sender, EventArgs e)
        {
            // ResizeEnd fires once after the user finishes sizing or moving; Refresh repaints the
            // form and its children at once, so the picture box redraws at its new size.
            this.Refresh();
        }

        /// <summary>
        /// 閉じる(Esc)
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void GraphicsLoupe_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so the form sees Escape even while a child
            // control has focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        #endregion
    }
}
