/*
 * Ties one canvas view to the shapes it shows, to the other windows, and to the status bar.
 * Setting ViewStyle drops the overlook roots of every style not chosen and switches the small-menu
 * items and buttons to match. Load builds the gesture recogniser, the overlook pools, the loupe
 * node and the per-view settings, and only then sets the style. Shape events are wired through
 * HookIGraphicsEvents; their handlers act on _currentNode and the shared RootNode, repaint
 * pctScreen and report results through SetMessage. Screen and canvas positions are converted using
 * _canvasRate together with the two scroll bars.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoulLinkMap
{
	public partial class GraphicsNormalView : BusinessFormBase, ISoulLinkMapView
	{
		#region 公開イベント

		/// <summary>
		/// スタイルのコピー／貼り付けモード中に右ボタンを離した時に発生する
		/// </summary>
		public event EventHandler PressedContextMenu;

		#endregion

		#region 表示スタイル

		/// <summary>
		/// 表示スタイル。切り替えると他のスタイルの俯瞰ルートを破棄し、小窓メニューとボタンを切り替える
		/// </summary>
		public ViewStyleType ViewStyle
		{
			get { return _viewStyle; }
			// The roots of whichever style is not chosen are cleared. Switching to OverlookBody,
			// for example, nulls both soul roots and keeps the body roots, so returning to a style
			// that was left rebuilds it from scratch.
			private set
			{
				_viewStyle = value;
				bool body = value == ViewStyleType.OverlookBody;
				bool soul = value == ViewStyleType.OverlookSoul;
				if (!body)
				{
					_ovBodyRootNode = null;
					_ovBodyRealRootNode = null;
				}
				if (!soul)
				{
					_ovSoulRootNode = null;
					_ovSoulRealRootNode = null;
				}
				// This is cleared on every switch, so graphics_OnDragAndMoved records nothing
				// until the list is built again.
				dividedAreaList = null;

				toolStripSmallMenuItemOverlookBodyExtendParent.Enabled = body;
				toolStripSmallMenuItemOverlookBodyExtendChild.Enabled = body;
				toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection.Enabled = body;
				toolStripSmallMenuItemOverlookSoulExtendChild.Enabled = soul;
				toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection.Enabled = soul;
				chkTreeViewMode.Visible = body || soul;
				chkSimpleDisplayView.Visible = body || soul;
				// 簡易表示のチェックはスタイル毎の値に合わせる（切り替え中に再配置が走らないようハンドラを外す）
				chkSimpleDisplayView.CheckedChanged -= new EventHandler(chkSimpleDisplayView_CheckedChanged);
				// In Normal, body is false, so the soul flag is used; the box is hidden in that
				// style anyway.
				chkSimpleDisplayView.Checked = body ? _isSimpleDisplayViewBody : _isSimpleDisplayViewSoul;
				chkSimpleDisplayView.CheckedChanged += new EventHandler(chkSimpleDisplayView_CheckedChanged);
				RefreshChkTreeViewText();
				btnChangeView.Text = body ? "Body" : soul ? "Soul" : "Normal";
				// The small-menu image shows as unavailable in Normal, since every overlook menu
				// item is disabled there.
				lblMenu.Image = (body || soul) ? SoulLinkMap.Properties.Resources.menuSmall : SoulLinkMap.Properties.Resources.menuSmallUnAvailable;
			}
		}

		/// <summary>
		/// 俯瞰Viewの表示設定。簡易表示中は共通設定の簡易表示用、それ以外はこのビューの設定から取得する
		/// </summary>
		private ViewSettings GetViewSettings(ViewStyleType viewStyle)
		{
			// Any style other than OverlookSoul maps to OverlookBody, Normal included, so a Normal
			// caller gets the body settings.
			ViewType viewType = viewStyle == ViewStyleType.OverlookSoul ? ViewType.OverlookSoul : ViewType.OverlookBody;
			bool simple = viewType == ViewType.OverlookBody ? _isSimpleDisplayViewBody : _isSimpleDisplayViewSoul;
			// The same ViewType is looked up in one of two lists. The simple-display list is
			// shared through the common settings, while _viewSettingsList belongs to this view.
			return (simple ? BusinessCommonResource.Setting.SimpleDisplayViewSettingsList : _viewSettingsList).Find(viewType);
		}

		#endregion

		#region フォームイベント

		/// <summary>
		/// 読み込み時：マウスジェスチャー、俯瞰View用のプール、虫眼鏡用ノードを用意する
		/// </summary>
		private void GraphicsNormalView_Load(object sender, EventArgs e)
		{
			// The gesture recogniser is created fresh on each Load, and its tuning is set before
			// any mouse input can reach it.
			_gesture = new MILELOR.Util.Mouse.MouseGesture();
			// Same tuning as the SoulLink dialog: a sample every 5 units, no diagonals, strictness
			// 3 and no repeated directions.
			_gesture.Interval = 5;
			_gesture.Slant = false;
			_gesture.Strict = 3;
			_gesture.Duplicate = false;

			// Each pool is created with the overlook events hooked, and its index starts at 0 so
			// that the first item is used first.
			_poolOvBodyList = new BusinessOverlookBodyList().CreatePoolList(0, HookOverlookBodyEvents);
			_poolIdxOvBodyList = 0;
			_poolOvSoulList = new BusinessOverlookSoulList().CreatePoolList(0, HookOverlookSoulEvents);
			_poolIdxOvSoulList = 0;

			// The loupe node starts as a zero-size rectangle at the origin and is tagged with a
			// fixed ID. LoupeViewRefresh hands this same instance to the loupe on every call.
			_loupeGraphicsNode = new GraphicsRectangle(new Point(0, 0), 0, 0);
			(_loupeGraphicsNode as IGraphicsBase).ID = "loupe";

			// Initialize keeps this list when it is given none.
			_viewSettingsList = new ViewSettingsList();
			// There is one entry per overlook type, so GetViewSettings' Find can succeed for both
			// OverlookBody and OverlookSoul.
			_viewSettingsList.Add(new ViewSettings(ViewType.OverlookBody));
			_viewSettingsList.Add(new ViewSettings(ViewType.OverlookSoul));

			// This assignment must come after the pools and settings exist, because the setter
			// clears roots and reads the per-style simple-display flags.
			ViewStyle = ViewStyleType.Normal;

			// 右ボタンでスタイルのコピー／貼り付けモードを終える
			PressedContextMenu += delegate
			{
				// The event is raised only when someone has subscribed, so right-clicking with no
				// listener does nothing here.
				if (OnDoneControlGraphicsStyle != null) OnDoneControlGraphicsStyle(this, EventArgs.Empty);
			};
		}

		#endregion

		#region メッセージ

		/// <summary>
		/// Every overload ends here. The text, type and time are stored and then painted by
		/// pctMessage_Paint.
		/// </summary>
		private void SetMessage(string message, MessageType messageType)
		{
			_message = message;
			_messageType = messageType;
			// The time is taken when the message is set, and Refresh paints it at once.
			_messageTime = DateTime.Now.ToString("HH:mm:ss");
			// Refresh paints synchronously. Invalidate would only queue a repaint, so the message
			// could show late during long work.
			pctMessage.Refresh();
		}

		private void SetMessage(string message)
		{
			SetMessage(message, MessageType.Normal);
		}

		/// <summary>
		/// メッセージを消去する
		/// </summary>
		private void SetMessage()
		{
			// An empty message clears the box, because PrintMessage returns before drawing
			// anything when the text is empty.
			SetMessage("", MessageType.Normal);
		}

		private void pctMessage_Paint(object sender, PaintEventArgs e)
		{
			// Warning is drawn like Normal; only Error is red.
			Color textColor = _messageType == MessageType.Error ? Color.Red : Color.Black;
			PrintMessage(_message, _messageTime, "ＭＳ ゴシック", 9, textColor, false, false, false, false, Color.White, pctMessage, e.Graphics, true);
		}

		/// <summary>
		/// メッセージを時刻付きで描画する。withShadow の時は影色で1ドットずらして下に描く
		/// </summary>
		private void PrintMessage(string message, string time, string fontName, int size, Color textColor, bool underLine, bool delLine, bool boldLine, bool italicLine, Color shadowColor, PictureBox pictureBox, Graphics g, bool withShadow)
		{
			if (string.IsNullOrEmpty(message)) return;
			// Each flag adds one style bit. When all four are false the result is 0, which is
			// FontStyle.Regular.
			FontStyle style = (underLine ? FontStyle.Underline : 0) | (delLine ? FontStyle.Strikeout : 0) | (boldLine ? FontStyle.Bold : 0) | (italicLine ? FontStyle.Italic : 0);
			using (Font font = new Font(fontName, size, style))
			{
				string text = time + "  " + message;
				// The line is centred vertically. For example, a client height of 20 and a font
				// height of 12 give top = 4.
				float top = (pictureBox.ClientSize.Height - font.GetHeight(g)) / 2;
				if (withShadow)
				{
					// The shadow is drawn first, one pixel right and one down (x 3, top + 1), so
					// the text at (2, top) covers it.
					using (Brush shadow = new SolidBrush(shadowColor)) g.DrawString(text, font, shadow, 3, top + 1);
				}
				using (Brush brush = new SolidBrush(textColor)) g.DrawString(text, font, brush, 2, top);
			}
		}

		/// <summary>
		/// カレントノードのロケーション パスを表示する
		/// </summary>
		private void pctLocation_Paint(object sender, PaintEventArgs e)
		{
			// PathEllipsis shortens a long location from the middle, so both the start and the end
			// of the path stay visible.
			TextRenderer.DrawText(e.Graphics, _location, Font, pctLocation.ClientRectangle, Color.Black, TextFormatFlags.VerticalCenter | TextFormatFlags.PathEllipsis);
		}

		#endregion

		#region 全体図・虫眼鏡・履歴・書式への通知

		/// <summary>
		/// 全体図へ表示中の範囲（キャンバス座標）を通知する
		/// </summary>
		public void FullViewRefresh()
		{
			// Nothing is sent when no full view listens or no node is shown yet.
			if (OnDoChangeFullCanvas == null || _currentNode == null) return;
			// The same coefficient multiplies canvas coordinates in graphics_OnEditIdTagMessage.
			// Dividing by it here turns the scroll position and the client size back into canvas
			// units.
			TwoDimensionCoefficient ratio = GraphicsUtil.GetTwoDimensionCoefficient(new Size(100, 100), new Size(_canvasRate, _canvasRate));
			RectangleF screen = new RectangleF((float)(hScrollBar1.Value / ratio.X), (float)(vScrollBar1.Value / ratio.Y),
				(float)(pctScreen.ClientSize.Width / ratio.X), (float)(pctScreen.ClientSize.Height / ratio.Y));
			// A paint caused by scrolling only moves the rectangle on the overview.
			OnDoChangeFullCanvas(this, new DoChangeFullViewEventArgs(_currentNode, _screenColor, screen,
				BusinessCommonResource.Setting.DrawFullScreenWhenDragging, _nowInScrollAction));
		}

		/// <summary>
		/// 虫眼鏡へ描画済みアイテムとマウス位置を通知する
		/// </summary>
		private void LoupeViewRefresh()
		{
			if (OnDoChangeLoupe == null) return;
			// The mouse position is passed through GetPointOnCanvas, so the loupe receives canvas
			// coordinates rather than screen coordinates.
			OnDoChangeLoupe(this, new DoChangeLoupeViewEventArgs(_loupeGraphicsNode, GetPointOnCanvas(pctScreen, false), _screenColor));
		}

		/// <summary>
		/// 履歴ビューを開いていれば、履歴リストと現在位置を反映する
		/// </summary>
		private void SyncNodeHistoryForm()
		{
			// When the history view is not open, the call does nothing.
			if (_nodeHistoryForm == null) return;
			// RowEnter is detached while rebinding so the rebinding does not move this view.
			_nodeHistoryForm.NodeHistorydataGridView.RowEnter -= new DataGridViewCellEventHandler(nodeHistorydataGridView_RowEnter);
			_nodeHistoryForm.NodeHistoryList = _nodeHistoryList;
			// The list is rebound before Position is set, so that CurrentPos indexes the refreshed
			// rows.
			_nodeHistoryForm.NodeHistoryListBindingSource.CurrencyManager.Refresh();
			_nodeHistoryForm.NodeHistoryListBindingSource.Position = _nodeHistoryList.CurrentPos;
			_nodeHistoryForm.NodeHistorydataGridView.RowEnter += new DataGridViewCellEventHandler(nodeHistorydataGridView_RowEnter);
		}

		private void OpenEditStyleForm(GraphicsBaseList list)
		{
			// Opening the style view is left to the shared controller, so every canvas uses the
			// same style editor.
			BusinessController.Controller.OpenEditStyleView(list);
		}

		#endregion

		#region 図形のイベント

		/// <summary>
		/// 図形のイベントをフックする（二重に登録しないよう一旦すべて外す）
		/// </summary>
		private void HookIGraphicsEvents(IGraphicsBase graphics, bool addHandler)
		{
			// Every handler is removed first, because removing a handler that was never added has
			// no effect in C#. Calling this twice with true therefore leaves one subscription per
			// event, and calling it with false only unhooks. OnEditId, OnEditTag and OnEditMessage
			// share one handler.
			graphics.OnRefresh -= graphics_OnRefresh;
			graphics.OnChangeMouseCursor -= graphics_OnChangeMouseCursor;
			graphics.OnClicked -= graphics_OnClicked;
			graphics.OnDoubleClicked -= graphics_OnDoubleClicked;
			graphics.OnSelectedChanged -= graphics_OnSelectedChanged;
			graphics.OnSelected -= graphics_OnSelected;
			graphics.OnDoChangePriority -= graphics_OnDoChangePriority;
			graphics.OnCopy -= graphics_OnCopy;
			graphics.OnCopyAdd -= graphics_OnCopyAdd;
			graphics.OnMove -= graphics_OnMove;
			graphics.OnDragAndMoved -= graphics_OnDragAndMoved;
			graphics.OnEditId -= graphics_OnEditIdTagMessage;
			graphics.OnEditIdModified -= graphics_OnEditIdModified;
			graphics.OnEditTag -= graphics_OnEditIdTagMessage;
			graphics.OnEditMessage -= graphics_OnEditIdTagMessage;
			graphics.OnEditAttribute -= graphics_OnEditAttribute;
			graphics.OnEditProperty -= graphics_OnEditProperty;
			graphics.OnDoDelete -= graphics_OnDoDelete;
			graphics.OnDoTwinSoul -= graphics_OnDoTwinSoul;
			graphics.OnDoAddSoulMate -= graphics_OnDoAddSoulMate;
			graphics.OnDoEditSoulMate -= graphics_OnDoEditSoulMate;
			graphics.OnDoLinkSoulMate -= graphics_OnDoLinkSoulMate;
			graphics.OnBodyList -= graphics_OnBodyList;
			graphics.OnDiveInNewWindow -= graphics_OnDiveInNewWindow;
			graphics.OnBodyListOpenInNewWindow -= graphics_OnBodyListOpenInNewWindow;
			graphics.OnImport -= graphics_OnImport;
			graphics.OnExport -= graphics_OnExport;
			if (!addHandler) return;
			graphics.OnRefresh += graphics_OnRefresh;
			graphics.OnChangeMouseCursor += graphics_OnChangeMouseCursor;
			graphics.OnClicked += graphics_OnClicked;
			graphics.OnDoubleClicked += graphics_OnDoubleClicked;
			graphics.OnSelectedChanged += graphics_OnSelectedChanged;
			graphics.OnSelected += graphics_OnSelected;
			graphics.OnDoChangePriority += graphics_OnDoChangePriority;
			graphics.OnCopy += graphics_OnCopy;
			graphics.OnCopyAdd += graphics_OnCopyAdd;
			graphics.OnMove += graphics_OnMove;
			graphics.OnDragAndMoved += graphics_OnDragAndMoved;
			graphics.OnEditId += graphics_OnEditIdTagMessage;
			graphics.OnEditIdModified += graphics_OnEditIdModified;
			graphics.OnEditTag += graphics_OnEditIdTagMessage;
			graphics.OnEditMessage += graphics_OnEditIdTagMessage;
			graphics.OnEditAttribute += graphics_OnEditAttribute;
			graphics.OnEditProperty += graphics_OnEditProperty;
			graphics.OnDoDelete += graphics_OnDoDelete;
			graphics.OnDoTwinSoul += graphics_OnDoTwinSoul;
			graphics.OnDoAddSoulMate += graphics_OnDoAddSoulMate;
			graphics.OnDoEditSoulMate += graphics_OnDoEditSoulMate;
			graphics.OnDoLinkSoulMate += graphics_OnDoLinkSoulMate;
			graphics.OnBodyList += graphics_OnBodyList;
			graphics.OnDiveInNewWindow += graphics_OnDiveInNewWindow;
			graphics.OnBodyListOpenInNewWindow += graphics_OnBodyListOpenInNewWindow;
			graphics.OnImport += graphics_OnImport;
			graphics.OnExport += graphics_OnExport;
		}

		private void HookIGraphicsEvents(IGraphicsBase graphics)
		{
			HookIGraphicsEvents(graphics, true);
		}

		/// <summary>
		/// The list overload applies the same add or remove step to each item, which is how a whole
		/// node's children are hooked or released together.
		/// </summary>
		private void HookIGraphicsEvents(GraphicsBaseList list, bool addHandler)
		{
			foreach (IGraphicsBase graphics in list)
			{
				HookIGraphicsEvents(graphics, addHandler);
			}
		}

		private void graphics_OnRefresh(object sender, EventArgs e)
		{
			pctScreen.Invalidate();
		}

		private void graphics_OnChangeMouseCursor(IGraphicsBase sender, Cursor cursor)
		{
			pctScreen.Cursor = cursor;
		}

		private void graphics_OnClicked(IGraphicsBase sender, MouseEventArgs e)
		{
		}

		private void graphics_OnSelectedChanged(IGraphicsBase sender, SelectedChangedEventArgs e)
		{
			// Selection changes update the status count before the canvas is repainted.
			ShowStatusSelectedCount();
			pctScreen.Invalidate();
		}

		private void graphics_OnMove(IGraphicsBase sender, EventArgs e)
		{
		}

		private void graphics_OnDragAndMoved(IGraphicsBase sender, DragAndMovedEventArgs e)
		{
			// Moved shapes are recorded only while a divided-area list exists. The ViewStyle
			// setter nulls it on every switch.
			if (dividedAreaList != null)
			{
				dividedAreaList.Add(sender);
			}
			pctScreen.Invalidate();
		}

		/// <summary>
		/// ダブルクリック：Enter と同じく図形の子ノードへ移動する
		/// </summary>
		private void graphics_OnDoubleClicked(IGraphicsBase sender, MouseEventArgs e)
		{
			GoChildNode(sender);
		}

		/// <summary>
		/// 選択された図形を選択の先頭にし、開いている付帯フォームを同期する
		/// </summary>
		private void graphics_OnSelected(IGraphicsBase sender, EventArgs e)
		{
			// During a range selection, each shape selected by the rectangle would otherwise
			// become the selection head in turn and resync the open forms.
			if (_mouseRangeSelectionMode) return;
			// The clicked shape becomes the first selected item. The forms below are resynced only
			// if they are already open.
			_currentNode.ChildItems.SetSelectedTop(sender);
			if (GraphicsEditStyleView.View != null) GraphicsEditStyleView.View.GraphicsList = new GraphicsBaseList(sender);
			if (GraphicsEditSoulMateView.View != null) GraphicsEditSoulMateView.View.Soul = sender.Soul;
			if (GraphicsEditMessageView.View != null) GraphicsEditMessageView.View.Body = sender;
		}

		/// <summary>
		/// 順序の変更：カレントノードの兄弟の中で最前面・最背面・一つ前・一つ後ろの図形の優先度を取り、
		/// 間にある図形の優先度を詰め直す
		/// </summary>
		private void graphics_OnDoChangePriority(IGraphicsBase sender, DoChangePriorityEventArgs e)
		{
			// The current node's children are split by priority. Items with equal priority, the
			// sender included, fall into neither list.
			GraphicsBaseList above = new GraphicsBaseList();
			GraphicsBaseList below = new GraphicsBaseList();
			foreach (IGraphicsBase item in _currentNode.ChildItems)
			{
				if (item.Priority > sender.Priority) above.Add(item);
				else if (item.Priority < sender.Priority) below.Add(item);
			}
			IGraphicsBase target = null;
			// Example with priorities 1, 3, 5 and 7, where the sender is 3: TOP takes 7, BOTTOM
			// takes 1, UP takes 5 (the lowest above) and DOWN takes 1 (the highest below).
			switch (e.ChangingType)
			{
				case PriorityChanging.TOP_PRIORITY: target = above.TopPriority(); break;
				case PriorityChanging.BOTTOM_PRIORITY: target = below.BottomPriority(); break;
				case PriorityChanging.UP_PRIORITY: target = above.BottomPriority(); break;
				case PriorityChanging.DOWN_PRIORITY: target = below.TopPriority(); break;
			}
			// Already at that end: nothing to change.
			if (target == null) return;
			sender.Priority = target.Priority;
			// After the assignment, the sender and the target share one priority.
			// DoControlPriority is handed the root and the sender to reorder the items around that
			// tie.
			GraphicsBaseList.DoControlPriority(BusinessCommonResource.RootNode, sender);
			pctScreen.Invalidate();
		}

		private void graphics_OnCopy(IGraphicsBase sender, EventArgs e)
		{
			// ReplaceAll starts a new copy list, while CopyAdd below appends to the existing one.
			CopyShape(sender, BusinessCommonResource.ListAddMethod.ReplaceAll);
		}

		private void graphics_OnCopyAdd(IGraphicsBase sender, EventArgs e)
		{
			CopyShape(sender, BusinessCommonResource.ListAddMethod.Add);
		}

		/// <summary>
		/// 図形をコピーリストに置く（親はカレントノード）。メッセージは DoCopySelectedItems と同じ
		/// </summary>
		private void CopyShape(IGraphicsBase sender, BusinessCommonResource.ListAddMethod copyMethod)
		{
			CopyGraphicsList copies = new CopyGraphicsList();
			copies.Add(new CopyGraphics(sender, _currentNode));
			BusinessCommonResource.CopyGraphics(copies, copyMethod);
			// The Add message reports this batch's size, which is always 1 here. The replace
			// message reports the size of the whole shared copy list.
			SetMessage(copyMethod == BusinessCommonResource.ListAddMethod.Add
				? "コピーリストに追加しました(" + copies.Count + ")"
				: "コピーしました(" + BusinessCommonResource.CopyGraphicsList.Count + ")");
		}

		/// <summary>
		/// 図形のメニューからの削除：切取・削除と同じく確認してカレントノードから削除する
		/// </summary>
		private void graphics_OnDoDelete(IGraphicsBase sender, EventArgs e)
		{
			// The single shape is wrapped in a list so that it goes through the same confirmed
			// delete as cut and delete.
			DeleteGraphicsWithConfirm(2, new GraphicsBaseList(sender));
		}

		/// <summary>
		/// SoulMateのリンク：リンク先Soulの最初のBodyの親ノードへ移動し、そのBodyを選択して中央に表示する
		/// </summary>
		private void graphics_OnDoLinkSoulMate(IGraphicsBase sender, DoLinkSoulEventArgs e)
		{
			// Only the first body of the linked soul is followed. When FindParent finds no parent,
			// the link does nothing and shows no message.
			IGraphicsBase body = e.SoulOfLinkTo.FirstBody;
			var parents = GraphicsBaseList.FindParent(BusinessCommonResource.RootNode, body);
			if (parents.Count == 0) return;
			// The same move as a current-node change forced from another window (the shape is the sender).
			DoChangeCurrentNode(sender, new CurrentNodeChangedEventArgs(parents[0], body, true));
			SetMessage("(" + e.SoulOfLinkTo.ID + ") にリンクしました");
		}

		/// <summary>
		/// ID・タグ・メッセージの編集用テキストボックスを図形の位置に表示する
		/// </summary>
		private void graphics_OnEditIdTagMessage(IGraphicsBase sender, TextBox textBox)
		{
			// The box location is treated as canvas coordinates. For example, x = 100 with
			// coefficient 1.5 and scroll 30 gives a screen x of 120.
			Point location = textBox.Location;
			TwoDimensionCoefficient twoDimension = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(100, 100), new SizeF(_canvasRate, _canvasRate));
			// Canvas coordinates are scaled by the rate and the scroll offset is subtracted; only
			// the right and bottom edges are clamped.
			int X = (int)((location.X * twoDimension.X) - hScrollBar1.Value);
			int Y = (int)((location.Y * twoDimension.Y) - vScrollBar1.Value);
			// A box overflowing the right edge is pulled back. With a client width of 400 and a
			// box width of 100, x = 350 becomes 300. Negative values are not clamped.
			if ((X + textBox.Width) > pctScreen.ClientSize.Width)
			{
				X = pctScreen.ClientSize.Width - textBox.Width;
			}
			if ((Y + textBox.Height) > pctScreen.ClientSize.Height)
			{
				Y = pctScreen.ClientSize.Height - textBox.Height;
			}
			textBox.Location = new Point(X, Y);
			// The box is placed inside pctScreen, so its location is relative to the canvas
			// control.
			pctScreen.Controls.Add(textBox);
			textBox.Focus();
			// The shape's own handlers close the box on Enter or Esc; the canvas then takes the keys again.
			EventHandler refocus = delegate { pctScreen.Focus(); };
			((CustomEditTextBox)textBox).OnKeyDownEnter += refocus;
			((CustomEditTextBox)textBox).OnKeyDownEscape += refocus;
		}

		/// <summary>
		/// IDの変更確定時：同じIDを持つ他のSoulがあれば、Soulの共有を問い合わせる
		/// </summary>
		private void graphics_OnEditIdModified(IGraphicsBase sender, TextBox textBox)
		{
			// The twin-soul dialog is offered only when another soul shares the new ID. It opens
			// through the same handler as the menu command.
			if (GraphicsBaseList.FindAllSoulListByID(BusinessCommonResource.RootNode, sender.Soul).Count > 0)
			{
				graphics_OnDoTwinSoul(sender, EventArgs.Empty);
			}
		}

		private void graphics_OnEditAttribute(IGraphicsBase sender, EventArgs e)
		{
			// In Normal the attribute form is opened without group rename. In the body view the
			// sender is read as a BusinessOverlookBody.
			bool isGroupRename = false;
			switch (ViewStyle)
			{
				case ViewStyleType.OverlookBody:
					// In the body view, group rename depends on whether the node is grouped by soul.
					isGroupRename = (sender as BusinessOverlookBody).IsGroupBySoul;
					break;
				case ViewStyleType.OverlookSoul:
					isGroupRename = true;
					break;
			}
			// The form is modal and disposed afterwards. The canvas is repainted whatever the
			// dialog returned.
			using (GraphicsEditAttribute editAttributeForm = new GraphicsEditAttribute(sender.Soul, sender.Attributes, isGroupRename, true, true))
			{
				editAttributeForm.ShowDialog(this);
			}
			pctScreen.Invalidate();
		}

		/// <summary>
		/// 書式を設定する
		/// </summary>
		private void graphics_OnEditProperty(IGraphicsBase sender, EventArgs e)
		{
			OpenEditStyleForm(new GraphicsBaseList(sender));
		}

		/// <summary>
		/// Soulを入れ替える：同じIDを持つSoulの中から選んだSoulを共有する
		/// </summary>
		private void graphics_OnDoTwinSoul(IGraphicsBase sender, EventArgs e)
		{
			// The candidates are searched from the root, so souls on any node of the map can be
			// offered.
			SoulOfGraphicsList candidates = GraphicsBaseList.FindAllSoulListByID(BusinessCommonResource.RootNode, sender.Soul);
			if (candidates.Count.Equals(0))
			{
				SetMessage("同じIDを持つSoulがありません", MessageType.Warning);
				return;
			}
			using (GraphicsSoulLinkSettings form = new GraphicsSoulLinkSettings(GraphicsSoulLinkSettings.ScreenModeType.TwinSoul, sender.Soul, candidates))
			{
				// Cancelling, or confirming with no soul chosen, only repaints and leaves every
				// soul unchanged.
				if (form.ShowDialog(this) != DialogResult.OK || form.SelectedTwinSoul == null)
				{
					pctScreen.Invalidate();
					return;
				}
				// The same targets as a drop onto an item: the body, its allocated body in the body
				// overview (with its whole soul when grouped), or the soul in the soul overview.
				GraphicsBaseList bodyList = new GraphicsBaseList();
				SoulOfGraphicsList soulList = new SoulOfGraphicsList();
				BusinessOverlookBody ovBody = sender as BusinessOverlookBody;
				switch (ViewStyle)
				{
					case ViewStyleType.Normal:
						bodyList.Add(sender);
						break;
					case ViewStyleType.OverlookBody:
						// In the body view the sender is expected to be a BusinessOverlookBody,
						// because its AllocatedGraphics is read without a null check.
						bodyList.Add(ovBody.AllocatedGraphics);
						break;
					case ViewStyleType.OverlookSoul:
						soulList.Add(sender.Soul);
						break;
				}
				// The whole soul is moved only for a grouped overlook body. In Normal and soul
				// views ovBody is null or ungrouped, so the flag is false.
				DoTwinSoul(form.SelectedTwinSoul, bodyList, ovBody != null && ovBody.IsGroupBySoul, soulList);
			}
		}

		/// <summary>
		/// SoulMateを追加する：条件で検索した候補から選ぶ
		/// </summary>
		private void graphics_OnDoAddSoulMate(IGraphicsBase sender, EventArgs e)
		{
			// The dialog fills this settings object in place, and the search below reads it after
			// the dialog has been disposed.
			BusinessKeywordSearchSettings keywordSearchProperty = new BusinessKeywordSearchSettings();
			using (GraphicsKeywordSearchSettingsView subForm = new GraphicsKeywordSearchSettingsView(keywordSearchProperty, "SoulMateの条件を指定"))
			{
				if (subForm.ShowDialog(this) != DialogResult.OK) return;
			}
			GraphicsBaseList searchResultList = GraphicsBaseList.KeywordSearch(
				GraphicsBaseList.KeywordSearchMethodType.ChildItems, BusinessCommonResource.RootNode as IGraphicsBase, keywordSearchProperty);
			// The item's own soul cannot become its own mate.
			SoulOfGraphicsList searchResultSoulList = new SoulOfGraphicsList(searchResultList);
			// The sender's own soul is removed from the candidates.
			searchResultSoulList.RemoveAll(delegate(SoulOfGraphics target) { return target.Equals(sender.Soul); });
			if (searchResultSoulList.Count.Equals(0))
			{
				SetMessage("SoulMateの候補がありません", MessageType.Warning);
				return;
			}
			using (GraphicsSoulLinkSettings subForm = new GraphicsSoulLinkSettings(GraphicsSoulLinkSettings.ScreenModeType.SoulMate, sender.Soul, searchResultSoulList))
			{
				// The dialog result is not checked here, and the canvas is repainted either way.
				subForm.ShowDialog(this);
			}
			pctScreen.Invalidate();
		}

		private void graphics_OnDoEditSoulMate(IGraphicsBase sender, EventArgs e)
		{
			// SoulMate editing is handed to the controller, which opens its view for this soul.
			BusinessController.Controller.OpenEditSoulMateView(sender.Soul);
		}

		/// <summary>
		/// Soulの共有：対象のBody（cooperationSoul の時はそのSoulの全Body）と対象Soulの全BodyにSoulを割り当て、
		/// 他のビューへSoulの再配置を通知する
		/// </summary>
		private void DoTwinSoul(SoulOfGraphics soul, GraphicsBaseList bodyList, bool cooperationSoul, SoulOfGraphicsList soulList)
		{
			// The targets may list one body twice, for example once from bodyList and once from a
			// soul's BodyList. The second visit is skipped because the body already carries the
			// new soul.
			GraphicsBaseList targets = new GraphicsBaseList();
			foreach (IGraphicsBase body in bodyList)
			{
				if (cooperationSoul) targets.AddRange(body.Soul.BodyList);
				else targets.Add(body);
			}
			foreach (SoulOfGraphics target in soulList)
			{
				targets.AddRange(target.BodyList);
			}

			DoTwinSoulParameterList actionList = new DoTwinSoulParameterList();
			int count = 0;
			foreach (IGraphicsBase body in targets)
			{
				SoulOfGraphics from = body.Soul;
				// Bodies that already have the soul are not counted. With 3 targets of which 1
				// already shares it, the message reports 2.
				if (from.Equals(soul)) continue;
				body.Soul = soul;
				count++;
				// Only a soul left without bodies is reported as replaced.
				if (from.BodyCount.Equals(0) && actionList.FindParameter(from) == null)
				{
					actionList.Add(new DoTwinSoulParameter(from, soul));
				}
			}

			// The other views get the same arguments first, and this view is then re-laid out with
			// them.
			ReAllocateSoulEventArgs args = new ReAllocateSoulEventArgs(soul, actionList);
			if (OnReAllocateSoul != null)
			{
				OnReAllocateSoul(this, args);
			}
			// This view is re-laid out the same way as the others.
			DoReAllocateSoul(soul, args);

			SetMessage("Soulを共有しました(" + count + ")", MessageType.Normal);
		}

		#endregion

		#region 図形の生成

		/// <summary>
		/// Each creator builds a shape at the click point with fixed default geometry. Here that is
		/// an 80 by 40 rectangle, and the ellipse below uses the same size.
		/// </summary>
		private GraphicsRectangle Create_Graphics_Rectangle(Point p)
		{
			return AddNewGraphics(new BusinessFilerRectangle(_currentNode, p, 80, 40));
		}

		private GraphicsEllipse Create_Graphics_Ellipse(Point p)
		{
			return AddNewGraphics(new BusinessFilerEllipse(_currentNode, p, 80, 40));
		}

		private GraphicsLine Create_Graphics_Line(Point p)
		{
			// The line runs from p to p + (80, 40), the same extent as the rectangle.
			return AddNewGraphics(new BusinessFilerLine(_currentNode, new Point[] { p, new Point(p.X + 80, p.Y + 40) }));
		}

		private GraphicsPolygon Create_Graphics_Polygon(Point p)
		{
			// This is a triangle: p, p + (80, 0) and the apex p + (40, 60).
			return AddNewGraphics(new BusinessFilerPolygon(_currentNode, new Point[] { p, new Point(p.X + 80, p.Y), new Point(p.X + 40, p.Y + 60) }));
		}

		private GraphicsBezier Create_Graphics_Bezier(Point p)
		{
			// The Bezier has two ends 90 apart on the same y, with control points 30 above and 30
			// below.
			return AddNewGraphics(new BusinessFilerBezier(_currentNode, p, new Point(p.X + 30, p.Y - 30), new Point(p.X + 60, p.Y + 30), new Point(p.X + 90, p.Y)));
		}

		private GraphicsCurve Create_Graphics_Curve(Point p)
		{
			return AddNewGraphics(new BusinessFilerCurve(_currentNode, new Point[] { p, new Point(p.X + 40, p.Y - 30), new Point(p.X + 80, p.Y) }));
		}

		private GraphicsClosedCurve Create_Graphics_ClosedCurve(Point p)
		{
			return AddNewGraphics(new BusinessFilerClosedCurve(_currentNode, new Point[] { p, new Point(p.X + 40, p.Y - 30), new Point(p.X + 80, p.Y), new Point(p.X + 40, p.Y + 30) }));
		}

		/// <summary>
		/// カレントノードに追加した図形に優先度と既定のスタイルを与え、イベントをフックする
		/// </summary>
		private T AddNewGraphics<T>(T graphics) where T : IGraphicsBase
		{
			// The next free priority is taken over the whole tree from the root, not just the
			// current node, so a new shape is ordered against every shape in the map.
			graphics.Priority = GraphicsBaseList.NextAvailablePriority(BusinessCommonResource.RootNode);
			graphics.DisplayPriority = BusinessCommonResource.IsDisplayZOrder;
			if (BusinessCommonResource.DefaultGraphicsStyle != null)
			{
				// The default style is applied only when one is set. Otherwise the shape keeps the
				// style its constructor gave it.
				BusinessCommonResource.DefaultGraphicsStyle.AssignStyle(graphics);
			}
			// The events are hooked before the repaint, so the new shape reacts to selection and
			// editing from its first paint.
			HookIGraphicsEvents(graphics);
			pctScreen.Invalidate();
			return graphics;
		}

		#endregion
	}
}
