/*
 * Implements the view's menu and command entry points: printing and print preview of the visible
 * canvas area, clipboard-style copy, paste, move and delete, selection and locking, navigation
 * between parent, child, bookmarked and history nodes, and the list windows. Many commands refuse
 * to run unless ViewStyle is Normal, and ControlContextMenu disables the matching context-menu
 * items under the same conditions before the menu is shown. Several Do methods reuse the menu
 * click handlers by calling them with null sender and arguments, so those handlers act as the
 * single body for both the menu and the interface command.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace SoulLinkMap
{
	public partial class GraphicsNormalView : BusinessFormBase, ISoulLinkMapView
	{
		public void DoPrint()
		{
			// Converts the visible part of the scrolled picture box from screen pixels into canvas
			// units by dividing scroll positions and client size by this ratio; if the ratio came
			// out as 2 on both axes, an hScrollBar1 value of 400 and a client width of 800 would
			// give a rectangle starting at x=200 and 200 units wide is wrong, it is 400 wide.
			var ratio = GraphicsUtil.GetTwoDimensionCoefficient(new Size(100, 100), new Size(_canvasRate, _canvasRate));
			RectangleF printableSize = new RectangleF();
			printableSize.Location = new PointF((float)(hScrollBar1.Value / ratio.X),
												(float)(vScrollBar1.Value / ratio.Y));
			// Width and height are truncated to whole units by the int cast, while the location
			// keeps its fraction.
			printableSize.Width = (int)(pctScreen.ClientSize.Width / ratio.X);
			printableSize.Height = (int)(pctScreen.ClientSize.Height / ratio.Y);

			BusinessPrintDocument doc =
				new BusinessPrintDocument(_currentNode,
										BusinessPrintDocument.PrintMethodType.PrintVisibleArea,
										printableSize,
										false,
										true,
										new PointF(),
										_canvasRate,
										BusinessCommonResource.Setting.InsideFrameColor,
										BusinessCommonResource.Setting.InsideFrameColorIsLinearGradient,
										BusinessCommonResource.Setting.InsideFrameColorLinearGradientMode,
										false,
										true,
										false);
			// The shared PageSettings object is assigned directly, whereas the preview below works
			// on a clone.
			doc.DefaultPageSettings = BusinessCommonResource.PageSettings;

			System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog();
			using (dialog)
			{
				dialog.Document = doc;
				dialog.ShowNetwork = true;

				// Printing happens only when the user confirms the dialog; cancelling discards the
				// document.
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					doc.Print();
				}
			}
		}

		public void DoPrintPreview()
		{
			var ratio = GraphicsUtil.GetTwoDimensionCoefficient(new Size(100, 100), new Size(_canvasRate, _canvasRate));
			RectangleF printableSize = new RectangleF();
			printableSize.Location = new PointF((float)(hScrollBar1.Value / ratio.X),
												(float)(vScrollBar1.Value / ratio.Y));
			printableSize.Width = (int)(pctScreen.ClientSize.Width / ratio.X);
			printableSize.Height = (int)(pctScreen.ClientSize.Height / ratio.Y);

			// The preview gets a cloned PageSettings so page changes made inside it reach the
			// shared settings only when the preview closes with OK.
			GraphicsPrintPreview page = new GraphicsPrintPreview((PageSettings)BusinessCommonResource.PageSettings.Clone(), _currentNode, printableSize, _canvasRate, BusinessCommonResource.Setting.InsideFrameColor, BusinessCommonResource.Setting.InsideFrameColorIsLinearGradient, BusinessCommonResource.Setting.InsideFrameColorLinearGradientMode);

			using (page)
			{
				page.ShowDialog(this);

				if (page.DialogResult == DialogResult.OK)
				{
					BusinessCommonResource.PageSettings = page.PageSettings;
				}
			}
		}

		#region メニュー操作
		public void DoCopy()
		{
			this.toolStripMenuItemCopy_Click(null, null);
		}

		public void DoCopyAdd()
		{
			this.toolStripMenuItemCopyAdd_Click(null, null);
		}

		public void DoClonePaste()
		{
			// Pasting, moving and deleting only apply in the Normal view, matching the items
			// ControlContextMenu disables elsewhere.
			if (ViewStyle != ViewStyleType.Normal) return;

			// Clone-paste receives the inner GraphicsList, whereas DoMoveHere below passes the
			// whole CopyGraphicsList.
			DoGraphicsPasteHere(BusinessCommonResource.CopyGraphicsList.GraphicsList);
		}

		public void DoMoveHere()
		{
			if (ViewStyle != ViewStyleType.Normal) return;

			DoGraphicsMoveHere(BusinessCommonResource.CopyGraphicsList);
		}

		public void DoDelete()
		{
			if (ViewStyle != ViewStyleType.Normal) return;

			this.toolStripMenuItemDelete_Click(null, null);
		}

		public void DoSelectAll()
		{
			// With no children a warning is shown instead; otherwise the message reports how many
			// items ended up selected.
			if (_currentNode.ChildItems.Count.Equals(0))
			{
				SetMessage("選択可能な図形がありません", MessageType.Warning);
			}
			else
			{
				GraphicsBaseList.SetSelected(_currentNode, true, false);
				SetMessage("選択しました(" + _currentNode.ChildItems.SelectedItems().Count + ")", MessageType.Normal);
			}
		}

		public void DoLock()
		{
			// Only direct children of the current node are touched, and each takes the shared
			// IsLocked flag rather than a toggle of its own state.
			_currentNode.ChildItems.ForEach(target => target.Locked = BusinessCommonResource.IsLocked);
		}

		public void DoReturnRoot()
		{
			this.toolStripMenuItemReturnRoot_Click(null, null);
		}

		public void DoGoParentNode()
		{
			// 親のはてなフォルダの置き換え目標はマインドマップビューに限定する。オーバールックから置き換え目標を指定しているものを復帰した場合に多大な無駄が発生する。

			if (ViewStyle != ViewStyleType.Normal) return;

			GoParentNode();
		}

		public void DoGoChildNode()
		{
			// In Normal view the current node's child is entered; in the two overlook views
			// exactly one selected overlook item is required and the view switches back to Normal
			// on the shape it stands for. A view style with no case here does nothing and shows no
			// message.
			switch (ViewStyle)
			{
				case ViewStyleType.Normal:
					this.GoChildNode();
					// The message is built after the move, so the ID shown is that of the node
					// just entered.
					SetMessage("子ノード (" + (_currentNode as IGraphicsBase).ID + ") へ移動", MessageType.Normal);
					break;
				case ViewStyleType.OverlookBody:
					{
						GraphicsBaseList itemList = _currentNode.ChildItems.SelectedItems();
						if (itemList.Count == 1)
						{
							BusinessOverlookBody item = itemList[0] as BusinessOverlookBody;
							if (item != null && item.AllocatedGraphics != null)
							{
								ChangeToNormalView(item.AllocatedGraphics as IIncludeChildGraphics, true, true);
								SetMessage("子ノード ( " + (this._currentNode as IGraphicsBase).ID + ") へ移動", MessageType.Normal);
							}
							else
							{
								SetMessage("対象に移動できません", MessageType.Warning);
							}
						}
						else
						{
							SetMessage("対象をひとつ選択して下さい", MessageType.Warning);
						}
					}
					break;
				case ViewStyleType.OverlookSoul:
					{
						GraphicsBaseList itemList = _currentNode.ChildItems.SelectedItems();
						if (itemList.Count == 1)
						{
							BusinessOverlookSoul item = itemList[0] as BusinessOverlookSoul;
							if (item != null)
							{
								ChangeToNormalView(item.Soul.FirstBody as IIncludeChildGraphics, true, true);
								SetMessage("子ノード (" + (_currentNode as IGraphicsBase).ID + ") へ移動", MessageType.Normal);
							}
							else
							{
								SetMessage("対象に移動できません", MessageType.Warning);
							}
						}
						else
						{
							SetMessage("対象をひとつ選択して下さい", MessageType.Warning);
						}
					}
					break;
			}
		}

		public void DoBeforeBookmark()
		{
			// false steps to the previous marked item, true to the next.
			JumpAnotherMarkedItem(false);
		}

		public void DoNextBookmark()
		{
			JumpAnotherMarkedItem(true);
		}

		public void DoHistoryBack()
		{
			this.GoBackHistory();
		}

		public void DoHistoryGo()
		{
			this.ForwardHistory();
		}

		public void DoRefreshOverlookItemPosition()
		{
			// Overlook positions exist only outside the Normal view, so the command is ignored
			// there.
			if (ViewStyle == ViewStyleType.Normal) return;

			this.toolStripMenuItemOverlookItemPositionRefresh_Click(null, null);
		}

		public void DoKeywordList()
		{
			this.toolStripMenuItemKeywordList_Click(null, null);
		}

		public void DoTagList()
		{
			this.toolStripMenuItemTagList_Click(null, null);
		}

		public void DoCheckLinkToList()
		{
			this.toolStripMenuItemCheckLinkToList_Click(null, null);
		}

		public void DoNodeHistory()
		{
			// Only one history window is kept open; the field is cleared in the FormClosed handler
			// so a later call can open a fresh one.
			if (_nodeHistoryForm != null) return;

			_nodeHistoryForm = new GraphicsNodeHistory(this.Text + " (履歴)");
			_nodeHistoryForm.FormClosed += new FormClosedEventHandler(_nodeHistoryForm_FormClosed);
			// Bound before it is shown: Mono's grid leaves its columns unbound when the list arrives after Show.
			SyncNodeHistoryForm();
			_nodeHistoryForm.Show(this);
		}

		private void _nodeHistoryForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			_nodeHistoryForm = null;
		}
		#endregion

		/// <summary>
		/// Called on right mouse-up before a context menu is shown, so every enabled state reflects
		/// the current view style, history position, copy list and selection at that moment.
		/// </summary>
		private void ControlContextMenu()
		{
			this.toolStripMenuItemGoBackHistory.Enabled = _nodeHistoryList.CanMoveToBeforeNode();
			this.toolStripMenuItemForwardHistory.Enabled = _nodeHistoryList.CanMoveToNextNode();

			this.toolStripMenuItemOverlookViewBody.Enabled = (this.ViewStyle != ViewStyleType.OverlookBody);
			this.toolStripMenuItemOverlookViewSoul.Enabled = (this.ViewStyle != ViewStyleType.OverlookSoul);
			this.toolStripMenuItemReturn.Enabled = (this.ViewStyle != ViewStyleType.Normal);
			this.toolStripMenuItemOverlookViewSettings.Enabled = (this.ViewStyle != ViewStyleType.Normal);
			this.toolStripMenuItemOverlookItemPositionRefresh.Enabled = (this.ViewStyle != ViewStyleType.Normal);
			this.toolStripMenuItemCurrentNodeProperty.Enabled = (this.ViewStyle == ViewStyleType.Normal);
			this.toolStripMenuItemAutoLiningUp.Enabled = (this.ViewStyle == ViewStyleType.Normal) && (this._currentNode.ChildItems.Count > 0);

			if (this.ViewStyle == ViewStyleType.Normal)
			{
				// Paste and move-here need a non-empty copy list and the Normal view.
				this.toolStripMenuItemClonePaste.Enabled = !BusinessCommonResource.CopyGraphicsList.Count.Equals(0);
				this.toolStripMenuItemMoveHere.Enabled = !BusinessCommonResource.CopyGraphicsList.Count.Equals(0);
			}
			else
			{
				this.toolStripMenuItemClonePaste.Enabled = false;
				this.toolStripMenuItemMoveHere.Enabled = false;
			}
			this.toolStripMenuItemImportOrExport.Enabled = (this.ViewStyle == ViewStyleType.Normal);

			GraphicsBaseList list = _currentNode.ChildItems.SelectedItems();
			if (this.ViewStyle == ViewStyleType.Normal)
			{
				this.toolStripMenuItemDelete.Enabled = true;
				this.toolStripMenuItemDrawLine.Enabled = true;
			}
			else
			{
				this.toolStripMenuItemDelete.Enabled = false;
				this.toolStripMenuItemDrawLine.Enabled = false;
			}

			// Linking items as soul mates needs at least two selected items, in any view style.
			this.toolStripMenuItemSoulMateEachOther.Enabled = (list.Count > 1);
			this.toolStripMenuItemDrawChildItems.Enabled = (this.ViewStyle == ViewStyleType.Normal);
		}

		private void toolStripMenuItemGoBackHistory_Click(object sender, EventArgs e)
		{
			this.GoBackHistory();
		}

		private void toolStripMenuItemForwardHistory_Click(object sender, EventArgs e)
		{
			this.ForwardHistory();
		}
	}
}
