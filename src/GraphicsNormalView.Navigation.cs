/*
 * Handles navigation and view interaction for the graphics view: copying selected items to the
 * shared copy list, the small-window menu for overlook views, mouse-wheel scrolling and zoom,
 * canvas zoom presets, moving to parent or child nodes, and stepping through node history. Every
 * node change runs through ChangeCurrentNode, which moves refresh-event hooks from the old node's
 * children to the new ones, records history, syncs the edit forms, applies locks, notifies other
 * views and redraws. Behaviour branches throughout on ViewStyle. Normal works on the current
 * node's children, while OverlookBody and OverlookSoul work from _ovBodyRealRootNode and
 * _ovSoulRealRootNode, which must already be set before those paths run. _canvasRate, _currentNode
 * and _nodeHistoryList are shared state that these methods read and write.
 */
using System;
using System.Collections.Generic;
using System.Reflection; // PropertyInfo
using System.Diagnostics; // Debug.WriteLine(); など
using System.IO; // ファイル読み込み
using System.Drawing;

using System.Drawing.Drawing2D; // Graphics
using System.Windows.Forms; // MessageBox, TabControl, DataGridView


namespace SoulLinkMap {
    public partial class GraphicsNormalView : BusinessFormBase, ISoulLinkMapView {
        #region 【 処理：介入 】
        // 介入処理 : Ctrl or Shift + C, V, L キー
        private void DoCopySelectedItems(BusinessCommonResource.ListAddMethod copyMethod) {
            // The status message is cleared first so that a warning from an earlier action does
            // not stay on screen after a successful copy.
            SetMessage("", MessageType.Normal); // メッセージ

            // CurrentNode から選択アイテムを取得
            GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
            // ZOrder 順で並び替え
            selectedItems.SortByZOrder(true);

            // 選択アイテムの件数取得
            if (selectedItems.Count.Equals(0)) {
                // An empty selection leaves the shared copy list untouched: nothing is registered
                // and the method stops here.
                SetMessage("コピー対象が選択されていません", MessageType.Warning); // メッセージ
                return;
            }

            // 選ばれてるアイテムをグループ化して作成した CopyGraphicsList() にアイテムを追加
            CopyGraphicsList copies = new CopyGraphicsList();
            // Each case builds CopyGraphics entries that pair an item with the node it was copied
            // from. copies.Exists skips an item that was already added, so an item that appears
            // twice in the source yields one entry. In Normal style, the ZOrder order from the
            // sort above is the insertion order.
            switch (ViewStyle) {
                case ViewStyleType.Normal: {
                        // Normal style copies the selected items themselves, each with the current
                        // node as its source.
                        foreach (IGraphicsBase item in selectedItems) {
                            if (!copies.Exists(item)) {
                                copies.Add(new CopyGraphics(item, _currentNode));
                            }
                        }
                        break;
                    }
                case ViewStyleType.OverlookBody: {
                        // In overlook styles the selection is wrapped in the overlook list, and
                        // that list's BodyList is copied instead of the selected items.
                        BusinessOverlookBodyList ovItems = new BusinessOverlookBodyList(selectedItems);
                        foreach (IGraphicsBase item in ovItems.BodyList) {
                            if (!copies.Exists(item)) {
                                // The item itself is tested for IIncludeChildGraphics. When it
                                // implements that interface, its Parent becomes the copy's source
                                // node; otherwise the copy is made with a null source.
                                IIncludeChildGraphics parent = item as IIncludeChildGraphics;
                                if (parent != null) {
                                    copies.Add(new CopyGraphics(item, parent.Parent));
                                } else {
                                    copies.Add(new CopyGraphics(item, null));
                                }
                            }
                        }
                        break;
                    }
                case ViewStyleType.OverlookSoul: {
                        // Same as the OverlookBody case, but the selection is wrapped in the soul
                        // overlook list instead.
                        BusinessOverlookSoulList ovItems = new BusinessOverlookSoulList(selectedItems);
                        foreach (IGraphicsBase item in ovItems.BodyList) {
                            if (!copies.Exists(item)) {
                                IIncludeChildGraphics parent = item as IIncludeChildGraphics;
                                if (parent != null) {
                                    copies.Add(new CopyGraphics(item, parent.Parent));
                                } else {
                                    copies.Add(new CopyGraphics(item, null));
                                }
                            }
                        }
                        break;
                    }
            }

            // BusinessCommonResource にコピーしたアイテムを登録
            BusinessCommonResource.CopyGraphics(copies, copyMethod);

            // メッセージを設定する
            switch (copyMethod) {
                // With Add, the count shown is the number of entries this call appended. For
                // example, adding 3 items to a list that already holds 5 still shows 3.
                case BusinessCommonResource.ListAddMethod.Add: {
                        SetMessage("コピーリストに追加しました(" + copies.Count + ")", MessageType.Normal);
                        break;
                    }
                case BusinessCommonResource.ListAddMethod.ReplaceAll: {
                        // With ReplaceAll, the count is read back from the shared list after
                        // registration, so it shows what the list now holds. Any other method
                        // value leaves the cleared message in place.
                        SetMessage("コピーしました(" + BusinessCommonResource.CopyGraphicsList.Count + ")", MessageType.Normal);
                        break;
                    }
            }
        }
        #endregion


        #region ワクワク☆ 小窓イベント
        /// <summary>
        /// The small-window menu label switches to its highlighted image only in the two overlook
        /// styles; in Normal style, hovering leaves the image unchanged.
        /// </summary>
        private void lblMenu_MouseEnter(object sender, EventArgs e) {
            switch (ViewStyle) {
                case ViewStyleType.OverlookBody: {
                        lblMenu.Image = global::SoulLinkMap.Properties.Resources.menuSmallSelected; // 小窓用メニュー
                        break;
                    }
                case ViewStyleType.OverlookSoul: {
                        lblMenu.Image = global::SoulLinkMap.Properties.Resources.menuSmallSelected; // 小窓用メニュー
                        break;
                    }
            }
        }

