/*
 * Event handlers for the tree window. Clicks and selection are routed to the current-node-changed
 * event through the dd delegate. Expanding a node lazily builds the next level of the tree through
 * BuildTreeView. The context menu and toolbar actions call RefreshNode, the export dialog or the
 * title update.
 */
using System;
using System.Windows.Forms;
using MapIO;
using System.Drawing;

namespace SoulLinkMap {
	public partial class GraphicsTreeView : BusinessFormBase {

        /// <summary>
        /// A right-click does not select a node in a WinForms TreeView by default, so selecting
        /// here lets ControlContextMenu and the menu actions read the node that was clicked.
        /// </summary>
        private void trvMap_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
            this.trvMap.SelectedNode = e.Node;
        }

        /// <summary>
        /// ★全ノードの追加展開
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trvMap_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
            var parent = (TreeNodeEx)e.Node;
            // For each child of the node being expanded, one level of its own children is built,
            // so those children show an expand glyph when they have content.
            foreach (TreeNodeEx child in parent.Nodes) {
                if (child.IsChildNodeAdded) {
                    continue;
                }
                child.AllocatedGraphics.ChildItems.ForEach(
                    x => BuildTreeView(child.Level + 1, 1, child, x, true)
                );
                // This is set even when BuildTreeView added nothing (empty child list, or every
                // child skipped), so the child is never scanned again.
                child.IsChildNodeAdded = true;
            }
        }

        private void trvMap_AfterSelect(object sender, TreeViewEventArgs e) {
            // The graphic's ID may have changed since the node was built, so the label is brought
            // up to date on selection, with "N/A" for an empty ID.
            var node = ((TreeNodeEx)e.Node).AllocatedGraphics as IGraphicsBase;
            if (e.Node.Text.Equals(node.ID) == false) {
                e.Node.Text = string.IsNullOrEmpty(node.ID) ? "N/A" : node.ID;
            }
            // Force is true, so views receiving this event switch node even when their receive
            // option is off.
            if (dd != null) {
                dd(
                    this,
                    new CurrentNodeChangedEventArgs(((TreeNodeEx)e.Node).AllocatedGraphics, null, true)
                );
            }
        }

        private void trvMap_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                // The menu items are enabled for the current selection before the menu is shown.
                ControlContextMenu();
                this.contextMenuTreeView.Show(Cursor.Position);
            }
        }

        private void toolStripMenuItemRefresh_Click(object sender, EventArgs e) {
            this.RefreshNode(this.trvMap.SelectedNode as TreeNodeEx, true);
        }

        private void btnRefresh_Click(object sender, EventArgs e) {
            this.RefreshNode(this.trvMap.SelectedNode as TreeNodeEx, true);
        }

        private void toolStripMenuItemSelectNode_Click(object sender, EventArgs e) {
            var selectedNode = this.trvMap.SelectedNode as TreeNodeEx;
            // Top-level graphics have no parent to move to; ControlContextMenu also disables this
            // item in that case.
            if (selectedNode.AllocatedGraphics.Parent == null) {
                return;
            }
            if (dd != null) {
                // The parent becomes the current node, and the selected graphic is passed as the
                // second argument.
                dd(
                    this,
                    new CurrentNodeChangedEventArgs(selectedNode.AllocatedGraphics.Parent, selectedNode.AllocatedGraphics as IGraphicsBase, true)
                );
            }
        }

        /// <summary>
        /// エクスポート
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemExport_Click(object sender, EventArgs e) {
            // The selected graphic is exported through a modal dialog that starts from the stored
            // nest character.
            using (var whale = new GraphicsNodeAnalyzer(
                GraphicsNodeAnalyzer.ImportOrExportType.Export,
                (this.trvMap.SelectedNode as TreeNodeEx).AllocatedGraphics,
                BusinessCommonResource.Setting.NodeAnalyzerNestChar,
                0,
                Size.Empty
            )) {
                whale.ShowDialog(this);
                // The nest character chosen in the dialog is saved back to the settings, so the
                // next export starts with it.
                BusinessCommonResource.Setting.NodeAnalyzerNestChar = whale.NestChar;
            }
        }

        private void btnAllExpand_Click(object sender, EventArgs e) {
            // BeginUpdate/EndUpdate suppress repainting while many nodes expand at once.
            this.trvMap.BeginUpdate();
            this.trvMap.ExpandAll();
            this.trvMap.EndUpdate();
        }

        private void toolStripMenuItemSyncSendReceive_CheckedChanged(object sender, EventArgs e) {
            this.RefreshTitle();
        }
    }
}
