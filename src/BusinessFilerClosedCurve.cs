/*
 * A closed-curve figure that carries a list of link targets and an optional background image.
 * FillFigure draws the image, clipped to the curve's outline. DrawCustom then lays out the links
 * to the right of the figure as labels grouped under Url, Dir and File headers, and stores each
 * label's rectangle in _drawnLinkToList. The hit tests, cursor changes and mouse handlers look
 * links up in those rectangles, so they act on the layout from the last paint. The extra
 * context-menu items edit the links, the directory display and the image, and the serialization
 * pair saves the image path rather than the image itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;

namespace SoulLinkMap
{
    /// <summary>
    /// 図形情報を保持するクラスです。
    /// </summary>
    [Serializable()]
    public class BusinessFilerClosedCurve : GraphicsClosedCurve, IIncludeLinkToList
    {
        /// <summary>
        /// Holds every link of this figure. Drawing and the label context menu use ValidList and
        /// its Url, Directory and File subsets, while the early exit in DrawCustom checks the full
        /// Count.
        /// </summary>
        protected LinkToList _linkToList;
        /// <summary>
        /// When false, DrawCustom draws no labels, and the hit tests and mouse handlers ignore
        /// label rectangles.
        /// </summary>
        protected bool _displayLinkedItems;
        protected bool _displayLongDirectoryName;
        protected bool _displayImage;
        /// <summary>
        /// Loaded image. The ImagePath setter keeps it paired with _imagePath, and FillFigure draws
        /// it only when _displayImage is also true.
        /// </summary>
        protected Image _image;
        protected string _imagePath;
        protected ImageSizeModeList _imageSizeMode;
        /// <summary>
        /// The field initializer runs for every constructor, including the serialization
        /// constructor. GetObjectData never writes this list, so it starts empty and is rebuilt by
        /// Sync and DrawCustom on each paint.
        /// </summary>
        protected DrawnLinkToList _drawnLinkToList = new DrawnLinkToList();

        /// <summary>
        /// Starts with no links, labels and full directory paths shown, no image, and Zoom
        /// placement. The constructor below sets the same defaults, so change both together.
        /// </summary>
        public BusinessFilerClosedCurve(Point[] points)
            : base(points)
        {
            _linkToList = new LinkToList();
            _displayLinkedItems = true;
            _displayLongDirectoryName = true;
            _displayImage = true;
            _image = null;
            _imagePath = null;
            _imageSizeMode = ImageSizeModeList.Zoom;
        }

        public BusinessFilerClosedCurve(IIncludeChildGraphics parent, Point[] points)
            : base(parent, points)
        {
            _linkToList = new LinkToList();
            _displayLinkedItems = true;
            _displayLongDirectoryName = true;
            _displayImage = true;
            _image = null;
            _imagePath = null;
            _imageSizeMode = ImageSizeModeList.Zoom;
        }

        /// <summary>
        /// Adds this figure's items after the base menu. Handlers find items again through their
        /// Name strings, so every Name below must match the string used in the lookups in the
        /// handlers, in OnImageSizeModeCheckedChanged and in ControlContextMenu.
        /// </summary>
        protected override void CreateContextMenuStrip()
        {
            base.CreateContextMenuStrip();
            {
                ToolStripSeparator separator = new ToolStripSeparator();
                separator.Name = "Separator100";
                _contextMenu.Items.Add(separator);
            }
            {
                _contextMenu.Items.Add(new ToolStripMenuItem("リンク先を編集する(&Q)", null, new EventHandler(OnEditLinkToList_Click), "OnEditLinkToList"));
            }
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem("フォルダをフルパス表示(&F)");
                menuItem.Name = "OnDisplayLongDirectoryName";
                menuItem.CheckOnClick = true;
                menuItem.Checked = this.DisplayLongDirectoryName;
                // The handler reads the item back from _contextMenu by name instead of using its
                // sender. Renaming the item breaks the cast lookup here and in ControlContextMenu.
                menuItem.CheckedChanged += (a, b) =>
                {
                    ToolStripMenuItem m = (ToolStripMenuItem)_contextMenu.Items["OnDisplayLongDirectoryName"];
                    DisplayLongDirectoryName = m.Checked;
                };
                _contextMenu.Items.Add(menuItem);
            }
            {
                ToolStripSeparator separator = new ToolStripSeparator();
                separator.Name = "Separator101";
                _contextMenu.Items.Add(separator);
            }
            {
                ToolStripMenuItem contextMenu = new ToolStripMenuItem("画像を貼り付け(&G)");
                contextMenu.Name = "OnSetImage";
                contextMenu.Click += new EventHandler(OnSetImage_Click);
                _contextMenu.Items.Add(contextMenu);
            }
            {
                // The five placement items act as a radio group. Each has CheckOnClick, and its
                // CheckedChanged handler passes the item and its mode to
                // OnImageSizeModeCheckedChanged, which checks the item matching the new mode and
                // unchecks the rest.
                ToolStripMenuItem contextMenu = new ToolStripMenuItem("配置方法(&A)");
                contextMenu.Name = "OnSizeModeImage";
                _contextMenu.Items.Add(contextMenu);

                {
                    ToolStripMenuItem subMenu = new ToolStripMenuItem("AutoSize(&A)");
                    subMenu.Name = "OnAutoSize";
                    subMenu.ToolTipText = "図形サイズは、格納しているイメージと同じ大きさになります";
                    subMenu.CheckOnClick = true;
                    subMenu.Checked = (_imageSizeMode.Equals(ImageSizeModeList.AutoSize));
                    subMenu.CheckedChanged += (a, b) =>
                    {
                        // Find with searchAllChildren true returns an array. Indexing [0] throws
                        // if no item named OnAutoSize exists, so this name must match the one
                        // assigned above.
                        OnImageSizeModeCheckedChanged((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnAutoSize", true)[0], ImageSizeModeList.AutoSize);
                    };
                    contextMenu.DropDown.Items.Add(subMenu);
                }
                {
                    ToolStripMenuItem subMenu = new ToolStripMenuItem("CenterImage(&C)");
                    subMenu.Name = "OnCenterImage";
                    subMenu.ToolTipText = "イメージは中央に表示されます";
                    subMenu.CheckOnClick = true;
                    subMenu.Checked = (_imageSizeMode.Equals(ImageSizeModeList.CenterImage));
                    subMenu.CheckedChanged += (a, b) =>
                    {
                        OnImageSizeModeCheckedChanged((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnCenterImage", true)[0], ImageSizeModeList.CenterImage);
                    };
                    contextMenu.DropDown.Items.Add(subMenu);
                }
                {
                    ToolStripMenuItem subMenu = new ToolStripMenuItem("Normal(&N)");
                    subMenu.Name = "OnNormal";
                    subMenu.ToolTipText = "左上隅に配置されます。イメージの方が大きい場合、イメージはクリップされます";
                    subMenu.CheckOnClick = true;
                    subMenu.Checked = (_imageSizeMode.Equals(ImageSizeModeList.Normal));
                    subMenu.CheckedChanged += (a, b) =>
                    {
                        OnImageSizeModeCheckedChanged((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnNormal", true)[0], ImageSizeModeList.Normal);
                    };
                    contextMenu.DropDown.Items.Add(subMenu);
                }
                {
                    ToolStripMenuItem subMenu = new ToolStripMenuItem("StretchImage(&S)");
                    subMenu.Name = "OnStretchImage";
                    subMenu.ToolTipText = "図形サイズに合うように調整されます";
                    subMenu.CheckOnClick = true;
                    subMenu.Checked = (_imageSizeMode.Equals(ImageSizeModeList.StretchImage));
                    subMenu.CheckedChanged += (a, b) =>
                    {
                        OnImageSizeModeCheckedChanged((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnStretchImage", true)[0], ImageSizeModeList.StretchImage);
                    };
                    contextMenu.DropDown.Items.Add(subMenu);
                }
                {
                    ToolStripMenuItem subMenu = new ToolStripMenuItem("Zoom(&Z)");
                    subMenu.Name = "OnZoom";
                    subMenu.ToolTipText = "イメージのサイズは、サイズ比率を維持したままで拡大または縮小します";
                    subMenu.CheckOnClick = true;
                    subMenu.Checked = (_imageSizeMode.Equals(ImageSizeModeList.Zoom));
                    subMenu.CheckedChanged += (a, b) =>
                    {
                        OnImageSizeModeCheckedChanged((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnZoom", true)[0], ImageSizeModeList.Zoom);
                    };
                    contextMenu.DropDown.Items.Add(subMenu);
                }
            }
            {
                ToolStripMenuItem contextMenu = new ToolStripMenuItem("画像をクリア(&C)");
                contextMenu.Name = "OnClearImage";
                contextMenu.Click += new EventHandler(OnClearImage_Click);
                _contextMenu.Items.Add(contextMenu);
            }
        }

        /// <summary>
        /// A null or empty result from the dialog, such as when it is cancelled, leaves the current
        /// image and path unchanged. Otherwise the ImagePath setter loads the file.
        /// </summary>
        protected void OnSetImage_Click(object sender, EventArgs e)
        {
            ImageCodecList imageCodecList = new ImageCodecList();
            string filePath = imageCodecList.OpenFileDialog();
            if (!string.IsNullOrEmpty(filePath))
            {
                ImagePath = filePath;
            }
        }

        /// <summary>
        /// Setting the path to null also clears _image and repaints, because of the empty-value
        /// branch in the ImagePath setter.
        /// </summary>
        protected void OnClearImage_Click(object sender, EventArgs e)
        {
            ImagePath = null;
        }

        /// <summary>
        /// Only the item that became checked does any work. Setting Checked to false on the other
        /// four items raises their CheckedChanged as well, but sender.Checked is then false, so
        /// those calls return at once and cannot recurse.
        /// </summary>
        private void OnImageSizeModeCheckedChanged(ToolStripMenuItem sender, ImageSizeModeList imageSizeMode)
        {
            if (sender.Checked)
            {
                // Mode is set before the five assignments below, so each comparison reads the new
                // value. For example, picking Zoom leaves only OnZoom checked.
                ImageSizeMode = imageSizeMode;
                ((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnAutoSize", true)[0]).Checked = (_imageSizeMode.Equals(ImageSizeModeList.AutoSize));
                ((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnCenterImage", true)[0]).Checked = (_imageSizeMode.Equals(ImageSizeModeList.CenterImage));
                ((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnNormal", true)[0]).Checked = (_imageSizeMode.Equals(ImageSizeModeList.Normal));
                ((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnStretchImage", true)[0]).Checked = (_imageSizeMode.Equals(ImageSizeModeList.StretchImage));
                ((ToolStripMenuItem)((ToolStripMenuItem)_contextMenu.Items["OnSizeModeImage"]).DropDownItems.Find("OnZoom", true)[0]).Checked = (_imageSizeMode.Equals(ImageSizeModeList.Zoom));
            }
        }

        /// <summary>
        /// Wraps this one figure in a list because the link editor dialog works on a body list. The
        /// dialog is modal and is disposed when it closes.
        /// </summary>
        private void OnEditLinkToList_Click(Object sender, EventArgs e)
        {
            BusinessFilerGraphicsBaseList bodyList = new BusinessFilerGraphicsBaseList(new GraphicsBaseList() { this });
            using (GraphicsEditLinkToList dlg = new GraphicsEditLinkToList())
            {
                dlg.BodyList = bodyList;
                dlg.ShowDialog();
            }
        }

        private void menuItem_CheckedChanged(object sender, EventArgs e)
        {
            DisplayLinkedItems = !DisplayLinkedItems;
        }

        /// <summary>
        /// Runs after the base menu setup. The full-path toggle is enabled only when at least one
        /// directory link exists, and its check mark is refreshed from the property. The placement
        /// and clear items are enabled only while an image path is set.
        /// </summary>
        protected override void ControlContextMenu()
        {
            base.ControlContextMenu();
            ToolStripMenuItem contextMenu = (ToolStripMenuItem)_contextMenu.Items["OnDisplayLongDirectoryName"];
            contextMenu.Enabled = (this._linkToList.DirectoryCount > 0);
            contextMenu.Checked = this.DisplayLongDirectoryName;
            _contextMenu.Items["OnSizeModeImage"].Enabled = !string.IsNullOrEmpty(_imagePath);
            _contextMenu.Items["OnClearImage"].Enabled = !string.IsNullOrEmpty(_imagePath);
        }

        /// <summary>
        /// An invisible figure never reports a hit. Otherwise the result is the base curve test.
        /// </summary>
        public override bool InGraphic(int iX, int iY)
        {
            if (!this.Visible)
            {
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
        /// Extends the base action area with the label rectangles recorded at the last paint. A
        /// point over any link label counts as inside while labels are displayed.
        /// </summary>
        public override bool InActionArea(int iX, int iY)
        {
            bool flag = base.InActionArea(iX, iY);
            if (!flag && this._displayLinkedItems)
            {
                DrawnAreaRectangle<LinkTo> drawnAreaRectangle = this._drawnLinkToList.Find(new Point(iX, iY));
                flag = (drawnAreaRectangle != null);
            }
            return flag;
        }

        /// <summary>
        /// Shows a hand over a link label. Otherwise, or while the figure is hidden or being
        /// dragged, the base cursor logic decides, and the hidden and dragged cases leave the
        /// cursor unchanged.
        /// </summary>
        protected override void ChangeMouseCursor(Point pt)
        {
            if (!this.Visible || this.Dragged)
            {
                return;
            }
            if (this._displayLinkedItems)
            {
                DrawnAreaRectangle<LinkTo> drawnAreaRectangle = this._drawnLinkToList.Find(pt);
                if (drawnAreaRectangle != null)
                {
                    this.Cursor = Cursors.Hand;
                    return;
                }
            }
            base.ChangeMouseCursor(pt);
        }

        /// <summary>
        /// A press on a link label is handled here and returns without calling base.OnMouseDown. As
        /// a result, clicking a label never starts the base figure's press handling. The previous
        /// label selection is cleared on every press, whether or not a label is hit.
        /// </summary>
        public override void OnMouseDown(MouseEventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }
            if (this._displayLinkedItems)
            {
                // Clearing first means a press that misses every label leaves nothing highlighted
                // at the next paint.
                this._drawnLinkToList.ClearSelected();
                DrawnAreaRectangle<LinkTo> drawnAreaRectangle = _drawnLinkToList.Find(new Point(e.X, e.Y));
                if (drawnAreaRectangle != null)
                {
                    _drawnLinkToList.DoSelect(drawnAreaRectangle);
                    this.Refresh();
                    if (e.Button == MouseButtons.Left)
                    {
                        LinkTo linkTo = drawnAreaRectangle.Key;
                        if (linkTo != null)
                        {
                            // A left click on a label passes the link's TargetPath to the shared
                            // execution settings.
                            BusinessCommonResource.ExecSettings.Do(linkTo.TargetPath);
                        }
                        return;
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        // A right click builds a new popup each time, and its lambdas capture the
                        // clicked label. Buttons other than left and right still select the label
                        // and then return without further action.
                        ContextMenuStrip cms = new ContextMenuStrip();
                        ToolStripMenuItem menuItem;
                        menuItem = new ToolStripMenuItem("マーク(&K)");
                        menuItem.CheckOnClick = true;
                        menuItem.Checked = drawnAreaRectangle.Key.Marked;
                        // CheckOnClick only sets the popup's own check mark. Marked itself is
                        // flipped explicitly here, and the repaint draws or removes the colored
                        // dot before the label.
                        menuItem.Click += (a, b) =>
                        {
                            drawnAreaRectangle.Key.Marked = !drawnAreaRectangle.Key.Marked;
                            Refresh();
                        };
                        cms.Items.Add(menuItem);

                        cms.Items.Add(new ToolStripSeparator());

                        menuItem = new ToolStripMenuItem("リンク解除(&D)");
                        menuItem.Click += (a, b) =>
                        {
                            // After removal, the drawn list is synced with the valid list, so the
                            // removed link's rectangle stops answering hit tests even before the
                            // next paint.
                            _linkToList.Remove(drawnAreaRectangle.Key);
                            _drawnLinkToList.Sync(_linkToList.ValidList());
                            Refresh();
                        };
                        cms.Items.Add(menuItem);
                        cms.Show(Cursor.Position);
                    }
                    return;
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Hover highlighting moves the selection to the label under the pointer. It repaints only
        /// when the hovered label changes, so moving within one label or across empty space does
        /// not repaint.
        /// </summary>
        public override void OnMouseMove(MouseEventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }
            if (!this.Dragged)
            {
                bool changeCursor = false;
                if (!changeCursor && this._displayLinkedItems)
                {
                    DrawnAreaRectangle<LinkTo> drawnAreaOld = _drawnLinkToList.SelectedItem;
                    _drawnLinkToList.ClearSelected();
                    DrawnAreaRectangle<LinkTo> drawnAreaNew = _drawnLinkToList.Find(new Point(e.X, e.Y));
                    if (drawnAreaNew != null)
                    {
                        drawnAreaNew.Selected = true;
                    }
                    // True when the pointer entered, left or switched labels. For example, old
                    // null and new set gives true, and old and new being the same entry gives
                    // false.
                    changeCursor = ((drawnAreaOld != null && !drawnAreaOld.Equals(drawnAreaNew)) || (drawnAreaNew != null && !drawnAreaNew.Equals(drawnAreaOld)));
                }
                if (changeCursor)
                {
                    this.Refresh();
                }
            }
            // Base mouse-move handling always runs, including during a drag.
            base.OnMouseMove(e);
        }

        /// <summary>
        /// 背景のイメージを描画描画のクリッピングパスにし、イメージを描画します
        /// </summary>
        protected override void FillFigure(Graphics g)
        {
            base.FillFigure(g);
            // The image is clipped to the closed curve built from the composition points and
            // _tension. Normal and CenterImage place it relative to this.Bounds. StretchImage and
            // Zoom use the curve path's own bounds, rounded outward by Rectangle.Ceiling.
            if (_displayImage && (_image != null))
            {
                Rectangle rectBounds = this.Bounds;
                Point basePt = rectBounds.Location;
                GraphicsPath pathMain = new GraphicsPath();
                pathMain.AddClosedCurve(_compositionPoints.Points, _tension);
                Region region = new Region(pathMain);
                Rectangle bounds = Rectangle.Ceiling(pathMain.GetBounds());

                g.Clip = region;
                // AutoSize draws the same way as Normal: unscaled at the top-left of Bounds, with
                // the clip cutting off whatever falls outside the curve.
                if (_imageSizeMode == ImageSizeModeList.Normal || _imageSizeMode == ImageSizeModeList.AutoSize)
                {
                    g.DrawImage(_image, basePt);
                }
                else if (_imageSizeMode == ImageSizeModeList.CenterImage)
                {
                    Point pt = basePt;
                    // Integer halves of the size difference. For example, Bounds of 200x100 and an
                    // image of 100x40 give an offset of (50, 30). A larger image gives negative
                    // offsets and is clipped on all sides.
                    int X = (this.Bounds.Width - _image.Width) / 2;
                    int Y = (this.Bounds.Height - _image.Height) / 2;
                    pt.Offset(X, Y);
                    g.DrawImage(_image, pt);
                }
                else if (_imageSizeMode == ImageSizeModeList.StretchImage)
                {
                    g.DrawImage(_image, bounds);
                }
                else if (_imageSizeMode == ImageSizeModeList.Zoom)
                {
                    int W = bounds.Width;
                    // Fits the width first, then fits the height if the image would be too tall.
                    // For example, bounds of 200x100 and an image of 400x300 give H = 300*200/400
                    // = 150, which exceeds 100, so W = 400*100/300 = 133 and H = 100. The result
                    // is anchored at the top-left of the bounds, not centered.
                    int H = _image.Height * bounds.Width / _image.Width;
                    if (H > bounds.Height)
                    {
                        W = _image.Width * bounds.Height / _image.Height;
                        H = bounds.Height;
                    }
                    g.DrawImage(_image, new Rectangle(bounds.Location, new Size(W, H)));
                }
                // Removes clipping entirely, so later drawing on this Graphics is not confined to
                // the curve.
                g.ResetClip();
            }
        }

        /// <summary>
        /// Lays the labels out in a downward column: a header for each non-empty group, then one
        /// indented row per link. Each label's drawn rectangle goes into its DrawnAreaRectangle,
        /// and the union of all of them becomes _beDrawnOnBoundsCustom.
        /// </summary>
        protected override void DrawCustom(Graphics g)
        {
            LinkToList linkToList = _linkToList.ValidList();
            // Sync runs before the early exit, so the drawn list is updated on every paint, even
            // when no links exist.
            _drawnLinkToList.Sync(linkToList);
            int cnt = _linkToList.Count;
            if (cnt.Equals(0))
            {
                return;
            }

            bool coordinates;

            Rectangle rectBounds = new Rectangle();
            coordinates = true;

            // If the base figure has already drawn its other annotations, the column starts 2
            // pixels below their combined bounds. Otherwise it starts beside the last composition
            // point, shifted right by half the outside frame width plus 4.
            Rectangle rectMaxBeDrawnOnBounds = GraphicsUtil.GetBounds(new Rectangle[] { _beDrawnOnBoundsSoulCount, _beDrawnOnBoundsSoulMateCount, _beDrawnOnBoundsParentCount, _beDrawnOnBoundsChildCount, _beDrawnOnBoundsAttributes, _beDrawnOnBoundsSoulMateLink });
            Point pt = this._compositionPoints[this._compositionPoints.Count - 1].XY;
            if (!rectMaxBeDrawnOnBounds.Equals(new Rectangle()))
            {
                pt = new Point(rectMaxBeDrawnOnBounds.Left, rectMaxBeDrawnOnBounds.Bottom);
                pt.Offset(0, 2);

            }
            else
            {
                pt.Offset(OutsideFrameWidth / 2 + 4, 0);
            }

            // All four fonts share the same face and size. Plain is used for headers and
            // unselected directory and file rows, underline for URLs and selected rows, and
            // strikeout for dead links.
            using (Font fontUrl = new Font("MS UI Gothic", 10))
            {
                using (Font fontDir = new Font("MS UI Gothic", 10))
                {
                    using (Font fontFile = new Font("MS UI Gothic", 10, FontStyle.Underline))
                    {
                        using (Font fontUrlDead = new Font("MS UI Gothic", 10, FontStyle.Strikeout))
                        {
                            if (this._displayLinkedItems)
                            {
                                LinkToList linkedUrlList = this._linkToList.ValidUrlList();
                                if (linkedUrlList.Count > 0)
                                {
                                    Rectangle rect = GraphicsUtil.DrawString(g, pt, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, "Url", fontUrl, Color.SeaShell, Color.DarkGreen);
                                    // The first label drawn sets rectBounds, and each later one is
                                    // unioned in. If no label is drawn, rectBounds stays an empty
                                    // Rectangle.
                                    rectBounds = ((coordinates) ? (rect) : (Rectangle.Union(rectBounds, rect)));
                                    coordinates = false;

                                    // Items start 2 pixels below the header and are indented 10
                                    // pixels. For example, a header 16 pixels high at y = 100 puts
                                    // the first item at y = 118.
                                    pt.Offset(0, rect.Height + 2);
                                    pt.Offset(10, 0);
                                    foreach (LinkTo linkTo in linkedUrlList)
                                    {
                                        DrawnAreaRectangle<LinkTo> drawnAreaRectangle = this._drawnLinkToList.Find(linkTo);
                                        // Selected is the hover or click state set by the mouse
                                        // handlers. URL text is blue, or red while selected, and
                                        // always underlined unless the link is dead.
                                        Color color = (drawnAreaRectangle.Selected ? Color.Red : Color.Blue);
                                        Font fontUrlDefault = fontFile;
                                        if (linkTo.IsDeadLink)
                                        {
                                            fontUrlDefault = fontUrlDead;
                                        }

                                        Point ptMark = pt;

                                        // A marked link gets an 8x8 dot in its MarkColor, 3 pixels
                                        // down from the row top. The label then shifts right by 10
                                        // pixels, while pt keeps the row's left edge for the next
                                        // row.
                                        if (drawnAreaRectangle.Key.Marked)
                                        {
                                            Rectangle rect2 = new Rectangle(new Point(pt.X, pt.Y + 3), new Size(8, 8));
                                            using (Pen pen = new Pen(Color.Black))
                                            {
                                                using (Brush brush = new SolidBrush(drawnAreaRectangle.Key.MarkColor))
                                                {
                                                    g.FillEllipse(brush, rect2);
                                                    g.DrawEllipse(pen, rect2);
                                                }
                                            }
                                            ptMark.Offset(rect2.Width + 2, 0);
                                        }
                                        {
                                            rect = GraphicsUtil.DrawString(g, ptMark, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, linkTo.DisplayName, fontUrlDefault, Color.White, color);
                                            // This rectangle is what InActionArea,
                                            // ChangeMouseCursor and the mouse handlers test
                                            // against until the next paint.
                                            drawnAreaRectangle.BeDrawnOnBounds = rect;
                                            rectBounds = ((coordinates) ? (rect) : (Rectangle.Union(rectBounds, rect)));
                                            coordinates = false;

                                            // Rows are spaced by the drawn label height plus 4.
                                            // After the group, the indent is removed and a further
                                            // 2-pixel gap is added before the next header.
                                            pt.Offset(0, rect.Height + 4);
                                        }
                                    }
                                    pt.Offset(-10, 0);
                                    pt.Offset(0, 2);
                                }
                            }
                            if (this._displayLinkedItems)
                            {
                                LinkToList linkedDirectoryList = this._linkToList.ValidDirectoryList();
                                if (linkedDirectoryList.Count > 0)
                                {
                                    Rectangle rect = GraphicsUtil.DrawString(g, pt, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, "Dir", fontUrl, Color.SeaShell, Color.OrangeRed);
                                    rectBounds = ((coordinates) ? (rect) : (Rectangle.Union(rectBounds, rect)));
                                    coordinates = false;

                                    pt.Offset(0, rect.Height + 2);
                                    pt.Offset(10, 0);
                                    foreach (LinkTo linkTo in linkedDirectoryList)
                                    {
                                        DrawnAreaRectangle<LinkTo> drawnAreaRectangle = this._drawnLinkToList.Find(linkTo);
                                        string directoryName = null;
                                        if (this._displayLongDirectoryName)
                                        {
                                            // The full-path setting affects only directory rows.
                                            // When it is on, the row shows TargetPath; when it is
                                            // off, it shows DisplayName. URL and file rows always
                                            // show DisplayName.
                                            directoryName = linkTo.TargetPath;
                                        }
                                        else
                                        {
                                            directoryName = linkTo.DisplayName;
                                        }
                                        // Directory rows are black and switch to red and
                                        // underlined while selected. A dead link's strikeout
                                        // overrides either font.
                                        Color color = ((drawnAreaRectangle.Selected) ? Color.Red : Color.Black);
                                        Font fontUrlDefault = ((drawnAreaRectangle.Selected) ? fontFile : fontDir);
                                        if (linkTo.IsDeadLink)
                                        {
                                            fontUrlDefault = fontUrlDead;
                                        }

                                        Point ptMark = pt;

                                        if (drawnAreaRectangle.Key.Marked)
                                        {
                                            Rectangle rect2 = new Rectangle(new Point(pt.X, pt.Y + 3), new Size(8, 8));
                                            using (Pen pen = new Pen(Color.Black))
                                            {
                                                using (Brush brush = new SolidBrush(drawnAreaRectangle.Key.MarkColor))
                                                {
                                                    g.FillEllipse(brush, rect2);
                                                    g.DrawEllipse(pen, rect2);
                                                }
                                            }
                                            ptMark.Offset(rect2.Width + 2, 0);
                                        }
                                        {
                                            rect = GraphicsUtil.DrawString(g, ptMark, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, directoryName, fontUrlDefault, Color.White, color);
                                            drawnAreaRectangle.BeDrawnOnBounds = rect;
                                            rectBounds = ((coordinates) ? (rect) : (Rectangle.Union(rectBounds, rect)));
                                            coordinates = false;

                                            pt.Offset(0, rect.Height + 4);
                                        }
                                    }
                                    pt.Offset(-10, 0);
                                    pt.Offset(0, 2);
                                }
                            }
                            if (this._displayLinkedItems)
                            {
                                // File rows follow the same layout and coloring as directory rows,
                                // but always show DisplayName under a navy File header.
                                LinkToList linkedFileList = this._linkToList.ValidFileList();
                                if (linkedFileList.Count > 0)
                                {
                                    Rectangle rect = GraphicsUtil.DrawString(g, pt, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, "File", fontUrl, Color.SeaShell, Color.Navy);
                                    rectBounds = ((coordinates) ? (rect) : (Rectangle.Union(rectBounds, rect)));
                                    coordinates = false;

                                    pt.Offset(0, rect.Height + 2);
                                    pt.Offset(10, 0);
                                    foreach (LinkTo linkTo in linkedFileList)
                                    {
                                        DrawnAreaRectangle<LinkTo> drawnAreaRectangle = this._drawnLinkToList.Find(linkTo);
                                        Color color = ((drawnAreaRectangle.Selected) ? Color.Red : Color.Black);
                                        Font fontUrlDefault = ((drawnAreaRectangle.Selected) ? fontFile : fontDir);
                                        if (linkTo.IsDeadLink)
                                        {
                                            fontUrlDefault = fontUrlDead;
                                        }

                                        Point ptMark = pt;

                                        if (drawnAreaRectangle.Key.Marked)
                                        {
                                            Rectangle rect2 = new Rectangle(new Point(pt.X, pt.Y + 3), new Size(8, 8));
                                            using (Pen pen = new Pen(Color.Black))
                                            {
                                                using (Brush brush = new SolidBrush(drawnAreaRectangle.Key.MarkColor))
                                                {
                                                    g.FillEllipse(brush, rect2);
                                                    g.DrawEllipse(pen, rect2);
                                                }
                                            }
                                            ptMark.Offset(rect2.Width + 2, 0);
                                        }
                                        {
                                            rect = GraphicsUtil.DrawString(g, ptMark, DrawSide.RIGHT_SIDE, DrawOutsideFrameType.ROUNDED_RECTANGLE, 2, DashStyle.Solid, 0, linkTo.DisplayName, fontUrlDefault, Color.White, color);
                                            drawnAreaRectangle.BeDrawnOnBounds = rect;
                                            rectBounds = ((coordinates) ? (rect) : (Rectangle.Union(rectBounds, rect)));
                                            coordinates = false;

                                            pt.Offset(0, rect.Height + 4);
                                        }
                                    }
                                    pt.Offset(-10, 0);
                                    pt.Offset(0, 2);
                                }
                            }

                            // Records the union of every header and row drawn in this pass. With
                            // labels hidden, this is an empty Rectangle.
                            _beDrawnOnBoundsCustom = rectBounds;
                        }
                    }
                }
            }
        }

        [Category("背景画像")]
        [Description("背景画像を表示するかどうか")]
        [Browsable(true), ReadOnly(false), DefaultValue(true)]
        public bool DisplayImage
        {
            get
            {
                return _displayImage;
            }
            // Repaints on every assignment, even when the value is unchanged.
            set
            {
                if (!(value.Equals(_displayImage)))
                {
                    _displayImage = value;
                }
                if (_image != null)
                {
                    switch (_imageSizeMode)
                    {
                        default: break;//イベントとブレークポイント設定用
                    }
                }
                this.Refresh();
            }
        }

        [Category("背景画像")]
        [Description("背景イメージ")]
        [Browsable(false), ReadOnly(true)]
        public Image Image
        {
            get
            {
                return _image;
            }
            // Replaces only the bitmap and leaves _imagePath untouched. GetObjectData saves only
            // the path, so an image set this way is not saved.
            set
            {
                if (!Equals(value, _image))
                {
                    _image = value;
                    this.Refresh();
                }
            }
        }

        [DefaultValue("")]
        [Category("背景画像")]
        [Description("背景画像パスを指定します")]
        [Browsable(true), ReadOnly(false)]
        public string ImagePath
        {
            get
            {
                return _imagePath;
            }
            // Null or empty clears both the image and the path, then repaints. Otherwise the file
            // is loaded first and the path is stored only after the load succeeds.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _image = null;
                    _imagePath = null;
                    this.Refresh();
                    return;
                }
                try
                {
                    _image = Image.FromFile(value);
                    _imagePath = value;
                    switch (_imageSizeMode)
                    {
                        default: break;//イベントとブレークポイント設定用
                    }
                    this.Refresh();
                }
                catch (Exception)
                {
                    _image = null;
                    _imagePath = null;
                }
            }
        }

        [Category("背景画像")]
        [Description("イメージの配置方法を指定します")]
        [Browsable(true), ReadOnly(false)]
        public ImageSizeModeList ImageSizeMode
        {
            get
            {
                return _imageSizeMode;
            }
            // Like DisplayImage, this repaints on every assignment. The context-menu radio group
            // calls it through OnImageSizeModeCheckedChanged.
            set
            {
                if (!(value.Equals(_imageSizeMode)))
                {
                    _imageSizeMode = value;
                }
                if (_image != null)
                {
                    switch (_imageSizeMode)
                    {
                        default: break;//イベントとブレークポイント設定用
                    }
                }
                this.Refresh();
            }
        }

        private ImageSizeModeList ShouldSerializeImageSizeMode()
        {
            return ImageSizeModeList.Normal;
        }

        /// <summary>
        /// Copies this figure's state onto target. The link list is cleared and refilled from this
        /// list. The size mode is copied before ImagePath, and setting ImagePath through its
        /// property reloads the image from the file and repaints the target.
        /// </summary>
        public void Assign(BusinessFilerClosedCurve target)
        {
            base.Assign(target);
            target._linkToList.Clear();
            target._linkToList.AddRange(this._linkToList);
            target._displayLinkedItems = _displayLinkedItems;
            target._displayLongDirectoryName = _displayLongDirectoryName;
            target._displayImage = _displayImage;
            target._imageSizeMode = _imageSizeMode;
            target.ImagePath = _imagePath;
        }

        public override object Clone()
        {
            // A three-point curve at the origin is created, and Assign then copies this instance's
            // state onto it, including the base part through base.Assign.
            BusinessFilerClosedCurve target = new BusinessFilerClosedCurve(new Point[] { new Point(0, 0), new Point(0, 0), new Point(0, 0) });
            this.Assign(target);
            return target;
        }

        [Category("リンク先")]
        [Description("リンク先のアイテム一覧です")]
        [Browsable(true), ReadOnly(false)]
        public LinkToList LinkedItems
        {
            get { return this._linkToList; }
        }

        [Category("リンク先")]
        [Description("リンク先のパスを表示するかどうかを設定します")]
        [Browsable(true), ReadOnly(false), DefaultValue(true)]
        public bool DisplayLinkedItems
        {
            get
            {
                return _displayLinkedItems;
            }
            set
            {
                if (!(value.Equals(_displayLinkedItems)))
                {
                    _displayLinkedItems = value;
                    this.Refresh();
                }
            }
        }

        [Category("リンク先")]
        [Description("リンク先をフルパスで表示するかどうかを設定します")]
        [Browsable(true), ReadOnly(false), DefaultValue(true)]
        public bool DisplayLongDirectoryName
        {
            get
            {
                return _displayLongDirectoryName;
            }
            set
            {
                if (!(value.Equals(_displayLongDirectoryName)))
                {
                    _displayLongDirectoryName = value;
                    this.Refresh();
                }
            }
        }

        //
        //Binary serializationのサポートメソッド
        //
        public BusinessFilerClosedCurve() { }
        /// <summary>
        /// Reads back the keys written by GetObjectData, so the key strings in the two methods must
        /// match. The image itself is never stored and is reloaded from the saved path through the
        /// ImagePath setter.
        /// </summary>
        protected BusinessFilerClosedCurve(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            this._linkToList = (LinkToList)info.GetValue("_linkToList", typeof(LinkToList));
            this._displayLinkedItems = (bool)info.GetValue("_displayLinkedItems", typeof(bool));
            this._displayLongDirectoryName = (bool)info.GetValue("_displayLongDirectoryName", typeof(bool));
            // Saved data without the image fields keeps the constructors' defaults.
            try
            {
                this._displayImage = (bool)info.GetValue("_displayImage", typeof(bool));
                this._imageSizeMode = (ImageSizeModeList)info.GetValue("_imageSizeMode", typeof(ImageSizeModeList));
                this.ImagePath = (string)info.GetValue("_imagePath", typeof(string));
            }
            catch (SerializationException)
            {
                this._displayImage = true;
                this._imageSizeMode = ImageSizeModeList.Zoom;
            }
            return;
        }
        /// <summary>
        /// Writes the base state first, then the link list, the display flags, the size mode and
        /// the image path. The drawn-label rectangles and the loaded bitmap are not written.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_linkToList", this._linkToList);
            info.AddValue("_displayLinkedItems", this._displayLinkedItems);
            info.AddValue("_displayLongDirectoryName", this._displayLongDirectoryName);
            info.AddValue("_displayImage", this._displayImage);
            info.AddValue("_imageSizeMode", this._imageSizeMode);
            info.AddValue("_imagePath", this._imagePath);
            return;
        }
    }
}