        /// <summary>
        /// Restores the plain small-window menu image on leave, again only in overlook styles,
        /// matching the swap made on enter.
        /// </summary>
        private void lblMenu_MouseLeave(object sender, EventArgs e) {
            switch (ViewStyle) {
                case ViewStyleType.OverlookBody: {
                        lblMenu.Image = global::SoulLinkMap.Properties.Resources.menuSmall; // 小窓用メニュー
                        break;
                    }
                case ViewStyleType.OverlookSoul: {
                        lblMenu.Image = global::SoulLinkMap.Properties.Resources.menuSmall; // 小窓用メニュー
                        break;
                    }
            }
        }

        /// <summary>
        /// The context menu appears at the screen cursor position, and never in Normal style.
        /// </summary>
        private void lblMenu_Click(object sender, EventArgs e) {
            if (ViewStyle == ViewStyleType.Normal) {
                return;
            }

            this.contextMenuSmallMenu.Show(Cursor.Position); // マウス位置を取得してショートカットメニューを表示
        }

        /// <summary>
        /// The position handlers map their menu item to a code for ControlSmallMenuItemPosition: 0
        /// centre, 1 left-top, 2 left-bottom, 3 right-top, 4 right-bottom.
        /// </summary>
        private void toolStripSmallMenuItemPositionCenter_Click(object sender, EventArgs e) {
            ControlSmallMenuItemPosition(0); // 小窓の位置指定メニューの制御
        }

        private void toolStripSmallMenuItemPositionLeftTop_Click(object sender, EventArgs e) {
            ControlSmallMenuItemPosition(1); // 小窓の位置指定メニューの制御
        }

        private void toolStripSmallMenuItemPositionLeftBottom_Click(object sender, EventArgs e) {
            ControlSmallMenuItemPosition(2); // 小窓の位置指定メニューの制御
        }

        private void toolStripSmallMenuItemPositionRightTop_Click(object sender, EventArgs e) {
            ControlSmallMenuItemPosition(3); // 小窓の位置指定メニューの制御
        }

        private void toolStripSmallMenuItemPositionRightBottom_Click(object sender, EventArgs e) {
            ControlSmallMenuItemPosition(4); // 小窓の位置指定メニューの制御
        }

        /// <summary>
        /// 小窓メニューの制御
        /// </summary>
        private void ControlSmallMenuItemPosition(int position) {
            // すべてのメニューを一旦クリア
            this.toolStripSmallMenuItemPositionCenter.Checked = false;
            this.toolStripSmallMenuItemPositionLeftTop.Checked = false;
            this.toolStripSmallMenuItemPositionLeftBottom.Checked = false;
            this.toolStripSmallMenuItemPositionRightTop.Checked = false;
            this.toolStripSmallMenuItemPositionRightBottom.Checked = false;

            // 対象の位置のメニューにチェックを入れる
            if (position == 0) {
                // Exactly one item ends up checked for codes 0 to 4. Any other code leaves all
                // five unchecked but still falls through to the relayout step below.
                this.toolStripSmallMenuItemPositionCenter.Checked = true;
            }
            if (position == 1) {
                this.toolStripSmallMenuItemPositionLeftTop.Checked = true;
            }
            if (position == 2) {
                this.toolStripSmallMenuItemPositionLeftBottom.Checked = true;
            }
            if (position == 3) {
                this.toolStripSmallMenuItemPositionRightTop.Checked = true;
            }
            if (position == 4) {
                this.toolStripSmallMenuItemPositionRightBottom.Checked = true;
            }

            // Overlook ビューの時のみ動く
            if (ViewStyle == ViewStyleType.Normal) {
                // Check marks are updated in every style, but the small window is only relaid out
                // in overlook views. The refresh handler that follows is called directly with null
                // for both sender and event args.
                return;
            }

            // Overlook ビューの小窓部分を設定から再配置する
            toolStripMenuItemOverlookItemPositionRefresh_Click(null, null);
        }

        /// <summary>
        /// 小窓メニューの制御 Body
        /// </summary>
        private void ControlSmallMenuItemOverlookBodyExtendNodeDrawDirection(int extendNodeDrawDirection) {
            // すべてのメニューを一旦クリア
            this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight.Checked = false;
            this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft.Checked = false;
            this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom.Checked = false;
            this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop.Checked = false;

            // 対象の拡張方向のメニューにチェックを入れる
            if (extendNodeDrawDirection == 0) {
                // Direction codes are 0 left-to-right, 1 right-to-left, 2 top-to-bottom and 3
                // bottom-to-top. Any other value unchecks all four items.
                this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight.Checked = true;
            }
            if (extendNodeDrawDirection == 1) {
                this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft.Checked = true;
            }
            if (extendNodeDrawDirection == 2) {
                this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom.Checked = true;
            }
            if (extendNodeDrawDirection == 3) {
                this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop.Checked = true;
            }

            // OverlookBody ビューの時のみ動く
            if (ViewStyle != ViewStyleType.OverlookBody) {
                // The menu checks change even when another style is active. The view is only
                // rebuilt when OverlookBody is showing and a real root node exists to rebuild
                // from.
                return;
            }

            // OverlookBody のルートノードが設定されていなければ終了
            if (_ovBodyRealRootNode == null) {
                return;
            }

            // OverlookBody ビューの拡張表示を更新
            ChangeToOverlookViewBody(_ovBodyRealRootNode, false, false);
        }

