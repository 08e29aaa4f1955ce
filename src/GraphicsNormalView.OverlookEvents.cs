/*
 * Handles the user events raised by overlook view items in two modes: one built from
 * BusinessOverlookBody items and one built from BusinessOverlookSoul items, plus arrow-key panning
 * and cancelling a drag with Escape. The copy and edit handlers collect the sender's body list
 * into a CopyGraphicsList or an editor window. The navigation handlers rebuild the whole view
 * through ChangeToOverlookViewBody or ChangeToOverlookViewSoul. Those methods rewind a shared item
 * pool, build a new root node and swap a fresh panel in as _currentNode. The expand handlers and
 * the simple-display checkbox grow or restyle the existing tree, then regenerate
 * _currentNode.ChildItems from the root, refresh positions, recenter and redraw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SoulLinkMap
{
    public partial class GraphicsNormalView : BusinessFormBase, ISoulLinkMapView
    {
        #region 裏モードのOverlookBodyイベント
        #region メニューイベント
        /// <summary>
        /// Appends copies of every item in the sender's BodyList to the shared copy list in Add
        /// mode, so earlier entries stay, unlike ovSoul_OnCopy which uses ReplaceAll. Items
        /// implementing IIncludeChildGraphics carry their Parent, all others carry null. The status
        /// message reports only this batch, not the running total.
        /// </summary>
        void ovBody_OnCopyAdd(IGraphicsBase sender, EventArgs e)
        {
            SetMessage();
            // A sender that is not a BusinessOverlookBody is ignored; the message was already
            // cleared above.
            BusinessOverlookBody body = sender as BusinessOverlookBody;
            if (body == null) return;

            CopyGraphicsList list = new CopyGraphicsList();
            foreach (IGraphicsBase item in body.BodyList)
            {
                IIncludeChildGraphics parent = item as IIncludeChildGraphics;
                if (parent != null)
                {
                    list.Add(new CopyGraphics(item, parent.Parent));
                }
                else
                {
                    list.Add(new CopyGraphics(item, null));
                }
            }
            BusinessCommonResource.CopyGraphics(list, BusinessCommonResource.ListAddMethod.Add);
            SetMessage("コピーリストに追加しました(" + list.Count + ")");
        }

        /// <summary>
        /// Opens the style editor on the whole BodyList of the clicked body. Any other sender type
        /// does nothing.
        /// </summary>
        void ovBody_OnEditProperty(IGraphicsBase sender, EventArgs e)
        {
            BusinessOverlookBody body = sender as BusinessOverlookBody;
            if (body == null) return;
            OpenEditStyleForm(body.BodyList);
        }
        #endregion

        /// <summary>
        /// Follows a link to another soul. If the target differs from the soul of the current real
        /// root, the overlook is rebuilt around the target's FirstBody, with history and callback.
        /// Otherwise only the displayed root is recentred. Unlike ovSoul_OnDoLinkSoul, the link
        /// message is shown in both branches.
        /// </summary>
        void ovBody_OnDoLinkSoulMate(IGraphicsBase sender, DoLinkSoulEventArgs e)
        {
            IGraphicsBase parentItem = e.SoulOfLinkTo.FirstBody;
            // Compares the soul owning the real root body, not the body itself, so linking to any
            // body of the same soul counts as the same origin.
            if (!_ovBodyRealRootNode.Soul.Equals(e.SoulOfLinkTo))
            {
                // 起点が異なれば表示変更します
                ChangeToOverlookViewBody(parentItem, true, true);
            }
            else
            {
                // 起点が同じときは関係ルートを表示します
                SetCenterScreen(_ovBodyRootNode);
            }
            SetMessage("(" + e.SoulOfLinkTo.ID + ") にリンクしました");
        }

        /// <summary>
        /// 同じノードのアイテムを選択状態にする
        /// </summary>
        void ovBody_OnSameNodeDoSelect(BusinessOverlookBody sender, BusinessOverlookBody.SameNodeDoSelectEventArgs e)
        {
            SetMessage();
            // Clears the current selection before selecting the matching group, so only the
            // matched items end up selected.
            GraphicsBaseList.SetSelected(_currentNode, false, false);
            // Matches on both values. For example, an event with NodeDirection BOTTOM and
            // NodeNumber 2 selects every body whose pair is exactly (BOTTOM, 2); a TOP body
            // numbered 2 stays unselected.
            List<IGraphicsBase> selectItems = _currentNode.ChildItems.FindAll(target =>
            {
                BusinessOverlookBody body = target as BusinessOverlookBody;
                if (body == null) return false;
                return body.NodeDirection.Equals(e.NodeDirection) && body.NodeNumber.Equals(e.NodeNumber);
            });
            selectItems.ForEach(target =>
            {
                // Only items not yet selected are assigned, so the Selected setter is not invoked
                // again on items that are already selected.
                if (!target.Selected) target.Selected = true;
            });
            // Selection changes alone do not repaint, so the picture box is invalidated
            // explicitly.
            pctScreen.Invalidate();
        }

        void ovBody_OnDoCenterOfOverlookView(BusinessOverlookBody sender, EventArgs e)
        {
            SetMessage();
            // A body with no allocated graphics cannot become a root, so the handler stops after
            // clearing the message.
            if (sender.AllocatedGraphics == null) return;

            ChangeToOverlookViewBody(sender.AllocatedGraphics, true, true);
            // _ovBodyRealRootNode has just been set to AllocatedGraphics by
            // ChangeToOverlookViewBody, so the message names the new root.
            SetMessage("(" + _ovBodyRealRootNode.ID + ") に移動しました");
        }

        /// <summary>
        /// When the sender was expanded, more items are synced into the tree one level deep,
        /// drawing from the body pool and advancing _poolIdxOvBodyList, and the new items get their
        /// events hooked. A collapse skips the sync but still refreshes positions, centres on the
        /// sender and redraws.
        /// </summary>
        private void ovBody_OnExpandChanged(BusinessOverlookBody sender, EventArgs e)
        {
            if (sender.Expanded == true)
            {
                // A BOTTOM node grows into its children; a node with any other direction grows
                // into its parents.
                ParentOrChildItems parentOrChildItems = sender.NodeDirection == BusinessOverlookBody.NodeDirectionType.BOTTOM ? ParentOrChildItems.GetChildItems : ParentOrChildItems.GetParentItems;
                sender.Sync(
                    _poolOvBodyList,
                    ref _poolIdxOvBodyList,
                    1, false, parentOrChildItems,
                    new BusinessOverlookBodyList.HookOverlookBodyEventsHandler(HookOverlookBodyEvents),
                    GetViewSettings(GraphicsNormalView.ViewStyleType.OverlookBody));

                // テーブルレイアウトの成長（画面表示の更新）を行います
                BusinessOverlookBodyList list = new BusinessOverlookBodyList(_ovBodyRootNode);
                // The child list is regenerated from the root so that bodies added by Sync are
                // part of what the panel holds and draws.
                _currentNode.ChildItems = list.GraphicsBaseList;
            }
            // Reuses the menu handler's position refresh with null arguments; it runs before the
            // sender is centred.
            toolStripMenuItemOverlookItemPositionRefresh_Click(null, null);
            SetCenterScreen(sender);
            FullViewRefresh();
        }
        #endregion 裏モードのOverlookBodyイベント

        #region 表モードのOverlookSoulイベント
        #region 共通処理
        /// <summary>
        /// OVSイベントをフックアップします
        /// </summary>
        private void HookOverlookSoulEvents(BusinessOverlookSoul ovSoul, bool addHandler)
        {
            // Attaching always detaches first, so calling this twice on the same item leaves each
            // handler registered once. Removing with a new delegate works because delegates
            // compare equal by target and method, and removing one that is not attached does
            // nothing.
            if (addHandler)
            {
                HookOverlookSoulEvents(ovSoul, false);

                ovSoul.OnRefresh += new GraphicsRefreshCanvasEventHandler(graphics_OnRefresh);
                ovSoul.OnChangeMouseCursor += new GraphicsChangeMouseCursorEventHandler(graphics_OnChangeMouseCursor);
                ovSoul.OnClicked += new GraphicsClickedEventHandler(graphics_OnClicked);
                ovSoul.OnDoubleClicked += new GraphicsDoubleClickedEventHandler(ovSoul_OnDoubleClicked);
                ovSoul.OnSelectedChanged += new GraphicsSelectedChangedEventHandler(graphics_OnSelectedChanged);
                ovSoul.OnSelected += new GraphicsSelectedEventHandler(ovSoul_OnSelected);
                ovSoul.OnCopy += new GraphicsDoCopyEventHandler(ovSoul_OnCopy);
                ovSoul.OnCopyAdd += new GraphicsDoCopyAddEventHandler(ovSoul_OnCopyAdd);
                ovSoul.OnMove += new GraphicsMoveEventHandler(graphics_OnMove);
                ovSoul.OnDragAndMoved += new GraphicsDragAndMovedEventHandler(graphics_OnDragAndMoved);
                // Edit ID, edit tag and edit message all share one handler.
                ovSoul.OnEditId += new GraphicsEditIDEventHandler(graphics_OnEditIdTagMessage);
                ovSoul.OnEditIdModified += new GraphicsEditIDModifiedEventHandler(graphics_OnEditIdModified);
                ovSoul.OnEditTag += new GraphicsEditTagEventHandler(graphics_OnEditIdTagMessage);
                ovSoul.OnEditMessage += new GraphicsEditMessageEventHandler(graphics_OnEditIdTagMessage);
                ovSoul.OnEditAttribute += new GraphicsEditAttributeEventHandler(graphics_OnEditAttribute);
                ovSoul.OnEditProperty += new GraphicsEditPropertyEventHandler(ovSoul_OnEditProperty);
                ovSoul.OnDoTwinSoul += new GraphicsDoTwinSoulEventHandler(graphics_OnDoTwinSoul);
                ovSoul.OnDoAddSoulMate += new GraphicsDoAddSoulMateEventHandler(graphics_OnDoAddSoulMate);
                ovSoul.OnDoEditSoulMate += new GraphicsDoEditSoulMateEventHandler(graphics_OnDoEditSoulMate);
                // Link-to-soulmate, link-to-parent and link-to-child events all go to
                // ovSoul_OnDoLinkSoul.
                ovSoul.OnDoLinkSoulMate += new GraphicsDoLinkSoulEventHandler(ovSoul_OnDoLinkSoul);
                ovSoul.OnBodyList += new GraphicsBodyListEventHandler(graphics_OnBodyList);
                ovSoul.OnDiveInNewWindow += new GraphicsDiveInNewWindowEventHandler(graphics_OnDiveInNewWindow);
                // 独自イベント
                ovSoul.OnSameNodeDoSelect += new BusinessOverlookSoul.SameNodeDoSelectEventHandler(ovSoul_OnSameNodeDoSelect);
                ovSoul.OnDoCenterOfOverlookView += new BusinessOverlookSoul.DoCenterOfOverlookViewEventEventHandler(ovSoul_OnDoCenterOfOverlookView);
                ovSoul.OnDoLinkParentSoul += new GraphicsDoLinkSoulEventHandler(ovSoul_OnDoLinkSoul);
                ovSoul.OnDoLinkChildSoul += new GraphicsDoLinkSoulEventHandler(ovSoul_OnDoLinkSoul);
                ovSoul.OnBodyListOpenInNewWindow += new GraphicsBodyListOpenInNewWindowEventHandler(graphics_OnBodyListOpenInNewWindow);
                ovSoul.OnExpandChanged += new BusinessOverlookSoul.ExpandChangedEventHandler(ovSoul_OnExpandChanged);
            }
            else
            {
                // This removal list must mirror the add list above; a handler added there but
                // missing here would be registered again on every re-hook.
                ovSoul.OnRefresh -= new GraphicsRefreshCanvasEventHandler(graphics_OnRefresh);
                ovSoul.OnChangeMouseCursor -= new GraphicsChangeMouseCursorEventHandler(graphics_OnChangeMouseCursor);
                ovSoul.OnClicked -= new GraphicsClickedEventHandler(graphics_OnClicked);
                ovSoul.OnDoubleClicked -= new GraphicsDoubleClickedEventHandler(ovSoul_OnDoubleClicked);
                ovSoul.OnSelectedChanged -= new GraphicsSelectedChangedEventHandler(graphics_OnSelectedChanged);
                ovSoul.OnSelected -= new GraphicsSelectedEventHandler(ovSoul_OnSelected);
                ovSoul.OnCopy -= new GraphicsDoCopyEventHandler(ovSoul_OnCopy);
                ovSoul.OnCopyAdd -= new GraphicsDoCopyAddEventHandler(ovSoul_OnCopyAdd);
                ovSoul.OnMove -= new GraphicsMoveEventHandler(graphics_OnMove);
                ovSoul.OnDragAndMoved -= new GraphicsDragAndMovedEventHandler(graphics_OnDragAndMoved);
                ovSoul.OnEditId -= new GraphicsEditIDEventHandler(graphics_OnEditIdTagMessage);
                ovSoul.OnEditIdModified -= new GraphicsEditIDModifiedEventHandler(graphics_OnEditIdModified);
                ovSoul.OnEditTag -= new GraphicsEditTagEventHandler(graphics_OnEditIdTagMessage);
                ovSoul.OnEditMessage -= new GraphicsEditMessageEventHandler(graphics_OnEditIdTagMessage);
                ovSoul.OnEditAttribute -= new GraphicsEditAttributeEventHandler(graphics_OnEditAttribute);
                ovSoul.OnEditProperty -= new GraphicsEditPropertyEventHandler(ovSoul_OnEditProperty);
                ovSoul.OnDoTwinSoul -= new GraphicsDoTwinSoulEventHandler(graphics_OnDoTwinSoul);
                ovSoul.OnDoAddSoulMate -= new GraphicsDoAddSoulMateEventHandler(graphics_OnDoAddSoulMate);
                ovSoul.OnDoEditSoulMate -= new GraphicsDoEditSoulMateEventHandler(graphics_OnDoEditSoulMate);
                ovSoul.OnDoLinkSoulMate -= new GraphicsDoLinkSoulEventHandler(ovSoul_OnDoLinkSoul);
                ovSoul.OnBodyList -= new GraphicsBodyListEventHandler(graphics_OnBodyList);
                ovSoul.OnDiveInNewWindow -= new GraphicsDiveInNewWindowEventHandler(graphics_OnDiveInNewWindow);
                // 独自イベント
                ovSoul.OnSameNodeDoSelect -= new BusinessOverlookSoul.SameNodeDoSelectEventHandler(ovSoul_OnSameNodeDoSelect);
                ovSoul.OnDoCenterOfOverlookView -= new BusinessOverlookSoul.DoCenterOfOverlookViewEventEventHandler(ovSoul_OnDoCenterOfOverlookView);
                ovSoul.OnDoLinkParentSoul -= new GraphicsDoLinkSoulEventHandler(ovSoul_OnDoLinkSoul);
                ovSoul.OnDoLinkChildSoul -= new GraphicsDoLinkSoulEventHandler(ovSoul_OnDoLinkSoul);
                ovSoul.OnBodyListOpenInNewWindow -= new GraphicsBodyListOpenInNewWindowEventHandler(graphics_OnBodyListOpenInNewWindow);
                ovSoul.OnExpandChanged -= new BusinessOverlookSoul.ExpandChangedEventHandler(ovSoul_OnExpandChanged);
            }
        }
        /// <summary>
        /// OVSイベントをフックアップします
        /// </summary>
        private void HookOverlookSoulEvents(BusinessOverlookSoul ovSoul)
        {
            // Shorthand that always attaches, after the detach done by the two-argument overload.
            HookOverlookSoulEvents(ovSoul, true);
        }

        /// <summary>
        /// OVSイベントをフックアップします
        /// </summary>
        private void HookOverlookSoulEvents(GraphicsBaseList list, bool addHandler)
        {
            // Items in the list that are not BusinessOverlookSoul are skipped.
            foreach (IGraphicsBase childItem in list)
            {
                BusinessOverlookSoul ovSoul = childItem as BusinessOverlookSoul;
                if (ovSoul != null) HookOverlookSoulEvents(ovSoul, addHandler);
            }
        }
        /// <summary>
        /// OVSイベントをフックアップします
        /// </summary>
        private void HookOverlookSoulEvents(GraphicsBaseList list)
        {
            HookOverlookSoulEvents(list, true);
        }
        /// <summary>
        /// Double-clicking a soul item rebuilds the overlook with that soul as the root. The
        /// message reads _ovSoulRealRootNode, which ChangeToOverlookViewSoul has just set.
        /// </summary>
        void ovSoul_OnDoubleClicked(IGraphicsBase sender, MouseEventArgs e)
        {
            SetMessage();
            BusinessOverlookSoul ovSoul = sender as BusinessOverlookSoul;
            if (ovSoul == null) return;
            ChangeToOverlookViewSoul(ovSoul.Soul, true, true);
            SetMessage("(" + _ovSoulRealRootNode.ID + ") に移動しました");
        }

        void ovSoul_OnSelected(IGraphicsBase sender, EventArgs e)
        {
            // While a mouse range selection is in progress, per-item selection events are ignored,
            // leaving the selection order and the editor windows untouched.
            if (_mouseRangeSelectionMode == true) return;
            // Runs before the type check, so any sender is moved to the top of the selection.
            _currentNode.ChildItems.SetSelectedTop(sender);

            BusinessOverlookSoul ovSoul = sender as BusinessOverlookSoul;
            if (ovSoul == null) return;
            // Each editor window is updated only when its View is open: style view gets this
            // item's BodyList, soulmate view gets its Soul, message view gets the soul's
            // FirstBody.
            if (GraphicsEditStyleView.View != null)
            {
                GraphicsBaseList list = ovSoul.BodyList;
                GraphicsEditStyleView.View.GraphicsList = list;
            }
            if (GraphicsEditSoulMateView.View != null)
            {
                GraphicsEditSoulMateView.View.Soul = ovSoul.Soul;
            }
            if (GraphicsEditMessageView.View != null)
            {
                GraphicsEditMessageView.View.Body = ovSoul.Soul.FirstBody;
            }
        }

        #region メニューイベント
        /// <summary>
        /// Replaces the entire shared copy list with this soul's bodies (ReplaceAll). Parent
        /// handling matches the body copy handler.
        /// </summary>
        void ovSoul_OnCopy(IGraphicsBase sender, EventArgs e)
        {
            SetMessage();
            BusinessOverlookSoul ovSoul = sender as BusinessOverlookSoul;
            if (ovSoul == null) return;

            CopyGraphicsList list = new CopyGraphicsList();
            foreach (IGraphicsBase item in ovSoul.Soul.BodyList)
            {
                IIncludeChildGraphics parent = item as IIncludeChildGraphics;
                if (parent != null)
                {
                    list.Add(new CopyGraphics(item, parent.Parent));
                }
                else
                {
                    list.Add(new CopyGraphics(item, null));
                }
            }
            BusinessCommonResource.CopyGraphics(list, BusinessCommonResource.ListAddMethod.ReplaceAll);
            // The count is read from the shared list after the replacement, not from the local
            // list.
            SetMessage("コピーしました(" + BusinessCommonResource.CopyGraphicsList.Count + ")");
        }

        /// <summary>
        /// Same collection as ovSoul_OnCopy but in Add mode, so existing copies remain. The message
        /// reports the local batch size.
        /// </summary>
        void ovSoul_OnCopyAdd(IGraphicsBase sender, EventArgs e)
        {
            SetMessage();
            BusinessOverlookSoul ovSoul = sender as BusinessOverlookSoul;
            if (ovSoul == null) return;

            CopyGraphicsList list = new CopyGraphicsList();
            foreach (IGraphicsBase item in ovSoul.Soul.BodyList)
            {
                IIncludeChildGraphics parent = item as IIncludeChildGraphics;
                if (parent != null)
                {
                    list.Add(new CopyGraphics(item, parent.Parent));
                }
                else
                {
                    list.Add(new CopyGraphics(item, null));
                }
            }
            BusinessCommonResource.CopyGraphics(list, BusinessCommonResource.ListAddMethod.Add);
            SetMessage("コピーリストに追加しました(" + list.Count + ")");
        }

        /// <summary>
        /// The style editor receives the overlook item's BodyList; ovSoul_OnCopy reads
        /// Soul.BodyList instead.
        /// </summary>
        void ovSoul_OnEditProperty(IGraphicsBase sender, EventArgs e)
        {
            BusinessOverlookSoul ovSoul = sender as BusinessOverlookSoul;
            if (ovSoul == null) return;
            OpenEditStyleForm(ovSoul.BodyList);
        }
        #endregion
        /// <summary>
        /// Compares the real root soul directly with the target soul. When they match, the root is
        /// only recentred and the method returns without the link message.
        /// </summary>
        void ovSoul_OnDoLinkSoul(IGraphicsBase sender, DoLinkSoulEventArgs e)
        {
            SetMessage();
            if (!_ovSoulRealRootNode.Equals(e.SoulOfLinkTo))
            {
                // 起点が異なれば表示変更します
                ChangeToOverlookViewSoul(e.SoulOfLinkTo, true, true);
            }
            else
            {
                // 起点が同じときは関係ルートを表示します
                SetCenterScreen(_ovSoulRootNode);
                return;
            }
            SetMessage("(" + e.SoulOfLinkTo.ID + ") にリンクしました");
        }
        /// <summary>
        /// Soul-mode counterpart of ovBody_OnSameNodeDoSelect: clears the selection, then selects
        /// every soul item whose direction and number both equal the event's values, and repaints.
        /// </summary>
        void ovSoul_OnSameNodeDoSelect(BusinessOverlookSoul sender, BusinessOverlookSoul.SameNodeDoSelectEventArgs e)
        {
            SetMessage();
            GraphicsBaseList.SetSelected(_currentNode, false, false);
            List<IGraphicsBase> selectItems = _currentNode.ChildItems.FindAll(target =>
            {
                BusinessOverlookSoul ovSoul = target as BusinessOverlookSoul;
                if (ovSoul == null) return false;
                return ovSoul.NodeDirection.Equals(e.NodeDirection) && ovSoul.NodeNumber.Equals(e.NodeNumber);
            });
            selectItems.ForEach(target =>
            {
                if (target.Selected == false) target.Selected = true;
            });
            pctScreen.Invalidate();
        }

        private void ovSoul_OnDoCenterOfOverlookView(BusinessOverlookSoul sender, EventArgs e)
        {
            SetMessage();
            // An item without a soul cannot become a root, so nothing changes apart from the
            // cleared message.
            if (sender.Soul == null) return;

            ChangeToOverlookViewSoul(sender.Soul, true, true);
            SetMessage("(" + _ovSoulRealRootNode.ID + ") に移動しました");
        }

        /// <summary>
        /// Same flow as ovBody_OnExpandChanged, but Sync takes no parent-or-child choice and draws
        /// from the soul pool, advancing _poolIdxOvSoulList.
        /// </summary>
        private void ovSoul_OnExpandChanged(BusinessOverlookSoul sender, EventArgs e)
        {
            if (sender.Expanded == true)
            {
                sender.Sync(_poolOvSoulList, ref _poolIdxOvSoulList,
                    1, false,
                    new BusinessOverlookSoulList.HookOverlookSoulEventsHandler(HookOverlookSoulEvents),
                    GetViewSettings(GraphicsNormalView.ViewStyleType.OverlookSoul));

                // テーブルレイアウトの成長（画面表示の更新）を行います
                BusinessOverlookSoulList list = new BusinessOverlookSoulList(_ovSoulRootNode);
                // Regenerated from _ovSoulRootNode so the newly synced souls are included.
                _currentNode.ChildItems = list.GraphicsBaseList;
            }
            toolStripMenuItemOverlookItemPositionRefresh_Click(null, null);
            SetCenterScreen(sender);
            FullViewRefresh();
        }
        #endregion 共通処理

        /// <summary>
        /// Rebuilds the body overlook around baseBody. The wait cursor is restored in finally, even
        /// when a step throws, including int.Parse on non-numeric combo text; the exception itself
        /// is not caught here.
        /// </summary>
        private void ChangeToOverlookViewBody(IGraphicsBase baseBody, bool addHistory, bool doCallBack)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Tree view mode forces one level in each direction. Otherwise the combo text is
                // parsed, for example "3" gives parentCount 3.
                int parentCount = chkTreeViewMode.Checked ? 1 : int.Parse(toolStripComboBoxOverlookBodyExtendParentCount.Text);
                int childCount = chkTreeViewMode.Checked ? 1 : int.Parse(toolStripComboBoxOverlookBodyExtendChildCount.Text);

                _ovBodyRealRootNode = baseBody;
                // プールの位置を先頭に設定
                _poolIdxOvBodyList = 0;
                // The pool index was rewound to 0 just above, so items are taken again from the
                // start of _poolOvBodyList instead of after the previous view's items.
                _ovBodyRootNode = BusinessOverlookBodyList.CreateOverlookViewItem(
                        baseBody, null,
                        _poolOvBodyList, ref _poolIdxOvBodyList,
                        parentCount, childCount,
                        pctScreen, _canvasRate, OverlookViewItemPosition,
                        OverlookBodyExtendNodeDrawDirection,
                        GetViewSettings(GraphicsNormalView.ViewStyleType.OverlookBody), 1);

                // 影ボディー付きの表示用に裏クラスが生成されてリスト取得に失敗するので再取得
                BusinessOverlookBodyList list = new BusinessOverlookBodyList(_ovBodyRootNode);
                // The tree is wrapped in a zero-size rectangle at the origin that acts as the
                // current node. It carries the background colour, the regenerated child list and
                // the base body's ID.
                IIncludeChildGraphics ovBodyPanel = new GraphicsRectangle(new Point(0, 0), 0, 0);
                (ovBodyPanel as GraphicsRectangle).InsideFrameColor = BusinessCommonResource.Setting.OverlookBodyBackColor;
                ovBodyPanel.ChildItems = list.GraphicsBaseList;
                (ovBodyPanel as IGraphicsBase).ID = baseBody.ID;

                ViewStyle = ViewStyleType.OverlookBody;

                // The scroll bars are hidden while the current node is swapped and their values
                // recalculated, then shown again once the view is centred.
                hScrollBar1.Visible = false;
                vScrollBar1.Visible = false;
                ChangeCurrentNode(ovBodyPanel, addHistory, doCallBack);
                SetValueOfScrollBar();
                SetCenterScreen(_ovBodyRootNode);
                hScrollBar1.Visible = true;
                vScrollBar1.Visible = true;
                // 再描画みこみ済み範囲の再設定
                if (BusinessCommonResource.Setting.DoCashGroupingDrawnPosition)
                {
                    // The grouping cache is rebuilt from the new child items when caching is on,
                    // since the old cache was built from the previous node's items.
                    dividedAreaList = new DrawnGroupingAreaList(BusinessCommonResource.Setting.CashGroupingSize, _currentNode.ChildItems);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Soul counterpart of ChangeToOverlookViewBody, using the soul pool, soul colours and the
        /// OverlookSoul style.
        /// </summary>
        private void ChangeToOverlookViewSoul(SoulOfGraphics baseSoul, bool addHistory, bool doCallBack)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Parent depth is fixed at 0, so a soul overlook grows only toward children.
                int parentCount = 0;
                // Tree view mode forces one child level; otherwise the child combo text is parsed.
                int childCount = chkTreeViewMode.Checked ? 1 : int.Parse(toolStripComboBoxOverlookSoulExtendChildCount.Text);

                _ovSoulRealRootNode = baseSoul;
                // プールの位置を先頭に設定
                _poolIdxOvSoulList = 0;
                // Built after the soul pool index has been rewound to 0.
                _ovSoulRootNode = BusinessOverlookSoulList.CreateOverlookViewItem(
                        baseSoul, null,
                        _poolOvSoulList, ref _poolIdxOvSoulList,
                        parentCount, childCount,
                        pctScreen, _canvasRate, OverlookViewItemPosition,
                        OverlookSoulExtendNodeDrawDirection,
                        GetViewSettings(GraphicsNormalView.ViewStyleType.OverlookSoul), 1);

                // 影ボディー付きの表示用に裏クラスが生成されてリスト取得に失敗するので再取得
                BusinessOverlookSoulList list = new BusinessOverlookSoulList(_ovSoulRootNode);
                IIncludeChildGraphics ovSoulPanel = new GraphicsRectangle(new Point(0, 0), 0, 0);
                (ovSoulPanel as GraphicsRectangle).InsideFrameColor = BusinessCommonResource.Setting.OverlookSoulBackColor;
                ovSoulPanel.ChildItems = list.GraphicsBaseList;
                (ovSoulPanel as IGraphicsBase).ID = baseSoul.ID;

                ViewStyle = ViewStyleType.OverlookSoul;

                hScrollBar1.Visible = false;
                vScrollBar1.Visible = false;
                ChangeCurrentNode(ovSoulPanel, addHistory, doCallBack);
                SetValueOfScrollBar();
                SetCenterScreen(_ovSoulRootNode);
                hScrollBar1.Visible = true;
                vScrollBar1.Visible = true;
                // 再描画みこみ済み範囲の再設定
                if (BusinessCommonResource.Setting.DoCashGroupingDrawnPosition)
                {
                    dividedAreaList = new DrawnGroupingAreaList(BusinessCommonResource.Setting.CashGroupingSize, _currentNode.ChildItems);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion 表モードのOverlookSoulイベント

        /// <summary>
        /// Toggles simple display for the active overlook mode and stores the flag separately for
        /// body and soul views. Normal view ignores the checkbox. In each overlook mode the current
        /// view settings are reapplied to every connected item, the child list is regenerated, and
        /// positions, centring and redraw follow in the same order as the expand handlers.
        /// </summary>
        private void chkSimpleDisplayView_CheckedChanged(object sender, EventArgs e)
        {
            switch (this.ViewStyle)
            {
                case ViewStyleType.Normal:
                    break;
                case ViewStyleType.OverlookBody:
                    _isSimpleDisplayViewBody = chkSimpleDisplayView.Checked;
                    // The two direction flags are combined with bitwise OR, so the search covers
                    // items above and below the root.
                    foreach (BusinessOverlookBody overlookBody in _ovBodyRootNode.FindAllConnectToGraphicsList(true,
                        BusinessOverlookBody.NodeDirectionType.TOP | BusinessOverlookBody.NodeDirectionType.BOTTOM,
                        false, false, false))
                    {
                        overlookBody.ApplyViewSettings(GetViewSettings(GraphicsNormalView.ViewStyleType.OverlookBody));
                    }
                    // テーブルレイアウトの成長（画面表示の更新）を行います
                    BusinessOverlookBodyList oBodyList = new BusinessOverlookBodyList(_ovBodyRootNode);
                    _currentNode.ChildItems = oBodyList.GraphicsBaseList;
                    toolStripMenuItemOverlookItemPositionRefresh_Click(null, null);
                    SetCenterScreen(_ovBodyRootNode);
                    FullViewRefresh();
                    break;
                case ViewStyleType.OverlookSoul:
                    _isSimpleDisplayViewSoul = chkSimpleDisplayView.Checked;
                    // Only BOTTOM is searched, matching soul trees that grow only toward children.
                    foreach (BusinessOverlookSoul overlookSoul in _ovSoulRootNode.FindAllConnectToGraphicsList(true,
                        BusinessOverlookSoul.NodeDirectionType.BOTTOM,
                        false, false, false))
                    {
                        overlookSoul.ApplyViewSettings(GetViewSettings(GraphicsNormalView.ViewStyleType.OverlookSoul));
                    }
                    // テーブルレイアウトの成長（画面表示の更新）を行います
                    BusinessOverlookSoulList oSoulList = new BusinessOverlookSoulList(_ovSoulRootNode);
                    _currentNode.ChildItems = oSoulList.GraphicsBaseList;
                    toolStripMenuItemOverlookItemPositionRefresh_Click(null, null);
                    SetCenterScreen(_ovSoulRootNode);
                    FullViewRefresh();
                    break;
            }
        }


        /// <summary>
        /// Arrow keys pan the screen by half the client size, or the full size with Control. For
        /// example, on an 800x600 client, Ctrl+Up gives yOff -300, doubled to -600. Sizes use
        /// integer division, so a height of 601 also gives 300.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Masking with Keys.KeyCode strips the Shift, Control and Alt bits, so a modified
            // arrow still reaches the arrow cases.
            Keys keyCode = keyData & (Keys.KeyCode);
            switch (keyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    // With Alt or Shift the key is reported as unprocessed without calling the
                    // base, leaving it to the normal key events.
                    if ((keyData & (Keys.Alt)) == (Keys.Alt)) return false;
                    if ((keyData & (Keys.Shift)) == (Keys.Shift)) return false;
                    Size size = pctScreen.ClientSize;
                    // The offset is applied to the point GetCenterOfGravityRectangle returns for
                    // the client rectangle, then converted to canvas coordinates before centring.
                    Point pDouble = GraphicsUtil.GetCenterOfGravityRectangle(new Rectangle(new Point(0, 0), size));
                    float xOff = 0;
                    float yOff = 0;
                    // 上
                    if (keyCode == Keys.Up) yOff -= size.Height / 2;
                    // 下
                    else if (keyCode == Keys.Down) yOff += size.Height / 2;
                    // 左
                    else if (keyCode == Keys.Left) xOff -= size.Width / 2;
                    // 右
                    else if (keyCode == Keys.Right) xOff += size.Width / 2;
                    // 倍速
                    if ((keyData & (Keys.Control)) == (Keys.Control))
                    {
                        xOff = xOff * 2;
                        yOff = yOff * 2;
                    }
                    // オフセット計算
                    pDouble.Offset((int)xOff, (int)yOff);
                    SetCenterScreen(GetPointOnCanvas(this.pctScreen, pDouble));
                    // Returning true marks the arrow key as handled, so it does not go on to focus
                    // navigation.
                    return true;

            }
            return base.ProcessDialogKey(keyData);
        }

        private void GraphicsNormalView_KeyDown(object sender, KeyEventArgs e)
        {
            // A non-empty _dragMovingGraphicsStartPoint means a drag is in progress. Escape ends
            // it, resets that point to Point.Empty and releases the drag bitmap and list.
            if (e.KeyCode == Keys.Escape && _dragMovingGraphicsStartPoint != Point.Empty)
            {
                _dragMovingGraphicsList.EndDragging();
                _dragMovingGraphicsStartPoint = Point.Empty;
                if (_dragMovingGraphicsBmp != null) _dragMovingGraphicsBmp.Dispose();
                _dragMovingGraphicsList = null;
                pctScreen.Invalidate();
            }

            // DoAction still runs for every key, Escape included, after any drag cancel.
            DoAction(e, null);

            // キー入力を終えたので、マウスジェスチャー表記を消す
            toolStripStatusMouseGesture.Text = null;
        }
    }
}
