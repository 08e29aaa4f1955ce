namespace SoulLinkMap
{
    partial class GraphicsLoupeView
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphicsLoupeView));
            this.pctScreen = new System.Windows.Forms.PictureBox();
            this.contextMenuCanvas = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem075Rate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem085Rate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem100Rate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem125Rate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem150Rate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem200Rate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem400Rate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem800Rate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemdisplayCenterCrossLine = new System.Windows.Forms.ToolStripMenuItem();
            this.lblMenu = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pctScreen)).BeginInit();
            this.contextMenuCanvas.SuspendLayout();
            this.SuspendLayout();
            // 
            // pctScreen
            // 
            this.pctScreen.BackColor = System.Drawing.Color.White;
            this.pctScreen.ContextMenuStrip = this.contextMenuCanvas;
            this.pctScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pctScreen.Location = new System.Drawing.Point(0, 0);
            this.pctScreen.Name = "pctScreen";
            this.pctScreen.Size = new System.Drawing.Size(256, 225);
            this.pctScreen.TabIndex = 0;
            this.pctScreen.TabStop = false;
            this.pctScreen.Paint += new System.Windows.Forms.PaintEventHandler(this.pctScreen_Paint);
            // 
            // contextMenuCanvas
            // 
            this.contextMenuCanvas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem075Rate,
            this.toolStripMenuItem085Rate,
            this.toolStripMenuItem100Rate,
            this.toolStripMenuItem125Rate,
            this.toolStripMenuItem150Rate,
            this.toolStripMenuItem200Rate,
            this.toolStripMenuItem400Rate,
            this.toolStripMenuItem800Rate,
            this.toolStripSeparator1,
            this.toolStripMenuItemdisplayCenterCrossLine});
            this.contextMenuCanvas.Name = "contextMenuTool";
            this.contextMenuCanvas.Size = new System.Drawing.Size(156, 208);
            // 
            // toolStripMenuItem075Rate
            // 
            this.toolStripMenuItem075Rate.Name = "toolStripMenuItem075Rate";
            this.toolStripMenuItem075Rate.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItem075Rate.Text = "&75%";
            // 
            // toolStripMenuItem085Rate
            // 
            this.toolStripMenuItem085Rate.Name = "toolStripMenuItem085Rate";
            this.toolStripMenuItem085Rate.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItem085Rate.Text = "&85%";
            // 
            // toolStripMenuItem100Rate
            // 
            this.toolStripMenuItem100Rate.Checked = true;
            this.toolStripMenuItem100Rate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem100Rate.Name = "toolStripMenuItem100Rate";
            this.toolStripMenuItem100Rate.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItem100Rate.Text = "&100%";
            // 
            // toolStripMenuItem125Rate
            // 
            this.toolStripMenuItem125Rate.Name = "toolStripMenuItem125Rate";
            this.toolStripMenuItem125Rate.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItem125Rate.Text = "&125%";
            // 
            // toolStripMenuItem150Rate
            // 
            this.toolStripMenuItem150Rate.Name = "toolStripMenuItem150Rate";
            this.toolStripMenuItem150Rate.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItem150Rate.Text = "&150%";
            // 
            // toolStripMenuItem200Rate
            // 
            this.toolStripMenuItem200Rate.Name = "toolStripMenuItem200Rate";
            this.toolStripMenuItem200Rate.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItem200Rate.Text = "&200%";
            // 
            // toolStripMenuItem400Rate
            // 
            this.toolStripMenuItem400Rate.Name = "toolStripMenuItem400Rate";
            this.toolStripMenuItem400Rate.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItem400Rate.Text = "&400%";
            // 
            // toolStripMenuItem800Rate
            // 
            this.toolStripMenuItem800Rate.Name = "toolStripMenuItem800Rate";
            this.toolStripMenuItem800Rate.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItem800Rate.Text = "&800%";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(152, 6);
            // 
            // toolStripMenuItemdisplayCenterCrossLine
            // 
            this.toolStripMenuItemdisplayCenterCrossLine.Checked = true;
            this.toolStripMenuItemdisplayCenterCrossLine.CheckOnClick = true;
            this.toolStripMenuItemdisplayCenterCrossLine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemdisplayCenterCrossLine.Name = "toolStripMenuItemdisplayCenterCrossLine";
            this.toolStripMenuItemdisplayCenterCrossLine.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItemdisplayCenterCrossLine.Text = "中央線を表示(&C)";
            // 
            // lblMenu
            // 
            this.lblMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMenu.Image = global::SoulLinkMap.Properties.Resources.menuSmallUnAvailable;
            this.lblMenu.Location = new System.Drawing.Point(239, 0);
            this.lblMenu.Name = "lblMenu";
            this.lblMenu.Size = new System.Drawing.Size(17, 17);
            this.lblMenu.TabIndex = 153;
            // 
            // GraphicsLoupeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(256, 225);
            this.Controls.Add(this.lblMenu);
            this.Controls.Add(this.pctScreen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphicsLoupeView";
            this.ShowInTaskbar = false;
            this.Text = "ルーペ";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphicsLoupe_KeyDown);
            this.ResizeEnd += new System.EventHandler(this.GraphicsLoupe_ResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this.pctScreen)).EndInit();
            this.contextMenuCanvas.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pctScreen;
        private System.Windows.Forms.ContextMenuStrip contextMenuCanvas;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem100Rate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem150Rate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem200Rate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem400Rate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem800Rate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemdisplayCenterCrossLine;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem075Rate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem085Rate;
        private System.Windows.Forms.Label lblMenu;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem125Rate;
    }
}
