/*
 * Main MDI window that owns the current map and routes menu commands to the canvas windows and
 * tool windows. New, Open, Save and Save As replace or persist the map-wide state in
 * BusinessCommonResource: the root node, copy list, keyword results and default style. Saving also
 * records the layout of this window, each tool window and every open canvas into one SavedNode2
 * graph. Opening reads that graph back, closes the current canvases, reinstalls the shared state
 * and reopens the saved windows. Most edit, navigation and tool commands act on the active canvas
 * through DoOnActiveView and do nothing when no canvas is active.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace SoulLinkMap
{
	/// <summary>
	/// オーナーウィンドウ（MDIForm）。キャンバスを子ウィンドウとして持ち、メニューから各機能を呼び出す。
	/// </summary>
	public partial class GraphicsOwnerWindow : Form
	{
		#region 初期化
		/// <summary>開いているマップファイル（未保存ならnull）</summary>
		private string _fileName;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GraphicsOwnerWindow()
		{
			// IsMdiContainer is set after the designer code runs, so canvases opened later can be
			// hosted as MDI children.
			InitializeComponent();
			IsMdiContainer = true;
		}

		/// <summary>
		/// 新しいマップのルートノードを生成する
		/// </summary>
		public static IIncludeChildGraphics CreateRootNode()
		{
			// The root is a zero-sized rectangle at the origin; the fixed ID "root" distinguishes
			// it from the nodes beneath it.
			GraphicsRectangle root = new GraphicsRectangle(new Point(0, 0), 0, 0);
			(root as IGraphicsBase).ID = "root";
			return root;
		}

		private void GraphicsOwnerWindow_Load(object sender, EventArgs e)
		{
			// The grid menu check is restored from the stored setting before the first canvas
			// opens, so IsDisplayGrid already reports the saved value.
			toolStripMainMenuItemDisplayGrid.Checked = BusinessCommonResource.Setting.DisplayGrid;
			// BusinessCommonResource.RootNode must already hold a root before the window loads,
			// because the first canvas opens on it.
			OpenNewView(BusinessCommonResource.RootNode);
			RefreshTitle();
		}

		private void GraphicsOwnerWindow_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is cancelled when the user picks Cancel in the save prompt, or when a save
			// they asked for did not produce a file name.
			if (!ConfirmClose()) e.Cancel = true;
		}
		#endregion

		#region オーナーウィンドウの状態
		/// <summary>グラフィック全体のロック状態</summary>
		public bool IsLocked
		{
			// The lock state is kept only in the menu item's check mark; there is no separate
			// field behind it.
			get { return toolStripMainMenuItemLock.Checked; }
			set { toolStripMainMenuItemLock.Checked = value; }
		}

		/// <summary>グリッド表示状態</summary>
		public bool IsDisplayGrid
		{
			get { return toolStripMainMenuItemDisplayGrid.Checked; }
		}

		/// <summary>Zオーダー表示状態</summary>
		public bool isDisplayZOrder
		{
			get { return toolStripMainMenuItemDisplayZOrder.Checked; }
		}

		/// <summary>SoulMate編集ビューを開いた</summary>
		public void OpenedEditSoulmateView()
		{
			Opened(toolStripMainMenuItemEditSoulMateView, GraphicsEditSoulMateView.View);
		}

		/// <summary>スタイル編集ビューを開いた</summary>
		public void OpenedEditStyleView()
		{
			Opened(toolStripMainMenuItemEditStyleView, GraphicsEditStyleView.View);
		}

		/// <summary>Message編集ビューを開いた</summary>
		public void OpenedEditMessageView()
		{
			Opened(toolStripMainMenuItemEditMessageView, GraphicsEditMessageView.View);
		}

		/// <summary>Wikipediaダイバーを開いた</summary>
		public void OpenedWikipediaDiverView()
		{
			Opened(toolStripMainMenuItemWikipediaDiver, WikipediaOwnerWindow.View);
		}

		/// <summary>開いているツールウィンドウのメニューにチェックを付け、閉じたら外す</summary>
		private void Opened(ToolStripMenuItem item, Form view)
		{
			item.Checked = true;
			// Each call adds another handler, which clears the check when that particular form
			// closes.
			view.FormClosed += delegate { item.Checked = false; };
		}

		/// <summary>アクティブなキャンバス</summary>
		private GraphicsNormalView ActiveView
		{
			// Returns null both when no child is active and when the active child is some other
			// kind of form.
			get { return ActiveMdiChild as GraphicsNormalView; }
		}

		/// <summary>アクティブなキャンバスのカレントノード（キャンバスがないか俯瞰表示中ならnull）</summary>
		private IIncludeChildGraphics ActiveNode
		{
			get { return ActiveView == null ? null : ActiveView.CurrentNode; }
		}

		/// <summary>アクティブなキャンバスがあれば処理を行う</summary>
		private void DoOnActiveView(Action<GraphicsNormalView> action)
		{
			// Commands silently do nothing when there is no active canvas, so the menu handlers
			// need no null checks of their own.
			if (ActiveView != null) action(ActiveView);
		}

		/// <summary>キャンバスを開いてノードを表示する</summary>
		private GraphicsNormalView OpenNewView(IIncludeChildGraphics node)
		{
			GraphicsNormalView view = BusinessController.Controller.OpenView();
			// The arguments follow the same order as the restore call in OpenMap. A new canvas
			// gets the Normal style, no overlook roots, a history that starts at the node and no
			// sync. It opens at 100 percent zoom with position and draw directions 0 and tree mode
			// off. Its extend counts come from the settings' draw depth counts, with simple
			// display off, no view settings list and an empty screen centre.
			view.Initialize(GraphicsNormalView.ViewStyleType.Normal, node, null, null, new NodeHistoryList(node),
				false, false, 100, 0, 0, 0, false,
				BusinessCommonResource.Setting.OverlookBodyParentDrawDepthCount,
				BusinessCommonResource.Setting.OverlookBodyChildDrawDepthCount,
				BusinessCommonResource.Setting.OverlookSoulChildDrawDepthCount,
				false, false, null, Point.Empty);
			return view;
		}

		private void RefreshTitle()
		{
			// For example, "C:\maps\a.slm" gives the title "SoulLinkMap - a.slm"; an unsaved map
			// shows "(新規)".
			Text = "SoulLinkMap - " + (_fileName == null ? "(新規)" : Path.GetFileName(_fileName));
		}
		#endregion

		#region ファイル
		private void toolStripMainMenuItemNew_Click(object sender, EventArgs e)
		{
			// The order matters. The user must confirm before any view closes, and the old
			// canvases are closed before the root is replaced. The file name is cleared so the
			// next Save asks for a path.
			if (!ConfirmClose()) return;
			CloseMap();
			BusinessCommonResource.RootNode = CreateRootNode();
			_fileName = null;
			OpenNewView(BusinessCommonResource.RootNode);
			RefreshTitle();
		}

		private void toolStripMainMenuItemOpen_Click(object sender, EventArgs e)
		{
			// Short-circuit evaluation means the file dialog appears only after the user has
			// agreed to leave the current map.
			if (!ConfirmClose() || openFileDialog.ShowDialog(this) != DialogResult.OK) return;
			OpenMap(openFileDialog.FileName);
		}

		private void toolStripMainMenuItemSave_Click(object sender, EventArgs e)
		{
			// A map that has never been saved has no file name, so Save falls through to the Save
			// As dialog.
			if (_fileName == null) toolStripMainMenuItemSaveAs_Click(sender, e);
			else SaveMap(_fileName);
		}

		private void toolStripMainMenuItemSaveAs_Click(object sender, EventArgs e)
		{
			// If the dialog is cancelled, nothing is written and _fileName keeps its previous
			// value.
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK) SaveMap(saveFileDialog.FileName);
		}

		private void toolStripMainMenuItemExportHtml_Click(object sender, EventArgs e)
		{
			if (folderBrowserDialog.ShowDialog(this) != DialogResult.OK) return;
			// The export always starts at the map's root node, whichever canvas is active.
			MapIO.MapIOManager.Export(BusinessCommonResource.RootNode, folderBrowserDialog.SelectedPath);
		}

		private void toolStripMainMenuItemPrint_Click(object sender, EventArgs e)
		{
			DoOnActiveView(v => v.DoPrint());
		}

		private void toolStripMainMenuItemPrintPreview_Click(object sender, EventArgs e)
		{
			DoOnActiveView(v => v.DoPrintPreview());
		}

		private void toolStripMainMenuItemExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// 設定に従って保存の確認をする
		/// </summary>
		/// <returns>続けてよければtrue</returns>
		private bool ConfirmClose()
		{
			// When confirmation is turned off in the settings, the map is left without any prompt.
			if (!BusinessCommonResource.Setting.ConfirmOnClose) return true;
			switch (MessageBox.Show(this, "マップを保存しますか？", Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
			{
				case DialogResult.Yes:
					// This goes through the normal Save path. For a new map that means the Save As
					// dialog, and cancelling it leaves _fileName null, so false is returned and
					// the close or replace is aborted.
					toolStripMainMenuItemSave_Click(null, EventArgs.Empty);
					return _fileName != null;
				case DialogResult.No:
					return true;
				default:
					// Cancel, or dismissing the box, stops the operation.
					return false;
			}
		}

		/// <summary>キャンバスを全て閉じる</summary>
		private void CloseMap()
		{
			// Every MDI child is closed, not only the canvases.
			foreach (Form child in MdiChildren) child.Close();
			// The view count is reset only after every child has closed.
			BusinessController.ResetViewCount();
		}

		/// <summary>
		/// マップを保存する（BinaryFormatter: Mono の SoapFormatter は、既に読んだノードを後から参照する
		/// キャンバス情報を読み戻せないため）
		/// </summary>
		public void SaveMap(string fileName)
		{
			// All map-wide resources go into one object, so they are serialized together with the
			// view state that points into them.
			SavedNode2 saved = new SavedNode2();
			saved.RootNode = BusinessCommonResource.RootNode;
			saved.CopyGraphicsList = BusinessCommonResource.CopyGraphicsList;
			saved.KeywordResultList = BusinessCommonResource.KeywordResultList;
			saved.DefaultGraphicsStyle = BusinessCommonResource.DefaultGraphicsStyle;
			// The owner window is always recorded as valid and gets its own location, size and
			// state.
			saved.OwnerWindow = new SavedView(true, Location, Size, WindowState);
			// A tool window that is closed or was never opened keeps the Valid flag of false it
			// was built with, so OpenMap skips it.
			saved.DrawToolView = SaveLayout(new SavedView(false), GraphicsDrawToolView.View);
			saved.ExtraView = SaveLayout(new SavedView(false), GraphicsExtraView.View);
			saved.TreeView = SaveLayout(new SavedTreeView(false), GraphicsTreeView.View);
			saved.FullView = SaveLayout(new SavedView(false), GraphicsFullView.View);
			saved.LoupeView = SaveLayout(new SavedView(false), GraphicsLoupeView.View);
			saved.SoulMateView = SaveLayout(new SavedSoulMateView(false), GraphicsEditSoulMateView.View);
			saved.StyleView = SaveLayout(new SavedStyleView(false), GraphicsEditStyleView.View);
			saved.MessageView = SaveLayout(new SavedMessageView(false), GraphicsEditMessageView.View);
			saved.SavedViewList = new SavedSoulLinkMapViewList();
			// Only canvas children are stored per view; any other MDI child is skipped.
			foreach (Form child in MdiChildren)
			{
				GraphicsNormalView v = child as GraphicsNormalView;
				if (v == null) continue;
				SavedSoulLinkMapView s = SaveLayout(new SavedSoulLinkMapView(false), v);
				s.ViewStyle = v.ViewStyle;
				s.NodeHistoryList = v.NodeHistoryList;
				s.CurrentNode = v.CurrentNode;
				s.OvBodyRealRootNode = v.OvBodyRealRootNode;
				s.OvSoulRealRootNode = v.OvSoulRealRootNode;
				s.SyncSend = v.SyncSend;
				s.SyncReceive = v.SyncReceive;
				s.CanvasRate = v.CanvasRate;
				s.CenterOfScreenPoint = v.CenterOfScreenPoint;
				s.OverlookViewItemPosition = v.OverlookViewItemPosition;
				s.OverlookBodyExtendNodeDrawDirection = v.OverlookBodyExtendNodeDrawDirection;
				s.OverlookSoulExtendNodeDrawDirection = v.OverlookSoulExtendNodeDrawDirection;
				s.IsTreeViewMode = v.IsTreeViewMode;
				s.OverlookBodyExtendParentCount = v.OverlookBodyExtendParentCount;
				s.OverlookBodyExtendChildCount = v.OverlookBodyExtendChildCount;
				s.OverlookSoulExtendChildCount = v.OverlookSoulExtendChildCount;
				s.IsSimpleDisplayViewBody = v.IsSimpleDisplayViewBody;
				s.IsSimpleDisplayViewSoul = v.IsSimpleDisplayViewSoul;
				s.ViewSettingsList = v.ViewSettingsList;
				saved.SavedViewList.Add(s);
			}
			// FileMode.Create overwrites any existing file at the path.
			using (FileStream fs = new FileStream(fileName, FileMode.Create))
			{
				// The whole graph goes through a single Serialize call. Nodes reachable both from
				// RootNode and from a canvas field such as CurrentNode or the history are
				// therefore written once and come back as the same object.
				new BinaryFormatter().Serialize(fs, saved);
			}
			// The file name and title change only after serialization has finished; if writing
			// throws, they keep the old path.
			_fileName = fileName;
			RefreshTitle();
		}

		/// <summary>
		/// マップを開き、保存時のキャンバスを復元する
		/// </summary>
		public void OpenMap(string fileName)
		{
			SavedNode2 saved;
			using (FileStream fs = new FileStream(fileName, FileMode.Open))
			{
				// The file is read completely before anything is torn down. If it cannot be read
				// or cast, the exception leaves the current map and its canvases untouched. Type
				// lookup during reading goes through MapSerializationBinder.
				saved = (SavedNode2)new BinaryFormatter { Binder = new MapSerializationBinder() }.Deserialize(fs);
			}
			// The old canvases close only after the new data has been read successfully.
			CloseMap();
			BusinessCommonResource.RootNode = saved.RootNode;
			BusinessCommonResource.CopyGraphicsList = saved.CopyGraphicsList;
			BusinessCommonResource.KeywordResultList = saved.KeywordResultList;
			BusinessCommonResource.DefaultGraphicsStyle = saved.DefaultGraphicsStyle;
			RestoreLayout(saved.OwnerWindow, this);
			// Tool windows are reopened only if they were open when the map was saved, and then
			// placed where they were.
			if (saved.DrawToolView.Valid) RestoreLayout(saved.DrawToolView, BusinessController.Controller.OpenDrawToolView());
			if (saved.ExtraView.Valid) RestoreLayout(saved.ExtraView, BusinessController.Controller.OpenExtraView());
			if (saved.TreeView.Valid) RestoreLayout(saved.TreeView, BusinessController.Controller.OpenTreeView());
			if (saved.FullView.Valid) RestoreLayout(saved.FullView, BusinessController.Controller.OpenFullView());
			if (saved.LoupeView.Valid) RestoreLayout(saved.LoupeView, BusinessController.Controller.OpenLoupeView());
			foreach (SavedSoulLinkMapView s in saved.SavedViewList)
			{
				GraphicsNormalView v = BusinessController.Controller.OpenView();
				// The window layout is applied before Initialize, so the canvas is set up at its
				// restored size.
				RestoreLayout(s, v);
				// A saved canvas without a current node falls back to the root of the loaded map.
				v.Initialize(s.ViewStyle, s.CurrentNode ?? saved.RootNode, s.OvBodyRealRootNode, s.OvSoulRealRootNode, s.NodeHistoryList,
					s.SyncSend, s.SyncReceive, s.CanvasRate, s.OverlookViewItemPosition,
					s.OverlookBodyExtendNodeDrawDirection, s.OverlookSoulExtendNodeDrawDirection, s.IsTreeViewMode,
					s.OverlookBodyExtendParentCount, s.OverlookBodyExtendChildCount, s.OverlookSoulExtendChildCount,
					s.IsSimpleDisplayViewBody, s.IsSimpleDisplayViewSoul, s.ViewSettingsList, s.CenterOfScreenPoint);
			}
			// A file with no saved canvases still gets one canvas on the root, so the map is never
			// left without a view.
			if (saved.SavedViewList.Count == 0) OpenNewView(saved.RootNode);
			_fileName = fileName;
			RefreshTitle();
		}

		/// <summary>ウィンドウの位置・サイズを保存用に記録する</summary>
		private static T SaveLayout<T>(T saved, Form view) where T : SavedView
		{
			// A null or disposed window leaves the object as it was passed in, with Valid still
			// false.
			if (view == null || view.IsDisposed) return saved;
			saved.Valid = true;
			saved.Location = view.Location;
			saved.Size = view.Size;
			saved.WindowState = view.WindowState;
			return saved;
		}

		/// <summary>保存したウィンドウの位置・サイズを戻す</summary>
		private static void RestoreLayout(SavedView saved, Form view)
		{
			if (saved == null || !saved.Valid || view == null) return;
			// The window state is applied before the bounds.
			view.WindowState = saved.WindowState;
			// A minimized or maximized window gets only its state back; the stored location and
			// size apply only in the Normal state.
			if (saved.WindowState != FormWindowState.Normal) return;
			view.Location = saved.Location;
			view.Size = saved.Size;
		}
		#endregion

		#region 編集
		private void toolStripMainMenuItemCopy_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoCopy()); }
		private void toolStripMainMenuItemCopyAdd_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoCopyAdd()); }
		private void toolStripMainMenuItemPaste_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoClonePaste()); }
		private void toolStripMainMenuItemMoveHere_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoMoveHere()); }
		private void toolStripMainMenuItemDelete_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoDelete()); }
		private void toolStripMainMenuItemSelectAll_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoSelectAll()); }
		private void toolStripMainMenuItemLock_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoLock()); }

		/// <summary>キャンバスを画像としてクリップボードかファイルへ出力する</summary>
		private void CopyCanvas(CopyCanvasOutputType output, CopyCanvasRangeType range)
		{
			// Clipboard output uses BMP and file output uses PNG; the range argument chooses the
			// whole canvas or only the selected items.
			ImageFormatType format = output == CopyCanvasOutputType.Clipboard ? ImageFormatType.BMP : ImageFormatType.PNG;
			DoOnActiveView(v => v.DoCopy(this, new CopyCanvasEventArgs(output, format, range)));
		}
		private void toolStripMainMenuItemCopyCanvasToClipboard_Click(object sender, EventArgs e) { CopyCanvas(CopyCanvasOutputType.Clipboard, CopyCanvasRangeType.Canvas); }
		private void toolStripMainMenuItemCopySelectedToClipboard_Click(object sender, EventArgs e) { CopyCanvas(CopyCanvasOutputType.Clipboard, CopyCanvasRangeType.SelectedItems); }
		private void toolStripMainMenuItemCopyCanvasToFile_Click(object sender, EventArgs e) { CopyCanvas(CopyCanvasOutputType.File, CopyCanvasRangeType.Canvas); }
		private void toolStripMainMenuItemCopySelectedToFile_Click(object sender, EventArgs e) { CopyCanvas(CopyCanvasOutputType.File, CopyCanvasRangeType.SelectedItems); }
		#endregion

		#region 移動
		private void toolStripMainMenuItemReturnRoot_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoReturnRoot()); }
		private void toolStripMainMenuItemGoParentNode_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoGoParentNode()); }
		private void toolStripMainMenuItemGoChildNode_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoGoChildNode()); }
		private void toolStripMainMenuItemBeforeBookmark_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoBeforeBookmark()); }
		private void toolStripMainMenuItemNextBookmark_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoNextBookmark()); }
		private void toolStripMainMenuItemHistoryBack_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoHistoryBack()); }
		private void toolStripMainMenuItemHistoryGo_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoHistoryGo()); }
		private void toolStripMainMenuItemNodeHistory_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoNodeHistory()); }
		#endregion

		#region 表示
		private void toolStripMainMenuItemDisplayGrid_Click(object sender, EventArgs e)
		{
			// The setting stores the menu item's check state as it stands in the click handler.
			BusinessCommonResource.Setting.DisplayGrid = toolStripMainMenuItemDisplayGrid.Checked;
			// Invalidate(true) also repaints each child's own controls, so the grid change shows
			// in every open window.
			foreach (Form child in MdiChildren) child.Invalidate(true);
		}
		/// <summary>マップ全体のアイテムのZオーダー表示を切り替える</summary>
		private void toolStripMainMenuItemDisplayZOrder_Click(object sender, EventArgs e) { GraphicsBaseList.SetZOrder(BusinessCommonResource.RootNode, isDisplayZOrder, true); }
		private void toolStripMainMenuItemRefreshOverlook_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoRefreshOverlookItemPosition()); }
		#endregion

		#region ツール
		private void toolStripMainMenuItemDrawTool_Click(object sender, EventArgs e) { BusinessController.Controller.OpenDrawToolView(); }
		private void toolStripMainMenuItemExtraView_Click(object sender, EventArgs e) { BusinessController.Controller.OpenExtraView(); }
		private void toolStripMainMenuItemTreeView_Click(object sender, EventArgs e) { BusinessController.Controller.OpenTreeView(); }
		private void toolStripMainMenuItemFullView_Click(object sender, EventArgs e) { BusinessController.Controller.OpenFullView(); }
		private void toolStripMainMenuItemLoupeView_Click(object sender, EventArgs e) { BusinessController.Controller.OpenLoupeView(); }
		private void toolStripMainMenuItemEditMessageView_Click(object sender, EventArgs e)
		{
			// The message editor opens on the topmost selected item of the active canvas's current
			// node, or on null when there is no such canvas.
			BusinessController.Controller.OpenEditMessageView(ActiveNode == null ? null : ActiveNode.ChildItems.SelectedTop);
		}
		private void toolStripMainMenuItemEditSoulMateView_Click(object sender, EventArgs e)
		{
			IGraphicsBase target = ActiveNode == null ? null : ActiveNode.ChildItems.SelectedTop;
			// The SoulMate editor receives the Soul of the topmost selected item; with no
			// selection or no canvas it gets null.
			BusinessController.Controller.OpenEditSoulMateView(target == null ? null : target.Soul);
		}
		private void toolStripMainMenuItemEditStyleView_Click(object sender, EventArgs e)
		{
			// With no active node, the style editor gets an empty list instead of null.
			BusinessController.Controller.OpenEditStyleView(ActiveNode == null ? new GraphicsBaseList() : ActiveNode.ChildItems.SelectedItems());
		}
		private void toolStripMainMenuItemWikipediaDiver_Click(object sender, EventArgs e) { BusinessController.Controller.OpenWikipediaDiverView(); }
		private void toolStripMainMenuItemKeywordList_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoKeywordList()); }
		private void toolStripMainMenuItemTagList_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoTagList()); }
		private void toolStripMainMenuItemCheckLinkToList_Click(object sender, EventArgs e) { DoOnActiveView(v => v.DoCheckLinkToList()); }
		#endregion

		#region ウィンドウ
		private void toolStripMainMenuItemNewWindow_Click(object sender, EventArgs e)
		{
			// A new window starts on the active canvas's current node, or on the root when none is
			// available.
			OpenNewView(ActiveNode ?? BusinessCommonResource.RootNode);
		}
		private void toolStripMainMenuItemCascade_Click(object sender, EventArgs e) { LayoutMdi(MdiLayout.Cascade); }
		private void toolStripMainMenuItemTileVertical_Click(object sender, EventArgs e) { LayoutMdi(MdiLayout.TileVertical); }
		private void toolStripMainMenuItemTileHorizontal_Click(object sender, EventArgs e) { LayoutMdi(MdiLayout.TileHorizontal); }
		#endregion

		#region ヘルプ
		private void toolStripMainMenuItemVersion_Click(object sender, EventArgs e)
		{
			// The version dialog is shown modally and disposed as soon as it closes.
			using (WikipediaGraphicsVersion version = new WikipediaGraphicsVersion())
			{
				version.ShowDialog(this);
			}
		}
		#endregion
	}
}
