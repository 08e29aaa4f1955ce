/*
 * A tool window that lists a set of graphics items in a read-only grid and keeps one shared
 * instance through the static ShowView, which either creates the window or swaps a new list and
 * title into the open one. The GraphicsList setter rebinds the grid with RowEnter and
 * CellFormatting detached and then reattaches them. CellFormatting computes the parent, count and
 * Soul cells from each item instead of from bound properties. Entering a row whose item has a
 * parent raises OnCurrentNodeChanged with that parent, and Return does the same for the current
 * position and then closes. NodeDeleted prunes items that can no longer be reached from the root,
 * and window-level keys are mapped through the shortcut settings to search and window-switching
 * actions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SoulLinkMap
{
    public class GraphicsExtractListView : BusinessFormBase
    {
        /// <summary>
        /// Owns the binding source created in InitializeComponent, so disposing this container also
        /// disposes the binding source.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DataGridView graphicsBaseListDataGridView;
        private BindingSource graphicsBaseListBindingSource;
        private DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn tagDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn Marked;
        private DataGridViewTextBoxColumn CreateDateTime;
        private DataGridViewTextBoxColumn UniqueID;
        private DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn ParentNodeName;
        private DataGridViewTextBoxColumn tagDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn ParentCount;
        private DataGridViewTextBoxColumn ChildCount;
        private DataGridViewTextBoxColumn SoulCount;
        private DataGridViewCheckBoxColumn markedDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn createDateTimeDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn uniqueIDDataGridViewTextBoxColumn;

        /// <summary>
        /// The container is released only when disposing is true, meaning on an explicit Dispose
        /// and not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoGenerateColumns is false, so the grid shows only the nine columns in the AddRange
        /// call. ParentNodeName, ParentCount, ChildCount and SoulCount have no DataPropertyName, so
        /// their text comes only from CellFormatting. KeyPreview is true, so the form's KeyDown
        /// sees each key before the grid does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphicsExtractListView));
            this.graphicsBaseListDataGridView = new System.Windows.Forms.DataGridView();
            this.iDDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParentNodeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tagDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParentCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChildCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoulCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.markedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.createDateTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uniqueIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.graphicsBaseListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Marked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CreateDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UniqueID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tagDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.graphicsBaseListDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphicsBaseListBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // graphicsBaseListDataGridView
            // 
            this.graphicsBaseListDataGridView.AllowUserToAddRows = false;
            this.graphicsBaseListDataGridView.AllowUserToDeleteRows = false;
            this.graphicsBaseListDataGridView.AllowUserToOrderColumns = true;
            this.graphicsBaseListDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.graphicsBaseListDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.graphicsBaseListDataGridView.AutoGenerateColumns = false;
            this.graphicsBaseListDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.graphicsBaseListDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.graphicsBaseListDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.graphicsBaseListDataGridView.ColumnHeadersHeight = 18;
            this.graphicsBaseListDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.iDDataGridViewTextBoxColumn1,
            this.ParentNodeName,
            this.tagDataGridViewTextBoxColumn1,
            this.ParentCount,
            this.ChildCount,
            this.SoulCount,
            this.markedDataGridViewCheckBoxColumn,
            this.createDateTimeDataGridViewTextBoxColumn,
            this.uniqueIDDataGridViewTextBoxColumn});
            this.graphicsBaseListDataGridView.DataSource = this.graphicsBaseListBindingSource;
            this.graphicsBaseListDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphicsBaseListDataGridView.Location = new System.Drawing.Point(0, 0);
            this.graphicsBaseListDataGridView.Name = "graphicsBaseListDataGridView";
            this.graphicsBaseListDataGridView.ReadOnly = true;
            this.graphicsBaseListDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.graphicsBaseListDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.graphicsBaseListDataGridView.RowTemplate.Height = 18;
            this.graphicsBaseListDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.graphicsBaseListDataGridView.Size = new System.Drawing.Size(608, 106);
            this.graphicsBaseListDataGridView.TabIndex = 14;
            this.graphicsBaseListDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.graphicsBaseListDataGridView_KeyDown);
            this.graphicsBaseListDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.graphicsBaseListDataGridView_CellClick);
            this.graphicsBaseListDataGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.graphicsBaseListDataGridView_RowEnter);
            this.graphicsBaseListDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.graphicsBaseListDataGridView_CellFormatting);
            // 
            // iDDataGridViewTextBoxColumn1
            // 
            this.iDDataGridViewTextBoxColumn1.DataPropertyName = "ID";
            this.iDDataGridViewTextBoxColumn1.HeaderText = "ID";
            this.iDDataGridViewTextBoxColumn1.Name = "iDDataGridViewTextBoxColumn1";
            this.iDDataGridViewTextBoxColumn1.ReadOnly = true;
            this.iDDataGridViewTextBoxColumn1.Width = 41;
            // 
            // ParentNodeName
            // 
            this.ParentNodeName.HeaderText = "親ID";
            this.ParentNodeName.Name = "ParentNodeName";
            this.ParentNodeName.ReadOnly = true;
            this.ParentNodeName.Width = 53;
            // 
            // tagDataGridViewTextBoxColumn1
            // 
            this.tagDataGridViewTextBoxColumn1.DataPropertyName = "Tag";
            this.tagDataGridViewTextBoxColumn1.HeaderText = "タグ";
            this.tagDataGridViewTextBoxColumn1.Name = "tagDataGridViewTextBoxColumn1";
            this.tagDataGridViewTextBoxColumn1.ReadOnly = true;
            this.tagDataGridViewTextBoxColumn1.Width = 47;
            // 
            // ParentCount
            // 
            this.ParentCount.HeaderText = "親";
            this.ParentCount.Name = "ParentCount";
            this.ParentCount.ReadOnly = true;
            this.ParentCount.Width = 42;
            // 
            // ChildCount
            // 
            this.ChildCount.HeaderText = "子";
            this.ChildCount.Name = "ChildCount";
            this.ChildCount.ReadOnly = true;
            this.ChildCount.Width = 42;
            // 
            // SoulCount
            // 
            this.SoulCount.HeaderText = "Soul";
            this.SoulCount.Name = "SoulCount";
            this.SoulCount.ReadOnly = true;
            this.SoulCount.Width = 52;
            // 
            // markedDataGridViewCheckBoxColumn
            // 
            this.markedDataGridViewCheckBoxColumn.DataPropertyName = "Marked";
            this.markedDataGridViewCheckBoxColumn.HeaderText = "マーク";
            this.markedDataGridViewCheckBoxColumn.Name = "markedDataGridViewCheckBoxColumn";
            this.markedDataGridViewCheckBoxColumn.ReadOnly = true;
            this.markedDataGridViewCheckBoxColumn.Width = 38;
            // 
            // createDateTimeDataGridViewTextBoxColumn
            // 
            this.createDateTimeDataGridViewTextBoxColumn.DataPropertyName = "CreateDateTime";
            this.createDateTimeDataGridViewTextBoxColumn.HeaderText = "作成時刻";
            this.createDateTimeDataGridViewTextBoxColumn.Name = "createDateTimeDataGridViewTextBoxColumn";
            this.createDateTimeDataGridViewTextBoxColumn.ReadOnly = true;
            this.createDateTimeDataGridViewTextBoxColumn.Width = 78;
            // 
            // uniqueIDDataGridViewTextBoxColumn
            // 
            this.uniqueIDDataGridViewTextBoxColumn.DataPropertyName = "UniqueID";
            this.uniqueIDDataGridViewTextBoxColumn.HeaderText = "UniqueID";
            this.uniqueIDDataGridViewTextBoxColumn.Name = "uniqueIDDataGridViewTextBoxColumn";
            this.uniqueIDDataGridViewTextBoxColumn.ReadOnly = true;
            this.uniqueIDDataGridViewTextBoxColumn.Width = 76;
            // 
            // graphicsBaseListBindingSource
            // 
            this.graphicsBaseListBindingSource.DataSource = typeof(SoulLinkMap.GraphicsBaseList);
            // 
            // Marked
            // 
            this.Marked.DataPropertyName = "Marked";
            this.Marked.HeaderText = "マーク";
            this.Marked.Name = "Marked";
            this.Marked.Width = 38;
            // 
            // CreateDateTime
            // 
            this.CreateDateTime.DataPropertyName = "CreateDateTime";
            this.CreateDateTime.HeaderText = "作成時刻";
            this.CreateDateTime.Name = "CreateDateTime";
            this.CreateDateTime.ReadOnly = true;
            this.CreateDateTime.Width = 78;
            // 
            // UniqueID
            // 
            this.UniqueID.DataPropertyName = "UniqueID";
            this.UniqueID.HeaderText = "UniqueID";
            this.UniqueID.Name = "UniqueID";
            this.UniqueID.ReadOnly = true;
            this.UniqueID.Width = 76;
            // 
            // iDDataGridViewTextBoxColumn
            // 
            this.iDDataGridViewTextBoxColumn.DataPropertyName = "ID";
            this.iDDataGridViewTextBoxColumn.Frozen = true;
            this.iDDataGridViewTextBoxColumn.HeaderText = "ID";
            this.iDDataGridViewTextBoxColumn.Name = "iDDataGridViewTextBoxColumn";
            this.iDDataGridViewTextBoxColumn.Width = 41;
            // 
            // tagDataGridViewTextBoxColumn
            // 
            this.tagDataGridViewTextBoxColumn.DataPropertyName = "Tag";
            this.tagDataGridViewTextBoxColumn.HeaderText = "タグ";
            this.tagDataGridViewTextBoxColumn.Name = "tagDataGridViewTextBoxColumn";
            this.tagDataGridViewTextBoxColumn.Width = 47;
            // 
            // GraphicsExtractListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 106);
            this.Controls.Add(this.graphicsBaseListDataGridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "GraphicsExtractListView";
            this.ShowInTaskbar = false;
            this.Text = "キーワード抽出";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphicsExtractList_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.graphicsBaseListDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphicsBaseListBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Raised with the selected item's parent, the item itself and true.
        /// </summary>
        public event CurrentNodeChangedEventHandler OnCurrentNodeChanged;

        /// <summary>
        /// Null whenever no window is open; _form_FormClosed resets it so that ShowView can build a
        /// new window.
        /// </summary>
        private static GraphicsExtractListView _form;

        /// <summary>
        /// The first call creates the window and shows it owned by owner. Later calls reuse the
        /// open window: they replace its list through the setter, which rebinds the grid, and its
        /// caption, and they restore it from minimized. They neither call Show again nor activate
        /// the window.
        /// </summary>
        public static void ShowView(IWin32Window owner, GraphicsBaseList graphicsList, string title)
        {
            if (_form == null)
            {
                _form = new GraphicsExtractListView(graphicsList, title);
                _form.FormClosed += new FormClosedEventHandler(_form_FormClosed);
                _form.Show(owner);
            }
            else
            {
                _form.GraphicsList = graphicsList;
                _form.Title = title;
                if (_form.WindowState == FormWindowState.Minimized)
                {
                    _form.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// A closed form cannot be shown again, so dropping the reference makes the next ShowView
        /// create a fresh window.
        /// </summary>
        private static void _form_FormClosed(object sender, FormClosedEventArgs e)
        {
            _form = null;
        }

        public static GraphicsExtractListView View
        {
            get { return _form; }
        }

        /// <summary>
        /// Does nothing when no window is open. Otherwise, Close raises FormClosed, which clears
        /// _form.
        /// </summary>
        public static void CloseKeywordExtractListView()
        {
            if (_form == null) return;
            _form.Close();
        }

        /// <summary>
        /// Ignores notifications this window raised itself and deletions with an empty node list.
        /// It copies the current list and removes every item whose parent chain, followed through
        /// GetParentItems, no longer reaches RootNode. It rebinds only if something was removed, so
        /// a view the deletion did not touch keeps its selection. For example, with five items of
        /// which two sat under the deleted node, a new three-item list is assigned.
        /// </summary>
        public void NodeDeleted(object sender, NodeDeletedEventArgs e)
        {
            if (sender.Equals(this)) return;
            if (e.DeletedNodeList.Count.Equals(0)) return;

            GraphicsBaseList newGraphicsList;
            int deletedItemCount;

            // 削除されたノードと、その子供に属するアイテムを削除する
            newGraphicsList = new GraphicsBaseList();
            newGraphicsList.AddRange(_graphicsList);
            deletedItemCount = newGraphicsList.RemoveAll(delegate(IGraphicsBase target)
            {
                return !GraphicsBaseList.ExistsNode(target as IIncludeChildGraphics, BusinessCommonResource.RootNode as IGraphicsBase, ParentOrChildItems.GetParentItems);
            });
            if (deletedItemCount <= 0) return;

            GraphicsList = newGraphicsList;
        }

        /// <summary>
        /// Reads and writes the form caption directly.
        /// </summary>
        public string Title
        {
            set
            {
                Text = value;
            }
            get
            {
                return Text;
            }
        }

        protected GraphicsBaseList _graphicsList;
        /// <summary>
        /// The value must not be null, because its Count is read. The handlers are detached while
        /// the data source changes and the position is reset, so rebinding neither raises
        /// OnCurrentNodeChanged nor formats cells against a half-bound list. They are attached
        /// again before the columns are auto-sized.
        /// </summary>
        public GraphicsBaseList GraphicsList
        {
            set
            {
                _graphicsList = value;
                graphicsBaseListDataGridView.RowEnter -= new DataGridViewCellEventHandler(graphicsBaseListDataGridView_RowEnter);
                graphicsBaseListDataGridView.CellFormatting -= new DataGridViewCellFormattingEventHandler(graphicsBaseListDataGridView_CellFormatting);
                graphicsBaseListBindingSource.DataSource = _graphicsList;
                // Bound again: Mono's grid keeps the columns mapped by the previous list's item properties.
                graphicsBaseListDataGridView.DataSource = null;
                graphicsBaseListDataGridView.DataSource = graphicsBaseListBindingSource;
                graphicsBaseListBindingSource.CurrencyManager.Refresh();
                // An empty list is left without a position, so the first row is selected only when
                // a row exists.
                if (_graphicsList.Count > 0)
                {
                    graphicsBaseListBindingSource.Position = 0;
                }
                graphicsBaseListDataGridView.RowEnter += new DataGridViewCellEventHandler(graphicsBaseListDataGridView_RowEnter);
                graphicsBaseListDataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(graphicsBaseListDataGridView_CellFormatting);
                graphicsBaseListDataGridView.AutoResizeColumns();
            }
        }

        /// <summary>
        /// InitializeComponent has to run first because the GraphicsList setter works on the grid
        /// and the binding source it creates.
        /// </summary>
        public GraphicsExtractListView(GraphicsBaseList graphicsList, string title)
            : base()
        {
            InitializeComponent();
            this.Title = title;
            GraphicsList = graphicsList;
        }

        /// <summary>
        /// The row index is used directly as an index into the bound list. The handler returns
        /// early when there are no subscribers, no data source, the header row (-1), an item that
        /// does not implement IIncludeChildGraphics, or an item without a Parent.
        /// </summary>
        private void graphicsBaseListDataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (OnCurrentNodeChanged == null) return;
            if (graphicsBaseListBindingSource.DataSource == null) return;
            if (e.RowIndex.Equals(-1)) return;

            IGraphicsBase gp = (graphicsBaseListBindingSource.DataSource as GraphicsBaseList)[e.RowIndex];
            IIncludeChildGraphics nd = gp as IIncludeChildGraphics;
            if (nd == null) return;
            if (nd.Parent == null) return;
            if (OnCurrentNodeChanged != null)
            {
                OnCurrentNodeChanged(this, new CurrentNodeChangedEventArgs(nd.Parent, gp, true));
            }
        }

        /// <summary>
        /// Chooses a cell by its column Name. ParentNodeName joins the IDs of ParentItems with a
        /// full-width slash, so parents A, B and C give "A／B／C", and an item with no parents gets a
        /// null value and a blank cell. ParentCount shows, for example, "↑2" and ChildCount "↓0".
        /// For SoulCount, a BodyList count of exactly 1 leaves the unbound cell blank, while any
        /// other count, zero included, shows as "★" followed by the count, for example "★3".
        /// </summary>
        private void graphicsBaseListDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (graphicsBaseListDataGridView.Columns[e.ColumnIndex].Name.Equals("ParentNodeName"))
            {
                IIncludeChildGraphics nd = (graphicsBaseListBindingSource.DataSource as GraphicsBaseList)[e.RowIndex] as IIncludeChildGraphics;
                if (nd == null) return;
                string value = null;
                bool first = true;
                foreach (IGraphicsBase gb in nd.ParentItems)
                {
                    if (first)
                    {
                        value = gb.ID;
                    }
                    else
                    {
                        value += "／" + gb.ID;
                    }
                    first = false;
                }

                e.Value = value;
                e.FormattingApplied = true;
            }
            else if (graphicsBaseListDataGridView.Columns[e.ColumnIndex].Name.Equals("ParentCount"))
            {
                IIncludeChildGraphics nd = (graphicsBaseListBindingSource.DataSource as GraphicsBaseList)[e.RowIndex] as IIncludeChildGraphics;
                if (nd == null) return;
                e.Value = "↑" + nd.ParentItems.Count.ToString();
                e.FormattingApplied = true;
            }
            else if (graphicsBaseListDataGridView.Columns[e.ColumnIndex].Name.Equals("ChildCount"))
            {
                IIncludeChildGraphics nd = (graphicsBaseListBindingSource.DataSource as GraphicsBaseList)[e.RowIndex] as IIncludeChildGraphics;
                if (nd == null) return;
                e.Value = "↓" + nd.ChildItems.Count.ToString();
                e.FormattingApplied = true;
            }
            else if (graphicsBaseListDataGridView.Columns[e.ColumnIndex].Name.Equals("SoulCount"))
            {
                IGraphicsBase gb = (graphicsBaseListBindingSource.DataSource as GraphicsBaseList)[e.RowIndex];
                if (gb == null) return;
                if (gb.Soul.BodyList.Count.Equals(1)) return;
                e.Value = "★" + gb.Soul.BodyList.Count.ToString();
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Applies the same checks and notification as RowEnter, but only for a click in row 0.
        /// </summary>
        private void graphicsBaseListDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (OnCurrentNodeChanged == null) return;
            if (graphicsBaseListBindingSource.DataSource == null) return;
            if (e.RowIndex.Equals(-1)) return;

            if (!e.RowIndex.Equals(0)) return;
            IGraphicsBase gp = (graphicsBaseListBindingSource.DataSource as GraphicsBaseList)[e.RowIndex];
            IIncludeChildGraphics nd = gp as IIncludeChildGraphics;
            if (nd == null) return;
            if (nd.Parent == null) return;
            if (OnCurrentNodeChanged != null)
            {
                OnCurrentNodeChanged(this, new CurrentNodeChangedEventArgs(nd.Parent, gp, true));
            }
        }

        /// <summary>
        /// Return reuses the RowEnter handler with the binding source's current position as the
        /// row, marks the key handled and closes the window. Ctrl+C collects the bound items of the
        /// selected rows in SelectedRows order and skips rows without an IGraphicsBase.
        /// </summary>
        private void graphicsBaseListDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                graphicsBaseListDataGridView_RowEnter(null, new DataGridViewCellEventArgs(0, graphicsBaseListBindingSource.Position));
                e.Handled = true;
                Close();
            }
            else if (e.KeyCode == Keys.C && e.Control)
            { // CTRL+C:指定した（されている）ノードのコピー
                if (graphicsBaseListDataGridView.SelectedRows.Count.Equals(0)) return;

                GraphicsBaseList gblist = new GraphicsBaseList();
                IGraphicsBase gb;
                foreach (DataGridViewRow row in graphicsBaseListDataGridView.SelectedRows)
                {
                    gb = row.DataBoundItem as IGraphicsBase;
                    if (gb != null)
                    {
                        gblist.Add(gb);
                    }
                }

                Copy(gblist);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Pairs each non-null item with its parent, or with null when the item has no children
        /// interface. The list is then handed to BusinessCommonResource.CopyGraphics, which uses
        /// ReplaceAll. A null or empty input does nothing.
        /// </summary>
        private void Copy(GraphicsBaseList graphicsList)
        {
            if (graphicsList == null) return;
            if (graphicsList.Count.Equals(0)) return;

            CopyGraphicsList list = new CopyGraphicsList();
            IIncludeChildGraphics nd;
            foreach (IGraphicsBase gb in graphicsList)
            {
                if (gb != null)
                {
                    nd = gb as IIncludeChildGraphics;
                    if (nd != null)
                    {
                        list.Add(new CopyGraphics(gb, nd.Parent));
                    }
                    else
                    {
                        list.Add(new CopyGraphics(gb, null));
                    }
                }
            }
            BusinessCommonResource.CopyGraphics(list, BusinessCommonResource.ListAddMethod.ReplaceAll);
        }

        /// <summary>
        /// Because KeyPreview is set, this runs before the grid's KeyDown. Escape closes the
        /// window, but the key is still passed on to DoAction.
        /// </summary>
        private void GraphicsExtractList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            DoAction(e, null);
        }

        /// <summary>
        /// A key event takes precedence over a mouse gesture. When neither maps to a shortcut, the
        /// method returns at once. Shortcut types without a case leave eventHandled false, so the
        /// key is not consumed and still reaches the grid.
        /// </summary>
        private void DoAction(System.Windows.Forms.KeyEventArgs keyEvent, MILELOR.Util.Mouse.MouseGesture mouseGesture)
        {
            BusinessShortcutKeyType shortcutKeyType = BusinessShortcutKeyType.NONE;
            if (keyEvent != null)
            {
                shortcutKeyType = BusinessCommonResource.ShortcutKeySettings.FindByKeyEventArgs(keyEvent);
            }
            else if (mouseGesture != null)
            {
                shortcutKeyType = BusinessCommonResource.ShortcutKeySettings.FindByMouseGesture(mouseGesture);
            }
            if (shortcutKeyType == BusinessShortcutKeyType.NONE) return;

            BusinessShortcutKey shortcutKey = BusinessCommonResource.ShortcutKeySettings.FindByShortcutKeyType(shortcutKeyType);

            bool eventHandled = true;
            switch (shortcutKeyType)
            {
                case BusinessShortcutKeyType.DO_KEYWORD_SEARCH:
                    //
                    // キーワード検索画面表示
                    //
                    BusinessController.Controller.OpenKeywordSearchView();
                    break;

                case BusinessShortcutKeyType.DO_TAG_SEARCH:
                    //
                    // タグリスト表示
                    //
                    BusinessController.Controller.OpenTagListView();
                    break;

                case BusinessShortcutKeyType.DO_SWITCH_WINDOW:
                    //
                    // フォーム切換
                    //
                    BusinessUtil.DoSwitchWindow(BusinessCommonResource.ActiveWindow, false);
                    break;
                case BusinessShortcutKeyType.NONE:
                    break;
                default:
                    eventHandled = false;
                    break;
            }

            // Only key events are marked handled, because the gesture path here has no handled
            // flag to set.
            if (eventHandled && (keyEvent != null))
            {
                keyEvent.Handled = true;
            }
        }
    }
}