        /// <summary>
        /// 小窓メニューの制御 Soul
        /// </summary>
        private void ControlSmallMenuItemOverlookSoulExtendNodeDrawDirection(int extendNodeDrawDirection) {
            // すべてのメニューを一旦クリア
            this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight.Checked = false;
            this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft.Checked = false;
            this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom.Checked = false;
            this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop.Checked = false;

            // 対象の拡張方向のメニューにチェックを入れる
            if (extendNodeDrawDirection == 0) {
                // Mirrors the Body version for the OverlookSoul menu items.
                this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight.Checked = true;
            }
            if (extendNodeDrawDirection == 1) {
                this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft.Checked = true;
            }
            if (extendNodeDrawDirection == 2) {
                this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom.Checked = true;
            }
            if (extendNodeDrawDirection == 3) {
                this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop.Checked = true;
            }

            // OverlookSoul ビューの時のみ動く
            if (ViewStyle != ViewStyleType.OverlookSoul) {
                // The rebuild passes _ovSoulRealRootNode, a soul value, to
                // ChangeToOverlookViewSoul. Nothing is rebuilt outside OverlookSoul or when that
                // field is null.
                return;
            }

            // OverlookSoul のルートノードが設定されていなければ終了
            if (_ovSoulRealRootNode == null) {
                return;
            }

            // OverlookSoul ビューの拡張表示を更新
            ChangeToOverlookViewSoul(_ovSoulRealRootNode, false, false);
        }
        #endregion


        #region キャンバスイベント
        /// <summary>
        /// ホイール制御
        /// Shift   → 左右横スクロールバーのスクロール
        /// Ctrl    → キャンパスのズーム
        /// Alt     → ホイール操作を無効にする
        /// </summary>
        private void Screen_MouseWheel(object sender, MouseEventArgs e) {
            // Modifier state is read straight from the keyboard with GetAsyncKeyState, whose
            // result is negative while the key is held. Keys.Menu is the Alt key.
            bool controlDown = (GetAsyncKeyState((int)Keys.ControlKey) < 0);
            bool shiftDown = (GetAsyncKeyState((int)Keys.ShiftKey) < 0);
            bool altDown = (GetAsyncKeyState((int)Keys.Menu) < 0);

            // スクリーンの範囲内を通っていなければ終了
            if (!this.pctScreen.Visible
                     || !GraphicsUtil.InRectangle(this.pctScreen.PointToClient(Control.MousePosition), this.pctScreen.ClientRectangle)) {
                // Wheel input is ignored unless the screen is visible and the pointer, converted
                // to the screen's client coordinates, lies inside its client rectangle.
                return;
            }
            // Focus moves to the screen only after the position test passes, so it moves even when
            // Alt later swallows the wheel.
            this.pctScreen.Focus();

            // Ctrl キー押下
            if (controlDown) {
                // Ctrl takes priority over Alt and Shift. One notch is a Delta of 120, and each
                // notch changes the rate by 5 points: Delta 240 turns 100% into 110%, and Delta
                // -120 turns 100% into 95%. Integer division drops partial notches, so a Delta
                // smaller than 120 in size does nothing.
                int zoomCount = e.Delta / 120;
                if (!zoomCount.Equals(0)) {
                    int newCanvasRate = _canvasRate;
                    newCanvasRate += zoomCount * 5;

                    // ChangeCanvasRate clamps the result. Zooming out one notch from 12% gives 7%,
                    // which is raised to 10%.
                    ChangeCanvasRate(newCanvasRate); // Zoom
                }
                return;
            }

            // Alt キー押下
            if (altDown) {
                // With Alt held (and Ctrl not held), the wheel is swallowed entirely.
                return;
            }

            // ホイール取得
            int vscrollVal = e.Delta / 120;

            // Shift キー押下
            if (shiftDown) {
                // Shift turns the wheel into horizontal scrolling. A positive Delta (wheel turned
                // away from the user) lowers the value, moving left.
                if (!vscrollVal.Equals(0)) {
                    // 横スクロール
                    int v = this.hScrollBar1.Value + BusinessCommonResource.Setting.MouseWheelScrollValue * -vscrollVal;
                    // The value is clamped to 0 through Maximum - LargeChange + 1, the highest
                    // value a WinForms scroll bar reaches by user interaction. Example: Value 100,
                    // MouseWheelScrollValue 30 and one notch forward give 70; with Maximum 999 and
                    // LargeChange 200, v is capped at 800.
                    if (v < 0) {
                        v = 0;
                    }
                    if (v > (1 + this.hScrollBar1.Maximum - this.hScrollBar1.LargeChange)) {
                        v = 1 + this.hScrollBar1.Maximum - this.hScrollBar1.LargeChange;
                    }

                    this.hScrollBar1.Value = v;
                }
            } else {
                // Without Shift, the same arithmetic and clamping drive the vertical bar, so one
                // notch forward scrolls up by MouseWheelScrollValue.
                if (!vscrollVal.Equals(0)) {
                    // 縦スクロール
                    int v = this.vScrollBar1.Value + BusinessCommonResource.Setting.MouseWheelScrollValue * -vscrollVal;
                    if (v < 0) {
                        v = 0;
                    }
                    if (v > (1 + this.vScrollBar1.Maximum - this.vScrollBar1.LargeChange)) {
                        v = 1 + this.vScrollBar1.Maximum - this.vScrollBar1.LargeChange;
                    }

                    this.vScrollBar1.Value = v;
                }
            }
        }

        /// <summary>
        /// Each preset handler passes a fixed percentage. ChangeCanvasRate then ticks the matching
        /// preset item.
        /// </summary>
        private void toolStripMenuItemCanvasRate_300_Click(object sender, EventArgs e) {
            ChangeCanvasRate(300);
        }

        private void toolStripMenuItemCanvasRate_200_Click(object sender, EventArgs e) {
            ChangeCanvasRate(200);
        }

