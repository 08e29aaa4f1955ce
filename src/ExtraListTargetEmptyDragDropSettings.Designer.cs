namespace SoulLinkMap
{
	partial class ExtraListTargetEmptyDragDropSettings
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
			this.lblTarget = new System.Windows.Forms.Label();
			this.grpWhatDo = new System.Windows.Forms.GroupBox();
			this.rdoPaste = new System.Windows.Forms.RadioButton();
			this.rdoMoveHere = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpWhatDo.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTarget
			// 
			this.lblTarget.AutoEllipsis = true;
			this.lblTarget.Location = new System.Drawing.Point(12, 9);
			this.lblTarget.Name = "lblTarget";
			this.lblTarget.Size = new System.Drawing.Size(268, 24);
			this.lblTarget.TabIndex = 0;
			this.lblTarget.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpWhatDo
			// 
			this.grpWhatDo.Controls.Add(this.rdoPaste);
			this.grpWhatDo.Controls.Add(this.rdoMoveHere);
			this.grpWhatDo.Location = new System.Drawing.Point(12, 36);
			this.grpWhatDo.Name = "grpWhatDo";
			this.grpWhatDo.Size = new System.Drawing.Size(268, 72);
			this.grpWhatDo.TabIndex = 1;
			this.grpWhatDo.TabStop = false;
			this.grpWhatDo.Text = "処理";
			// 
			// rdoPaste
			// 
			this.rdoPaste.AutoSize = true;
			this.rdoPaste.Location = new System.Drawing.Point(14, 20);
			this.rdoPaste.Name = "rdoPaste";
			this.rdoPaste.Size = new System.Drawing.Size(110, 16);
			this.rdoPaste.TabIndex = 0;
			this.rdoPaste.Text = "貼り付ける(&P)";
			this.rdoPaste.UseVisualStyleBackColor = true;
			// 
			// rdoMoveHere
			// 
			this.rdoMoveHere.AutoSize = true;
			this.rdoMoveHere.Location = new System.Drawing.Point(14, 44);
			this.rdoMoveHere.Name = "rdoMoveHere";
			this.rdoMoveHere.Size = new System.Drawing.Size(110, 16);
			this.rdoMoveHere.TabIndex = 1;
			this.rdoMoveHere.Text = "移動する(&M)";
			this.rdoMoveHere.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(124, 118);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(205, 118);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// ExtraListTargetEmptyDragDropSettings
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(292, 155);
			this.Controls.Add(this.lblTarget);
			this.Controls.Add(this.grpWhatDo);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExtraListTargetEmptyDragDropSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ドロップ";
			this.grpWhatDo.ResumeLayout(false);
			this.grpWhatDo.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblTarget;
		private System.Windows.Forms.GroupBox grpWhatDo;
		private System.Windows.Forms.RadioButton rdoPaste;
		private System.Windows.Forms.RadioButton rdoMoveHere;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
