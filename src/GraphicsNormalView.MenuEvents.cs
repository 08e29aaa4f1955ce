/*
 * Handles the menu commands of the graphics view: navigation, switching between the normal view
 * and the Body and Soul overlook views, bookmarks, SoulMate links, deletion, alignment, automatic
 * layout, line drawing and copy or paste. Most handlers switch on ViewStyle and read the same form
 * state: _currentNode and its selected child items, the overlook root fields, pctScreen and the
 * scroll bars. A typical handler sets an empty status message, picks its target items for the
 * current mode, hands them to a list or form helper, then invalidates pctScreen and reports the
 * result. Long-running calls set the wait cursor and restore the default cursor in a finally
 * block, so the cursor comes back even when the call throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SoulLinkMap
{
    /// <summary>
    /// 通常Viewクラスです。
    /// </summary>
    public partial class GraphicsNormalView :
        BusinessFormBase,
        ISoulLinkMapView
    {
        #region イベント処理

        /// <summary>
        /// rootノードへ移動のイベント処理です。
        /// </summary>
        private void toolStripMenuItemReturnRoot_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            // Each mode returns to the root in its own way. Normal changes the current node. The
            // two overlook modes either recentre the overlook they already show or rebuild it
            // around the root.
            switch (ViewStyle)
            {
                case ViewStyleType.Normal:
                    ChangeCurrentNode(BusinessCommonResource.RootNode, true, true);
                    SetValueOfScrollBar();
                    // The selection is read only after ChangeCurrentNode and SetValueOfScrollBar
                    // have run, so it comes from whatever _currentNode is at that point. With no
                    // selected child the screen is not recentred.
                    GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
                    if (selectedItems.Count > 0)
                    {
                        SetCenterScreen(selectedItems[0]);
                    }
                    break;
                case ViewStyleType.OverlookBody:
                    // _ovBodyRealRootNode is the body the overlook was built from and
                    // _ovBodyRootNode is the node it centres on. If the overlook is already based
                    // on the root, recentring is enough. Otherwise the overlook is rebuilt from
                    // the root.
                    if (BusinessCommonResource.RootNode.Equals(_ovBodyRealRootNode) == true)
                    {
                        SetCenterScreen(_ovBodyRootNode);
                    }
                    else
                    {
                        ChangeToOverlookViewBody(BusinessCommonResource.RootNode as IGraphicsBase, true, true);
                    }
                    break;
                case ViewStyleType.OverlookSoul:
                    // Soul mode compares the root's Soul, not the root itself, with
                    // _ovSoulRealRootNode. A match only recentres on _ovSoulRootNode, and any
                    // other value rebuilds the Soul overlook from that soul.
                    if ((BusinessCommonResource.RootNode as IGraphicsBase).Soul.Equals(_ovSoulRealRootNode) == true)
                    {
                        SetCenterScreen(_ovSoulRootNode);
                    }
                    else
                    {
                        ChangeToOverlookViewSoul((BusinessCommonResource.RootNode as IGraphicsBase).Soul, true, true);
                    }
                    break;
            }

            // Reached after every branch, so the completion message is set even when the view was
            // only recentred.
            SetMessage("Rootノードへ移動しました", MessageType.Normal);
        }

        /// <summary>
        /// 俯瞰View(Body)へ切り替えイベント処理です。
        /// </summary>
        private void toolStripMenuItemOverlookViewBody_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            IGraphicsBase baseNode = null;
            // Each mode picks a body to build the Body overlook from. The call below then runs in
            // every mode, so in OverlookBody the same base is laid out again rather than skipped.
            switch (ViewStyle)
            {
                case ViewStyleType.Normal:
                    // カレントノードをBaseにして切り替える
                    baseNode = _currentNode as IGraphicsBase;
                    break;
                case ViewStyleType.OverlookBody:
                    // そのまま表示するだけ
                    baseNode = _ovBodyRealRootNode;
                    break;
                case ViewStyleType.OverlookSoul:
                    // 最初のBodyをBaseにして切り替える
                    baseNode = _ovSoulRealRootNode.FirstBody;
                    break;
            }
            // The second argument is false here, while the return-to-root handler passes true for
            // the same parameter.
            ChangeToOverlookViewBody(baseNode, false, true);

            SetMessage("俯瞰View(Body)に切り替えました", MessageType.Normal);
        }

        /// <summary>
        /// 俯瞰View(Soul)へ切り替えイベント処理です。
        /// </summary>
        private void toolStripMenuItemOverlookViewSoul_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            SoulOfGraphics baseNode = null;
            // Like the Body switch above, but the base is a soul. In Normal and OverlookBody it is
            // the Soul of the current body.
            switch (ViewStyle)
            {
                case ViewStyleType.Normal:
                    // カレントノードをBaseにして切り替える（カレントは絶対Bodyなので取得できる）
                    baseNode = (_currentNode as IGraphicsBase).Soul;
                    break;
                case ViewStyleType.OverlookBody:
                    // Bodyに紐づくSoulをBaseにして切り替える
                    baseNode = _ovBodyRealRootNode.Soul;
                    break;
                case ViewStyleType.OverlookSoul:
                    // そのまま表示するだけ
                    baseNode = _ovSoulRealRootNode;
                    break;
            }
            ChangeToOverlookViewSoul(baseNode, false, true);

            SetMessage("俯瞰View(Soul)に切り替えました", MessageType.Normal);
        }

        /// <summary>
        /// 元に戻す（通常View）へ切り替えイベント処理です。
        /// </summary>
        private void toolStripMenuItemReturn_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            // The normal view is already shown, so the handler returns before the completion
            // message and leaves the empty status message set above.
            if (ViewStyle == ViewStyleType.Normal)
            {
                return;
            }

            switch (ViewStyle)
            {
                case ViewStyleType.OverlookBody:
                    // From the Body overlook, the body the overlook was built from becomes the
                    // current node again. From the Soul overlook, that soul's FirstBody is used,
                    // mirroring how the Body overlook picks its base from a soul.
                    ChangeToNormalView(_ovBodyRealRootNode as IIncludeChildGraphics, false, true);
                    break;
                case ViewStyleType.OverlookSoul:
                    ChangeToNormalView(_ovSoulRealRootNode.FirstBody as IIncludeChildGraphics, false, true);
                    break;
            }

            SetMessage("通常Viewに切り替えました", MessageType.Normal);
        }

        /// <summary>
        /// 俯瞰Viewの設定表示処理のイベント処理です。
        /// </summary>
        private void toolStripMenuItemOverlookViewSettings_Click(object sender, EventArgs e)
        {
            // The settings menu opens only in the two overlook modes, at the current mouse
            // position. Normal mode returns without setting any message.
            if (ViewStyle == ViewStyleType.Normal)
            {
                return;
            }

            switch (ViewStyle)
            {
                case ViewStyleType.OverlookBody:
                case ViewStyleType.OverlookSoul:
                    this.contextMenuSmallMenu.Show(Cursor.Position);
                    break;
            }
        }

        /// <summary>
        /// Duplicates the window through Clone with the wait cursor shown. The success message is
        /// set only when Clone returns normally, because an exception leaves the method after the
        /// finally block.
        /// </summary>
        private void toolStripMenuItemCloneWindow_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            this.Cursor = Cursors.WaitCursor;
            try
            {
                Clone();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            SetMessage("ウィンドウを複製しました", MessageType.Normal);
        }

        /// <summary>
        /// Syncボタンの状態が変わった際のイベント処理です。
        /// </summary>
        private void toolStripMenuItemSyncSendReceive_CheckedChanged(object sender, EventArgs e)
        {
            // The title is rebuilt whenever the Sync check state changes, so it can reflect the
            // new state.
            RefreshTitle();
        }

        /// <summary>
        /// 俯瞰Viewの表示アイテムの配置順変更のイベント処理です。
        /// </summary>
        private void toolStripMenuItemOverlookItemPositionRefresh_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The centre point is saved before the items are re-laid out, so the view can be
                // put back on the same spot afterwards.
                Point cp = this.CenterOfScreenPoint;

                switch (ViewStyle)
                {
                    case ViewStyleType.OverlookBody:
                        // Re-lays out the Body overlook tree from _ovBodyRootNode with the chosen
                        // item order and extend direction, both cast to int, and the current
                        // canvas rate.
                        BusinessOverlookBodyList.OverlookItemPositionRefresh(
                            _ovBodyRootNode,
                            (int)this.OverlookViewItemPosition,
                            (int)this.OverlookBodyExtendNodeDrawDirection,
                            this.pctScreen,
                            _canvasRate);

                        // When grouping caching is on, dividedAreaList is rebuilt from
                        // _currentNode.ChildItems after the re-layout, so it is built from the new
                        // positions rather than the old ones.
                        if (BusinessCommonResource.Setting.DoCashGroupingDrawnPosition == true)
                        {
                            dividedAreaList = new DrawnGroupingAreaList(BusinessCommonResource.Setting.CashGroupingSize, _currentNode.ChildItems);
                        }
                        break;
                    case ViewStyleType.OverlookSoul:
                        // Same re-layout for the Soul overlook, using its own root and
                        // extend-direction setting.
                        BusinessOverlookSoulList.OverlookItemPositionRefresh(
                           _ovSoulRootNode,
                           (int)this.OverlookViewItemPosition,
                           (int)this.OverlookSoulExtendNodeDrawDirection,
                           this.pctScreen,
                           _canvasRate);

                        if (BusinessCommonResource.Setting.DoCashGroupingDrawnPosition == true)
                        {
                            dividedAreaList = new DrawnGroupingAreaList(BusinessCommonResource.Setting.CashGroupingSize, _currentNode.ChildItems);
                        }
                        break;
                }

                // The scroll bars stay hidden while their Maximum and value are reset and the view
                // is recentred, and are shown again only after the redraw request. In Normal mode
                // the switch does nothing, but this reset still runs.
                this.hScrollBar1.Visible = false;
                this.vScrollBar1.Visible = false;

                // Maximum is the client size minus one. For example, a client area 800 pixels wide
                // gives hScrollBar1.Maximum = 799.
                this.hScrollBar1.Maximum = this.pctScreen.ClientSize.Width - 1;
                this.vScrollBar1.Maximum = this.pctScreen.ClientSize.Height - 1;

                SetValueOfScrollBar();

                // Moves the view back to the centre point saved before the re-layout.
                SetCenterScreen(cp);

                this.pctScreen.Invalidate();

                this.hScrollBar1.Visible = true;
                this.vScrollBar1.Visible = true;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// インポート処理のイベント処理です。
        /// </summary>
        private void toolStripMenuItemImport_Click(object sender, EventArgs e)
        {
            // Import runs only in the normal view and imports into the current node.
            if (ViewStyle != ViewStyleType.Normal)
            {
                return;
            }

            Import(_currentNode);
        }

        /// <summary>
        /// エクスポート処理のイベント処理です。
        /// </summary>
        private void toolStripMenuItemExport_Click(object sender, EventArgs e)
        {
            // Export is not offered from the Soul overlook.
            if (ViewStyle == ViewStyleType.OverlookSoul)
            {
                return;
            }

            // The as cast applies only to the second operand. Normal mode exports _currentNode,
            // and the Body overlook exports the body it was built from.
            IIncludeChildGraphics node = (ViewStyle == ViewStyleType.Normal) ? _currentNode : _ovBodyRealRootNode as IIncludeChildGraphics;
            Export(node);
        }

        /// <summary>
        /// 検索アイテムリストを表示する際のイベント処理です。
        /// </summary>
        private void toolStripMenuItemKeywordList_Click(object sender, EventArgs e)
        {
            BusinessController.Controller.OpenKeywordSearchView();
        }

        /// <summary>
        /// タグ登録アイテムリストを表示する際のイベント処理です。
        /// </summary>
        private void toolStripMenuItemTagList_Click(object sender, EventArgs e)
        {
            BusinessController.Controller.OpenTagListView();
        }

        /// <summary>
        /// Rootノードから再帰的にブックマークを解除します。
        /// </summary>
        private void toolStripMenuItemBookMarkOffRootReflexive_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            // The third argument is true here and in the current-node recursive handler, and false
            // in the current-node-only handler, matching their recursive and node-only
            // descriptions. Every handler passes false as the mark value.
            GraphicsBaseList.SetMarked(BusinessCommonResource.RootNode, false, true);

            SetMessage("Rootノードから再帰的にブックマークを解除しました", MessageType.Normal);
        }

        /// <summary>
        /// カレントノードから再帰的にブックマークを解除のイベント処理です。
        /// </summary>
        private void toolStripMenuItemBookMarkOffCurrentNodeReflexive_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            GraphicsBaseList.SetMarked(_currentNode, false, true);

            SetMessage("カレントノードから再帰的にブックマークを解除しました", MessageType.Normal);
        }

        /// <summary>
        /// カレントノード内のみブックマークを解除のイベント処理です。
        /// </summary>
        private void toolStripMenuItemBookMarkOffCurrentNodeOnly_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            GraphicsBaseList.SetMarked(_currentNode, false, false);

            SetMessage("カレントノード内のみブックマークを解除しました", MessageType.Normal);
        }

        /// <summary>
        /// カレントノードのプロパティを起動するイベント処理です。
        /// </summary>
        private void toolStripMenuItemCurrentNodeProperty_Click(object sender, EventArgs e)
        {
            // Reuses the property-edit event handler directly, passing the current node cast to
            // IGraphicsBase and empty event arguments.
            graphics_OnEditProperty(_currentNode as IGraphicsBase, new EventArgs());
        }

        /// <summary>
        /// リンク先の有効・無効チェックを行うイベント処理です。
        /// </summary>
        private void toolStripMenuItemCheckLinkToList_Click(object sender, EventArgs e)
        {
            // The progress message is set before the wait cursor, so it is visible while
            // LinkToItems scans from the root node.
            SetMessage("リンク先をチェックしています・・・", MessageType.Normal);
            this.Cursor = Cursors.WaitCursor;

            BusinessFilerGraphicsBaseList list = null;
            try
            {
                // If LinkToItems throws, the finally block restores the cursor and the exception
                // leaves the method, so the null list is never used below.
                list = BusinessFilerGraphicsBaseList.LinkToItems(BusinessCommonResource.RootNode, true);

                SetMessage("チェック完了", MessageType.Normal);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // An empty result means only a message box. Otherwise the returned items open in the
            // link-editing dialog, and the handler waits until it closes.
            if (list.Count.Equals(0))
            {
                MessageBox.Show("チェック完了" + Environment.NewLine + "リンク先は全て有効です");
            }
            else
            {
                using (var form = new GraphicsEditLinkToList())
                {
                    form.BodyList = list;
                    form.ShowDialog(this);
                }
            }

            // The screen is redrawn after either outcome, once the dialog (if any) has closed.
            pctScreen.Invalidate();
        }

        /// <summary>
        /// 文字列を子アイテムに描画を変更するのイベント処理です。
        /// </summary>
        private void toolStripMenuItemDrawChildItems_Click(object sender, EventArgs e)
        {
            // The depth comes from the menu item's Checked state when the click is handled. It is
            // written to every node reached from the root node, not only to nodes under the
            // current node.
            int depth = toolStripMenuItemDrawChildItems.Checked ? (int)DrawDepthKind.DrawChild : (int)DrawDepthKind.NoDraw;
            foreach (IGraphicsBase node in GraphicsBaseList.Items(BusinessCommonResource.RootNode))
            {
                node.DrawDepth = depth;
            }
        }

        /// <summary>
        /// カレントノードに複製を貼り付けるイベント処理です。
        /// </summary>
        private void toolStripMenuItemClonePaste_Click(object sender, EventArgs e)
        {
            // Paste hands over the inner GraphicsList of the shared copy buffer, while the move
            // handler below passes the buffer object itself.
            DoGraphicsPasteHere(BusinessCommonResource.CopyGraphicsList.GraphicsList);
        }

        /// <summary>
        /// カレントノードに移動させるイベント処理です。
        /// </summary>
        private void toolStripMenuItemMoveHere_Click(object sender, EventArgs e)
        {
            DoGraphicsMoveHere(BusinessCommonResource.CopyGraphicsList);
        }

        /// <summary>
        /// 相互SoulMateのイベント処理です。
        /// </summary>
        private void toolStripMenuItemSoulMateEachOther_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            SoulOfGraphicsList selectedItems = null;

            // The selected souls are collected for the current mode. In the overlook modes the
            // selection is first wrapped in an overlook list, and its SoulList is used.
            switch (ViewStyle)
            {
                case ViewStyleType.Normal:
                    selectedItems = new SoulOfGraphicsList(_currentNode.ChildItems.SelectedItems());
                    break;
                case ViewStyleType.OverlookBody:
                    selectedItems = new BusinessOverlookBodyList(_currentNode.ChildItems.SelectedItems()).SoulList;
                    break;
                case ViewStyleType.OverlookSoul:
                    selectedItems = new BusinessOverlookSoulList(_currentNode.ChildItems.SelectedItems()).SoulList;
                    break;
            }

            // At least two souls are needed to form a pair. With fewer, a warning is shown and
            // nothing is changed.
            if (selectedItems.Count < 2)
            {
                SetMessage("相互SoulMate対象のアイテムを複数選択して下さい", MessageType.Warning);
                return;
            }

            // The inner loop starts at i + 1, so each unordered pair is visited once, with the
            // earlier soul as the receiver. For 3 souls this makes the calls (0,1), (0,2) and
            // (1,2), which is n(n-1)/2 = 3.
            for (int i = 0; i < selectedItems.Count; i++)
            {
                for (int n = (i + 1); n < selectedItems.Count; n++)
                {
                    selectedItems[i].AddSoulMate(selectedItems[n], SoulMateTypes.COOPERATION);
                }
            }

            pctScreen.Invalidate();

            // The count in the message is the number of souls, not the number of pairs linked.
            SetMessage("相互SoulMateにしました(" + selectedItems.Count + ")", MessageType.Normal);
        }

        /// <summary>
        /// すべてのSoulMateを解除のイベント処理です。
        /// </summary>
        private void toolStripMenuItemRemoveAllSoulMate_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            SoulOfGraphicsList selectedItems = null;

            // Souls are gathered in the same way as for the mutual SoulMate command above.
            switch (ViewStyle)
            {
                case ViewStyleType.Normal:
                    selectedItems = new SoulOfGraphicsList(_currentNode.ChildItems.SelectedItems());
                    break;
                case ViewStyleType.OverlookBody:
                    selectedItems = new BusinessOverlookBodyList(_currentNode.ChildItems.SelectedItems()).SoulList;
                    break;
                case ViewStyleType.OverlookSoul:
                    selectedItems = new BusinessOverlookSoulList(_currentNode.ChildItems.SelectedItems()).SoulList;
                    break;
            }

            // Removing links needs only one selected soul, unlike the mutual link, which needs
            // two.
            if (selectedItems.Count == 0)
            {
                SetMessage("SoulMateを解除するアイテムを選択して下さい", MessageType.Warning);
                return;
            }

            // Anything other than OK returns without changes and leaves the status message empty.
            DialogResult ret = MessageBox.Show("選択グループのSoulMateを全て解除します", "処理続行の確認", MessageBoxButtons.OKCancel);
            if (ret != DialogResult.OK)
            {
                return;
            }

            // RemoveAllSoulMate is called on each selected soul.
            foreach (SoulOfGraphics soul in selectedItems)
            {
                soul.RemoveAllSoulMate();
            }

            pctScreen.Invalidate();

            SetMessage("SoulMateを全て解除しました(" + selectedItems.Count + ")", MessageType.Normal);
        }

        /// <summary>
        /// アイテムの削除で確認画面を出すかを含めて行うイベント処理です。
        /// </summary>
        /// <param name="deleteMode">削除モード</param>
        /// <param name="deleteList">削除リスト</param>
        private void DeleteGraphicsWithConfirm(int deleteMode, GraphicsBaseList deleteList)
        {
            SetMessage("", MessageType.Normal);

            // An empty list warns and returns before any dialog is shown, so DoDeleteGraphics is
            // never called with nothing to delete.
            int count = deleteList.Count;
            if (count.Equals(0))
            {
                SetMessage("削除対象が選択されていません", MessageType.Warning);
                return;
            }

            string firstId = null;
            // The first item with a non-empty ID names the deletion in the prompt. Items without
            // an ID are skipped, and if none has one, firstId stays null.
            foreach (IGraphicsBase graphics in deleteList)
            {
                if (string.IsNullOrEmpty(graphics.ID) == false)
                {
                    firstId = graphics.ID;
                    break;
                }
            }

            bool result = true;
            // When ConfirmDelete is off, result stays true and the items are deleted at once, with
            // neither prompt and no check for child items.
            if (BusinessCommonResource.Setting.ConfirmDelete == true)
            {
                string message = null;
                if (string.IsNullOrEmpty(firstId) == true)
                {
                    message = "削除してもよろしいですか (" + deleteList.Count + "アイテム)";
                }
                else
                {
                    // Worked example: three items where the first ID found is "A" give "[ A ] を
                    // 削除してもよろしいですか (※他2アイテム)", because 3 - 1 = 2.
                    if (deleteList.Count.Equals(1) == true)
                    {
                        message = "[ " + firstId + " ] を 削除してもよろしいですか";
                    }
                    else
                    {
                        message = "[ " + firstId + " ] を 削除してもよろしいですか" + " (※他" + (deleteList.Count - 1) + "アイテム)";
                    }
                }

                // The first prompt's default button is Yes (Button1), while the child-item warning
                // below defaults to No (Button2).
                result = MessageBox.Show(message, "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes;

                //子を持つアイテムが含まれているかチェック
                if (result == true)
                {
                    // The child check runs only after the first prompt is answered Yes. It counts
                    // only items that implement IIncludeChildGraphics and have at least one child
                    // item, and stops at the first such item.
                    var hasChild = false;
                    foreach (IGraphicsBase node in deleteList)
                    {
                        var includeChild = node as IIncludeChildGraphics;
                        if (includeChild != null && includeChild.ChildItems.Count > 0)
                        {
                            hasChild = true;
                            break;
                        }
                    }
                    if (hasChild == true)
                    {
                        message = "子アイテムがあります" + Environment.NewLine + Environment.NewLine + "処理を続行します";
                        result = MessageBox.Show(message, "子アイテム - 削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
                    }
                }
            }

            // Only an answer of Yes to every prompt shown reaches DoDeleteGraphics. deleteMode is
            // passed through unchanged.
            if (result == true)
            {
                DoDeleteGraphics(deleteMode, deleteList);
            }
            else
            {
                SetMessage("削除をとり止めました", MessageType.Normal);
            }
        }

        /// <summary>
        /// 切取・削除のイベント処理です。
        /// </summary>
        private void toolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            // Deletes the current selection through the confirmation path, passing mode 2
            // unchanged to DoDeleteGraphics.
            DeleteGraphicsWithConfirm(2, _currentNode.ChildItems.SelectedItems());
        }

        /// <summary>
        /// 横位置 左揃えのイベント処理です。
        /// </summary>
        private void toolStripMenuItemLiningUpLeft_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            GraphicsBaseList list = _currentNode.ChildItems.SelectedItems();

            // Aligning needs at least two selected items. Zero or one item gives a warning and
            // nothing is moved.
            if (list.Count <= 1)
            {
                SetMessage("整列対象の図形を選択して下さい", MessageType.Warning);
                return;
            }

            // LiningUp performs the alignment on the selected list. No completion message is set
            // after it.
            list.LiningUp((int)GraphicsBaseList.LiningUpKind.Left);
        }

        /// <summary>
        /// 横位置 右揃えのイベント処理です。
        /// </summary>
        private void toolStripMenuItemLiningUpRight_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            GraphicsBaseList list = _currentNode.ChildItems.SelectedItems();

            // Same guard and flow as left alignment; only the LiningUpKind passed differs, here
            // and in the next four handlers.
            if (list.Count <= 1)
            {
                SetMessage("整列対象の図形を選択して下さい", MessageType.Warning);
                return;
            }

            list.LiningUp((int)GraphicsBaseList.LiningUpKind.Right);
        }

        /// <summary>
        /// 縦位置 上揃えのイベント処理です。
        /// </summary>
        private void toolStripMenuItemLiningUpTop_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            GraphicsBaseList list = _currentNode.ChildItems.SelectedItems();

            if (list.Count <= 1)
            {
                SetMessage("整列対象の図形を選択して下さい", MessageType.Warning);
                return;
            }

            list.LiningUp((int)GraphicsBaseList.LiningUpKind.Top);
        }

        /// <summary>
        /// 縦位置 下揃えのイベント処理です。
        /// </summary>
        private void toolStripMenuItemLiningUpBottom_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            GraphicsBaseList list = _currentNode.ChildItems.SelectedItems();

            if (list.Count <= 1)
            {
                SetMessage("整列対象の図形を選択して下さい", MessageType.Warning);
                return;
            }

            list.LiningUp((int)GraphicsBaseList.LiningUpKind.Bottom);
        }

        /// <summary>
        /// 横位置 横中央揃えのイベント処理です。
        /// </summary>
        private void toolStripMenuItemLiningUpCenterOfH_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            GraphicsBaseList list = _currentNode.ChildItems.SelectedItems();

            if (list.Count <= 1)
            {
                SetMessage("整列対象の図形を選択して下さい", MessageType.Warning);
                return;
            }

            list.LiningUp((int)GraphicsBaseList.LiningUpKind.CenterOfH);
        }

        /// <summary>
        /// 縦位置 縦中央揃えのイベント処理です。
        /// </summary>
        private void toolStripMenuItemLiningUpCenterOfV_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            GraphicsBaseList list = _currentNode.ChildItems.SelectedItems();

            if (list.Count <= 1)
            {
                SetMessage("整列対象の図形を選択して下さい", MessageType.Warning);
                return;
            }

            list.LiningUp((int)GraphicsBaseList.LiningUpKind.CenterOfV);
        }

        /// <summary>
        /// 自動整列のイベント処理です。
        /// </summary>
        private void toolStripMenuItemAutoLiningUp_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            // Whether anything is selected is passed to the settings dialog along with the area
            // flag.
            bool existSelectedItem = _currentNode.ChildItems.SelectedItems().Count > 0;
            bool enabledAllItemArea = true;
            // The handler can be raised by more than one menu item. Only when the sender is
            // toolStripMenuItemAutoLiningUp itself is the whole-item area option turned off.
            if (sender.Equals(toolStripMenuItemAutoLiningUp))
            {
                enabledAllItemArea = false;
            }

            using (var form = new GraphicsAutoLiningUpSettings(existSelectedItem, enabledAllItemArea))
            {
                form.ShowDialog(this);
                // A cancelled dialog returns from inside the using block, so the form is still
                // disposed and none of the later steps runs.
                if (form.DialogResult != DialogResult.OK)
                {
                    return;
                }

                //ピクチャコントロールの表示エリア
                //  複製後のエリアに合わせて合わせて算出する必要がある
                TwoDimensionCoefficient coefficient = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100, 100), new SizeF(_canvasRate, _canvasRate));
                RectangleF dspArea = default(RectangleF);
                dspArea.Location = new PointF(10, 40);
                dspArea.Width = (int)(pctScreen.ClientSize.Width / coefficient.X);
                dspArea.Height = (int)(pctScreen.ClientSize.Height / coefficient.Y);

                //整列対象リスト
                var list = new GraphicsBaseList();

                //整列対象
                switch (form.LinningUpRange)
                {
                    case GraphicsAutoLiningUpSettings.LinningUpRangeType.SelectedItems:
                        list.AddRange(_currentNode.ChildItems.SelectedItems());
                        break;
                    case GraphicsAutoLiningUpSettings.LinningUpRangeType.AllItems:
                        list.AddRange(_currentNode.ChildItems);
                        break;
                }

                //整列順
                switch (form.LinningUpOrderBy)
                {
                    case GraphicsAutoLiningUpSettings.LinningUpOrderByType.ID:
                        list.SortByID(form.LinningUpOrderByAscendingOrder);
                        break;
                    case GraphicsAutoLiningUpSettings.LinningUpOrderByType.ZOrder:
                        list.SortByZOrder(form.LinningUpOrderByAscendingOrder);
                        break;
                    case GraphicsAutoLiningUpSettings.LinningUpOrderByType.Size:
                        list.SortBySize(form.LinningUpOrderByAscendingOrder);
                        break;
                    case GraphicsAutoLiningUpSettings.LinningUpOrderByType.XPoint:
                        list.SortByX(form.LinningUpOrderByAscendingOrder);
                        break;
                    case GraphicsAutoLiningUpSettings.LinningUpOrderByType.YPoint:
                        list.SortByY(form.LinningUpOrderByAscendingOrder);
                        break;
                    case GraphicsAutoLiningUpSettings.LinningUpOrderByType.DistanceFromZeroPoint:
                        list.SortByDistanceFromZeroPoint(form.LinningUpOrderByAscendingOrder);
                        break;
                }

                //整列実施
                switch (form.LinningUpDirection)
                {
                    // The display area is truncated to an integer Rectangle. The
                    // turn-when-exceeding flag and direction come from the dialog, and 10, 10 are
                    // passed unchanged to the layout.
                    case GraphicsAutoLiningUpSettings.LinningUpDirectionType.Horizontal:
                        list.LayoutGraphicsPosition(
                            Rectangle.Truncate(dspArea),
                            form.LinningUpTurnWhenExceedArea,
                            (int)AutoLinningUpDirection.Horizontal,
                            10,
                            10);
                        break;
                    case GraphicsAutoLiningUpSettings.LinningUpDirectionType.Vertical:
                        list.LayoutGraphicsPosition(
                            Rectangle.Truncate(dspArea),
                            form.LinningUpTurnWhenExceedArea,
                            (int)AutoLinningUpDirection.Vertical,
                            10,
                            10);
                        break;
                }
            }

            //自動整列によって表示がなくあっている可能性があるので
            //スクロールはOKとする
            this.hScrollBar1.Maximum = this.pctScreen.ClientSize.Width - 1;
            this.vScrollBar1.Maximum = this.pctScreen.ClientSize.Height - 1;

            pctScreen.Invalidate();

            SetMessage("自動整列しました", MessageType.Normal);
        }

        /// <summary>
        /// 図形の幅を最後に選択した図形に合わせるのイベント処理です。
        /// </summary>
        private void toolStripMenuItemArrangeSameSizeWidth_Click(object sender, EventArgs e)
        {
            GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
            // Sizing to match needs at least two selected items. SelectedTop picks the reference
            // item, and a null SelectedTop also leaves the sizes unchanged.
            if (selectedItems.Count < 2)
            {
                return;
            }

            IGraphicsBase top = selectedItems.SelectedTop;
            if (top == null)
            {
                return;
            }

            // The other selected items are made the same size as top. This handler and the next
            // two differ only in the ArrangeSameSizeKind passed.
            selectedItems.ArrangeSameSize((int)ArrangeSameSizeKind.Width, top);
        }

        /// <summary>
        /// 図形の高さを最後に選択した図形に合わせるのイベント処理です。
        /// </summary>
        private void toolStripMenuItemArrangeSameSizeHeight_Click(object sender, EventArgs e)
        {
            GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
            if (selectedItems.Count < 2)
            {
                return;
            }

            IGraphicsBase top = selectedItems.SelectedTop;
            if (top == null)
            {
                return;
            }

            selectedItems.ArrangeSameSize((int)ArrangeSameSizeKind.Height, top);
        }

        /// <summary>
        /// 図形の幅と高さを最後に選択した図形に合わせるのイベント処理です。
        /// </summary>
        private void toolStripMenuItemArrangeSameSizeBoth_Click(object sender, EventArgs e)
        {
            GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
            if (selectedItems.Count < 2)
            {
                return;
            }

            IGraphicsBase top = selectedItems.SelectedTop;
            if (top == null)
            {
                return;
            }

            selectedItems.ArrangeSameSize((int)ArrangeSameSizeKind.Both, top);
        }

        /// <summary>
        /// 配置間隔を均等にするのイベント処理です。
        /// </summary>
        private void toolStripMenuItemLayoutHorizontalEqual_Click(object sender, EventArgs e)
        {
            GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
            // No count guard is applied here or in the seven spacing handlers below. How small
            // selections are treated is left to LayoutGraphicsPosition.
            selectedItems.LayoutGraphicsPosition((int)LayoutGraphicsPositionType.EqualizeHorizontalSpace);
        }

        /// <summary>
        /// 配置間隔を削除するのイベント処理です。
        /// </summary>
        private void toolStripMenuItemLayoutHorizontalRemove_Click(object sender, EventArgs e)
        {
            GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
            selectedItems.LayoutGraphicsPosition((int)LayoutGraphicsPositionType.CollapseHorizontalSpace);
        }

        /// <summary>
        /// 配置間隔を広げるのイベント処理です。
        /// </summary>
        private void toolStripMenuItemLayoutHorizontalWiden_Click(object sender, EventArgs e)
        {
            GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
            selectedItems.LayoutGraphicsPosition((int)LayoutGraphicsPositionType.WidenHorizontalSpace);
        }

        /// <summary>
        /// 配置間隔を狭くするのイベント処理です。
        /// </summary>
        private void toolStripMenuItemLayoutHorizontalNarrow_Click(object sender, EventArgs e)
        {
            GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
            selectedItems.LayoutGraphicsPosition((int)LayoutGraphicsPositionType.NarrowHorizontalSpace);
        }

        /// <summary>
        /// 縦の配置間隔を均等にするのイベント処理です。
        /// </summary>
        private void toolStripMenuItemLayoutVerticalEqual_Click(object sender, EventArgs e)
        {
            GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
            selectedItems.LayoutGraphicsPosition((int)LayoutGraphicsPositionType.EqualizeVerticalSpace);
        }

        /// <summary>
        /// 縦の配置間隔を削除するのイベント処理です。
        /// </summary>
        private void toolStripMenuItemLayoutVerticalRemove_Click(object sender, EventArgs e)
        {
            GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
            selectedItems.LayoutGraphicsPosition((int)LayoutGraphicsPositionType.CollapseVerticalSpace);
        }

        /// <summary>
        /// 縦の配置間隔を広げるのイベント処理です。
        /// </summary>
        private void toolStripMenuItemLayoutVerticalWiden_Click(object sender, EventArgs e)
        {
            GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
            selectedItems.LayoutGraphicsPosition((int)LayoutGraphicsPositionType.WidenVerticalSpace);
        }

        /// <summary>
        /// 縦の配置間隔を狭くするのイベント処理です。
        /// </summary>
        private void toolStripMenuItemLayoutVerticalNarrow_Click(object sender, EventArgs e)
        {
            GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
            selectedItems.LayoutGraphicsPosition((int)LayoutGraphicsPositionType.NarrowVerticalSpace);
        }

        /// <summary>
        /// 線を引くで使用する線の接続を行う処理です。
        /// </summary>
        private GraphicsBaseList ConnectGraphicsWithLine(GraphicsBaseList list)
        {
            //作線結果
            GraphicsBaseList results = new GraphicsBaseList();

            // The items are joined in a closed ring: each item to the next, and the last back to
            // the first. Items A, B, C give the lines A-B, B-C and C-A.
            for (int i = 0; i < list.Count; i++)
            {
                // With exactly two items the ring would be A-B plus B-A, so the loop stops after
                // the first line and only one line is drawn.
                if (list.Count.Equals(2) && i.Equals(1))
                {
                    break;
                }

                //始点と終点の値
                var fromItem = list[i];
                var toItem = i.Equals(list.Count - 1) ? list[0] : list[i + 1];

                //線の作成
                var points = new Point[2];
                // The two points are created as default (0, 0) values. Both ends are then
                // connected to the items' centres of gravity below.
                var line = new BusinessFilerLine(_currentNode, points);

                //優先順を設定
                line.Priority = GraphicsBaseList.NextAvailablePriority(BusinessCommonResource.RootNode);

                //線の両端の接続
                ((IConnectableGraphics)line).DoConnect((int)LinePoint.StartPoint, fromItem, fromItem.CenterOfGravity);
                ((IConnectableGraphics)line).DoConnect((int)LinePoint.EndPoint, toItem, toItem.CenterOfGravity);

                //処理の共通項目
                line.DisplayPriority = BusinessCommonResource.IsDisplayZOrder;
                // The default style is applied only when one is set. After that, the line's events
                // are hooked.
                if (BusinessCommonResource.DefaultGraphicsStyle != null)
                {
                    BusinessCommonResource.DefaultGraphicsStyle.AssignStyle(line);
                }
                HookIGraphicsEvents(line);

                //リストに追加
                results.Add(line);
            }
            // A single redraw is requested after all lines are created, and the list of new lines
            // is returned.
            pctScreen.Invalidate();

            return results;
        }

        /// <summary>
        /// 線を引くイベント処理です。
        /// </summary>
        private void toolStripMenuItemDrawLine_Click(object sender, EventArgs e)
        {
            GraphicsBaseList list = _currentNode.ChildItems.SelectedItems();
            // Fewer than two selected items cannot form a line, so a warning is shown. The lines
            // returned by ConnectGraphicsWithLine are not used here.
            if (list.Count < 2)
            {
                SetMessage("対象がありません", MessageType.Warning);
                return;
            }

            this.ConnectGraphicsWithLine(list);
        }

        /// <summary>
        /// ブックマークを設定するイベント処理です。
        /// </summary>
        private void toolStripMenuItemBookMarkOn_Click(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            GraphicsBaseList list = _currentNode.ChildItems.SelectedItems();
            // Sets the bookmark on every selected child of the current node.
            SetBookMarkGraphics(list, true);
        }

        /// <summary>
        /// プロパティを編集するイベント処理です。
        /// </summary>
        private void toolStripMenuItemEditProperty_Click(object sender, EventArgs e)
        {
            GraphicsBaseList selectedList = null;
            // In the overlook modes the selection is wrapped in an overlook list, and its BodyList
            // is what the style form edits.
            switch (ViewStyle)
            {
                case ViewStyleType.Normal:
                    selectedList = _currentNode.ChildItems.SelectedItems();
                    break;
                case ViewStyleType.OverlookBody:
                    selectedList = new BusinessOverlookBodyList(_currentNode.ChildItems.SelectedItems()).BodyList;
                    break;
                case ViewStyleType.OverlookSoul:
                    selectedList = new BusinessOverlookSoulList(_currentNode.ChildItems.SelectedItems()).BodyList;
                    break;
            }

            OpenEditStyleForm(selectedList);
        }

        /// <summary>
        /// リンク先を編集するイベント処理です。
        /// </summary>
        private void toolStripMenuItemEditLinkToList_Click(object sender, EventArgs e)
        {
            BusinessFilerGraphicsBaseList list = null;
            GraphicsBaseList selectedList = null;
            // The selection is gathered as for property editing, then wrapped in a
            // BusinessFilerGraphicsBaseList for the link dialog. No redraw follows when it closes,
            // unlike the link check.
            switch (ViewStyle)
            {
                case ViewStyleType.Normal:
                    selectedList = _currentNode.ChildItems.SelectedItems();
                    break;
                case ViewStyleType.OverlookBody:
                    selectedList = new BusinessOverlookBodyList(_currentNode.ChildItems.SelectedItems()).BodyList;
                    break;
                case ViewStyleType.OverlookSoul:
                    selectedList = new BusinessOverlookSoulList(_currentNode.ChildItems.SelectedItems()).BodyList;
                    break;
            }
            list = new BusinessFilerGraphicsBaseList(selectedList);

            using (var form = new GraphicsEditLinkToList())
            {
                form.BodyList = list;
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// カレントノードにコピーするイベント処理です。
        /// </summary>
        private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
        {
            // Copying with ReplaceAll replaces the buffer's contents, while the handler below
            // passes Add to append to them.
            DoCopySelectedItems(BusinessCommonResource.ListAddMethod.ReplaceAll);
        }

        /// <summary>
        /// カレントノードにコピーを追加するイベント処理です。
        /// </summary>
        private void toolStripMenuItemCopyAdd_Click(object sender, EventArgs e)
        {
            DoCopySelectedItems(BusinessCommonResource.ListAddMethod.Add);
        }
        #endregion
    }
}
