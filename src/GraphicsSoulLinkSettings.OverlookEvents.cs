/*
 * Drives the overlook canvas of the soul-link settings form, which is drawn either around a body
 * (body view) or around a soul (soul view). A grid row entry, a double-click, a centre command or
 * a link command calls ChangeToOverlookViewBody or ChangeToOverlookViewSoul. That call resets the
 * pool index, builds a node tree from pooled objects and hooks each node through the Hook*
 * callbacks. It then wraps the flattened list in a zero-size rectangle root and installs that root
 * as the current view. Expanding a node syncs more pooled nodes from the same index and replaces
 * the view's child items. Other handlers trim node context menus, copy a soul's bodies to the
 * shared copy list, format grid and combo text, and handle keys.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SoulLinkMap
{
    /// <summary>
    /// Soul のリンク設定
    /// </summary>
    public partial class GraphicsSoulLinkSettings : BusinessFormBase
    {
        #region 各イベントメソッド

        #region 俯瞰図

        /// <summary>
        /// Clears the message first, so nothing stale is left when the sender has no allocated
        /// graphics. The success message reads the ID of _ovBodyRealRootNode, which
        /// ChangeToOverlookViewBody has just set to the sender's allocated graphics.
        /// </summary>
        private void ovBody_OnDoCenterOfOverlookView(BusinessOverlookBody sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            if (sender.AllocatedGraphics == null) {
                return;
            }

            ChangeToOverlookViewBody(sender.AllocatedGraphics);
            SetMessage("(" + _ovBodyRealRootNode.ID + ") に移動しました", MessageType.Normal);
        }

        /// <summary>
        /// Strips commands from each body node's menu once the menu is built.
        /// ToolStripItemCollection.RemoveByKey does nothing for a key that is not present, so
        /// listing absent keys is harmless.
        /// </summary>
        private void ovBody_OnContextMenuStripCreateCompleted(IHaveContextMenuStrip sender, EventArgs e)
        {
            sender.ContextMenu.Items.RemoveByKey("Separator1");
            sender.ContextMenu.Items.RemoveByKey("OnDiveInNewWindow");

            sender.ContextMenu.Items.RemoveByKey("Separator5");
            sender.ContextMenu.Items.RemoveByKey("OnDoTwinSoul");
            sender.ContextMenu.Items.RemoveByKey("OnDoAddSoulMate");
            sender.ContextMenu.Items.RemoveByKey("OnDoEditSoulMate");

            sender.ContextMenu.Items.RemoveByKey("Separator6");
            sender.ContextMenu.Items.RemoveByKey("OnBodyList");
            sender.ContextMenu.Items.RemoveByKey("OnEditId");

            // The body menu drops Separator9 here, while the soul menu handler drops Separator8.
            sender.ContextMenu.Items.RemoveByKey("Separator9");
            sender.ContextMenu.Items.RemoveByKey("OnDetailProperty");
        }

        private void ovBody_OnExpandChanged(BusinessOverlookBody sender, EventArgs e)
        {
            if (sender.Expanded) {
                // A node drawn in the BOTTOM direction grows into its child items; a node in any
                // other direction grows into its parent items.
                var target = sender.NodeDirection == BusinessOverlookBody.NodeDirectionType.BOTTOM ? ParentOrChildItems.GetChildItems : ParentOrChildItems.GetParentItems;
                // Continues from the shared pool index, passed by ref so Sync can move it past the
                // entries it takes. Each newly shown node is hooked through
                // HookOverlookBodyEvents.
                sender.Sync(_poolOvBodyList, ref _poolIdxOvBodyList, 1, false, target, HookOverlookBodyEvents, null);

                // Rebuilds the flat list from the whole tree root, not from the sender, so the
                // view's child items hold every node, including those just added.
                BusinessOverlookBodyList ovBodyList = new BusinessOverlookBodyList(_ovBodyRootNode);
                _currentNodeOverLookView.ChildItems = ovBodyList.GraphicsBaseList;
            }

            // Runs on collapse as well as on expand, so positions are recomputed either way. It
            // passes nulls for sender and args.
            toolStripMenuItemOverlookItemPositionRefresh_Click(null, null);
            SetCenterScreen(sender);
        }

        /// <summary>
        /// The add branch first removes every handler and then adds them again. Hooking a reused
        /// pooled node twice therefore leaves one subscription per event, not duplicates. Removing
        /// a handler that was never added is a no-op in C#.
        /// </summary>
        private void HookOverlookSoulEvents(BusinessOverlookSoul ovSoul, bool addHandler)
        {
            if (addHandler) {
                HookOverlookSoulEvents(ovSoul, false);
                ovSoul.OnRefresh += graphics_OnRefresh;
                ovSoul.OnChangeMouseCursor += graphics_OnChangeMouseCursor;
                ovSoul.OnClicked += graphics_OnClicked;
                ovSoul.OnDoubleClicked += ovSoul_OnDoubleClicked;
                ovSoul.OnSelectedChanged += graphics_OnSelectedChanged;
                ovSoul.OnSelected += ovSoul_OnSelected;
                ovSoul.OnCopy += ovSoul_OnCopy;
                ovSoul.OnCopyAdd += ovSoul_OnCopyAdd;

                ovSoul.OnMove += graphics_OnMove;
                ovSoul.OnDragAndMoved += graphics_OnDragAndMoved;

                ovSoul.OnEditTag += graphics_OnEditIdTagMessage;
                ovSoul.OnEditMessage += graphics_OnEditIdTagMessage;
                ovSoul.OnEditAttribute += graphics_OnEditAttribute;

                // ovSoul_OnDoLinkSoul serves three events: soul-mate, parent and child links.
                ovSoul.OnDoLinkSoulMate += ovSoul_OnDoLinkSoul;
                ovSoul.OnSameNodeDoSelect += ovSoul_OnSameNodeDoSelect;
                ovSoul.OnDoCenterOfOverlookView += ovSoul_OnDoCenterOfOverlookView;
                ovSoul.OnDoLinkParentSoul += ovSoul_OnDoLinkSoul;
                ovSoul.OnDoLinkChildSoul += ovSoul_OnDoLinkSoul;
                ovSoul.OnBodyListOpenInNewWindow += graphics_OnBodyListOpenInNewWindow;
                ovSoul.OnContextMenuStripCreateCompleted += ovSoul_OnContextMenuStripCreateCompleted;

                ovSoul.OnExpandChanged += ovSoul_OnExpandChanged;
            }
            else {
                ovSoul.OnRefresh -= graphics_OnRefresh;
                ovSoul.OnChangeMouseCursor -= graphics_OnChangeMouseCursor;
                ovSoul.OnClicked -= graphics_OnClicked;
                ovSoul.OnDoubleClicked -= ovSoul_OnDoubleClicked;
                ovSoul.OnSelectedChanged -= graphics_OnSelectedChanged;
                ovSoul.OnSelected -= ovSoul_OnSelected;
                ovSoul.OnCopy -= ovSoul_OnCopy;
                ovSoul.OnCopyAdd -= ovSoul_OnCopyAdd;

                ovSoul.OnMove -= graphics_OnMove;
                ovSoul.OnDragAndMoved -= graphics_OnDragAndMoved;

                ovSoul.OnEditTag -= graphics_OnEditIdTagMessage;
                ovSoul.OnEditMessage -= graphics_OnEditIdTagMessage;
                ovSoul.OnEditAttribute -= graphics_OnEditAttribute;

                ovSoul.OnDoLinkSoulMate -= ovSoul_OnDoLinkSoul;
                ovSoul.OnSameNodeDoSelect -= ovSoul_OnSameNodeDoSelect;
                ovSoul.OnDoCenterOfOverlookView -= ovSoul_OnDoCenterOfOverlookView;
                ovSoul.OnDoLinkParentSoul -= ovSoul_OnDoLinkSoul;
                ovSoul.OnDoLinkChildSoul -= ovSoul_OnDoLinkSoul;
                ovSoul.OnBodyListOpenInNewWindow -= graphics_OnBodyListOpenInNewWindow;
                ovSoul.OnContextMenuStripCreateCompleted -= ovSoul_OnContextMenuStripCreateCompleted;

                ovSoul.OnExpandChanged -= ovSoul_OnExpandChanged;
            }
        }

        /// <summary>
        /// This single-argument form matches the callback shape handed to CreateOverlookViewItem
        /// and Sync as a method group, and it always adds handlers.
        /// </summary>
        private void HookOverlookSoulEvents(BusinessOverlookSoul ovSoul)
        {
            HookOverlookSoulEvents(ovSoul, true);
        }

        private void HookOverlookSoulEvents(GraphicsBaseList list, bool addHandler)
        {
            // Items that are not BusinessOverlookSoul are skipped, so a mixed list can be passed
            // safely.
            foreach (IGraphicsBase target in list) {
                BusinessOverlookSoul ovSoul = target as BusinessOverlookSoul;
                if (ovSoul == null) {
                    continue;
                }
                HookOverlookSoulEvents(ovSoul, addHandler);
            }
        }

        private void HookOverlookSoulEvents(GraphicsBaseList list)
        {
            HookOverlookSoulEvents(list, true);
        }

        private void ovSoul_OnDoubleClicked(IGraphicsBase sender, MouseEventArgs e)
        {
            SetMessage("", MessageType.Normal);

            BusinessOverlookSoul ovSoul = sender as BusinessOverlookSoul;
            if (ovSoul == null) {
                return;
            }

            // Rebuilds the soul view with the double-clicked node's soul as the new root.
            ChangeToOverlookViewSoul(ovSoul.Soul);
            SetMessage("(" + _ovSoulRealRootNode.ID + ") に移動しました", MessageType.Normal);
        }

        private void ovSoul_OnSelected(IGraphicsBase sender, EventArgs e)
        {
            // While a mouse range selection is running, single selection events are ignored, so
            // the range logic alone decides the selection.
            if (_mouseRangeSelectionMode) {
                return;
            }

            _currentNodeOverLookView.ChildItems.SetSelectedTop(sender);
        }

        private void ovSoul_OnCopy(IGraphicsBase sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            BusinessOverlookSoul ovSoul = sender as BusinessOverlookSoul;
            if (ovSoul == null) {
                return;
            }

            // Takes every body of the node's soul. A body nested in another graphics keeps a
            // reference to its parent; any other body is recorded with a null parent.
            CopyGraphicsList copy = new CopyGraphicsList();
            foreach (IGraphicsBase gb in ovSoul.Soul.BodyList) {
                IIncludeChildGraphics iicg = gb as IIncludeChildGraphics;
                if (iicg != null) {
                    copy.Add(new CopyGraphics(gb, iicg.Parent));
                    continue;
                }
                copy.Add(new CopyGraphics(gb, null));
            }
            // ReplaceAll makes the shared copy list hold only this soul's bodies. The message
            // reports the shared list's count afterwards.
            BusinessCommonResource.CopyGraphics(copy, BusinessCommonResource.ListAddMethod.ReplaceAll);
            SetMessage("コピーしました(" + BusinessCommonResource.CopyGraphicsList.Count + ")", MessageType.Normal);
        }

        private void ovSoul_OnCopyAdd(IGraphicsBase sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            BusinessOverlookSoul ovSoul = sender as BusinessOverlookSoul;
            if (ovSoul == null) {
                return;
            }

            CopyGraphicsList copy = new CopyGraphicsList();
            foreach (IGraphicsBase gb in ovSoul.Soul.BodyList) {
                var igcg = gb as IIncludeChildGraphics;
                if (igcg != null) {
                    copy.Add(new CopyGraphics(gb, igcg.Parent));
                    continue;
                }
                copy.Add(new CopyGraphics(gb, null));
            }

            // Add keeps what is already in the shared list. The message counts only the bodies
            // collected in this call; for a soul with 2 bodies it shows (2) whatever the list held
            // before.
            BusinessCommonResource.CopyGraphics(copy, BusinessCommonResource.ListAddMethod.Add);
            SetMessage("コピーリストに追加しました(" + copy.Count + ")", MessageType.Normal);
        }

        private void ovSoul_OnDoLinkSoul(IGraphicsBase sender, DoLinkSoulEventArgs e)
        {
            SetMessage("", MessageType.Normal);

            // If the link target is already the real root, the view is only recentred on the drawn
            // root node and not rebuilt.
            if (_ovSoulRealRootNode.Equals(e.SoulOfLinkTo)) {
                SetCenterScreen(_ovSoulRootNode);
                return;
            }

            ChangeToOverlookViewSoul(e.SoulOfLinkTo);
            SetMessage("(" + e.SoulOfLinkTo.ID + ") にリンクしました", MessageType.Normal);
        }

        private void ovSoul_OnSameNodeDoSelect(BusinessOverlookSoul sender, BusinessOverlookSoul.SameNodeDoSelectEventArgs e)
        {
            SetMessage("", MessageType.Normal);
            // Deselects everything in the current view first, so only the matching nodes end up
            // selected.
            GraphicsBaseList.SetSelected(_currentNodeOverLookView, false, false);

            // Matches every soul node with the same NodeDirection and NodeNumber as the event
            // reports. This can be several nodes.
            List<IGraphicsBase> target = _currentNodeOverLookView.ChildItems.FindAll(target2 => {
                BusinessOverlookSoul ovSoul = target2 as BusinessOverlookSoul;
                if (ovSoul == null) {
                    return false;
                }
                return ovSoul.NodeDirection.Equals(e.NodeDirection) &&
                    ovSoul.NodeNumber.Equals(e.NodeNumber);
            });
            // Assigns Selected only to items that are not yet selected.
            target.ForEach(target2 => { if (target2.Selected.Equals(false)) { target2.Selected = true; } });

            pctOverLook.Invalidate();
        }

        private void ovSoul_OnDoCenterOfOverlookView(BusinessOverlookSoul sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            // A node with no soul does nothing beyond clearing the message.
            if (sender.Soul == null) {
                return;
            }

            ChangeToOverlookViewSoul(sender.Soul);
            SetMessage("(" + _ovSoulRealRootNode.ID + ") に移動しました", MessageType.Normal);
        }

        private void ovSoul_OnContextMenuStripCreateCompleted(IHaveContextMenuStrip sender, EventArgs e)
        {
            sender.ContextMenu.Items.RemoveByKey("Separator1");
            sender.ContextMenu.Items.RemoveByKey("OnDiveInNewWindow");

            sender.ContextMenu.Items.RemoveByKey("Separator5");
            sender.ContextMenu.Items.RemoveByKey("OnDoTwinSoul");
            sender.ContextMenu.Items.RemoveByKey("OnDoAddSoulMate");
            sender.ContextMenu.Items.RemoveByKey("OnDoEditSoulMate");

            sender.ContextMenu.Items.RemoveByKey("Separator6");
            sender.ContextMenu.Items.RemoveByKey("OnBodyList");
            sender.ContextMenu.Items.RemoveByKey("OnEditId");

            sender.ContextMenu.Items.RemoveByKey("Separator8");
            sender.ContextMenu.Items.RemoveByKey("OnDetailProperty");
        }

        private void ovSoul_OnExpandChanged(BusinessOverlookSoul sender, EventArgs e)
        {
            if (sender.Expanded == true) {
                // Unlike the body handler, no direction argument is passed. Newly shown soul nodes
                // are hooked through HookOverlookSoulEvents from the shared pool index.
                sender.Sync(_poolOvSoulList, ref _poolIdxOvSoulList, 1, false, HookOverlookSoulEvents, null);

                BusinessOverlookSoulList ovSoulList = new BusinessOverlookSoulList(_ovSoulRootNode);
                _currentNodeOverLookView.ChildItems = ovSoulList.GraphicsBaseList;
            }

            toolStripMenuItemOverlookItemPositionRefresh_Click(null, null);
            SetCenterScreen(sender);
        }

        #endregion

        #region フォームイベント


        /// <summary>
        /// 俯瞰図ビューで対象ノードに移動する
        /// </summary>
        /// <param name="baseBody"></param>
        private void ChangeToOverlookViewBody(IGraphicsBase baseBody)
        {
            // The finally block always restores the default cursor, even when parsing the combo
            // text throws.
            this.Cursor = Cursors.WaitCursor;
            try {
                // Tree view mode fixes one level each way. Otherwise the combo text is parsed.
                // Non-numeric text makes int.Parse throw before any field below is changed, so the
                // previous view remains.
                int parentCount = chkTreeViewMode.Checked ? 1 : int.Parse(toolStripComboBoxOverlookBodyExtendParentCount.Text);
                int childCount = chkTreeViewMode.Checked ? 1 : int.Parse(toolStripComboBoxOverlookBodyExtendChildCount.Text);

                _ovBodyRealRootNode = baseBody;
                // Resetting the index to 0 lets the rebuild reuse pool objects from the start.
                // Later expand syncs then continue from where this build leaves the index.
                _poolIdxOvBodyList = 0;
                _ovBodyRootNode = BusinessOverlookBodyList.CreateOverlookViewItem(baseBody, HookOverlookBodyEvents, _poolOvBodyList, ref _poolIdxOvBodyList,
                   parentCount, childCount, pctOverLook, _canvasRateOverLook, OverlookViewItemPosition, OverlookBodyExtendNodeDrawDirection, null, int.MaxValue);

                BusinessOverlookBodyList ovBodyList = new BusinessOverlookBodyList(_ovBodyRootNode);

                // A zero-size rectangle at the origin serves as a container root. Its child items
                // are the flattened node list, its inside colour is the configured body
                // background, and its ID is copied from the base body.
                IIncludeChildGraphics newRoot = new GraphicsRectangle(new Point(0, 0), 0, 0);
                (newRoot as GraphicsRectangle).InsideFrameColor = BusinessCommonResource.Setting.OverlookBodyBackColor;
                newRoot.ChildItems = ovBodyList.GraphicsBaseList;
                (newRoot as IGraphicsBase).ID = baseBody.ID;

                ViewStyle = ViewStyleType.OverlookBody;

                // The new root is installed before the scroll range is set and the view is
                // centred. The bars stay hidden throughout and are shown again at the end.
                hScrollBar1.Visible = false;
                vScrollBar1.Visible = false;
                ChangeCurrentNodeOverLookView(newRoot);
                SetValueOfScrollBar();
                SetCenterScreen(_ovBodyRootNode);
                hScrollBar1.Visible = true;
                vScrollBar1.Visible = true;

                // The grouping cache is rebuilt over the new child items only when the setting is
                // on. Otherwise dividedAreaList keeps its earlier value.
                if (BusinessCommonResource.Setting.DoCashGroupingDrawnPosition) {
                    dividedAreaList = new DrawnGroupingAreaList(BusinessCommonResource.Setting.CashGroupingSize, _currentNodeOverLookView.ChildItems);
                }
            }
            finally {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 俯瞰図ビューで対象ノードに移動する
        /// </summary>
        /// <param name="baseSoul"></param>
        private void ChangeToOverlookViewSoul(SoulOfGraphics baseSoul)
        {
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // The soul view never extends upward; only children are laid out, to the parsed
                // depth or 1 in tree mode.
                const int parentCount = 0;
                int childCount = chkTreeViewMode.Checked ? 1 : int.Parse(toolStripComboBoxOverlookSoulExtendChildCount.Text);
                _ovSoulRealRootNode = baseSoul;
                // The pool index is reset here for the same reason as in the body view: the
                // rebuild reuses pooled soul nodes from the start.
                _poolIdxOvSoulList = 0;
                _ovSoulRootNode = BusinessOverlookSoulList.CreateOverlookViewItem(baseSoul, HookOverlookSoulEvents, _poolOvSoulList, ref _poolIdxOvSoulList,
                    parentCount, childCount, pctOverLook, _canvasRateOverLook, OverlookViewItemPosition, OverlookSoulExtendNodeDrawDirection, null, int.MaxValue);

                BusinessOverlookSoulList ovSoulList = new BusinessOverlookSoulList(_ovSoulRootNode);

                IIncludeChildGraphics newRoot = new GraphicsRectangle(new Point(0, 0), 0, 0);
                (newRoot as GraphicsRectangle).InsideFrameColor = BusinessCommonResource.Setting.OverlookSoulBackColor;
                newRoot.ChildItems = ovSoulList.GraphicsBaseList;
                (newRoot as IGraphicsBase).ID = baseSoul.ID;

                ViewStyle = ViewStyleType.OverlookSoul;

                hScrollBar1.Visible = false;
                vScrollBar1.Visible = false;
                ChangeCurrentNodeOverLookView(newRoot);
                SetValueOfScrollBar();
                SetCenterScreen(_ovSoulRootNode);
                hScrollBar1.Visible = true;
                vScrollBar1.Visible = true;

                if (BusinessCommonResource.Setting.DoCashGroupingDrawnPosition) {
                    dividedAreaList = new DrawnGroupingAreaList(BusinessCommonResource.Setting.CashGroupingSize, _currentNodeOverLookView.ChildItems);
                }
            }
            finally {
                this.Cursor = Cursors.Default;
            }
        }

        private void soulOfGraphicsListDataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is not a data row and is ignored.
            if (e.RowIndex.Equals(-1)) {
                return;
            }

            // The body view centres on the row soul's first body, and the soul view on the soul
            // itself. For any other view style nothing is rebuilt, but both canvases are still
            // repainted.
            switch (ViewStyle) {
            case ViewStyleType.OverlookBody:
                ChangeToOverlookViewBody(_list[e.RowIndex].FirstBody);
                break;

            case ViewStyleType.OverlookSoul:
                ChangeToOverlookViewSoul(_list[e.RowIndex]);
                break;
            }

            pctOverLook.Invalidate();
            pctGraphics.Invalidate();
        }

        private void soulOfGraphicsListDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Replaces the raw count with a marked string, for example ParentBodyCount 2 becomes
            // "↑2" and ChildBodyCount 4 becomes "↓4".
            if (soulOfGraphicsListDataGridView.Columns[e.ColumnIndex].Name.Equals("ParentCount")) {
                SoulOfGraphics target = (soulOfGraphicsListBindingSource.DataSource as SoulOfGraphicsList)[e.RowIndex];
                e.Value = "↑" + target.ParentBodyCount;
                e.FormattingApplied = true;
            }
            else if (soulOfGraphicsListDataGridView.Columns[e.ColumnIndex].Name.Equals("ChildCount")) {
                SoulOfGraphics target = (soulOfGraphicsListBindingSource.DataSource as SoulOfGraphicsList)[e.RowIndex];
                e.Value = "↓" + target.ChildBodyCount;
                e.FormattingApplied = true;
            }
            else if (soulOfGraphicsListDataGridView.Columns[e.ColumnIndex].Name.Equals("BodyCount")) {
                SoulOfGraphics target = (soulOfGraphicsListBindingSource.DataSource as SoulOfGraphicsList)[e.RowIndex];
                // A BodyCount of 1 keeps the default formatting; 3 becomes "★3".
                if (target.BodyCount.Equals(1)) {
                    return;
                }
                e.Value = "★" + target.BodyCount;
                e.FormattingApplied = true;
            }
            else if (soulOfGraphicsListDataGridView.Columns[e.ColumnIndex].Name.Equals("AlreadySoulMate"))
            {
                SoulOfGraphics target = (soulOfGraphicsListBindingSource.DataSource as SoulOfGraphicsList)[e.RowIndex];
                // Shows whether the row's soul is already in the edited soul's SoulMateList.
                e.Value = _soul.SoulMateList.Exists(target);
                e.FormattingApplied = true;
            }
        }

        private void bodyListBindingSource_PositionChanged(object sender, EventArgs e)
        {
            pctGraphics.Invalidate();
        }

        /// <summary>
        /// Builds the combo item text. For the 2nd of 5 bodies with ID B inside parent A, this
        /// gives "(2/5)  A -&gt; B". With a single item there is no index prefix; appending to the
        /// null string yields just "B".
        /// </summary>
        private void cmbBody_Format(object sender, ListControlConvertEventArgs e)
        {
            var body = e.ListItem as IGraphicsBase;
            if (body == null) {
                return;
            }

            string indexPart = null;
            if (bodyListBindingSource.Count > 1) {
                indexPart = "(" + (bodyListBindingSource.IndexOf(body) + 1) + "/" + bodyListBindingSource.Count + ")  ";
            }

            var includeChildGraphics = body as IIncludeChildGraphics;
            if (includeChildGraphics == null || includeChildGraphics.Parent == null) {
                indexPart += body.ID;
            }
            else {
                var parentBody = includeChildGraphics.Parent as IGraphicsBase;
                indexPart += parentBody.ID + " -> " + body.ID;
            }
            e.Value = indexPart;
        }

        /// <summary>
        /// OnKeyDownイベントに対して常に処理を実行するか、もしくは処理をするかを指定します
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        /// <remarks>
        /// DataGridView上では処理されないキー条件も記入する
        /// </remarks>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only the key-code part is tested, with modifier bits masked off.
            switch (keyData & Keys.KeyCode) {
            case Keys.Up:
            case Keys.Down:
            case Keys.Left:
            case Keys.Right:
                // An arrow key with Ctrl, Alt or Shift returns false, so the dialog does not
                // consume it and the key reaches the key-down handling. Plain arrows go to the
                // base handling.
                if ((keyData & Keys.Control) == Keys.Control) {
                    return false;
                }
                if ((keyData & Keys.Alt) == Keys.Alt) {
                    return false;
                }
                if ((keyData & Keys.Shift) == Keys.Shift) {
                    return false;
                }
                break;
            }

            return base.ProcessDialogKey(keyData);
        }
        #endregion

        private void SoulLinkSettings_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape キー: 右ドラッグで移動中なら、移動をキャンセルする。
            // その後、リンク設定画面を閉じる
            if (e.KeyCode == Keys.Escape) {
                // A start point other than Point.Empty marks a drag in progress. Cancelling it
                // ends the drag, disposes the drag image, drops the moving list and repaints the
                // canvas. The form is then closed whether or not a drag was running.
                if (_dragMovingGraphicsStartPoint != Point.Empty) {
                    _dragMovingGraphicsList.EndDragging();
                    _dragMovingGraphicsStartPoint = Point.Empty;
                    if (_dragMovingGraphicsBmp != null) {
                        _dragMovingGraphicsBmp.Dispose();
                    }
                    _dragMovingGraphicsList = null;
                    pctOverLook.Invalidate();
                }
                this.Close();
                return;
            }

            // Any other key is passed to DoAction with a null second argument, and the
            // mouse-gesture status text is cleared afterwards.
            DoAction(e, null);
            toolStripStatusMouseGesture.Text = null;
        }
        #endregion
    }
}
