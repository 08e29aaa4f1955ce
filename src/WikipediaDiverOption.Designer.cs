namespace SoulLinkMap
{
    partial class WikipediaDiverOption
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
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WikipediaDiverOption));
            this.btnClose = new System.Windows.Forms.Button();
            this.dlgFont = new System.Windows.Forms.FontDialog();
            this.dlgBackColor = new System.Windows.Forms.ColorDialog();
            this.gbCanvasSetting = new System.Windows.Forms.GroupBox();
            this.lblOuterLinkColor = new System.Windows.Forms.Label();
            this.lblCategoryColor = new System.Windows.Forms.Label();
            this.lblItemColor = new System.Windows.Forms.Label();
            this.pbBackColor = new System.Windows.Forms.PictureBox();
            this.btnBackColor = new System.Windows.Forms.Button();
            this.btnFont = new System.Windows.Forms.Button();
            this.lblFont = new System.Windows.Forms.Label();
            this.gbCanvasSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBackColor)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(119, 145);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(164, 25);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "閉じる";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // gbCanvasSetting
            // 
            this.gbCanvasSetting.Controls.Add(this.lblOuterLinkColor);
            this.gbCanvasSetting.Controls.Add(this.lblCategoryColor);
            this.gbCanvasSetting.Controls.Add(this.lblItemColor);
            this.gbCanvasSetting.Controls.Add(this.pbBackColor);
            this.gbCanvasSetting.Controls.Add(this.btnBackColor);
            this.gbCanvasSetting.Controls.Add(this.btnFont);
            this.gbCanvasSetting.Controls.Add(this.lblFont);
            this.gbCanvasSetting.Location = new System.Drawing.Point(12, 12);
            this.gbCanvasSetting.Name = "gbCanvasSetting";
            this.gbCanvasSetting.Size = new System.Drawing.Size(270, 127);
            this.gbCanvasSetting.TabIndex = 10;
            this.gbCanvasSetting.TabStop = false;
            this.gbCanvasSetting.Text = "キャンバス設定";
            // 
            // lblOuterLinkColor
            // 
            this.lblOuterLinkColor.BackColor = System.Drawing.Color.LightPink;
            this.lblOuterLinkColor.Location = new System.Drawing.Point(179, 89);
            this.lblOuterLinkColor.Name = "lblOuterLinkColor";
            this.lblOuterLinkColor.Size = new System.Drawing.Size(76, 25);
            this.lblOuterLinkColor.TabIndex = 16;
            this.lblOuterLinkColor.Text = "外部リンク色";
            this.lblOuterLinkColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOuterLinkColor.Click += new System.EventHandler(this.lblOuterLinkColor_Click);
            // 
            // lblCategoryColor
            // 
            this.lblCategoryColor.BackColor = System.Drawing.Color.LightGreen;
            this.lblCategoryColor.Location = new System.Drawing.Point(97, 89);
            this.lblCategoryColor.Name = "lblCategoryColor";
            this.lblCategoryColor.Size = new System.Drawing.Size(76, 25);
            this.lblCategoryColor.TabIndex = 15;
            this.lblCategoryColor.Text = "カテゴリ色";
            this.lblCategoryColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCategoryColor.Click += new System.EventHandler(this.lblCategoryColor_Click);
            // 
            // lblItemColor
            // 
            this.lblItemColor.BackColor = System.Drawing.Color.LightYellow;
            this.lblItemColor.Location = new System.Drawing.Point(15, 89);
            this.lblItemColor.Name = "lblItemColor";
            this.lblItemColor.Size = new System.Drawing.Size(76, 25);
            this.lblItemColor.TabIndex = 14;
            this.lblItemColor.Text = "ページ色";
            this.lblItemColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblItemColor.Click += new System.EventHandler(this.lblItemColor_Click);
            // 
            // pbBackColor
            // 
            this.pbBackColor.Location = new System.Drawing.Point(105, 49);
            this.pbBackColor.Name = "pbBackColor";
            this.pbBackColor.Size = new System.Drawing.Size(24, 25);
            this.pbBackColor.TabIndex = 13;
            this.pbBackColor.TabStop = false;
            // 
            // btnBackColor
            // 
            this.btnBackColor.Location = new System.Drawing.Point(17, 49);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(80, 25);
            this.btnBackColor.TabIndex = 12;
            this.btnBackColor.Text = "背景色";
            this.btnBackColor.UseVisualStyleBackColor = true;
            this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
            // 
            // btnFont
            // 
            this.btnFont.Location = new System.Drawing.Point(17, 18);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(80, 25);
            this.btnFont.TabIndex = 11;
            this.btnFont.Text = "フォント";
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // lblFont
            // 
            this.lblFont.AutoSize = true;
            this.lblFont.Location = new System.Drawing.Point(103, 24);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(83, 12);
            this.lblFont.TabIndex = 10;
            this.lblFont.Text = "MS ゴシック,10pt";
            // 
            // WikipediaDiverOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(295, 176);
            this.Controls.Add(this.gbCanvasSetting);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WikipediaDiverOption";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ウィキペディアダイバー設定";
            this.Load += new System.EventHandler(this.frmDiverOption_Load);
            this.gbCanvasSetting.ResumeLayout(false);
            this.gbCanvasSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBackColor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.FontDialog dlgFont;
        private System.Windows.Forms.ColorDialog dlgBackColor;
        private System.Windows.Forms.GroupBox gbCanvasSetting;
        private System.Windows.Forms.PictureBox pbBackColor;
        private System.Windows.Forms.Button btnBackColor;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.Label lblFont;
        private System.Windows.Forms.Label lblOuterLinkColor;
        private System.Windows.Forms.Label lblCategoryColor;
        private System.Windows.Forms.Label lblItemColor;
    }
}
