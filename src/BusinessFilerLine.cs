/*
 * Draws a wire shape that also lists its linked items, grouped under Url, Dir and File headers,
 * and lets the user act on those entries with the mouse. On each paint, DrawCustom syncs
 * _drawnLinkToList from _linkToList and stores the rectangle where each entry was drawn.
 * InActionArea, ChangeMouseCursor, OnMouseDown and OnMouseMove then hit-test against those stored
 * rectangles, so they act on the layout of the most recent paint. A left click on an entry runs
 * its target path, a right click opens a mark/unlink menu, and a click that misses every entry
 * goes to the base wire handling. The link list and the two display flags are serialized,
 * deserialized and copied together by Assign and Clone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SoulLinkMap
{
    /// <summary>
    /// <para>Business Filer クラスのためのワイヤを表します</para>
    /// </summary>
    [Serializable]
    class BusinessFilerLine : GraphicsLine, IIncludeLinkToList
    {

        //リンク先順
        protected LinkToList _linkToList;

        //リンク先の表示
        protected bool _displayLinkedItems;

        //長いディレクトリ名で表示する
        protected bool _displayLongDirectoryName;

        //描画したリンク先情報
        protected DrawnLinkToList _drawnLinkToList = new DrawnLinkToList();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BusinessFilerLine(Point[] points)
            : base(points)
        {

            // A new wire starts with an empty link list and both display flags true, matching the
            // DefaultValue(true) attributes on DisplayLinkedItems and DisplayLongDirectoryName.
            _linkToList = new LinkToList();
            _displayLinkedItems = true;
            _displayLongDirectoryName = true;
        }

        public BusinessFilerLine(IIncludeChildGraphics parent, Point[] points)
            : base(parent, points)
        {

            // Same defaults as the points-only constructor; only the base call differs, because it
            // also receives the parent.
            _linkToList = new LinkToList();
            _displayLinkedItems = true;
            _displayLongDirectoryName = true;
        }

        #region protected method

        /// <summary>
        /// コンテキストメニューを生成
        /// </summary>
        protected override void CreateContextMenuStrip()
        {

            //基までの項目
            base.CreateContextMenuStrip();

            //---

            ToolStripMenuItem subMenuItem;

            //セパレータ
            ToolStripSeparator ts = new ToolStripSeparator();
            // Named so it can be fetched by key from _contextMenu.Items, like the other named
            // entries.
            ts.Name = "Separator100";
            _contextMenu.Items.Add(ts);

            //リンク先を編集する
            _contextMenu.Items.Add(new ToolStripMenuItem("リンク先を編集する(&Q)", null, OnEditLinkToList_Click, "OnEditLinkToList"));

            //ディレクトリをフルパス表示
            subMenuItem = new ToolStripMenuItem("フォルダをフルパス表示(&F)");
            // This Name is the key that both the CheckedChanged handler below and
            // ControlContextMenu use to fetch this item back out of _contextMenu.Items.
            subMenuItem.Name = "OnDisplayLongDirectoryName";
            // CheckOnClick flips Checked on each click, which raises CheckedChanged; the handler
            // then pushes the new state into the property.
            subMenuItem.CheckOnClick = true;
            // The initial check mark mirrors the current setting; ControlContextMenu re-syncs it
            // every time it runs.
            subMenuItem.Checked = DisplayLongDirectoryName;
            subMenuItem.CheckedChanged += (sender, args) =>
            {
                // Fetches the item again by its Name key and copies its Checked state; the
                // DisplayLongDirectoryName setter repaints only when the value really changes.
                ToolStripMenuItem menuItem = (ToolStripMenuItem)_contextMenu.Items["OnDisplayLongDirectoryName"];
                DisplayLongDirectoryName = menuItem.Checked;
            };
            _contextMenu.Items.Add(subMenuItem);

        }

        /// <summary>
        /// 描画対象内かどうか判定する
        /// </summary>
        /// <param name="iX">X座標</param>
        /// <param name="iY">Y座標</param>
        /// <returns>判定結果</returns>
        public override bool InGraphic(int iX, int iY)
        {
            // A hidden wire never reports a hit, whatever the base test would say.
            if (Visible == false) return false; //非表示は NG

            // The result comes from the base test alone; the linked-item labels are not hit-tested
            // here but in InActionArea.
            bool result = false;

            //基の判定
            result = base.InGraphic(iX, iY);
            if (result == true) return true;

            return result;
        }

        /// <summary>
        /// 選択エリア内の判定
        /// </summary>
        /// <param name="iX">X座標</param>
        /// <param name="iY">Y座標</param>
        /// <returns>判定結果</returns>
        public override bool InActionArea(int iX, int iY)
        {
            bool result = false;

            //基の判定
            result = base.InActionArea(iX, iY);
            // When the base area misses and links are shown, a point inside any label rectangle
            // stored during the last DrawCustom also counts. Example: an entry drawn at (100,200)
            // with size 80x14 accepts the point (120,205), even if that point is far from the wire
            // itself.
            if (result == false && _displayLinkedItems == true)
            {
                DrawnAreaRectangle<LinkTo> find = _drawnLinkToList.Find(new Point(iX, iY));
                result = (find != null);
            }

            return result;
        }

        protected override void ChangeMouseCursor(Point pt)
        {

            // While hidden or during a drag the cursor is left unchanged.
            if (Visible == false || Dragged == true) return;

            //リンク先
            if (_displayLinkedItems == true)
            {
                // Hovering over a drawn link label shows the hand cursor and skips the base cursor
                // logic.
                DrawnAreaRectangle<LinkTo> find = _drawnLinkToList.Find(pt);
                if (find != null) 
                {
                    Cursor = Cursors.Hand; 
                    return;
                }
                
            }

            //基の凡庸処理
            base.ChangeMouseCursor(pt);
        }

        /// <summary>
        /// マウスダウンイベント発生時の処理
        /// </summary>
        /// <param name="e">イベント引数</param>
        public override void OnMouseDown(MouseEventArgs e)
        {
            // Clicks on a hidden wire are ignored entirely, including by the base handler.
            if (Visible == false) return;

            //リンク先の項目は最優先
            if (_displayLinkedItems == true)
            {
                //一旦、リンク先の選択を解除
                _drawnLinkToList.ClearSelected();
                // The previous selection is cleared first, so at most the clicked label is
                // selected; the hit test uses rectangles from the last paint.
                DrawnAreaRectangle<LinkTo> find = _drawnLinkToList.Find(new Point(e.X, e.Y));
                if (find != null)
                {
                    //クリックした箇所を選択状態にして
                    _drawnLinkToList.DoSelect(find);
                    // The repaint draws the clicked label in red (selected) before its action
                    // runs.
                    Refresh();

                    //左クリック
                    if (e.Button == MouseButtons.Left)
                    {
                        //実行する
                        LinkTo linkTo = find.Key;
                        // find.Key is the LinkTo entry itself; its TargetPath is handed to
                        // BusinessCommonResource.ExecSettings.Do.
                        if (linkTo != null) BusinessCommonResource.ExecSettings.Do(linkTo.TargetPath);
                    }

                    //右クリック
                    else if (e.Button == MouseButtons.Right)
                    {

                        // A separate menu is built on each right click, instead of reusing
                        // _contextMenu, so it holds only the actions for this one link.
                        ContextMenuStrip contextMenu = new ContextMenuStrip();
                        ToolStripMenuItem subMenuItem;

                        //マーク切り替え
                        subMenuItem = new ToolStripMenuItem("マーク(&K)");
                        subMenuItem.CheckOnClick = true;
                        // CheckOnClick flips the check mark itself; the Click handler separately
                        // flips the entry's Marked flag, which DrawCustom shows as a colored dot
                        // before the label.
                        subMenuItem.Checked = find.Key.Marked;
                        subMenuItem.Click += (sender, args) =>
                        {
                            find.Key.Marked = !(find.Key.Marked);
                            Refresh();
                        };
                        contextMenu.Items.Add(subMenuItem);

                        //セパレータ
                        contextMenu.Items.Add(new ToolStripSeparator());

                        //リンク解除
                        subMenuItem = new ToolStripMenuItem("リンク解除(&D)");
                        subMenuItem.Click += (sender, args) =>
                        {
                            // After the entry is removed, the drawn list is synced with the
                            // remaining valid links before the repaint.
                            _linkToList.Remove(find.Key);
                            _drawnLinkToList.Sync(_linkToList.ValidList());
                            Refresh();
                        };
                        contextMenu.Items.Add(subMenuItem);
                        // Cursor.Position is in screen coordinates, which is what
                        // ContextMenuStrip.Show(Point) expects.
                        contextMenu.Show(Cursor.Position);
                    }

                    // A click on a label is consumed here; base.OnMouseDown is not called for it.
                    return;
                }
            }

            //---

            //基の処理
            base.OnMouseDown(e);

        }

        /// <summary>
        /// マウスムーブ時の発生イベントの処理
        /// </summary>
        /// <param name="e">イベント引数</param>
        public override void OnMouseMove(MouseEventArgs e)
        {
            // A hidden wire skips both the hover tracking and the base move handling.
            if (Visible == false) return;

            //ドラッグ中以外の処理
            if (Dragged == false)
            {

                bool redraw = false;

                //リンク先
                if (redraw == false && _displayLinkedItems == true)
                {
                    //旧データより
                    DrawnAreaRectangle<LinkTo> prev = _drawnLinkToList.SelectedItem;

                    //一旦、全てクリアして
                    _drawnLinkToList.ClearSelected();

                    //指定箇所にあるかどうか
                    DrawnAreaRectangle<LinkTo> current = _drawnLinkToList.Find(new Point(e.X, e.Y));
                    // The hovered label is marked selected, which is the state DrawCustom paints
                    // red.
                    if (current != null) current.Selected = true;
                    // Repaints only when the hovered label changed. Moving from label A to label
                    // B, or from A to empty space (current null), gives true; staying on A gives
                    // false, and so does having no label under the pointer before or after.
                    redraw = ((prev != null && !prev.Equals(current)) || (current != null && !current.Equals(prev)));
                }

                //---

                //再描画
                if (redraw == true)
                {
                    Refresh();
                }

            }

            //基
            base.OnMouseMove(e);

        }

        /// <summary>
        /// リンク先編集ウィンドウを開く
        /// </summary>
        private void OnEditLinkToList_Click(object sender, EventArgs e)
        {
            // Wraps this one wire in a GraphicsBaseList and then a BusinessFilerGraphicsBaseList,
            // because the editor dialog's BodyList takes that type.
            GraphicsBaseList graphicsBaseList = new GraphicsBaseList();
            graphicsBaseList.Add(this);
            BusinessFilerGraphicsBaseList businessFilerGraphicsBaseList = new BusinessFilerGraphicsBaseList(graphicsBaseList);
            // The dialog is shown modally and disposed when it closes.
            using (GraphicsEditLinkToList f = new GraphicsEditLinkToList())
            {
                f.BodyList = businessFilerGraphicsBaseList;
                f.ShowDialog();
            }
        }


        /// <summary>
        /// フォルダ表示切り替え
        /// </summary>
        private void menuItem_CheckedChanged(object sender, EventArgs e)
        {
            DisplayLinkedItems = !DisplayLinkedItems;
        }

        /// <summary>
        /// コンテキストメニューの制御
        /// </summary>
        protected override void ControlContextMenu()
        {

            // Runs the base menu control first, then adjusts the full-path item that
            // CreateContextMenuStrip added under this key.
            base.ControlContextMenu();

            ToolStripMenuItem item = (ToolStripMenuItem)_contextMenu.Items["OnDisplayLongDirectoryName"];
            // The option is enabled only when at least one directory entry exists, because
            // DrawCustom reads the flag only for the Dir group.
            item.Enabled = (_linkToList.DirectoryCount > 0);
            // Re-syncs the check mark in case the property was changed by other means since the
            // menu was built.
            item.Checked = DisplayLongDirectoryName;

        }

        #endregion

        #region virtual method

        /// <summary>
        /// カスタムしたい描画処理
        /// </summary>
        protected override void DrawCustom(Graphics g)
        {

            // Runs before the empty check, so the drawn list is synced even when nothing is drawn.
            _drawnLinkToList.Sync(_linkToList.ValidList());

            //有効数
            int count = _linkToList.Count;
            // With no links at all, nothing is drawn.
            if (count.Equals(0)) return;

            //外接矩形
            Rectangle bounds = new Rectangle();
            // first means bounds has not received a rectangle yet. The first label's rectangle is
            // then taken as it is, instead of being unioned with the empty Rectangle at (0,0),
            // which would stretch bounds back to the origin.
            bool first = true;

            //描画した矩形
            Rectangle drawnBounds;

            //ワイヤ情報より
            //籍数（ソウルメイトがいなくても線は引かれているが・・・）
            Rectangle boundsSpace = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsSoulCount
                                                        , _beDrawnOnBoundsSoulMateCount
                                                        , _beDrawnOnBoundsParentCount
                                                        , _beDrawnOnBoundsChildCount
                                                        , _beDrawnOnBoundsAttributes
                                                        , _beDrawnOnBoundsSoulMateLink });

            //次点
            Point drawPoint = _compositionPoints[_compositionPoints.Count - 1].XY;
            // If GetBounds returns an empty Rectangle, the list starts at the last composition
            // point, moved right by half the frame width plus 4 px. Otherwise it starts 2 px below
            // the bottom-left corner of the area covered by the base labels.
            if (boundsSpace.Equals(new Rectangle()))
            {
                //ソウルメイトがいないので、姓名から
                drawPoint.Offset(OutsideFrameWidth / 2 + 4, 0);
            }
            else
            {

                //属性・ソウルメイト線まで描画している場合

                //親から
                drawPoint = new Point(boundsSpace.Left, boundsSpace.Bottom);
                drawPoint.Offset(0, 2);
            }

            //---

            using (Font comFont = new Font("MS UI Gothic", 10))
            using (Font linkedFont = new Font("MS UI Gothic", 10))
            using (Font linkFont = new Font("MS UI Gothic", 10, FontStyle.Underline))
            using (Font linkDeadFont = new Font("MS UI Gothic", 10, FontStyle.Strikeout))
            {

                //リンク先
                if (_displayLinkedItems == true)
                {

                    //Url
                    LinkToList linkTo = _linkToList.ValidUrlList();
                    // Each group (Url, then Dir, then File) is drawn only when it has valid
                    // entries: a header box, then its entries indented 10 px, then the indent is
                    // undone and a 2 px gap is added.
                    if (linkTo.Count > 0)
                    {

                        //Url
                        drawnBounds = GraphicsUtil.DrawString(g, drawPoint, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0
                                , "Url", comFont, Color.SeaShell, Color.DarkGreen
                        );
                        // The header's rectangle joins the overall bounds later recorded in
                        // _beDrawnOnBoundsCustom.
                        bounds = (first == true) ? drawnBounds : Rectangle.Union(bounds, drawnBounds);
                        first = false;

                        //次へ
                        drawPoint.Offset(0, drawnBounds.Height + 2);
                        // Entries sit 10 px to the right of the header.
                        drawPoint.Offset(10, 0);

                        foreach (LinkTo item in linkTo)
                        {

                            // find is used without a null check, so this relies on the Sync at the
                            // top of DrawCustom having an entry for every valid URL link.
                            DrawnAreaRectangle<LinkTo> find = _drawnLinkToList.Find(item);
                            // URL entries get a red frame when selected (hovered or clicked) and
                            // blue otherwise, and they are always underlined unless dead.
                            Color lineColor = (find.Selected == true) ? Color.Red : Color.Blue;
                            Font font = linkFont;
                            // The strikeout font for a dead link overrides the other styling.
                            if (item.IsDeadLink == true) font = linkDeadFont;
                            Point workPoint = drawPoint;

                            //マークしている場合
                            if (find.Key.Marked == true)
                            {
                                // The mark dot is an 8x8 circle at the row's left edge, 3 px down,
                                // filled with the entry's MarkColor and outlined in black. The
                                // text then shifts right by 10 px (8 + 2), while drawPoint itself
                                // stays put.
                                Rectangle ellipse = new Rectangle(new Point(drawPoint.X, drawPoint.Y + 3), new Size(8, 8));
                                using (Pen pen = new Pen(Color.Black))
                                using (Brush brush = new SolidBrush(find.Key.MarkColor))
                                {
                                    g.FillEllipse(brush, ellipse);
                                    g.DrawEllipse(pen, ellipse);
                                }
                                workPoint.Offset(ellipse.Width + 2, 0);
                            }

                            //描画
                            drawnBounds = GraphicsUtil.DrawString(g, workPoint, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0
                                    , item.DisplayName, font, Color.White, lineColor
                            );

                            //描画箇所保存
                            find.BeDrawnOnBounds = drawnBounds;

                            //外接矩形へ
                            bounds = (first == true) ? drawnBounds : Rectangle.Union(bounds, drawnBounds);
                            first = false;

                            //次へ
                            drawPoint.Offset(0, drawnBounds.Height + 4);
                        }

                        //戻す
                        drawPoint.Offset(-10, 0);
                        // Undoes the indent and adds a 2 px gap. Example: a header at x=50 puts
                        // its entries at x=60, and the next header returns to x=50.
                        drawPoint.Offset(0, 2);

                    }

                    //---

                    //フォルダ
                    linkTo = _linkToList.ValidDirectoryList();
                    // The directory group follows the same layout as the Url group but uses its
                    // own colors and text choice.
                    if (linkTo.Count > 0)
                    {

                        drawnBounds = GraphicsUtil.DrawString(g, drawPoint, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0
                            , "Dir", comFont, Color.SeaShell, Color.OrangeRed
                        );
                        bounds = (first == true) ? drawnBounds : Rectangle.Union(bounds, drawnBounds);
                        first = false;

                        //次へ
                        drawPoint.Offset(0, drawnBounds.Height + 2);
                        drawPoint.Offset(10, 0);

                        foreach (LinkTo item in linkTo)
                        {

                            DrawnAreaRectangle<LinkTo> find = _drawnLinkToList.Find(item);
                            string text = null;
                            // With DisplayLongDirectoryName on, the full TargetPath is shown;
                            // otherwise the shorter DisplayName.
                            if (_displayLongDirectoryName == true)
                            {
                                text = item.TargetPath;
                            }
                            else
                            {
                                text = item.DisplayName;
                            }
                            // Unlike URL entries, directory entries are framed in black and
                            // underlined only while selected.
                            Color lineColor = (find.Selected == true) ? Color.Red : Color.Black;
                            Font font = (find.Selected == true) ? linkFont : linkedFont;
                            if (item.IsDeadLink == true) font = linkDeadFont;
                            Point workPoint = drawPoint;

                            //マークしている場合
                            if (find.Key.Marked == true)
                            {
                                // Same mark dot and 10 px text shift as in the Url group.
                                Rectangle ellipse = new Rectangle(new Point(drawPoint.X, drawPoint.Y + 3), new Size(8, 8));
                                using (Pen pen = new Pen(Color.Black))
                                using (Brush brush = new SolidBrush(find.Key.MarkColor))
                                {
                                    g.FillEllipse(brush, ellipse);
                                    g.DrawEllipse(pen, ellipse);
                                }
                                workPoint.Offset(ellipse.Width + 2, 0);
                            }

                            //描画
                            drawnBounds = GraphicsUtil.DrawString(g, workPoint, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0
                                    , text, font, Color.White, lineColor
                            );

                            //描画箇所保存
                            find.BeDrawnOnBounds = drawnBounds;

                            //外接矩形へ
                            bounds = (first == true) ? drawnBounds : Rectangle.Union(bounds, drawnBounds);
                            first = false;

                            //次へ
                            drawPoint.Offset(0, drawnBounds.Height + 4);
                        }

                        //戻す
                        drawPoint.Offset(-10, 0);
                        drawPoint.Offset(0, 2);

                    }

                    //---

                    //ファイル
                    linkTo = _linkToList.ValidFileList();
                    // File entries use the Dir styling but always show DisplayName, so the
                    // full-path option does not affect them.
                    if (linkTo.Count > 0)
                    {

                        drawnBounds = GraphicsUtil.DrawString(g, drawPoint, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0
                            , "File", comFont, Color.SeaShell, Color.Navy
                        );
                        bounds = (first == true) ? drawnBounds : Rectangle.Union(bounds, drawnBounds);
                        first = false;

                        //次へ
                        drawPoint.Offset(0, drawnBounds.Height + 2);
                        drawPoint.Offset(10, 0);

                        foreach (LinkTo item in linkTo)
                        {

                            // The same precondition as above: Sync must have produced an entry for
                            // every valid file link.
                            DrawnAreaRectangle<LinkTo> find = _drawnLinkToList.Find(item);
                            Color lineColor = (find.Selected == true) ? Color.Red : Color.Black;
                            Font font = (find.Selected == true) ? linkFont : linkedFont;
                            if (item.IsDeadLink == true) font = linkDeadFont;
                            Point workPoint = drawPoint;

                            //マークしている場合
                            if (find.Key.Marked == true)
                            {
                                Rectangle ellipse = new Rectangle(new Point(drawPoint.X, drawPoint.Y + 3), new Size(8, 8));
                                using (Pen pen = new Pen(Color.Black))
                                using (Brush brush = new SolidBrush(find.Key.MarkColor))
                                {
                                    g.FillEllipse(brush, ellipse);
                                    g.DrawEllipse(pen, ellipse);
                                }
                                workPoint.Offset(ellipse.Width + 2, 0);
                            }

                            //描画
                            drawnBounds = GraphicsUtil.DrawString(g, workPoint, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0
                                    , item.DisplayName, font, Color.White, lineColor
                            );

                            //描画箇所保存
                            find.BeDrawnOnBounds = drawnBounds;

                            //外接矩形へ
                            bounds = (first == true) ? drawnBounds : Rectangle.Union(bounds, drawnBounds);
                            first = false;

                            //次へ
                            drawPoint.Offset(0, drawnBounds.Height + 4);

                        }

                        //戻す
                        drawPoint.Offset(-10, 0);
                        drawPoint.Offset(0, 2);

                    }

                }

                //記録
                _beDrawnOnBoundsCustom = bounds;

            }

        }

        #endregion

        #region プロパティ

        //リンク先
        [Category("リンク先")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("リンク先のアイテム一覧です")]
        public LinkToList LinkedItems
        {
            // Returns the stored list itself, so changes made through it appear on the next paint.
            get { return _linkToList; }
        }

        //display linked items
        [Category("リンク先")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("リンク先のパスを表示するかどうかを設定します")]
        [DefaultValue(true)]
        public bool DisplayLinkedItems
        {
            get { return _displayLinkedItems; }
            set
            {
                // Repaints only on a real change, so assigning the same value causes no redraw.
                if (value.Equals(_displayLinkedItems) == false)
                {
                    _displayLinkedItems = value;
                    Refresh();
                }
            }
        }

        [Category("リンク先")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("リンク先をフルパスで表示するかどうかを設定します")]
        [DefaultValue(true)]
        public bool DisplayLongDirectoryName
        {
            get { return _displayLongDirectoryName; }
            set
            {
                // Same change check as DisplayLinkedItems; a change repaints the labels, because
                // DrawCustom reads this flag for the Dir group.
                if (value.Equals(_displayLongDirectoryName) == false)
                {
                    _displayLongDirectoryName = value;
                    Refresh();
                }
            }
        }

        #endregion

        #region コンストラクタ / デストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BusinessFilerLine() : base()
        {
            // The parameterless constructor applies the same defaults as the other constructors.
            _linkToList = new LinkToList();
            _displayLinkedItems = true;
            _displayLongDirectoryName = true;
        }

        #endregion

        #region シリアライズ / デシリアライズ

        /// <summary>
        /// コンストラクタ(デシリアライズ)
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected BusinessFilerLine(
                    System.Runtime.Serialization.SerializationInfo info,
                    System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {

            //同名の型で保存されているはず。
            _linkToList = (LinkToList)info.GetValue("_linkToList", typeof(LinkToList));
            // These keys must match those written in GetObjectData; if a key is missing from the
            // stream, GetValue throws SerializationException.
            _displayLinkedItems = (bool)info.GetValue("_displayLinkedItems", typeof(bool));
            _displayLongDirectoryName = (bool)info.GetValue("_displayLongDirectoryName", typeof(bool));

        }

        /// <summary>
        /// シリアライズ情報の取得
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(
                    System.Runtime.Serialization.SerializationInfo info,
                    System.Runtime.Serialization.StreamingContext context)
        {
            // Base state is written first, then the three fields under the names the deserializing
            // constructor reads.
            base.GetObjectData(info, context);
            info.AddValue("_linkToList", _linkToList);
            info.AddValue("_displayLinkedItems", _displayLinkedItems);
            info.AddValue("_displayLongDirectoryName", _displayLongDirectoryName);
        }

        #endregion

        #region 継承

        /// <summary>
        /// 指定したインスタンスのプロパティをコピーする(シャロー)
        /// </summary>
        /// <param name="target">コピー先ライン情報</param>
        public void Assign(BusinessFilerLine target)
        {

            // The target's list is cleared and refilled with the same LinkTo references, so the
            // copy shares its LinkTo objects with this wire, as the summary's shallow copy says.
            base.Assign(target);

            //リンク先
            target._linkToList.Clear();
            target._linkToList.AddRange(_linkToList);
            target._displayLinkedItems = _displayLinkedItems;
            target._displayLongDirectoryName = _displayLongDirectoryName;

        }

        /// <summary>
        /// 複製を返す
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public override object Clone()
        {

            // Starts from a two-point wire at the origin; Assign then copies this wire's state
            // into it, beginning with base.Assign.
            BusinessFilerLine obj = new BusinessFilerLine(new Point[] { new Point(0, 0), new Point(0, 0) });
            Assign(obj);
            return obj;

        }

        #endregion

    }
}
