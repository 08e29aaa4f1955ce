namespace SoulLinkMap
{
    partial class GraphicsNodeAnalyzer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtNode = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnDo = new System.Windows.Forms.Button();
            this.rdFullSpace = new System.Windows.Forms.RadioButton();
            this.rdHalfSpace = new System.Windows.Forms.RadioButton();
            this.rdOthers = new System.Windows.Forms.RadioButton();
            this.txtOthers = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtNode
            // 
            this.txtNode.AcceptsTab = true;
            this.txtNode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNode.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtNode.Location = new System.Drawing.Point(0, 0);
            this.txtNode.Multiline = true;
            this.txtNode.Name = "txtNode";
            this.txtNode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtNode.Size = new System.Drawing.Size(581, 471);
            this.txtNode.TabIndex = 0;
            this.txtNode.WordWrap = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(496, 486);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(73, 27);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDo
            // 
            this.btnDo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDo.Location = new System.Drawing.Point(376, 486);
            this.btnDo.Name = "btnDo";
            this.btnDo.Size = new System.Drawing.Size(114, 27);
            this.btnDo.TabIndex = 1;
            this.btnDo.Text = "クリップボードにコピー";
            this.btnDo.UseVisualStyleBackColor = true;
            this.btnDo.Click += new System.EventHandler(this.btnDo_Click);
            // 
            // rdFullSpace
            // 
            this.rdFullSpace.AutoSize = true;
            this.rdFullSpace.Location = new System.Drawing.Point(9, 17);
            this.rdFullSpace.Name = "rdFullSpace";
            this.rdFullSpace.Size = new System.Drawing.Size(71, 16);
            this.rdFullSpace.TabIndex = 3;
            this.rdFullSpace.Text = "全角空白";
            this.rdFullSpace.UseVisualStyleBackColor = true;
            this.rdFullSpace.CheckedChanged += new System.EventHandler(this.NestChar_CheckedChanged);
            // 
            // rdHalfSpace
            // 
            this.rdHalfSpace.AutoSize = true;
            this.rdHalfSpace.Location = new System.Drawing.Point(86, 17);
            this.rdHalfSpace.Name = "rdHalfSpace";
            this.rdHalfSpace.Size = new System.Drawing.Size(71, 16);
            this.rdHalfSpace.TabIndex = 4;
            this.rdHalfSpace.Text = "半角空白";
            this.rdHalfSpace.UseVisualStyleBackColor = true;
            this.rdHalfSpace.CheckedChanged += new System.EventHandler(this.NestChar_CheckedChanged);
            // 
            // rdOthers
            // 
            this.rdOthers.AutoSize = true;
            this.rdOthers.Location = new System.Drawing.Point(163, 17);
            this.rdOthers.Name = "rdOthers";
            this.rdOthers.Size = new System.Drawing.Size(47, 16);
            this.rdOthers.TabIndex = 5;
            this.rdOthers.Text = "以外";
            this.rdOthers.UseVisualStyleBackColor = true;
            this.rdOthers.CheckedChanged += new System.EventHandler(this.NestChar_CheckedChanged);
            // 
            // txtOthers
            // 
            this.txtOthers.Location = new System.Drawing.Point(216, 16);
            this.txtOthers.Name = "txtOthers";
            this.txtOthers.Size = new System.Drawing.Size(60, 19);
            this.txtOthers.TabIndex = 6;
            this.txtOthers.Text = "+";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.txtOthers);
            this.groupBox1.Controls.Add(this.rdFullSpace);
            this.groupBox1.Controls.Add(this.rdOthers);
            this.groupBox1.Controls.Add(this.rdHalfSpace);
            this.groupBox1.Location = new System.Drawing.Point(3, 477);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(286, 41);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ネスト文字種";
            // 
            // GraphicsNodeAnalyzer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(581, 523);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDo);
            this.Controls.Add(this.txtNode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.Name = "GraphicsNodeAnalyzer";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ノード解析／取込";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphicsNodeAnalyzer_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtNode;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnDo;
        private System.Windows.Forms.RadioButton rdFullSpace;
        private System.Windows.Forms.RadioButton rdHalfSpace;
        private System.Windows.Forms.RadioButton rdOthers;
        private System.Windows.Forms.TextBox txtOthers;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
