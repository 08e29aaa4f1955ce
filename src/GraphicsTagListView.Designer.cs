namespace SoulLinkMap
{
    partial class GraphicsTagListView
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label tagLabel;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphicsTagListView));
            this.tagTextBox = new System.Windows.Forms.TextBox();
            this.businessTagListDataGridView = new System.Windows.Forms.DataGridView();
            this.tagDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParentNodeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.parentCountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.childCountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.soulCountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Marked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.createDateTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UniqueID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.businessTagListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ParentCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChildCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoulCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreateDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRefreshGraphicsList = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            tagLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.businessTagListDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.businessTagListBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tagLabel
            // 
            tagLabel.AutoSize = true;
            tagLabel.Location = new System.Drawing.Point(11, 12);
            tagLabel.Name = "tagLabel";
            tagLabel.Size = new System.Drawing.Size(22, 12);
            tagLabel.TabIndex = 17;
            tagLabel.Text = "タグ";
            // 
            // tagTextBox
            // 
            this.tagTextBox.Location = new System.Drawing.Point(39, 9);
            this.tagTextBox.Name = "tagTextBox";
            this.tagTextBox.Size = new System.Drawing.Size(355, 19);
            this.tagTextBox.TabIndex = 0;
            this.tagTextBox.TextChanged += new System.EventHandler(this.tagTextBox_TextChanged);
            this.tagTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tagTextBox_KeyDown);
            // 
            // businessTagListDataGridView
            // 
            this.businessTagListDataGridView.AllowUserToAddRows = false;
            this.businessTagListDataGridView.AllowUserToDeleteRows = false;
            this.businessTagListDataGridView.AllowUserToOrderColumns = true;
            this.businessTagListDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.businessTagListDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.businessTagListDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.businessTagListDataGridView.AutoGenerateColumns = false;
            this.businessTagListDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.businessTagListDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.tagDataGridViewTextBoxColumn,
            this.iDDataGridViewTextBoxColumn,
            this.ParentNodeName,
            this.parentCountDataGridViewTextBoxColumn,
            this.childCountDataGridViewTextBoxColumn,
            this.soulCountDataGridViewTextBoxColumn,
            this.Marked,
            this.createDateTimeDataGridViewTextBoxColumn,
            this.UniqueID});
            this.businessTagListDataGridView.DataSource = this.businessTagListBindingSource;
            this.businessTagListDataGridView.Location = new System.Drawing.Point(2, 34);
            this.businessTagListDataGridView.Name = "businessTagListDataGridView";
            this.businessTagListDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.businessTagListDataGridView.RowTemplate.Height = 21;
            this.businessTagListDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.businessTagListDataGridView.Size = new System.Drawing.Size(534, 201);
            this.businessTagListDataGridView.TabIndex = 3;
            this.businessTagListDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.businessTagListDataGridView_KeyDown);
            this.businessTagListDataGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.businessTagListDataGridView_RowEnter);
            // 
            // tagDataGridViewTextBoxColumn
            // 
            this.tagDataGridViewTextBoxColumn.DataPropertyName = "Tag";
            this.tagDataGridViewTextBoxColumn.HeaderText = "タグ";
            this.tagDataGridViewTextBoxColumn.Name = "tagDataGridViewTextBoxColumn";
            this.tagDataGridViewTextBoxColumn.ReadOnly = true;
            this.tagDataGridViewTextBoxColumn.Width = 47;
            // 
            // iDDataGridViewTextBoxColumn
            // 
            this.iDDataGridViewTextBoxColumn.DataPropertyName = "ID";
            this.iDDataGridViewTextBoxColumn.HeaderText = "ID";
            this.iDDataGridViewTextBoxColumn.Name = "iDDataGridViewTextBoxColumn";
            this.iDDataGridViewTextBoxColumn.ReadOnly = true;
            this.iDDataGridViewTextBoxColumn.Width = 41;
            // 
            // ParentNodeName
            // 
            this.ParentNodeName.DataPropertyName = "ParentNodeName";
            this.ParentNodeName.HeaderText = "親ID";
            this.ParentNodeName.Name = "ParentNodeName";
            this.ParentNodeName.ReadOnly = true;
            this.ParentNodeName.Width = 53;
            // 
            // parentCountDataGridViewTextBoxColumn
            // 
            this.parentCountDataGridViewTextBoxColumn.DataPropertyName = "ParentCount";
            this.parentCountDataGridViewTextBoxColumn.HeaderText = "親";
            this.parentCountDataGridViewTextBoxColumn.Name = "parentCountDataGridViewTextBoxColumn";
            this.parentCountDataGridViewTextBoxColumn.ReadOnly = true;
            this.parentCountDataGridViewTextBoxColumn.Width = 42;
            // 
            // childCountDataGridViewTextBoxColumn
            // 
            this.childCountDataGridViewTextBoxColumn.DataPropertyName = "ChildCount";
            this.childCountDataGridViewTextBoxColumn.HeaderText = "子";
            this.childCountDataGridViewTextBoxColumn.Name = "childCountDataGridViewTextBoxColumn";
            this.childCountDataGridViewTextBoxColumn.ReadOnly = true;
            this.childCountDataGridViewTextBoxColumn.Width = 42;
            // 
            // soulCountDataGridViewTextBoxColumn
            // 
            this.soulCountDataGridViewTextBoxColumn.DataPropertyName = "SoulCount";
            this.soulCountDataGridViewTextBoxColumn.HeaderText = "Soul";
            this.soulCountDataGridViewTextBoxColumn.Name = "soulCountDataGridViewTextBoxColumn";
            this.soulCountDataGridViewTextBoxColumn.ReadOnly = true;
            this.soulCountDataGridViewTextBoxColumn.Width = 52;
            // 
            // Marked
            // 
            this.Marked.DataPropertyName = "Marked";
            this.Marked.HeaderText = "マーク";
            this.Marked.Name = "Marked";
            this.Marked.ReadOnly = true;
            this.Marked.Width = 38;
            // 
            // createDateTimeDataGridViewTextBoxColumn
            // 
            this.createDateTimeDataGridViewTextBoxColumn.DataPropertyName = "CreateDateTime";
            this.createDateTimeDataGridViewTextBoxColumn.HeaderText = "作成時刻";
            this.createDateTimeDataGridViewTextBoxColumn.Name = "createDateTimeDataGridViewTextBoxColumn";
            this.createDateTimeDataGridViewTextBoxColumn.ReadOnly = true;
            this.createDateTimeDataGridViewTextBoxColumn.Width = 78;
            // 
            // UniqueID
            // 
            this.UniqueID.DataPropertyName = "UniqueID";
            this.UniqueID.HeaderText = "UniqueID";
            this.UniqueID.Name = "UniqueID";
            this.UniqueID.ReadOnly = true;
            this.UniqueID.Width = 76;
            // 
            // businessTagListBindingSource
            // 
            this.businessTagListBindingSource.DataSource = typeof(SoulLinkMap.BusinessTag);
            // 
            // ParentCount
            // 
            this.ParentCount.DataPropertyName = "ParentCount";
            this.ParentCount.HeaderText = "親";
            this.ParentCount.Name = "ParentCount";
            this.ParentCount.ReadOnly = true;
            this.ParentCount.Width = 42;
            // 
            // ChildCount
            // 
            this.ChildCount.DataPropertyName = "ChildCount";
            this.ChildCount.HeaderText = "子";
            this.ChildCount.Name = "ChildCount";
            this.ChildCount.ReadOnly = true;
            this.ChildCount.Width = 42;
            // 
            // SoulCount
            // 
            this.SoulCount.DataPropertyName = "SoulCount";
            this.SoulCount.HeaderText = "Soul";
            this.SoulCount.Name = "SoulCount";
            this.SoulCount.ReadOnly = true;
            this.SoulCount.Width = 52;
            // 
            // CreateDate
            // 
            this.CreateDate.DataPropertyName = "CreateDateTime";
            this.CreateDate.HeaderText = "作成時刻";
            this.CreateDate.Name = "CreateDate";
            this.CreateDate.ReadOnly = true;
            this.CreateDate.Width = 78;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Tag";
            this.dataGridViewTextBoxColumn3.Frozen = true;
            this.dataGridViewTextBoxColumn3.HeaderText = "タグ";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 47;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "ID";
            this.dataGridViewTextBoxColumn2.HeaderText = "ID";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 41;
            // 
            // btnRefreshGraphicsList
            // 
            this.btnRefreshGraphicsList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshGraphicsList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshGraphicsList.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRefreshGraphicsList.Location = new System.Drawing.Point(478, 8);
            this.btnRefreshGraphicsList.Name = "btnRefreshGraphicsList";
            this.btnRefreshGraphicsList.Size = new System.Drawing.Size(47, 21);
            this.btnRefreshGraphicsList.TabIndex = 2;
            this.btnRefreshGraphicsList.Text = "最新";
            this.btnRefreshGraphicsList.UseVisualStyleBackColor = true;
            this.btnRefreshGraphicsList.Click += new System.EventHandler(this.btnRefreshGraphicsList_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopy.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCopy.Location = new System.Drawing.Point(421, 8);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(51, 21);
            this.btnCopy.TabIndex = 1;
            this.btnCopy.Text = "全コピー";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // GraphicsTagListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 237);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnRefreshGraphicsList);
            this.Controls.Add(this.businessTagListDataGridView);
            this.Controls.Add(tagLabel);
            this.Controls.Add(this.tagTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "GraphicsTagListView";
            this.ShowInTaskbar = false;
            this.Text = "タグ一覧";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TagSearchSettings_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.businessTagListDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.businessTagListBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox tagTextBox;
        private System.Windows.Forms.BindingSource businessTagListBindingSource;
        private System.Windows.Forms.DataGridView businessTagListDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParentCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ChildCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoulCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn CreateDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn tagDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParentNodeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn parentCountDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn childCountDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn soulCountDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Marked;
        private System.Windows.Forms.DataGridViewTextBoxColumn createDateTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn UniqueID;
        private System.Windows.Forms.Button btnRefreshGraphicsList;
        private System.Windows.Forms.Button btnCopy;
    }
}
