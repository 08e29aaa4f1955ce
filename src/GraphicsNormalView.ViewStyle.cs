/*
 * Moves, restyles and deletes graphics items inside a node tree rooted at
 * BusinessCommonResource.RootNode, and keeps the rest of the form in step with those edits: the
 * shared copy list, the keyword result list, node history, the title bar, the status bar and the
 * overlook depth controls. Each edit follows the same sequence: change the tree, run
 * CheckConnectGraphics over the root's items, bring the shared lists and companion views back in
 * line, then update the message line and repaint pctScreen. The overlook modes (OverlookBody and
 * OverlookSoul) rebuild their views from the depth combo boxes, which the TextChanged handlers
 * keep numeric. BusinessOverlookBody items are wired to this form's handlers through the
 * HookOverlookBodyEvents overloads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;

namespace SoulLinkMap
{
    /// <summary>
    /// PictureBoxを使用したノーマルビュー（通常系)
    /// </summary>
    public partial class GraphicsNormalView : BusinessFormBase, ISoulLinkMapView
    {
        #region public

        #region ViewStyle オーバールックスタイルを扱うメソッド

        /// <summary>
        /// 移動有り
        /// </summary>
        /// <param name="moveToNode"></param>
        /// <param name="targetList"></param>
        /// <param name="pos"></param>
        public GraphicsBaseList DoGraphicsMoveHere(IIncludeChildGraphics moveToNode, CopyGraphicsList targetList, Point pos)
        {
            // Clears any previous message first, so that a warning from an earlier action does not
            // stay on screen if this call returns early.
            SetMessage("", MessageType.Normal);

            GraphicsBaseList rtnList = new GraphicsBaseList();

            // With an empty copy list nothing is moved, and the caller receives an empty list
            // rather than null.
            if (targetList.Count.Equals(0))
            {
                SetMessage("移動対象がありません", MessageType.Warning);
                return rtnList;
            }

            //移動先の範囲を取得しておく
            Rectangle moveToRange = moveToNode.ChildItems.RectangleBeDrawnOn;                
                
            // Counts the items rejected by the check below. Because targetList is not empty at
            // this point, every item is either skipped or added to rtnList, so at least one of the
            // two message branches at the end always sets msg.
            int skipCount = 0;

            //移動
            foreach (CopyGraphics staleCopyChild in targetList)
            {
                #region 移動処理
                //移動しないもの…移動先ノードに既にいる、移動しない、自身が入れ子になる･･･等
                if (moveToNode.ChildItems.Contains(staleCopyChild.Graphics) ||　
                    staleCopyChild.Graphics == null ||
                    staleCopyChild.ParentNode == null ||
                    moveToNode.Equals(staleCopyChild.Graphics) ||
                    GraphicsBaseList.ExistsNode(moveToNode, staleCopyChild.Graphics, ParentOrChildItems.GetParentItems))
                {
                    // An item is skipped if it is already a child of the destination, has no
                    // graphics, has no recorded parent node, is the destination itself, or appears
                    // in the destination's parent chain. Moving that last kind would nest the item
                    // inside itself. Copies made by ovBody_OnCopy from items that are not
                    // IIncludeChildGraphics carry a null ParentNode, so they always land here.
                    skipCount++;
                    continue;
                }

                //移動先ノードに移動
                moveToNode.ChildItems.Add(staleCopyChild.Graphics, moveToNode);

                //元ノードの設定を解除
                Type[] argType = new Type[] {typeof(IIncludeChildGraphics)};
                // Looks up a public instance method named Release that takes one
                // IIncludeChildGraphics argument, using the item's runtime type. When the type has
                // no such method, the call is skipped and nothing detaches the item from its old
                // parent here.
                System.Reflection.MethodInfo mi = staleCopyChild.Graphics.GetType().GetMethod("Release", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, argType, null);

                if (mi != null)
                {
                    // The old parent recorded at copy time is passed in, so the item detaches from
                    // that specific node and not from the destination it was just added to.
                    object[] arg = new object[] { staleCopyChild.ParentNode };
                    mi.Invoke(staleCopyChild.Graphics, arg);
                }

                //退避させる
                if (!GraphicsBaseList.Items(BusinessCommonResource.RootNode).Contains(staleCopyChild.Graphics))
                {
                    // If the item is not found in the root node's item list, it is added to the
                    // root's children as well, so that it stays registered under the root.
                    BusinessCommonResource.RootNode.ChildItems.Add(staleCopyChild.Graphics, BusinessCommonResource.RootNode);
                }

                if (moveToNode.Equals(_currentNode))
                {
                    // Handlers are hooked only when the destination is the node this view is
                    // currently showing, because only then does the moved item appear on this
                    // canvas.
                    HookIGraphicsEvents(staleCopyChild.Graphics);
                }
                #endregion

                // rtnList collects only the items that were actually moved. The selection, layout
                // and message steps that follow all work from this list.
                rtnList.Add(staleCopyChild.Graphics);
            }
            #endregion

            #region 付帯処理(接続チェック)

            // Connections are rechecked across every item under the root, because a move can
            // change which node each end of a connection belongs to.
            GraphicsBaseList.Items(BusinessCommonResource.RootNode).CheckConnectGraphics();

            #endregion

            // Clears the selection on the destination's existing children, then selects only the
            // moved items, so the user sees exactly what arrived.
            GraphicsBaseList.SetSelected(moveToNode, false, false);
            rtnList.SetSelected(true);

            if (pos.Equals(Point.Empty))
            {
                //座標が指定されていないならレイアウト
                TwoDimensionCoefficient poi = GraphicsUtil.GetTwoDimensionCoefficient(new Size(100, 100), new SizeF((float)_canvasRate, (float)_canvasRate));
                // When no drop point is given, the moved items are laid out in a band that starts
                // at the right edge of the destination's child range (captured before any item was
                // added) and at y = 40.
                RectangleF rc = new RectangleF();
                rc.Location = new PointF((float)moveToRange.Right, 40);
                // The band's size is the client size divided by the scale coefficient, truncated
                // to whole units. For example, a coefficient of 2.0 with a client width of 800
                // pixels gives a band width of 400.
                rc.Width = (float)(int)(this.pctScreen.ClientSize.Width / poi.X);
                rc.Height = (float)(int)(this.pctScreen.ClientSize.Height / poi.Y);

                rtnList.LayoutGraphicsPosition(Rectangle.Truncate(rc), true, 0, 10, 10);
            }
            else
            {
                //ポイントが刺されていたら相対的に移動
                Rectangle ccr = targetList.Rectangle;
                // The offset is the drop point minus the top-left corner of the copied items'
                // rectangle. For example, pos (300, 200) with a rectangle at (100, 50) gives (200,
                // 150). The same offset is passed to every moved item, so their positions relative
                // to each other are kept.
                int dHspc = pos.X - ccr.Left;
                int dVspc = pos.Y - ccr.Top;
                foreach (IGraphicsBase gb in rtnList)
                {
                    gb.MoveTo(dHspc, dVspc);
                }
            }

            #region ExtraForm用のターゲットの調整

            // Works on a copy of the shared copy list, then writes it back with ReplaceAll so that
            // other views are notified.
            CopyGraphicsList newCopyCut = new CopyGraphicsList();
            newCopyCut.AddRange(BusinessCommonResource.CopyGraphicsList);

            foreach (CopyGraphics cc in newCopyCut)
            {
                // Entries that had no parent, and whose graphics were actually moved, now record
                // the destination as their parent. A later move of the same copy can then release
                // the items from that node.
                if (cc.ParentNode == null)
                {
                    if (rtnList.Contains(cc.Graphics))
                    {
                        cc.ParentNode = moveToNode;
                    }
                }
            }

            //移動元ノードをビューに反映
            BusinessCommonResource.CopyGraphics(newCopyCut, BusinessCommonResource.ListAddMethod.ReplaceAll);
            #endregion

            // The menu item's Enabled state depends on whether anything was moved in this call.
            toolStripMenuItemMoveHere.Enabled = rtnList.Count.Equals(0);
            pctScreen.Invalidate();

            {                
                // Builds the message from both counts. With moves and skips it reads like "'ID'
                // に移動しました(2)  ☆スキップ件数(1) …".
                string msg = null;
                if (rtnList.Count > 0)
                {
                    msg = "'" + (moveToNode as IGraphicsBase).ID + "' に移動しました(" + rtnList.Count + ")";
                }

                if (skipCount > 0)
                {
                    // When nothing was moved, msg is still null here. Concatenating with null
                    // yields only the skip text, and its leading spaces are removed by Trim below.
                    msg += "  ☆スキップ件数(" + skipCount + ")" + " ※移動先ノードに既に存在、或いはコピー時に移動元の親ノードが未設定、自身が入れ子になる･･･等";
                }

                SetMessage(msg.Trim(), MessageType.Normal);
                return rtnList;
            }            
        }

        /// <summary>
        /// スタイルペーストの実処理
        /// </summary>
        /// <param name="targetList"></param>
        private void DoGraphicsPasteStyle(IHaveGraphicsStyle haveStyle, GraphicsBaseList targetList)
        {
            // Clears the message line, then counts every item the style was applied to. That count
            // decides whether OnReAllocateBody fires and what the final message reports.
            SetMessage("", MessageType.Normal);

            int pastedCount = 0;
            
            // A null style source stops the method before any item or view changes.
            if (haveStyle == null)
            {
                SetMessage("貼付元の書式が設定されていません", MessageType.Warning);
                return;
            }

            // The same style is applied differently depending on the view mode. Normal styles the
            // targets directly. OverlookBody and OverlookSoul wrap the targets in overlook lists
            // and call DoReAllocate on them afterwards.
            switch (ViewStyle)
            {
                case ViewStyleType.Normal:
                    {
                        foreach (IGraphicsBase rg in targetList)                            
                        {
                            haveStyle.AssignStyle(rg);
                            pastedCount++;
                        }
                    }
                    break;
                case ViewStyleType.OverlookBody:
                    {

                        // Each target is wrapped as an overlook body. In this mode the style is
                        // applied to the body's underlying graphics, not to the overlook item
                        // itself.
                        BusinessOverlookBodyList ovBodyList = new BusinessOverlookBodyList(targetList);
                        foreach (BusinessOverlookBody rgOvBody in ovBodyList)
                        {
                            if (rgOvBody.IsGroupBySoul)
                            {
                                // For a body grouped by soul, the user is asked to confirm,
                                // because the style will then reach every body that shares that
                                // soul, not just the clicked one.
                                DialogResult dr = MessageBox.Show("(" + rgOvBody.ID + ")" + " 同Soulを持つ全てのアイテムのスタイルに適用します", "適用有無の確認", MessageBoxButtons.OKCancel);
                                if (dr == DialogResult.Cancel)
                                {
                                    continue;
                                }
                                else if (dr == DialogResult.OK)
                                {
                                    // Iterates over a copied array of the soul's bodies rather
                                    // than the live list. pastedCount grows once per body, so one
                                    // confirmed group can add several to the count.
                                    IGraphicsBase[] gs = rgOvBody.Soul.BodyList.ToArray();
                                    foreach (IGraphicsBase rgOvBodySoulBody in gs)
                                    {
                                        haveStyle.AssignStyle(rgOvBodySoulBody);
                                        pastedCount++;
                                    }
                                }
                            }
                            else
                            {
                                haveStyle.AssignStyle(rgOvBody.AllocatedGraphics);
                                pastedCount++;
                            }
                        }
                        // Called after every body has been styled, including bodies the user
                        // cancelled, so that the overlook items are reallocated to reflect the new
                        // styles.
                        ovBodyList.DoReAllocate();
                    }
                    break;
                case ViewStyleType.OverlookSoul:
                    {
                        BusinessOverlookSoulList ovSoulList = new BusinessOverlookSoulList(targetList);
                        // In soul mode the style goes to each body listed by the soul list, and
                        // then that list is reallocated in the same way as in body mode.
                        foreach (IGraphicsBase rgOvSoulBody in ovSoulList.BodyList)
                        {
                            haveStyle.AssignStyle(rgOvSoulBody);
                            pastedCount++;
                        }
                        ovSoulList.DoReAllocate();
                    }
                    break;
            }

            // The event is raised only when at least one item was styled. The null argument
            // carries no specific body, so listeners reallocate in general.
            if (pastedCount > 0 && OnReAllocateBody != null)
            {
                OnReAllocateBody.Invoke(this, new ReAllocateBodyEventArgs(null));
            }

            pctScreen.Invalidate();

            SetMessage("スタイル(外観)を貼り付けました(" + pastedCount + ")", MessageType.Normal);
        }

        /// <summary>
        /// エクストラコピーとアラインメントのデリートのためにRootNodeを参照して同期化する
        /// </summary>
        private void SyncExtraList()
        {
            //コピーカットリスト
            CopyGraphicsList copyCut = new CopyGraphicsList();
            // Starts from a copy of the shared copy list and drops entries whose graphics no
            // longer have the root node in their parent chain, meaning they were deleted from the
            // tree.
            copyCut.AddRange(BusinessCommonResource.CopyGraphicsList);
            copyCut.RemoveAll(delegate(CopyGraphics target)
            {
                return !GraphicsBaseList.ExistsNode(target.Graphics as IIncludeChildGraphics, BusinessCommonResource.RootNode as IGraphicsBase, ParentOrChildItems.GetParentItems);
            });
            // Surviving entries keep their graphics, but a recorded parent that is no longer under
            // the root is cleared. DoGraphicsMoveHere then skips such entries instead of releasing
            // them from a node that is gone.
            copyCut.ForEach(delegate(CopyGraphics target)
            {
                if (target.ParentNode != null)
                {
                    if (!GraphicsBaseList.ExistsNode(target.ParentNode, BusinessCommonResource.RootNode as IGraphicsBase, ParentOrChildItems.GetParentItems))
                    {
                        target.ParentNode = null;
                    }
                }
            });

            // Both lists are written back with ReplaceAll, so every view that shows them sees the
            // pruned contents.
            BusinessCommonResource.CopyGraphics(copyCut, BusinessCommonResource.ListAddMethod.ReplaceAll);
                        
            //アラインメントリスト
            GraphicsBaseList gl = new GraphicsBaseList();
            // The keyword result list is pruned by the same rule: any item that no longer has the
            // root as an ancestor is removed.
            gl.AddRange(BusinessCommonResource.KeywordResultList);
            gl.RemoveAll(delegate(IGraphicsBase target)
            {
                return !GraphicsBaseList.ExistsNode(target as IIncludeChildGraphics, BusinessCommonResource.RootNode as IGraphicsBase, ParentOrChildItems.GetParentItems);
            });
            BusinessCommonResource.KeywordResult(gl, BusinessCommonResource.ListAddMethod.ReplaceAll);

            if (GraphicsExtraView.View != null)
            {
                // The bookmark display in the extra view is refreshed only if that view is
                // currently open.
                GraphicsExtraView.View.RefreshBookMarkNode();
            }
        }

        /// <summary>
        /// 削除を実行する
        /// </summary>
        private void DoDeleteGraphics(int deleteMode, GraphicsBaseList targetList)
        {
            // deleteMode 0 deletes recursively starting from the root node, 1 deletes recursively
            // from the current node, and any other value deletes from the current node with the
            // flag set to false. The messages at the end match these three cases.
            int delCount = 0;

            if (targetList.Count == 0)
            {
                SetMessage("削除対象がありません", MessageType.Warning);
                return;
            }

            // delCount counts the items submitted for deletion. It does not count any nested
            // children removed along with them.
            foreach (IGraphicsBase gDel in targetList)
            {
                if (deleteMode == 0)
                {
                    //Rootから
                    GraphicsBaseList.DeleteItem(BusinessCommonResource.RootNode, true, gDel);
                }
                else if (deleteMode == 1)
                {
                    //カレントから
                    GraphicsBaseList.DeleteItem(_currentNode, true, gDel);
                }
                else
                {
                    //カレントから
                    GraphicsBaseList.DeleteItem(_currentNode, false, gDel);
                }

                delCount++;
            }

            //接続チェック
            GraphicsBaseList.Items(BusinessCommonResource.RootNode).CheckConnectGraphics();

            #region カレントノードの同期

            // If the node being viewed was removed, or one of its ancestors was, the view falls
            // back to the root. This happens before the sync and the event below, so they see the
            // updated current node.
            if (!GraphicsBaseList.ExistsNode(_currentNode, BusinessCommonResource.RootNode as IGraphicsBase, ParentOrChildItems.GetParentItems))
            {
                ChangeCurrentNode(BusinessCommonResource.RootNode, false, true);
            }

            #endregion

            //Extra系フォームの同期
            SyncExtraList();

            //付帯フォームの同期
            if (OnNodeDeleted != null)
            {
                // Listeners receive both the deleted items and the current node, which may already
                // have been switched to the root.
                OnNodeDeleted.Invoke(this, new NodeDeletedEventArgs(targetList, this._currentNode));
            }

            #region ビューナビゲートリストも同期

            // Removes history entries that no longer exist under the root, then refreshes the
            // history form to show the pruned list.
            _nodeHistoryList.RemoveOthers(BusinessCommonResource.RootNode, GraphicsBaseList.Items(BusinessCommonResource.RootNode));

            SyncNodeHistoryForm();

            #endregion

            if (deleteMode == 0)
            {
                SetMessage("Rootノードから再帰的に削除しました(" + delCount + ")", MessageType.Normal);
            }
            else if (deleteMode == 1)
            {
                SetMessage("カレントノードから再帰的に削除しました(" + delCount + ")", MessageType.Normal);
            }
            else
            {
                SetMessage("カレントノードから削除しました(" + delCount + ")", MessageType.Normal);
            }
            
            // Called after deletion so that the selection count no longer includes deleted items.
            ShowStatusSelectedCount();
            pctScreen.Invalidate();
        }

        /// <summary>
        /// 目的に移動する
        /// </summary>
        /// <param name="target">移動先</param>
        private void SetCenterScreen(IGraphicsBase target)
        {
                // Only a direct child of the current node can be centered. Any other target leaves
                // the scroll position unchanged.
                if (!_currentNode.ChildItems.Contains(target))
                {
                    return;
                }

                // The target's bounds are reduced to their center of gravity, and the point
                // overload does the scrolling.
                Point center = GraphicsUtil.GetCenterOfGravityRectangle(target.Bounds);
                SetCenterScreen(center);

                return;
        }

        /// <summary>
        /// ポイント位置に移動する
        /// </summary>
        /// <param name="pt">移動先</param>
        private void SetCenterScreen(Point pt)
        {
                // The logical point is scaled to canvas pixels with the zoom coefficient, then
                // shifted by half the client size so that the point lands in the middle of the
                // view.
                TwoDimensionCoefficient poi = GraphicsUtil.GetTwoDimensionCoefficient(new Size(100, 100), new SizeF((float)_canvasRate, (float)_canvasRate));

                // For example, with a coefficient of 1.0, pt.X = 500 and a client width of 400
                // give 500 − 200 = 300.
                int HorizontalPoint = (int)(pt.X * poi.X) - (pctScreen.ClientSize.Width / 2);
                int VerticalPoint = (int)(pt.Y * poi.Y) - (pctScreen.ClientSize.Height / 2);

                // Values are clamped to a minimum of 0 so that points near the top-left corner do
                // not produce an invalid scroll value.
                if (HorizontalPoint < 0)
                {
                    HorizontalPoint = 0;
                }

                if (VerticalPoint < 0)
                {
                    VerticalPoint = 0;
                }

                // The upper bound is Maximum − LargeChange + 1, the largest value a WinForms
                // scroll bar reaches through user interaction. For example, Maximum 1000 and
                // LargeChange 200 give 801.
                if (HorizontalPoint > (this.hScrollBar1.Maximum - this.hScrollBar1.LargeChange) + 1)
                {
                    HorizontalPoint = (this.hScrollBar1.Maximum - this.hScrollBar1.LargeChange) + 1;
                }

                if (VerticalPoint > (this.vScrollBar1.Maximum - this.vScrollBar1.LargeChange) + 1)
                {
                    VerticalPoint = (this.vScrollBar1.Maximum - this.vScrollBar1.LargeChange) + 1;
                }

                // Setting Value on each scroll bar performs the actual scroll, through the bars'
                // own change handling.
                this.hScrollBar1.Value = HorizontalPoint;
                this.vScrollBar1.Value = VerticalPoint;
        }

        #endregion

        /// <summary>
        /// フォームのタイトルを再表示
        /// </summary>
        public void RefreshTitle()
        {
            #region Title制作
            // The title source depends on the mode: the current node's path in Normal mode, or the
            // ID of the overlook real root in the overlook modes. If the matching node is null,
            // the title part stays null and is left out of the text.
            string currentTitle = null;

            switch (ViewStyle)
			{
                case ViewStyleType.Normal:
                    if (_currentNode != null)
                    {
                        currentTitle = this._currentNode.PathString(2);
                    }
                    break;
                case ViewStyleType.OverlookBody:
                    if (_ovBodyRealRootNode != null)
                    {
                        currentTitle = _ovBodyRealRootNode.ID;
                    }
                    break;
                case ViewStyleType.OverlookSoul:
                    if (_ovSoulRealRootNode != null)
                    {
                        currentTitle = _ovSoulRealRootNode.ID;
                    }
                    break;
			}

            // Sync send and receive flags combine as "送", "受" or "送／受", then get wrapped as "
            // (…)".
            string ActionState = null;

            if (this.toolStripMenuItemSyncSend.Checked)
            {
                ActionState = "送";
            }

            if (this.toolStripMenuItemSyncReceive.Checked)
            {
                if (string.IsNullOrEmpty(ActionState))
                {
                    ActionState = "受";
                }
                else
                {
                    ActionState += "／受";
                }
            }

            if (!string.IsNullOrEmpty(ActionState))
            {
                ActionState = " (" + ActionState + ")";
            }

            string isActiveState = null;

            if (BusinessCommonResource.IsActiveWindow(this))
            {
                isActiveState = " (Active)";
            }

            // For example, sequence number 3, title "A", both sync flags checked and an active
            // window give "3 - A (送／受) (Active)". Null parts concatenate as empty text.
            this.Text = this.SeqNumber + " - " + currentTitle + ActionState + isActiveState;            
            #endregion
        }
        
        #region ステータスバー操作

        /// <summary>
        /// 選択件数表示を行う
        /// </summary>
        private void ShowStatusSelectedCount()
        {
            // Cleared first, so the label stays blank when nothing is selected.
            this.toolStripStatusSelectedItemCount.Text = "";

            // Only selected items among the current node's direct children are counted.
            GraphicsBaseList gList = _currentNode.ChildItems.SelectedItems();

            if (gList.Count > 0)
            {
                this.toolStripStatusSelectedItemCount.Text = "選択(" + gList.Count + ")";
            }
        }

        #endregion

        private void GraphicsNormalView_Shown(object sender, EventArgs e)
        {
            // Gives pctScreen focus once the form is first shown, so keyboard input goes to the
            // canvas.
            this.pctScreen.Focus();
        }

        private void GraphicsNormalView_ResizeEnd(object sender, EventArgs e)
        {
            // Repaints the whole form once, when the user finishes resizing.
            this.Refresh();
        }

        /// <summary>
        /// オーバールックノード深度値を増やす
        /// </summary>
        private void OverlookExtendNodeDepth(bool inc)
        {
            // Changes the overlook expansion depth by one step in either direction and rebuilds
            // the current overlook view. Normal mode ignores the request.
            switch (ViewStyle)
            {
                case ViewStyleType.Normal:
                    break;
                case ViewStyleType.OverlookBody:
                    {
                        // While tree view mode is checked, the first depth request only unchecks
                        // it and returns. Depth changes apply only once that mode is off.
                        if (chkTreeViewMode.Checked)
                        {
                            chkTreeViewMode.Checked = false;
                            return;
                        }

                        // Relies on the TextChanged handlers below, which replace any text that
                        // int.Parse rejects with the configured default.
                        int p = int.Parse(toolStripComboBoxOverlookBodyExtendParentCount.Text);
                        int c = int.Parse(toolStripComboBoxOverlookBodyExtendChildCount.Text);

                        if (inc)
                        {
                            p++;
                            c++;
                        }
                        else
                        {
                            // Decrementing clamps at 1. For example, parent 1 and child 3 become
                            // parent 1 and child 2.
                            p--;
                            c--;
                            
                            if (p < 1)
                            {
                                p = 1;
                            }

                            if (c < 1)
                            {
                                c = 1;
                            }
                        }

                        toolStripComboBoxOverlookBodyExtendParentCount.Text = p.ToString();
                        toolStripComboBoxOverlookBodyExtendChildCount.Text = c.ToString();

                        // The view is rebuilt from the same real root, so only the depth changes.
                        ChangeToOverlookViewBody(_ovBodyRealRootNode, false, false);
                    }
                    break;
                case ViewStyleType.OverlookSoul:
                    {
                        if (chkTreeViewMode.Checked)
                        {
                            chkTreeViewMode.Checked = false;
                            return;
                        }

                        int c = int.Parse(toolStripComboBoxOverlookSoulExtendChildCount.Text);

                        if (inc)
                        {
                            c++;
                        }
                        else
                        {
                            c--;

                            if (c < 1)
                            {
                                c = 1;
                            }
                        }

                        toolStripComboBoxOverlookSoulExtendChildCount.Text = c.ToString();

                        ChangeToOverlookViewSoul(_ovSoulRealRootNode, false, false);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// ListBoxに親子深度を表示
        /// </summary>
        private void RefreshChkTreeViewText()
        {
            // In tree view mode the label shows fixed depths ("1-1" for body, "1" for soul) and
            // does not read the combo boxes.
            if (chkTreeViewMode.Checked)
            {
                switch (ViewStyle)
                {
                    case ViewStyleType.Normal:
                        break;
                    case ViewStyleType.OverlookBody:
                        chkTreeViewMode.Text = "1-1";
                        break;
                    case ViewStyleType.OverlookSoul:
                        chkTreeViewMode.Text = "1";
                        break;
                    default:
                        break;
                }

                return;
            }
            switch (ViewStyle)
            {
                case ViewStyleType.Normal:
                    break;
                case ViewStyleType.OverlookBody:
                    // Otherwise the label mirrors the combo boxes, as "parent-child" in body mode
                    // (for example "2-3") or just the child count in soul mode.
                    chkTreeViewMode.Text = toolStripComboBoxOverlookBodyExtendParentCount.Text + "-" + toolStripComboBoxOverlookBodyExtendChildCount.Text;
                    break;
                case ViewStyleType.OverlookSoul:
                    chkTreeViewMode.Text = toolStripComboBoxOverlookSoulExtendChildCount.Text + "";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Selects all the text on entry, so typing replaces the number instead of appending to it.
        /// </summary>
        private void toolStripComboBoxOverlookExtendCount_Enter(object sender, EventArgs e)
        {
            (sender as ToolStripComboBox).SelectAll();
        }

        private void toolStripComboBoxOverlookBodyExtendParentCount_TextChanged(object sender, EventArgs e)
        {
            // Any text that int.Parse rejects is reset to the configured default and selected.
            // This covers an empty box, letters, and numbers too large for int. Depth code
            // elsewhere parses this box without its own checks.
            string s = toolStripComboBoxOverlookBodyExtendParentCount.Text;
            try
            {
                int.Parse(s);
            }
            catch (Exception)
            {
                toolStripComboBoxOverlookBodyExtendParentCount.Text = BusinessCommonResource.Setting.OverlookBodyParentDrawDepthCount.ToString();
                toolStripComboBoxOverlookBodyExtendParentCount.SelectAll();
            }
        }

        private void toolStripComboBoxOverlookBodyExtendParentCount_LostFocus(object sender, EventArgs e)
        {
            // The label is refreshed in every mode. The view is rebuilt only when body overlook is
            // active and has a root to rebuild from.
            RefreshChkTreeViewText();
            if (ViewStyle != ViewStyleType.OverlookBody) { return; }
            if (_ovBodyRealRootNode == null) { return; }
            ChangeToOverlookViewBody(_ovBodyRealRootNode, false, false);
        }

        private void toolStripComboBoxOverlookBodyExtendChildCount_TextChanged(object sender, EventArgs e)
        {
            // Applies the same numeric check as the parent-count box, falling back to the
            // child-depth default setting.
            string s = toolStripComboBoxOverlookBodyExtendChildCount.Text;
            try
            {
                int.Parse(s);
            }
            catch (Exception)
            {
                toolStripComboBoxOverlookBodyExtendChildCount.Text = BusinessCommonResource.Setting.OverlookBodyChildDrawDepthCount.ToString();
                toolStripComboBoxOverlookBodyExtendChildCount.SelectAll();
            }
        }

        private void toolStripComboBoxOverlookBodyExtendChildCount_LostFocus(object sender, EventArgs e)
        {
            // The label is always refreshed, and the body overlook view is rebuilt only in body
            // mode with an existing real root.
            RefreshChkTreeViewText();
            if (ViewStyle != ViewStyleType.OverlookBody) { return; }
            if (_ovBodyRealRootNode == null) { return; }
            ChangeToOverlookViewBody(_ovBodyRealRootNode, false, false);
        }

        private void toolStripComboBoxOverlookSoulExtendChildCount_TextChanged(object sender, EventArgs e)
        {
            // Applies the same numeric check for the soul view's child depth, falling back to its
            // own default setting.
            string s = toolStripComboBoxOverlookSoulExtendChildCount.Text;
            try
            {
                int.Parse(s);
            }
            catch (Exception)
            {
                toolStripComboBoxOverlookSoulExtendChildCount.Text = BusinessCommonResource.Setting.OverlookSoulChildDrawDepthCount.ToString();
                toolStripComboBoxOverlookSoulExtendChildCount.SelectAll();
            }
        }

        private void toolStripComboBoxOverlookSoulExtendChildCount_LostFocus(object sender, EventArgs e)
        {
            // The label is always refreshed, and the soul overlook view is rebuilt only in soul
            // mode with an existing real root.
            RefreshChkTreeViewText();
            if (ViewStyle != ViewStyleType.OverlookSoul) { return; }
            if (_ovSoulRealRootNode == null) { return; }
            ChangeToOverlookViewSoul(_ovSoulRealRootNode, false, false);
        }

        private void toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click(object sender, EventArgs e)
        {
            // Clicking the direction that is already checked does nothing, so one direction always
            // stays selected.
            if ((sender as ToolStripMenuItem).Checked == true) { return; }

            // The four direction items act as a radio group: all are cleared, then only the
            // clicked one is checked.
            toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight.Checked = false;
            toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft.Checked = false;
            toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom.Checked = false;
            toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop.Checked = false;
            (sender as ToolStripMenuItem).Checked = true;

            // Item positions are recalculated for the new direction before the view is centered on
            // the overlook root and fully redrawn.
            toolStripMenuItemOverlookItemPositionRefresh_Click(null, null);
            SetCenterScreen(_ovBodyRootNode);
            FullViewRefresh();
            SetMessage("展開方向を切り替えました", MessageType.Normal);
        }

        private void toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click(object sender, EventArgs e)
        {
            // Same radio-group behaviour for the soul view's expansion directions.
            if ((sender as ToolStripMenuItem).Checked == true) { return; }

            toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight.Checked = false;
            toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft.Checked = false;
            toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom.Checked = false;
            toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop.Checked = false;
            (sender as ToolStripMenuItem).Checked = true;

            // Repositions items, centers the view on the soul overlook root, and redraws.
            toolStripMenuItemOverlookItemPositionRefresh_Click(null, null);
            SetCenterScreen(_ovSoulRootNode);
            FullViewRefresh();
            SetMessage("展開方向を切り替えました", MessageType.Normal);
        }

        private void HookOverlookBodyEvents(BusinessOverlookBody ovBody, bool addHandler)
        {
            // Adding first removes every handler. Removing a delegate that is not subscribed does
            // nothing, so after this step each event has exactly one subscription from this form,
            // even when the method is called repeatedly for the same body.
            if (addHandler)
            {
                HookOverlookBodyEvents(ovBody, false);
                ovBody.OnRefresh += new GraphicsRefreshCanvasEventHandler(graphics_OnRefresh);
                ovBody.OnChangeMouseCursor += new GraphicsChangeMouseCursorEventHandler(graphics_OnChangeMouseCursor);

                ovBody.OnClicked += new GraphicsClickedEventHandler(graphics_OnClicked);
                ovBody.OnDoubleClicked += new GraphicsDoubleClickedEventHandler(ovBody_OnDoubleClicked);
                ovBody.OnSelectedChanged += new GraphicsSelectedChangedEventHandler(graphics_OnSelectedChanged);
                ovBody.OnSelected += new GraphicsSelectedEventHandler(ovBody_OnSelected);

                ovBody.OnCopy += new GraphicsDoCopyEventHandler(ovBody_OnCopy);
                ovBody.OnCopyAdd += new GraphicsDoCopyAddEventHandler(ovBody_OnCopyAdd);
                ovBody.OnMove += new GraphicsMoveEventHandler(graphics_OnMove);
                ovBody.OnDragAndMoved += new GraphicsDragAndMovedEventHandler(graphics_OnDragAndMoved);
                ovBody.OnEditId += new GraphicsEditIDEventHandler(graphics_OnEditIdTagMessage);
                ovBody.OnEditIdModified += new GraphicsEditIDModifiedEventHandler(graphics_OnEditIdModified);
                ovBody.OnEditTag += new GraphicsEditTagEventHandler(graphics_OnEditIdTagMessage);
                ovBody.OnEditMessage += new GraphicsEditMessageEventHandler(graphics_OnEditIdTagMessage);
                ovBody.OnEditAttribute += new GraphicsEditAttributeEventHandler(graphics_OnEditAttribute);

                ovBody.OnEditProperty += new GraphicsEditPropertyEventHandler(ovBody_OnEditProperty);
                ovBody.OnDoTwinSoul += new GraphicsDoTwinSoulEventHandler(graphics_OnDoTwinSoul);
                ovBody.OnDoAddSoulMate += new GraphicsDoAddSoulMateEventHandler(graphics_OnDoAddSoulMate);
                ovBody.OnDoEditSoulMate += new GraphicsDoEditSoulMateEventHandler(graphics_OnDoEditSoulMate);
                ovBody.OnDoLinkSoulMate += new GraphicsDoLinkSoulEventHandler(ovBody_OnDoLinkSoulMate);
                ovBody.OnBodyList += new GraphicsBodyListEventHandler(graphics_OnBodyList);
                ovBody.OnDiveInNewWindow += new GraphicsDiveInNewWindowEventHandler(graphics_OnDiveInNewWindow);

                ovBody.OnSameNodeDoSelect += new BusinessOverlookBody.SameNodeDoSelectEventHandler(ovBody_OnSameNodeDoSelect);
                ovBody.OnDoCenterOfOverlookView += new BusinessOverlookBody.DoCenterOfOverlookViewEventEventHandler(ovBody_OnDoCenterOfOverlookView);
                ovBody.OnBodyListOpenInNewWindow += new GraphicsBodyListOpenInNewWindowEventHandler(graphics_OnBodyListOpenInNewWindow);

                ovBody.OnExpandChanged += new BusinessOverlookBody.ExpandChangedEventHandler(ovBody_OnExpandChanged);
            }
            else
            {
                // Each removal builds a new delegate for the same method and this form. C# matches
                // delegates by target and method, so these removals detach the handlers that were
                // added above.
                ovBody.OnRefresh -= new GraphicsRefreshCanvasEventHandler(graphics_OnRefresh);
                ovBody.OnChangeMouseCursor -= new GraphicsChangeMouseCursorEventHandler(graphics_OnChangeMouseCursor);

                ovBody.OnClicked -= new GraphicsClickedEventHandler(graphics_OnClicked);
                ovBody.OnDoubleClicked -= new GraphicsDoubleClickedEventHandler(ovBody_OnDoubleClicked);
                ovBody.OnSelectedChanged -= new GraphicsSelectedChangedEventHandler(graphics_OnSelectedChanged);
                ovBody.OnSelected -= new GraphicsSelectedEventHandler(ovBody_OnSelected);

                ovBody.OnCopy -= new GraphicsDoCopyEventHandler(ovBody_OnCopy);
                ovBody.OnCopyAdd -= new GraphicsDoCopyAddEventHandler(ovBody_OnCopyAdd);
                ovBody.OnMove -= new GraphicsMoveEventHandler(graphics_OnMove);
                ovBody.OnDragAndMoved -= new GraphicsDragAndMovedEventHandler(graphics_OnDragAndMoved);
                ovBody.OnEditId -= new GraphicsEditIDEventHandler(graphics_OnEditIdTagMessage);
                ovBody.OnEditIdModified -= new GraphicsEditIDModifiedEventHandler(graphics_OnEditIdModified);
                ovBody.OnEditTag -= new GraphicsEditTagEventHandler(graphics_OnEditIdTagMessage);
                ovBody.OnEditMessage -= new GraphicsEditMessageEventHandler(graphics_OnEditIdTagMessage);
                ovBody.OnEditAttribute -= new GraphicsEditAttributeEventHandler(graphics_OnEditAttribute);

                ovBody.OnEditProperty -= new GraphicsEditPropertyEventHandler(ovBody_OnEditProperty);
                ovBody.OnDoTwinSoul -= new GraphicsDoTwinSoulEventHandler(graphics_OnDoTwinSoul);
                ovBody.OnDoAddSoulMate -= new GraphicsDoAddSoulMateEventHandler(graphics_OnDoAddSoulMate);
                ovBody.OnDoEditSoulMate -= new GraphicsDoEditSoulMateEventHandler(graphics_OnDoEditSoulMate);
                ovBody.OnDoLinkSoulMate -= new GraphicsDoLinkSoulEventHandler(ovBody_OnDoLinkSoulMate);
                ovBody.OnBodyList -= new GraphicsBodyListEventHandler(graphics_OnBodyList);
                ovBody.OnDiveInNewWindow -= new GraphicsDiveInNewWindowEventHandler(graphics_OnDiveInNewWindow);

                ovBody.OnSameNodeDoSelect -= new BusinessOverlookBody.SameNodeDoSelectEventHandler(ovBody_OnSameNodeDoSelect);
                ovBody.OnDoCenterOfOverlookView -= new BusinessOverlookBody.DoCenterOfOverlookViewEventEventHandler(ovBody_OnDoCenterOfOverlookView);
                ovBody.OnBodyListOpenInNewWindow -= new GraphicsBodyListOpenInNewWindowEventHandler(graphics_OnBodyListOpenInNewWindow);
                ovBody.OnExpandChanged -= new BusinessOverlookBody.ExpandChangedEventHandler(ovBody_OnExpandChanged);
            }
        }

        /// <summary>
        /// Convenience overload that always subscribes.
        /// </summary>
        private void HookOverlookBodyEvents(BusinessOverlookBody ovBody)
        {
            HookOverlookBodyEvents(ovBody, true);
        }

        private void HookOverlookBodyEvents(GraphicsBaseList list, bool addHandler)
        {
            foreach (IGraphicsBase rgb in list)
            {
                // Items that are not BusinessOverlookBody are skipped, so the list may contain any
                // mix of graphics types.
                BusinessOverlookBody rgb_OvBody = rgb as BusinessOverlookBody;
                if (rgb_OvBody != null)
                {
                    HookOverlookBodyEvents(rgb_OvBody, addHandler);
                }
            }
        }

        /// <summary>
        /// Convenience overload that subscribes every overlook body in the list.
        /// </summary>
        private void HookOverlookBodyEvents(GraphicsBaseList list)
        {
            HookOverlookBodyEvents(list, true);
        }

        private void ovBody_OnDoubleClicked(IGraphicsBase sender, MouseEventArgs e)
        {
            SetMessage("", MessageType.Normal);

            BusinessOverlookBody ovBody = sender as BusinessOverlookBody;

            if (ovBody == null)
            {
                return;
            }

            // Re-roots the body overlook at the graphics behind the double-clicked item. The
            // message then reads the ID from _ovBodyRealRootNode after this call.
            ChangeToOverlookViewBody(ovBody.AllocatedGraphics, true, true);
            SetMessage("(" + _ovBodyRealRootNode.ID + ") に移動しました", MessageType.Normal);
        }

        private void ovBody_OnSelected(IGraphicsBase sender, EventArgs e)
        {
            // Selection events are ignored while a mouse range selection is in progress.
            if (_mouseRangeSelectionMode) return;

            // Makes the sender the top selection among the current node's children before the
            // companion views are updated.
            _currentNode.ChildItems.SetSelectedTop(sender);

            BusinessOverlookBody ovBody = sender as BusinessOverlookBody;

            if (ovBody == null)
            {
                return;
            }

            // Each companion view that is open receives the data it edits: the style view gets the
            // body list, the soul mate view gets the soul, and the message view gets the allocated
            // graphics.
            if (GraphicsEditStyleView.View != null)
            {
                GraphicsBaseList gList = ovBody.BodyList;
                GraphicsEditStyleView.View.GraphicsList = gList;
            }

            if (GraphicsEditSoulMateView.View != null)
            {
                GraphicsEditSoulMateView.View.Soul = ovBody.Soul;
            }

            //付帯フォームの同期
            if (GraphicsEditMessageView.View != null)
            {
                GraphicsEditMessageView.View.Body = ovBody.AllocatedGraphics;
            }
        }

        private void ovBody_OnCopy(IGraphicsBase sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            BusinessOverlookBody ovBody = sender as BusinessOverlookBody;

            if (ovBody == null)
            {
                return;
            }

            // Builds a copy entry for each item in the body list of the clicked overlook body,
            // recording the item's parent so a later move can release it from there.
            CopyGraphicsList cgList = new CopyGraphicsList();

            foreach (IGraphicsBase item in ovBody.BodyList)
            {
                IIncludeChildGraphics p = item as IIncludeChildGraphics;
                if (p != null)
                {
                    cgList.Add(new CopyGraphics(item, p.Parent));
                }
                else
                {
                    // Items that are not IIncludeChildGraphics get a null parent.
                    // DoGraphicsMoveHere skips those entries.
                    cgList.Add(new CopyGraphics(item, null));
                }
            }

            // Replaces the whole shared copy list. The message then reports the size of that list
            // after the replacement.
            BusinessCommonResource.CopyGraphics(cgList, BusinessCommonResource.ListAddMethod.ReplaceAll);
            SetMessage("コピーしました(" + BusinessCommonResource.CopyGraphicsList.Count + ")", MessageType.Normal);
        }
    }
}
