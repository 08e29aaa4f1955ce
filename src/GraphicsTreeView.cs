/*
 * Manages one shared instance of the tree window and keeps its tree in step with notifications
 * from other views. Each public handler ignores events whose sender is this form, so it does not
 * react to its own broadcasts. Deletions and soul reallocations walk the built nodes recursively
 * through the two Sync overloads. Current-node changes follow the graphic's path from the root,
 * rebuilding a level when the wanted node is not built yet.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using MapIO;

namespace SoulLinkMap {
	public partial class GraphicsTreeView : BusinessFormBase {

        /// <summary>
        /// 新規だけ許可したいけど
        /// </summary>
        private static GraphicsTreeView _form = null;
		/// <summary>
		/// A second call while the window is open does nothing; it neither creates another window
		/// nor activates the open one.
		/// </summary>
		public static void ShowView(IWin32Window owner){
			if(_form == null){
				_form = new GraphicsTreeView();
                _form.FormClosed += _form_FormClosed;
				_form.Show(owner);
			}
		}

        private static void _form_FormClosed(object sender, FormClosedEventArgs e) {
            // Clearing the reference lets the next ShowView create a fresh window.
            _form = null;
        }

        /// <summary>
        /// 形だけ
        /// </summary>
        public static GraphicsTreeView View {
            // Null whenever no window is open.
            get { return _form;}
        }

        public static void CloseView() {
            if (_form == null) return;
            // Close raises FormClosed, which clears _form.
            _form.Close();
        }

        /// <summary>
        /// Backing delegate for OnCurrentNodeChanged; the handlers invoke it directly after a null
        /// check.
        /// </summary>
        private CurrentNodeChangedEventHandler dd;
        public event CurrentNodeChangedEventHandler OnCurrentNodeChanged {
            add { dd += value; }
            remove { dd -= value; }
        }

        public bool SyncReceive {
            get { return toolStripMenuItemSyncReceive.Checked; }
        }


		public void Initialize(bool syncReceive) {
            // A change in value raises CheckedChanged, which updates the title.
            this.toolStripMenuItemSyncReceive.Checked = syncReceive;
		}

        /// <summary>
        /// 他から
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void NodeDeleted(Object sender, NodeDeletedEventArgs e) {
            if (sender.Equals(this)) return;
            if (e.DeletedNodeList.Count == 0) return;
            // Sync removes each entry as it finds it, so it works on deleteParameters rather than
            // on e.DeletedNodeList.
            var deleteParameters = new GraphicsBaseList();
            deleteParameters.AddRange(e.DeletedNodeList);
            this.trvMap.BeginUpdate();
            // Only the children of the top-level node are tested; the root node itself is never
            // removed.
            foreach (TreeNodeEx childNode in this.trvMap.Nodes) {
                Sync(childNode, deleteParameters);
            }
            this.trvMap.EndUpdate();
        }

        private void Sync(TreeNodeEx node, GraphicsBaseList deleted) {
            if (deleted.Count == 0) return;
            // 削除対象のノードを探し出す
            var moveToDeleteNodeList = new List<TreeNode>();
            IGraphicsBase graphics;
            // Only direct children are tested here. Each match leaves the working list, so the
            // scan stops once every deleted graphic has been found.
            foreach (TreeNodeEx n in node.Nodes) {
                graphics = n.AllocatedGraphics as IGraphicsBase;
                if(deleted.Contains(graphics)){
                    moveToDeleteNodeList.Add(n);
                    deleted.Remove(graphics);
                }
                if (deleted.Count == 0) break;
            }
            // Removal is done after the loop because node.Nodes cannot change while it is being
            // enumerated.
            moveToDeleteNodeList.ForEach(x => {
                node.Nodes.Remove(x);
            });
            // 見つからず、かつ、対象のポインタが残っているならば、子ノードに伝播
            if (deleted.Count > 0) {
                // 木構造の階層に応じて再起処理
                foreach (TreeNodeEx childNode in node.Nodes) {
                    Sync(childNode, deleted);
                    if (deleted.Count == 0) break;
                }
            }
        }

        /// <summary>
        /// カレントノードの交換
        /// </summary>
        public void DoChangeCurrentNode(object sender, CurrentNodeChangedEventArgs e) {
            if (sender.Equals(this)) return;
            // Unless the sender forces the change, it is applied only when this window accepts
            // synchronisation.
            if (!e.Force && !this.toolStripMenuItemSyncReceive.Checked) {
                return;
            }
            if (e.CurrentNode == null) return;
            this.ChangeCurrentNode(e.CurrentNode);   // Force時は必ずここが通る
        }

        /// <summary>
        /// 魂選択変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoChangeCurrentSoul(object sender, CurrentSoulChangedEventArgs e) {
            if (sender.Equals(this)) return;
            if (e.CurrentSoul == null) return;
            IIncludeChildGraphics node;
            // The soul's first body becomes the current node. This path does not check the receive
            // option.
            node = e.CurrentSoul.FirstBody as IIncludeChildGraphics;
            this.ChangeCurrentNode(node);
        }

        /// <summary>
        /// 共通ノードの位置変更
        /// </summary>
        private void ChangeCurrentNode(IIncludeChildGraphics node) {
            // list[0] is the root; each later entry is one level deeper.
            var list = node.Path();
            var parent = this.trvMap.Nodes[0] as TreeNodeEx;

            this.trvMap.BeginUpdate();
            // AfterSelect is detached so that selecting nodes here does not broadcast a change
            // back to other views. The finally block reattaches it and ends the update even after
            // the early return.
            this.trvMap.AfterSelect -= this.trvMap_AfterSelect;

            try {
                // 別系統
                if (node.Equals(parent.AllocatedGraphics)) {
                    // A request for the root itself just selects the root node.
                    this.trvMap.SelectedNode = parent;
                    return;
                }
                // Rootが同じなので、1スタートで
                for (var i = 1; i < list.Count; i++) {
                    // 手間だけどサーチ
                    var found = false;
                    foreach (TreeNodeEx n in parent.Nodes) {
                        if (n.AllocatedGraphics.Equals(list[i])) {
                            found = true;
                            break;
                        }
                    }
                    // まだ見つかっていないノードを再構成する
                    if (!found) {
                        // The level is rebuilt without the empty-ID filter, so nodes that
                        // BuildTreeView would otherwise skip can still be reached.
                        this.RefreshNode(parent, false);
                    }
                    // いま見つけるノードは、既に見つかっているはずなのでわかる。
                    foreach (TreeNodeEx n in parent.Nodes) {
                        if (n.AllocatedGraphics.Equals(list[i])) {
                            parent = n;
                            if (! n.IsExpanded) {
                                // Expanding raises BeforeExpand, which builds the next level
                                // searched on the next pass.
                                n.Expand();
                            }
                            // Example: for a path [Root, A, B], A is selected on pass 1 and B on
                            // pass 2, so the deepest node found ends up selected. If an entry is
                            // still missing after the rebuild, parent stays unchanged for the next
                            // pass.
                            this.trvMap.SelectedNode = n;
                        }
                    }
                }
            }finally{
                this.trvMap.AfterSelect += this.trvMap_AfterSelect;
                this.trvMap.EndUpdate();
            }
        }

        /// <summary>
        /// ReAlloc同期
        /// </summary>
        public void DoReAllocateSoul(object sender, ReAllocateSoulEventArgs e) {
            if (sender.Equals(this)) return;
            // 「replaced」の値を持つ奴らを探し出して「replaceTo」に差し替える（IDのみ）
            this.trvMap.BeginUpdate();
            foreach (TreeNodeEx childNode in this.trvMap.Nodes) {
                // The whole built tree is walked, and nodes whose soul is being replaced have
                // their label refreshed.
                Sync(childNode, e.ActionList);
            }
            this.trvMap.EndUpdate();
        }

        private void Sync(TreeNodeEx node, DoTwinSoulParameterList replaced) {
            if (replaced.Count == 0) return;
            var replaceList = replaced.ReplaceToList;
            IGraphicsBase graphics;
            // Unlike the deletion overload, every built node is visited, because any number of
            // nodes may share a replaced soul; the label is read fresh from graphics.ID.
            foreach (TreeNodeEx n in node.Nodes) {
                graphics = n.AllocatedGraphics as IGraphicsBase;
                if(replaceList.Contains(graphics.Soul)){
                    n.Text = string.IsNullOrEmpty(graphics.ID) ? "N/A" : graphics.ID; ;
                }
            }
            // 木構造の階層に応じて再起処理
            foreach (TreeNodeEx childNode in node.Nodes) {
                Sync(childNode, replaced);
            }
        }
    }
}
