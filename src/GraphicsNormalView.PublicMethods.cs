/*
 * Provides the public entry points of the view window: setting it up from saved state, reacting to
 * notifications from tool controls and other views, copying the canvas to an image, and cloning
 * the window. Most handlers share the same flow: they ignore notifications whose sender is this
 * view, branch on ViewStyle (Normal, OverlookBody, OverlookSoul), change or rebuild the displayed
 * node, and end by repainting pctScreen. The shared state they read and change is _currentNode,
 * the two overlook root nodes, _nodeHistoryList and the screen's scroll position. Initialize must
 * run before the other methods, because they rely on _currentNode and the view style that it sets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace SoulLinkMap
{
    /// <summary>
    /// 図形の配置と関係の表示を行う通常ビューのクラスです。
    /// </summary>
    /// <remarks></remarks>
    public partial class GraphicsNormalView : BusinessFormBase, ISoulLinkMapView
    {
        #region インスタンス変数

        /// <summary>
        ///  <see cref="CanvasRate"/>を参照してください。
        /// </summary>
        /// <remarks></remarks>
        private int _canvasRate = 100;

        /// <summary>
        /// ドラッグ開始時のマウスの位置
        /// </summary>
        /// <remarks></remarks>
        private Point _ddeDragStartPoint = Point.Empty;

        /// <summary>
        /// 図形をドラッグしている時のマウスの位置
        /// </summary>
        /// <remarks></remarks>
        private Point _dragMovingGraphicsStartPoint = Point.Empty;

        #endregion インスタンス変数

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks></remarks>
        public GraphicsNormalView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 終了処理。
        /// </summary>
        /// <remarks></remarks>
        ~GraphicsNormalView()
        {
            // The finalizer disposes the three bitmaps used for drawing, dragging and range
            // selection. Each one is checked for null first, because any of them may never have
            // been created.
            if (this._bmp != null)
                this._bmp.Dispose();
            if (this._dragMovingGraphicsBmp != null)
                this._dragMovingGraphicsBmp.Dispose();
            if (this._mouseRangeSelectionBmp != null)
                this._mouseRangeSelectionBmp.Dispose();
        }

        #endregion コンストラクタ

        #region publicメソッド

        /// <summary>
        /// 初期化。
        /// </summary>
        /// <param name="viewStyleType"></param>
        /// <param name="currentNode"></param>
        /// <param name="ovBodyRealRootNode"></param>
        /// <param name="ovSoulRealRootNode"></param>
        /// <param name="nodeHistoryList"></param>
        /// <param name="syncSend"></param>
        /// <param name="syncReceive"></param>
        /// <param name="canvasRate"></param>
        /// <param name="overlookViewItemPosition"></param>
        /// <param name="overlookBodyExtendNodeDrawDirection"></param>
        /// <param name="overlookSoulExtendNodeDrawDirection"></param>
        /// <param name="isTreeViewMode"></param>
        /// <param name="overlookBodyExtendParentCount"></param>
        /// <param name="overlookBodyExtendChildCount"></param>
        /// <param name="overlookSoulExtendChildCount"></param>
        /// <param name="isSimpleDisplayViewBody"></param>
        /// <param name="isSimpleDisplayViewSoul"></param>
        /// <param name="viewSettingsList"></param>
        /// <param name="centerOfScreenPoint"></param>
        /// <remarks></remarks>
        public void Initialize(
            ViewStyleType viewStyleType,
            IIncludeChildGraphics currentNode,
            IGraphicsBase ovBodyRealRootNode,
            SoulOfGraphics ovSoulRealRootNode,
            NodeHistoryList nodeHistoryList,
            bool syncSend, bool syncReceive,
            float canvasRate,
            int overlookViewItemPosition,
            int overlookBodyExtendNodeDrawDirection, int overlookSoulExtendNodeDrawDirection,
            bool isTreeViewMode,
            int overlookBodyExtendParentCount, int overlookBodyExtendChildCount, int overlookSoulExtendChildCount,
            bool isSimpleDisplayViewBody, bool isSimpleDisplayViewSoul,
            ViewSettingsList viewSettingsList,
            Point centerOfScreenPoint)
        {
            // Clears any drag-over target left from earlier use, so no stale drag state carries
            // into the newly shown node.
            this._ddeDragOverGraphics = null;

            // The history list is kept by reference rather than copied, so later pruning and
            // syncing act on the caller's list.
            this._nodeHistoryList = nodeHistoryList;

            // The three extend counts are written into the combo boxes as text, for example 3
            // becomes "3".
            this.toolStripComboBoxOverlookBodyExtendParentCount.Text =
                overlookBodyExtendParentCount.ToString();

            this.toolStripComboBoxOverlookBodyExtendChildCount.Text =
                overlookBodyExtendChildCount.ToString();

            this.toolStripComboBoxOverlookSoulExtendChildCount.Text =
                overlookSoulExtendChildCount.ToString();

            // The handler is removed while Checked is assigned, so setting the initial value does
            // not run chkTreeViewMode_CheckedChanged. It is attached again right after the
            // assignment.
            this.chkTreeViewMode.CheckedChanged -= new EventHandler(this.chkTreeViewMode_CheckedChanged);
            this.chkTreeViewMode.Checked = isTreeViewMode;
            this.chkTreeViewMode.CheckedChanged += new EventHandler(this.chkTreeViewMode_CheckedChanged);

            this._isSimpleDisplayViewBody = isSimpleDisplayViewBody;
            this._isSimpleDisplayViewSoul = isSimpleDisplayViewSoul;

            // A null list keeps the view settings the view already holds instead of clearing them.
            if (viewSettingsList != null)
            {
                this._viewSettingsList = viewSettingsList;
            }

            // 表示
            switch (viewStyleType)
            {
                // Only the root that matches the chosen style is used; the other two root
                // arguments are ignored. A style outside these three cases shows nothing here.
                case ViewStyleType.Normal:
                    this.ChangeToNormalView(currentNode, false, false);
                    break;
                case ViewStyleType.OverlookBody:
                    this.ChangeToOverlookViewBody(ovBodyRealRootNode, false, false);
                    break;
                case ViewStyleType.OverlookSoul:
                    this.ChangeToOverlookViewSoul(ovSoulRealRootNode, false, false);
                    break;
            }
            // The history form is synced after the display has been switched, so it reflects the
            // node that is now shown.
            this.SyncNodeHistoryForm();

            this.toolStripMenuItemSyncSend.Checked = syncSend;
            this.toolStripMenuItemSyncReceive.Checked = syncReceive;

            // The float rate is truncated to an int, so 149.9 becomes 149.
            ChangeCanvasRate((int)canvasRate);

            ControlSmallMenuItemPosition(overlookViewItemPosition);
            ControlSmallMenuItemOverlookBodyExtendNodeDrawDirection(overlookBodyExtendNodeDrawDirection);
            ControlSmallMenuItemOverlookSoulExtendNodeDrawDirection(overlookSoulExtendNodeDrawDirection);

            // The scroll bar ranges follow the picture box's client size minus one; for example, a
            // width of 800 gives a maximum of 799.
            this.hScrollBar1.Maximum = this.pctScreen.ClientSize.Width - 1;
            this.vScrollBar1.Maximum = this.pctScreen.ClientSize.Height - 1;

            // Scroll values are set and the screen is centred only after the display and the
            // scroll maximums are in place, so the centring runs last.
            SetValueOfScrollBar();
            SetCenterScreen(centerOfScreenPoint);
        }

        /// <summary>
        /// 図形作成の指示を受けた時に呼ばれるデリゲートメソッド。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        public void DoCreateGraphics(object sender, CreateGraphicsEventArgs e)
        {
            // Shapes can only be created in the Normal view; in the overlook views the request is
            // ignored.
            if (this.ViewStyle != ViewStyleType.Normal)
            {
                return;
            }

            // The new shape is placed at the centre of the visible screen.
            Point location = this.CenterOfScreenPoint;

            IGraphicsBase g = null;

            switch (e.GraphicsType)
            {
                // Each case creates the shape at the screen centre and calls OnEditId_Click on it.
                // A GraphicsType not listed here leaves g null, so nothing is created and the
                // selection is not changed.
                case CreateGraphicsType.Rectangle:
                    var r = this.Create_Graphics_Rectangle(location);
                    r.OnEditId_Click(g, null);
                    g = r;
                    break;
                case CreateGraphicsType.Ellipse:
                    var oe = this.Create_Graphics_Ellipse(location);
                    oe.OnEditId_Click(g, null);
                    g = oe;
                    break;
                case CreateGraphicsType.Polygon:
                    var p = this.Create_Graphics_Polygon(location);
                    p.OnEditId_Click(g, null);
                    g = p;
                    break;
                case CreateGraphicsType.ClosedCurve:
                    var cc = this.Create_Graphics_ClosedCurve(location);
                    cc.OnEditId_Click(g, null);
                    g = cc;
                    break;
            }

            // The selection under the current node is cleared first and the new shape is then
            // selected, so it ends up as the only selected item.
            if (g != null)
            {
                GraphicsBaseList.SetSelected(this._currentNode, false, false);
                g.Selected = true;
            }
        }

        /// <summary>
        /// ツールコントロールからのスタイルに関する指示を受けた時に呼ばれるデリゲートメソッド。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        public void DoControlGraphicsStyle(object sender, ControlGraphicsStyleEventArgs e)
        {
            // Both style flags are reset at the start, so after any call at most one of copy mode
            // and paste mode is active.
            this._copyStyleMode = false;
            this._pasteStyleMode = false;

            // Leaving the mode, or receiving FinishStyle, restores the default cursor and leaves
            // both flags false.
            if (!e.InMode || e.ControlGraphicsStyle == ControlGraphicsStyleType.FinishStyle)
            {
                this.pctScreen.Cursor = Cursors.Default;
            }
            else
            {
                // Each mode sets its flag and a cursor built from embedded resource bytes. Any
                // other style type while in the mode leaves both flags false and the cursor
                // unchanged.
                switch (e.ControlGraphicsStyle)
                {
                    case ControlGraphicsStyleType.CopyStyle:
                        this._copyStyleMode = true;
                        this.pctScreen.Cursor = new System.Windows.Forms.Cursor(
                            new MemoryStream(SoulLinkMap.Properties.Resources.cursorCopyStyle));
                        break;
                    case ControlGraphicsStyleType.PasteStyle:
                        this._pasteStyleMode = true;
                        this.pctScreen.Cursor = new System.Windows.Forms.Cursor(
                            new MemoryStream(SoulLinkMap.Properties.Resources.cursorPasteStyle));
                        break;
                }
            }
        }

        /// <summary>
        /// コピー指示を受けた時に呼ばれるデリゲートメソッド。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        public void DoCopy(object sender, CopyCanvasEventArgs e)
        {
            // Clears the status message, so a warning from an earlier call is not left showing.
            this.SetMessage("", MessageType.Normal);

            Metafile m = null;
            MemoryStream s = null;

            Bitmap b = null;
            string path = null;
            Graphics g = null;

            // A blank border of 10 pixels is kept on every side of the copied image.
            var margin = 10;

            var selectedList = new GraphicsBaseList();
            // The selected children are captured before anything else. They serve as the copy
            // source for the SelectedItems range, and they are also the set whose selection is
            // cleared and later restored.
            selectedList = this._currentNode.ChildItems.SelectedItems();

            GraphicsBaseList copyList = null;

            // The Canvas range copies every child of the current node, while SelectedItems copies
            // a new list of the current selection. Any other range type returns with no output.
            switch (e.RangeType)
            {
                case CopyCanvasRangeType.Canvas:
                    copyList = this._currentNode.ChildItems;
                    break;
                case CopyCanvasRangeType.SelectedItems:
                    copyList = new GraphicsBaseList();
                    copyList.AddRange(selectedList);
                    break;
                default:
                    return;
            }

            // The image size is the bounding rectangle of the copied items, grown by twice the
            // margin; for example, a 200x100 area gives a 220x120 image.
            var r = copyList.RectangleBeDrawnOn;

            r.Width += margin * 2;
            r.Height += margin * 2;

            // An empty copy list gives a warning and stops before any dialog is shown or the
            // selection is touched.
            if (copyList.Count.Equals(0))
            {
                this.SetMessage("コピー対象がありません", MessageType.Warning);
                return;
            }

            // For file output, the chosen format sets the save dialog filter. For PNG the filter
            // is "png files (*.png)|*.png|All files (*.*)|*.*". If the dialog is cancelled, the
            // method returns before the selection changes.
            if (e.OutputType == CopyCanvasOutputType.File)
            {
                string imageExtension = null;
                switch (e.ImageFormatType)
                {
                    case ImageFormatType.BMP:
                        imageExtension = "bmp";
                        break;
                    case ImageFormatType.JPEG:
                        imageExtension = "jpg";
                        break;
                    case ImageFormatType.GIF:
                        imageExtension = "gif";
                        break;
                    case ImageFormatType.TIFF:
                        imageExtension = "tif";
                        break;
                    case ImageFormatType.PNG:
                        imageExtension = "png";
                        break;
                    case ImageFormatType.EMF:
                        imageExtension = "emf";
                        break;
                }

                this.saveFileDialog1.Filter =
                    imageExtension + " files (*." + imageExtension + ")|*." +
                    imageExtension + "|All files (*.*)|*.*";
                this.saveFileDialog1.FilterIndex = 0;
                this.saveFileDialog1.RestoreDirectory = true;
                this.saveFileDialog1.FileName = "";

                if (this.saveFileDialog1.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                path = this.saveFileDialog1.FileName;
            }

            // The items are unselected while they are drawn into the image. The finally block
            // below selects them again, even if drawing or saving fails.
            selectedList.SetSelected(false);

            try
            {
                // For EMF, the metafile is recorded into a MemoryStream, using the form's screen
                // device context as its reference. The device context handle is released before
                // any drawing into the metafile starts. All other formats draw into a bitmap of
                // the computed size.
                if (e.ImageFormatType == ImageFormatType.EMF)
                {
                    using (Graphics graphics = this.CreateGraphics())
                    {
                        // GetHdc and ReleaseHdc must be paired, and the Graphics object is not
                        // used for drawing while it holds the handle.
                        IntPtr hdc = graphics.GetHdc();

                        // NOTE MemoryStreamオブジェクトを自分で破棄しないことで、クリップボードに画像を貼り付け貼れるようになった
                        s = new MemoryStream();

                        m = new Metafile(s, hdc, EmfType.EmfPlusDual);
                        graphics.ReleaseHdc(hdc);
                    }

                    g = Graphics.FromImage(m);
                }
                else
                {
                    b = new Bitmap(r.Width, r.Height);
                    g = Graphics.FromImage(b);
                }

                using (g)
                {
                    // High quality settings are applied before anything is drawn.
                    GraphicsUtil.SetQualityModeHigh(g);

                    // Bitmap formats get a white background fill. The EMF image is left without a
                    // background fill.
                    if (e.ImageFormatType != ImageFormatType.EMF)
                    {
                        GraphicsUtil.PaintCanvasBackColorWithLinearGradient(
                            g,
                            g.VisibleClipBounds, Color.White, false, LinearGradientMode.Vertical, Color.White);
                    }

                    // The translation moves the top-left corner of the bounding rectangle to
                    // (margin, margin). For example, with Left 300 and Top 50 the offset is (-290,
                    // -40), so a shape at (300, 50) is drawn at (10, 10). A scale of 1 keeps the
                    // original size.
                    g.ResetTransform();
                    g.TranslateTransform(
                        -r.Left + margin, -r.Top + margin,
                        MatrixOrder.Append);
                    g.ScaleTransform(1, 1, MatrixOrder.Append);

                    // Items are drawn group by group, in the order SortedByLowPriority returns
                    // them, and within each group in list order. Items drawn later paint over
                    // items drawn earlier.
                    foreach (KeyValuePair<int, GraphicsBaseList> kv in copyList.SortedByLowPriority())
                    {
                        var sameList = kv.Value;

                        foreach (IGraphicsBase o in sameList)
                        {
                            o.BeDrawnOn(g);
                        }
                    }
                }

                // For the clipboard, every raster format places the same Bitmap object with
                // SetDataObject(b, true), which asks for the data to remain available after the
                // application exits. EMF is placed through the helper, together with this window's
                // handle.
                switch (e.OutputType)
                {
                    case CopyCanvasOutputType.Clipboard:
                        switch (e.ImageFormatType)
                        {
                            case ImageFormatType.BMP:
                                Clipboard.SetDataObject(b, true);
                                break;
                            case ImageFormatType.JPEG:
                                Clipboard.SetDataObject(b, true);
                                break;
                            case ImageFormatType.GIF:
                                Clipboard.SetDataObject(b, true);
                                break;
                            case ImageFormatType.TIFF:
                                Clipboard.SetDataObject(b, true);
                                break;
                            case ImageFormatType.PNG:
                                Clipboard.SetDataObject(b, true);
                                break;
                            case ImageFormatType.EMF:
                                BusinessClipboardMetafileHelper.PutEnhMetafileOnClipboard(this.Handle, m);
                                break;
                        }
                        break;
                    // Raster formats are saved with the matching ImageFormat. For EMF, the
                    // recorded stream is written to the file, limited to s.Length, because
                    // GetBuffer can return an array larger than the data it holds.
                    case CopyCanvasOutputType.File:
                        switch (e.ImageFormatType)
                        {
                            case ImageFormatType.BMP:
                                b.Save(path, ImageFormat.Bmp);
                                break;
                            case ImageFormatType.JPEG:
                                b.Save(path, ImageFormat.Jpeg);
                                break;
                            case ImageFormatType.GIF:
                                b.Save(path, ImageFormat.Gif);
                                break;
                            case ImageFormatType.TIFF:
                                b.Save(path, ImageFormat.Tiff);
                                break;
                            case ImageFormatType.PNG:
                                b.Save(path, ImageFormat.Png);
                                break;
                            case ImageFormatType.EMF:
                                var fs = new FileStream(path, FileMode.Create, FileAccess.Write);
                                fs.Write(s.GetBuffer(), 0, (int)s.Length);
                                fs.Close();
                                break;
                        }

                        break;
                }
            }
            finally
            {
                // Runs whether or not drawing or saving fails: the earlier selection is restored,
                // with _mouseRangeSelectionMode set to true only for the duration of that call,
                // and then the stream, the metafile and the bitmap that were created are disposed.
                this._mouseRangeSelectionMode = true;
                selectedList.SetSelected(true);
                this._mouseRangeSelectionMode = false;
                if (s != null)
                    s.Dispose();
                if (m != null)
                    m.Dispose();
                if (b != null)
                    b.Dispose();
            }

            // The success message is only reached when no exception has been thrown.
            this.SetMessage("コピー／出力しました", MessageType.Normal);
        }

        /// <summary>
        /// 各図形への親子を選択した時の表示の適用を管理しているイベントの呼び出し・外し。
        /// </summary>
        /// <param name="doDelegate"></param>
        /// <remarks></remarks>
        public void DoControlGraphicsDelegateEvent(bool doDelegate)
        {
            // Without a current node, or with no children under it, there is nothing to hook or
            // unhook.
            if (this._currentNode == null || this._currentNode.ChildItems.Count == 0)
            {
                return;
            }

            // Each view style passes the children to its own hook method, with doDelegate deciding
            // between attaching and detaching.
            switch (this.ViewStyle)
            {
                case ViewStyleType.Normal:
                    this.HookIGraphicsEvents(this._currentNode.ChildItems, doDelegate);
                    break;
                case ViewStyleType.OverlookBody:
                    this.HookOverlookBodyEvents(this._currentNode.ChildItems, doDelegate);
                    break;
                case ViewStyleType.OverlookSoul:
                    this.HookOverlookSoulEvents(this._currentNode.ChildItems, doDelegate);
                    break;
            }

            // After the hook call with false, the children are subscribed to graphics_OnRefresh.
            // In the overlook styles, only children of the matching overlook type are subscribed.
            if (!doDelegate)
            {
                switch (this.ViewStyle)
                {
                    case ViewStyleType.Normal:
                        foreach (IGraphicsBase g in this._currentNode.ChildItems)
                        {
                            g.OnRefresh += this.graphics_OnRefresh;
                        }
                        break;
                    case ViewStyleType.OverlookBody:
                        foreach (IGraphicsBase g in this._currentNode.ChildItems)
                        {
                            BusinessOverlookBody o = g as BusinessOverlookBody;
                            if (o != null)
                            {
                                o.OnRefresh += this.graphics_OnRefresh;
                            }
                        }
                        break;
                    case ViewStyleType.OverlookSoul:
                        foreach (IGraphicsBase g in this._currentNode.ChildItems)
                        {
                            BusinessOverlookSoul o = g as BusinessOverlookSoul;
                            if (o != null)
                            {
                                o.OnRefresh += this.graphics_OnRefresh;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 図形が削除した時に呼ばれるデリゲートメソッド。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        public void NodeDeleted(object sender, NodeDeletedEventArgs e)
        {
            // Notifications raised by this view are ignored, so its own deletions are not
            // processed twice.
            if (sender.Equals(this))
            {
                return;
            }

            // An empty deletion list changes nothing.
            if (e.DeletedNodeList.Count.Equals(0))
            {
                return;
            }

            // History entries are pruned against the items under the root node, and the history
            // form is then synced to the pruned list.
            this._nodeHistoryList.RemoveOthers(BusinessCommonResource.RootNode, GraphicsBaseList.Items(BusinessCommonResource.RootNode));

            this.SyncNodeHistoryForm();

            // The cast gives null when the event's current node is not an IGraphicsBase.
            var currentNode = e.CurrentNode as IGraphicsBase;

            switch (this.ViewStyle)
            {
                // In the Normal view, a current node that has no parents and is not the root is
                // treated as detached, and the view moves to the event's current node. Otherwise,
                // the current node is reloaded only if one of its children was deleted.
                case ViewStyleType.Normal:
                    if (this._currentNode.ParentItems.Count == 0 &&
                        !this._currentNode.Equals(BusinessCommonResource.RootNode))
                    {
                        this.ChangeCurrentNode(e.CurrentNode, true, false);
                    }
                    else
                    {
                        var b = this._currentNode.ChildItems
                            .Exists((IGraphicsBase target) => e.DeletedNodeList.Contains(target));

                        if (b)
                        {
                            this.ChangeCurrentNode(this._currentNode, false, false);
                        }
                    }

                    break;
                // The body overlook view applies the same detached test to its root. It moves to
                // the first body of that root's soul if there is one, and otherwise to the event's
                // current node. If the root is not detached, the view is rebuilt around the
                // event's current node only when a shown item's AllocatedGraphics was deleted.
                case ViewStyleType.OverlookBody:
                    var irc = this._ovBodyRealRootNode as IIncludeChildGraphics;
                    if (irc.ParentItems.Count == 0 &&
                        !irc.Equals(BusinessCommonResource.RootNode))
                    {
                        if (this._ovBodyRealRootNode.Soul != null &&
                            this._ovBodyRealRootNode.Soul.FirstBody != null)
                        {
                            this.ChangeToOverlookViewBody(this._ovBodyRealRootNode.Soul.FirstBody, true, false);
                        }
                        else
                        {
                            this.ChangeToOverlookViewBody(currentNode, true, false);
                        }
                    }
                    else
                    {
                        var b = this._currentNode.ChildItems
                            .Exists((IGraphicsBase target) =>
                            {
                                var b1 = target as BusinessOverlookBody;
                                if (b1 == null)
                                {
                                    return false;
                                }
                                return e.DeletedNodeList.Contains(b1.AllocatedGraphics);
                            });

                        if (b)
                        {
                            this.ChangeToOverlookViewBody(currentNode, false, false);
                        }
                    }

                    break;
                // In the soul overlook view, a root soul with no first body sends the view to the
                // soul of the event's current node. Otherwise, the deleted nodes are turned into a
                // soul list, and the view is rebuilt only if one of the shown souls is in that
                // list.
                case ViewStyleType.OverlookSoul:
                    if (this._ovSoulRealRootNode.FirstBody == null)
                    {
                        this.ChangeToOverlookViewSoul(currentNode.Soul, true, false);
                    }
                    else
                    {
                        SoulOfGraphicsList deletedSoulList = new SoulOfGraphicsList(e.DeletedNodeList);
                        var b = this._currentNode.ChildItems
                            .Exists((IGraphicsBase target) =>
                            {
                                BusinessOverlookSoul os = target as BusinessOverlookSoul;
                                if (os == null)
                                {
                                    return false;
                                }
                                return deletedSoulList.Contains(os.Soul);
                            });

                        if (b)
                        {
                            this.ChangeToOverlookViewSoul(currentNode.Soul, false, false);
                        }
                    }

                    break;
            }

            // The screen is repainted once, after whichever rebuild took place.
            this.pctScreen.Invalidate();
        }

        /// <summary>
        /// 図形選択の変更の指示を受けた時に呼ばれるデリゲートメソッド。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        public void DoChangeCurrentNode(object sender, CurrentNodeChangedEventArgs e)
        {
            // Notifications from this view are ignored. Other notifications are accepted only when
            // receiving sync is checked or the event is forced, and a null node is ignored.
            if (sender.Equals(this))
            {
                return;
            }

            if (!e.Force && !this.toolStripMenuItemSyncReceive.Checked)
            {
                return;
            }

            if (e.CurrentNode == null)
            {
                return;
            }

            // The message shows the current node's ID. In the overlook styles it is replaced by
            // the ID of CenterOfScreen when one is given.
            string id = (e.CurrentNode as IGraphicsBase).ID;

            switch (this.ViewStyle)
            {
                // In the Normal view, the node is changed and the scroll bars are reset before
                // centring. A given CenterOfScreen becomes the only selected item and is centred;
                // otherwise the first selected child is centred. With no selection, the screen is
                // not re-centred.
                case ViewStyleType.Normal:
                    this.ChangeCurrentNode(e.CurrentNode, true, e.Force);
                    this.SetValueOfScrollBar();

                    if (e.CenterOfScreen !=null)
                    {
                        GraphicsBaseList.SetSelected(this._currentNode, false, false);
                        e.CenterOfScreen.Selected = true;
                        SetCenterScreen(e.CenterOfScreen);
                    }
                    else
                    {
                        GraphicsBaseList g = this._currentNode.ChildItems.SelectedItems();
                        if (g.Count > 0)
                        {
                            SetCenterScreen(g[0]);
                        }
                    }
                    break;
                // In the body overlook view, CenterOfScreen, when given, becomes the root of the
                // view in place of the current node.
                case ViewStyleType.OverlookBody:
                    if (e.CenterOfScreen != null)
                    {
                        this.ChangeToOverlookViewBody(e.CenterOfScreen, true, e.Force);
                        id = e.CenterOfScreen.ID;
                    }
                    else
                    {
                        this.ChangeToOverlookViewBody(e.CurrentNode as IGraphicsBase, true, e.Force);
                    }
                    break;
                // In the soul overlook view, the soul of CenterOfScreen is preferred; otherwise
                // the soul of the current node is used.
                case ViewStyleType.OverlookSoul:
                    if (e.CenterOfScreen != null)
                    {
                        this.ChangeToOverlookViewSoul(e.CenterOfScreen.Soul, true, e.Force);
                        id = e.CenterOfScreen.ID;
                    }
                    else
                    {
                        this.ChangeToOverlookViewSoul(((e.CurrentNode as IGraphicsBase).Soul), true, e.Force);
                    }
                    break;
            }

            this.SetMessage("(" + id + ") に移動しました", MessageType.Normal);
            this.pctScreen.Invalidate();
        }

        /// <summary>
        /// カレントソウルの変更の指示を受けた時に呼ばれるデリゲートメソッド。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        public void DoChangeCurrentSoul(object sender, CurrentSoulChangedEventArgs e)
        {
            // Applies the same sender, sync and null checks as the node change above.
            if (sender.Equals(this))
            {
                return;
            }

            if (!e.Force && !this.toolStripMenuItemSyncReceive.Checked)
            {
                return;
            }

            if (e.CurrentSoul == null)
            {
                return;
            }

            switch (this.ViewStyle)
            {
                // In the Normal view, a different soul sends the view to that soul's first body,
                // while the same soul reloads the current node. Afterwards, the first selected
                // child, if there is one, is centred.
                case ViewStyleType.Normal:
                    SoulOfGraphics soul = (this._currentNode as IGraphicsBase).Soul;
                    IIncludeChildGraphics g = (!soul.Equals(e.CurrentSoul)) ? e.CurrentSoul.FirstBody as IIncludeChildGraphics : this._currentNode;
                    this.ChangeCurrentNode(g, true, e.Force);
                    this.SetValueOfScrollBar();
                    GraphicsBaseList l = this._currentNode.ChildItems.SelectedItems();
                    if (l.Count > 0)
                    {
                        SetCenterScreen(l[0]);
                    }
                    break;
                case ViewStyleType.OverlookBody:
                    this.ChangeToOverlookViewBody(e.CurrentSoul.FirstBody, true, e.Force);
                    break;
                case ViewStyleType.OverlookSoul:
                    this.ChangeToOverlookViewSoul(e.CurrentSoul, true, e.Force);
                    break;
            }

            // The message always names the soul's ID, whatever the view style.
            this.SetMessage("(" + e.CurrentSoul.ID + ") に移動しました", MessageType.Normal);
            this.pctScreen.Invalidate();

        }

        /// <summary>
        /// 本体の再配置の指示を受けた時に呼ばれるデリゲートメソッド。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        public void DoReAllocateBody(object sender, ReAllocateBodyEventArgs e)
        {
            // Only the overlook views rebuild their layout. The children are wrapped in the
            // matching overlook list and reallocated there, and the Normal view just repaints.
            if (sender.Equals(this))
            {
                return;
            }

            switch (this.ViewStyle)
            {
                case ViewStyleType.OverlookBody:
                    var l = new BusinessOverlookBodyList(this._currentNode.ChildItems);
                    l.DoReAllocate();
                    break;
                case ViewStyleType.OverlookSoul:
                    var li = new BusinessOverlookSoulList(this._currentNode.ChildItems);
                    li.DoReAllocate();
                    break;
            }

            pctScreen.Invalidate();
        }

        /// <summary>
        /// ソウルの再配置の指示を受けた時に呼ばれるデリゲートメソッド。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        public void DoReAllocateSoul(object sender, ReAllocateSoulEventArgs e)
        {
            if (sender.Equals(this))
            {
                return;
            }

            // Body overlook reallocates its items. Soul overlook reopens on its root soul, or on
            // the ReplaceTo soul when the action list holds a replacement for that root.
            switch (this.ViewStyle)
            {
                case ViewStyleType.OverlookBody:
                    var l = new BusinessOverlookBodyList(this._currentNode.ChildItems);
                    l.DoReAllocate();
                    break;
                case ViewStyleType.OverlookSoul:
                    SoulOfGraphics soul = this._ovSoulRealRootNode;
                    var para = e.ActionList.FindParameter(this._ovSoulRealRootNode);
                    if (para != null)
                    {
                        soul = para.ReplaceTo;
                    }
                    this.ChangeToOverlookViewSoul(soul,
                        true, false);
                    break;
            }

            pctScreen.Invalidate();
        }

        /// <summary>
        /// 全画面表示の指示を受けた時に呼ばれるデリゲートメソッド。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        public void FullViewOperated(object sender, DoChangeScreenEventArgs e)
        {
            // The float rectangle is truncated to whole numbers, so (10.7, 20.2, 100.9, 50.5)
            // becomes (10, 20, 100, 50). The screen is then centred on the rectangle's centre, and
            // Refresh repaints it at once rather than waiting for Invalidate.
            var p = GraphicsUtil.GetCenterOfGravityRectangle(Rectangle.Truncate(e.ScreenRectF));
            this.SetCenterScreen(p);
            this.pctScreen.Refresh();
        }

        /// <summary>
        /// 複製を作成。
        /// （同じ表示状態のビューを新しいウインドウで開く）。
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public GraphicsNormalView Clone()
        {
            // The new window starts with its own history list, rooted at the node that matches
            // this view's style. Both sync flags start off. The view settings are cloned so the
            // two windows do not share them, while the other display state is copied over as it
            // is.
            var v = BusinessController.Controller.OpenView();

            NodeHistoryList l = null;

            switch (this.ViewStyle)
            {
                case ViewStyleType.Normal:
                    l = new NodeHistoryList(this.CurrentNode);
                    break;
                case ViewStyleType.OverlookBody:
                    l = new NodeHistoryList(this.OvBodyRealRootNode as IIncludeChildGraphics);
                    break;
                case ViewStyleType.OverlookSoul:
                    l = new NodeHistoryList(this.OvSoulRealRootNode.FirstBody as IIncludeChildGraphics);
                    break;
            }

            v.Initialize(
                this.ViewStyle,
                this.CurrentNode, this.OvBodyRealRootNode, this.OvSoulRealRootNode,
                l,
                false, false,
                this.CanvasRate,
                this.OverlookViewItemPosition,
                this.OverlookBodyExtendNodeDrawDirection, this.OverlookSoulExtendNodeDrawDirection,
                this.IsTreeViewMode,
                this.OverlookBodyExtendParentCount,
                this.OverlookBodyExtendChildCount, this.OverlookSoulExtendChildCount,
                this._isSimpleDisplayViewBody, this._isSimpleDisplayViewSoul,
                (ViewSettingsList)this._viewSettingsList.Clone(),
                this.CenterOfScreenPoint
                );

            return v;
        }

        #endregion publicメソッド

    }
}
