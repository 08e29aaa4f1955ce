namespace SoulLinkMap
{
	partial class GraphicsAutoLiningUpSettings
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
			this.grpRange = new System.Windows.Forms.GroupBox();
			this.rdoSelectedItems = new System.Windows.Forms.RadioButton();
			this.rdoAllItems = new System.Windows.Forms.RadioButton();
			this.grpOrderBy = new System.Windows.Forms.GroupBox();
			this.cmbOrderBy = new System.Windows.Forms.ComboBox();
			this.rdoAscending = new System.Windows.Forms.RadioButton();
			this.rdoDescending = new System.Windows.Forms.RadioButton();
			this.grpDirection = new System.Windows.Forms.GroupBox();
			this.rdoHorizontal = new System.Windows.Forms.RadioButton();
			this.rdoVertical = new System.Windows.Forms.RadioButton();
			this.chkTurnWhenExceedArea = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpRange.SuspendLayout();
			this.grpOrderBy.SuspendLayout();
			this.grpDirection.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpRange
			// 
			this.grpRange.Controls.Add(this.rdoSelectedItems);
			this.grpRange.Controls.Add(this.rdoAllItems);
			this.grpRange.Location = new System.Drawing.Point(12, 12);
			this.grpRange.Name = "grpRange";
			this.grpRange.Size = new System.Drawing.Size(268, 48);
			this.grpRange.TabIndex = 0;
			this.grpRange.TabStop = false;
			this.grpRange.Text = "整列対象";
			// 
			// rdoSelectedItems
			// 
			this.rdoSelectedItems.AutoSize = true;
			this.rdoSelectedItems.Location = new System.Drawing.Point(14, 20);
			this.rdoSelectedItems.Name = "rdoSelectedItems";
			this.rdoSelectedItems.Size = new System.Drawing.Size(112, 16);
			this.rdoSelectedItems.TabIndex = 0;
			this.rdoSelectedItems.Text = "選択アイテム(&S)";
			this.rdoSelectedItems.UseVisualStyleBackColor = true;
			// 
			// rdoAllItems
			// 
			this.rdoAllItems.AutoSize = true;
			this.rdoAllItems.Location = new System.Drawing.Point(140, 20);
			this.rdoAllItems.Name = "rdoAllItems";
			this.rdoAllItems.Size = new System.Drawing.Size(100, 16);
			this.rdoAllItems.TabIndex = 1;
			this.rdoAllItems.Text = "全アイテム(&A)";
			this.rdoAllItems.UseVisualStyleBackColor = true;
			// 
			// grpOrderBy
			// 
			this.grpOrderBy.Controls.Add(this.cmbOrderBy);
			this.grpOrderBy.Controls.Add(this.rdoAscending);
			this.grpOrderBy.Controls.Add(this.rdoDescending);
			this.grpOrderBy.Location = new System.Drawing.Point(12, 66);
			this.grpOrderBy.Name = "grpOrderBy";
			this.grpOrderBy.Size = new System.Drawing.Size(268, 76);
			this.grpOrderBy.TabIndex = 1;
			this.grpOrderBy.TabStop = false;
			this.grpOrderBy.Text = "整列順";
			// 
			// cmbOrderBy
			// 
			this.cmbOrderBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOrderBy.FormattingEnabled = true;
			this.cmbOrderBy.Items.AddRange(new object[] {
			"ID",
			"Zオーダー",
			"大きさ",
			"X座標",
			"Y座標",
			"原点からの距離"});
			this.cmbOrderBy.Location = new System.Drawing.Point(14, 18);
			this.cmbOrderBy.Name = "cmbOrderBy";
			this.cmbOrderBy.Size = new System.Drawing.Size(240, 20);
			this.cmbOrderBy.TabIndex = 0;
			// 
			// rdoAscending
			// 
			this.rdoAscending.AutoSize = true;
			this.rdoAscending.Checked = true;
			this.rdoAscending.Location = new System.Drawing.Point(14, 48);
			this.rdoAscending.Name = "rdoAscending";
			this.rdoAscending.Size = new System.Drawing.Size(64, 16);
			this.rdoAscending.TabIndex = 1;
			this.rdoAscending.TabStop = true;
			this.rdoAscending.Text = "昇順(&U)";
			this.rdoAscending.UseVisualStyleBackColor = true;
			// 
			// rdoDescending
			// 
			this.rdoDescending.AutoSize = true;
			this.rdoDescending.Location = new System.Drawing.Point(140, 48);
			this.rdoDescending.Name = "rdoDescending";
			this.rdoDescending.Size = new System.Drawing.Size(64, 16);
			this.rdoDescending.TabIndex = 2;
			this.rdoDescending.Text = "降順(&D)";
			this.rdoDescending.UseVisualStyleBackColor = true;
			// 
			// grpDirection
			// 
			this.grpDirection.Controls.Add(this.rdoHorizontal);
			this.grpDirection.Controls.Add(this.rdoVertical);
			this.grpDirection.Controls.Add(this.chkTurnWhenExceedArea);
			this.grpDirection.Location = new System.Drawing.Point(12, 148);
			this.grpDirection.Name = "grpDirection";
			this.grpDirection.Size = new System.Drawing.Size(268, 72);
			this.grpDirection.TabIndex = 2;
			this.grpDirection.TabStop = false;
			this.grpDirection.Text = "整列方向";
			// 
			// rdoHorizontal
			// 
			this.rdoHorizontal.AutoSize = true;
			this.rdoHorizontal.Checked = true;
			this.rdoHorizontal.Location = new System.Drawing.Point(14, 20);
			this.rdoHorizontal.Name = "rdoHorizontal";
			this.rdoHorizontal.Size = new System.Drawing.Size(112, 16);
			this.rdoHorizontal.TabIndex = 0;
			this.rdoHorizontal.TabStop = true;
			this.rdoHorizontal.Text = "右へ折り返す(&R)";
			this.rdoHorizontal.UseVisualStyleBackColor = true;
			// 
			// rdoVertical
			// 
			this.rdoVertical.AutoSize = true;
			this.rdoVertical.Location = new System.Drawing.Point(140, 20);
			this.rdoVertical.Name = "rdoVertical";
			this.rdoVertical.Size = new System.Drawing.Size(112, 16);
			this.rdoVertical.TabIndex = 1;
			this.rdoVertical.Text = "下へ折り返す(&B)";
			this.rdoVertical.UseVisualStyleBackColor = true;
			// 
			// chkTurnWhenExceedArea
			// 
			this.chkTurnWhenExceedArea.AutoSize = true;
			this.chkTurnWhenExceedArea.Checked = true;
			this.chkTurnWhenExceedArea.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkTurnWhenExceedArea.Location = new System.Drawing.Point(14, 46);
			this.chkTurnWhenExceedArea.Name = "chkTurnWhenExceedArea";
			this.chkTurnWhenExceedArea.Size = new System.Drawing.Size(196, 16);
			this.chkTurnWhenExceedArea.TabIndex = 2;
			this.chkTurnWhenExceedArea.Text = "表示エリアを超えたら折り返す(&T)";
			this.chkTurnWhenExceedArea.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(124, 230);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(205, 230);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// GraphicsAutoLiningUpSettings
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(292, 267);
			this.Controls.Add(this.grpRange);
			this.Controls.Add(this.grpOrderBy);
			this.Controls.Add(this.grpDirection);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GraphicsAutoLiningUpSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "自動整列";
			this.grpRange.ResumeLayout(false);
			this.grpRange.PerformLayout();
			this.grpOrderBy.ResumeLayout(false);
			this.grpOrderBy.PerformLayout();
			this.grpDirection.ResumeLayout(false);
			this.grpDirection.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox grpRange;
		private System.Windows.Forms.RadioButton rdoSelectedItems;
		private System.Windows.Forms.RadioButton rdoAllItems;
		private System.Windows.Forms.GroupBox grpOrderBy;
		private System.Windows.Forms.ComboBox cmbOrderBy;
		private System.Windows.Forms.RadioButton rdoAscending;
		private System.Windows.Forms.RadioButton rdoDescending;
		private System.Windows.Forms.GroupBox grpDirection;
		private System.Windows.Forms.RadioButton rdoHorizontal;
		private System.Windows.Forms.RadioButton rdoVertical;
		private System.Windows.Forms.CheckBox chkTurnWhenExceedArea;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
