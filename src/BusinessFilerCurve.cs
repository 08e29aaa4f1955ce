/*
 * A curve shape that also carries a list of link targets and draws them as labelled URL, directory
 * and file groups next to the curve's end. DrawCustom syncs _drawnLinkToList with the valid links
 * and records the rectangle of every label it draws. Hit testing, the cursor, hover highlighting
 * and click handling all look labels up through those recorded rectangles, so they follow the most
 * recent paint. A left click on a label runs its target path through
 * BusinessCommonResource.ExecSettings.Do, and a right click opens a small menu to toggle a mark or
 * remove the link. Assign, Clone and the serialization members copy or persist the list together
 * with both display flags.
 */
#region Using
using System;
using System.IO;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;
#endregion

namespace SoulLinkMap
{
    [Serializable()]
    public class BusinessFilerCurve : GraphicsCurve, IIncludeLinkToList
    {
        #region フィールド
        /// <summary>
        /// Link targets owned by this curve and the source of every drawn label; the point
        /// constructors and the deserialization constructor create it.
        /// </summary>
        protected LinkToList _linkToList;
        /// <summary>
        /// When false, DrawCustom skips all three label groups, and hit testing, hover and clicks
        /// ignore the labels.
        /// </summary>
        protected bool _displayLinkedItems;
        /// <summary>
        /// Affects only the directory group: true draws each TargetPath, false draws its
        /// DisplayName.
        /// </summary>
        protected bool _displayLongDirectoryName;

        /// <summary>
        /// Pairs each valid LinkTo with the rectangle where it was last drawn and a selected flag;
        /// DrawCustom rebuilds it through Sync and the mouse handlers search it.
        /// </summary>
        protected DrawnLinkToList _drawnLinkToList = new DrawnLinkToList();
        #endregion

        #region プロパティ
        [Category("リンク先")]
        [ReadOnly(false)]
        [Browsable(true)]
        [Description("リンク先のアイテム一覧です")]
        public LinkToList LinkedItems
        {
            // Returns the field itself, so changes made through this property change the curve's
            // own list.
            get {
                return _linkToList;
            }
        }