        private void toolStripMenuItemCanvasRate_150_Click(object sender, EventArgs e) {
            ChangeCanvasRate(150);
        }

        private void toolStripMenuItemCanvasRate_125_Click(object sender, EventArgs e) {
            ChangeCanvasRate(125);
        }

        private void toolStripMenuItemCanvasRate_100_Click(object sender, EventArgs e) {
            ChangeCanvasRate(100);
        }

        private void toolStripMenuItemCanvasRate_085_Click(object sender, EventArgs e) {
            ChangeCanvasRate(85);
        }

        private void toolStripMenuItemCanvasRate_075_Click(object sender, EventArgs e) {
            ChangeCanvasRate(75);
        }

        private void toolStripMenuItemCanvasRate_066_Click(object sender, EventArgs e) {
            ChangeCanvasRate(66);
        }

        private void toolStripMenuItemCanvasRate_050_Click(object sender, EventArgs e) {
            ChangeCanvasRate(50);
        }

        private void toolStripMenuItemCanvasRate_033_Click(object sender, EventArgs e) {
            ChangeCanvasRate(33);
        }

        private void toolStripMenuItemCanvasRate_025_Click(object sender, EventArgs e) {
            ChangeCanvasRate(25);
        }

        private void toolStripMenuItemCanvasRate_016_Click(object sender, EventArgs e) {
            ChangeCanvasRate(16);
        }

        /// <summary>
        /// Steps up 5 points from the current rate; at 500, the clamp keeps it at 500.
        /// </summary>
        private void toolStripMenuItemCanvasRatePlus_Click(object sender, EventArgs e) {
            int canvasRate = _canvasRate;
            canvasRate += 5;

            ChangeCanvasRate(canvasRate);
        }

        /// <summary>
        /// Steps down 5 points; from 12, the result 7 is raised to 10 by the clamp.
        /// </summary>
        private void toolStripMenuItemCanvasRateMinus_Click(object sender, EventArgs e) {
            int canvasRate = _canvasRate;
            canvasRate -= 5;

            ChangeCanvasRate(canvasRate);
        }

        private void toolStripSplitButtonCanvasRate_ButtonClick(object sender, EventArgs e) {
            // ボタンが押された場合は 100% => 125% => 150%
            switch (_canvasRate) {
                // The button cycles 100, 125, 150. From 150, or any other rate (including a
                // wheel-reached value such as 105), it returns to 100.
                case 100: { ChangeCanvasRate(125); break; }
                case 125: { ChangeCanvasRate(150); break; }
                default: { ChangeCanvasRate(100); break; }
            }
        }

        private void ChangeCanvasRate(int canvasRate) {
            // The centre point is captured before the rate changes, so the same content point can
            // be recentred afterwards.
            Point pointOfCenter = CenterOfScreenPoint; // 現在の画面の中央座標

            // 最大値、最小値の制御
            _canvasRate = canvasRate;
            // The rate is kept between 10 and 500 percent, whatever the caller passes.
            if (_canvasRate < 10) {
                _canvasRate = 10;
            }
            if (_canvasRate > 500) {
                _canvasRate = 500;
            }

            // Both scroll bars are hidden while their Maximum and Value are rewritten, and shown
            // again after the redraw is requested.
            this.hScrollBar1.Visible = false;
            this.vScrollBar1.Visible = false;

            // Maximum is set from the screen client size before SetValueOfScrollBar runs; then the
            // saved centre point is restored.
            this.hScrollBar1.Maximum = this.pctScreen.ClientSize.Width - 1;
            this.vScrollBar1.Maximum = this.pctScreen.ClientSize.Height - 1;
            SetValueOfScrollBar();

            // 現在の画面の中央座標をセット
            SetCenterScreen(pointOfCenter);

            this.pctScreen.Invalidate(); // 画面の再描画

            this.hScrollBar1.Visible = true;
            this.vScrollBar1.Visible = true;

            // メニュー制御 1
            this.toolStripSplitButtonCanvasRate.Text = _canvasRate.ToString() + "%";
            // All preset items are unchecked, then at most one is checked. A rate that is not a
            // preset, such as 105 or 10, leaves none checked, while the split button text always
            // shows the exact rate.
            this.toolStripMenuItemCanvasRate_300.Checked = false;
            this.toolStripMenuItemCanvasRate_200.Checked = false;
            this.toolStripMenuItemCanvasRate_150.Checked = false;
            this.toolStripMenuItemCanvasRate_125.Checked = false;
            this.toolStripMenuItemCanvasRate_100.Checked = false;
            this.toolStripMenuItemCanvasRate_085.Checked = false;
            this.toolStripMenuItemCanvasRate_075.Checked = false;
            this.toolStripMenuItemCanvasRate_066.Checked = false;
            this.toolStripMenuItemCanvasRate_050.Checked = false;
            this.toolStripMenuItemCanvasRate_033.Checked = false;
            this.toolStripMenuItemCanvasRate_025.Checked = false;
            this.toolStripMenuItemCanvasRate_016.Checked = false;

            // メニュー制御 2
            if (_canvasRate == 300) {
                this.toolStripMenuItemCanvasRate_300.Checked = true;
            }
            if (_canvasRate == 200) {
                this.toolStripMenuItemCanvasRate_200.Checked = true;
            }
            if (_canvasRate == 150) {
                this.toolStripMenuItemCanvasRate_150.Checked = true;
            }
            if (_canvasRate == 125) {
                this.toolStripMenuItemCanvasRate_125.Checked = true;
            }
            if (_canvasRate == 100) {
                this.toolStripMenuItemCanvasRate_100.Checked = true;
            }
            if (_canvasRate == 85) {
                this.toolStripMenuItemCanvasRate_085.Checked = true;
            }
            if (_canvasRate == 75) {
                this.toolStripMenuItemCanvasRate_075.Checked = true;
            }
            if (_canvasRate == 66) {
                this.toolStripMenuItemCanvasRate_066.Checked = true;
            }
            if (_canvasRate == 50) {
                this.toolStripMenuItemCanvasRate_050.Checked = true;
            }
            if (_canvasRate == 33) {
                this.toolStripMenuItemCanvasRate_033.Checked = true;
            }
            if (_canvasRate == 25) {
                this.toolStripMenuItemCanvasRate_025.Checked = true;
            }
            if (_canvasRate == 16) {
                this.toolStripMenuItemCanvasRate_016.Checked = true;
            }
        }
        #endregion


