namespace SoulLinkMap
{
	partial class ExtraListTargetExistDragDropSettings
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
			this.lblDropTo = new System.Windows.Forms.Label();
			this.lblTarget = new System.Windows.Forms.Label();
			this.grpWhatDo = new System.Windows.Forms.GroupBox();
			this.rdoTwinSoul = new System.Windows.Forms.RadioButton();
			this.rdoSoulMate = new System.Windows.Forms.RadioButton();
			this.rdoPasteStyle = new System.Windows.Forms.RadioButton();
			this.rdoMove = new System.Windows.Forms.RadioButton();
			this.rdoPaste = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpWhatDo.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblDropTo
			// 
			this.lblDropTo.AutoEllipsis = true;
			this.lblDropTo.Location = new System.Drawing.Point(12, 9);
			this.lblDropTo.Name = "lblDropTo";
			this.lblDropTo.Size = new System.Drawing.Size(268, 20);
			this.lblDropTo.TabIndex = 0;
			this.lblDropTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTarget
			// 
			this.lblTarget.AutoEllipsis = true;
			this.lblTarget.Location = new System.Drawing.Point(12, 29);
			this.lblTarget.Name = "lblTarget";
			this.lblTarget.Size = new System.Drawing.Size(268, 20);
			this.lblTarget.TabIndex = 1;
			this.lblTarget.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpWhatDo
			// 
			this.grpWhatDo.Controls.Add(this.rdoTwinSoul);
			this.grpWhatDo.Controls.Add(this.rdoSoulMate);
			this.grpWhatDo.Controls.Add(this.rdoPasteStyle);
			this.grpWhatDo.Controls.Add(this.rdoMove);
			this.grpWhatDo.Controls.Add(this.rdoPaste);
			this.grpWhatDo.Location = new System.Drawing.Point(12, 52);
			this.grpWhatDo.Name = "grpWhatDo";
			this.grpWhatDo.Size = new System.Drawing.Size(268, 140);
			this.grpWhatDo.TabIndex = 2;
			this.grpWhatDo.TabStop = false;
			this.grpWhatDo.Text = "処理";
			// 
			// rdoTwinSoul
			// 
			this.rdoTwinSoul.AutoSize = true;
			this.rdoTwinSoul.Location = new System.Drawing.Point(14, 20);
			this.rdoTwinSoul.Name = "rdoTwinSoul";
			this.rdoTwinSoul.Size = new System.Drawing.Size(200, 16);
			this.rdoTwinSoul.TabIndex = 0;
			this.rdoTwinSoul.Text = "Soulを共有する・双子に(&T)";
			this.rdoTwinSoul.UseVisualStyleBackColor = true;
			// 
			// rdoSoulMate
			// 
			this.rdoSoulMate.AutoSize = true;
			this.rdoSoulMate.Location = new System.Drawing.Point(14, 44);
			this.rdoSoulMate.Name = "rdoSoulMate";
			this.rdoSoulMate.Size = new System.Drawing.Size(200, 16);
			this.rdoSoulMate.TabIndex = 1;
			this.rdoSoulMate.Text = "ソウルメイトにする(&S)";
			this.rdoSoulMate.UseVisualStyleBackColor = true;
			// 
			// rdoPasteStyle
			// 
			this.rdoPasteStyle.AutoSize = true;
			this.rdoPasteStyle.Location = new System.Drawing.Point(14, 68);
			this.rdoPasteStyle.Name = "rdoPasteStyle";
			this.rdoPasteStyle.Size = new System.Drawing.Size(200, 16);
			this.rdoPasteStyle.TabIndex = 2;
			this.rdoPasteStyle.Text = "書き込みスタイルを貼り付ける(&Y)";
			this.rdoPasteStyle.UseVisualStyleBackColor = true;
			// 
			// rdoMove
			// 
			this.rdoMove.AutoSize = true;
			this.rdoMove.Location = new System.Drawing.Point(14, 92);
			this.rdoMove.Name = "rdoMove";
			this.rdoMove.Size = new System.Drawing.Size(200, 16);
			this.rdoMove.TabIndex = 3;
			this.rdoMove.Text = "子アイテムとして移動する(&M)";
			this.rdoMove.UseVisualStyleBackColor = true;
			// 
			// rdoPaste
			// 
			this.rdoPaste.AutoSize = true;
			this.rdoPaste.Location = new System.Drawing.Point(14, 116);
			this.rdoPaste.Name = "rdoPaste";
			this.rdoPaste.Size = new System.Drawing.Size(200, 16);
			this.rdoPaste.TabIndex = 4;
			this.rdoPaste.Text = "子アイテムとして貼り付ける(&P)";
			this.rdoPaste.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(124, 202);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(205, 202);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// ExtraListTargetExistDragDropSettings
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(292, 239);
			this.Controls.Add(this.lblDropTo);
			this.Controls.Add(this.lblTarget);
			this.Controls.Add(this.grpWhatDo);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExtraListTargetExistDragDropSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ドロップ";
			this.grpWhatDo.ResumeLayout(false);
			this.grpWhatDo.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblDropTo;
		private System.Windows.Forms.Label lblTarget;
		private System.Windows.Forms.GroupBox grpWhatDo;
		private System.Windows.Forms.RadioButton rdoTwinSoul;
		private System.Windows.Forms.RadioButton rdoSoulMate;
		private System.Windows.Forms.RadioButton rdoPasteStyle;
		private System.Windows.Forms.RadioButton rdoMove;
		private System.Windows.Forms.RadioButton rdoPaste;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
