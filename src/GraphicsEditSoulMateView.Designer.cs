namespace SoulLinkMap
{
	partial class GraphicsEditSoulMateView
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
			System.Windows.Forms.Label soulLabel;
			System.Windows.Forms.Label soulMateTypeLabel;
			System.Windows.Forms.Label messageLabel;
			this.lblSoul = new System.Windows.Forms.Label();
			this.lvwSoulMate = new System.Windows.Forms.ListView();
			this.columnSoulMate = new System.Windows.Forms.ColumnHeader();
			this.columnSoulMateType = new System.Windows.Forms.ColumnHeader();
			this.columnMessage = new System.Windows.Forms.ColumnHeader();
			this.cmbSoulMateType = new System.Windows.Forms.ComboBox();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			soulLabel = new System.Windows.Forms.Label();
			soulMateTypeLabel = new System.Windows.Forms.Label();
			messageLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// soulLabel
			// 
			soulLabel.AutoSize = true;
			soulLabel.Location = new System.Drawing.Point(8, 9);
			soulLabel.Name = "soulLabel";
			soulLabel.Size = new System.Drawing.Size(29, 12);
			soulLabel.TabIndex = 0;
			soulLabel.Text = "Soul:";
			// 
			// lblSoul
			// 
			this.lblSoul.AutoSize = true;
			this.lblSoul.Location = new System.Drawing.Point(44, 9);
			this.lblSoul.Name = "lblSoul";
			this.lblSoul.Size = new System.Drawing.Size(0, 12);
			this.lblSoul.TabIndex = 1;
			// 
			// lvwSoulMate
			// 
			this.lvwSoulMate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lvwSoulMate.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnSoulMate,
			this.columnSoulMateType,
			this.columnMessage});
			this.lvwSoulMate.FullRowSelect = true;
			this.lvwSoulMate.HideSelection = false;
			this.lvwSoulMate.Location = new System.Drawing.Point(8, 28);
			this.lvwSoulMate.MultiSelect = false;
			this.lvwSoulMate.Name = "lvwSoulMate";
			this.lvwSoulMate.Size = new System.Drawing.Size(314, 130);
			this.lvwSoulMate.TabIndex = 2;
			this.lvwSoulMate.UseCompatibleStateImageBehavior = false;
			this.lvwSoulMate.View = System.Windows.Forms.View.Details;
			this.lvwSoulMate.SelectedIndexChanged += new System.EventHandler(this.lvwSoulMate_SelectedIndexChanged);
			// 
			// columnSoulMate
			// 
			this.columnSoulMate.Text = "SoulMate";
			this.columnSoulMate.Width = 120;
			// 
			// columnSoulMateType
			// 
			this.columnSoulMateType.Text = "関係";
			this.columnSoulMateType.Width = 50;
			// 
			// columnMessage
			// 
			this.columnMessage.Text = "メモ";
			this.columnMessage.Width = 140;
			// 
			// soulMateTypeLabel
			// 
			soulMateTypeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			soulMateTypeLabel.AutoSize = true;
			soulMateTypeLabel.Location = new System.Drawing.Point(8, 169);
			soulMateTypeLabel.Name = "soulMateTypeLabel";
			soulMateTypeLabel.Size = new System.Drawing.Size(29, 12);
			soulMateTypeLabel.TabIndex = 3;
			soulMateTypeLabel.Text = "関係";
			// 
			// cmbSoulMateType
			// 
			this.cmbSoulMateType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmbSoulMateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSoulMateType.Location = new System.Drawing.Point(44, 166);
			this.cmbSoulMateType.Name = "cmbSoulMateType";
			this.cmbSoulMateType.Size = new System.Drawing.Size(100, 20);
			this.cmbSoulMateType.TabIndex = 4;
			// 
			// messageLabel
			// 
			messageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			messageLabel.AutoSize = true;
			messageLabel.Location = new System.Drawing.Point(8, 195);
			messageLabel.Name = "messageLabel";
			messageLabel.Size = new System.Drawing.Size(23, 12);
			messageLabel.TabIndex = 5;
			messageLabel.Text = "メモ";
			// 
			// txtMessage
			// 
			this.txtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtMessage.Location = new System.Drawing.Point(44, 192);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(278, 40);
			this.txtMessage.TabIndex = 6;
			// 
			// btnUpdate
			// 
			this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUpdate.Location = new System.Drawing.Point(166, 238);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(75, 23);
			this.btnUpdate.TabIndex = 7;
			this.btnUpdate.Text = "更新(&U)";
			this.btnUpdate.UseVisualStyleBackColor = true;
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemove.Location = new System.Drawing.Point(247, 238);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(75, 23);
			this.btnRemove.TabIndex = 8;
			this.btnRemove.Text = "解除(&D)";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// GraphicsEditSoulMateView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(330, 268);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(messageLabel);
			this.Controls.Add(this.cmbSoulMateType);
			this.Controls.Add(soulMateTypeLabel);
			this.Controls.Add(this.lvwSoulMate);
			this.Controls.Add(this.lblSoul);
			this.Controls.Add(soulLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.KeyPreview = true;
			this.Name = "GraphicsEditSoulMateView";
			this.ShowInTaskbar = false;
			this.Text = "SoulMateの編集";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphicsEditSoulMateView_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblSoul;
		private System.Windows.Forms.ListView lvwSoulMate;
		private System.Windows.Forms.ColumnHeader columnSoulMate;
		private System.Windows.Forms.ColumnHeader columnSoulMateType;
		private System.Windows.Forms.ColumnHeader columnMessage;
		private System.Windows.Forms.ComboBox cmbSoulMateType;
		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Button btnRemove;
	}
}