        #region ツリー ビュー モードチェックボックス
        private void chkTreeViewMode_CheckedChanged(object sender, System.EventArgs e) {
            // The checkbox text is refreshed in every style, but only overlook views are rebuilt;
            // Normal style does nothing more.
            RefreshChkTreeViewText();

            switch (ViewStyle) {
                case ViewStyleType.OverlookBody: {
                        // With no overlook root there is nothing to rebuild, and the message is
                        // left as it was.
                        if (_ovBodyRealRootNode == null) {
                            return;
                        }

                        // ツリー ビュー再構築
                        SetMessage("", MessageType.Normal); // メッセージ
                        // The message is cleared before the rebuild, then replaced with one that
                        // reflects the new checkbox state.
                        ChangeToOverlookViewBody(_ovBodyRealRootNode, false, false);

                        // メッセージ
                        string msg = chkTreeViewMode.Checked ? "親／子 展開ノード数を '1' にしました" : "親／子 展開ノード数を戻します";
                        SetMessage(msg, MessageType.Normal);

                        break;
                    }
                case ViewStyleType.OverlookSoul: {
                        if (_ovSoulRealRootNode == null) {
                            return;
                        }

                        // ツリー ビュー再構築
                        SetMessage("", MessageType.Normal); // メッセージ
                        ChangeToOverlookViewSoul(_ovSoulRealRootNode, false, false);

                        // メッセージ
                        string msg = chkTreeViewMode.Checked ? "親／子 展開ノード数を '1' にしました" : "親／子 展開ノード数を戻します";
                        SetMessage(msg, MessageType.Normal);
                        break;
                    }
            }
        }
        #endregion


        #region 親ノード 子ノード 移動
        /// <summary>
        /// 親ノードへの移動
        /// </summary>
        private void GoParentNode() {
            // The root node has no parent to move to, so the user is warned and nothing changes.
            if (BusinessCommonResource.RootNode.Equals(_currentNode)) {
                SetMessage("ルートノードです", MessageType.Warning);
                return;
            }

            // The node being left is kept so it can be centred and selected inside its parent
            // after the switch.
            IGraphicsBase spot = (IGraphicsBase)_currentNode;
            // FindParent searches from the root and can return several containers when the same
            // item sits under more than one node. The first one found is used.
            List<IIncludeChildGraphics> result = GraphicsBaseList.FindParent(BusinessCommonResource.RootNode, (IGraphicsBase)_currentNode);

            // If no parent is found, the method ends silently with the current node unchanged.
            if (result.Count > 0) {
                // addHistory and doCallBack are both true, so this move is recorded and, when
                // sync-send is on, announced to other views.
                ChangeCurrentNode(result[0], true, true);
                // Selections in the new node are cleared first, so the node just left ends up as
                // the only selected item.
                GraphicsBaseList.SetSelected(_currentNode, false, false);
                SetValueOfScrollBar();

                SetCenterScreen(spot); // 特定の座標を中央にもってくる

                spot.Selected = true; // 強制的にターゲットをセレクト

                // When more than one parent exists, the message reports the total count, such as 3
                // when three containers hold the item.
                if (result.Count > 1) {
                    SetMessage("別の親ノード有(" + result.Count + ")", MessageType.Normal);
                }
            }
        }

        /// <summary>
        /// 選択アイテムの子ノードへの移動
        /// </summary>
        private void GoChildNode() {
            GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
            // Moving down needs exactly one selected item that can hold children. Zero items,
            // several items or a leaf item all produce the same warning.
            if (selectedItems.Count == 1 && selectedItems[0] is IIncludeChildGraphics) {
                GoChildNode(selectedItems[0]);

            } else {
                SetMessage("対象をひとつ選択して下さい", MessageType.Warning);
            }
        }

        /// <summary>
        /// 指定した対象の子ノードへの移動
        /// </summary>
        /// <param name="target">子ノードを有しているアイテム</param>
        private void GoChildNode(IGraphicsBase target) {
            // The message is cleared before the type check, so a target without children clears
            // the status and returns without moving.
            SetMessage("", MessageType.Normal); // メッセージ

            IIncludeChildGraphics targetParent = target as IIncludeChildGraphics;
            if (targetParent == null) {
                return;
            }
            // The move is recorded in history and announced to other views, in the same way as a
            // parent move.
            ChangeCurrentNode(targetParent, true, true);
            SetValueOfScrollBar();

            // 選択対象があれば中央へ移動
            GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
            // The new node keeps whatever selection its children already had. If any child is
            // selected, the first one is centred.
            if (selectedItems.Count > 0) {
                SetCenterScreen(selectedItems[0]);
            }

            // The ID shown is the target's, which is now the current node.
            SetMessage("子ノード (" + target.ID + ") に移動しました", MessageType.Normal);
        }
        #endregion


