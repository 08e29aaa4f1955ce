#pragma warning disable 1591

namespace SoulLinkMap
{
    partial class WikipediaDiverView
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を破棄しない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WikipediaDiverView));
            this.pctScreen = new System.Windows.Forms.PictureBox();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.lblTimePaint = new System.Windows.Forms.Label();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripSplitButtonCanvasRate = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItemCanvasRate_016 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCanvasRate_025 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCanvasRate_033 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCanvasRate_050 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCanvasRate_066 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCanvasRate_075 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCanvasRate_085 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCanvasRate_100 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCanvasRate_150 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCanvasRate_200 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCanvasRate_300 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusMouseGesture = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusMouseGestureShortcutName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusDummy = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusFilteredItemCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusSelectedItemCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTimeMouseDown = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTimeMouseMove = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblTimeMouseUp = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblPaintCount = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnHome = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btnHistoryForward = new System.Windows.Forms.Button();
            this.btnHistoryBack = new System.Windows.Forms.Button();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.btnDive = new System.Windows.Forms.Button();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.btnOption = new System.Windows.Forms.Button();
            this.lblItemCount = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.contextMenuGraphicsSingle = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemOpenUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDiveNewWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDive = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuWikipediaDiver = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCmbZoom = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripMenuItemDiverOption = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSelectAllNotFiltered = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFilter = new System.Windows.Forms.Button();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCanvasRatePlus = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCanvasRateMinus = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCanvasRate_125 = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pctScreen)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.contextMenuGraphicsSingle.SuspendLayout();
            this.contextMenuWikipediaDiver.SuspendLayout();
            this.SuspendLayout();
            // 
            // pctScreen
            // 
            this.pctScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pctScreen.BackColor = System.Drawing.Color.Snow;
            this.pctScreen.Location = new System.Drawing.Point(4, 54);
            this.pctScreen.Name = "pctScreen";
            this.pctScreen.Size = new System.Drawing.Size(569, 227);
            this.pctScreen.TabIndex = 141;
            this.pctScreen.TabStop = false;
            this.pctScreen.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pctScreen_MouseDown);
            this.pctScreen.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pctScreen_MouseMove);
            this.pctScreen.Paint += new System.Windows.Forms.PaintEventHandler(this.pctScreen_Paint);
            this.pctScreen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pctScreen_MouseUp);
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hScrollBar1.Location = new System.Drawing.Point(4, 283);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(569, 15);
            this.hScrollBar1.TabIndex = 152;
            this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vScrollBar1.Location = new System.Drawing.Point(574, 54);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(15, 227);
            this.vScrollBar1.TabIndex = 151;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // lblTimePaint
            // 
            this.lblTimePaint.Location = new System.Drawing.Point(56, 82);
            this.lblTimePaint.Name = "lblTimePaint";
            this.lblTimePaint.Size = new System.Drawing.Size(491, 12);
            this.lblTimePaint.TabIndex = 153;
            this.lblTimePaint.Text = "描画";
            this.lblTimePaint.Visible = false;
            // 
            // statusStrip
            // 
            this.statusStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButtonCanvasRate,
            this.toolStripStatusMouseGesture,
            this.toolStripStatusMouseGestureShortcutName,
            this.toolStripStatusDummy,
            this.toolStripStatusFilteredItemCount,
            this.toolStripStatusSelectedItemCount});
            this.statusStrip.Location = new System.Drawing.Point(0, 301);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(591, 22);
            this.statusStrip.TabIndex = 154;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripSplitButtonCanvasRate
            // 
            this.toolStripSplitButtonCanvasRate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButtonCanvasRate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCanvasRatePlus,
            this.toolStripMenuItemCanvasRateMinus,
            this.toolStripSeparator2,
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
            this.toolStripSplitButtonCanvasRate.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripSplitButtonCanvasRate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButtonCanvasRate.Name = "toolStripSplitButtonCanvasRate";
            this.toolStripSplitButtonCanvasRate.Size = new System.Drawing.Size(56, 20);
            this.toolStripSplitButtonCanvasRate.Text = "100%";
            // 
            // toolStripMenuItemCanvasRate_016
            // 
            this.toolStripMenuItemCanvasRate_016.CheckOnClick = true;
            this.toolStripMenuItemCanvasRate_016.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripMenuItemCanvasRate_016.Name = "toolStripMenuItemCanvasRate_016";
            this.toolStripMenuItemCanvasRate_016.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCanvasRate_016.Text = "16%";
            // 
            // toolStripMenuItemCanvasRate_025
            // 
            this.toolStripMenuItemCanvasRate_025.CheckOnClick = true;
            this.toolStripMenuItemCanvasRate_025.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripMenuItemCanvasRate_025.Name = "toolStripMenuItemCanvasRate_025";
            this.toolStripMenuItemCanvasRate_025.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCanvasRate_025.Text = "25%";
            // 
            // toolStripMenuItemCanvasRate_033
            // 
            this.toolStripMenuItemCanvasRate_033.CheckOnClick = true;
            this.toolStripMenuItemCanvasRate_033.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripMenuItemCanvasRate_033.Name = "toolStripMenuItemCanvasRate_033";
            this.toolStripMenuItemCanvasRate_033.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCanvasRate_033.Text = "33%";
            // 
            // toolStripMenuItemCanvasRate_050
            // 
            this.toolStripMenuItemCanvasRate_050.CheckOnClick = true;
            this.toolStripMenuItemCanvasRate_050.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripMenuItemCanvasRate_050.Name = "toolStripMenuItemCanvasRate_050";
            this.toolStripMenuItemCanvasRate_050.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCanvasRate_050.Text = "50%";
            // 
            // toolStripMenuItemCanvasRate_066
            // 
            this.toolStripMenuItemCanvasRate_066.CheckOnClick = true;
            this.toolStripMenuItemCanvasRate_066.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripMenuItemCanvasRate_066.Name = "toolStripMenuItemCanvasRate_066";
            this.toolStripMenuItemCanvasRate_066.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCanvasRate_066.Text = "66%";
            // 
            // toolStripMenuItemCanvasRate_075
            // 
            this.toolStripMenuItemCanvasRate_075.CheckOnClick = true;
            this.toolStripMenuItemCanvasRate_075.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripMenuItemCanvasRate_075.Name = "toolStripMenuItemCanvasRate_075";
            this.toolStripMenuItemCanvasRate_075.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCanvasRate_075.Text = "75%";
            // 
            // toolStripMenuItemCanvasRate_085
            // 
            this.toolStripMenuItemCanvasRate_085.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripMenuItemCanvasRate_085.Name = "toolStripMenuItemCanvasRate_085";
            this.toolStripMenuItemCanvasRate_085.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCanvasRate_085.Text = "85%";
            // 
            // toolStripMenuItemCanvasRate_100
            // 
            this.toolStripMenuItemCanvasRate_100.CheckOnClick = true;
            this.toolStripMenuItemCanvasRate_100.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripMenuItemCanvasRate_100.Name = "toolStripMenuItemCanvasRate_100";
            this.toolStripMenuItemCanvasRate_100.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCanvasRate_100.Text = "100%";
            // 
            // toolStripMenuItemCanvasRate_150
            // 
            this.toolStripMenuItemCanvasRate_150.CheckOnClick = true;
            this.toolStripMenuItemCanvasRate_150.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripMenuItemCanvasRate_150.Name = "toolStripMenuItemCanvasRate_150";
            this.toolStripMenuItemCanvasRate_150.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCanvasRate_150.Text = "150%";
            // 
            // toolStripMenuItemCanvasRate_200
            // 
            this.toolStripMenuItemCanvasRate_200.CheckOnClick = true;
            this.toolStripMenuItemCanvasRate_200.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripMenuItemCanvasRate_200.Name = "toolStripMenuItemCanvasRate_200";
            this.toolStripMenuItemCanvasRate_200.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCanvasRate_200.Text = "200%";
            // 
            // toolStripMenuItemCanvasRate_300
            // 
            this.toolStripMenuItemCanvasRate_300.CheckOnClick = true;
            this.toolStripMenuItemCanvasRate_300.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripMenuItemCanvasRate_300.Name = "toolStripMenuItemCanvasRate_300";
            this.toolStripMenuItemCanvasRate_300.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCanvasRate_300.Text = "300%";
            // 
            // toolStripStatusMouseGesture
            // 
            this.toolStripStatusMouseGesture.Name = "toolStripStatusMouseGesture";
            this.toolStripStatusMouseGesture.Size = new System.Drawing.Size(65, 17);
            this.toolStripStatusMouseGesture.Text = "↑↑↑↑↑";
            // 
            // toolStripStatusMouseGestureShortcutName
            // 
            this.toolStripStatusMouseGestureShortcutName.Name = "toolStripStatusMouseGestureShortcutName";
            this.toolStripStatusMouseGestureShortcutName.Size = new System.Drawing.Size(75, 17);
            this.toolStripStatusMouseGestureShortcutName.Text = "ショートカット名";
            // 
            // toolStripStatusDummy
            // 
            this.toolStripStatusDummy.Name = "toolStripStatusDummy";
            this.toolStripStatusDummy.Size = new System.Drawing.Size(254, 17);
            this.toolStripStatusDummy.Spring = true;
            // 
            // toolStripStatusFilteredItemCount
            // 
            this.toolStripStatusFilteredItemCount.Name = "toolStripStatusFilteredItemCount";
            this.toolStripStatusFilteredItemCount.Size = new System.Drawing.Size(52, 17);
            this.toolStripStatusFilteredItemCount.Text = "フィルタ(3)";
            // 
            // toolStripStatusSelectedItemCount
            // 
            this.toolStripStatusSelectedItemCount.Name = "toolStripStatusSelectedItemCount";
            this.toolStripStatusSelectedItemCount.Size = new System.Drawing.Size(43, 17);
            this.toolStripStatusSelectedItemCount.Text = "選択(3)";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(15, 82);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 155;
            this.label2.Text = "Paint";
            this.label2.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 98);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 157;
            this.label1.Text = "Down";
            this.label1.Visible = false;
            // 
            // lblTimeMouseDown
            // 
            this.lblTimeMouseDown.Location = new System.Drawing.Point(56, 98);
            this.lblTimeMouseDown.Name = "lblTimeMouseDown";
            this.lblTimeMouseDown.Size = new System.Drawing.Size(491, 12);
            this.lblTimeMouseDown.TabIndex = 156;
            this.lblTimeMouseDown.Text = "マウスダウン";
            this.lblTimeMouseDown.Visible = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(15, 114);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 159;
            this.label4.Text = "Move";
            this.label4.Visible = false;
            // 
            // lblTimeMouseMove
            // 
            this.lblTimeMouseMove.Location = new System.Drawing.Point(56, 114);
            this.lblTimeMouseMove.Name = "lblTimeMouseMove";
            this.lblTimeMouseMove.Size = new System.Drawing.Size(491, 12);
            this.lblTimeMouseMove.TabIndex = 158;
            this.lblTimeMouseMove.Text = "マウス移動";
            this.lblTimeMouseMove.Visible = false;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(15, 131);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 12);
            this.label6.TabIndex = 161;
            this.label6.Text = "Up";
            this.label6.Visible = false;
            // 
            // lblTimeMouseUp
            // 
            this.lblTimeMouseUp.Location = new System.Drawing.Point(56, 131);
            this.lblTimeMouseUp.Name = "lblTimeMouseUp";
            this.lblTimeMouseUp.Size = new System.Drawing.Size(491, 12);
            this.lblTimeMouseUp.TabIndex = 160;
            this.lblTimeMouseUp.Text = "マウスアップ";
            this.lblTimeMouseUp.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(15, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 162;
            this.label3.Text = "描画回数";
            this.label3.Visible = false;
            // 
            // lblPaintCount
            // 
            this.lblPaintCount.Location = new System.Drawing.Point(56, 65);
            this.lblPaintCount.Name = "lblPaintCount";
            this.lblPaintCount.Size = new System.Drawing.Size(491, 12);
            this.lblPaintCount.TabIndex = 163;
            this.lblPaintCount.Text = "0";
            this.lblPaintCount.Visible = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.Location = new System.Drawing.Point(85, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(26, 25);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnHome
            // 
            this.btnHome.Image = ((System.Drawing.Image)(resources.GetObject("btnHome.Image")));
            this.btnHome.Location = new System.Drawing.Point(58, 3);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(26, 25);
            this.btnHome.TabIndex = 2;
            this.btnHome.UseVisualStyleBackColor = true;
            this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(114, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 20);
            this.label5.TabIndex = 25;
            this.label5.Text = "タイトル";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnHistoryForward
            // 
            this.btnHistoryForward.Image = ((System.Drawing.Image)(resources.GetObject("btnHistoryForward.Image")));
            this.btnHistoryForward.Location = new System.Drawing.Point(31, 3);
            this.btnHistoryForward.Name = "btnHistoryForward";
            this.btnHistoryForward.Size = new System.Drawing.Size(26, 25);
            this.btnHistoryForward.TabIndex = 1;
            this.btnHistoryForward.UseVisualStyleBackColor = true;
            this.btnHistoryForward.Click += new System.EventHandler(this.btnHistoryForward_Click);
            // 
            // btnHistoryBack
            // 
            this.btnHistoryBack.Image = ((System.Drawing.Image)(resources.GetObject("btnHistoryBack.Image")));
            this.btnHistoryBack.Location = new System.Drawing.Point(4, 3);
            this.btnHistoryBack.Name = "btnHistoryBack";
            this.btnHistoryBack.Size = new System.Drawing.Size(26, 25);
            this.btnHistoryBack.TabIndex = 0;
            this.btnHistoryBack.UseVisualStyleBackColor = true;
            this.btnHistoryBack.Click += new System.EventHandler(this.btnHistoryBack_Click);
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Items.AddRange(new object[] {
            "ページ",
            "カテゴリ"});
            this.cmbType.Location = new System.Drawing.Point(306, 5);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(64, 20);
            this.cmbType.TabIndex = 5;
            // 
            // btnDive
            // 
            this.btnDive.Image = ((System.Drawing.Image)(resources.GetObject("btnDive.Image")));
            this.btnDive.Location = new System.Drawing.Point(376, 3);
            this.btnDive.Name = "btnDive";
            this.btnDive.Size = new System.Drawing.Size(60, 24);
            this.btnDive.TabIndex = 6;
            this.btnDive.Text = "ダイブ";
            this.btnDive.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDive.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDive.UseVisualStyleBackColor = true;
            this.btnDive.Click += new System.EventHandler(this.btnDive_Click);
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(156, 6);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(144, 19);
            this.txtKeyword.TabIndex = 4;
            this.txtKeyword.Enter += new System.EventHandler(this.txtKeyword_Enter);
            this.txtKeyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKeyword_KeyDown);
            // 
            // btnOption
            // 
            this.btnOption.Image = ((System.Drawing.Image)(resources.GetObject("btnOption.Image")));
            this.btnOption.Location = new System.Drawing.Point(510, 3);
            this.btnOption.Name = "btnOption";
            this.btnOption.Size = new System.Drawing.Size(64, 24);
            this.btnOption.TabIndex = 7;
            this.btnOption.Text = "設定";
            this.btnOption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOption.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOption.UseVisualStyleBackColor = true;
            this.btnOption.Click += new System.EventHandler(this.btnOption_Click);
            // 
            // lblItemCount
            // 
            this.lblItemCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblItemCount.BackColor = System.Drawing.Color.White;
            this.lblItemCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblItemCount.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblItemCount.Location = new System.Drawing.Point(494, 31);
            this.lblItemCount.Name = "lblItemCount";
            this.lblItemCount.Size = new System.Drawing.Size(78, 20);
            this.lblItemCount.TabIndex = 166;
            this.lblItemCount.Text = "0 件";
            this.lblItemCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new System.Drawing.Point(4, 31);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(488, 20);
            this.lblTitle.TabIndex = 165;
            this.lblTitle.Text = "ああああ";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Click += new System.EventHandler(this.lblTitle_Click);
            // 
            // contextMenuGraphicsSingle
            // 
            this.contextMenuGraphicsSingle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOpenUrl,
            this.toolStripMenuItemDiveNewWindow,
            this.toolStripMenuItemDive,
            this.toolStripMenuItemCopy});
            this.contextMenuGraphicsSingle.Name = "cmsBoxSelected";
            this.contextMenuGraphicsSingle.Size = new System.Drawing.Size(182, 92);
            // 
            // toolStripMenuItemOpenUrl
            // 
            this.toolStripMenuItemOpenUrl.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemOpenUrl.Image")));
            this.toolStripMenuItemOpenUrl.Name = "toolStripMenuItemOpenUrl";
            this.toolStripMenuItemOpenUrl.Size = new System.Drawing.Size(181, 22);
            this.toolStripMenuItemOpenUrl.Text = "ブラウザで開く";
            this.toolStripMenuItemOpenUrl.Click += new System.EventHandler(this.toolStripMenuItemOpenUrl_Click);
            // 
            // toolStripMenuItemDiveNewWindow
            // 
            this.toolStripMenuItemDiveNewWindow.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemDiveNewWindow.Image")));
            this.toolStripMenuItemDiveNewWindow.Name = "toolStripMenuItemDiveNewWindow";
            this.toolStripMenuItemDiveNewWindow.Size = new System.Drawing.Size(181, 22);
            this.toolStripMenuItemDiveNewWindow.Text = "新しいウィンドウでダイブ";
            this.toolStripMenuItemDiveNewWindow.Click += new System.EventHandler(this.toolStripMenuItemDiveNewWindow_Click);
            // 
            // toolStripMenuItemDive
            // 
            this.toolStripMenuItemDive.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemDive.Image")));
            this.toolStripMenuItemDive.Name = "toolStripMenuItemDive";
            this.toolStripMenuItemDive.Size = new System.Drawing.Size(181, 22);
            this.toolStripMenuItemDive.Text = "中へダイブ";
            this.toolStripMenuItemDive.Click += new System.EventHandler(this.toolStripMenuItemDive_Click);
            // 
            // toolStripMenuItemCopy
            // 
            this.toolStripMenuItemCopy.Enabled = false;
            this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            this.toolStripMenuItemCopy.Size = new System.Drawing.Size(181, 22);
            this.toolStripMenuItemCopy.Text = "コピー";
            this.toolStripMenuItemCopy.Visible = false;
            this.toolStripMenuItemCopy.Click += new System.EventHandler(this.toolStripMenuItemCopy_Click);
            // 
            // contextMenuWikipediaDiver
            // 
            this.contextMenuWikipediaDiver.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFilter,
            this.toolStripMenuItemZoom,
            this.toolStripMenuItemDiverOption,
            this.toolStripSeparator1,
            this.toolStripMenuItemSelectAll,
            this.toolStripMenuItemSelectAllNotFiltered});
            this.contextMenuWikipediaDiver.Name = "cmsWikiDiver";
            this.contextMenuWikipediaDiver.Size = new System.Drawing.Size(209, 120);
            // 
            // toolStripMenuItemFilter
            // 
            this.toolStripMenuItemFilter.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemFilter.Image")));
            this.toolStripMenuItemFilter.Name = "toolStripMenuItemFilter";
            this.toolStripMenuItemFilter.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItemFilter.Text = "フィルタ(&F)";
            this.toolStripMenuItemFilter.Click += new System.EventHandler(this.toolStripMenuItemFilter_Click);
            // 
            // toolStripMenuItemZoom
            // 
            this.toolStripMenuItemZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCmbZoom});
            this.toolStripMenuItemZoom.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemZoom.Image")));
            this.toolStripMenuItemZoom.Name = "toolStripMenuItemZoom";
            this.toolStripMenuItemZoom.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItemZoom.Text = "ズーム率（%）";
            // 
            // toolStripMenuItemCmbZoom
            // 
            this.toolStripMenuItemCmbZoom.Items.AddRange(new object[] {
            "200",
            "100",
            "75",
            "50",
            "25",
            "10"});
            this.toolStripMenuItemCmbZoom.Name = "toolStripMenuItemCmbZoom";
            this.toolStripMenuItemCmbZoom.Size = new System.Drawing.Size(75, 20);
            this.toolStripMenuItemCmbZoom.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStripMenuItemCmbZoom_Paint);
            this.toolStripMenuItemCmbZoom.SelectedIndexChanged += new System.EventHandler(this.toolStripMenuItemCmbZoom_SelectedIndexChanged);
            // 
            // toolStripMenuItemDiverOption
            // 
            this.toolStripMenuItemDiverOption.Name = "toolStripMenuItemDiverOption";
            this.toolStripMenuItemDiverOption.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItemDiverOption.Text = "ダイバー設定(&S)";
            this.toolStripMenuItemDiverOption.Click += new System.EventHandler(this.toolStripMenuItemDiverOption_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(205, 6);
            // 
            // toolStripMenuItemSelectAll
            // 
            this.toolStripMenuItemSelectAll.Name = "toolStripMenuItemSelectAll";
            this.toolStripMenuItemSelectAll.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItemSelectAll.Text = "全て選択(&A)";
            this.toolStripMenuItemSelectAll.Click += new System.EventHandler(this.toolStripMenuItemSelectAll_Click);
            // 
            // toolStripMenuItemSelectAllNotFiltered
            // 
            this.toolStripMenuItemSelectAllNotFiltered.Name = "toolStripMenuItemSelectAllNotFiltered";
            this.toolStripMenuItemSelectAllNotFiltered.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItemSelectAllNotFiltered.Text = "フィルタ対象のみ全て選択(&X)";
            this.toolStripMenuItemSelectAllNotFiltered.Click += new System.EventHandler(this.toolStripMenuItemSelectAllNotFiltered_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnFilter.Image")));
            this.btnFilter.Location = new System.Drawing.Point(445, 3);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(64, 24);
            this.btnFilter.TabIndex = 169;
            this.btnFilter.Text = "フィルタ";
            this.btnFilter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // toolStripMenuItemCanvasRatePlus
            // 
            this.toolStripMenuItemCanvasRatePlus.Name = "toolStripMenuItemCanvasRatePlus";
            this.toolStripMenuItemCanvasRatePlus.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCanvasRatePlus.Text = "拡大    Ctrl +";
            // 
            // toolStripMenuItemCanvasRateMinus
            // 
            this.toolStripMenuItemCanvasRateMinus.Name = "toolStripMenuItemCanvasRateMinus";
            this.toolStripMenuItemCanvasRateMinus.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCanvasRateMinus.Text = "縮小    Ctrl -";
            // 
            // toolStripMenuItemCanvasRate_125
            // 
            this.toolStripMenuItemCanvasRate_125.Name = "toolStripMenuItemCanvasRate_125";
            this.toolStripMenuItemCanvasRate_125.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCanvasRate_125.Text = "125%";
            // 
            // WikipediaDiverView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 323);
            this.Controls.Add(this.lblItemCount);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnHome);
            this.Controls.Add(this.lblPaintCount);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.btnHistoryForward);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnHistoryBack);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblTimeMouseUp);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.lblTimeMouseMove);
            this.Controls.Add(this.btnDive);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtKeyword);
            this.Controls.Add(this.lblTimeMouseDown);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.lblTimePaint);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.pctScreen);
            this.Controls.Add(this.hScrollBar1);
            this.Controls.Add(this.btnOption);
            this.KeyPreview = true;
            this.Name = "WikipediaDiverView";
            this.Text = "WikipediaDiver";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WikipediaDiverView_KeyDown);
            this.ResizeEnd += new System.EventHandler(this.GraphicsNormalView_ResizeEnd);
            this.Load += new System.EventHandler(this.WikipediaDiverView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pctScreen)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.contextMenuGraphicsSingle.ResumeLayout(false);
            this.contextMenuWikipediaDiver.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pctScreen;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.Label lblTimePaint;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButtonCanvasRate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_016;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_025;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_033;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_050;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_066;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_075;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_085;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_100;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_150;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_200;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_300;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusMouseGesture;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusMouseGestureShortcutName;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusDummy;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusSelectedItemCount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTimeMouseDown;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblTimeMouseMove;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblTimeMouseUp;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblPaintCount;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnHome;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnHistoryForward;
        private System.Windows.Forms.Button btnHistoryBack;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Button btnDive;
        private System.Windows.Forms.TextBox txtKeyword;
        private System.Windows.Forms.Button btnOption;
        private System.Windows.Forms.Label lblItemCount;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ContextMenuStrip contextMenuGraphicsSingle;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpenUrl;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDiveNewWindow;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDive;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
        private System.Windows.Forms.ContextMenuStrip contextMenuWikipediaDiver;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFilter;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoom;
        private System.Windows.Forms.ToolStripComboBox toolStripMenuItemCmbZoom;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDiverOption;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectAllNotFiltered;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusFilteredItemCount;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRatePlus;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRateMinus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCanvasRate_125;
    }
}

#pragma warning restore 1591
