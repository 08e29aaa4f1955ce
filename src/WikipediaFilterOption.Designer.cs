namespace SoulLinkMap
{
    partial class WikipediaFilterOption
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WikipediaFilterOption));
            this.btnFilterMatch = new System.Windows.Forms.Button();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.btnFilterUnMatch = new System.Windows.Forms.Button();
            this.btnFilterClear = new System.Windows.Forms.Button();
            this.tbFilterOption = new System.Windows.Forms.TabControl();
            this.tbpFilter = new System.Windows.Forms.TabPage();
            this.btnClose = new System.Windows.Forms.Button();
            this.tbpFilterHistory = new System.Windows.Forms.TabPage();
            this.txtCurrentFilter = new System.Windows.Forms.TextBox();
            this.tbFilterOption.SuspendLayout();
            this.tbpFilter.SuspendLayout();
            this.tbpFilterHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnFilterMatch
            // 
            this.btnFilterMatch.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterMatch.Image")));
            this.btnFilterMatch.Location = new System.Drawing.Point(78, 35);
            this.btnFilterMatch.Name = "btnFilterMatch";
            this.btnFilterMatch.Size = new System.Drawing.Size(164, 25);
            this.btnFilterMatch.TabIndex = 1;
            this.btnFilterMatch.Text = "一致するものを表示";
            this.btnFilterMatch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFilterMatch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFilterMatch.UseVisualStyleBackColor = true;
            this.btnFilterMatch.Click += new System.EventHandler(this.btnFilterMatch_Click);
            // 
            // cmbFilter
            // 
            this.cmbFilter.FormattingEnabled = true;
            this.cmbFilter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmbFilter.Location = new System.Drawing.Point(8, 6);
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Size = new System.Drawing.Size(205, 20);
            this.cmbFilter.TabIndex = 0;
            this.cmbFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbFilter_KeyDown);
            // 
            // btnFilterUnMatch
            // 
            this.btnFilterUnMatch.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterUnMatch.Image")));
            this.btnFilterUnMatch.Location = new System.Drawing.Point(78, 66);
            this.btnFilterUnMatch.Name = "btnFilterUnMatch";
            this.btnFilterUnMatch.Size = new System.Drawing.Size(164, 25);
            this.btnFilterUnMatch.TabIndex = 2;
            this.btnFilterUnMatch.Text = "一致するものを非表示";
            this.btnFilterUnMatch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFilterUnMatch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFilterUnMatch.UseVisualStyleBackColor = true;
            this.btnFilterUnMatch.Click += new System.EventHandler(this.btnFilterUnMatch_Click);
            // 
            // btnFilterClear
            // 
            this.btnFilterClear.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterClear.Image")));
            this.btnFilterClear.Location = new System.Drawing.Point(78, 97);
            this.btnFilterClear.Name = "btnFilterClear";
            this.btnFilterClear.Size = new System.Drawing.Size(164, 25);
            this.btnFilterClear.TabIndex = 3;
            this.btnFilterClear.Text = "フィルタ解除";
            this.btnFilterClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFilterClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFilterClear.UseVisualStyleBackColor = true;
            this.btnFilterClear.Click += new System.EventHandler(this.btnFilterClear_Click);
            // 
            // tbFilterOption
            // 
            this.tbFilterOption.Controls.Add(this.tbpFilter);
            this.tbFilterOption.Controls.Add(this.tbpFilterHistory);
            this.tbFilterOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbFilterOption.Location = new System.Drawing.Point(0, 0);
            this.tbFilterOption.Name = "tbFilterOption";
            this.tbFilterOption.SelectedIndex = 0;
            this.tbFilterOption.Size = new System.Drawing.Size(258, 185);
            this.tbFilterOption.TabIndex = 0;
            // 
            // tbpFilter
            // 
            this.tbpFilter.Controls.Add(this.btnClose);
            this.tbpFilter.Controls.Add(this.cmbFilter);
            this.tbpFilter.Controls.Add(this.btnFilterClear);
            this.tbpFilter.Controls.Add(this.btnFilterMatch);
            this.tbpFilter.Controls.Add(this.btnFilterUnMatch);
            this.tbpFilter.Location = new System.Drawing.Point(4, 21);
            this.tbpFilter.Name = "tbpFilter";
            this.tbpFilter.Padding = new System.Windows.Forms.Padding(3);
            this.tbpFilter.Size = new System.Drawing.Size(250, 160);
            this.tbpFilter.TabIndex = 0;
            this.tbpFilter.Text = "フィルタ";
            this.tbpFilter.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(78, 128);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(164, 25);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "閉じる";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tbpFilterHistory
            // 
            this.tbpFilterHistory.Controls.Add(this.txtCurrentFilter);
            this.tbpFilterHistory.Location = new System.Drawing.Point(4, 21);
            this.tbpFilterHistory.Name = "tbpFilterHistory";
            this.tbpFilterHistory.Padding = new System.Windows.Forms.Padding(3);
            this.tbpFilterHistory.Size = new System.Drawing.Size(250, 159);
            this.tbpFilterHistory.TabIndex = 1;
            this.tbpFilterHistory.Text = "適用済みフィルタ";
            this.tbpFilterHistory.UseVisualStyleBackColor = true;
            // 
            // txtCurrentFilter
            // 
            this.txtCurrentFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCurrentFilter.Location = new System.Drawing.Point(3, 3);
            this.txtCurrentFilter.Multiline = true;
            this.txtCurrentFilter.Name = "txtCurrentFilter";
            this.txtCurrentFilter.ReadOnly = true;
            this.txtCurrentFilter.Size = new System.Drawing.Size(244, 153);
            this.txtCurrentFilter.TabIndex = 0;
            // 
            // WikipediaFilterOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(258, 185);
            this.Controls.Add(this.tbFilterOption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WikipediaFilterOption";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "フィルタ";
            this.Shown += new System.EventHandler(this.frmWikipediaFilterOption_Shown);
            this.tbFilterOption.ResumeLayout(false);
            this.tbpFilter.ResumeLayout(false);
            this.tbpFilterHistory.ResumeLayout(false);
            this.tbpFilterHistory.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnFilterMatch;
        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Button btnFilterUnMatch;
        private System.Windows.Forms.Button btnFilterClear;
        private System.Windows.Forms.TabControl tbFilterOption;
        private System.Windows.Forms.TabPage tbpFilter;
        private System.Windows.Forms.TabPage tbpFilterHistory;
        private System.Windows.Forms.TextBox txtCurrentFilter;
        private System.Windows.Forms.Button btnClose;
    }
}