        #region ノードへの移動処理
        /// <summary>
        /// カレント ノードの変更に必要な処理
        /// </summary>
        /// <param name="node">対象のノードアイテム</param>
        /// <param name="addHistory">履歴に追加する場合は true</param>
        /// <param name="doCallBack">ビュー スタイルを超えて通知する場合は true</param>
        private void ChangeCurrentNode(IIncludeChildGraphics node, bool addHistory, bool doCallBack) {
            // A null node is ignored entirely, leaving hooks, history and display as they were.
            if (node == null) {
                return;
            }

            // フォーム フォーカスに変更をくわえる前の前処理
            #region ■ フォーム フォーカスに変更を加える前に
            // ▽にある処理は必ず実行して欲しい処理のグループです（フォーム所属ではなく当クラスの内部処理）
            {
                // ▽ カレント ノードの OnRefresh イベントリスナを削除
                if (_currentNode != null
                    && _currentNode.ChildItems.Count > 0) {
                    // The kind of handlers to remove is chosen from the type of the first child
                    // only, so all of the current node's children are treated as that one kind.
                    // This removal runs whether or not the window is active.
                    IGraphicsBase item = _currentNode.ChildItems[0];
                    if (item is BusinessOverlookBody) {
                        HookOverlookBodyEvents(_currentNode.ChildItems, false);
                    } else if (item is BusinessOverlookSoul) {
                        HookOverlookSoulEvents(_currentNode.ChildItems, false);
                    } else {
                        HookIGraphicsEvents(_currentNode.ChildItems, false);
                    }
                }

                // ▽ 変更中なので画面が無反応にならないようフラグを切り替え
                _isRequiredTransition = true;
                // The old node's handlers must be removed before this assignment; afterwards,
                // _currentNode refers to the new node and the old children can no longer be
                // reached through it.
                _currentNode = node;

                // ▽ このフォームがアクティブ フォームなら EventHandler 設定
                if (BusinessCommonResource.IsActiveWindow(this)) {
                    // In the active window, handlers are attached according to ViewStyle rather
                    // than child type, and only when the new node has children.
                    if (_currentNode != null
                        && _currentNode.ChildItems.Count > 0) {
                        switch (ViewStyle) {
                            case ViewStyleType.Normal: {
                                    HookIGraphicsEvents(_currentNode.ChildItems, true);
                                    break;
                                }
                            case ViewStyleType.OverlookBody: {
                                    HookOverlookBodyEvents(_currentNode.ChildItems, true);
                                    break;
                                }
                            case ViewStyleType.OverlookSoul: {
                                    HookOverlookSoulEvents(_currentNode.ChildItems, true);
                                    break;
                                }
                        }
                    }
                } else { // アクティブ フォームの状態と比較し、見てない部分を処理しておく
                    // In an inactive window only OnRefresh is subscribed, so the view still
                    // repaints when items change. In overlook styles, only children of the
                    // matching overlook type are subscribed; others are skipped.
                    switch (ViewStyle) {
                        case ViewStyleType.Normal: {
                                foreach (IGraphicsBase item in _currentNode.ChildItems) {
                                    item.OnRefresh += new GraphicsRefreshCanvasEventHandler(graphics_OnRefresh);
                                }
                                break;
                            }
                        case ViewStyleType.OverlookBody: {
                                foreach (IGraphicsBase item in _currentNode.ChildItems) {
                                    BusinessOverlookBody targetBody = item as BusinessOverlookBody;
                                    if (targetBody != null) {
                                        targetBody.OnRefresh += new GraphicsRefreshCanvasEventHandler(graphics_OnRefresh);
                                    }
                                }
                                break;
                            }
                        case ViewStyleType.OverlookSoul: {
                                foreach (IGraphicsBase item in _currentNode.ChildItems) {
                                    BusinessOverlookSoul targetSoul = item as BusinessOverlookSoul;
                                    if (targetSoul != null) {
                                        targetSoul.OnRefresh += new GraphicsRefreshCanvasEventHandler(graphics_OnRefresh);
                                    }
                                }
                                break;
                            }
                    }
                }
            }
            #endregion

            {
                // 履歴の更新前の前処理
                #region ▽ 履歴の更新
                if (addHistory) {
                    // 直近の履歴を取得
                    NodeHistory lastHistory = null;
                    // The comparison point is the entry at CurrentPos, not the last entry in the
                    // list. A CurrentPos of -1 means there is no current entry to compare with.
                    if (_nodeHistoryList.Count > 0
                        && _nodeHistoryList.CurrentPos != -1) {
                        lastHistory = _nodeHistoryList[_nodeHistoryList.CurrentPos];
                    }

                    IIncludeChildGraphics addTarget = null;
                    switch (ViewStyle) {
                        case ViewStyleType.Normal: {
                                // Normal style records the node itself. A node equal to the
                                // current history entry is not added, so reaching the same node
                                // twice in a row records it once.
                                addTarget = _currentNode;
                                if (lastHistory != null
                                        && addTarget.Equals(lastHistory.NodeValue)) {
                                    addTarget = null;
                                }
                                break;
                            }
                        case ViewStyleType.OverlookBody: {
                                // Overlook styles record the overlook root rather than the node
                                // argument, so _ovBodyRealRootNode and _ovSoulRealRootNode must
                                // already refer to the new view when this runs.
                                addTarget = _ovBodyRealRootNode as IIncludeChildGraphics;
                                if (lastHistory != null
                                        && addTarget.Equals(lastHistory.NodeValue)) {
                                    addTarget = null;
                                }
                                break;
                            }
                        case ViewStyleType.OverlookSoul: {
                                // OverlookSoul stores the first body of the soul root and detects
                                // duplicates by comparing souls, so two different bodies of the
                                // same soul count as the same entry.
                                addTarget = _ovSoulRealRootNode.FirstBody as IIncludeChildGraphics;
                                if (lastHistory != null
                                        && (addTarget as IGraphicsBase).Soul.Equals((((lastHistory.NodeValue as IGraphicsBase)).Soul))) {
                                    addTarget = null;
                                }
                                break;
                            }
                    }

                    // 直近の履歴と異なれば、履歴に登録する
                    if (addTarget != null) {
                        // An entry is added only when addHistory is true. History navigation
                        // passes false, so walking the list does not extend it.
                        _nodeHistoryList.Add(new NodeHistory(addTarget));
                        SyncNodeHistoryForm(); // 履歴 ビューのシンクロ
                    }
                }
                #endregion

                // フォーム フォーカスに変更に加えた後に
                #region ■ フォーム フォーカスに変更を加えた後に
                {
                    // ▽ フォーム フォーカスが移った後の設定項目
                    if (BusinessCommonResource.IsActiveWindow(this)) {
                        // The edit forms receive a target and item list chosen per style. Normal
                        // style uses the first selected child; overlook styles use the overlook
                        // root and every body in the overlook list. In Normal style with nothing
                        // selected, the forms get an empty list and a null target.
                        IGraphicsBase editTarget = null; // 編集用フォームに渡す対象
                        GraphicsBaseList editItems = new GraphicsBaseList();
                        switch (ViewStyle) {
                            case ViewStyleType.Normal: {
                                    GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
                                    if (selectedItems.Count > 0) {
                                        editTarget = selectedItems[0];
                                        editItems.Add(editTarget);
                                    }
                                    break;
                                }
                            case ViewStyleType.OverlookBody: {
                                    editTarget = _ovBodyRealRootNode;
                                    editItems.AddRange(_ovBodyRootNode.BodyList);
                                    break;
                                }
                            case ViewStyleType.OverlookSoul: {
                                    editTarget = _ovSoulRealRootNode.FirstBody;
                                    editItems.AddRange(_ovSoulRootNode.BodyList);
                                    break;
                                }
                        }

                        // スタイル 編集用フォームと情報をシンクロさせる
                        if (GraphicsEditStyleView.View != null) {
                            GraphicsEditStyleView.View.GraphicsList = editItems;
                        }
                        // ソウルメイト 編集用フォームとシンクロさせる
                        if (GraphicsEditSoulMateView.View != null) {
                            SoulOfGraphics editSoul = null;
                            if (editTarget != null) {
                                // The soul is taken from the edit target when there is one; a null
                                // target passes a null soul to the soul-mate form.
                                editSoul = editTarget.Soul;
                            }
                            GraphicsEditSoulMateView.View.Soul = editSoul;
                        }
                        // メッセージ 編集用フォームとシンクロさせる
                        if (GraphicsEditMessageView.View != null) {
                            GraphicsEditMessageView.View.Body = editTarget;
                        }
                    }
                    // 変更を加えた後に、ロックをかけるかどうか判定する
                    if (BusinessCommonResource.IsActiveWindow(this)) {
                        // ▽ カレント ノードの子アイテムにロックをかける
                        if (BusinessCommonResource.IsLocked) {
                            // When the global lock is on, every child is locked regardless of
                            // style.
                            _currentNode.ChildItems.ForEach(delegate(IGraphicsBase target) {
                                target.Locked = BusinessCommonResource.IsLocked;
                            });
                        } else {
                            switch (ViewStyle) {
                                case ViewStyleType.Normal: {
                                        // When unlocked, Normal-style children are unlocked, while
                                        // overlook children follow the OverlookViewItemsLocked
                                        // setting instead.
                                        _currentNode.ChildItems.ForEach(delegate(IGraphicsBase target) {
                                            target.Locked = BusinessCommonResource.IsLocked;
                                        });
                                        break;
                                    }
                                case ViewStyleType.OverlookBody:
                                case ViewStyleType.OverlookSoul: {
                                        _currentNode.ChildItems.ForEach(delegate(IGraphicsBase target) {
                                            target.Locked = BusinessCommonResource.Setting.OverlookViewItemsLocked;
                                        });
                                        break;
                                    }
                            }
                        }
                    }

                    // ▽ 他のビューへカレント ノードの変更を通知
                    {
                        // Other views are notified only when the caller asks for it and the
                        // sync-send item is checked. Normal style sends the node, OverlookBody
                        // sends the soul of its root body, and OverlookSoul sends the soul root
                        // itself.
                        if (doCallBack && this.toolStripMenuItemSyncSend.Checked) {
                            switch (ViewStyle) {
                                case ViewStyleType.Normal: {
                                        if (this.OnCurrentNodeChanged != null) {
                                            this.OnCurrentNodeChanged(this, new CurrentNodeChangedEventArgs(_currentNode));
                                        }
                                        break;
                                    }
                                case ViewStyleType.OverlookBody: {
                                        if (this.OnCurrentSoulChanged != null) {
                                            this.OnCurrentSoulChanged(this, new CurrentSoulChangedEventArgs(_ovBodyRealRootNode.Soul));
                                        }
                                        break;
                                    }
                                case ViewStyleType.OverlookSoul: {
                                        if (this.OnCurrentSoulChanged != null) {
                                            this.OnCurrentSoulChanged(this, new CurrentSoulChangedEventArgs(_ovSoulRealRootNode));
                                        }
                                        break;
                                    }
                            }
                        }
                    }

                    // ▽ その他の処理
                    {
                        ShowStatusSelectedCount(); // ステータス バーに選択アイテム件数を表示

                        #region ■ ロケーション パスを更新
                        // The location path comes from PathString with the configured depth, and
                        // the location strip is redrawn to show it.
                        _location = _currentNode.PathString(BusinessEnvironment.LocationParentDepth); // ロケーション パスを取得
                        this.pctLocation.Refresh(); // ロケーション表示を再描画
                        #endregion

                        #region ■ 画面背景カラーを更新
                        // The background defaults to white. It is replaced by the node's
                        // InsideFrameColor when the node's runtime type has such a property, found
                        // by reflection so any node type can supply it; the unboxing cast requires
                        // that property to be a Color.
                        _screenColor = Color.White;
                        Type type = _currentNode.GetType();
                        PropertyInfo property = type.GetProperty("InsideFrameColor");
                        if (property != null) {
                            _screenColor = (Color)property.GetValue((object)_currentNode, null);
                        }
                        #endregion

                        RefreshTitle(); // タイトルの表示を更新

                        // ▽ スクロールバーとキャンパスの更新
                        hScrollBar1.Maximum = pctScreen.ClientSize.Width - 1;
                        // Scroll bar maxima are reset from the screen client size, and the canvas
                        // is invalidated so the new node is drawn.
                        vScrollBar1.Maximum = pctScreen.ClientSize.Height - 1;
                        pctScreen.Invalidate();
                    }
                }
                #endregion
            }
        }
        #endregion


