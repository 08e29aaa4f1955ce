namespace SoulLinkMap
{
	partial class GraphicsSoulLinkSettings
	{
		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.soulOfGraphicsListDataGridView = new System.Windows.Forms.DataGridView();
			this.iDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AlreadySoulMate = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.tagDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ParentCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ChildCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.BodyCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.markedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.createDateTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.uniqueIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.soulOfGraphicsListBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.bodyListBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.btnSelect = new System.Windows.Forms.Button();
			this.btnAddSoulMate = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnChangeView = new System.Windows.Forms.Button();
			this.chkTreeViewMode = new System.Windows.Forms.CheckBox();
			this.lblMenu = new System.Windows.Forms.Label();
			this.pctOverLook = new System.Windows.Forms.PictureBox();
			this.pctGraphics = new System.Windows.Forms.PictureBox();
			this.pctMessage = new System.Windows.Forms.PictureBox();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.cmbBody = new System.Windows.Forms.ComboBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripSplitButtonCanvasRate = new System.Windows.Forms.ToolStripSplitButton();
			this.toolStripMenuItemCanvasRatePlus = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCanvasRateMinus = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemCanvasRate_016 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_025 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_033 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_050 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_066 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_075 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_085 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_100 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_125 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_150 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_200 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCanvasRate_300 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripStatusMouseGesture = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusMouseGestureShortcutName = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusDummy = new System.Windows.Forms.ToolStripStatusLabel();
			this.contextMenuGraphics = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemOverlookViewBody = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemOverlookViewSoul = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemOverlookItemPositionRefresh = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuGraphcisMultiple = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemSoulMateEachOther = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemRemoveAllSoulMate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemBookMarkOn = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemEditLinkToList = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCopyAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuSmallMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripSmallMenuItemPosition = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSmallMenuItemPositionCenter = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSmallMenuItemPositionLeftTop = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSmallMenuItemPositionLeftBottom = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSmallMenuItemPositionRightTop = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSmallMenuItemPositionRightBottom = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSmallMenuItemOverlookBodyExtendParent = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripComboBoxOverlookBodyExtendParentCount = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSmallMenuItemOverlookBodyExtendChild = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripComboBoxOverlookBodyExtendChildCount = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSmallMenuItemOverlookSoulExtendChild = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripComboBoxOverlookSoulExtendChildCount = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.soulOfGraphicsListDataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.soulOfGraphicsListBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bodyListBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctOverLook)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctGraphics)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.contextMenuGraphics.SuspendLayout();
			this.contextMenuGraphcisMultiple.SuspendLayout();
			this.contextMenuSmallMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// soulOfGraphicsListDataGridView
			// 
			this.soulOfGraphicsListDataGridView.AllowUserToAddRows = false;
			this.soulOfGraphicsListDataGridView.AllowUserToDeleteRows = false;
			this.soulOfGraphicsListDataGridView.AutoGenerateColumns = false;
			this.soulOfGraphicsListDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.soulOfGraphicsListDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.iDDataGridViewTextBoxColumn,
			this.AlreadySoulMate,
			this.tagDataGridViewTextBoxColumn,
			this.ParentCount,
			this.ChildCount,
			this.BodyCount,
			this.markedDataGridViewCheckBoxColumn,
			this.createDateTimeDataGridViewTextBoxColumn,
			this.uniqueIDDataGridViewTextBoxColumn});
			this.soulOfGraphicsListDataGridView.DataSource = this.soulOfGraphicsListBindingSource;
			this.soulOfGraphicsListDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.soulOfGraphicsListDataGridView.MultiSelect = false;
			this.soulOfGraphicsListDataGridView.Name = "soulOfGraphicsListDataGridView";
			this.soulOfGraphicsListDataGridView.ReadOnly = true;
			this.soulOfGraphicsListDataGridView.RowHeadersVisible = false;
			this.soulOfGraphicsListDataGridView.RowTemplate.Height = 21;
			this.soulOfGraphicsListDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.soulOfGraphicsListDataGridView.TabIndex = 0;
			this.soulOfGraphicsListDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.soulOfGraphicsListDataGridView_CellFormatting);
			this.soulOfGraphicsListDataGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.soulOfGraphicsListDataGridView_RowEnter);
			// 
			// 一覧の列 (Name は CellFormatting で判定に使うため変更しない)
			// 
			this.iDDataGridViewTextBoxColumn.DataPropertyName = "ID";
			this.iDDataGridViewTextBoxColumn.HeaderText = "ID";
			this.iDDataGridViewTextBoxColumn.Name = "iDDataGridViewTextBoxColumn";
			this.iDDataGridViewTextBoxColumn.Width = 120;
			this.AlreadySoulMate.HeaderText = "SoulMate";
			this.AlreadySoulMate.Name = "AlreadySoulMate";
			this.AlreadySoulMate.Width = 60;
			this.tagDataGridViewTextBoxColumn.DataPropertyName = "Tag";
			this.tagDataGridViewTextBoxColumn.HeaderText = "タグ";
			this.tagDataGridViewTextBoxColumn.Name = "tagDataGridViewTextBoxColumn";
			this.ParentCount.DataPropertyName = "ParentBodyCount";
			this.ParentCount.HeaderText = "親";
			this.ParentCount.Name = "ParentCount";
			this.ParentCount.Width = 40;
			this.ChildCount.DataPropertyName = "ChildBodyCount";
			this.ChildCount.HeaderText = "子";
			this.ChildCount.Name = "ChildCount";
			this.ChildCount.Width = 40;
			this.BodyCount.DataPropertyName = "BodyCount";
			this.BodyCount.HeaderText = "Body";
			this.BodyCount.Name = "BodyCount";
			this.BodyCount.Width = 40;
			this.markedDataGridViewCheckBoxColumn.DataPropertyName = "Marked";
			this.markedDataGridViewCheckBoxColumn.HeaderText = "ブックマーク";
			this.markedDataGridViewCheckBoxColumn.Name = "markedDataGridViewCheckBoxColumn";
			this.markedDataGridViewCheckBoxColumn.Width = 70;
			this.createDateTimeDataGridViewTextBoxColumn.DataPropertyName = "CreateDateTime";
			this.createDateTimeDataGridViewTextBoxColumn.HeaderText = "作成日時";
			this.createDateTimeDataGridViewTextBoxColumn.Name = "createDateTimeDataGridViewTextBoxColumn";
			this.uniqueIDDataGridViewTextBoxColumn.DataPropertyName = "UniqueID";
			this.uniqueIDDataGridViewTextBoxColumn.HeaderText = "UniqueID";
			this.uniqueIDDataGridViewTextBoxColumn.Name = "uniqueIDDataGridViewTextBoxColumn";
			// 
			// soulOfGraphicsListBindingSource / bodyListBindingSource (選択中の Soul の Body 一覧)
			// 
			this.soulOfGraphicsListBindingSource.DataSource = typeof(SoulLinkMap.SoulOfGraphics);
			this.soulOfGraphicsListBindingSource.CurrentChanged += new System.EventHandler(this.soulOfGraphicsListBindingSource_CurrentChanged);
			this.bodyListBindingSource.PositionChanged += new System.EventHandler(this.bodyListBindingSource_PositionChanged);
			// 
			// btnSelect
			// 
			this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelect.Location = new System.Drawing.Point(530, 508);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(80, 26);
			this.btnSelect.TabIndex = 2;
			this.btnSelect.Text = "選択";
			this.btnSelect.UseVisualStyleBackColor = true;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnAddSoulMate
			// 
			this.btnAddSoulMate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddSoulMate.Location = new System.Drawing.Point(615, 508);
			this.btnAddSoulMate.Name = "btnAddSoulMate";
			this.btnAddSoulMate.Size = new System.Drawing.Size(80, 26);
			this.btnAddSoulMate.TabIndex = 3;
			this.btnAddSoulMate.Text = "継続選択";
			this.btnAddSoulMate.UseVisualStyleBackColor = true;
			this.btnAddSoulMate.Click += new System.EventHandler(this.btnAddSoulMate_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(700, 508);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 26);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "閉じる";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnChangeView
			// 
			this.btnChangeView.Location = new System.Drawing.Point(0, 0);
			this.btnChangeView.Name = "btnChangeView";
			this.btnChangeView.Size = new System.Drawing.Size(50, 22);
			this.btnChangeView.TabIndex = 0;
			this.btnChangeView.Text = "Body";
			this.btnChangeView.UseVisualStyleBackColor = true;
			this.btnChangeView.Click += new System.EventHandler(this.btnChangeView_Click);
			// 
			// chkTreeViewMode
			// 
			this.chkTreeViewMode.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkTreeViewMode.Location = new System.Drawing.Point(53, 0);
			this.chkTreeViewMode.Name = "chkTreeViewMode";
			this.chkTreeViewMode.Size = new System.Drawing.Size(50, 22);
			this.chkTreeViewMode.TabIndex = 1;
			this.chkTreeViewMode.Text = "1-1";
			this.chkTreeViewMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkTreeViewMode.UseVisualStyleBackColor = true;
			this.chkTreeViewMode.CheckedChanged += new System.EventHandler(this.chkTreeViewMode_CheckedChanged);
			// 
			// lblMenu (イベントは SoulLinkSettings_Load で設定)
			// 
			this.lblMenu.Image = SoulLinkMap.Properties.Resources.menuSmallUnAvailable;
			this.lblMenu.Location = new System.Drawing.Point(106, 1);
			this.lblMenu.Name = "lblMenu";
			this.lblMenu.Size = new System.Drawing.Size(20, 20);
			this.lblMenu.TabIndex = 2;
			// 
			// pctOverLook
			// 
			this.pctOverLook.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pctOverLook.BackColor = System.Drawing.Color.White;
			this.pctOverLook.Location = new System.Drawing.Point(0, 24);
			this.pctOverLook.Name = "pctOverLook";
			this.pctOverLook.Size = new System.Drawing.Size(433, 289);
			this.pctOverLook.TabIndex = 3;
			this.pctOverLook.TabStop = false;
			this.pctOverLook.Paint += new System.Windows.Forms.PaintEventHandler(this.pctOverLook_Paint);
			this.pctOverLook.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pctOverLook_MouseDown);
			this.pctOverLook.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pctOverLook_MouseMove);
			this.pctOverLook.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pctOverLook_MouseUp);
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vScrollBar1.Location = new System.Drawing.Point(433, 24);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(17, 289);
			this.vScrollBar1.TabIndex = 4;
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.ScrollBar_ValueChanged);
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.hScrollBar1.Location = new System.Drawing.Point(0, 313);
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new System.Drawing.Size(433, 17);
			this.hScrollBar1.TabIndex = 5;
			this.hScrollBar1.ValueChanged += new System.EventHandler(this.ScrollBar_ValueChanged);
			// 
			// cmbBody
			// 
			this.cmbBody.DataSource = this.bodyListBindingSource;
			this.cmbBody.Dock = System.Windows.Forms.DockStyle.Top;
			this.cmbBody.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBody.FormattingEnabled = true;
			this.cmbBody.Name = "cmbBody";
			this.cmbBody.TabIndex = 0;
			this.cmbBody.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbBody_Format);
			// 
			// pctGraphics
			// 
			this.pctGraphics.BackColor = System.Drawing.Color.White;
			this.pctGraphics.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pctGraphics.Name = "pctGraphics";
			this.pctGraphics.TabIndex = 1;
			this.pctGraphics.TabStop = false;
			this.pctGraphics.Paint += new System.Windows.Forms.PaintEventHandler(this.pctGraphics_Paint);
			// 
			// pctMessage
			// 
			this.pctMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pctMessage.Location = new System.Drawing.Point(3, 510);
			this.pctMessage.Name = "pctMessage";
			this.pctMessage.Size = new System.Drawing.Size(520, 22);
			this.pctMessage.TabIndex = 5;
			this.pctMessage.TabStop = false;
			this.pctMessage.Paint += new System.Windows.Forms.PaintEventHandler(this.pctMessage_Paint);
			// 
			// splitContainer1 (左: Soul の候補一覧 / 右: 俯瞰図と Body の拡大図)
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.soulOfGraphicsListDataGridView);
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Size = new System.Drawing.Size(784, 504);
			this.splitContainer1.SplitterDistance = 330;
			this.splitContainer1.TabIndex = 1;
			// 
			// splitContainer2 (上: 俯瞰図 / 下: 選択中の Body)
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer2.Panel1.Controls.Add(this.btnChangeView);
			this.splitContainer2.Panel1.Controls.Add(this.chkTreeViewMode);
			this.splitContainer2.Panel1.Controls.Add(this.lblMenu);
			this.splitContainer2.Panel1.Controls.Add(this.pctOverLook);
			this.splitContainer2.Panel1.Controls.Add(this.vScrollBar1);
			this.splitContainer2.Panel1.Controls.Add(this.hScrollBar1);
			this.splitContainer2.Panel2.Controls.Add(this.pctGraphics);
			this.splitContainer2.Panel2.Controls.Add(this.cmbBody);
			this.splitContainer2.Size = new System.Drawing.Size(450, 504);
			this.splitContainer2.SplitterDistance = 330;
			this.splitContainer2.TabIndex = 0;
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripSplitButtonCanvasRate,
			this.toolStripStatusMouseGesture,
			this.toolStripStatusMouseGestureShortcutName,
			this.toolStripStatusDummy});
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.TabIndex = 6;
			// 
			// toolStripSplitButtonCanvasRate (イベントは SoulLinkSettings_Load で設定)
			// 
			this.toolStripSplitButtonCanvasRate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripSplitButtonCanvasRate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemCanvasRatePlus,
			this.toolStripMenuItemCanvasRateMinus,
			this.toolStripSeparator3,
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
			this.toolStripSplitButtonCanvasRate.Text = "85%";
			this.toolStripMenuItemCanvasRatePlus.Name = "toolStripMenuItemCanvasRatePlus";
			this.toolStripMenuItemCanvasRatePlus.Text = "拡大    Ctrl +";
			this.toolStripMenuItemCanvasRateMinus.Name = "toolStripMenuItemCanvasRateMinus";
			this.toolStripMenuItemCanvasRateMinus.Text = "縮小    Ctrl -";
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripMenuItemCanvasRate_016.Name = "toolStripMenuItemCanvasRate_016";
			this.toolStripMenuItemCanvasRate_016.Text = "16%";
			this.toolStripMenuItemCanvasRate_025.Name = "toolStripMenuItemCanvasRate_025";
			this.toolStripMenuItemCanvasRate_025.Text = "25%";
			this.toolStripMenuItemCanvasRate_033.Name = "toolStripMenuItemCanvasRate_033";
			this.toolStripMenuItemCanvasRate_033.Text = "33%";
			this.toolStripMenuItemCanvasRate_050.Name = "toolStripMenuItemCanvasRate_050";
			this.toolStripMenuItemCanvasRate_050.Text = "50%";
			this.toolStripMenuItemCanvasRate_066.Name = "toolStripMenuItemCanvasRate_066";
			this.toolStripMenuItemCanvasRate_066.Text = "66%";
			this.toolStripMenuItemCanvasRate_075.Name = "toolStripMenuItemCanvasRate_075";
			this.toolStripMenuItemCanvasRate_075.Text = "75%";
			this.toolStripMenuItemCanvasRate_085.Name = "toolStripMenuItemCanvasRate_085";
			this.toolStripMenuItemCanvasRate_085.Text = "85%";
			this.toolStripMenuItemCanvasRate_100.Name = "toolStripMenuItemCanvasRate_100";
			this.toolStripMenuItemCanvasRate_100.Text = "100%";
			this.toolStripMenuItemCanvasRate_125.Name = "toolStripMenuItemCanvasRate_125";
			this.toolStripMenuItemCanvasRate_125.Text = "125%";
			this.toolStripMenuItemCanvasRate_150.Name = "toolStripMenuItemCanvasRate_150";
			this.toolStripMenuItemCanvasRate_150.Text = "150%";
			this.toolStripMenuItemCanvasRate_200.Name = "toolStripMenuItemCanvasRate_200";
			this.toolStripMenuItemCanvasRate_200.Text = "200%";
			this.toolStripMenuItemCanvasRate_300.Name = "toolStripMenuItemCanvasRate_300";
			this.toolStripMenuItemCanvasRate_300.Text = "300%";
			this.toolStripStatusMouseGesture.Name = "toolStripStatusMouseGesture";
			this.toolStripStatusMouseGestureShortcutName.Name = "toolStripStatusMouseGestureShortcutName";
			this.toolStripStatusDummy.Name = "toolStripStatusDummy";
			this.toolStripStatusDummy.Spring = true;
			// 
			// contextMenuGraphics (俯瞰図の空き領域を右クリック)
			// 
			this.contextMenuGraphics.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemOverlookViewBody,
			this.toolStripMenuItemOverlookViewSoul,
			this.toolStripSeparator1,
			this.toolStripMenuItemOverlookItemPositionRefresh});
			this.contextMenuGraphics.Name = "contextMenuGraphics";
			this.toolStripMenuItemOverlookViewBody.Name = "toolStripMenuItemOverlookViewBody";
			this.toolStripMenuItemOverlookViewBody.Text = "俯瞰View(Body)に切り替える(&B)";
			this.toolStripMenuItemOverlookViewSoul.Name = "toolStripMenuItemOverlookViewSoul";
			this.toolStripMenuItemOverlookViewSoul.Text = "俯瞰View(Soul)に切り替える(&S)";
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripMenuItemOverlookItemPositionRefresh.Name = "toolStripMenuItemOverlookItemPositionRefresh";
			this.toolStripMenuItemOverlookItemPositionRefresh.Text = "再描画(※俯瞰図View)(&R)";
			// 
			// contextMenuGraphcisMultiple (複数選択したアイテムを右クリック)
			// 
			this.contextMenuGraphcisMultiple.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemSoulMateEachOther,
			this.toolStripMenuItemRemoveAllSoulMate,
			this.toolStripSeparator13,
			this.toolStripMenuItemBookMarkOn,
			this.toolStripSeparator21,
			this.toolStripMenuItemEditLinkToList,
			this.toolStripSeparator35,
			this.toolStripMenuItemCopy,
			this.toolStripMenuItemCopyAdd});
			this.contextMenuGraphcisMultiple.Name = "contextMenuGraphcisMultiple";
			this.toolStripMenuItemSoulMateEachOther.Name = "toolStripMenuItemSoulMateEachOther";
			this.toolStripMenuItemSoulMateEachOther.Text = "相互にSoulMateにする(&M)";
			this.toolStripMenuItemRemoveAllSoulMate.Name = "toolStripMenuItemRemoveAllSoulMate";
			this.toolStripMenuItemRemoveAllSoulMate.Text = "SoulMateを解除する(&R)";
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			this.toolStripMenuItemBookMarkOn.Name = "toolStripMenuItemBookMarkOn";
			this.toolStripMenuItemBookMarkOn.Text = "ブックマークに設定(&F)";
			this.toolStripSeparator21.Name = "toolStripSeparator21";
			this.toolStripMenuItemEditLinkToList.Name = "toolStripMenuItemEditLinkToList";
			this.toolStripMenuItemEditLinkToList.Text = "リンク先を編集する(&Q)";
			this.toolStripSeparator35.Name = "toolStripSeparator35";
			this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
			this.toolStripMenuItemCopy.Text = "コピー(&C)";
			this.toolStripMenuItemCopyAdd.Name = "toolStripMenuItemCopyAdd";
			this.toolStripMenuItemCopyAdd.Text = "コピー(追加)(&N)";
			// 
			// contextMenuSmallMenu (小窓メニュー)
			// 
			this.contextMenuSmallMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripSmallMenuItemPosition,
			this.toolStripSeparator6,
			this.toolStripSmallMenuItemOverlookBodyExtendParent,
			this.toolStripSmallMenuItemOverlookBodyExtendChild,
			this.toolStripSeparator8,
			this.toolStripSmallMenuItemOverlookSoulExtendChild,
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection,
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection});
			this.contextMenuSmallMenu.Name = "contextMenuSmallMenu";
			this.toolStripSmallMenuItemPosition.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripSmallMenuItemPositionCenter,
			this.toolStripSmallMenuItemPositionLeftTop,
			this.toolStripSmallMenuItemPositionLeftBottom,
			this.toolStripSmallMenuItemPositionRightTop,
			this.toolStripSmallMenuItemPositionRightBottom});
			this.toolStripSmallMenuItemPosition.Name = "toolStripSmallMenuItemPosition";
			this.toolStripSmallMenuItemPosition.Text = "配置位置(&P)";
			this.toolStripSmallMenuItemPositionCenter.Name = "toolStripSmallMenuItemPositionCenter";
			this.toolStripSmallMenuItemPositionCenter.Text = "中央(&C)";
			this.toolStripSmallMenuItemPositionLeftTop.Name = "toolStripSmallMenuItemPositionLeftTop";
			this.toolStripSmallMenuItemPositionLeftTop.Text = "左上(&1)";
			this.toolStripSmallMenuItemPositionLeftBottom.Name = "toolStripSmallMenuItemPositionLeftBottom";
			this.toolStripSmallMenuItemPositionLeftBottom.Text = "左下(&2)";
			this.toolStripSmallMenuItemPositionRightTop.Name = "toolStripSmallMenuItemPositionRightTop";
			this.toolStripSmallMenuItemPositionRightTop.Text = "右上(&3)";
			this.toolStripSmallMenuItemPositionRightBottom.Name = "toolStripSmallMenuItemPositionRightBottom";
			this.toolStripSmallMenuItemPositionRightBottom.Text = "右下(&4)";
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSmallMenuItemOverlookBodyExtendParent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripComboBoxOverlookBodyExtendParentCount});
			this.toolStripSmallMenuItemOverlookBodyExtendParent.Name = "toolStripSmallMenuItemOverlookBodyExtendParent";
			this.toolStripSmallMenuItemOverlookBodyExtendParent.Text = "Body 親の展開ノード数(&P)";
			this.toolStripComboBoxOverlookBodyExtendParentCount.Items.AddRange(new object[] { "1", "2", "3", "4", "5" });
			this.toolStripComboBoxOverlookBodyExtendParentCount.Name = "toolStripComboBoxOverlookBodyExtendParentCount";
			this.toolStripSmallMenuItemOverlookBodyExtendChild.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripComboBoxOverlookBodyExtendChildCount});
			this.toolStripSmallMenuItemOverlookBodyExtendChild.Name = "toolStripSmallMenuItemOverlookBodyExtendChild";
			this.toolStripSmallMenuItemOverlookBodyExtendChild.Text = "Body 子の展開ノード数(&C)";
			this.toolStripComboBoxOverlookBodyExtendChildCount.Items.AddRange(new object[] { "1", "2", "3", "4", "5" });
			this.toolStripComboBoxOverlookBodyExtendChildCount.Name = "toolStripComboBoxOverlookBodyExtendChildCount";
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSmallMenuItemOverlookSoulExtendChild.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripComboBoxOverlookSoulExtendChildCount});
			this.toolStripSmallMenuItemOverlookSoulExtendChild.Name = "toolStripSmallMenuItemOverlookSoulExtendChild";
			this.toolStripSmallMenuItemOverlookSoulExtendChild.Text = "Soul 子の展開ノード数(&S)";
			this.toolStripComboBoxOverlookSoulExtendChildCount.Items.AddRange(new object[] { "1", "2", "3", "4", "5" });
			this.toolStripComboBoxOverlookSoulExtendChildCount.Name = "toolStripComboBoxOverlookSoulExtendChildCount";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight,
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft,
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom,
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop});
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection.Name = "toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirection.Text = "Body 展開方向(&B)";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight.Name = "toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionLeftToRight.Text = "→ 左から右(&R)";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft.Name = "toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionRightToLeft.Text = "← 右から左(&L)";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom.Name = "toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionTopToBottom.Text = "↓ 上から下(&D)";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop.Name = "toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop";
			this.toolStripSmallMenuItemOverlookBodyExpandNodeDrawDirectionBottomToTop.Text = "↑ 下から上(&U)";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight,
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft,
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom,
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop});
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection.Name = "toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirection.Text = "Soul 展開方向(&D)";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight.Name = "toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionLeftToRight.Text = "→ 左から右(&R)";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft.Name = "toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionRightToLeft.Text = "← 右から左(&L)";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom.Name = "toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionTopToBottom.Text = "↓ 上から下(&D)";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop.Name = "toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop";
			this.toolStripSmallMenuItemOverlookSoulExpandNodeDrawDirectionBottomToTop.Text = "↑ 下から上(&U)";
			// 
			// GraphicsSoulLinkSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 562);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.pctMessage);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.btnAddSoulMate);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.statusStrip);
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "GraphicsSoulLinkSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Soulのリンク設定";
			this.Load += new System.EventHandler(this.SoulLinkSettings_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GraphicsSoulLinkSettings_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SoulLinkSettings_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.soulOfGraphicsListDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.soulOfGraphicsListBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bodyListBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctOverLook)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctGraphics)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctMessage)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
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
