namespace SoulLinkMap
{
	partial class DragDropSettings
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
			this.grpImport = new System.Windows.Forms.GroupBox();
			this.chkDoNestedLoop = new System.Windows.Forms.CheckBox();
			this.lblMaxNestCount = new System.Windows.Forms.Label();
			this.nudMaxNestCount = new System.Windows.Forms.NumericUpDown();
			this.chkDoContainFile = new System.Windows.Forms.CheckBox();
			this.chkAllocateGraphicsPerFile = new System.Windows.Forms.CheckBox();
			this.grpExtension = new System.Windows.Forms.GroupBox();
			this.clbExtension = new System.Windows.Forms.CheckedListBox();
			this.grpExclusionDirectory = new System.Windows.Forms.GroupBox();
			this.grdExclusionDirectory = new System.Windows.Forms.DataGridView();
			this.grdExclusionDirectoryValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.grdExclusionDirectoryRegex = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.grdExclusionDirectoryPart = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.grpSearchFilePattern = new System.Windows.Forms.GroupBox();
			this.grdSearchFilePattern = new System.Windows.Forms.DataGridView();
			this.grdSearchFilePatternValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.grdSearchFilePatternRegex = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.grdSearchFilePatternPart = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpImport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMaxNestCount)).BeginInit();
			this.grpExtension.SuspendLayout();
			this.grpExclusionDirectory.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdExclusionDirectory)).BeginInit();
			this.grpSearchFilePattern.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdSearchFilePattern)).BeginInit();
			this.SuspendLayout();
			// 
			// grpImport
			// 
			this.grpImport.Controls.Add(this.chkDoNestedLoop);
			this.grpImport.Controls.Add(this.lblMaxNestCount);
			this.grpImport.Controls.Add(this.nudMaxNestCount);
			this.grpImport.Controls.Add(this.chkDoContainFile);
			this.grpImport.Controls.Add(this.chkAllocateGraphicsPerFile);
			this.grpImport.Location = new System.Drawing.Point(12, 12);
			this.grpImport.Name = "grpImport";
			this.grpImport.Size = new System.Drawing.Size(240, 126);
			this.grpImport.TabIndex = 0;
			this.grpImport.TabStop = false;
			this.grpImport.Text = "取り込み方法";
			// 
			// chkDoNestedLoop
			// 
			this.chkDoNestedLoop.AutoSize = true;
			this.chkDoNestedLoop.Location = new System.Drawing.Point(14, 20);
			this.chkDoNestedLoop.Name = "chkDoNestedLoop";
			this.chkDoNestedLoop.Size = new System.Drawing.Size(180, 16);
			this.chkDoNestedLoop.TabIndex = 0;
			this.chkDoNestedLoop.Text = "サブフォルダも取り込む(&N)";
			this.chkDoNestedLoop.UseVisualStyleBackColor = true;
			this.chkDoNestedLoop.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
			// 
			// lblMaxNestCount
			// 
			this.lblMaxNestCount.AutoSize = true;
			this.lblMaxNestCount.Location = new System.Drawing.Point(30, 45);
			this.lblMaxNestCount.Name = "lblMaxNestCount";
			this.lblMaxNestCount.Size = new System.Drawing.Size(65, 12);
			this.lblMaxNestCount.TabIndex = 1;
			this.lblMaxNestCount.Text = "最大階層数";
			// 
			// nudMaxNestCount
			// 
			this.nudMaxNestCount.Location = new System.Drawing.Point(110, 42);
			this.nudMaxNestCount.Maximum = new decimal(new int[] {
			999,
			0,
			0,
			0});
			this.nudMaxNestCount.Name = "nudMaxNestCount";
			this.nudMaxNestCount.Size = new System.Drawing.Size(60, 19);
			this.nudMaxNestCount.TabIndex = 2;
			this.nudMaxNestCount.Value = new decimal(new int[] {
			999,
			0,
			0,
			0});
			// 
			// chkDoContainFile
			// 
			this.chkDoContainFile.AutoSize = true;
			this.chkDoContainFile.Location = new System.Drawing.Point(14, 72);
			this.chkDoContainFile.Name = "chkDoContainFile";
			this.chkDoContainFile.Size = new System.Drawing.Size(180, 16);
			this.chkDoContainFile.TabIndex = 3;
			this.chkDoContainFile.Text = "ファイルも取り込む(&F)";
			this.chkDoContainFile.UseVisualStyleBackColor = true;
			this.chkDoContainFile.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
			// 
			// chkAllocateGraphicsPerFile
			// 
			this.chkAllocateGraphicsPerFile.AutoSize = true;
			this.chkAllocateGraphicsPerFile.Location = new System.Drawing.Point(14, 96);
			this.chkAllocateGraphicsPerFile.Name = "chkAllocateGraphicsPerFile";
			this.chkAllocateGraphicsPerFile.Size = new System.Drawing.Size(180, 16);
			this.chkAllocateGraphicsPerFile.TabIndex = 4;
			this.chkAllocateGraphicsPerFile.Text = "ファイルごとにアイテムを作る(&A)";
			this.chkAllocateGraphicsPerFile.UseVisualStyleBackColor = true;
			// 
			// grpExtension
			// 
			this.grpExtension.Controls.Add(this.clbExtension);
			this.grpExtension.Location = new System.Drawing.Point(12, 144);
			this.grpExtension.Name = "grpExtension";
			this.grpExtension.Size = new System.Drawing.Size(240, 218);
			this.grpExtension.TabIndex = 1;
			this.grpExtension.TabStop = false;
			this.grpExtension.Text = "取り込む拡張子";
			// 
			// clbExtension
			// 
			this.clbExtension.CheckOnClick = true;
			this.clbExtension.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbExtension.FormattingEnabled = true;
			this.clbExtension.IntegralHeight = false;
			this.clbExtension.Name = "clbExtension";
			this.clbExtension.TabIndex = 0;
			// 
			// grpExclusionDirectory
			// 
			this.grpExclusionDirectory.Controls.Add(this.grdExclusionDirectory);
			this.grpExclusionDirectory.Location = new System.Drawing.Point(264, 12);
			this.grpExclusionDirectory.Name = "grpExclusionDirectory";
			this.grpExclusionDirectory.Size = new System.Drawing.Size(320, 170);
			this.grpExclusionDirectory.TabIndex = 2;
			this.grpExclusionDirectory.TabStop = false;
			this.grpExclusionDirectory.Text = "除外するフォルダ名";
			// 
			// grdExclusionDirectory
			// 
			this.grdExclusionDirectory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdExclusionDirectory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.grdExclusionDirectoryValue,
			this.grdExclusionDirectoryRegex,
			this.grdExclusionDirectoryPart});
			this.grdExclusionDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdExclusionDirectory.Name = "grdExclusionDirectory";
			this.grdExclusionDirectory.RowHeadersWidth = 24;
			this.grdExclusionDirectory.RowTemplate.Height = 21;
			this.grdExclusionDirectory.TabIndex = 0;
			// 
			// grdExclusionDirectoryValue
			// 
			this.grdExclusionDirectoryValue.DataPropertyName = "ParameterValue";
			this.grdExclusionDirectoryValue.HeaderText = "パターン";
			this.grdExclusionDirectoryValue.Name = "grdExclusionDirectoryValue";
			this.grdExclusionDirectoryValue.Width = 150;
			// 
			// grdExclusionDirectoryRegex
			// 
			this.grdExclusionDirectoryRegex.DataPropertyName = "DoRegex";
			this.grdExclusionDirectoryRegex.HeaderText = "正規表現";
			this.grdExclusionDirectoryRegex.Name = "grdExclusionDirectoryRegex";
			this.grdExclusionDirectoryRegex.Width = 60;
			// 
			// grdExclusionDirectoryPart
			// 
			this.grdExclusionDirectoryPart.DataPropertyName = "MatchOfPart";
			this.grdExclusionDirectoryPart.HeaderText = "部分一致";
			this.grdExclusionDirectoryPart.Name = "grdExclusionDirectoryPart";
			this.grdExclusionDirectoryPart.Width = 60;
			// 
			// grpSearchFilePattern
			// 
			this.grpSearchFilePattern.Controls.Add(this.grdSearchFilePattern);
			this.grpSearchFilePattern.Location = new System.Drawing.Point(264, 192);
			this.grpSearchFilePattern.Name = "grpSearchFilePattern";
			this.grpSearchFilePattern.Size = new System.Drawing.Size(320, 170);
			this.grpSearchFilePattern.TabIndex = 3;
			this.grpSearchFilePattern.TabStop = false;
			this.grpSearchFilePattern.Text = "取り込むファイル名（無指定なら全て）";
			// 
			// grdSearchFilePattern
			// 
			this.grdSearchFilePattern.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdSearchFilePattern.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.grdSearchFilePatternValue,
			this.grdSearchFilePatternRegex,
			this.grdSearchFilePatternPart});
			this.grdSearchFilePattern.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdSearchFilePattern.Name = "grdSearchFilePattern";
			this.grdSearchFilePattern.RowHeadersWidth = 24;
			this.grdSearchFilePattern.RowTemplate.Height = 21;
			this.grdSearchFilePattern.TabIndex = 0;
			// 
			// grdSearchFilePatternValue
			// 
			this.grdSearchFilePatternValue.DataPropertyName = "ParameterValue";
			this.grdSearchFilePatternValue.HeaderText = "パターン";
			this.grdSearchFilePatternValue.Name = "grdSearchFilePatternValue";
			this.grdSearchFilePatternValue.Width = 150;
			// 
			// grdSearchFilePatternRegex
			// 
			this.grdSearchFilePatternRegex.DataPropertyName = "DoRegex";
			this.grdSearchFilePatternRegex.HeaderText = "正規表現";
			this.grdSearchFilePatternRegex.Name = "grdSearchFilePatternRegex";
			this.grdSearchFilePatternRegex.Width = 60;
			// 
			// grdSearchFilePatternPart
			// 
			this.grdSearchFilePatternPart.DataPropertyName = "MatchOfPart";
			this.grdSearchFilePatternPart.HeaderText = "部分一致";
			this.grdSearchFilePatternPart.Name = "grdSearchFilePatternPart";
			this.grdSearchFilePatternPart.Width = 60;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(428, 372);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(509, 372);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// DragDropSettings
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(596, 409);
			this.Controls.Add(this.grpImport);
			this.Controls.Add(this.grpExtension);
			this.Controls.Add(this.grpExclusionDirectory);
			this.Controls.Add(this.grpSearchFilePattern);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DragDropSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "フォルダの取り込み";
			this.grpImport.ResumeLayout(false);
			this.grpImport.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMaxNestCount)).EndInit();
			this.grpExtension.ResumeLayout(false);
			this.grpExclusionDirectory.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdExclusionDirectory)).EndInit();
			this.grpSearchFilePattern.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdSearchFilePattern)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox grpImport;
		private System.Windows.Forms.CheckBox chkDoNestedLoop;
		private System.Windows.Forms.Label lblMaxNestCount;
		private System.Windows.Forms.NumericUpDown nudMaxNestCount;
		private System.Windows.Forms.CheckBox chkDoContainFile;
		private System.Windows.Forms.CheckBox chkAllocateGraphicsPerFile;
		private System.Windows.Forms.GroupBox grpExtension;
		private System.Windows.Forms.CheckedListBox clbExtension;
		private System.Windows.Forms.GroupBox grpExclusionDirectory;
		private System.Windows.Forms.DataGridView grdExclusionDirectory;
		private System.Windows.Forms.DataGridViewTextBoxColumn grdExclusionDirectoryValue;
		private System.Windows.Forms.DataGridViewCheckBoxColumn grdExclusionDirectoryRegex;
		private System.Windows.Forms.DataGridViewCheckBoxColumn grdExclusionDirectoryPart;
		private System.Windows.Forms.GroupBox grpSearchFilePattern;
		private System.Windows.Forms.DataGridView grdSearchFilePattern;
		private System.Windows.Forms.DataGridViewTextBoxColumn grdSearchFilePatternValue;
		private System.Windows.Forms.DataGridViewCheckBoxColumn grdSearchFilePatternRegex;
		private System.Windows.Forms.DataGridViewCheckBoxColumn grdSearchFilePatternPart;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
