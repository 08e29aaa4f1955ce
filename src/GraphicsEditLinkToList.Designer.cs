namespace SoulLinkMap
{
	partial class GraphicsEditLinkToList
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
			this.grdLinkTo = new System.Windows.Forms.DataGridView();
			this.colID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colLinkType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTargetPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.grdLinkTo)).BeginInit();
			this.SuspendLayout();
			// 
			// grdLinkTo
			// 
			this.grdLinkTo.AllowUserToAddRows = false;
			this.grdLinkTo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.grdLinkTo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdLinkTo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colID,
			this.colLinkType,
			this.colDisplayName,
			this.colTargetPath,
			this.colStatus});
			this.grdLinkTo.Location = new System.Drawing.Point(12, 12);
			this.grdLinkTo.Name = "grdLinkTo";
			this.grdLinkTo.RowHeadersWidth = 24;
			this.grdLinkTo.RowTemplate.Height = 21;
			this.grdLinkTo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grdLinkTo.Size = new System.Drawing.Size(616, 280);
			this.grdLinkTo.TabIndex = 0;
			this.grdLinkTo.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdLinkTo_CellFormatting);
			// 
			// colID
			// 
			this.colID.DataPropertyName = "ID";
			this.colID.HeaderText = "ID";
			this.colID.Name = "colID";
			this.colID.ReadOnly = true;
			this.colID.Width = 100;
			// 
			// colLinkType
			// 
			this.colLinkType.DataPropertyName = "LinkType";
			this.colLinkType.HeaderText = "種別";
			this.colLinkType.Name = "colLinkType";
			this.colLinkType.ReadOnly = true;
			this.colLinkType.Width = 50;
			// 
			// colDisplayName
			// 
			this.colDisplayName.DataPropertyName = "DisplayName";
			this.colDisplayName.HeaderText = "表示名";
			this.colDisplayName.Name = "colDisplayName";
			this.colDisplayName.Width = 120;
			// 
			// colTargetPath
			// 
			this.colTargetPath.DataPropertyName = "TargetPath";
			this.colTargetPath.HeaderText = "リンク先";
			this.colTargetPath.Name = "colTargetPath";
			this.colTargetPath.Width = 250;
			// 
			// colStatus
			// 
			this.colStatus.DataPropertyName = "Status";
			this.colStatus.HeaderText = "状態";
			this.colStatus.Name = "colStatus";
			this.colStatus.ReadOnly = true;
			this.colStatus.Width = 70;
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnRemove.Location = new System.Drawing.Point(12, 302);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(90, 25);
			this.btnRemove.TabIndex = 1;
			this.btnRemove.Text = "リンク解除(&D)";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(472, 302);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(553, 302);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// GraphicsEditLinkToList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(640, 339);
			this.Controls.Add(this.grdLinkTo);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.MinimizeBox = false;
			this.Name = "GraphicsEditLinkToList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "リンク先の編集";
			((System.ComponentModel.ISupportInitialize)(this.grdLinkTo)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.DataGridView grdLinkTo;
		private System.Windows.Forms.DataGridViewTextBoxColumn colID;
		private System.Windows.Forms.DataGridViewTextBoxColumn colLinkType;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDisplayName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTargetPath;
		private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
