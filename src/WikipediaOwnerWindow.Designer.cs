namespace SoulLinkMap {
    partial class WikipediaOwnerWindow {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を取り、破棄しない場合は false を取ります。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    
        #region Windows フォーム デザイナで生成されたコード
    
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMainMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.ウィンドウWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMainMenuItemNewWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMainMenuItemWindowList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMainMenuItemCascade = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMainMenuItemTileVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMainMenuItemTileHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMainMenuItemArrangeIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMainMenuItemMinimumSize = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMainMenuItemOnLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMainMenuItemVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.AutoSize = false;
            this.mainMenuStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルFToolStripMenuItem,
            this.ウィンドウWToolStripMenuItem,
            this.ヘルプHToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(674, 24);
            this.mainMenuStrip.TabIndex = 0;
            this.mainMenuStrip.Text = "menuStrip1";
            // 
            // ファイルFToolStripMenuItem
            // 
            this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMainMenuItemClose});
            this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
            this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(81, 19);
            this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // toolStripMainMenuItemClose
            // 
            this.toolStripMainMenuItemClose.Name = "toolStripMainMenuItemClose";
            this.toolStripMainMenuItemClose.Size = new System.Drawing.Size(113, 22);
            this.toolStripMainMenuItemClose.Text = "終了(&X)";
            this.toolStripMainMenuItemClose.Click += new System.EventHandler(this.toolStripMainMenuItemClose_Click);
            // 
            // ウィンドウWToolStripMenuItem
            // 
            this.ウィンドウWToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMainMenuItemNewWindow,
            this.toolStripSeparator1,
            this.toolStripMainMenuItemWindowList});
            this.ウィンドウWToolStripMenuItem.Name = "ウィンドウWToolStripMenuItem";
            this.ウィンドウWToolStripMenuItem.Size = new System.Drawing.Size(98, 19);
            this.ウィンドウWToolStripMenuItem.Text = "ウィンドウ(&W)";
            // 
            // toolStripMainMenuItemNewWindow
            // 
            this.toolStripMainMenuItemNewWindow.Name = "toolStripMainMenuItemNewWindow";
            this.toolStripMainMenuItemNewWindow.Size = new System.Drawing.Size(174, 22);
            this.toolStripMainMenuItemNewWindow.Text = "キャンバス追加(&A)";
            this.toolStripMainMenuItemNewWindow.Click += new System.EventHandler(this.toolStripMainMenuItemNewWindow_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(171, 6);
            // 
            // toolStripMainMenuItemWindowList
            // 
            this.toolStripMainMenuItemWindowList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMainMenuItemCascade,
            this.toolStripMainMenuItemTileVertical,
            this.toolStripMainMenuItemTileHorizontal,
            this.toolStripMainMenuItemArrangeIcons,
            this.toolStripMainMenuItemMinimumSize});
            this.toolStripMainMenuItemWindowList.Name = "toolStripMainMenuItemWindowList";
            this.toolStripMainMenuItemWindowList.Size = new System.Drawing.Size(174, 22);
            this.toolStripMainMenuItemWindowList.Text = "キャンバス(&C)";
            // 
            // toolStripMainMenuItemCascade
            // 
            this.toolStripMainMenuItemCascade.Name = "toolStripMainMenuItemCascade";
            this.toolStripMainMenuItemCascade.Size = new System.Drawing.Size(187, 22);
            this.toolStripMainMenuItemCascade.Text = "重ねて表示(&C)";
            this.toolStripMainMenuItemCascade.Click += new System.EventHandler(this.toolStripMainMenuItemCascade_Click);
            // 
            // toolStripMainMenuItemTileVertical
            // 
            this.toolStripMainMenuItemTileVertical.Name = "toolStripMainMenuItemTileVertical";
            this.toolStripMainMenuItemTileVertical.Size = new System.Drawing.Size(187, 22);
            this.toolStripMainMenuItemTileVertical.Text = "左右に並べて表示(&V)";
            this.toolStripMainMenuItemTileVertical.Click += new System.EventHandler(this.toolStripMainMenuItemTileVertical_Click);
            // 
            // toolStripMainMenuItemTileHorizontal
            // 
            this.toolStripMainMenuItemTileHorizontal.Name = "toolStripMainMenuItemTileHorizontal";
            this.toolStripMainMenuItemTileHorizontal.Size = new System.Drawing.Size(187, 22);
            this.toolStripMainMenuItemTileHorizontal.Text = "上下に並べて表示(&H)";
            this.toolStripMainMenuItemTileHorizontal.Click += new System.EventHandler(this.toolStripMainMenuItemTileHorizontal_Click);
            // 
            // toolStripMainMenuItemArrangeIcons
            // 
            this.toolStripMainMenuItemArrangeIcons.Name = "toolStripMainMenuItemArrangeIcons";
            this.toolStripMainMenuItemArrangeIcons.Size = new System.Drawing.Size(187, 22);
            this.toolStripMainMenuItemArrangeIcons.Text = "アイコンの整列(&A)";
            this.toolStripMainMenuItemArrangeIcons.Click += new System.EventHandler(this.toolStripMainMenuItemArrangeIcons_Click);
            // 
            // toolStripMainMenuItemMinimumSize
            // 
            this.toolStripMainMenuItemMinimumSize.Name = "toolStripMainMenuItemMinimumSize";
            this.toolStripMainMenuItemMinimumSize.Size = new System.Drawing.Size(187, 22);
            this.toolStripMainMenuItemMinimumSize.Text = "すべてを最小化(&M)";
            this.toolStripMainMenuItemMinimumSize.Click += new System.EventHandler(this.toolStripMainMenuItemMinimumSize_Click);
            // 
            // ヘルプHToolStripMenuItem
            // 
            this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMainMenuItemOnLine,
            this.toolStripSeparator2,
            this.toolStripMainMenuItemVersion});
            this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
            this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(72, 19);
            this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // toolStripMainMenuItemOnLine
            // 
            this.toolStripMainMenuItemOnLine.Name = "toolStripMainMenuItemOnLine";
            this.toolStripMainMenuItemOnLine.Size = new System.Drawing.Size(257, 22);
            this.toolStripMainMenuItemOnLine.Text = "diverhome.example &Online...";
            this.toolStripMainMenuItemOnLine.Click += new System.EventHandler(this.toolStripMainMenuItemOnLine_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(254, 6);
            // 
            // toolStripMainMenuItemVersion
            // 
            this.toolStripMainMenuItemVersion.Name = "toolStripMainMenuItemVersion";
            this.toolStripMainMenuItemVersion.Size = new System.Drawing.Size(257, 22);
            this.toolStripMainMenuItemVersion.Text = "バージョン情報(&A)...";
            this.toolStripMainMenuItemVersion.Click += new System.EventHandler(this.toolStripMainMenuItemVersion_Click);
            // 
            // WikipediaOwnerWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(674, 439);
            this.Controls.Add(this.mainMenuStrip);
            this.KeyPreview = true;
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "WikipediaOwnerWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Wikipedia Diver";
            this.Load += new System.EventHandler(this.WikipediaOwnerWindow_Load);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemOnLine;
        private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemClose;
        private System.Windows.Forms.ToolStripMenuItem ウィンドウWToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemNewWindow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemWindowList;
        private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemCascade;
        private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemTileVertical;
        private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemTileHorizontal;
        private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemArrangeIcons;
        private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemMinimumSize;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMainMenuItemVersion;


    }
}
