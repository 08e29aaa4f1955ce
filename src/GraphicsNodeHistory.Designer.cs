namespace SoulLinkMap
{
    partial class GraphicsNodeHistory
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle alternatingCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnHeaderCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphicsNodeHistory));
            this.nodeHistoryListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.nodeHistorydataGridView = new System.Windows.Forms.DataGridView();
            this.nodeKeyDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.validDataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.nodeHistoryListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nodeHistorydataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // nodeHistoryListBindingSource
            // 
            this.nodeHistoryListBindingSource.DataSource = typeof(NodeHistoryList);
            // 
            // nodeHistorydataGridView
            // 
            this.nodeHistorydataGridView.AllowUserToAddRows = false;
            this.nodeHistorydataGridView.AllowUserToDeleteRows = false;
            alternatingCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.nodeHistorydataGridView.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            this.nodeHistorydataGridView.AutoGenerateColumns = false;
            columnHeaderCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeaderCellStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeaderCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.nodeHistorydataGridView.ColumnHeadersDefaultCellStyle = columnHeaderCellStyle;
            this.nodeHistorydataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.nodeHistorydataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nodeKeyDataGridViewTextBoxColumn,
            this.validDataGridViewCheckBoxColumn1});
            this.nodeHistorydataGridView.DataSource = this.nodeHistoryListBindingSource;
            this.nodeHistorydataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodeHistorydataGridView.Location = new System.Drawing.Point(0, 0);
            this.nodeHistorydataGridView.Name = "nodeHistorydataGridView";
            this.nodeHistorydataGridView.ReadOnly = true;
            rowHeaderCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderCellStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.nodeHistorydataGridView.RowHeadersDefaultCellStyle = rowHeaderCellStyle;
            this.nodeHistorydataGridView.RowTemplate.Height = 21;
            this.nodeHistorydataGridView.Size = new System.Drawing.Size(599, 157);
            this.nodeHistorydataGridView.TabIndex = 3;
            // 
            // nodeKeyDataGridViewTextBoxColumn
            // 
            this.nodeKeyDataGridViewTextBoxColumn.DataPropertyName = "NodeKey";
            this.nodeKeyDataGridViewTextBoxColumn.HeaderText = "ノード名";
            this.nodeKeyDataGridViewTextBoxColumn.Name = "nodeKeyDataGridViewTextBoxColumn";
            this.nodeKeyDataGridViewTextBoxColumn.ReadOnly = true;
            this.nodeKeyDataGridViewTextBoxColumn.Width = 400;
            // 
            // validDataGridViewCheckBoxColumn1
            // 
            this.validDataGridViewCheckBoxColumn1.DataPropertyName = "Valid";
            this.validDataGridViewCheckBoxColumn1.HeaderText = "有効";
            this.validDataGridViewCheckBoxColumn1.Name = "validDataGridViewCheckBoxColumn1";
            this.validDataGridViewCheckBoxColumn1.ReadOnly = true;
            // 
            // GraphicsNodeHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(599, 157);
            this.Controls.Add(this.nodeHistorydataGridView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "GraphicsNodeHistory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "遷移履歴";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NodeHistoryWindow_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.nodeHistoryListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nodeHistorydataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.BindingSource nodeHistoryListBindingSource;
        private System.Windows.Forms.DataGridView nodeHistorydataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn nodeKeyDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn validDataGridViewCheckBoxColumn1;
    }
}
