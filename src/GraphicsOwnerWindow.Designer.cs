namespace SoulLinkMap
{
	partial class GraphicsOwnerWindow
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.toolStripMainMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMainMenuItemExportHtml = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMainMenuItemPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMainMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemCopyAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemMoveHere = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMainMenuItemLock = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMainMenuItemCopyCanvasToClipboard = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemCopySelectedToClipboard = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemCopyCanvasToFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemCopySelectedToFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemGo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemReturnRoot = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemGoParentNode = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemGoChildNode = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMainMenuItemBeforeBookmark = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemNextBookmark = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMainMenuItemHistoryBack = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemHistoryGo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemNodeHistory = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemDisplayGrid = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemDisplayZOrder = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMainMenuItemRefreshOverlook = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemTool = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemDrawTool = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemExtraView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemTreeView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemFullView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemLoupeView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemEditMessageView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemEditSoulMateView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemEditStyleView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMainMenuItemKeywordList = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemTagList = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemCheckLinkToList = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMainMenuItemWikipediaDiver = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemNewWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemCascade = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemTileHorizontal = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemTileVertical = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMainMenuItemVersion = new System.Windows.Forms.ToolStripMenuItem();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.menuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMainMenuItemFile,
			this.toolStripMainMenuItemEdit,
			this.toolStripMainMenuItemGo,
			this.toolStripMainMenuItemView,
			this.toolStripMainMenuItemTool,
			this.toolStripMainMenuItemWindow,
			this.toolStripMainMenuItemHelp});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.MdiWindowListItem = this.toolStripMainMenuItemWindow;
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(1000, 24);
			this.menuStrip.TabIndex = 0;
			// 
			// toolStripMainMenuItemFile
			// 
			this.toolStripMainMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMainMenuItemNew,
			this.toolStripMainMenuItemOpen,
			this.toolStripMainMenuItemSave,
			this.toolStripMainMenuItemSaveAs,
			this.toolStripMainMenuSeparator1,
			this.toolStripMainMenuItemExportHtml,
			this.toolStripMainMenuSeparator2,
			this.toolStripMainMenuItemPrintPreview,
			this.toolStripMainMenuItemPrint,
			this.toolStripMainMenuSeparator3,
			this.toolStripMainMenuItemExit});
			this.toolStripMainMenuItemFile.Name = "toolStripMainMenuItemFile";
			this.toolStripMainMenuItemFile.Text = "ファイル(&F)";
			// 
			// toolStripMainMenuItemNew
			// 
			this.toolStripMainMenuItemNew.Name = "toolStripMainMenuItemNew";
			this.toolStripMainMenuItemNew.Text = "新規作成(&N)";
			this.toolStripMainMenuItemNew.Click += new System.EventHandler(this.toolStripMainMenuItemNew_Click);
			// 
			// toolStripMainMenuItemOpen
			// 
			this.toolStripMainMenuItemOpen.Name = "toolStripMainMenuItemOpen";
			this.toolStripMainMenuItemOpen.Text = "開く(&O)...";
			this.toolStripMainMenuItemOpen.Click += new System.EventHandler(this.toolStripMainMenuItemOpen_Click);
			// 
			// toolStripMainMenuItemSave
			// 
			this.toolStripMainMenuItemSave.Name = "toolStripMainMenuItemSave";
			this.toolStripMainMenuItemSave.Text = "上書き保存(&S)";
			this.toolStripMainMenuItemSave.Click += new System.EventHandler(this.toolStripMainMenuItemSave_Click);
			// 
			// toolStripMainMenuItemSaveAs
			// 
			this.toolStripMainMenuItemSaveAs.Name = "toolStripMainMenuItemSaveAs";
			this.toolStripMainMenuItemSaveAs.Text = "名前を付けて保存(&A)...";
			this.toolStripMainMenuItemSaveAs.Click += new System.EventHandler(this.toolStripMainMenuItemSaveAs_Click);
			// 
			// toolStripMainMenuSeparator1
			// 
			this.toolStripMainMenuSeparator1.Name = "toolStripMainMenuSeparator1";
			// 
			// toolStripMainMenuItemExportHtml
			// 
			this.toolStripMainMenuItemExportHtml.Name = "toolStripMainMenuItemExportHtml";
			this.toolStripMainMenuItemExportHtml.Text = "HTML出力(&H)...";
			this.toolStripMainMenuItemExportHtml.Click += new System.EventHandler(this.toolStripMainMenuItemExportHtml_Click);
			// 
			// toolStripMainMenuSeparator2
			// 
			this.toolStripMainMenuSeparator2.Name = "toolStripMainMenuSeparator2";
			// 
			// toolStripMainMenuItemPrintPreview
			// 
			this.toolStripMainMenuItemPrintPreview.Name = "toolStripMainMenuItemPrintPreview";
			this.toolStripMainMenuItemPrintPreview.Text = "印刷プレビュー(&V)...";
			this.toolStripMainMenuItemPrintPreview.Click += new System.EventHandler(this.toolStripMainMenuItemPrintPreview_Click);
			// 
			// toolStripMainMenuItemPrint
			// 
			this.toolStripMainMenuItemPrint.Name = "toolStripMainMenuItemPrint";
			this.toolStripMainMenuItemPrint.Text = "印刷(&P)...";
			this.toolStripMainMenuItemPrint.Click += new System.EventHandler(this.toolStripMainMenuItemPrint_Click);
			// 
			// toolStripMainMenuSeparator3
			// 
			this.toolStripMainMenuSeparator3.Name = "toolStripMainMenuSeparator3";
			// 
			// toolStripMainMenuItemExit
			// 
			this.toolStripMainMenuItemExit.Name = "toolStripMainMenuItemExit";
			this.toolStripMainMenuItemExit.Text = "終了(&X)";
			this.toolStripMainMenuItemExit.Click += new System.EventHandler(this.toolStripMainMenuItemExit_Click);
			// 
			// toolStripMainMenuItemEdit
			// 
			this.toolStripMainMenuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMainMenuItemCopy,
			this.toolStripMainMenuItemCopyAdd,
			this.toolStripMainMenuItemPaste,
			this.toolStripMainMenuItemMoveHere,
			this.toolStripMainMenuItemDelete,
			this.toolStripMainMenuItemSelectAll,
			this.toolStripMainMenuSeparator4,
			this.toolStripMainMenuItemLock,
			this.toolStripMainMenuSeparator5,
			this.toolStripMainMenuItemCopyCanvasToClipboard,
			this.toolStripMainMenuItemCopySelectedToClipboard,
			this.toolStripMainMenuItemCopyCanvasToFile,
			this.toolStripMainMenuItemCopySelectedToFile});
			this.toolStripMainMenuItemEdit.Name = "toolStripMainMenuItemEdit";
			this.toolStripMainMenuItemEdit.Text = "編集(&E)";
			// 
			// toolStripMainMenuItemCopy
			// 
			this.toolStripMainMenuItemCopy.Name = "toolStripMainMenuItemCopy";
			this.toolStripMainMenuItemCopy.Text = "コピー(&C)";
			this.toolStripMainMenuItemCopy.Click += new System.EventHandler(this.toolStripMainMenuItemCopy_Click);
			// 
			// toolStripMainMenuItemCopyAdd
			// 
			this.toolStripMainMenuItemCopyAdd.Name = "toolStripMainMenuItemCopyAdd";
			this.toolStripMainMenuItemCopyAdd.Text = "追加コピー(&D)";
			this.toolStripMainMenuItemCopyAdd.Click += new System.EventHandler(this.toolStripMainMenuItemCopyAdd_Click);
			// 
			// toolStripMainMenuItemPaste
			// 
			this.toolStripMainMenuItemPaste.Name = "toolStripMainMenuItemPaste";
			this.toolStripMainMenuItemPaste.Text = "貼り付け(&P)";
			this.toolStripMainMenuItemPaste.Click += new System.EventHandler(this.toolStripMainMenuItemPaste_Click);
			// 
			// toolStripMainMenuItemMoveHere
			// 
			this.toolStripMainMenuItemMoveHere.Name = "toolStripMainMenuItemMoveHere";
			this.toolStripMainMenuItemMoveHere.Text = "ここへ移動(&M)";
			this.toolStripMainMenuItemMoveHere.Click += new System.EventHandler(this.toolStripMainMenuItemMoveHere_Click);
			// 
			// toolStripMainMenuItemDelete
			// 
			this.toolStripMainMenuItemDelete.Name = "toolStripMainMenuItemDelete";
			this.toolStripMainMenuItemDelete.Text = "削除";
			this.toolStripMainMenuItemDelete.Click += new System.EventHandler(this.toolStripMainMenuItemDelete_Click);
			// 
			// toolStripMainMenuItemSelectAll
			// 
			this.toolStripMainMenuItemSelectAll.Name = "toolStripMainMenuItemSelectAll";
			this.toolStripMainMenuItemSelectAll.Text = "すべて選択(&A)";
			this.toolStripMainMenuItemSelectAll.Click += new System.EventHandler(this.toolStripMainMenuItemSelectAll_Click);
			// 
			// toolStripMainMenuSeparator4
			// 
			this.toolStripMainMenuSeparator4.Name = "toolStripMainMenuSeparator4";
			// 
			// toolStripMainMenuItemLock
			// 
			this.toolStripMainMenuItemLock.CheckOnClick = true;
			this.toolStripMainMenuItemLock.Name = "toolStripMainMenuItemLock";
			this.toolStripMainMenuItemLock.Text = "ロック(&L)";
			this.toolStripMainMenuItemLock.Click += new System.EventHandler(this.toolStripMainMenuItemLock_Click);
			// 
			// toolStripMainMenuSeparator5
			// 
			this.toolStripMainMenuSeparator5.Name = "toolStripMainMenuSeparator5";
			// 
			// toolStripMainMenuItemCopyCanvasToClipboard
			// 
			this.toolStripMainMenuItemCopyCanvasToClipboard.Name = "toolStripMainMenuItemCopyCanvasToClipboard";
			this.toolStripMainMenuItemCopyCanvasToClipboard.Text = "キャンバスを画像でクリップボードへ";
			this.toolStripMainMenuItemCopyCanvasToClipboard.Click += new System.EventHandler(this.toolStripMainMenuItemCopyCanvasToClipboard_Click);
			// 
			// toolStripMainMenuItemCopySelectedToClipboard
			// 
			this.toolStripMainMenuItemCopySelectedToClipboard.Name = "toolStripMainMenuItemCopySelectedToClipboard";
			this.toolStripMainMenuItemCopySelectedToClipboard.Text = "選択アイテムを画像でクリップボードへ";
			this.toolStripMainMenuItemCopySelectedToClipboard.Click += new System.EventHandler(this.toolStripMainMenuItemCopySelectedToClipboard_Click);
			// 
			// toolStripMainMenuItemCopyCanvasToFile
			// 
			this.toolStripMainMenuItemCopyCanvasToFile.Name = "toolStripMainMenuItemCopyCanvasToFile";
			this.toolStripMainMenuItemCopyCanvasToFile.Text = "キャンバスを画像ファイルへ...";
			this.toolStripMainMenuItemCopyCanvasToFile.Click += new System.EventHandler(this.toolStripMainMenuItemCopyCanvasToFile_Click);
			// 
			// toolStripMainMenuItemCopySelectedToFile
			// 
			this.toolStripMainMenuItemCopySelectedToFile.Name = "toolStripMainMenuItemCopySelectedToFile";
			this.toolStripMainMenuItemCopySelectedToFile.Text = "選択アイテムを画像ファイルへ...";
			this.toolStripMainMenuItemCopySelectedToFile.Click += new System.EventHandler(this.toolStripMainMenuItemCopySelectedToFile_Click);
			// 
			// toolStripMainMenuItemGo
			// 
			this.toolStripMainMenuItemGo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMainMenuItemReturnRoot,
			this.toolStripMainMenuItemGoParentNode,
			this.toolStripMainMenuItemGoChildNode,
			this.toolStripMainMenuSeparator6,
			this.toolStripMainMenuItemBeforeBookmark,
			this.toolStripMainMenuItemNextBookmark,
			this.toolStripMainMenuSeparator7,
			this.toolStripMainMenuItemHistoryBack,
			this.toolStripMainMenuItemHistoryGo,
			this.toolStripMainMenuItemNodeHistory});
			this.toolStripMainMenuItemGo.Name = "toolStripMainMenuItemGo";
			this.toolStripMainMenuItemGo.Text = "移動(&G)";
			// 
			// toolStripMainMenuItemReturnRoot
			// 
			this.toolStripMainMenuItemReturnRoot.Name = "toolStripMainMenuItemReturnRoot";
			this.toolStripMainMenuItemReturnRoot.Text = "ルートノードへ移動";
			this.toolStripMainMenuItemReturnRoot.Click += new System.EventHandler(this.toolStripMainMenuItemReturnRoot_Click);
			// 
			// toolStripMainMenuItemGoParentNode
			// 
			this.toolStripMainMenuItemGoParentNode.Name = "toolStripMainMenuItemGoParentNode";
			this.toolStripMainMenuItemGoParentNode.Text = "親ノードへ移動";
			this.toolStripMainMenuItemGoParentNode.Click += new System.EventHandler(this.toolStripMainMenuItemGoParentNode_Click);
			// 
			// toolStripMainMenuItemGoChildNode
			// 
			this.toolStripMainMenuItemGoChildNode.Name = "toolStripMainMenuItemGoChildNode";
			this.toolStripMainMenuItemGoChildNode.Text = "子ノードへ移動";
			this.toolStripMainMenuItemGoChildNode.Click += new System.EventHandler(this.toolStripMainMenuItemGoChildNode_Click);
			// 
			// toolStripMainMenuSeparator6
			// 
			this.toolStripMainMenuSeparator6.Name = "toolStripMainMenuSeparator6";
			// 
			// toolStripMainMenuItemBeforeBookmark
			// 
			this.toolStripMainMenuItemBeforeBookmark.Name = "toolStripMainMenuItemBeforeBookmark";
			this.toolStripMainMenuItemBeforeBookmark.Text = "前のブックマークへ";
			this.toolStripMainMenuItemBeforeBookmark.Click += new System.EventHandler(this.toolStripMainMenuItemBeforeBookmark_Click);
			// 
			// toolStripMainMenuItemNextBookmark
			// 
			this.toolStripMainMenuItemNextBookmark.Name = "toolStripMainMenuItemNextBookmark";
			this.toolStripMainMenuItemNextBookmark.Text = "次のブックマークへ";
			this.toolStripMainMenuItemNextBookmark.Click += new System.EventHandler(this.toolStripMainMenuItemNextBookmark_Click);
			// 
			// toolStripMainMenuSeparator7
			// 
			this.toolStripMainMenuSeparator7.Name = "toolStripMainMenuSeparator7";
			// 
			// toolStripMainMenuItemHistoryBack
			// 
			this.toolStripMainMenuItemHistoryBack.Name = "toolStripMainMenuItemHistoryBack";
			this.toolStripMainMenuItemHistoryBack.Text = "履歴を戻る";
			this.toolStripMainMenuItemHistoryBack.Click += new System.EventHandler(this.toolStripMainMenuItemHistoryBack_Click);
			// 
			// toolStripMainMenuItemHistoryGo
			// 
			this.toolStripMainMenuItemHistoryGo.Name = "toolStripMainMenuItemHistoryGo";
			this.toolStripMainMenuItemHistoryGo.Text = "履歴を進む";
			this.toolStripMainMenuItemHistoryGo.Click += new System.EventHandler(this.toolStripMainMenuItemHistoryGo_Click);
			// 
			// toolStripMainMenuItemNodeHistory
			// 
			this.toolStripMainMenuItemNodeHistory.Name = "toolStripMainMenuItemNodeHistory";
			this.toolStripMainMenuItemNodeHistory.Text = "遷移履歴...";
			this.toolStripMainMenuItemNodeHistory.Click += new System.EventHandler(this.toolStripMainMenuItemNodeHistory_Click);
			// 
			// toolStripMainMenuItemView
			// 
			this.toolStripMainMenuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMainMenuItemDisplayGrid,
			this.toolStripMainMenuItemDisplayZOrder,
			this.toolStripMainMenuSeparator8,
			this.toolStripMainMenuItemRefreshOverlook});
			this.toolStripMainMenuItemView.Name = "toolStripMainMenuItemView";
			this.toolStripMainMenuItemView.Text = "表示(&V)";
			// 
			// toolStripMainMenuItemDisplayGrid
			// 
			this.toolStripMainMenuItemDisplayGrid.CheckOnClick = true;
			this.toolStripMainMenuItemDisplayGrid.Name = "toolStripMainMenuItemDisplayGrid";
			this.toolStripMainMenuItemDisplayGrid.Text = "グリッド表示";
			this.toolStripMainMenuItemDisplayGrid.Click += new System.EventHandler(this.toolStripMainMenuItemDisplayGrid_Click);
			// 
			// toolStripMainMenuItemDisplayZOrder
			// 
			this.toolStripMainMenuItemDisplayZOrder.CheckOnClick = true;
			this.toolStripMainMenuItemDisplayZOrder.Name = "toolStripMainMenuItemDisplayZOrder";
			this.toolStripMainMenuItemDisplayZOrder.Text = "Zオーダー表示";
			this.toolStripMainMenuItemDisplayZOrder.Click += new System.EventHandler(this.toolStripMainMenuItemDisplayZOrder_Click);
			// 
			// toolStripMainMenuSeparator8
			// 
			this.toolStripMainMenuSeparator8.Name = "toolStripMainMenuSeparator8";
			// 
			// toolStripMainMenuItemRefreshOverlook
			// 
			this.toolStripMainMenuItemRefreshOverlook.Name = "toolStripMainMenuItemRefreshOverlook";
			this.toolStripMainMenuItemRefreshOverlook.Text = "俯瞰図の再配置";
			this.toolStripMainMenuItemRefreshOverlook.Click += new System.EventHandler(this.toolStripMainMenuItemRefreshOverlook_Click);
			// 
			// toolStripMainMenuItemTool
			// 
			this.toolStripMainMenuItemTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMainMenuItemDrawTool,
			this.toolStripMainMenuItemExtraView,
			this.toolStripMainMenuItemTreeView,
			this.toolStripMainMenuItemFullView,
			this.toolStripMainMenuItemLoupeView,
			this.toolStripMainMenuItemEditMessageView,
			this.toolStripMainMenuItemEditSoulMateView,
			this.toolStripMainMenuItemEditStyleView,
			this.toolStripMainMenuSeparator9,
			this.toolStripMainMenuItemKeywordList,
			this.toolStripMainMenuItemTagList,
			this.toolStripMainMenuItemCheckLinkToList,
			this.toolStripMainMenuSeparator10,
			this.toolStripMainMenuItemWikipediaDiver});
			this.toolStripMainMenuItemTool.Name = "toolStripMainMenuItemTool";
			this.toolStripMainMenuItemTool.Text = "ツール(&T)";
			// 
			// toolStripMainMenuItemDrawTool
			// 
			this.toolStripMainMenuItemDrawTool.Name = "toolStripMainMenuItemDrawTool";
			this.toolStripMainMenuItemDrawTool.Text = "描画ツール";
			this.toolStripMainMenuItemDrawTool.Click += new System.EventHandler(this.toolStripMainMenuItemDrawTool_Click);
			// 
			// toolStripMainMenuItemExtraView
			// 
			this.toolStripMainMenuItemExtraView.Name = "toolStripMainMenuItemExtraView";
			this.toolStripMainMenuItemExtraView.Text = "エクストラリスト";
			this.toolStripMainMenuItemExtraView.Click += new System.EventHandler(this.toolStripMainMenuItemExtraView_Click);
			// 
			// toolStripMainMenuItemTreeView
			// 
			this.toolStripMainMenuItemTreeView.Name = "toolStripMainMenuItemTreeView";
			this.toolStripMainMenuItemTreeView.Text = "ツリー";
			this.toolStripMainMenuItemTreeView.Click += new System.EventHandler(this.toolStripMainMenuItemTreeView_Click);
			// 
			// toolStripMainMenuItemFullView
			// 
			this.toolStripMainMenuItemFullView.Name = "toolStripMainMenuItemFullView";
			this.toolStripMainMenuItemFullView.Text = "全体像";
			this.toolStripMainMenuItemFullView.Click += new System.EventHandler(this.toolStripMainMenuItemFullView_Click);
			// 
			// toolStripMainMenuItemLoupeView
			// 
			this.toolStripMainMenuItemLoupeView.Name = "toolStripMainMenuItemLoupeView";
			this.toolStripMainMenuItemLoupeView.Text = "ルーペ";
			this.toolStripMainMenuItemLoupeView.Click += new System.EventHandler(this.toolStripMainMenuItemLoupeView_Click);
			// 
			// toolStripMainMenuItemEditMessageView
			// 
			this.toolStripMainMenuItemEditMessageView.Name = "toolStripMainMenuItemEditMessageView";
			this.toolStripMainMenuItemEditMessageView.Text = "Message編集";
			this.toolStripMainMenuItemEditMessageView.Click += new System.EventHandler(this.toolStripMainMenuItemEditMessageView_Click);
			// 
			// toolStripMainMenuItemEditSoulMateView
			// 
			this.toolStripMainMenuItemEditSoulMateView.Name = "toolStripMainMenuItemEditSoulMateView";
			this.toolStripMainMenuItemEditSoulMateView.Text = "SoulMate編集";
			this.toolStripMainMenuItemEditSoulMateView.Click += new System.EventHandler(this.toolStripMainMenuItemEditSoulMateView_Click);
			// 
			// toolStripMainMenuItemEditStyleView
			// 
			this.toolStripMainMenuItemEditStyleView.Name = "toolStripMainMenuItemEditStyleView";
			this.toolStripMainMenuItemEditStyleView.Text = "スタイル編集";
			this.toolStripMainMenuItemEditStyleView.Click += new System.EventHandler(this.toolStripMainMenuItemEditStyleView_Click);
			// 
			// toolStripMainMenuSeparator9
			// 
			this.toolStripMainMenuSeparator9.Name = "toolStripMainMenuSeparator9";
			// 
			// toolStripMainMenuItemKeywordList
			// 
			this.toolStripMainMenuItemKeywordList.Name = "toolStripMainMenuItemKeywordList";
			this.toolStripMainMenuItemKeywordList.Text = "キーワード検索...";
			this.toolStripMainMenuItemKeywordList.Click += new System.EventHandler(this.toolStripMainMenuItemKeywordList_Click);
			// 
			// toolStripMainMenuItemTagList
			// 
			this.toolStripMainMenuItemTagList.Name = "toolStripMainMenuItemTagList";
			this.toolStripMainMenuItemTagList.Text = "タグ一覧";
			this.toolStripMainMenuItemTagList.Click += new System.EventHandler(this.toolStripMainMenuItemTagList_Click);
			// 
			// toolStripMainMenuItemCheckLinkToList
			// 
			this.toolStripMainMenuItemCheckLinkToList.Name = "toolStripMainMenuItemCheckLinkToList";
			this.toolStripMainMenuItemCheckLinkToList.Text = "リンクチェック";
			this.toolStripMainMenuItemCheckLinkToList.Click += new System.EventHandler(this.toolStripMainMenuItemCheckLinkToList_Click);
			// 
			// toolStripMainMenuSeparator10
			// 
			this.toolStripMainMenuSeparator10.Name = "toolStripMainMenuSeparator10";
			// 
			// toolStripMainMenuItemWikipediaDiver
			// 
			this.toolStripMainMenuItemWikipediaDiver.Name = "toolStripMainMenuItemWikipediaDiver";
			this.toolStripMainMenuItemWikipediaDiver.Text = "Wikipediaダイバー";
			this.toolStripMainMenuItemWikipediaDiver.Click += new System.EventHandler(this.toolStripMainMenuItemWikipediaDiver_Click);
			// 
			// toolStripMainMenuItemWindow
			// 
			this.toolStripMainMenuItemWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMainMenuItemNewWindow,
			this.toolStripMainMenuItemCascade,
			this.toolStripMainMenuItemTileHorizontal,
			this.toolStripMainMenuItemTileVertical});
			this.toolStripMainMenuItemWindow.Name = "toolStripMainMenuItemWindow";
			this.toolStripMainMenuItemWindow.Text = "ウィンドウ(&W)";
			// 
			// toolStripMainMenuItemNewWindow
			// 
			this.toolStripMainMenuItemNewWindow.Name = "toolStripMainMenuItemNewWindow";
			this.toolStripMainMenuItemNewWindow.Text = "新しいキャンバス(&N)";
			this.toolStripMainMenuItemNewWindow.Click += new System.EventHandler(this.toolStripMainMenuItemNewWindow_Click);
			// 
			// toolStripMainMenuItemCascade
			// 
			this.toolStripMainMenuItemCascade.Name = "toolStripMainMenuItemCascade";
			this.toolStripMainMenuItemCascade.Text = "重ねて表示(&C)";
			this.toolStripMainMenuItemCascade.Click += new System.EventHandler(this.toolStripMainMenuItemCascade_Click);
			// 
			// toolStripMainMenuItemTileHorizontal
			// 
			this.toolStripMainMenuItemTileHorizontal.Name = "toolStripMainMenuItemTileHorizontal";
			this.toolStripMainMenuItemTileHorizontal.Text = "上下に並べて表示(&H)";
			this.toolStripMainMenuItemTileHorizontal.Click += new System.EventHandler(this.toolStripMainMenuItemTileHorizontal_Click);
			// 
			// toolStripMainMenuItemTileVertical
			// 
			this.toolStripMainMenuItemTileVertical.Name = "toolStripMainMenuItemTileVertical";
			this.toolStripMainMenuItemTileVertical.Text = "左右に並べて表示(&V)";
			this.toolStripMainMenuItemTileVertical.Click += new System.EventHandler(this.toolStripMainMenuItemTileVertical_Click);
			// 
			// toolStripMainMenuItemHelp
			// 
			this.toolStripMainMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMainMenuItemVersion});
			this.toolStripMainMenuItemHelp.Name = "toolStripMainMenuItemHelp";
			this.toolStripMainMenuItemHelp.Text = "ヘルプ(&H)";
			// 
			// toolStripMainMenuItemVersion
			// 
			this.toolStripMainMenuItemVersion.Name = "toolStripMainMenuItemVersion";
			this.toolStripMainMenuItemVersion.Text = "バージョン情報(&A)...";
			this.toolStripMainMenuItemVersion.Click += new System.EventHandler(this.toolStripMainMenuItemVersion_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "SoulLinkMap ファイル (*.slm)|*.slm|すべてのファイル (*.*)|*.*";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "slm";
			this.saveFileDialog.Filter = "SoulLinkMap ファイル (*.slm)|*.slm";
			// 
			// folderBrowserDialog
			// 
			this.folderBrowserDialog.Description = "HTMLを出力するフォルダを選択してください";
			// 
			// GraphicsOwnerWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1000, 700);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "GraphicsOwnerWindow";
			this.Text = "SoulLinkMap";
			this.Load += new System.EventHandler(this.GraphicsOwnerWindow_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GraphicsOwnerWindow_FormClosing);
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemFile;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemNew;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemOpen;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemSave;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemSaveAs;
		private System.Windows.Forms.ToolStripSeparator toolStripMainMenuSeparator1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemExportHtml;
		private System.Windows.Forms.ToolStripSeparator toolStripMainMenuSeparator2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemPrintPreview;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemPrint;
		private System.Windows.Forms.ToolStripSeparator toolStripMainMenuSeparator3;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemExit;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemEdit;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemCopy;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemCopyAdd;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemPaste;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemMoveHere;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemDelete;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemSelectAll;
		private System.Windows.Forms.ToolStripSeparator toolStripMainMenuSeparator4;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemLock;
		private System.Windows.Forms.ToolStripSeparator toolStripMainMenuSeparator5;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemCopyCanvasToClipboard;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemCopySelectedToClipboard;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemCopyCanvasToFile;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemCopySelectedToFile;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemGo;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemReturnRoot;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemGoParentNode;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemGoChildNode;
		private System.Windows.Forms.ToolStripSeparator toolStripMainMenuSeparator6;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemBeforeBookmark;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemNextBookmark;
		private System.Windows.Forms.ToolStripSeparator toolStripMainMenuSeparator7;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemHistoryBack;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemHistoryGo;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemNodeHistory;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemView;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemDisplayGrid;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemDisplayZOrder;
		private System.Windows.Forms.ToolStripSeparator toolStripMainMenuSeparator8;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemRefreshOverlook;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemTool;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemDrawTool;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemExtraView;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemTreeView;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemFullView;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemLoupeView;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemEditMessageView;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemEditSoulMateView;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemEditStyleView;
		private System.Windows.Forms.ToolStripSeparator toolStripMainMenuSeparator9;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemKeywordList;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemTagList;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemCheckLinkToList;
		private System.Windows.Forms.ToolStripSeparator toolStripMainMenuSeparator10;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemWikipediaDiver;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemWindow;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemNewWindow;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemCascade;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemTileHorizontal;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemTileVertical;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemHelp;
		private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemVersion;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
	}
}