        [Description("リンク先のパスを表示するかどうかを設定します")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(true)]
        [Category("リンク先")]
        public bool DisplayLinkedItems {
            get {
                return _displayLinkedItems;
            }

            set {
                // Repaints only on an actual change, so assigning the current value costs nothing.
                if (! value.Equals(_displayLinkedItems)) {
                    _displayLinkedItems = value;
                    this.Refresh();
                    return;
                }

            }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        [Category("リンク先")]
        [Description("リンク先をフルパスで表示するかどうかを設定します")]
        [ReadOnly(false)]
        public bool DisplayLongDirectoryName
        {
            get {
                return _displayLongDirectoryName;
            }

            set {
                // Repaints only on an actual change; ControlContextMenu and the menu handler rely
                // on this so that re-syncing the check mark does not trigger extra refreshes.
                if (!value.Equals(_displayLongDirectoryName))
                {
                    _displayLongDirectoryName = value;
                    this.Refresh();
                    return;
                }

            }
        }
        #endregion

        #region コンストラクタ
        public BusinessFilerCurve(Point[] points) : base(points)
		{
            // Both flags start true, matching the DefaultValue(true) attributes that the property
            // grid uses for reset.
            _linkToList = new LinkToList();
            _displayLinkedItems = true;
            _displayLongDirectoryName = true;
        }

		public BusinessFilerCurve(IIncludeChildGraphics parent, Point[] points) : base(parent, points)
		{
            _linkToList = new LinkToList();
            _displayLinkedItems = true;
            _displayLongDirectoryName = true;
        }

        /// <summary>
        /// Does not create _linkToList, so the list stays null and both display flags stay false
        /// until something assigns them.
        /// </summary>
        public BusinessFilerCurve()
        {
        }
		#endregion

		#region 動作メソッド
		#region コンテキストメニューの作成
		/// <summary>
		/// Appends a separator, the edit-links item and the full-path toggle after the base items.
		/// The toggle is registered under the key "OnDisplayLongDirectoryName" so that
		/// ControlContextMenu and its handler can find it.
		/// </summary>
		protected override void CreateContextMenuStrip()
        {
            base.CreateContextMenuStrip();

			ToolStripSeparator menuItemLine = new ToolStripSeparator();
			menuItemLine.Name = "Separator100";
			_contextMenu.Items.Add(menuItemLine);

            //----------------------------------------
            // 「リンク先を編集する」メニューの追加
            //----------------------------------------
            ToolStripMenuItem menuItem = new ToolStripMenuItem("リンク先を編集する(&Q)", null, new EventHandler(OnEditLinkToList_Click), "OnEditLinkToList");
            _contextMenu.Items.Add(menuItem);

            //----------------------------------------
            // 「リンク先をフルパスで表示」メニューの追加
            //----------------------------------------
            menuItem = new ToolStripMenuItem("フォルダをフルパス表示(&F)");
            menuItem.Name = "OnDisplayLongDirectoryName";
            menuItem.CheckOnClick = true;
            menuItem.Checked = DisplayLongDirectoryName;
            // CheckOnClick has already flipped Checked when this runs. The handler reads the item
            // back by key and copies its state into DisplayLongDirectoryName, which repaints when
            // the value differs.
            menuItem.CheckedChanged += delegate(object Sender, EventArgs e)
            {
                ToolStripMenuItem m = (ToolStripMenuItem)_contextMenu.Items["OnDisplayLongDirectoryName"];
                DisplayLongDirectoryName = m.Checked;
                return;
            };
			_contextMenu.Items.Add(menuItem);

        }
        #endregion

        #region IsInScreen()
        /// <summary>
        /// A hidden curve never hits. Otherwise the result is exactly the base test, and link
        /// labels are not included here.
        /// </summary>
        public override bool InGraphic(int iX, int iY)
        {
            if (!this.Visible) {
                return false;
            }

            bool flag = base.InGraphic(iX, iY);
            if (flag)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Widens the base action area to cover the drawn link labels, but only while they are
        /// displayed. The label positions are the ones recorded by the most recent DrawCustom.
        /// </summary>
        public override bool InActionArea(int iX, int iY)
        {
            bool flag = base.InActionArea(iX, iY);
            if (!flag && _displayLinkedItems)
            {
                DrawnAreaRectangle<LinkTo> one = _drawnLinkToList.Find(new Point(iX, iY));
                if (one != null)
                {
                    flag = true;
                    return true;
                }
            }
            return flag;
        }

        #endregion
        #region ChangeMouseCursor(Point pt)
        /// <summary>
        /// マウス・ポインタの形状を変更する
        /// このメソッドは滅多に変更する必要はない
        /// </summary>
        /// <param name="pt"></param>
        protected override void ChangeMouseCursor(Point pt)
        {
            // While the curve is hidden or being dragged, the cursor is left untouched and the
            // base logic does not run either.
            if (!this.Visible || this.Dragged) {
                return;
            }

            // Shows a hand cursor over any drawn link label; anywhere else the base class chooses
            // the cursor.
            if (_displayLinkedItems) {
                DrawnAreaRectangle<LinkTo> one = _drawnLinkToList.Find(pt);
                if (one != null) {
                    this.Cursor = Cursors.Hand;
                    return;
                }
            }

            base.ChangeMouseCursor(pt);
        }
        #endregion

        #region OnMouseDown(MouseEventArgs e)
        public override void OnMouseDown(MouseEventArgs e)
        {
            if (!this.Visible) {
                return;
            }

            if (_displayLinkedItems)
            {
                // Clears any previous selection before selecting the label under the pointer, so
                // at most one label is highlighted.
                _drawnLinkToList.ClearSelected();
                DrawnAreaRectangle<LinkTo> one = _drawnLinkToList.Find(new Point(e.X, e.Y));
                if (one != null)
                {
                    _drawnLinkToList.DoSelect(one);
                    // Repaints so the highlight is visible before the command runs or the menu
                    // opens.
                    Refresh();

                    if (e.Button == MouseButtons.Left)
                    {
                        LinkTo linkTo = one.Key;
                        if (linkTo != null)
                        {
                            // Hands the link's TargetPath to the shared execution settings, which
                            // decide how to open it.
                            BusinessCommonResource.ExecSettings.Do(linkTo.TargetPath);
                        }
                        return;
                    }
                    if (e.Button == MouseButtons.Right)
                    {
                        // A fresh menu is built on every right click, and its handlers capture the
                        // clicked entry one.
                        ContextMenuStrip cm = new ContextMenuStrip();

                        //----------------------------------------
                        // 「マークする」メニューの追加
                        //----------------------------------------
                        ToolStripMenuItem menuItem = new ToolStripMenuItem("マーク(&K)");
                        menuItem.CheckOnClick = true;
                        menuItem.Checked = one.Key.Marked;
                        // The handler flips the link's Marked flag itself and repaints. The menu
                        // item's own check state is thrown away with the menu.
                        menuItem.Click += delegate(object Sender, EventArgs ev)
                        {
                            one.Key.Marked = !one.Key.Marked;
                            Refresh();
                            return;
                        };

                        cm.Items.Add(menuItem);

                        //----------------------------------------
                        // メニュー区切り線の追加
                        //----------------------------------------
                        cm.Items.Add(new ToolStripSeparator());

                        //----------------------------------------
                        // 「リンク解除」メニューの追加
                        //----------------------------------------
                        menuItem = new ToolStripMenuItem("リンク解除(&D)");
                        menuItem.Click += delegate(object Sender, EventArgs ev)
                        {
                            // Resyncs the drawn list right after removal so the removed label is
                            // no longer hit-tested before the next paint.
                            _linkToList.Remove(one.Key);
                            _drawnLinkToList.Sync(_linkToList.ValidList());
                            this.Refresh();
                            return;
                        };

                        cm.Items.Add(menuItem);

                        // Cursor.Position is in screen coordinates, which is what
                        // ContextMenuStrip.Show expects, so the menu opens at the pointer.
                        cm.Show(Cursor.Position);                                                           //リンクメニューの位置の決定

                        return;
                    }
                    // Other buttons on a label are swallowed as well, so the base class never
                    // receives a press that lands on a label.
                    return;
                }
            }
            // Presses outside any label, or any press while labels are hidden, go to the base
            // handling.
            base.OnMouseDown(e);

            return;
        }
        #endregion

        #region OnMouseMove(MouseEventArgs e)
        public override void OnMouseMove(MouseEventArgs e)
        {
            if (!this.Visible) {
                return;
            }

            if (!this.Dragged)
            {
                bool redraw = false;

                if (!redraw && _displayLinkedItems)
                {
                    // Hover tracking remembers the previously selected label and then moves the
                    // selection to whatever label is under the pointer, if any.
                    DrawnAreaRectangle<LinkTo> curItem = _drawnLinkToList.SelectedItem;
                    _drawnLinkToList.ClearSelected();
                    DrawnAreaRectangle<LinkTo> pt = _drawnLinkToList.Find(new Point(e.X, e.Y));
                    if (pt != null) {
                        pt.Selected = true;
                    }
                    // Repaints only when the hovered label changes. Moving from label A to empty
                    // space gives curItem = A and pt = null, so it repaints; moving within A
                    // compares A with A, so it does not.
                    redraw = (null != curItem && !curItem.Equals(pt) || null != pt && !pt.Equals(curItem));
                }
                if (redraw) {
                    this.Refresh();
                }
            }
            // Runs the base move handling every time, including during a drag.
            base.OnMouseMove(e);
        }
        #endregion

        #region OnEditLinkToList_Click(object sender, EventArgs e)
        private void OnEditLinkToList_Click(object sender, System.EventArgs e)
        {
            // Wraps this single curve in a one-element list so the shared link editor dialog can
            // work on it. The dialog is shown modally and disposed when it closes.
            BusinessFilerGraphicsBaseList graphicsList = new BusinessFilerGraphicsBaseList(new GraphicsBaseList() { this });
            using (GraphicsEditLinkToList dlg = new GraphicsEditLinkToList())
            {
                dlg.BodyList = graphicsList;
                dlg.ShowDialog();
            }
        }
        #endregion

        #region メニューがクリックされたときはこちら
        /// <summary>
        /// リンク先を表示するメニュー項目がクリックされたときに
        /// DisplayLinkedItems プロパティを反転した値にして
        /// 変更を画面に反映させる
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベント引数</param>
        private void menuItem_CheckedChanged(object sender, System.EventArgs e)
        {
            DisplayLinkedItems = !DisplayLinkedItems;
            return;
        }
        #endregion

        #region コンテキストメニューの表示開始前制御
        /// <summary>
        /// コンテクストメニューの項目を状況に応じたものに整える
        /// </summary>
        protected override void ControlContextMenu() 
        {
            // Runs before the menu is shown, so the items match the current state.
            base.ControlContextMenu();

			// Depends on CreateContextMenuStrip having added the item under this key.
			ToolStripMenuItem menuItem = (ToolStripMenuItem)_contextMenu.Items["OnDisplayLongDirectoryName"];
            // Full-path display affects only directory labels, so the toggle is enabled only when
            // at least one directory link exists.
            menuItem.Enabled = _linkToList.DirectoryCount > 0;
            // Re-syncs the check mark with the property. Any CheckedChanged this raises writes
            // back the same value, and the setter ignores that.
            menuItem.Checked = DisplayLongDirectoryName;
						
            return;
        }
        #endregion

        #region DrawCustom(Graphics Graphics)
        /// <summary>
        /// サブクラスで定義可能な追加の図形を描画する。
        /// 派生クラスで追加の描画処理を行う場合にオーバーロードする
        /// </summary>
        /// <param name="g">描画対象のGraphicsオブジェクト</param>
        protected override void DrawCustom(Graphics g)
        {
            // Syncs before the empty check, so entries for removed links are dropped even when the
            // list is now empty.
            _drawnLinkToList.Sync(_linkToList.ValidList());

            {
                int size = _linkToList.Count;
                // With no links, the method returns before _beDrawnOnBoundsCustom is assigned here
                // and nothing is drawn.
                if (size.Equals(0)) {
                    return;
                }
            }

            Rectangle rect = new Rectangle();
            Rectangle rectBounds = new Rectangle();
            // first marks that rectBounds holds no value yet. Union with the empty Rectangle at
            // (0,0) would stretch the bounds to the origin: (0,0,0,0) united with (100,100,10,10)
            // gives (0,0,110,110).
            bool first = true;

            // フォルダ名描画開始座標
            Rectangle rectOwner = GraphicsUtil.GetBounds(
                _beDrawnOnBoundsSoulCount,
                _beDrawnOnBoundsSoulMateCount,
                _beDrawnOnBoundsParentCount,
                _beDrawnOnBoundsChildCount,
                _beDrawnOnBoundsAttributes, _beDrawnOnBoundsSoulMateLink);

            // By default the labels start at the curve's last composition point, its end.
            Point ptDrawBin = _compositionPoints[_compositionPoints.Count-1].XY;
            // If GetBounds returned a non-empty rectangle, the labels start 2 px below its
            // bottom-left corner. Otherwise they start at the end point, shifted right by half the
            // outer frame width plus 4 px.
            if (!rectOwner.Equals(new Rectangle()))
            {
                ptDrawBin = new Point(rectOwner.Left, rectOwner.Bottom);
                ptDrawBin.Offset(0, 2);
            }
            else
            {
                ptDrawBin.Offset(OutsideFrameWidth / 2 + 4, 0);
            }

            // The fonts are created per paint and disposed at the end. font and fontNormal share
            // the same settings; the first is used for group headers and the second for directory
            // and file items.
            using (Font font = new Font("MS UI Gothic", 10f))
            using (Font fontNormal = new Font("MS UI Gothic", 10f))
            using (Font fontUnderline = new Font("MS UI Gothic", 10f, FontStyle.Underline))
            using (Font fontStrikeout = new Font("MS UI Gothic", 10f, FontStyle.Strikeout))
            {

                // URL表示処理
                if (_displayLinkedItems)
                {
                    // URL group: a dark green "Url" header, then each valid URL link on its own
                    // row, indented 10 px.
                    LinkToList oneSrcList = _linkToList.ValidUrlList();
                    if (oneSrcList.Count > 0)
                    {
                        rect = GraphicsUtil.DrawString(g,
                            ptDrawBin, DrawSide.RIGHT_SIDE,
                            DrawOutsideFrameType.ROUNDED_RECTANGLE,
                            2, DashStyle.Solid, 0,
                            "Url", font,
                            Color.SeaShell, Color.DarkGreen);

                        rectBounds = first == true ? rect : Rectangle.Union(rectBounds, rect);
                        first = false;
                        // Moves down by the header height plus 2 px. With a 16 px header at y =
                        // 100, the first item row starts at y = 118.
                        ptDrawBin.Offset(0, rect.Height + 2);

                        ptDrawBin.Offset(10, 0);
                        foreach (LinkTo one in oneSrcList)
                        {
                            // Relies on the Sync call above having added an entry for every valid
                            // link.
                            DrawnAreaRectangle<LinkTo> two = _drawnLinkToList.Find(one);
                            // URLs are always underlined, and drawn red when hovered or selected
                            // and blue otherwise. Dead links switch to strikeout.
                            Color color = two.Selected ? Color.Red : Color.Blue;
                            Font ft = fontUnderline;
                            if (one.IsDeadLink) {
                                ft = fontStrikeout;
                            }

                            Point pt = ptDrawBin;

                            if (two.Key.Marked)
                            {
                                // The mark is an 8×8 circle in the link's MarkColor, placed 3 px
                                // below the row top. The text then moves right by 10 px (8 + 2).
                                Rectangle rectMark = new Rectangle(new Point(ptDrawBin.X, ptDrawBin.Y+3), new Size(8, 8));
                                using (Pen penMark = new Pen(System.Drawing.Color.Black))
                                using (Brush brushMark = new SolidBrush(two.Key.MarkColor))
                                {
                                    g.FillEllipse(brushMark, rectMark);
                                    g.DrawEllipse(penMark, rectMark);
                                }
                                pt.Offset(rectMark.Width + 2, 0); 
                            }

                            rect = GraphicsUtil.DrawString(g,
                                pt, DrawSide.RIGHT_SIDE,
                                DrawOutsideFrameType.ROUNDED_RECTANGLE,
                                2, DashStyle.Solid, 0,
                                one.DisplayName, ft, Color.White, color);

                            // Stores the label rectangle so that hit testing, the cursor and
                            // clicks match exactly what was drawn.
                            two.BeDrawnOnBounds = rect;
                            rectBounds = first == true ? rect : Rectangle.Union(rectBounds, rect);
                            first = false;
                            // Each item row advances by its own height plus 4 px, so rows of
                            // different heights stack without overlapping.
                            ptDrawBin.Offset(0, rect.Height + 4);
                        }
                        // Removes the 10 px indent and adds a 2 px gap before the next group
                        // header.
                        ptDrawBin.Offset(-10, 0);
                        ptDrawBin.Offset(0, 2);
                    }
                }

                // フォルダ項目表示処理
                if (_displayLinkedItems)
                {
                    // Directory group: an orange-red "Dir" header, then items drawn in black
                    // normally and in red with underline when selected.
                    LinkToList oneSrcList = _linkToList.ValidDirectoryList();
                    if (oneSrcList.Count > 0)
                    {
                        rect = GraphicsUtil.DrawString(g,
                            ptDrawBin, DrawSide.RIGHT_SIDE,
                            DrawOutsideFrameType.ROUNDED_RECTANGLE,
                            2, DashStyle.Solid, 0,
                            "Dir", font,
                            Color.SeaShell, Color.OrangeRed);

                        rectBounds = first == true ? rect : Rectangle.Union(rectBounds, rect);
                        first = false;
                        ptDrawBin.Offset(0, rect.Height + 2);

                        ptDrawBin.Offset(10, 0);
                        foreach (LinkTo one in oneSrcList)
                        {
                            DrawnAreaRectangle<LinkTo> two = _drawnLinkToList.Find(one);
                            string linkToName = null;
                            // The full TargetPath or only DisplayName is shown, following the flag
                            // that the context menu toggle controls.
                            if (_displayLongDirectoryName)
                            {
                                linkToName = one.TargetPath;
                            }
                            else
                            {
                                linkToName = one.DisplayName;
                            }
                            Color color = two.Selected ? Color.Red : Color.Black;
                            Font ft = two.Selected ? fontUnderline : fontNormal;
                            if (one.IsDeadLink) {
                                ft = fontStrikeout;
                            }

                            Point pt = ptDrawBin;

                            if (two.Key.Marked)
                            {
                                Rectangle rectMark = new Rectangle(new Point(ptDrawBin.X, ptDrawBin.Y+3), new Size(8, 8));
                                using (Pen penMark = new Pen(System.Drawing.Color.Black))
                                using (Brush brushMark = new SolidBrush(two.Key.MarkColor))
                                {
                                    g.FillEllipse(brushMark, rectMark);
                                    g.DrawEllipse(penMark, rectMark);
                                }
                                pt.Offset(rectMark.Width + 2, 0);
                            }

                            rect = GraphicsUtil.DrawString(g,
                                pt, DrawSide.RIGHT_SIDE,
                                DrawOutsideFrameType.ROUNDED_RECTANGLE,
                                2, DashStyle.Solid, 0,
                                linkToName, ft, Color.White, color);

                            two.BeDrawnOnBounds = rect;
                            rectBounds = first == true ? rect : Rectangle.Union(rectBounds, rect);
                            first = false;
                            ptDrawBin.Offset(0, rect.Height + 4);
                        }
                        ptDrawBin.Offset(-10, 0);
                        ptDrawBin.Offset(0, 2);
                    }
                }

                // ファイル項目表示処理
                if (_displayLinkedItems)
                {
                    // File group: a navy "File" header. Items are styled like directories but
                    // always show DisplayName.
                    LinkToList oneSrcList = _linkToList.ValidFileList();
                    if (oneSrcList.Count > 0)
                    {
                        rect = GraphicsUtil.DrawString(g,
                            ptDrawBin, DrawSide.RIGHT_SIDE,
                            DrawOutsideFrameType.ROUNDED_RECTANGLE,
                            2, DashStyle.Solid, 0,
                            "File", font,
                            Color.SeaShell, Color.Navy);

                        rectBounds = first == true ? rect : Rectangle.Union(rectBounds, rect);
                        first = false;
                        ptDrawBin.Offset(0, rect.Height + 2);

                        ptDrawBin.Offset(10, 0);
                        foreach (LinkTo one in oneSrcList)
                        {
                            DrawnAreaRectangle<LinkTo> two = _drawnLinkToList.Find(one);
                            Color color = two.Selected ? Color.Red : Color.Black;
                            Font ft = two.Selected ? fontUnderline : fontNormal;
                            if (one.IsDeadLink) {
                                ft = fontStrikeout;
                            }

                            Point pt = ptDrawBin;

                            if (two.Key.Marked)
                            {
                                Rectangle rectMark = new Rectangle(new Point(ptDrawBin.X, ptDrawBin.Y+3), new Size(8, 8));
                                using (Pen penMark = new Pen(System.Drawing.Color.Black))
                                using (Brush brushMark = new SolidBrush(two.Key.MarkColor))
                                {
                                    g.FillEllipse(brushMark, rectMark);
                                    g.DrawEllipse(penMark, rectMark);
                                }
                                pt.Offset(rectMark.Width + 2, 0);
                            }

                            rect = GraphicsUtil.DrawString(g,
                                pt, DrawSide.RIGHT_SIDE,
                                DrawOutsideFrameType.ROUNDED_RECTANGLE,
                                2, DashStyle.Solid, 0,
                                one.DisplayName, ft, Color.White, color);

                            two.BeDrawnOnBounds = rect;
                            rectBounds = first == true ? rect : Rectangle.Union(rectBounds, rect);
                            first = false;
                            ptDrawBin.Offset(0, rect.Height + 4);
                        }
                        ptDrawBin.Offset(-10, 0);
                        ptDrawBin.Offset(0, 2);
                    }
                }

				// Covers every header and label drawn. When labels are hidden, all three groups
				// are skipped and this stays the empty Rectangle.
				_beDrawnOnBoundsCustom = rectBounds;
				return;
			}
		}
		#endregion
		#endregion
		#region 動作メソッド
        /// <summary>
        /// Copies base state first, then clears the target's own list and refills it from this one.
        /// The target therefore needs a non-null _linkToList.
        /// </summary>
        public void Assign(BusinessFilerCurve target)
        {
            base.Assign(target);
            target._linkToList.Clear();
            target._linkToList.AddRange(_linkToList);
            target._displayLinkedItems = _displayLinkedItems;
            target._displayLongDirectoryName = _displayLongDirectoryName;
        }

		#endregion
		#region データの複製
        public override object Clone()
        {
            // Uses the two-point constructor because it creates _linkToList, which Assign clears
            // and refills.
            BusinessFilerCurve graphics = new BusinessFilerCurve(new Point[] { new Point(0,0), new Point(0,0)});
            Assign(graphics);
            return graphics;
        }

		#endregion

		#region シリアライズ・デシリアライズ
        #region コンストラクタ
        /// <summary>
        /// Reads the three keys written by GetObjectData. Unlike _tension in GraphicsCurve, a
        /// missing key is not caught, so GetValue throws SerializationException.
        /// </summary>
        protected BusinessFilerCurve(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
            _linkToList = (LinkToList)info.GetValue("_linkToList", typeof(LinkToList));
            _displayLinkedItems = (bool)info.GetValue("_displayLinkedItems", typeof(bool));
            _displayLongDirectoryName = (bool)info.GetValue("_displayLongDirectoryName", typeof(bool));
        }
        #endregion

        #region オブジェクトのシリアライズ
        /// <summary>
        /// The key names must match the ones the deserialization constructor reads.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // シリアライズ情報にオブジェクトを追加する
            info.AddValue("_linkToList", _linkToList);
            info.AddValue("_displayLinkedItems", _displayLinkedItems);
            info.AddValue("_displayLongDirectoryName", _displayLongDirectoryName);
        }
        #endregion
        #endregion
    }
}
