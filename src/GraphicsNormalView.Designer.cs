using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoulLinkMap
{
	partial class GraphicsNormalView
	{
		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。フィールドは GraphicsNormalView.cs、Dispose は GraphicsNormalView.ShortcutActions.cs にあります。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pctMessage = new PictureBox();
			this.hScrollBar1 = new HScrollBar();
			this.vScrollBar1 = new VScrollBar();
			this.statusStrip = new StatusStrip();
			this.toolStripStatusMouseGesture = new ToolStripStatusLabel();
			this.toolStripStatusMouseGestureShortcutName = new ToolStripStatusLabel();
			this.toolStripStatusDummy = new ToolStripStatusLabel();
			this.toolStripStatusSelectedItemCount = new ToolStripStatusLabel();
			this.toolStripSplitButtonCanvasRate = new ToolStripSplitButton();
			this.toolStripMenuItemCanvasRatePlus = new ToolStripMenuItem();
			this.toolStripMenuItemCanvasRateMinus = new ToolStripMenuItem();
			this.toolStripSeparator11 = new ToolStripSeparator();
			this.toolStripMenuItemCanvasRate_016 = new ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_025 = new ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_033 = new ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_050 = new ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_066 = new ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_075 = new ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_085 = new ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_100 = new ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_125 = new ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_150 = new ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_200 = new ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_300 = new ToolStripMenuItem();
			this.btnChangeView = new Button();
			this.chkTreeViewMode = new CheckBox();
			this.chkSimpleDisplayView = new CheckBox();
			this.pctLocation = new PictureBox();
			this.lblMenu = new Label();
			this.lblPaintCount = new Label();
			this.pctScreen = new PictureBox();
			this.saveFileDialog1 = new SaveFileDialog();
			// 図形が無い場所の右クリックメニュー
			this.contextMenuGraphics = new ContextMenuStrip(this.components);
			this.toolStripMenuItemGoBackHistory = new ToolStripMenuItem();
			this.toolStripMenuItemForwardHistory = new ToolStripMenuItem();
			this.toolStripSeparator18 = new ToolStripSeparator();
			this.toolStripMenuItemReturnRoot = new ToolStripMenuItem();
			this.toolStripSeparator12 = new ToolStripSeparator();
			this.toolStripMenuItemOverlookViewBody = new ToolStripMenuItem();
			this.toolStripMenuItemOverlookViewSoul = new ToolStripMenuItem();
			this.toolStripMenuItemReturn = new ToolStripMenuItem();
			this.toolStripSeparator19 = new ToolStripSeparator();
			this.toolStripMenuItemOverlookViewSettings = new ToolStripMenuItem();
			this.toolStripMenuItemOverlookItemPositionRefresh = new ToolStripMenuItem();
			this.toolStripSeparator22 = new ToolStripSeparator();
			this.toolStripMenuItemSync = new ToolStripMenuItem();
			this.toolStripMenuItemSyncSend = new ToolStripMenuItem();
			this.toolStripMenuItemSyncReceive = new ToolStripMenuItem();
			this.toolStripSeparator4 = new ToolStripSeparator();
			this.toolStripMenuItemCloneWindow = new ToolStripMenuItem();
			this.toolStripSeparator5 = new ToolStripSeparator();
			this.toolStripMenuItemClonePaste = new ToolStripMenuItem();
			this.toolStripMenuItemMoveHere = new ToolStripMenuItem();
			this.toolStripSeparator15 = new ToolStripSeparator();
			this.toolStripMenuItemAutoLiningUp2 = new ToolStripMenuItem();
			this.toolStripSeparator16 = new ToolStripSeparator();
			this.toolStripMenuItemDrawChildItems = new ToolStripMenuItem();
			this.toolStripSeparator27 = new ToolStripSeparator();
			this.toolStripMenuItemKeywordList = new ToolStripMenuItem();
			this.toolStripMenuItemTagList = new ToolStripMenuItem();
			this.toolStripSeparator10 = new ToolStripSeparator();
			this.toolStripMenuItemBookMarkOff = new ToolStripMenuItem();
			this.toolStripMenuItemBookMarkOffCurrentNodeOnly = new ToolStripMenuItem();
			this.toolStripMenuItemBookMarkOffCurrentNodeReflexive = new ToolStripMenuItem();
			this.toolStripMenuItemBookMarkOffRootReflexive = new ToolStripMenuItem();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.toolStripMenuItemImportOrExport = new ToolStripMenuItem();
			this.toolStripMenuItemImport = new ToolStripMenuItem();
			this.toolStripMenuItemExport = new ToolStripMenuItem();
			this.toolStripSeparator20 = new ToolStripSeparator();
			this.toolStripMenuItemCurrentNodeProperty = new ToolStripMenuItem();
			// 複数選択時の右クリックメニュー
			this.contextMenuGraphcisMultiple = new ContextMenuStrip(this.components);
			this.toolStripMenuItemCopy = new ToolStripMenuItem();
			this.toolStripMenuItemCopyAdd = new ToolStripMenuItem();
			this.toolStripSeparator35 = new ToolStripSeparator();
			this.toolStripMenuItemSoulMateEachOther = new ToolStripMenuItem();
			this.toolStripMenuItemRemoveAllSoulMate = new ToolStripMenuItem();
			this.toolStripSeparator13 = new ToolStripSeparator();
			this.toolStripMenuItemBookMarkOn = new ToolStripMenuItem();
			this.toolStripSeparator7 = new ToolStripSeparator();
			this.toolStripMenuItemEditProperty = new ToolStripMenuItem();
			this.toolStripSeparator21 = new ToolStripSeparator();
			this.toolStripMenuItemEditLinkToList = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.toolStripMenuItemLiningUp = new ToolStripMenuItem();
			this.toolStripMenuItemLiningUpLeft = new ToolStripMenuItem();
			this.toolStripMenuItemLiningUpCenterOfH = new ToolStripMenuItem();
			this.toolStripMenuItemLiningUpRight = new ToolStripMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.toolStripMenuItemLiningUpTop = new ToolStripMenuItem();
			this.toolStripMenuItemLiningUpCenterOfV = new ToolStripMenuItem();
			this.toolStripMenuItemLiningUpBottom = new ToolStripMenuItem();
			this.toolStripMenuItemArrangeSameSize = new ToolStripMenuItem();
			this.toolStripMenuItemArrangeSameSizeWidth = new ToolStripMenuItem();
			this.toolStripMenuItemArrangeSameSizeHeight = new ToolStripMenuItem();
			this.toolStripMenuItemArrangeSameSizeBoth = new ToolStripMenuItem();
			this.toolStripMenuItemLayoutHorizontal = new ToolStripMenuItem();
			this.toolStripMenuItemLayoutHorizontalEqual = new ToolStripMenuItem();
			this.toolStripMenuItemLayoutHorizontalWiden = new ToolStripMenuItem();
			this.toolStripMenuItemLayoutHorizontalNarrow = new ToolStripMenuItem();
			this.toolStripSeparator9 = new ToolStripSeparator();
			this.toolStripMenuItemLayoutHorizontalRemove = new ToolStripMenuItem();
			this.toolStripMenuItemLayoutVertical = new ToolStripMenuItem();
			this.toolStripMenuItemLayoutVerticalEqual = new ToolStripMenuItem();
			this.toolStripMenuItemLayoutVerticalWiden = new ToolStripMenuItem();
			this.toolStripMenuItemLayoutVerticalNarrow = new ToolStripMenuItem();
			this.toolStripSeparator23 = new ToolStripSeparator();
			this.toolStripMenuItemLayoutVerticalRemove = new ToolStripMenuItem();
			this.toolStripSeparator17 = new ToolStripSeparator();
			this.toolStripMenuItemAutoLiningUp = new ToolStripMenuItem();
			this.toolStripSeparatorDrawLine = new ToolStripSeparator();
			this.toolStripMenuItemDrawLine = new ToolStripMenuItem();
			this.toolStripSeparator14 = new ToolStripSeparator();
			this.toolStripMenuItemDelete = new ToolStripMenuItem();
			// 俯瞰View用の小窓メニュー
			this.contextMenuSmallMenu = new ContextMenuStrip(this.components);
			this.toolStripSmallMenuItemPosition = new ToolStripMenuItem();
			this.toolStripSmallMenuItemPositionCenter = new ToolStripMenuItem();
			this.toolStripSmallMenuItemPositionLeftTop = new ToolStripMenuItem();
			this.toolStripSmallMenuItemPositionLeftBottom = new ToolStripMenuItem();
			this.toolStripSmallMenuItemPositionRightTop = new ToolStripMenuItem();
			this.toolStripSmallMenuItemPositionRightBottom = new ToolStripMenuItem();
			this.toolStripSeparator6 = new ToolStripSeparator();
			this.toolStripSmallMenuItemOverlookBodyExtendParent = new ToolStripMenuItem();
			this.toolStripComboBoxOverlookBodyExtendParentCount = new ToolStripComboBox();
			this.toolStripSmallMenuItemOverlookBodyExtendChild = new ToolStripMenuItem();
			this.toolStripComboBoxOverlookBodyExtendChildCount = new ToolStripComboBox();
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection = new ToolStripMenuItem();
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight = new ToolStripMenuItem();
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft = new ToolStripMenuItem();
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom = new ToolStripMenuItem();
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop = new ToolStripMenuItem();
			this.toolStripSeparator8 = new ToolStripSeparator();
			this.toolStripSmallMenuItemOverlookSoulExtendChild = new ToolStripMenuItem();
			this.toolStripComboBoxOverlookSoulExtendChildCount = new ToolStripComboBox();
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection = new ToolStripMenuItem();
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight = new ToolStripMenuItem();
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft = new ToolStripMenuItem();
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom = new ToolStripMenuItem();
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop = new ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.pctMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctLocation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctScreen)).BeginInit();
			this.statusStrip.SuspendLayout();
			this.contextMenuGraphics.SuspendLayout();
			this.contextMenuGraphcisMultiple.SuspendLayout();
			this.contextMenuSmallMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnChangeView / chkTreeViewMode / chkSimpleDisplayView / pctLocation / lblMenu
			// 
			this.btnChangeView.FlatStyle = FlatStyle.Flat;
			this.btnChangeView.Location = new Point(2, 2);
			this.btnChangeView.Name = "btnChangeView";
			this.btnChangeView.Size = new Size(50, 21);
			this.btnChangeView.Text = "Normal";
			this.btnChangeView.Click += new EventHandler(this.btnChangeView_Click);
			this.chkTreeViewMode.Appearance = Appearance.Button;
			this.chkTreeViewMode.FlatStyle = FlatStyle.Flat;
			this.chkTreeViewMode.Location = new Point(54, 2);
			this.chkTreeViewMode.Name = "chkTreeViewMode";
			this.chkTreeViewMode.Size = new Size(40, 21);
			this.chkTreeViewMode.Text = "1-1";
			this.chkTreeViewMode.TextAlign = ContentAlignment.MiddleCenter;
			this.chkTreeViewMode.CheckedChanged += new EventHandler(this.chkTreeViewMode_CheckedChanged);
			this.chkSimpleDisplayView.Appearance = Appearance.Button;
			this.chkSimpleDisplayView.FlatStyle = FlatStyle.Flat;
			this.chkSimpleDisplayView.Location = new Point(96, 2);
			this.chkSimpleDisplayView.Name = "chkSimpleDisplayView";
			this.chkSimpleDisplayView.Size = new Size(40, 21);
			this.chkSimpleDisplayView.Text = "簡易";
			this.chkSimpleDisplayView.TextAlign = ContentAlignment.MiddleCenter;
			this.chkSimpleDisplayView.CheckedChanged += new EventHandler(this.chkSimpleDisplayView_CheckedChanged);
			this.pctLocation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.pctLocation.Location = new Point(138, 2);
			this.pctLocation.Name = "pctLocation";
			this.pctLocation.Size = new Size(440, 21);
			this.pctLocation.Paint += new PaintEventHandler(this.pctLocation_Paint);
			this.lblMenu.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lblMenu.Image = SoulLinkMap.Properties.Resources.menuSmallUnAvailable;
			this.lblMenu.Location = new Point(581, 4);
			this.lblMenu.Name = "lblMenu";
			this.lblMenu.Size = new Size(17, 17);
			this.lblMenu.Click += new EventHandler(this.lblMenu_Click);
			this.lblMenu.MouseEnter += new EventHandler(this.lblMenu_MouseEnter);
			this.lblMenu.MouseLeave += new EventHandler(this.lblMenu_MouseLeave);
			this.lblPaintCount.Location = new Point(4, 30);
			this.lblPaintCount.Name = "lblPaintCount";
			this.lblPaintCount.Size = new Size(40, 12);
			this.lblPaintCount.Text = "0";
			this.lblPaintCount.Visible = false;
			// 
			// pctScreen / hScrollBar1 / vScrollBar1 / pctMessage
			// 
			this.pctScreen.AllowDrop = true;
			this.pctScreen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.pctScreen.BackColor = Color.White;
			this.pctScreen.Location = new Point(0, 25);
			this.pctScreen.Name = "pctScreen";
			this.pctScreen.Size = new Size(583, 320);
			this.pctScreen.Paint += new PaintEventHandler(this.pctScreen_Paint);
			this.pctScreen.MouseDown += new MouseEventHandler(this.pctScreen_MouseDown);
			this.pctScreen.MouseMove += new MouseEventHandler(this.pctScreen_MouseMove);
			this.pctScreen.MouseUp += new MouseEventHandler(this.pctScreen_MouseUp);
			this.pctScreen.DragEnter += new DragEventHandler(this.pctScreen_DragEnter);
			this.pctScreen.DragOver += new DragEventHandler(this.pctScreen_DragOver);
			this.pctScreen.DragLeave += new EventHandler(this.pctScreen_DragLeave);
			this.pctScreen.DragDrop += new DragEventHandler(this.pctScreen_DragDrop);
			this.pctScreen.QueryContinueDrag += new QueryContinueDragEventHandler(this.pctScreen_QueryContinueDrag);
			this.hScrollBar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.hScrollBar1.Location = new Point(0, 345);
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new Size(583, 17);
			this.hScrollBar1.SmallChange = 10;
			this.hScrollBar1.ValueChanged += new EventHandler(this.hScrollBar1_ValueChanged);
			this.vScrollBar1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.vScrollBar1.Location = new Point(583, 25);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new Size(17, 320);
			this.vScrollBar1.SmallChange = 10;
			this.vScrollBar1.ValueChanged += new EventHandler(this.vScrollBar1_ValueChanged);
			this.pctMessage.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.pctMessage.Location = new Point(0, 362);
			this.pctMessage.Name = "pctMessage";
			this.pctMessage.Size = new Size(600, 16);
			this.pctMessage.Paint += new PaintEventHandler(this.pctMessage_Paint);
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new ToolStripItem[] {
				this.toolStripSplitButtonCanvasRate,
				this.toolStripStatusMouseGesture,
				this.toolStripStatusMouseGestureShortcutName,
				this.toolStripStatusDummy,
				this.toolStripStatusSelectedItemCount});
			this.statusStrip.Name = "statusStrip";
			this.toolStripStatusMouseGesture.Name = "toolStripStatusMouseGesture";
			this.toolStripStatusMouseGestureShortcutName.Name = "toolStripStatusMouseGestureShortcutName";
			this.toolStripStatusDummy.Name = "toolStripStatusDummy";
			this.toolStripStatusDummy.Spring = true;
			this.toolStripStatusSelectedItemCount.Name = "toolStripStatusSelectedItemCount";
			this.toolStripSplitButtonCanvasRate.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolStripSplitButtonCanvasRate.DropDownItems.AddRange(new ToolStripItem[] {
				this.toolStripMenuItemCanvasRatePlus,
				this.toolStripMenuItemCanvasRateMinus,
				this.toolStripSeparator11,
				this.toolStripMenuItemCanvasRate_016,
				this.toolStripMenuItemCanvasRate_025,
				this.toolStripMenuItemCanvasRate_033,
				this.toolStripMenuItemCanvasRate_050,
				this.toolStripMenuItemCanvasRate_066,
				this.toolStripMenuItemCanvasRate_075,
				this.toolStripMenuItemCanvasRate_085,
				this.toolStripMenuItemCanvasRate_100,
				this.toolStripMenuItemCanvasRate_125,
				this.toolStripMenuItemCanvasRate_150,
				this.toolStripMenuItemCanvasRate_200,
				this.toolStripMenuItemCanvasRate_300});
			this.toolStripSplitButtonCanvasRate.Name = "toolStripSplitButtonCanvasRate";
			this.toolStripSplitButtonCanvasRate.Text = "100%";
			this.toolStripSplitButtonCanvasRate.ButtonClick += new EventHandler(this.toolStripSplitButtonCanvasRate_ButtonClick);
			this.toolStripMenuItemCanvasRatePlus.Name = "toolStripMenuItemCanvasRatePlus";
			this.toolStripMenuItemCanvasRatePlus.Text = "拡大    Ctrl +";
			this.toolStripMenuItemCanvasRatePlus.Click += new EventHandler(this.toolStripMenuItemCanvasRatePlus_Click);
			this.toolStripMenuItemCanvasRateMinus.Name = "toolStripMenuItemCanvasRateMinus";
			this.toolStripMenuItemCanvasRateMinus.Text = "縮小    Ctrl -";
			this.toolStripMenuItemCanvasRateMinus.Click += new EventHandler(this.toolStripMenuItemCanvasRateMinus_Click);
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripMenuItemCanvasRate_016.Name = "toolStripMenuItemCanvasRate_016";
			this.toolStripMenuItemCanvasRate_016.Text = "16%";
			this.toolStripMenuItemCanvasRate_016.Click += new EventHandler(this.toolStripMenuItemCanvasRate_016_Click);
			this.toolStripMenuItemCanvasRate_025.Name = "toolStripMenuItemCanvasRate_025";
			this.toolStripMenuItemCanvasRate_025.Text = "25%";
			this.toolStripMenuItemCanvasRate_025.Click += new EventHandler(this.toolStripMenuItemCanvasRate_025_Click);
			this.toolStripMenuItemCanvasRate_033.Name = "toolStripMenuItemCanvasRate_033";
			this.toolStripMenuItemCanvasRate_033.Text = "33%";
			this.toolStripMenuItemCanvasRate_033.Click += new EventHandler(this.toolStripMenuItemCanvasRate_033_Click);
			this.toolStripMenuItemCanvasRate_050.Name = "toolStripMenuItemCanvasRate_050";
			this.toolStripMenuItemCanvasRate_050.Text = "50%";
			this.toolStripMenuItemCanvasRate_050.Click += new EventHandler(this.toolStripMenuItemCanvasRate_050_Click);
			this.toolStripMenuItemCanvasRate_066.Name = "toolStripMenuItemCanvasRate_066";
			this.toolStripMenuItemCanvasRate_066.Text = "66%";
			this.toolStripMenuItemCanvasRate_066.Click += new EventHandler(this.toolStripMenuItemCanvasRate_066_Click);
			this.toolStripMenuItemCanvasRate_075.Name = "toolStripMenuItemCanvasRate_075";
			this.toolStripMenuItemCanvasRate_075.Text = "75%";
			this.toolStripMenuItemCanvasRate_075.Click += new EventHandler(this.toolStripMenuItemCanvasRate_075_Click);
			this.toolStripMenuItemCanvasRate_085.Name = "toolStripMenuItemCanvasRate_085";
			this.toolStripMenuItemCanvasRate_085.Text = "85%";
			this.toolStripMenuItemCanvasRate_085.Click += new EventHandler(this.toolStripMenuItemCanvasRate_085_Click);
			this.toolStripMenuItemCanvasRate_100.Name = "toolStripMenuItemCanvasRate_100";
			this.toolStripMenuItemCanvasRate_100.Text = "100%";
			this.toolStripMenuItemCanvasRate_100.Click += new EventHandler(this.toolStripMenuItemCanvasRate_100_Click);
			this.toolStripMenuItemCanvasRate_125.Name = "toolStripMenuItemCanvasRate_125";
			this.toolStripMenuItemCanvasRate_125.Text = "125%";
			this.toolStripMenuItemCanvasRate_125.Click += new EventHandler(this.toolStripMenuItemCanvasRate_125_Click);
			this.toolStripMenuItemCanvasRate_150.Name = "toolStripMenuItemCanvasRate_150";
			this.toolStripMenuItemCanvasRate_150.Text = "150%";
			this.toolStripMenuItemCanvasRate_150.Click += new EventHandler(this.toolStripMenuItemCanvasRate_150_Click);
			this.toolStripMenuItemCanvasRate_200.Name = "toolStripMenuItemCanvasRate_200";
			this.toolStripMenuItemCanvasRate_200.Text = "200%";
			this.toolStripMenuItemCanvasRate_200.Click += new EventHandler(this.toolStripMenuItemCanvasRate_200_Click);
			this.toolStripMenuItemCanvasRate_300.Name = "toolStripMenuItemCanvasRate_300";
			this.toolStripMenuItemCanvasRate_300.Text = "300%";
			this.toolStripMenuItemCanvasRate_300.Click += new EventHandler(this.toolStripMenuItemCanvasRate_300_Click);
			// 
			// contextMenuGraphics
			// 
			this.contextMenuGraphics.Items.AddRange(new ToolStripItem[] {
				this.toolStripMenuItemGoBackHistory,
				this.toolStripMenuItemForwardHistory,
				this.toolStripSeparator18,
				this.toolStripMenuItemReturnRoot,
				this.toolStripSeparator12,
				this.toolStripMenuItemOverlookViewBody,
				this.toolStripMenuItemOverlookViewSoul,
				this.toolStripMenuItemReturn,
				this.toolStripSeparator19,
				this.toolStripMenuItemOverlookViewSettings,
				this.toolStripMenuItemOverlookItemPositionRefresh,
				this.toolStripSeparator22,
				this.toolStripMenuItemSync,
				this.toolStripSeparator4,
				this.toolStripMenuItemCloneWindow,
				this.toolStripSeparator5,
				this.toolStripMenuItemClonePaste,
				this.toolStripMenuItemMoveHere,
				this.toolStripSeparator15,
				this.toolStripMenuItemAutoLiningUp2,
				this.toolStripSeparator16,
				this.toolStripMenuItemDrawChildItems,
				this.toolStripSeparator27,
				this.toolStripMenuItemKeywordList,
				this.toolStripMenuItemTagList,
				this.toolStripSeparator10,
				this.toolStripMenuItemBookMarkOff,
				this.toolStripSeparator3,
				this.toolStripMenuItemImportOrExport,
				this.toolStripSeparator20,
				this.toolStripMenuItemCurrentNodeProperty});
			this.contextMenuGraphics.Name = "contextMenuGraphics";
			this.toolStripMenuItemGoBackHistory.Name = "toolStripMenuItemGoBackHistory";
			this.toolStripMenuItemGoBackHistory.Text = "履歴を戻る(&B)";
			this.toolStripMenuItemGoBackHistory.Click += new EventHandler(this.toolStripMenuItemGoBackHistory_Click);
			this.toolStripMenuItemForwardHistory.Name = "toolStripMenuItemForwardHistory";
			this.toolStripMenuItemForwardHistory.Text = "履歴を進む(&F)";
			this.toolStripMenuItemForwardHistory.Click += new EventHandler(this.toolStripMenuItemForwardHistory_Click);
			this.toolStripSeparator18.Name = "toolStripSeparator18";
			this.toolStripMenuItemReturnRoot.Name = "toolStripMenuItemReturnRoot";
			this.toolStripMenuItemReturnRoot.Text = "Rootノードへ移動(&R)";
			this.toolStripMenuItemReturnRoot.Click += new EventHandler(this.toolStripMenuItemReturnRoot_Click);
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripMenuItemOverlookViewBody.Name = "toolStripMenuItemOverlookViewBody";
			this.toolStripMenuItemOverlookViewBody.Text = "俯瞰View(Body)に切り替える(&H)";
			this.toolStripMenuItemOverlookViewBody.Click += new EventHandler(this.toolStripMenuItemOverlookViewBody_Click);
			this.toolStripMenuItemOverlookViewSoul.Name = "toolStripMenuItemOverlookViewSoul";
			this.toolStripMenuItemOverlookViewSoul.Text = "俯瞰View(Soul)に切り替える(&S)";
			this.toolStripMenuItemOverlookViewSoul.Click += new EventHandler(this.toolStripMenuItemOverlookViewSoul_Click);
			this.toolStripMenuItemReturn.Name = "toolStripMenuItemReturn";
			this.toolStripMenuItemReturn.Text = "通常Viewに切り替える(&N)";
			this.toolStripMenuItemReturn.Click += new EventHandler(this.toolStripMenuItemReturn_Click);
			this.toolStripSeparator19.Name = "toolStripSeparator19";
			this.toolStripMenuItemOverlookViewSettings.Name = "toolStripMenuItemOverlookViewSettings";
			this.toolStripMenuItemOverlookViewSettings.Text = "俯瞰Viewの設定(&O)...";
			this.toolStripMenuItemOverlookViewSettings.Click += new EventHandler(this.toolStripMenuItemOverlookViewSettings_Click);
			this.toolStripMenuItemOverlookItemPositionRefresh.Name = "toolStripMenuItemOverlookItemPositionRefresh";
			this.toolStripMenuItemOverlookItemPositionRefresh.Text = "表示アイテムの配置を更新(&E)";
			this.toolStripMenuItemOverlookItemPositionRefresh.Click += new EventHandler(this.toolStripMenuItemOverlookItemPositionRefresh_Click);
			this.toolStripSeparator22.Name = "toolStripSeparator22";
			this.toolStripMenuItemSync.DropDownItems.AddRange(new ToolStripItem[] {
				this.toolStripMenuItemSyncSend,
				this.toolStripMenuItemSyncReceive});
			this.toolStripMenuItemSync.Name = "toolStripMenuItemSync";
			this.toolStripMenuItemSync.Text = "他キャンバスとの連携(&Z)";
			this.toolStripMenuItemSyncSend.CheckOnClick = true;
			this.toolStripMenuItemSyncSend.Name = "toolStripMenuItemSyncSend";
			this.toolStripMenuItemSyncSend.Text = "カレントノードの同期を送る(&S)";
			this.toolStripMenuItemSyncSend.CheckedChanged += new EventHandler(this.toolStripMenuItemSyncSendReceive_CheckedChanged);
			this.toolStripMenuItemSyncReceive.CheckOnClick = true;
			this.toolStripMenuItemSyncReceive.Name = "toolStripMenuItemSyncReceive";
			this.toolStripMenuItemSyncReceive.Text = "カレントノードの同期を受け入れる(&R)";
			this.toolStripMenuItemSyncReceive.CheckedChanged += new EventHandler(this.toolStripMenuItemSyncSendReceive_CheckedChanged);
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripMenuItemCloneWindow.Name = "toolStripMenuItemCloneWindow";
			this.toolStripMenuItemCloneWindow.Text = "ウィンドウを複製(&W)";
			this.toolStripMenuItemCloneWindow.Click += new EventHandler(this.toolStripMenuItemCloneWindow_Click);
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripMenuItemClonePaste.Name = "toolStripMenuItemClonePaste";
			this.toolStripMenuItemClonePaste.Text = "ここに貼り付け(&V)";
			this.toolStripMenuItemClonePaste.Click += new EventHandler(this.toolStripMenuItemClonePaste_Click);
			this.toolStripMenuItemMoveHere.Name = "toolStripMenuItemMoveHere";
			this.toolStripMenuItemMoveHere.Text = "ここに移動(&M)";
			this.toolStripMenuItemMoveHere.Click += new EventHandler(this.toolStripMenuItemMoveHere_Click);
			this.toolStripSeparator15.Name = "toolStripSeparator15";
			this.toolStripMenuItemAutoLiningUp2.Name = "toolStripMenuItemAutoLiningUp2";
			this.toolStripMenuItemAutoLiningUp2.Text = "自動整列(&L)...";
			this.toolStripMenuItemAutoLiningUp2.Click += new EventHandler(this.toolStripMenuItemAutoLiningUp_Click);
			this.toolStripSeparator16.Name = "toolStripSeparator16";
			this.toolStripMenuItemDrawChildItems.CheckOnClick = true;
			this.toolStripMenuItemDrawChildItems.Name = "toolStripMenuItemDrawChildItems";
			this.toolStripMenuItemDrawChildItems.Text = "文字列を子アイテムに描画(&C)";
			this.toolStripMenuItemDrawChildItems.Click += new EventHandler(this.toolStripMenuItemDrawChildItems_Click);
			this.toolStripSeparator27.Name = "toolStripSeparator27";
			this.toolStripMenuItemKeywordList.Name = "toolStripMenuItemKeywordList";
			this.toolStripMenuItemKeywordList.Text = "キーワード検索(&K)...";
			this.toolStripMenuItemKeywordList.Click += new EventHandler(this.toolStripMenuItemKeywordList_Click);
			this.toolStripMenuItemTagList.Name = "toolStripMenuItemTagList";
			this.toolStripMenuItemTagList.Text = "タグ一覧(&T)...";
			this.toolStripMenuItemTagList.Click += new EventHandler(this.toolStripMenuItemTagList_Click);
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripMenuItemBookMarkOff.DropDownItems.AddRange(new ToolStripItem[] {
				this.toolStripMenuItemBookMarkOffCurrentNodeOnly,
				this.toolStripMenuItemBookMarkOffCurrentNodeReflexive,
				this.toolStripMenuItemBookMarkOffRootReflexive});
			this.toolStripMenuItemBookMarkOff.Name = "toolStripMenuItemBookMarkOff";
			this.toolStripMenuItemBookMarkOff.Text = "ブックマークを解除(&U)";
			this.toolStripMenuItemBookMarkOffCurrentNodeOnly.Name = "toolStripMenuItemBookMarkOffCurrentNodeOnly";
			this.toolStripMenuItemBookMarkOffCurrentNodeOnly.Text = "カレントノード内のみ(&C)";
			this.toolStripMenuItemBookMarkOffCurrentNodeOnly.Click += new EventHandler(this.toolStripMenuItemBookMarkOffCurrentNodeOnly_Click);
			this.toolStripMenuItemBookMarkOffCurrentNodeReflexive.Name = "toolStripMenuItemBookMarkOffCurrentNodeReflexive";
			this.toolStripMenuItemBookMarkOffCurrentNodeReflexive.Text = "カレントノードから再帰的に(&R)";
			this.toolStripMenuItemBookMarkOffCurrentNodeReflexive.Click += new EventHandler(this.toolStripMenuItemBookMarkOffCurrentNodeReflexive_Click);
			this.toolStripMenuItemBookMarkOffRootReflexive.Name = "toolStripMenuItemBookMarkOffRootReflexive";
			this.toolStripMenuItemBookMarkOffRootReflexive.Text = "Rootノードから再帰的に(&A)";
			this.toolStripMenuItemBookMarkOffRootReflexive.Click += new EventHandler(this.toolStripMenuItemBookMarkOffRootReflexive_Click);
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripMenuItemImportOrExport.DropDownItems.AddRange(new ToolStripItem[] {
				this.toolStripMenuItemImport,
				this.toolStripMenuItemExport});
			this.toolStripMenuItemImportOrExport.Name = "toolStripMenuItemImportOrExport";
			this.toolStripMenuItemImportOrExport.Text = "インポート／エクスポート(&X)";
			this.toolStripMenuItemImport.Name = "toolStripMenuItemImport";
			this.toolStripMenuItemImport.Text = "インポート(&I)";
			this.toolStripMenuItemImport.Click += new EventHandler(this.toolStripMenuItemImport_Click);
			this.toolStripMenuItemExport.Name = "toolStripMenuItemExport";
			this.toolStripMenuItemExport.Text = "エクスポート(&O)";
			this.toolStripMenuItemExport.Click += new EventHandler(this.toolStripMenuItemExport_Click);
			this.toolStripSeparator20.Name = "toolStripSeparator20";
			this.toolStripMenuItemCurrentNodeProperty.Name = "toolStripMenuItemCurrentNodeProperty";
			this.toolStripMenuItemCurrentNodeProperty.Text = "カレントノードの書式を設定する(&P)";
			this.toolStripMenuItemCurrentNodeProperty.Click += new EventHandler(this.toolStripMenuItemCurrentNodeProperty_Click);
			// 
			// contextMenuGraphcisMultiple
			// 
			this.contextMenuGraphcisMultiple.Items.AddRange(new ToolStripItem[] {
				this.toolStripMenuItemCopy,
				this.toolStripMenuItemCopyAdd,
				this.toolStripSeparator35,
				this.toolStripMenuItemSoulMateEachOther,
				this.toolStripMenuItemRemoveAllSoulMate,
				this.toolStripSeparator13,
				this.toolStripMenuItemBookMarkOn,
				this.toolStripSeparator7,
				this.toolStripMenuItemEditProperty,
				this.toolStripSeparator21,
				this.toolStripMenuItemEditLinkToList,
				this.toolStripSeparator1,
				this.toolStripMenuItemLiningUp,
				this.toolStripMenuItemArrangeSameSize,
				this.toolStripMenuItemLayoutHorizontal,
				this.toolStripMenuItemLayoutVertical,
				this.toolStripSeparator17,
				this.toolStripMenuItemAutoLiningUp,
				this.toolStripSeparatorDrawLine,
				this.toolStripMenuItemDrawLine,
				this.toolStripSeparator14,
				this.toolStripMenuItemDelete});
			this.contextMenuGraphcisMultiple.Name = "contextMenuGraphcisMultiple";
			this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
			this.toolStripMenuItemCopy.Text = "コピー(&C)";
			this.toolStripMenuItemCopy.Click += new EventHandler(this.toolStripMenuItemCopy_Click);
			this.toolStripMenuItemCopyAdd.Name = "toolStripMenuItemCopyAdd";
			this.toolStripMenuItemCopyAdd.Text = "コピー(追加)(&N)";
			this.toolStripMenuItemCopyAdd.Click += new EventHandler(this.toolStripMenuItemCopyAdd_Click);
			this.toolStripSeparator35.Name = "toolStripSeparator35";
			this.toolStripMenuItemSoulMateEachOther.Name = "toolStripMenuItemSoulMateEachOther";
			this.toolStripMenuItemSoulMateEachOther.Text = "相互にSoulMateにする(&M)";
			this.toolStripMenuItemSoulMateEachOther.Click += new EventHandler(this.toolStripMenuItemSoulMateEachOther_Click);
			this.toolStripMenuItemRemoveAllSoulMate.Name = "toolStripMenuItemRemoveAllSoulMate";
			this.toolStripMenuItemRemoveAllSoulMate.Text = "SoulMateを解除する(&R)";
			this.toolStripMenuItemRemoveAllSoulMate.Click += new EventHandler(this.toolStripMenuItemRemoveAllSoulMate_Click);
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			this.toolStripMenuItemBookMarkOn.Name = "toolStripMenuItemBookMarkOn";
			this.toolStripMenuItemBookMarkOn.Text = "ブックマークに設定(&F)";
			this.toolStripMenuItemBookMarkOn.Click += new EventHandler(this.toolStripMenuItemBookMarkOn_Click);
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripMenuItemEditProperty.Name = "toolStripMenuItemEditProperty";
			this.toolStripMenuItemEditProperty.Text = "書式を一括設定する(&S)";
			this.toolStripMenuItemEditProperty.Click += new EventHandler(this.toolStripMenuItemEditProperty_Click);
			this.toolStripSeparator21.Name = "toolStripSeparator21";
			this.toolStripMenuItemEditLinkToList.Name = "toolStripMenuItemEditLinkToList";
			this.toolStripMenuItemEditLinkToList.Text = "リンク先を編集する(&Q)";
			this.toolStripMenuItemEditLinkToList.Click += new EventHandler(this.toolStripMenuItemEditLinkToList_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripMenuItemLiningUp.DropDownItems.AddRange(new ToolStripItem[] {
				this.toolStripMenuItemLiningUpLeft,
				this.toolStripMenuItemLiningUpCenterOfH,
				this.toolStripMenuItemLiningUpRight,
				this.toolStripSeparator2,
				this.toolStripMenuItemLiningUpTop,
				this.toolStripMenuItemLiningUpCenterOfV,
				this.toolStripMenuItemLiningUpBottom});
			this.toolStripMenuItemLiningUp.Name = "toolStripMenuItemLiningUp";
			this.toolStripMenuItemLiningUp.Text = "位置を揃える(&A)";
			this.toolStripMenuItemLiningUpLeft.Name = "toolStripMenuItemLiningUpLeft";
			this.toolStripMenuItemLiningUpLeft.Text = "左(&L)";
			this.toolStripMenuItemLiningUpLeft.Click += new EventHandler(this.toolStripMenuItemLiningUpLeft_Click);
			this.toolStripMenuItemLiningUpCenterOfH.Name = "toolStripMenuItemLiningUpCenterOfH";
			this.toolStripMenuItemLiningUpCenterOfH.Text = "左右中央(&C)";
			this.toolStripMenuItemLiningUpCenterOfH.Click += new EventHandler(this.toolStripMenuItemLiningUpCenterOfH_Click);
			this.toolStripMenuItemLiningUpRight.Name = "toolStripMenuItemLiningUpRight";
			this.toolStripMenuItemLiningUpRight.Text = "右(&R)";
			this.toolStripMenuItemLiningUpRight.Click += new EventHandler(this.toolStripMenuItemLiningUpRight_Click);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripMenuItemLiningUpTop.Name = "toolStripMenuItemLiningUpTop";
			this.toolStripMenuItemLiningUpTop.Text = "上(&S)";
			this.toolStripMenuItemLiningUpTop.Click += new EventHandler(this.toolStripMenuItemLiningUpTop_Click);
			this.toolStripMenuItemLiningUpCenterOfV.Name = "toolStripMenuItemLiningUpCenterOfV";
			this.toolStripMenuItemLiningUpCenterOfV.Text = "上下中央(&M)";
			this.toolStripMenuItemLiningUpCenterOfV.Click += new EventHandler(this.toolStripMenuItemLiningUpCenterOfV_Click);
			this.toolStripMenuItemLiningUpBottom.Name = "toolStripMenuItemLiningUpBottom";
			this.toolStripMenuItemLiningUpBottom.Text = "下(&B)";
			this.toolStripMenuItemLiningUpBottom.Click += new EventHandler(this.toolStripMenuItemLiningUpBottom_Click);
			this.toolStripMenuItemArrangeSameSize.DropDownItems.AddRange(new ToolStripItem[] {
				this.toolStripMenuItemArrangeSameSizeWidth,
				this.toolStripMenuItemArrangeSameSizeHeight,
				this.toolStripMenuItemArrangeSameSizeBoth});
			this.toolStripMenuItemArrangeSameSize.Name = "toolStripMenuItemArrangeSameSize";
			this.toolStripMenuItemArrangeSameSize.Text = "最後に選択した図形に大きさを合わせる(&Z)";
			this.toolStripMenuItemArrangeSameSizeWidth.Name = "toolStripMenuItemArrangeSameSizeWidth";
			this.toolStripMenuItemArrangeSameSizeWidth.Text = "幅(&W)";
			this.toolStripMenuItemArrangeSameSizeWidth.Click += new EventHandler(this.toolStripMenuItemArrangeSameSizeWidth_Click);
			this.toolStripMenuItemArrangeSameSizeHeight.Name = "toolStripMenuItemArrangeSameSizeHeight";
			this.toolStripMenuItemArrangeSameSizeHeight.Text = "高さ(&H)";
			this.toolStripMenuItemArrangeSameSizeHeight.Click += new EventHandler(this.toolStripMenuItemArrangeSameSizeHeight_Click);
			this.toolStripMenuItemArrangeSameSizeBoth.Name = "toolStripMenuItemArrangeSameSizeBoth";
			this.toolStripMenuItemArrangeSameSizeBoth.Text = "両方(&B)";
			this.toolStripMenuItemArrangeSameSizeBoth.Click += new EventHandler(this.toolStripMenuItemArrangeSameSizeBoth_Click);
			this.toolStripMenuItemLayoutHorizontal.DropDownItems.AddRange(new ToolStripItem[] {
				this.toolStripMenuItemLayoutHorizontalEqual,
				this.toolStripMenuItemLayoutHorizontalWiden,
				this.toolStripMenuItemLayoutHorizontalNarrow,
				this.toolStripSeparator9,
				this.toolStripMenuItemLayoutHorizontalRemove});
			this.toolStripMenuItemLayoutHorizontal.Name = "toolStripMenuItemLayoutHorizontal";
			this.toolStripMenuItemLayoutHorizontal.Text = "横の配置間隔(&H)";
			this.toolStripMenuItemLayoutHorizontalEqual.Name = "toolStripMenuItemLayoutHorizontalEqual";
			this.toolStripMenuItemLayoutHorizontalEqual.Text = "間隔を均等にする(&E)";
			this.toolStripMenuItemLayoutHorizontalEqual.Click += new EventHandler(this.toolStripMenuItemLayoutHorizontalEqual_Click);
			this.toolStripMenuItemLayoutHorizontalWiden.Name = "toolStripMenuItemLayoutHorizontalWiden";
			this.toolStripMenuItemLayoutHorizontalWiden.Text = "間隔を広くする(&I)";
			this.toolStripMenuItemLayoutHorizontalWiden.Click += new EventHandler(this.toolStripMenuItemLayoutHorizontalWiden_Click);
			this.toolStripMenuItemLayoutHorizontalNarrow.Name = "toolStripMenuItemLayoutHorizontalNarrow";
			this.toolStripMenuItemLayoutHorizontalNarrow.Text = "間隔を狭くする(&D)";
			this.toolStripMenuItemLayoutHorizontalNarrow.Click += new EventHandler(this.toolStripMenuItemLayoutHorizontalNarrow_Click);
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripMenuItemLayoutHorizontalRemove.Name = "toolStripMenuItemLayoutHorizontalRemove";
			this.toolStripMenuItemLayoutHorizontalRemove.Text = "削除(&R)";
			this.toolStripMenuItemLayoutHorizontalRemove.Click += new EventHandler(this.toolStripMenuItemLayoutHorizontalRemove_Click);
			this.toolStripMenuItemLayoutVertical.DropDownItems.AddRange(new ToolStripItem[] {
				this.toolStripMenuItemLayoutVerticalEqual,
				this.toolStripMenuItemLayoutVerticalWiden,
				this.toolStripMenuItemLayoutVerticalNarrow,
				this.toolStripSeparator23,
				this.toolStripMenuItemLayoutVerticalRemove});
			this.toolStripMenuItemLayoutVertical.Name = "toolStripMenuItemLayoutVertical";
			this.toolStripMenuItemLayoutVertical.Text = "縦の配置間隔(&V)";
			this.toolStripMenuItemLayoutVerticalEqual.Name = "toolStripMenuItemLayoutVerticalEqual";
			this.toolStripMenuItemLayoutVerticalEqual.Text = "間隔を均等にする(&E)";
			this.toolStripMenuItemLayoutVerticalEqual.Click += new EventHandler(this.toolStripMenuItemLayoutVerticalEqual_Click);
			this.toolStripMenuItemLayoutVerticalWiden.Name = "toolStripMenuItemLayoutVerticalWiden";
			this.toolStripMenuItemLayoutVerticalWiden.Text = "間隔を広くする(&I)";
			this.toolStripMenuItemLayoutVerticalWiden.Click += new EventHandler(this.toolStripMenuItemLayoutVerticalWiden_Click);
			this.toolStripMenuItemLayoutVerticalNarrow.Name = "toolStripMenuItemLayoutVerticalNarrow";
			this.toolStripMenuItemLayoutVerticalNarrow.Text = "間隔を狭くする(&D)";
			this.toolStripMenuItemLayoutVerticalNarrow.Click += new EventHandler(this.toolStripMenuItemLayoutVerticalNarrow_Click);
			this.toolStripSeparator23.Name = "toolStripSeparator23";
			this.toolStripMenuItemLayoutVerticalRemove.Name = "toolStripMenuItemLayoutVerticalRemove";
			this.toolStripMenuItemLayoutVerticalRemove.Text = "削除(&R)";
			this.toolStripMenuItemLayoutVerticalRemove.Click += new EventHandler(this.toolStripMenuItemLayoutVerticalRemove_Click);
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			this.toolStripMenuItemAutoLiningUp.Name = "toolStripMenuItemAutoLiningUp";
			this.toolStripMenuItemAutoLiningUp.Text = "自動整列(&L)...";
			this.toolStripMenuItemAutoLiningUp.Click += new EventHandler(this.toolStripMenuItemAutoLiningUp_Click);
			this.toolStripSeparatorDrawLine.Name = "toolStripSeparatorDrawLine";
			this.toolStripMenuItemDrawLine.Name = "toolStripMenuItemDrawLine";
			this.toolStripMenuItemDrawLine.Text = "線を引く(&I)";
			this.toolStripMenuItemDrawLine.Click += new EventHandler(this.toolStripMenuItemDrawLine_Click);
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
			this.toolStripMenuItemDelete.Text = "削除(&D)";
			this.toolStripMenuItemDelete.Click += new EventHandler(this.toolStripMenuItemDelete_Click);
			// 
			// contextMenuSmallMenu
			// 
			this.contextMenuSmallMenu.Items.AddRange(new ToolStripItem[] {
				this.toolStripSmallMenuItemPosition,
				this.toolStripSeparator6,
				this.toolStripSmallMenuItemOverlookBodyExtendParent,
				this.toolStripSmallMenuItemOverlookBodyExtendChild,
				this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection,
				this.toolStripSeparator8,
				this.toolStripSmallMenuItemOverlookSoulExtendChild,
				this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection});
			this.contextMenuSmallMenu.Name = "contextMenuSmallMenu";
			this.toolStripSmallMenuItemPosition.DropDownItems.AddRange(new ToolStripItem[] {
				this.toolStripSmallMenuItemPositionCenter,
				this.toolStripSmallMenuItemPositionLeftTop,
				this.toolStripSmallMenuItemPositionLeftBottom,
				this.toolStripSmallMenuItemPositionRightTop,
				this.toolStripSmallMenuItemPositionRightBottom});
			this.toolStripSmallMenuItemPosition.Name = "toolStripSmallMenuItemPosition";
			this.toolStripSmallMenuItemPosition.Text = "アイテムの配置位置(&P)";
			this.toolStripSmallMenuItemPositionCenter.Checked = true;
			this.toolStripSmallMenuItemPositionCenter.Name = "toolStripSmallMenuItemPositionCenter";
			this.toolStripSmallMenuItemPositionCenter.Text = "中央(&C)";
			this.toolStripSmallMenuItemPositionCenter.Click += new EventHandler(this.toolStripSmallMenuItemPositionCenter_Click);
			this.toolStripSmallMenuItemPositionLeftTop.Name = "toolStripSmallMenuItemPositionLeftTop";
			this.toolStripSmallMenuItemPositionLeftTop.Text = "左上(&1)";
			this.toolStripSmallMenuItemPositionLeftTop.Click += new EventHandler(this.toolStripSmallMenuItemPositionLeftTop_Click);
			this.toolStripSmallMenuItemPositionLeftBottom.Name = "toolStripSmallMenuItemPositionLeftBottom";
			this.toolStripSmallMenuItemPositionLeftBottom.Text = "左下(&2)";
			this.toolStripSmallMenuItemPositionLeftBottom.Click += new EventHandler(this.toolStripSmallMenuItemPositionLeftBottom_Click);
			this.toolStripSmallMenuItemPositionRightTop.Name = "toolStripSmallMenuItemPositionRightTop";
			this.toolStripSmallMenuItemPositionRightTop.Text = "右上(&3)";
			this.toolStripSmallMenuItemPositionRightTop.Click += new EventHandler(this.toolStripSmallMenuItemPositionRightTop_Click);
			this.toolStripSmallMenuItemPositionRightBottom.Name = "toolStripSmallMenuItemPositionRightBottom";
			this.toolStripSmallMenuItemPositionRightBottom.Text = "右下(&4)";
			this.toolStripSmallMenuItemPositionRightBottom.Click += new EventHandler(this.toolStripSmallMenuItemPositionRightBottom_Click);
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			object[] depths = new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9" };
			this.toolStripSmallMenuItemOverlookBodyExtendParent.DropDownItems.Add(this.toolStripComboBoxOverlookBodyExtendParentCount);
			this.toolStripSmallMenuItemOverlookBodyExtendParent.Name = "toolStripSmallMenuItemOverlookBodyExtendParent";
			this.toolStripSmallMenuItemOverlookBodyExtendParent.Text = "Body 親ノードの展開数(&P)";
			this.toolStripComboBoxOverlookBodyExtendParentCount.Items.AddRange(depths);
			this.toolStripComboBoxOverlookBodyExtendParentCount.Name = "toolStripComboBoxOverlookBodyExtendParentCount";
			this.toolStripComboBoxOverlookBodyExtendParentCount.Enter += new EventHandler(this.toolStripComboBoxOverlookExtendCount_Enter);
			this.toolStripComboBoxOverlookBodyExtendParentCount.TextChanged += new EventHandler(this.toolStripComboBoxOverlookBodyExtendParentCount_TextChanged);
			this.toolStripComboBoxOverlookBodyExtendParentCount.LostFocus += new EventHandler(this.toolStripComboBoxOverlookBodyExtendParentCount_LostFocus);
			this.toolStripSmallMenuItemOverlookBodyExtendChild.DropDownItems.Add(this.toolStripComboBoxOverlookBodyExtendChildCount);
			this.toolStripSmallMenuItemOverlookBodyExtendChild.Name = "toolStripSmallMenuItemOverlookBodyExtendChild";
			this.toolStripSmallMenuItemOverlookBodyExtendChild.Text = "Body 子ノードの展開数(&C)";
			this.toolStripComboBoxOverlookBodyExtendChildCount.Items.AddRange(depths);
			this.toolStripComboBoxOverlookBodyExtendChildCount.Name = "toolStripComboBoxOverlookBodyExtendChildCount";
			this.toolStripComboBoxOverlookBodyExtendChildCount.Enter += new EventHandler(this.toolStripComboBoxOverlookExtendCount_Enter);
			this.toolStripComboBoxOverlookBodyExtendChildCount.TextChanged += new EventHandler(this.toolStripComboBoxOverlookBodyExtendChildCount_TextChanged);
			this.toolStripComboBoxOverlookBodyExtendChildCount.LostFocus += new EventHandler(this.toolStripComboBoxOverlookBodyExtendChildCount_LostFocus);
			this.toolStripSmallMenuItemOverlookSoulExtendChild.DropDownItems.Add(this.toolStripComboBoxOverlookSoulExtendChildCount);
			this.toolStripSmallMenuItemOverlookSoulExtendChild.Name = "toolStripSmallMenuItemOverlookSoulExtendChild";
			this.toolStripSmallMenuItemOverlookSoulExtendChild.Text = "Soul 子ノードの展開数(&S)";
			this.toolStripComboBoxOverlookSoulExtendChildCount.Items.AddRange(depths);
			this.toolStripComboBoxOverlookSoulExtendChildCount.Name = "toolStripComboBoxOverlookSoulExtendChildCount";
			this.toolStripComboBoxOverlookSoulExtendChildCount.Enter += new EventHandler(this.toolStripComboBoxOverlookExtendCount_Enter);
			this.toolStripComboBoxOverlookSoulExtendChildCount.TextChanged += new EventHandler(this.toolStripComboBoxOverlookSoulExtendChildCount_TextChanged);
			this.toolStripComboBoxOverlookSoulExtendChildCount.LostFocus += new EventHandler(this.toolStripComboBoxOverlookSoulExtendChildCount_LostFocus);
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection.DropDownItems.AddRange(new ToolStripItem[] {
				this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight,
				this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft,
				this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom,
				this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop});
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection.Name = "toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection.Text = "Body 展開方向(&D)";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight.Checked = true;
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight.Name = "toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight.Text = "左から右へ(&R)";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight.Click += new EventHandler(this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click);
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft.Name = "toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft.Text = "右から左へ(&L)";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft.Click += new EventHandler(this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click);
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom.Name = "toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom.Text = "上から下へ(&B)";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom.Click += new EventHandler(this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click);
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop.Name = "toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop.Text = "下から上へ(&T)";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop.Click += new EventHandler(this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection_Click);
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection.DropDownItems.AddRange(new ToolStripItem[] {
				this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight,
				this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft,
				this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom,
				this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop});
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection.Name = "toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection.Text = "Soul 展開方向(&E)";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight.Checked = true;
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight.Name = "toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight.Text = "左から右へ(&R)";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight.Click += new EventHandler(this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click);
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft.Name = "toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft.Text = "右から左へ(&L)";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft.Click += new EventHandler(this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click);
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom.Name = "toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom.Text = "上から下へ(&B)";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom.Click += new EventHandler(this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click);
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop.Name = "toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop.Text = "下から上へ(&T)";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop.Click += new EventHandler(this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection_Click);
			// 
			// GraphicsNormalView
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(600, 400);
			this.Controls.Add(this.lblPaintCount);
			this.Controls.Add(this.pctScreen);
			this.Controls.Add(this.hScrollBar1);
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.pctMessage);
			this.Controls.Add(this.btnChangeView);
			this.Controls.Add(this.chkTreeViewMode);
			this.Controls.Add(this.chkSimpleDisplayView);
			this.Controls.Add(this.pctLocation);
			this.Controls.Add(this.lblMenu);
			this.Controls.Add(this.statusStrip);
			this.KeyPreview = true;
			this.Name = "GraphicsNormalView";
			this.Text = "通常View";
			this.Load += new EventHandler(this.GraphicsNormalView_Load);
			this.Shown += new EventHandler(this.GraphicsNormalView_Shown);
			this.KeyDown += new KeyEventHandler(this.GraphicsNormalView_KeyDown);
			this.ResizeEnd += new EventHandler(this.GraphicsNormalView_ResizeEnd);
			this.MouseWheel += new MouseEventHandler(this.Screen_MouseWheel);
			((System.ComponentModel.ISupportInitialize)(this.pctMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctLocation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctScreen)).EndInit();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.contextMenuGraphics.ResumeLayout(false);
			this.contextMenuGraphcisMultiple.ResumeLayout(false);
			this.contextMenuSmallMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
