using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MapIO;

namespace SoulLinkMap {
	partial class GraphicsTreeView {
        private IContainer components;

        public class TreeNodeEx : TreeNode {
            public bool IsChildNodeAdded { get; set; }
            public IIncludeChildGraphics AllocatedGraphics { get; set; }
            public TreeNodeEx() { this.init(); }
            public TreeNodeEx(String text) :base(text) {
                this.init();
            }
            private void init() {
                this.IsChildNodeAdded = false;
            }
        }

		#region Windows フォーム デザイナで生成されたコード

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.trvMap = new System.Windows.Forms.TreeView();
            this.contextMenuTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemSelectNode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemSync = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSyncReceive = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTreeView = new System.Windows.Forms.ToolStrip();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAllExpand = new System.Windows.Forms.ToolStripButton();
            this.contextMenuTreeView.SuspendLayout();
            this.toolStripTreeView.SuspendLayout();
            this.SuspendLayout();
            // 
            // trvMap
            // 
            this.trvMap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trvMap.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.trvMap.HideSelection = false;
            this.trvMap.Location = new System.Drawing.Point(-1, 28);
            this.trvMap.Name = "trvMap";
            this.trvMap.ShowNodeToolTips = true;
            this.trvMap.Size = new System.Drawing.Size(213, 507);
            this.trvMap.TabIndex = 0;
            this.trvMap.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvMap_BeforeExpand);
            this.trvMap.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvMap_NodeMouseClick);
            this.trvMap.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trvMap_MouseUp);
            // 
            // contextMenuTreeView
            // 
            this.contextMenuTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSelectNode,
            this.toolStripSeparator2,
            this.toolStripMenuItemExport,
            this.toolStripSeparator3,
            this.toolStripMenuItemSync,
            this.toolStripSeparator4,
            this.toolStripMenuItemRefresh});
            this.contextMenuTreeView.Name = "contextMenuTreeView";
            this.contextMenuTreeView.Size = new System.Drawing.Size(215, 132);
            // 
            // toolStripMenuItemSelectNode
            // 
            this.toolStripMenuItemSelectNode.Name = "toolStripMenuItemSelectNode";
            this.toolStripMenuItemSelectNode.Size = new System.Drawing.Size(214, 22);
            this.toolStripMenuItemSelectNode.Text = "ノードを選択(&S)";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(211, 6);
            // 
            // toolStripMenuItemExport
            // 
            this.toolStripMenuItemExport.Name = "toolStripMenuItemExport";
            this.toolStripMenuItemExport.Size = new System.Drawing.Size(214, 22);
            this.toolStripMenuItemExport.Text = "エクスポート(&O)";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(211, 6);
            // 
            // toolStripMenuItemSync
            // 
            this.toolStripMenuItemSync.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSyncReceive});
            this.toolStripMenuItemSync.Name = "toolStripMenuItemSync";
            this.toolStripMenuItemSync.Size = new System.Drawing.Size(214, 22);
            this.toolStripMenuItemSync.Text = "他キャンバスとの連携(&Z)";
            // 
            // toolStripMenuItemSyncReceive
            // 
            this.toolStripMenuItemSyncReceive.CheckOnClick = true;
            this.toolStripMenuItemSyncReceive.Name = "toolStripMenuItemSyncReceive";
            this.toolStripMenuItemSyncReceive.Size = new System.Drawing.Size(286, 22);
            this.toolStripMenuItemSyncReceive.Text = "カレントノードの同期を受け入れる(&R)";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(211, 6);
            // 
            // toolStripMenuItemRefresh
            // 
            this.toolStripMenuItemRefresh.Name = "toolStripMenuItemRefresh";
            this.toolStripMenuItemRefresh.Size = new System.Drawing.Size(214, 22);
            this.toolStripMenuItemRefresh.Text = "最新の情報に更新(&F)";
            // 
            // toolStripTreeView
            // 
            this.toolStripTreeView.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefresh,
            this.toolStripSeparator1,
            this.btnAllExpand});
            this.toolStripTreeView.Location = new System.Drawing.Point(0, 0);
            this.toolStripTreeView.Name = "toolStripTreeView";
            this.toolStripTreeView.Size = new System.Drawing.Size(210, 25);
            this.toolStripTreeView.TabIndex = 1;
            this.toolStripTreeView.Text = "toolStrip1";
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRefresh.Image = global::SoulLinkMap.Properties.Resources.Refresh;
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(23, 22);
            this.btnRefresh.ToolTipText = "選択したノードを最新の情報に更新";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAllExpand
            // 
            this.btnAllExpand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAllExpand.Image = global::SoulLinkMap.Properties.Resources.book_open;
            this.btnAllExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAllExpand.Name = "btnAllExpand";
            this.btnAllExpand.Size = new System.Drawing.Size(23, 22);
            this.btnAllExpand.Text = "toolStripButton1";
            this.btnAllExpand.ToolTipText = "全て展開";
            this.btnAllExpand.Click += new System.EventHandler(this.btnAllExpand_Click);
            // 
            // GraphicsTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(210, 533);
            this.Controls.Add(this.toolStripTreeView);
            this.Controls.Add(this.trvMap);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphicsTreeView";
            this.ShowInTaskbar = false;
            this.Text = "ツリー";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphicsTreeView_KeyDown);
            this.contextMenuTreeView.ResumeLayout(false);
            this.toolStripTreeView.ResumeLayout(false);
            this.toolStripTreeView.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
        private TreeView trvMap;
        private ContextMenuStrip contextMenuTreeView;
        private ToolStrip toolStripTreeView;
        private ToolStripButton btnRefresh;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItemRefresh;
        private ToolStripButton btnAllExpand;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem toolStripMenuItemSync;
        private ToolStripMenuItem toolStripMenuItemSyncReceive;
        private ToolStripMenuItem toolStripMenuItemSelectNode;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem toolStripMenuItemExport;
	}
}
