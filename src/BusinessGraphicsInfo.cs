/*
 * Wraps one body graphic in a fixed rectangle that draws a header strip and a scaled-down picture
 * of its child graphics. The header shows the body's ID and, optionally, the ID of its parent
 * node. The body graphic is added as a child of the rectangle, and the Soul is shared with the
 * body: writes go to the body and are read back from it. Drawing must run DrawID before
 * DrawChildGraphicsFigure, because the child area begins at the header extent stored by DrawID.
 * BusinessGraphicsInfoList collects these rectangles and builds deduplicated lists of their bodies
 * and souls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SoulLinkMap
{
    /// <summary>
    /// 業務用のグラフィック情報を管理するクラス
    /// </summary>
    [Serializable]
    public class BusinessGraphicsInfo : GraphicsRectangle
    {
        /// <summary>
        /// 矩形の本体として保持しているBodyグラフィックス
        /// </summary>
        protected IGraphicsBase _baseGraphics;

        /// <summary>
        /// 該当Bodyを親として持っているBodyグラフィックス
        /// </summary>
        protected IIncludeChildGraphics _parentNode;

        /// <summary>
        /// 順番番号
        /// </summary>
        protected string _orderNumber;

        /// <summary>
        /// グラフィック矩形を自動的にリサイズするかを示すフラグ
        /// </summary>
        protected bool _allowAutoResize;

        /// <summary>
        /// 簡素化表示フラグ
        /// </summary>
        protected bool _isSimpleDisplay;

        /// <summary>
        /// Soul単位でのグループ化フラグ
        /// </summary>
        protected bool _isGroupBySoul;

        /// <summary>
        /// 矩形の初期サイズ
        /// </summary>
        protected Size _baseSize;

        /// <summary>
        /// 親NodeIDを表示するかのフラグ
        /// </summary>
        protected bool _displayParentNodeID = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="location">グラフィックの位置情報</param>
        /// <param name="width">グラフィックの幅情報</param>
        /// <param name="height">グラフィックの高さ情報</param>
        /// <param name="baseGraphic">グラフィックスの本体情報</param>
        /// <param name="parentNode">該当Bodyを親として持っているBodyグラフィックス</param>
        public BusinessGraphicsInfo(Point location, int width, int height, IGraphicsBase baseGraphic, IIncludeChildGraphics parentNode)
            :
                base(location, width, height)
        {
            // Keeps the body graphic and the parent node whose frame color this rectangle copies.
            this._baseGraphics = baseGraphic;
            this._parentNode = parentNode;
            // The constructor's width and height are remembered so that turning simple display off
            // can restore the original height.
            this._baseSize = new Size(width, height);

            // 本体矩形の配下にBodyを配置(親に対して一生相対位置で動くように)
            this.ChildItems.Add(baseGraphic);

            // Initialize reads _baseGraphics.Soul and the parent's frame color, so it must run
            // after both fields are assigned, and baseGraphic must not be null.
            this.Initialize();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">IGraphicsBase型のオブジェクト</param>
        /// <param name="location">グラフィックの位置情報</param>
        /// <param name="width">グラフィックの幅情報</param>
        /// <param name="height">グラフィックの高さ情報</param>
        /// <param name="baseGraphic">グラフィックスの本体情報</param>
        /// <param name="parentNode">該当Bodyを親として持っているBodyグラフィックス</param>
        public BusinessGraphicsInfo(IIncludeChildGraphics parent, Point location, int width, int height, IGraphicsBase baseGraphic, IIncludeChildGraphics parentNode)
            :
                base(parent, location, width, height)
        {
            // Same setup as the other constructor, except that the containing parent is also
            // passed to the base rectangle.
            this._baseGraphics = baseGraphic;
            this._parentNode = parentNode;
            this._baseSize = new Size(width, height);

            // 本体矩形の配下にBodyを配置(親に対して一生相対位置で動くように)
            this.ChildItems.Add(baseGraphic);

            this.Initialize();
        }

        /// <summary>
        /// フィールドの初期化
        /// </summary>
        private void Initialize()
        {
            // Resets every per-instance flag; _displayParentNodeID is set to true here as well as
            // by its field initializer.
            this._orderNumber = null;
            this._allowAutoResize = false;
            this._displayParentNodeID = true;
            this._isSimpleDisplay = false;
            this._isGroupBySoul = false;

            // 親からフレームの色を取得
            if (this._parentNode != null)
            {
                // The color is found by reflection on the public property name InsideFrameColor,
                // so any parent type exposing it supplies the color; without it the current color
                // is kept, and a property that is not a Color throws on the cast.
                Type classType = this._parentNode.GetType();
                PropertyInfo propInfo = classType.GetProperty("InsideFrameColor");
                if (propInfo != null)
                {
                    this.InsideFrameColor = ((Color)propInfo.GetValue(this._parentNode, null));
                }
            }

            // The inherited _soul field mirrors the body's Soul; the Soul setter and
            // OnSoulIndependentInfoGraphics keep this mirror in step by reading back from the
            // body.
            this._soul = this._baseGraphics.Soul;

            this.DisplayMark = false;
            this.CornerRadius = 0;                                          // 外枠のコーナーの丸みを表すパラメータ
            this.OutsideFrameDashStyle = DashStyle.Dash;
            this.DrawDepth = 1;                                             // 描画の深さを設定(自分自身を描画するのみ)

            this.DoDrawChildGraphicsFigure = true;                         // 子オブジェクトの描画をするか(BeDrawnOn(...))
            this.DisplayChildCount = false;                                 // 子オブジェクトのカウントを表示するか
            this.DisplaySoulCount = false;                                  // Soulのカウントを表示するか
            this.DisplaySoulMateCount = false;                              // SoulMateのカウントを表示するか
            this.DisplaySoulMateLink = false;                               // SoulMateのリンクを表示するか

            this.CanDragFourSide = false;                                   // 辺でのドラッグ操作が可能か
            // With four-side dragging off and CAN_NOT_MOVE set, the user cannot reposition or
            // resize the rectangle.
            this.MovingStyle = MovingStyle.CAN_NOT_MOVE;

            this.DisplayPointOnGraphics = false;                            // 位置情報の表示をするか
            this.IDFont = GraphicsUtil.MakeFont("MS UI Gothic", 9f, false, false, false, false); // IDのフォント
            // The selected frame width equals the normal width, so selection shows only through
            // the navy frame color.
            this.OutsideFrameSelectedWidth = this.OutsideFrameWidth;        // 矩形選択時の外枠の幅
            this.OutsideFrameSelectedColor = Color.FromArgb(255, Color.Navy);  // 矩形選択時の外枠の色
        }

        /// <summary>
        /// 右クリックされたときのコンテキストメニューを作成する
        /// </summary>
        protected override void CreateContextMenuStrip()
        {
            // Each item gets a name as its fourth argument; ControlContextMenu looks items up by
            // these names, so renaming a key here silently stops its enabling or checking.
            this._contextMenu = new ContextMenuStrip();

            this._contextMenu.Items.Add(new ToolStripMenuItem("コピー(&C)", null, new EventHandler(this.OnCopy_Click), "OnCopy"));
            this._contextMenu.Items.Add(new ToolStripMenuItem("コピー(追加)(&N)", null, new EventHandler(this.OnCopyAdd_Click), "OnCopyAdd"));

            this._contextMenu.Items.Add(new ToolStripSeparator() { Name = "Separator0" });

            // This item has no click handler of its own and only serves as the parent of the
            // bulk-open submenu.
            ToolStripMenuItem soulLinkMapComboStrip =
                new ToolStripMenuItem("SoulLinkMapコンボ(&P)", null, null, "OnSoulLinkMapCombo");
            this._contextMenu.Items.Add(soulLinkMapComboStrip);
            soulLinkMapComboStrip.DropDown.Items.Add(new ToolStripMenuItem("Body一括オープン(&B)", null, new EventHandler(this.OnBodyListOpenInNewWindow_Click), "OnBodyListOpenInNewWindow"));

            this._contextMenu.Items.Add(new ToolStripSeparator() { Name = "Separator1" });

            this._contextMenu.Items.Add(new ToolStripMenuItem("SoulMateを追加する(&Z)", null, new System.EventHandler(this.OnDoAddSoulMate_Click), "OnDoAddSoulMate"));
            this._contextMenu.Items.Add(new ToolStripMenuItem("SoulMateを編集する(&V)", null, new System.EventHandler(this.OnDoEditSoulMate_Click), "OnDoEditSoulMate"));

            this._contextMenu.Items.Add(new ToolStripSeparator() { Name = "Separator2" });

            this._contextMenu.Items.Add(new ToolStripMenuItem("Body一覧(&B)", null, new EventHandler(this.OnBodyList_Click), "OnBodyList"));

            this._contextMenu.Items.Add(new ToolStripSeparator() { Name = "Separator3" });

            this._contextMenu.Items.Add(new ToolStripMenuItem("Soulを独立させる(&L)", null, new EventHandler(this.OnSoulIndependent_Click), "OnSoulIndependent"));

            this._contextMenu.Items.Add(new ToolStripSeparator() { Name = "Separator4" });

            this._contextMenu.Items.Add(new ToolStripMenuItem("マーク(&K)", null, new EventHandler(this.OnMark_Click), "OnMark"));
            this._contextMenu.Items.Add(new ToolStripMenuItem("属性編集(&W)", null, new EventHandler(this.OnEditAttribute_Click), "OnEditAttribute"));

            this._contextMenu.Items.Add(new ToolStripSeparator() { Name = "Separator5" });

            this._contextMenu.Items.Add(new ToolStripMenuItem("書式を設定する(&S)", null, new EventHandler(this.OnDetailProperty_Click), "OnDetailProperty"));
        }

        /// <summary>
        /// コンテキストメニュー[Soulを独立させる]がクリックされたとき
        /// IInfoGraphicsの該当Soulを独立させるハンドラ
        /// 実行後、新規のSoulが登録される
        /// </summary>
        /// <param name="sender">コンテキストメニュー[Soulを独立させる]</param>
        /// <param name="e">EventArgs</param>
        protected void OnSoulIndependentInfoGraphics(object sender, EventArgs e)
        {
            // The body receives a cloned Soul object instead of the shared one.
            SoulOfGraphics soul = (SoulOfGraphics)this._soul.Clone();

            this._baseGraphics.Soul = soul;

            // _soul is read back from the body, not taken from the local clone, so it holds
            // whatever the body's setter finally stored.
            this._soul = this._baseGraphics.Soul;

            // 再描画
            this.Refresh();
        }

        /// <summary>
        /// コンテキストメニューのコントロール
        /// </summary>
        protected override void ControlContextMenu()
        {
            // List表示形式
            if (this._contextMenu.Items.ContainsKey("OnBodyList"))
            {
                // Listing bodies and making the Soul independent are enabled only when the Soul
                // has two or more bodies; with one or none they are disabled.
                this._contextMenu.Items["OnBodyList"].Enabled = this._soul.BodyList.Count > 1;
            }
            // Soul独立
            if (this._contextMenu.Items.ContainsKey("OnSoulIndependent"))
            {
                this._contextMenu.Items["OnSoulIndependent"].Enabled = this._soul.BodyList.Count > 1;
            }

            // マーク
            if (this._contextMenu.Items.ContainsKey("OnMark"))
            {
                (this._contextMenu.Items["OnMark"] as ToolStripMenuItem).Checked = this._soul.Marked;
            }
        }

        #region プロパティ

        /// <summary>
        /// 本体Soul
        /// </summary>
        public override SoulOfGraphics Soul
        {
            get
            {
                return this._soul;
            }
            set
            {
                // Setting an equal Soul does nothing; a null value throws here because Equals is
                // called on it.
                if (value.Equals(this._soul))
                {
                    return;
                }

                // Same write-through as OnSoulIndependentInfoGraphics: the body is updated first,
                // and _soul is then refreshed from it.
                this._baseGraphics.Soul = value;

                this._soul = this._baseGraphics.Soul;
            }
        }

        /// <summary>
        /// BaseGraphics
        /// </summary>
        public IGraphicsBase BaseGraphics
        {
            get
            {
                return this._baseGraphics;
            }
        }

        /// <summary>
        /// IIncludeChildGraphics
        /// </summary>
        public IIncludeChildGraphics ParentNode
        {
            get
            {
                return this._parentNode;
            }
            set
            {
                // Changing the parent does not refresh the frame color at once;
                // CalcBeDrawnOnBounds and BeDrawnOn re-read it from the new parent, and DrawID may
                // later clear or replace this value.
                this._parentNode = value;
            }
        }

        /// <summary>
        /// 順序番号
        /// </summary>
        public string OrderNumber
        {
            get
            {
                return this._orderNumber;
            }
            set
            {
                this._orderNumber = value;
            }
        }

        /// <summary>
        /// 内部状況に応じて矩形の大きさを自動的に変更するか
        /// </summary>
        public bool AllowAutoResize
        {
            get
            {
                return this._allowAutoResize;
            }
            set
            {
                this._allowAutoResize = value;
            }
        }

        /// <summary>
        /// 親NodeIDを表示するかどうか
        /// </summary>
        public bool DisplayParentNodeID
        {
            get
            {
                return this._displayParentNodeID;
            }
            set
            {
                this._displayParentNodeID = value;
            }
        }

        /// <summary>
        /// 簡素化表示フラグ
        /// </summary>
        public bool IsSimpleDisplay
        {
            get
            {
                return this._isSimpleDisplay;
            }
            set
            {
                // An unchanged value returns early, so the height is not recomputed.
                if (value.Equals(this._isSimpleDisplay))
                {
                    return;
                }

                this._isSimpleDisplay = value;

                // 簡素化表示
                if (this._isSimpleDisplay)
                {
                    // Simple display draws a solid frame and shrinks the rectangle to the header
                    // strip. CalcBeDrawnOnBounds measures the header into _beDrawnOnBoundsID; for
                    // example, a 15 px header gives a height of 15. If the rectangle is invisible
                    // or the ID is not displayed, that extent stays empty and the height becomes
                    // 0.
                    this.OutsideFrameDashStyle = DashStyle.Solid;

                    // 描画エリアを求める
                    this.CalcBeDrawnOnBounds();

                    // サイズを調整
                    this.Height = this._beDrawnOnBoundsID.Height;
                }
                // 標準設定での表示
                else
                {
                    // Restores the dashed frame and the constructor's height; the width is not
                    // restored, so a width widened by auto resize remains.
                    this.OutsideFrameDashStyle = DashStyle.Dash;

                    // サイズを調整
                    this.Height = this._baseSize.Height;
                }
            }
        }

        /// <summary>
        /// Soul単位のグループ化をするかどうか
        /// </summary>
        public bool IsGroupBySoul
        {
            get
            {
                return this._isGroupBySoul;
            }
            set
            {
                this._isGroupBySoul = value;
            }
        }

        /// <summary>
        /// Soulに属するBodyグラフィックスのリスト
        /// </summary>
        public GraphicsBaseList BodyList
        {
            get
            {
                // When grouping by Soul, this returns the Soul's BodyList. Otherwise it returns a
                // new list built from this rectangle's own body graphic alone.
                if (this.IsGroupBySoul)
                {
                    return this._soul.BodyList;
                }
                else
                {
                    GraphicsBaseList tmpList = new GraphicsBaseList(this._baseGraphics);

                    return tmpList;
                }
            }
        }

        #endregion

        #region 描画処理

        /// <summary>
        /// IDを描画するメソッド
        /// </summary>
        /// <param name="g">描画に使用するGraphics</param>
        protected override void DrawID(Graphics g)
        {
            // Before building the label, the cached parent node is checked. It is dropped when the
            // body no longer lists it among its ParentItems. When no parent is cached and the body
            // has exactly one parent item, that parent is adopted. With zero or several parents
            // the label shows "(N/A)". Drawing therefore also updates _parentNode.
            IIncludeChildGraphics hasChild = this._baseGraphics as IIncludeChildGraphics;

            if (this._parentNode != null)
            {
                if (hasChild != null && !hasChild.ParentItems.Contains(this._parentNode as IGraphicsBase))
                {
                    this._parentNode = null;
                }
            }

            string parentNodeID = null;

            // Only bodies that implement IIncludeChildGraphics can have a parent inferred; for
            // other bodies a missing parent stays missing.
            if (hasChild != null && this._parentNode == null)
            {
                if (hasChild.ParentItems.Count.Equals(1))
                {
                    this._parentNode = hasChild.Parent;
                }
            }
            parentNodeID = this._parentNode == null ? null : (this._parentNode as IGraphicsBase).ID;

            // message starts as null, and string concatenation treats null as empty. For example,
            // ID "B01" with parent "P02" gives "B01 (P02)", with no parent gives "B01 (N/A)", and
            // with the parent display off gives "B01".
            string message = null;
            Rectangle bounds = this.Bounds;

            if (string.IsNullOrEmpty(this._baseGraphics.ID))
            {
                message += "N/A";
            }
            else
            {
                message += this._baseGraphics.ID;
            }

            if (this._displayParentNodeID)
            {
                if (string.IsNullOrEmpty(parentNodeID))
                {
                    message += " (N/A)";
                }
                else
                {
                    message += " (" + parentNodeID + ")";
                }
            }
            // Trimming removes any leading or trailing spaces in the ID.
            message = message.Trim();

            // A separate font is built from IDFont's name and size with every style flag false,
            // and it is disposed after drawing.
            using (Font messageFont = GraphicsUtil.MakeFont(this.IDFont.Name, this.IDFont.Size, false, false, false, false))
            {
                // 描画文字の背景用のブラシ
                using (SolidBrush backBrush = new SolidBrush(Color.White))
                {
                    // 枠線を描画するペン
                    using (Pen frame = this.Pen)
                    {
                        // The format keeps the header on one line, left-aligned and vertically
                        // centered, with no wrapping or trimming.
                        StringFormat format = new StringFormat();
                        format.Alignment = StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Center;
                        format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap;
                        format.Trimming = StringTrimming.None;

                        // The measured width drives auto resize and the measured height drives the
                        // header height.
                        SizeF messageSize = g.MeasureString(message, messageFont, new PointF(), format);

                        float smWidth = (float)bounds.Width;
                        float smHeight;

                        // 自動調整
                        if (this._allowAutoResize && (int)messageSize.Width + 3 > smWidth)
                        {
                            smWidth = (float)messageSize.Width + 3f;
                            base.Width = (int)Math.Ceiling(smWidth);
                        }
                        // The header is 3 px taller than the text. In normal mode it is clipped to
                        // the rectangle's height. In simple mode it is not clipped, because the
                        // rectangle's height is taken from this value.
                        smHeight = (float)messageSize.Height + 3;
                        if (!this._isSimpleDisplay)
                        {
                            // 拡張矩形の高さよりIIDの高さが大きくならないようにする
                            if (this.Bounds.Height < smHeight)
                            {
                                smHeight = (float)this.Bounds.Height;
                            }
                        }

                        // 描画文字の前景と背景
                        Color forecolor;
                        Color backcolor;

                        // ★背景色、前景色・・・の色調整するには、以下の前景色から設定
                        forecolor = this.Selected ? Color.White : Color.Black;
                        // The selected and unselected backgrounds come from BusinessEnvironment,
                        // with white or black text to match.
                        backcolor = this.Selected ? BusinessEnvironment.BackColorBlue : BusinessEnvironment.BackColorGray;

                        // The header is anchored at the top-left of the bounds read before any
                        // auto resize. After drawing, its rounded-up rectangle is stored in
                        // _beDrawnOnBoundsID for DrawChildGraphicsFigure and IsSimpleDisplay.
                        RectangleF messageRectangle = new RectangleF(bounds.Left, bounds.Top, smWidth, smHeight);
                        g.FillRectangle(backBrush, messageRectangle);
                        GraphicsUtil.DrawString(g, messageRectangle, 1.5f,
                            DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, message, messageFont, backcolor, forecolor, format);
                        // The square outline around the header is drawn only in normal mode;
                        // simple display keeps just the rounded frame from DrawString.
                        if (!this._isSimpleDisplay)
                        {
                            g.DrawRectangle(frame, Rectangle.Ceiling(messageRectangle));
                        }

                        // 描画される範囲をメンバに保存(Idとメッセージとヌ配下の要素が重複描画される可能性を予防)
                        this._beDrawnOnBoundsID = Rectangle.Ceiling(messageRectangle);
                    }
                }
            }
        }

        /// <summary>
        /// 図形を描画するメソッド
        /// </summary>
        /// <param name="depth">描画の深さ</param>
        /// <param name="g">描画に使用するGraphics</param>
        protected override void DrawChildGraphicsFigure(Graphics g, ref int depth)
        {
            // With no children nothing is painted, but the child extent is still set to Bounds at
            // the end.
            if (this._childItems.Count > 0)
            {
                // Adds 6 px of blank space on every side of the children's combined extent before
                // scaling.
                int margin = 6;

                // このグラフィックオブジェクトに含まれるグラフィックの描画領域を求める
                Rectangle beDrawnOnBounds = this._childItems.RectangleBeDrawnOn;

                // 描画領域を求める
                Point drawFigurePoint = new Point();
                drawFigurePoint.X = this.Bounds.X;

                // The content area starts at the bottom of the header and fills the rest of the
                // rectangle. For example, bounds (10,20,100,80) with a 15 px header give a content
                // area of (10,35,100,65). This depends on DrawID having run earlier in the same
                // pass.
                drawFigurePoint.Y = this._beDrawnOnBoundsID.Bottom;

                Rectangle availableContentBounds = new Rectangle(drawFigurePoint, new Size(this.Bounds.Width, this.Bounds.Height - this._beDrawnOnBoundsID.Height));

                // 小さすぎる場合には描画しない
                if (beDrawnOnBounds.Width <= 1 || beDrawnOnBounds.Height <= 1 ||
                    availableContentBounds.Width <= 1 || availableContentBounds.Height <= 1)
                {
                    return;
                }

                // 描画領域を生成
                using (Bitmap tmpBitmap = new Bitmap(availableContentBounds.Width, availableContentBounds.Height))
                {
                    using (Graphics tmpGraphics = Graphics.FromImage(tmpBitmap))
                    {
                        using (SolidBrush backBrush = new SolidBrush(Color.White))
                        {
                            tmpGraphics.FillRectangle(backBrush, new RectangleF(new Point(), tmpBitmap.Size));
                        }

                        // Width and height grow by twice the margin, while Left and Top are
                        // unchanged, so the translation below can still use them.
                        beDrawnOnBounds.Width += margin * 2;
                        beDrawnOnBounds.Height += margin * 2;

                        // 現在持っている図形を配置できる大きさに圧縮する
                        TwoDimensionCoefficient coefficient = GraphicsUtil.GetTwoDimensionCoefficient(beDrawnOnBounds.Size, availableContentBounds.Size);

                        // The smaller coefficient is used for both axes, so the aspect ratio is
                        // kept. Capping it at 1 means children may shrink but are never enlarged.
                        float smallestSizeCoefficient = coefficient.X < coefficient.Y ? (float)coefficient.X : (float)coefficient.Y;
                        smallestSizeCoefficient = smallestSizeCoefficient > 1f ? 1f : smallestSizeCoefficient;

                        // 変形設定 座標軸の平行移動などを行う
                        tmpGraphics.ResetTransform();
                        // 指定軸分の移動
                        tmpGraphics.TranslateTransform(-beDrawnOnBounds.Left + margin, -beDrawnOnBounds.Top + margin, MatrixOrder.Append);

                        // 縮尺
                        tmpGraphics.ScaleTransform(smallestSizeCoefficient, smallestSizeCoefficient, MatrixOrder.Append);

                        // 子グラフィックを描画
                        foreach (IGraphicsBase graphic in this._childItems)
                        {
                            // Each child gets its own copy of the remaining depth, so recursion
                            // inside one child does not use up the depth left for its siblings.
                            int endlessLoopCounter = depth;
                            graphic.BeDrawnOn(tmpGraphics, ref endlessLoopCounter);
                        }

                        // 図形領域描画
                        g.DrawImage(tmpBitmap, new Point(availableContentBounds.Left, availableContentBounds.Top));
                    }
                }
            }

            // 描画された範囲をこのグラフィックスに保存
            this._beDrawnOnBoundsChildGraphicsFigure = this.Bounds;
        }

        /// <summary>
        /// 描画される範囲を取得するメソッド
        /// </summary>
        public override void CalcBeDrawnOnBounds()
        {
            // Runs the drawing steps against a 1x1 throwaway bitmap only to obtain a Graphics.
            // Each draw method records its extent in the matching _beDrawnOnBounds field. Children
            // are not drawn here, so the child extent stays empty. With auto resize on, DrawID can
            // still widen Width during this measurement.
            using (Bitmap dummyBitmap = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(dummyBitmap))
                {
                    // 描画可能範囲初期化
                    this._beDrawnOnBoundsFillFigure = new Rectangle();
                    // All extents are cleared first so that none from a previous pass survive when
                    // a step is skipped.
                    this._beDrawnOnBoundsChildGraphicsFigure = new Rectangle();   // 子を含めたInfoGraphicsの描画範囲
                    this._beDrawnOnBoundsFigure = new Rectangle();
                    this._beDrawnOnBoundsMessage = new Rectangle();
                    this._beDrawnOnBoundsDisplayBoundsCanMove = new Rectangle();
                    this._beDrawnOnBoundsDisplayInformation = new Rectangle();
                    this._beDrawnOnBoundsSoulCount = new Rectangle();
                    this._beDrawnOnBoundsSoulMateCount = new Rectangle();
                    this._beDrawnOnBoundsSoulMateLink = new Rectangle();
                    this._beDrawnOnBoundsParentCount = new Rectangle();
                    this._beDrawnOnBoundsChildCount = new Rectangle();
                    this._beDrawnOnBoundsMark = new Rectangle();
                    this._beDrawnOnBoundsID = new Rectangle();
                    this._beDrawnOnBoundsPriority = new Rectangle();
                    this._beDrawnOnBoundsCompositionPoints = new Rectangle();
                    this._beDrawnOnBoundsAttributes = new Rectangle();
                    this._beDrawnOnBoundsCustom = new Rectangle();

                    // 親からフレームの色を取得
                    if (this._parentNode != null)
                    {
                        Type classType = this._parentNode.GetType();
                        PropertyInfo propInfo = classType.GetProperty("InsideFrameColor");
                        if (propInfo != null)
                        {
                            this.InsideFrameColor = ((Color)propInfo.GetValue(this._parentNode, null));
                        }
                    }

                    // 描画OFFの場合
                    if (!this.Visible)
                    {
                        // An invisible rectangle keeps every extent empty.
                        return;
                    }

                    if (this._displayID)
                    {
                        this.DrawID(g);
                    }
                    if (this.Selected && this._displayBoundsCanMove)
                    {
                        this.DrawDisplayBoundsCanMove(g);
                    }
                    if (this._displayID)
                    {
                        this.DrawID(g);
                    }

                    // 前景
                    this.DrawFigure(g);

                    // オーナー描画
                    this.DrawCustom(g);

                    // 重要ポイント描画
                    if (this._displayPointOnGraphics)
                    {
                        this.DrawCompositionPoints(g);
                    }
                }
            }
        }

        /// <summary>
        /// 指定されたGraphicsに描画するメソッド
        /// </summary>
        /// <param name="g">描画に使用するGraphics</param>
        /// <param name="depth">描画の深さ</param>
        public override void BeDrawnOn(Graphics g, ref int depth)
        {
            // 描画可能範囲初期化
            this._beDrawnOnBoundsFillFigure = new Rectangle();
            // Extents are cleared at the start of each real draw so that skipped steps leave empty
            // rectangles instead of stale ones.
            this._beDrawnOnBoundsChildGraphicsFigure = new Rectangle();   // 子を含めたInfoGraphicsの描画範囲
            this._beDrawnOnBoundsFigure = new Rectangle();
            this._beDrawnOnBoundsMessage = new Rectangle();
            this._beDrawnOnBoundsDisplayBoundsCanMove = new Rectangle();
            this._beDrawnOnBoundsDisplayInformation = new Rectangle();
            this._beDrawnOnBoundsSoulCount = new Rectangle();
            this._beDrawnOnBoundsSoulMateCount = new Rectangle();
            this._beDrawnOnBoundsSoulMateLink = new Rectangle();
            this._beDrawnOnBoundsParentCount = new Rectangle();
            this._beDrawnOnBoundsChildCount = new Rectangle();
            this._beDrawnOnBoundsMark = new Rectangle();
            this._beDrawnOnBoundsID = new Rectangle();
            this._beDrawnOnBoundsPriority = new Rectangle();
            this._beDrawnOnBoundsCompositionPoints = new Rectangle();
            this._beDrawnOnBoundsAttributes = new Rectangle();
            this._beDrawnOnBoundsCustom = new Rectangle();

            // 親からフレームの色を取得
            if (this._parentNode != null)
            {
                // The parent's frame color is refreshed before the depth and visibility checks, so
                // it is updated even when nothing is drawn.
                Type classType = this._parentNode.GetType();
                PropertyInfo propInfo = classType.GetProperty("InsideFrameColor");
                if (propInfo != null)
                {
                    this.InsideFrameColor = ((Color)propInfo.GetValue(this._parentNode, null));
                }
            }

            // バグ防止の為
            if (depth-- < 0)
            {
                return;
            }

            // 描画OFFの場合
            if (!this.Visible)
            {
                return;
            }

            if (this._displayID)
            {
                this.DrawID(g);
            }

            // Children are drawn after the first DrawID, which supplies the header extent, and
            // only outside simple display, where the rectangle is just the header.
            if (this._doDrawChildGraphicsFigure && !this._isSimpleDisplay)
            {
                this.DrawChildGraphicsFigure(g, ref depth);
            }

            if (this.Selected && this._displayBoundsCanMove)
            {
                this.DrawDisplayBoundsCanMove(g);
            }
            // The header is painted again after the movable-bounds overlay, so it ends up on top
            // of it.
            if (this._displayID)
            {
                this.DrawID(g);
            }

            // 前景
            this.DrawFigure(g);

            // オーナー描画
            this.DrawCustom(g);

            // 重要ポイント描画
            if (this._displayPointOnGraphics)
            {
                this.DrawCompositionPoints(g);
            }
        }
        #endregion

        #region シリアライズ関連

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BusinessGraphicsInfo()
        {
        }

        /// <summary>
        /// 逆シリアライズ用コンストラクタ
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected BusinessGraphicsInfo(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The keys must match those written in GetObjectData exactly; a missing key makes
            // GetValue throw SerializationException. A new field needs an entry on both sides.
            this._baseGraphics = (IGraphicsBase)info.GetValue("_baseGraphics", typeof(IGraphicsBase));
            this._parentNode = (IIncludeChildGraphics)info.GetValue("_parentNode", typeof(IIncludeChildGraphics));
            this._orderNumber = (string)info.GetValue("_orderNumber", typeof(string));
            this._allowAutoResize = (bool)info.GetValue("_allowAutoResize", typeof(bool));
            this._displayParentNodeID = (bool)info.GetValue("_displayParentNodeID", typeof(bool));
            this._isSimpleDisplay = (bool)info.GetValue("_isSimpleDisplay", typeof(bool));
            this._isGroupBySoul = (bool)info.GetValue("_isGroupBySoul", typeof(bool));
            this._baseSize = (Size)info.GetValue("_baseSize", typeof(Size));
        }

        /// <summary>
        /// シリアライズ用メソッド
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base class writes its own data first, then the fields this class adds, under
            // their field names.
            base.GetObjectData(info, context);

            info.AddValue("_baseGraphics", this._baseGraphics);
            info.AddValue("_parentNode", this._parentNode);
            info.AddValue("_orderNumber", this._orderNumber);
            info.AddValue("_allowAutoResize", this._allowAutoResize);
            info.AddValue("_displayParentNodeID", this._displayParentNodeID);
            info.AddValue("_isSimpleDisplay", this._isSimpleDisplay);
            info.AddValue("_isGroupBySoul", this._isGroupBySoul);
            info.AddValue("_baseSize", this._baseSize);
        }
        #endregion
    }

    /// <summary>
    /// BusinessGraphicsInfoのリスト
    /// </summary>
    public class BusinessGraphicsInfoList : List<BusinessGraphicsInfo>
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BusinessGraphicsInfoList()
            :
                base()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="list">BusinessGraphicsInfoを要素としたに持つGraphicsBaseList</param>
        public BusinessGraphicsInfoList(GraphicsBaseList list)
            :
                this()
        {
            // Only BusinessGraphicsInfo items are kept and other graphics are skipped. Duplicates
            // are dropped with a linear Contains check, so the first occurrence sets the order.
            foreach (IGraphicsBase graphics in list)
            {
                BusinessGraphicsInfo addGraphics = graphics as BusinessGraphicsInfo;
                if (addGraphics != null && !this.Contains(addGraphics))
                {
                    this.Add(addGraphics);
                }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="item">追加するBusinessGraphicsInfo</param>
        public BusinessGraphicsInfoList(BusinessGraphicsInfo item)
            :
                this()
        {
            // A null item gives an empty list instead of a list holding null.
            if (item == null)
            {
                return;
            }

            this.Add(item);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// このBusinessGraphicsInfoListが保持するBodyグラフィック要素群
        /// </summary>
        public GraphicsBaseList AllocatedGraphicsList
        {
            get
            {
                // Returns each distinct, non-null body graphic once, in list order.
                GraphicsBaseList tmpList = new GraphicsBaseList();

                foreach (BusinessGraphicsInfo graphicsInfo in this)
                {
                    if (graphicsInfo.BaseGraphics != null && !tmpList.Contains(graphicsInfo.BaseGraphics))
                    {
                        tmpList.Add(graphicsInfo.BaseGraphics);
                    }
                }

                return tmpList;
            }
        }

        /// <summary>
        /// このInfoGraphicsのリストが保持しているBodyGraphicsに含まれるBodyグラフィック要素
        /// </summary>
        public GraphicsBaseList BodyList
        {
            get
            {
                GraphicsBaseList tmpList = new GraphicsBaseList();

                // Merges every rectangle's BodyList, which depends on that rectangle's
                // IsGroupBySoul flag, keeping the first occurrence of each body.
                foreach (BusinessGraphicsInfo graphicsInfo in this)
                {
                    foreach (IGraphicsBase graphics in graphicsInfo.BodyList)
                    {
                        if (!tmpList.Contains(graphics))
                        {
                            tmpList.Add(graphics);
                        }
                    }
                }

                return tmpList;
            }
        }

        /// <summary>
        /// このBusinessGraphicsListに含まれる、重複しないSoulの要素
        /// </summary>
        public SoulOfGraphicsList SoulList
        {
            get
            {
                // Rectangles that share a Soul produce one entry, and rectangles without a Soul
                // are skipped.
                SoulOfGraphicsList tmpList = new SoulOfGraphicsList();

                foreach (BusinessGraphicsInfo infoGraphics in this)
                {
                    // Soulがあり、かつ未追加の場合
                    if (infoGraphics.Soul != null &&
                        !tmpList.Contains(infoGraphics.Soul))
                    {
                        tmpList.Add(infoGraphics.Soul);
                    }
                }

                return tmpList;
            }
        }

        /// <summary>
        /// このBusinessGraphicsInfoListを要素に持つGraphicsBaseList
        /// </summary>
        public GraphicsBaseList GraphicsBaseList
        {
            get
            {
                // Unlike the other properties, this copies every rectangle as it is, including
                // duplicates.
                GraphicsBaseList graphicsBaseList = new GraphicsBaseList();
                foreach(BusinessGraphicsInfo orgGraphicsBase in this)
                {
                    graphicsBaseList.Add(orgGraphicsBase);
                }
                return graphicsBaseList;
            }
        }

        #endregion
    }
}
