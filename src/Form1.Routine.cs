/*
 * Builds and maintains the tree of graphics. The constructor wires handlers, enables sync
 * receiving, builds the root with one level of children and sets the title. BuildTreeView adds
 * nodes with a depth budget. Callers pass a budget of 1, so each call adds one level, and
 * trvMap_BeforeExpand extends the tree as nodes open. RefreshNode rebuilds a node's direct
 * children in place.
 */
using System;
using System.Windows.Forms;
using MapIO;

namespace SoulLinkMap {
	public partial class GraphicsTreeView : BusinessFormBase {

        /// <summary>
        /// With receive checked the title is "ツリー (受)". Unchecked, header stays null and the title
        /// is just "ツリー".
        /// </summary>
        private void RefreshTitle() {
            string header = null;
            if (this.toolStripMenuItemSyncReceive.Checked) {
                if (string.IsNullOrEmpty(header)) {
                    header = "受";
                } else {
                    header = header + "／受";
                }
            }
            if (!string.IsNullOrEmpty(header)) {
                header = " (" + header + ")";
            }
            var t = "ツリー" + header;
            base.Text = t;
        }

        public GraphicsTreeView() {
            // InitializeComponent must run first because it creates every control used below.
            this.InitializeComponent();

            // This is set before CheckedChanged is hooked, so no handler runs here; the
            // RefreshTitle call at the end sets the initial title instead.
            this.toolStripMenuItemSyncReceive.Checked = true;
            this.toolStripMenuItemRefresh.Click += new EventHandler(this.toolStripMenuItemRefresh_Click);
            this.toolStripMenuItemSelectNode.Click += new EventHandler(this.toolStripMenuItemSelectNode_Click);
            this.toolStripMenuItemExport.Click += new EventHandler(this.toolStripMenuItemExport_Click);
            this.toolStripMenuItemSyncReceive.CheckedChanged += new EventHandler(this.toolStripMenuItemSyncSendReceive_CheckedChanged);
            this.trvMap.AfterSelect += new TreeViewEventHandler(this.trvMap_AfterSelect);

            this.CreateRoot();
            this.RefreshTitle();
        }

        private void CreateRoot() {
            this.trvMap.Nodes.Clear();

            var root = new TreeNodeEx() {
                Text = (BusinessCommonResource.RootNode as IGraphicsBase).ID,
                AllocatedGraphics = BusinessCommonResource.RootNode
            };
            this.trvMap.Nodes.Add(root);
            BusinessCommonResource.RootNode.ChildItems.ForEach(
                (x) => {
                    // Children of the root are added one level deep (restDepth 1).
                    this.BuildTreeView(1, 1, root, x, true);
                }
            );
            // Expanding the root raises BeforeExpand, which loads the grandchildren.
            root.Expand();
        }

        private void BuildTreeView(int depth, int restDepth, TreeNodeEx parentNode, IGraphicsBase graphics, bool doCheckNullId) {
            // restDepth is the number of levels still to build. With 1, this node is added and its
            // children are called with 0, so they return here at once.
            if (restDepth < 1) return;
            IIncludeChildGraphics igi;

            // graphics must implement IIncludeChildGraphics, since igi is dereferenced below.
            igi = graphics as IIncludeChildGraphics;
            if (doCheckNullId) {
                // 子がいない＋IDがない＝ガンマの中
                if (string.IsNullOrEmpty(graphics.ID) && igi.ChildItems.Count == 0) {
                    return;
                }
            }
            var newNode = new TreeNodeEx() {
                Text = string.IsNullOrEmpty(graphics.ID) ? "N/A" : graphics.ID,
                AllocatedGraphics = igi,
            };
            newNode.ToolTipText = newNode.Text;
            parentNode.Nodes.Add(newNode);
            // This marks the parent as loaded so trvMap_BeforeExpand skips it.
            parentNode.IsChildNodeAdded = true;

            var child = igi.ChildItems;
            // The child list is ordered by SortByZOrder before descending.
            child.SortByZOrder();
            child.ForEach((x) => { this.BuildTreeView(depth + 1, restDepth - 1, newNode, x, doCheckNullId); });
        }

        private void RefreshNode(TreeNodeEx node, bool doCheckNullId) {
            if (node == null) return;
            // Collapsing first makes the later Expand a real expansion, so BeforeExpand runs and
            // loads the rebuilt children's next level.
            var visible = node.IsExpanded;
            if (visible) {
                node.Collapse();
            }
            var igb = node.AllocatedGraphics as IGraphicsBase;
            node.Text = string.IsNullOrEmpty(igb.ID) ? "N/A" : igb.ID;
            this.trvMap.BeginUpdate();
            // All existing children are discarded and one level is rebuilt from the graphic's
            // current child items.
            node.Nodes.Clear();
            node.AllocatedGraphics.ChildItems.ForEach(
                (x) => {
                    this.BuildTreeView(node.Level + 1, 1, node, x, doCheckNullId);
                }
            );
            this.trvMap.EndUpdate();
            if (visible) {
                node.Expand();
            }
        }

        private void ControlContextMenu() {
            var selectedNode = this.trvMap.SelectedNode as TreeNodeEx;
            // Mirrors the guard in toolStripMenuItemSelectNode_Click: a graphic without a parent
            // has nothing to select.
            this.toolStripMenuItemSelectNode.Enabled = !(selectedNode.AllocatedGraphics.Parent == null);
            this.toolStripMenuItemRefresh.Enabled = true;
        }

        /// <summary>
        /// このフォームでのキー入力処理
        /// </summary>
        private void GraphicsTreeView_KeyDown(object sender, KeyEventArgs e) {
            // Esc閉じ
            if (e.KeyCode == Keys.Escape) {
                // KeyPreview is set on the form, so Escape is seen here even while the tree has
                // focus.
                this.Close();
            }
        }
    }
}