        #region 履歴系処理
        /// <summary>
        /// 履歴を１つ進める
        /// </summary>
        private void ForwardHistory() {
            // A null result means there is no later entry; the user is warned and the view stays
            // as it is.
            IIncludeChildGraphics nextNode = _nodeHistoryList.MoveToNextNode();

            // 履歴情報が取得できなれば終了
            if (nextNode == null) {
                SetMessage("終端の履歴です", MessageType.Warning);
                return;
            }

            switch (ViewStyle) {
                case ViewStyleType.Normal: {
                        // History moves pass addHistory false, so the list is not extended while
                        // it is walked, and doCallBack true, so synced views follow.
                        ChangeCurrentNode(nextNode, false, true);
                        SetValueOfScrollBar();

                        // 選択対象があれば中央へ移動
                        GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
                        if (selectedItems.Count > 0) {
                            SetCenterScreen(selectedItems[0]);
                        }
                        break;
                    }
                case ViewStyleType.OverlookBody: {
                        // Overlook styles rebuild their view from the history node instead of
                        // calling ChangeCurrentNode directly; OverlookSoul passes the node's soul.
                        ChangeToOverlookViewBody(nextNode as IGraphicsBase, false, true);
                        break;
                    }
                case ViewStyleType.OverlookSoul: {
                        ChangeToOverlookViewSoul((nextNode as IGraphicsBase).Soul, false, true);
                        break;
                    }
            }

            // ビュー スタイルが overlook の場合は表示の都合上スクロールバーに変更を与えない
            SyncNodeHistoryForm();

            // The position is shown 1-based: CurrentPos 2 with 5 entries displays (3/5), followed
            // by the current node's ID and UniqueID.
            string msg = "(" + (_nodeHistoryList.CurrentPos + 1) + "/" + _nodeHistoryList.Count + ")  " +
                        (_currentNode as IGraphicsBase).ID + "  (" + (_currentNode as IGraphicsBase).UniqueID + ")";
            SetMessage(msg, MessageType.Normal);
        }

