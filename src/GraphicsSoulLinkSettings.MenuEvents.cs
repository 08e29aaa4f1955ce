using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SoulLinkMap
{
	/// <summary>
	/// Soul のリンク設定 (ボタン・メニュー・俯瞰図キャンバスの処理)
	/// </summary>
	public partial class GraphicsSoulLinkSettings : BusinessFormBase
	{
		#region ボタンイベント

		/// <summary>
		/// Soul共有 (TwinSoul) / 選択 (SoulMate)。TwinSoul では選んだ Soul を SelectedTwinSoul に渡し、
		/// SoulMate では選んだ Soul を SoulMate に加えて、どちらも OK で閉じる。
		/// </summary>
		private void btnSelect_Click(object sender, EventArgs e)
		{
			// The buttons are enabled only when the list has candidates, so a row is always current.
			SoulOfGraphics target = (SoulOfGraphics)soulOfGraphicsListBindingSource.Current;
			if (_screenMode == ScreenModeType.TwinSoul)
			{
				_selectedTwinSoul = target;
			}
			else
			{
				_soul.AddSoulMate(target, SoulMateTypes.COOPERATION);
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// SoulMate (TwinSoul) / 継続選択 (SoulMate)。選んだ Soul を SoulMate に加え、画面は開いたまま次の候補を選べる。
		/// </summary>
		private void btnAddSoulMate_Click(object sender, EventArgs e)
		{
			SoulOfGraphics target = (SoulOfGraphics)soulOfGraphicsListBindingSource.Current;
			_soul.AddSoulMate(target, SoulMateTypes.COOPERATION);
			// The SoulMate column is computed in CellFormatting, so the grid is repainted to show it.
			soulOfGraphicsListDataGridView.Invalidate();
			pctOverLook.Invalidate();
			SetMessage("(" + target.ID + ") をSoulMateにしました", MessageType.Normal);
		}

		/// <summary>
		/// キャンセル / 閉じる。OK を設定せずに閉じるので、呼び出し元には選択なし (Cancel) が返る。
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnChangeView_Click(object sender, EventArgs e)
		{
			if (ViewStyle == ViewStyleType.OverlookBody)
			{
				toolStripMenuItemOverlookViewSoul_Click(null, null);
			}
			else
			{
				toolStripMenuItemOverlookViewBody_Click(null, null);
			}
			pctOverLook.Focus();
		}

		private void chkTreeViewMode_CheckedChanged(object sender, EventArgs e)
		{
			RefreshChkTreeViewText();

			// Before the first row is shown there is no root to rebuild from.
			if (ViewStyle == ViewStyleType.OverlookBody && _ovBodyRealRootNode != null)
			{
				ChangeToOverlookViewBody(_ovBodyRealRootNode);
			}
			else if (ViewStyle == ViewStyleType.OverlookSoul && _ovSoulRealRootNode != null)
			{
				ChangeToOverlookViewSoul(_ovSoulRealRootNode);
			}
			else
			{
				return;
			}
			SetMessage(chkTreeViewMode.Checked ? "親／子 展開ノード数を '1' にしました" : "親／子 展開ノード数を戻します", MessageType.Normal);
		}

		/// <summary>
		/// 選択中の Soul の Body 一覧を、拡大図の Body 選択に渡す
		/// </summary>
		private void soulOfGraphicsListBindingSource_CurrentChanged(object sender, EventArgs e)
		{
			SoulOfGraphics soul = soulOfGraphicsListBindingSource.Current as SoulOfGraphics;
			bodyListBindingSource.DataSource = soul == null ? null : soul.BodyList;
		}

		#endregion

		#region 俯瞰図メニュー

		/// <summary>
		/// 俯瞰View(Body)へ切り替えイベント処理です。
		/// </summary>
		private void toolStripMenuItemOverlookViewBody_Click(object sender, EventArgs e)
		{
			SetMessage("", MessageType.Normal);
			ChangeToOverlookViewBody(ViewStyle == ViewStyleType.OverlookSoul ? _ovSoulRealRootNode.FirstBody : _ovBodyRealRootNode);
			SetMessage("俯瞰View(Body)に切り替えました", MessageType.Normal);
		}

		/// <summary>
		/// 俯瞰View(Soul)へ切り替えイベント処理です。
		/// </summary>
		private void toolStripMenuItemOverlookViewSoul_Click(object sender, EventArgs e)
		{
			SetMessage("", MessageType.Normal);
			ChangeToOverlookViewSoul(ViewStyle == ViewStyleType.OverlookBody ? _ovBodyRealRootNode.Soul : _ovSoulRealRootNode);
			SetMessage("俯瞰View(Soul)に切り替えました", MessageType.Normal);
		}

		/// <summary>
		/// 俯瞰Viewの表示アイテムの配置順変更のイベント処理です。
		/// </summary>
		private void toolStripMenuItemOverlookItemPositionRefresh_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			try
			{
				// The screen centre is kept across the layout so the view stays in place.
				Point cp = CenterOfScreenPoint;

				if (ViewStyle == ViewStyleType.OverlookBody)
				{
					BusinessOverlookBodyList.OverlookItemPositionRefresh(_ovBodyRootNode, OverlookViewItemPosition, OverlookBodyExtendNodeDrawDirection, pctOverLook, _canvasRateOverLook);
				}
				else
				{
					BusinessOverlookSoulList.OverlookItemPositionRefresh(_ovSoulRootNode, OverlookViewItemPosition, OverlookSoulExtendNodeDrawDirection, pctOverLook, _canvasRateOverLook);
				}
				// The cached area grouping is rebuilt because the item positions have just changed.
				if (BusinessCommonResource.Setting.DoCashGroupingDrawnPosition)
				{
					dividedAreaList = new DrawnGroupingAreaList(BusinessCommonResource.Setting.CashGroupingSize, _currentNodeOverLookView.ChildItems);
				}

				RefitScrollBars(cp);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// 相互SoulMateのイベント処理です。
		/// </summary>
		private void toolStripMenuItemSoulMateEachOther_Click(object sender, EventArgs e)
		{
			SetMessage("", MessageType.Normal);

			SoulOfGraphicsList selectedItems = SelectedSoulList();
			// Each unordered pair is linked once: four souls give six AddSoulMate calls.
			if (selectedItems.Count < 2)
			{
				SetMessage("相互SoulMate対象のアイテムを複数選択して下さい", MessageType.Warning);
				return;
			}
			for (int i = 0; i < selectedItems.Count; i++)
			{
				for (int n = i + 1; n < selectedItems.Count; n++)
				{
					selectedItems[i].AddSoulMate(selectedItems[n], SoulMateTypes.COOPERATION);
				}
			}
			pctOverLook.Invalidate();
			SetMessage("相互SoulMateにしました(" + selectedItems.Count + ")", MessageType.Normal);
		}

		/// <summary>
		/// すべてのSoulMateを解除のイベント処理です。
		/// </summary>
		private void toolStripMenuItemRemoveAllSoulMate_Click(object sender, EventArgs e)
		{
			SetMessage("", MessageType.Normal);

			SoulOfGraphicsList selectedItems = SelectedSoulList();
			if (selectedItems.Count == 0)
			{
				SetMessage("SoulMateを解除するアイテムを選択して下さい", MessageType.Warning);
				return;
			}
			if (MessageBox.Show("選択グループのSoulMateを全て解除します", "処理続行の確認", MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}
			foreach (SoulOfGraphics soul in selectedItems)
			{
				soul.RemoveAllSoulMate();
			}
			pctOverLook.Invalidate();
			SetMessage("SoulMateを全て解除しました(" + selectedItems.Count + ")", MessageType.Normal);
		}

		/// <summary>
		/// ブックマークを設定するイベント処理です。
		/// </summary>
		private void toolStripMenuItemBookMarkOn_Click(object sender, EventArgs e)
		{
			SetMessage("", MessageType.Normal);
			SetBookMarkGraphics(_currentNodeOverLookView.ChildItems.SelectedItems(), true);
		}

		/// <summary>
		/// リンク先を編集するイベント処理です。
		/// </summary>
		private void toolStripMenuItemEditLinkToList_Click(object sender, EventArgs e)
		{
			using (GraphicsEditLinkToList form = new GraphicsEditLinkToList())
			{
				form.BodyList = new BusinessFilerGraphicsBaseList(SelectedBodyList());
				form.ShowDialog(this);
			}
		}

		/// <summary>
		/// コピーするイベント処理です。
		/// </summary>
		private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
		{
			DoCopySelectedItems(BusinessCommonResource.ListAddMethod.ReplaceAll);
		}

		/// <summary>
		/// コピーを追加するイベント処理です。
		/// </summary>
		private void toolStripMenuItemCopyAdd_Click(object sender, EventArgs e)
		{
			DoCopySelectedItems(BusinessCommonResource.ListAddMethod.Add);
		}

		/// <summary>
		/// 選択中の俯瞰アイテムが表す Body をコピーリストに入れる。Body は親と組にして登録する。
		/// </summary>
		private void DoCopySelectedItems(BusinessCommonResource.ListAddMethod copyMethod)
		{
			SetMessage("", MessageType.Normal);

			GraphicsBaseList selectedItems = _currentNodeOverLookView.ChildItems.SelectedItems();
			selectedItems.SortByZOrder(true);
			if (selectedItems.Count.Equals(0))
			{
				SetMessage("コピー対象が選択されていません", MessageType.Warning);
				return;
			}

			CopyGraphicsList copies = new CopyGraphicsList();
			foreach (IGraphicsBase item in SelectedBodyList())
			{
				if (copies.Exists(item)) continue;
				IIncludeChildGraphics child = item as IIncludeChildGraphics;
				copies.Add(new CopyGraphics(item, child != null ? child.Parent : null));
			}
			BusinessCommonResource.CopyGraphics(copies, copyMethod);

			// Add reports the items of this batch, ReplaceAll the whole copy list.
			if (copyMethod == BusinessCommonResource.ListAddMethod.Add)
			{
				SetMessage("コピーリストに追加しました(" + copies.Count + ")", MessageType.Normal);
			}
			else
			{
				SetMessage("コピーしました(" + BusinessCommonResource.CopyGraphicsList.Count + ")", MessageType.Normal);
			}
		}

		/// <summary>
		/// 選択中の俯瞰アイテムの Soul 一覧
		/// </summary>
		private SoulOfGraphicsList SelectedSoulList()
		{
			GraphicsBaseList selected = _currentNodeOverLookView.ChildItems.SelectedItems();
			return ViewStyle == ViewStyleType.OverlookBody ? new BusinessOverlookBodyList(selected).SoulList : new BusinessOverlookSoulList(selected).SoulList;
		}

		/// <summary>
		/// 選択中の俯瞰アイテムの Body 一覧
		/// </summary>
		private GraphicsBaseList SelectedBodyList()
		{
			GraphicsBaseList selected = _currentNodeOverLookView.ChildItems.SelectedItems();
			return ViewStyle == ViewStyleType.OverlookBody ? new BusinessOverlookBodyList(selected).BodyList : new BusinessOverlookSoulList(selected).BodyList;
		}

		/// <summary>
		/// ブックマークを設定する。add が false なら全体のブックマークを外してから設定する。
		/// </summary>
		private void SetBookMarkGraphics(GraphicsBaseList list, bool add)
		{
			if (list.Count.Equals(0))
			{
				SetMessage("ブックマーク対象のアイテムを選択して下さい", MessageType.Warning);
				return;
			}
			if (!add)
			{
				GraphicsBaseList.SetMarked(BusinessCommonResource.RootNode, false, true);
			}
			list.SetMarked(true);

			pctOverLook.Invalidate();
			SetMessage((add ? "ブックマークに追加しました(" : "ブックマークに設定しました(") + list.Count + ")", MessageType.Normal);
		}

		/// <summary>
		/// 右クリックメニューの有効・無効を今の表示に合わせる
		/// </summary>
		private void ControlContextMenu()
		{
			toolStripMenuItemOverlookViewBody.Enabled = (ViewStyle != ViewStyleType.OverlookBody);
			toolStripMenuItemOverlookViewSoul.Enabled = (ViewStyle != ViewStyleType.OverlookSoul);
			// The mutual link command needs at least two selected items.
			toolStripMenuItemSoulMateEachOther.Enabled = (_currentNodeOverLookView.ChildItems.SelectedItems().Count > 1);
		}

		#endregion

		#region ワクワク☆ 小窓イベント

		private void lblMenu_MouseEnter(object sender, EventArgs e)
		{
			lblMenu.Image = SoulLinkMap.Properties.Resources.menuSmallSelected; // 小窓用メニュー
		}

		private void lblMenu_MouseLeave(object sender, EventArgs e)
		{
			lblMenu.Image = SoulLinkMap.Properties.Resources.menuSmall; // 小窓用メニュー
		}

		private void lblMenu_Click(object sender, EventArgs e)
		{
			contextMenuSmallMenu.Show(Cursor.Position); // マウス位置を取得してショートカットメニューを表示
		}

		private void toolStripSmallMenuItemPositionCenter_Click(object sender, EventArgs e)
		{
			ControlSmallMenuItemPosition(toolStripSmallMenuItemPositionCenter);
		}

		private void toolStripSmallMenuItemPositionLeftTop_Click(object sender, EventArgs e)
		{
			ControlSmallMenuItemPosition(toolStripSmallMenuItemPositionLeftTop);
		}

		private void toolStripSmallMenuItemPositionLeftBottom_Click(object sender, EventArgs e)
		{
			ControlSmallMenuItemPosition(toolStripSmallMenuItemPositionLeftBottom);
		}

		private void toolStripSmallMenuItemPositionRightTop_Click(object sender, EventArgs e)
		{
			ControlSmallMenuItemPosition(toolStripSmallMenuItemPositionRightTop);
		}

		private void toolStripSmallMenuItemPositionRightBottom_Click(object sender, EventArgs e)
		{
			ControlSmallMenuItemPosition(toolStripSmallMenuItemPositionRightBottom);
		}

		/// <summary>
		/// 小窓の位置指定メニューの制御: 対象だけにチェックを入れて、俯瞰図を配置し直す
		/// </summary>
		private void ControlSmallMenuItemPosition(ToolStripMenuItem target)
		{
			foreach (ToolStripMenuItem item in toolStripSmallMenuItemPosition.DropDownItems)
			{
				item.Checked = item.Equals(target);
			}
			toolStripMenuItemOverlookItemPositionRefresh_Click(null, null);
		}

		/// <summary>
		/// Overview item position taken from the checked small-menu item, returned as the int value
		/// of ReMapStatusStyle; with none checked it is General, the value of the Center item.
		/// </summary>
		private int OverlookViewItemPosition
		{
			get
			{
				if (toolStripSmallMenuItemPositionLeftTop.Checked) return (int)GraphicsBase.ReMapCore.ReMapStatusStyle.LeftTop;
				if (toolStripSmallMenuItemPositionLeftBottom.Checked) return (int)GraphicsBase.ReMapCore.ReMapStatusStyle.LeftBottom;
				if (toolStripSmallMenuItemPositionRightTop.Checked) return (int)GraphicsBase.ReMapCore.ReMapStatusStyle.RightTop;
				if (toolStripSmallMenuItemPositionRightBottom.Checked) return (int)GraphicsBase.ReMapCore.ReMapStatusStyle.RightBottom;
				return (int)GraphicsBase.ReMapCore.ReMapStatusStyle.General;
			}
		}

		/// <summary>
		/// Draw direction for expanded body nodes, as the int value of DrawDirectionStyle.
		/// </summary>
		private int OverlookBodyExtendNodeDrawDirection
		{
			get
			{
				return ExtendNodeDrawDirection(toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft,
					toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom, toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop);
			}
		}

		/// <summary>
		/// Draw direction for expanded soul nodes, with the same rules as the body direction.
		/// </summary>
		private int OverlookSoulExtendNodeDrawDirection
		{
			get
			{
				return ExtendNodeDrawDirection(toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft,
					toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom, toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop);
			}
		}

		/// <summary>
		/// The checked direction item; with none of the three checked the result is LeftToRight.
		/// </summary>
		private static int ExtendNodeDrawDirection(ToolStripMenuItem rightToLeft, ToolStripMenuItem topToBottom, ToolStripMenuItem bottomToTop)
		{
			if (rightToLeft.Checked) return (int)GraphicsBase.OrganizeExpandNodeCore.DrawDirectionStyle.RightToLeft;
			if (topToBottom.Checked) return (int)GraphicsBase.OrganizeExpandNodeCore.DrawDirectionStyle.TopToBottom;
			if (bottomToTop.Checked) return (int)GraphicsBase.OrganizeExpandNodeCore.DrawDirectionStyle.BottomToTop;
			return (int)GraphicsBase.OrganizeExpandNodeCore.DrawDirectionStyle.LeftToRight;
		}

		#endregion

		#region 全体図縮尺率

		private void toolStripMenuItemCanvasRate_300_Click(object sender, EventArgs e) { ChangeCanvasRate(300); }
		private void toolStripMenuItemCanvasRate_200_Click(object sender, EventArgs e) { ChangeCanvasRate(200); }
		private void toolStripMenuItemCanvasRate_150_Click(object sender, EventArgs e) { ChangeCanvasRate(150); }
		private void toolStripMenuItemCanvasRate_125_Click(object sender, EventArgs e) { ChangeCanvasRate(125); }
		private void toolStripMenuItemCanvasRate_100_Click(object sender, EventArgs e) { ChangeCanvasRate(100); }
		private void toolStripMenuItemCanvasRate_085_Click(object sender, EventArgs e) { ChangeCanvasRate(85); }
		private void toolStripMenuItemCanvasRate_075_Click(object sender, EventArgs e) { ChangeCanvasRate(75); }
		private void toolStripMenuItemCanvasRate_066_Click(object sender, EventArgs e) { ChangeCanvasRate(66); }
		private void toolStripMenuItemCanvasRate_050_Click(object sender, EventArgs e) { ChangeCanvasRate(50); }
		private void toolStripMenuItemCanvasRate_033_Click(object sender, EventArgs e) { ChangeCanvasRate(33); }
		private void toolStripMenuItemCanvasRate_025_Click(object sender, EventArgs e) { ChangeCanvasRate(25); }
		private void toolStripMenuItemCanvasRate_016_Click(object sender, EventArgs e) { ChangeCanvasRate(16); }

		/// <summary>
		/// The plus and minus items step by 5 percentage points; ChangeCanvasRate keeps the result in range.
		/// </summary>
		private void toolStripMenuItemCanvasRatePlus_Click(object sender, EventArgs e)
		{
			ChangeCanvasRate(_canvasRateOverLook + 5);
		}

		private void toolStripMenuItemCanvasRateMinus_Click(object sender, EventArgs e)
		{
			ChangeCanvasRate(_canvasRateOverLook - 5);
		}

		/// <summary>
		/// The button cycles 100, 125, 150. Any other rate, including 150, goes back to 100.
		/// </summary>
		private void toolStripSplitButtonCanvasRate_ButtonClick(object sender, EventArgs e)
		{
			switch (_canvasRateOverLook)
			{
				case 100: ChangeCanvasRate(125); break;
				case 125: ChangeCanvasRate(150); break;
				default: ChangeCanvasRate(100); break;
			}
		}

		/// <summary>
		/// スクロール範囲を俯瞰図に合わせ直し、指定したキャンバス座標を画面の中央に戻す
		/// </summary>
		private void RefitScrollBars(Point center)
		{
			hScrollBar1.Visible = false;
			vScrollBar1.Visible = false;
			hScrollBar1.Maximum = pctOverLook.ClientSize.Width - 1;
			vScrollBar1.Maximum = pctOverLook.ClientSize.Height - 1;
			SetValueOfScrollBar();
			SetCenterScreen(center);
			pctOverLook.Invalidate();
			hScrollBar1.Visible = true;
			vScrollBar1.Visible = true;
		}

		/// <summary>
		/// 俯瞰図の縮尺率を 10% から 500% の範囲で変え、画面中央の位置を保つ
		/// </summary>
		private void ChangeCanvasRate(int canvasRate)
		{
			// The centre is read before the rate changes and brought back to the middle afterwards.
			Point pointOfCenter = CenterOfScreenPoint;

			_canvasRateOverLook = Math.Max(10, Math.Min(500, canvasRate));

			RefitScrollBars(pointOfCenter);

			// Only the item whose name carries the rate is checked; a rate such as 90 checks none.
			toolStripSplitButtonCanvasRate.Text = _canvasRateOverLook + "%";
			foreach (ToolStripItem item in toolStripSplitButtonCanvasRate.DropDownItems)
			{
				ToolStripMenuItem rateItem = item as ToolStripMenuItem;
				if (rateItem != null && rateItem.Name.StartsWith("toolStripMenuItemCanvasRate_"))
				{
					rateItem.Checked = int.Parse(rateItem.Name.Substring("toolStripMenuItemCanvasRate_".Length)).Equals(_canvasRateOverLook);
				}
			}
		}

		#endregion

		#region 俯瞰図キャンバス

		/// <summary>
		/// 俯瞰図の表示ノードを切り替える
		/// </summary>
		private void ChangeCurrentNodeOverLookView(IIncludeChildGraphics node)
		{
			// Tells a running MouseDown loop that the node it walks has been replaced.
			_isRequiredTransition = true;
			_currentNodeOverLookView = node;
			pctOverLook.Invalidate();
		}

		/// <summary>
		/// Converts a client point of the overview into canvas coordinates: add the scroll offset,
		/// then scale by 100/rate. Example: client (50,30), scroll (200,100), rate 200 gives (125,65).
		/// </summary>
		private Point GetPointOnCanvas(Control canvas, Point pos)
		{
			TwoDimensionCoefficient coefficient = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(_canvasRateOverLook, _canvasRateOverLook), new SizeF(100, 100));
			return new Point((int)((pos.X + hScrollBar1.Value) * coefficient.X), (int)((pos.Y + vScrollBar1.Value) * coefficient.Y));
		}

		/// <summary>
		/// 目的に移動する。表示中のノードの子でなければ動かない。
		/// </summary>
		private void SetCenterScreen(IGraphicsBase target)
		{
			if (!_currentNodeOverLookView.ChildItems.Contains(target)) return;

			SetCenterScreen(GraphicsUtil.GetCenterOfGravityRectangle(target.Bounds));
		}

		/// <summary>
		/// ポイント位置に移動する。スクロールバーが取れる範囲 (0 から Maximum - LargeChange + 1) に収める。
		/// </summary>
		private void SetCenterScreen(Point pt)
		{
			TwoDimensionCoefficient poi = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100, 100), new SizeF(_canvasRateOverLook, _canvasRateOverLook));
			int x = (int)(pt.X * poi.X) - pctOverLook.ClientSize.Width / 2;
			int y = (int)(pt.Y * poi.Y) - pctOverLook.ClientSize.Height / 2;
			hScrollBar1.Value = Math.Max(0, Math.Min(x, hScrollBar1.Maximum - hScrollBar1.LargeChange + 1));
			vScrollBar1.Value = Math.Max(0, Math.Min(y, vScrollBar1.Maximum - vScrollBar1.LargeChange + 1));
		}

		/// <summary>
		/// スクロールバーの値を設定する。表示アイテムが画面より大きければ余白 _canvasMargin を足した範囲にする。
		/// </summary>
		private void SetValueOfScrollBar()
		{
			Size clientSize = pctOverLook.ClientSize;
			Size childItemsSize = _currentNodeOverLookView.ChildItems.SizeBeDrawnOn;
			TwoDimensionCoefficient twoDimCoeff = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100, 100), new SizeF(_canvasRateOverLook, _canvasRateOverLook));
			int width = (int)(childItemsSize.Width * twoDimCoeff.X);
			int height = (int)(childItemsSize.Height * twoDimCoeff.Y);

			// The range only ever grows here while the items are larger than the window; items that
			// fit reset it to the window size.
			hScrollBar1.Maximum = width > clientSize.Width ? Math.Max(hScrollBar1.Maximum, width - 1 + _canvasMargin) : clientSize.Width - 1;
			vScrollBar1.Maximum = height > clientSize.Height ? Math.Max(vScrollBar1.Maximum, height - 1 + _canvasMargin) : clientSize.Height - 1;
			hScrollBar1.LargeChange = clientSize.Width;
			vScrollBar1.LargeChange = clientSize.Height;

			hScrollBar1.Value = Math.Min(hScrollBar1.Value, 1 + hScrollBar1.Maximum - hScrollBar1.LargeChange);
			vScrollBar1.Value = Math.Min(vScrollBar1.Value, 1 + vScrollBar1.Maximum - vScrollBar1.LargeChange);
		}

		private void ScrollBar_ValueChanged(object sender, EventArgs e)
		{
			pctOverLook.Invalidate();
		}

		/// <summary>
		/// 虫眼鏡ビューに、描画済みのアイテムとマウス位置を渡す
		/// </summary>
		private void LoupeViewRefresh()
		{
			if (OnDoChangeLoupe == null) return;

			OnDoChangeLoupe(this, new DoChangeLoupeViewEventArgs(_loupeGraphicsNode, GetPointOnCanvas(pctOverLook, pctOverLook.PointToClient(Control.MousePosition)), _screenColor));
		}

		/// <summary>
		/// ホイール制御
		/// Shift   → 左右横スクロールバーのスクロール
		/// Ctrl    → 俯瞰図のズーム
		/// Alt     → ホイール操作を無効にする
		/// </summary>
		private void GraphicsSoulLinkSettings_MouseWheel(object sender, MouseEventArgs e)
		{
			// Wheel events outside the visible overview are ignored.
			if (!pctOverLook.Visible || !pctOverLook.ClientRectangle.Contains(pctOverLook.PointToClient(Control.MousePosition))) return;
			pctOverLook.Focus();

			// One notch reports a Delta of 120; a partial notch rounds to 0 and is ignored.
			int notches = e.Delta / 120;
			if (notches.Equals(0)) return;
			// Ctrl takes priority: a Ctrl+Alt or Ctrl+Shift wheel zooms.
			if (GetAsyncKeyState(VK_CONTROL) < 0)
			{
				ChangeCanvasRate(_canvasRateOverLook + notches * 5);
				return;
			}
			if (GetAsyncKeyState(VK_ALT) < 0) return;

			ScrollBar bar = GetAsyncKeyState(VK_SHIFT) < 0 ? (ScrollBar)hScrollBar1 : vScrollBar1;
			int v = bar.Value - BusinessCommonResource.Setting.MouseWheelScrollValue * notches;
			bar.Value = Math.Max(0, Math.Min(v, 1 + bar.Maximum - bar.LargeChange));
		}

		/// <summary>
		/// 俯瞰図の押下: 空き領域の右ボタンはジェスチャー、Ctrl はスクロール、左ボタンは範囲選択の開始。
		/// アイテム上では上のアイテムから OnMouseDown を渡し、左クリックならドラッグ用の画像を作る。
		/// </summary>
		private void pctOverLook_MouseDown(object sender, MouseEventArgs e)
		{
			PictureBox pctTarget = (PictureBox)sender;
			pctTarget.Focus();
			_dragMovingGraphicsStartPoint = Point.Empty;
			_dragMovingGraphicsList = null;
			toolStripStatusMouseGesture.Text = "";
			toolStripStatusMouseGestureShortcutName.Text = "";
			// An edit box left from an earlier tag or message edit is removed.
			pctTarget.Controls.Clear();

			Point canvasTreePoint = GetPointOnCanvas(pctTarget, e.Location);
			MouseEventArgs e_Adjusted = new MouseEventArgs(e.Button, e.Clicks, canvasTreePoint.X, canvasTreePoint.Y, e.Delta);
			GraphicsBaseList childItems = _currentNodeOverLookView.ChildItems;
			IGraphicsBase itemActionArea = childItems.FindItemInActionArea(canvasTreePoint);
			bool isControlOn = GetAsyncKeyState(VK_CONTROL) < 0;

			if (itemActionArea == null)
			{
				if (e.Button == MouseButtons.Right)
				{
					_readyGesture = true;
					_gesturePoint = e.Location;
					return;
				}
				if (isControlOn)
				{
					_canvasOverlookDragged = true;
					_canvasOverlookDragStartPoint = e.Location;
					pctTarget.Cursor = Cursors.Hand;
					return;
				}
				if (e.Button == MouseButtons.Left)
				{
					// The model point is kept for the hit test at MouseUp, the client point for the rubber band.
					_mouseRangeSelectionMode = true;
					_mouseRangeSelectionStartPoint = canvasTreePoint;
					_mouseRangeSelectionCanvasPoint = e.Location;
					_mouseRangeSelectionBmp = new Bitmap(pctTarget.ClientSize.Width, pctTarget.ClientSize.Height);
					_mouseRangeSelectionRect = new Rectangle();
				}
			}

			bool isMultiple = childItems.SelectedItems().Count > 1;
			if (itemActionArea != null && (isControlOn || (isMultiple && itemActionArea.Selected)))
			{
				if (e.Button != MouseButtons.Left) return;
				if (isControlOn)
				{
					// Ctrl+click toggles the item under the cursor and leaves the others alone.
					itemActionArea.Selected = !itemActionArea.Selected;
					return;
				}
				// A click on a selected item of a multiple selection drags the whole selection.
				childItems.SetSelectedTop(itemActionArea);
				childItems.SelectedItems().StartDragging(canvasTreePoint);
			}
			else
			{
				// Only the topmost item that becomes selected keeps its selection.
				IGraphicsBase topItemPointing = null;
				_isRequiredTransition = false;
				foreach (KeyValuePair<int, GraphicsBaseList> pair in childItems.SortedByHighPriority())
				{
					foreach (IGraphicsBase item in pair.Value)
					{
						if (topItemPointing != null)
						{
							item.Selected = false;
							continue;
						}
						item.OnMouseDown(e_Adjusted);
						// An item's OnMouseDown can rebuild the overview; this press then stops.
						if (_isRequiredTransition) return;
						if (item.Selected) topItemPointing = item;
					}
				}
			}

			if (e.Button != MouseButtons.Left || e.Clicks != 1) return;
			GraphicsBaseList dragMovingGraphics = childItems.SelectedItems().DraggedItems();
			if (dragMovingGraphics.Count.Equals(0)) return;
			if (dragMovingGraphics.Count.Equals(1) && dragMovingGraphics[0].DraggedCompositionPoints) return;

			// The dragged items are drawn once into a bitmap, so MouseMove only has to repaint.
			pctTarget.Refresh();
			TwoDimensionCoefficient ratio = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100, 100), new SizeF(_canvasRateOverLook, _canvasRateOverLook));
			_dragMovingGraphicsStartPoint = canvasTreePoint;
			_dragMovingGraphicsList = dragMovingGraphics;
			_dragMovingGraphicsRect = dragMovingGraphics.RectangleBeDrawnOn;
			if (_dragMovingGraphicsBmp != null) _dragMovingGraphicsBmp.Dispose();
			_dragMovingGraphicsBmp = new Bitmap((int)(_dragMovingGraphicsRect.Width * ratio.X), (int)(_dragMovingGraphicsRect.Height * ratio.Y));
			using (Graphics g = Graphics.FromImage(_dragMovingGraphicsBmp))
			{
				GraphicsUtil.SetQualityMode(g, BusinessCommonResource.Setting);
				g.TranslateTransform(-_dragMovingGraphicsRect.Left, -_dragMovingGraphicsRect.Top, MatrixOrder.Append);
				g.ScaleTransform(_canvasRateOverLook / 100f, _canvasRateOverLook / 100f, MatrixOrder.Append);
				foreach (KeyValuePair<int, GraphicsBaseList> pair in dragMovingGraphics.SortedByLowPriority())
				{
					foreach (IGraphicsBase item in pair.Value)
					{
						item.BeDrawnOn(g);
					}
				}
			}
		}

		/// <summary>
		/// 俯瞰図の描画。範囲選択中とドラッグ中は前回の画像に重ねて描くだけにする。
		/// </summary>
		private void pctOverLook_Paint(object sender, PaintEventArgs e)
		{
			GraphicsUtil.SetQualityMode(e.Graphics, BusinessCommonResource.Setting);
			if (_mouseRangeSelectionMode)
			{
				e.Graphics.DrawImage(_bmpOverlook, 0, 0);
				e.Graphics.DrawImage(_mouseRangeSelectionBmp, 0, 0);
				return;
			}

			TwoDimensionCoefficient twoDimCoeff = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100, 100), new SizeF(_canvasRateOverLook, _canvasRateOverLook));
			if (_dragMovingGraphicsStartPoint != Point.Empty)
			{
				// The dragged image follows the pointer, offset as it was at the press.
				Point mousePt = GetPointOnCanvas(pctOverLook, pctOverLook.PointToClient(Control.MousePosition));
				int px = (int)((mousePt.X - (_dragMovingGraphicsStartPoint.X - _dragMovingGraphicsRect.X)) * twoDimCoeff.X) - hScrollBar1.Value;
				int py = (int)((mousePt.Y - (_dragMovingGraphicsStartPoint.Y - _dragMovingGraphicsRect.Y)) * twoDimCoeff.Y) - vScrollBar1.Value;
				e.Graphics.DrawImage(_bmpOverlook, 0, 0);
				e.Graphics.DrawImage(_dragMovingGraphicsBmp, px, py);
				using (Pen dragFramePen = new Pen(Color.Black))
				{
					dragFramePen.DashStyle = DashStyle.Dot;
					e.Graphics.DrawRectangle(dragFramePen, new Rectangle(new Point(px, py), _dragMovingGraphicsBmp.Size));
				}
				return;
			}

			_bmpOverlook.Dispose();
			_bmpOverlook = new Bitmap(pctOverLook.ClientSize.Width, pctOverLook.ClientSize.Height);
			using (Graphics g = Graphics.FromImage(_bmpOverlook))
			{
				GraphicsUtil.SetQualityMode(g, BusinessCommonResource.Setting);
				// The root rectangle built for each view carries that view's background colour.
				_screenColor = (_currentNodeOverLookView as GraphicsRectangle).InsideFrameColor;
				GraphicsUtil.PaintCanvasBackColorWithLinearGradient(g, g.VisibleClipBounds, BusinessCommonResource.Setting.InsideFrameColor,
					BusinessCommonResource.Setting.InsideFrameColorIsLinearGradient, BusinessCommonResource.Setting.InsideFrameColorLinearGradientMode, _screenColor);

				g.ScaleTransform(_canvasRateOverLook / 100f, _canvasRateOverLook / 100f, MatrixOrder.Append);
				g.TranslateTransform(-hScrollBar1.Value, -vScrollBar1.Value, MatrixOrder.Append);

				// Only items touching the visible area (in canvas units) are drawn, lowest priority first.
				Rectangle visibleRect = new Rectangle((int)(hScrollBar1.Value / twoDimCoeff.X), (int)(vScrollBar1.Value / twoDimCoeff.Y),
					(int)(pctOverLook.ClientSize.Width / twoDimCoeff.X), (int)(pctOverLook.ClientSize.Height / twoDimCoeff.Y));
				GraphicsBaseList drawnGraphicsList = new GraphicsBaseList();
				foreach (KeyValuePair<int, GraphicsBaseList> pair in _currentNodeOverLookView.ChildItems.SortedByLowPriority())
				{
					foreach (IGraphicsBase item in pair.Value)
					{
						if (!GraphicsUtil.IsTouchedRectangle(item.BoundsBeDrawnOn, visibleRect)) continue;
						item.BeDrawnOn(g);
						drawnGraphicsList.Add(item);
					}
				}

				// A frame around the selection is drawn only when two or more items are selected.
				GraphicsBaseList selectedItems = _currentNodeOverLookView.ChildItems.SelectedItems();
				if (selectedItems.Count > 1)
				{
					using (Pen p = new Pen(Color.Black))
					{
						p.DashStyle = DashStyle.Dot;
						g.DrawRectangle(p, selectedItems.RectangleBeDrawnOn);
					}
				}
				// The loupe magnifies what has just been drawn.
				_loupeGraphicsNode.ChildItems = drawnGraphicsList;
			}
			e.Graphics.DrawImage(_bmpOverlook, 0, 0);
		}

		#endregion

		#region メッセージ表示

		/// <summary>
		/// メッセージ欄に "時刻 メッセージ" を描く。size はポイント、drawShadow が true なら 1 ピクセルずらした影を先に描く。
		/// </summary>
		private void PrintMessage(string message, string time, string fontName, int size, Color textColor, bool underLine, bool delLine, bool bold, bool italic,
			Color shadowColor, PictureBox target, Graphics g, bool drawShadow)
		{
			if (string.IsNullOrEmpty(message)) return;

			string text = time + "  " + message;
			using (Font font = GraphicsUtil.MakeFont(fontName, size, bold, italic, delLine, underLine))
			using (Brush textBrush = new SolidBrush(textColor))
			using (Brush shadowBrush = new SolidBrush(shadowColor))
			{
				float y = (target.ClientSize.Height - font.GetHeight(g)) / 2;
				if (drawShadow)
				{
					g.DrawString(text, font, shadowBrush, 3, y + 1);
				}
				g.DrawString(text, font, textBrush, 2, y);
			}
		}

		#endregion
	}
}