        /// <summary>
        /// 履歴を１つ戻す
        /// </summary>
        private void GoBackHistory() {
            // Mirrors ForwardHistory, stepping back. A null result means the first entry is
            // already current.
            IIncludeChildGraphics beforeNode = _nodeHistoryList.MoveToBeforeNode();

            // 履歴情報が取得できなれば終了
            if (beforeNode == null) {
                SetMessage("先頭の履歴です", MessageType.Warning);
                return;
            }

            switch (ViewStyle) {
                case ViewStyleType.Normal: {
                        // Same handling as the forward step: no history append, then the first
                        // selected child is centred.
                        ChangeCurrentNode(beforeNode, false, true);
                        SetValueOfScrollBar();

                        // 選択対象があれば中央へ移動
                        GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
                        if (selectedItems.Count > 0) {
                            SetCenterScreen(selectedItems[0]);
                        }
                        break;
                    }
                case ViewStyleType.OverlookBody: {
                        ChangeToOverlookViewBody(beforeNode as IGraphicsBase, false, true);
                        break;
                    }
                case ViewStyleType.OverlookSoul: {
                        ChangeToOverlookViewSoul((beforeNode as IGraphicsBase).Soul, false, true);
                        break;
                    }
            }

            // ビュー スタイルが overlook の場合は表示の都合上スクロールバーに変更を与えない
            SyncNodeHistoryForm();

            string msg = "(" + (_nodeHistoryList.CurrentPos + 1) + "/" + _nodeHistoryList.Count + ")  " +
                        (_currentNode as IGraphicsBase).ID + "  (" + (_currentNode as IGraphicsBase).UniqueID + ")";
            SetMessage(msg, MessageType.Normal);
        }
        #endregion


        #region 履歴 ビュー イベント
        private void nodeHistorydataGridView_RowEnter(object sender, DataGridViewCellEventArgs e) {
            // Entering the row that is already current does nothing. Otherwise the position moves
            // to that row, and its stored node is shown in the same way as a history step, without
            // adding to history.
            if (_nodeHistoryList.CurrentPos != e.RowIndex) {
                _nodeHistoryList.CurrentPos = e.RowIndex;
                IIncludeChildGraphics history = _nodeHistoryList[_nodeHistoryList.CurrentPos].NodeValue;

                switch (ViewStyle) {
                    case ViewStyleType.Normal: {
                            ChangeCurrentNode(history, false, true);
                            SetValueOfScrollBar();
                            // 選択対象があれば中央へ移動
                            GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
                            if (selectedItems.Count > 0) {
                                SetCenterScreen(selectedItems[0]);
                            }
                            break;
                        }
                    case ViewStyleType.OverlookBody: {
                            ChangeToOverlookViewBody(history as IGraphicsBase, false, true);
                            break;
                        }
                    case ViewStyleType.OverlookSoul: {
                            ChangeToOverlookViewSoul((history as IGraphicsBase).Soul, false, true);
                            break;
                        }
                }
            }
        }
        #endregion
    }
}
