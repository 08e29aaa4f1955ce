namespace SoulLinkMap
{
	partial class GraphicsKeywordSearchSettingsView
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label doRegexLabel;
			System.Windows.Forms.Label isIncludeAttributesLabel;
			System.Windows.Forms.Label isIncludeIdLabel;
			System.Windows.Forms.Label isIncludeLinkToLabel;
			System.Windows.Forms.Label isIncludeMessageLabel;
			System.Windows.Forms.Label isSpecifiedMarkColorLabel;
			System.Windows.Forms.Label isTargetOnlyMarkedLabel;
			System.Windows.Forms.Label keyWordLabel;
			System.Windows.Forms.Label isIncludeTagLabel;
			System.Windows.Forms.Label isBothDirectionLabel;
			System.Windows.Forms.Label label1;
			System.Windows.Forms.Label isSpecifiedMarkTypeLabel;
			System.Windows.Forms.Label label2;
			System.Windows.Forms.Label keepKeywordSearchSettingsViewLabel;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( GraphicsKeywordSearchSettingsView ) );
			this.doRegexCheckBox = new System.Windows.Forms.CheckBox();
			this.businessKeywordSearchSettingsBindingSource = new System.Windows.Forms.BindingSource( this.components );
			this.isIncludeAttributesCheckBox = new System.Windows.Forms.CheckBox();
			this.isIncludeIdCheckBox = new System.Windows.Forms.CheckBox();
			this.isIncludeLinkToCheckBox = new System.Windows.Forms.CheckBox();
			this.isIncludeMessageCheckBox = new System.Windows.Forms.CheckBox();
			this.isSpecifiedMarkColorCheckBox = new System.Windows.Forms.CheckBox();
			this.isTargetOnlyMarkedCheckBox = new System.Windows.Forms.CheckBox();
			this.keyWordTextBox = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.isIncludeTagCheckBox = new System.Windows.Forms.CheckBox();
			this.isIncludeSoulMateMessageCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.pctmarkColor = new System.Windows.Forms.PictureBox();
			this.markTypeComboBox = new System.Windows.Forms.ComboBox();
			this.isSpecifiedMarkTypeCheckBox = new System.Windows.Forms.CheckBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.keepKeywordSearchSettingsViewCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.isBothDirectionCheckBox = new System.Windows.Forms.CheckBox();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.btnClear = new System.Windows.Forms.Button();
			doRegexLabel = new System.Windows.Forms.Label();
			isIncludeAttributesLabel = new System.Windows.Forms.Label();
			isIncludeIdLabel = new System.Windows.Forms.Label();
			isIncludeLinkToLabel = new System.Windows.Forms.Label();
			isIncludeMessageLabel = new System.Windows.Forms.Label();
			isSpecifiedMarkColorLabel = new System.Windows.Forms.Label();
			isTargetOnlyMarkedLabel = new System.Windows.Forms.Label();
			keyWordLabel = new System.Windows.Forms.Label();
			isIncludeTagLabel = new System.Windows.Forms.Label();
			isBothDirectionLabel = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			isSpecifiedMarkTypeLabel = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			keepKeywordSearchSettingsViewLabel = new System.Windows.Forms.Label();
			( (System.ComponentModel.ISupportInitialize)( this.businessKeywordSearchSettingsBindingSource ) ).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.pctmarkColor ) ).BeginInit();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// doRegexLabel
			// 
			doRegexLabel.AutoSize = true;
			doRegexLabel.Location = new System.Drawing.Point( 284, 36 );
			doRegexLabel.Name = "doRegexLabel";
			doRegexLabel.Size = new System.Drawing.Size( 94, 12 );
			doRegexLabel.TabIndex = 1;
			doRegexLabel.Text = "正規表現(RegEx)";
			// 
			// isIncludeAttributesLabel
			// 
			isIncludeAttributesLabel.AutoSize = true;
			isIncludeAttributesLabel.Location = new System.Drawing.Point( 40, 119 );
			isIncludeAttributesLabel.Name = "isIncludeAttributesLabel";
			isIncludeAttributesLabel.Size = new System.Drawing.Size( 123, 12 );
			isIncludeAttributesLabel.TabIndex = 9;
			isIncludeAttributesLabel.Text = "属性情報 を検索対象に";
			// 
			// isIncludeIdLabel
			// 
			isIncludeIdLabel.AutoSize = true;
			isIncludeIdLabel.Location = new System.Drawing.Point( 40, 23 );
			isIncludeIdLabel.Name = "isIncludeIdLabel";
			isIncludeIdLabel.Size = new System.Drawing.Size( 86, 12 );
			isIncludeIdLabel.TabIndex = 5;
			isIncludeIdLabel.Text = "ID を検索対象に";
			// 
			// isIncludeLinkToLabel
			// 
			isIncludeLinkToLabel.AutoSize = true;
			isIncludeLinkToLabel.Location = new System.Drawing.Point( 40, 95 );
			isIncludeLinkToLabel.Name = "isIncludeLinkToLabel";
			isIncludeLinkToLabel.Size = new System.Drawing.Size( 214, 12 );
			isIncludeLinkToLabel.TabIndex = 8;
			isIncludeLinkToLabel.Text = "関連するファイル/フォルダ/Url を検索対象に";
			// 
			// isIncludeMessageLabel
			// 
			isIncludeMessageLabel.AutoSize = true;
			isIncludeMessageLabel.Location = new System.Drawing.Point( 40, 71 );
			isIncludeMessageLabel.Name = "isIncludeMessageLabel";
			isIncludeMessageLabel.Size = new System.Drawing.Size( 120, 12 );
			isIncludeMessageLabel.TabIndex = 7;
			isIncludeMessageLabel.Text = "メッセージ を検索対象に";
			// 
			// isSpecifiedMarkColorLabel
			// 
			isSpecifiedMarkColorLabel.AutoSize = true;
			isSpecifiedMarkColorLabel.Location = new System.Drawing.Point( 40, 82 );
			isSpecifiedMarkColorLabel.Name = "isSpecifiedMarkColorLabel";
			isSpecifiedMarkColorLabel.Size = new System.Drawing.Size( 116, 12 );
			isSpecifiedMarkColorLabel.TabIndex = 5;
			isSpecifiedMarkColorLabel.Text = "マーキング色を指定する";
			// 
			// isTargetOnlyMarkedLabel
			// 
			isTargetOnlyMarkedLabel.AutoSize = true;
			isTargetOnlyMarkedLabel.Location = new System.Drawing.Point( 40, 23 );
			isTargetOnlyMarkedLabel.Name = "isTargetOnlyMarkedLabel";
			isTargetOnlyMarkedLabel.Size = new System.Drawing.Size( 120, 12 );
			isTargetOnlyMarkedLabel.TabIndex = 3;
			isTargetOnlyMarkedLabel.Text = "マーキングされたもののみ";
			// 
			// keyWordLabel
			// 
			keyWordLabel.AutoSize = true;
			keyWordLabel.Location = new System.Drawing.Point( 12, 16 );
			keyWordLabel.Name = "keyWordLabel";
			keyWordLabel.Size = new System.Drawing.Size( 29, 12 );
			keyWordLabel.TabIndex = 15;
			keyWordLabel.Text = "条件";
			// 
			// isIncludeTagLabel
			// 
			isIncludeTagLabel.AutoSize = true;
			isIncludeTagLabel.Location = new System.Drawing.Point( 40, 47 );
			isIncludeTagLabel.Name = "isIncludeTagLabel";
			isIncludeTagLabel.Size = new System.Drawing.Size( 92, 12 );
			isIncludeTagLabel.TabIndex = 6;
			isIncludeTagLabel.Text = "タグ を検索対象に";
			// 
			// isBothDirectionLabel
			// 
			isBothDirectionLabel.AutoSize = true;
			isBothDirectionLabel.Location = new System.Drawing.Point( 40, 23 );
			isBothDirectionLabel.Name = "isBothDirectionLabel";
			isBothDirectionLabel.Size = new System.Drawing.Size( 265, 12 );
			isBothDirectionLabel.TabIndex = 1;
			isBothDirectionLabel.Text = "入力した条件の一部に合致する場合も抽出対象とする";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.ForeColor = System.Drawing.Color.RoyalBlue;
			label1.Location = new System.Drawing.Point( 40, 42 );
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size( 293, 12 );
			label1.TabIndex = 2;
			label1.Text = "※但し、正規表現(RegEx)が指定された場合は無視されます";
			// 
			// isSpecifiedMarkTypeLabel
			// 
			isSpecifiedMarkTypeLabel.AutoSize = true;
			isSpecifiedMarkTypeLabel.Location = new System.Drawing.Point( 40, 51 );
			isSpecifiedMarkTypeLabel.Name = "isSpecifiedMarkTypeLabel";
			isSpecifiedMarkTypeLabel.Size = new System.Drawing.Size( 128, 12 );
			isSpecifiedMarkTypeLabel.TabIndex = 4;
			isSpecifiedMarkTypeLabel.Text = "マーキング種別を指定する";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point( 40, 143 );
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size( 146, 12 );
			label2.TabIndex = 11;
			label2.Text = "SoulMate備考 を検索対象に";
			// 
			// keepKeywordSearchSettingsViewLabel
			// 
			keepKeywordSearchSettingsViewLabel.AutoSize = true;
			keepKeywordSearchSettingsViewLabel.Location = new System.Drawing.Point( 40, 23 );
			keepKeywordSearchSettingsViewLabel.Name = "keepKeywordSearchSettingsViewLabel";
			keepKeywordSearchSettingsViewLabel.Size = new System.Drawing.Size( 174, 12 );
			keepKeywordSearchSettingsViewLabel.TabIndex = 0;
			keepKeywordSearchSettingsViewLabel.Text = "検索実行時も、この画面を閉じない";
			// 
			// doRegexCheckBox
			// 
			this.doRegexCheckBox.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.businessKeywordSearchSettingsBindingSource, "doRegex", true ) );
			this.doRegexCheckBox.Location = new System.Drawing.Point( 384, 31 );
			this.doRegexCheckBox.Name = "doRegexCheckBox";
			this.doRegexCheckBox.Size = new System.Drawing.Size( 23, 24 );
			this.doRegexCheckBox.TabIndex = 1;
			// 
			// businessKeywordSearchSettingsBindingSource
			// 
			this.businessKeywordSearchSettingsBindingSource.DataSource = typeof( BusinessKeywordSearchSettings );
			// 
			// isIncludeAttributesCheckBox
			// 
			this.isIncludeAttributesCheckBox.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.businessKeywordSearchSettingsBindingSource, "IsIncludeAttributes", true ) );
			this.isIncludeAttributesCheckBox.Location = new System.Drawing.Point( 14, 114 );
			this.isIncludeAttributesCheckBox.Name = "isIncludeAttributesCheckBox";
			this.isIncludeAttributesCheckBox.Size = new System.Drawing.Size( 199, 24 );
			this.isIncludeAttributesCheckBox.TabIndex = 4;
			// 
			// isIncludeIdCheckBox
			// 
			this.isIncludeIdCheckBox.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.businessKeywordSearchSettingsBindingSource, "IsIncludeId", true ) );
			this.isIncludeIdCheckBox.Location = new System.Drawing.Point( 14, 18 );
			this.isIncludeIdCheckBox.Name = "isIncludeIdCheckBox";
			this.isIncludeIdCheckBox.Size = new System.Drawing.Size( 199, 24 );
			this.isIncludeIdCheckBox.TabIndex = 0;
			// 
			// isIncludeLinkToCheckBox
			// 
			this.isIncludeLinkToCheckBox.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.businessKeywordSearchSettingsBindingSource, "IsIncludeLinkTo", true ) );
			this.isIncludeLinkToCheckBox.Location = new System.Drawing.Point( 14, 90 );
			this.isIncludeLinkToCheckBox.Name = "isIncludeLinkToCheckBox";
			this.isIncludeLinkToCheckBox.Size = new System.Drawing.Size( 199, 24 );
			this.isIncludeLinkToCheckBox.TabIndex = 3;
			// 
			// isIncludeMessageCheckBox
			// 
			this.isIncludeMessageCheckBox.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.businessKeywordSearchSettingsBindingSource, "IsIncludeMessage", true ) );
			this.isIncludeMessageCheckBox.Location = new System.Drawing.Point( 14, 66 );
			this.isIncludeMessageCheckBox.Name = "isIncludeMessageCheckBox";
			this.isIncludeMessageCheckBox.Size = new System.Drawing.Size( 199, 24 );
			this.isIncludeMessageCheckBox.TabIndex = 2;
			// 
			// isSpecifiedMarkColorCheckBox
			// 
			this.isSpecifiedMarkColorCheckBox.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.businessKeywordSearchSettingsBindingSource, "IsSpecifiedMarkColor", true ) );
			this.isSpecifiedMarkColorCheckBox.Location = new System.Drawing.Point( 14, 77 );
			this.isSpecifiedMarkColorCheckBox.Name = "isSpecifiedMarkColorCheckBox";
			this.isSpecifiedMarkColorCheckBox.Size = new System.Drawing.Size( 154, 24 );
			this.isSpecifiedMarkColorCheckBox.TabIndex = 2;
			this.isSpecifiedMarkColorCheckBox.CheckedChanged += new System.EventHandler( this.isSpecifiedMarkColorCheckBox_CheckedChanged );
			// 
			// isTargetOnlyMarkedCheckBox
			// 
			this.isTargetOnlyMarkedCheckBox.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.businessKeywordSearchSettingsBindingSource, "IsTargetOnlyMarked", true ) );
			this.isTargetOnlyMarkedCheckBox.Location = new System.Drawing.Point( 14, 18 );
			this.isTargetOnlyMarkedCheckBox.Name = "isTargetOnlyMarkedCheckBox";
			this.isTargetOnlyMarkedCheckBox.Size = new System.Drawing.Size( 159, 24 );
			this.isTargetOnlyMarkedCheckBox.TabIndex = 0;
			// 
			// keyWordTextBox
			// 
			this.keyWordTextBox.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this.businessKeywordSearchSettingsBindingSource, "KeyWord", true ) );
			this.keyWordTextBox.Location = new System.Drawing.Point( 47, 12 );
			this.keyWordTextBox.Name = "keyWordTextBox";
			this.keyWordTextBox.Size = new System.Drawing.Size( 355, 19 );
			this.keyWordTextBox.TabIndex = 0;
			this.keyWordTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler( this.keyWordTextBox_KeyDown );
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add( label2 );
			this.groupBox1.Controls.Add( isIncludeTagLabel );
			this.groupBox1.Controls.Add( this.isIncludeTagCheckBox );
			this.groupBox1.Controls.Add( isIncludeIdLabel );
			this.groupBox1.Controls.Add( this.isIncludeIdCheckBox );
			this.groupBox1.Controls.Add( isIncludeMessageLabel );
			this.groupBox1.Controls.Add( isIncludeAttributesLabel );
			this.groupBox1.Controls.Add( this.isIncludeAttributesCheckBox );
			this.groupBox1.Controls.Add( this.isIncludeMessageCheckBox );
			this.groupBox1.Controls.Add( isIncludeLinkToLabel );
			this.groupBox1.Controls.Add( this.isIncludeLinkToCheckBox );
			this.groupBox1.Controls.Add( this.isIncludeSoulMateMessageCheckBox );
			this.groupBox1.Location = new System.Drawing.Point( 14, 51 );
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size( 388, 165 );
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "検索対象";
			// 
			// isIncludeTagCheckBox
			// 
			this.isIncludeTagCheckBox.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.businessKeywordSearchSettingsBindingSource, "IsIncludeTag", true ) );
			this.isIncludeTagCheckBox.Location = new System.Drawing.Point( 14, 42 );
			this.isIncludeTagCheckBox.Name = "isIncludeTagCheckBox";
			this.isIncludeTagCheckBox.Size = new System.Drawing.Size( 199, 24 );
			this.isIncludeTagCheckBox.TabIndex = 1;
			// 
			// isIncludeSoulMateMessageCheckBox
			// 
			this.isIncludeSoulMateMessageCheckBox.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.businessKeywordSearchSettingsBindingSource, "IsIncludeSoulMateMessage", true ) );
			this.isIncludeSoulMateMessageCheckBox.Location = new System.Drawing.Point( 14, 138 );
			this.isIncludeSoulMateMessageCheckBox.Name = "isIncludeSoulMateMessageCheckBox";
			this.isIncludeSoulMateMessageCheckBox.Size = new System.Drawing.Size( 199, 24 );
			this.isIncludeSoulMateMessageCheckBox.TabIndex = 12;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add( this.pctmarkColor );
			this.groupBox2.Controls.Add( this.markTypeComboBox );
			this.groupBox2.Controls.Add( isSpecifiedMarkTypeLabel );
			this.groupBox2.Controls.Add( this.isSpecifiedMarkTypeCheckBox );
			this.groupBox2.Controls.Add( isSpecifiedMarkColorLabel );
			this.groupBox2.Controls.Add( this.isSpecifiedMarkColorCheckBox );
			this.groupBox2.Controls.Add( isTargetOnlyMarkedLabel );
			this.groupBox2.Controls.Add( this.isTargetOnlyMarkedCheckBox );
			this.groupBox2.Location = new System.Drawing.Point( 14, 290 );
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size( 388, 113 );
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "マーキング指定";
			// 
			// pctmarkColor
			// 
			this.pctmarkColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pctmarkColor.DataBindings.Add( new System.Windows.Forms.Binding( "BackColor", this.businessKeywordSearchSettingsBindingSource, "MarkColor", true ) );
			this.pctmarkColor.Location = new System.Drawing.Point( 179, 74 );
			this.pctmarkColor.Name = "pctmarkColor";
			this.pctmarkColor.Size = new System.Drawing.Size( 35, 35 );
			this.pctmarkColor.TabIndex = 28;
			this.pctmarkColor.TabStop = false;
			this.pctmarkColor.Click += new System.EventHandler( this.pctColor_Click );
			// 
			// markTypeComboBox
			// 
			this.markTypeComboBox.DataBindings.Add( new System.Windows.Forms.Binding( "SelectedValue", this.businessKeywordSearchSettingsBindingSource, "MarkType", true ) );
			this.markTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.markTypeComboBox.FormattingEnabled = true;
			this.markTypeComboBox.Location = new System.Drawing.Point( 179, 48 );
			this.markTypeComboBox.Name = "markTypeComboBox";
			this.markTypeComboBox.Size = new System.Drawing.Size( 68, 20 );
			this.markTypeComboBox.TabIndex = 6;
			// 
			// isSpecifiedMarkTypeCheckBox
			// 
			this.isSpecifiedMarkTypeCheckBox.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.businessKeywordSearchSettingsBindingSource, "IsSpecifiedMarkType", true ) );
			this.isSpecifiedMarkTypeCheckBox.Location = new System.Drawing.Point( 14, 46 );
			this.isSpecifiedMarkTypeCheckBox.Name = "isSpecifiedMarkTypeCheckBox";
			this.isSpecifiedMarkTypeCheckBox.Size = new System.Drawing.Size( 159, 24 );
			this.isSpecifiedMarkTypeCheckBox.TabIndex = 1;
			this.isSpecifiedMarkTypeCheckBox.CheckedChanged += new System.EventHandler( this.isSpecifiedMarkTypeCheckBox_CheckedChanged );
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point( 408, 115 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size( 73, 27 );
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point( 408, 12 );
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size( 73, 27 );
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add( keepKeywordSearchSettingsViewLabel );
			this.groupBox3.Controls.Add( this.keepKeywordSearchSettingsViewCheckBox );
			this.groupBox3.Location = new System.Drawing.Point( 14, 409 );
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size( 388, 47 );
			this.groupBox3.TabIndex = 6;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "その他";
			// 
			// keepKeywordSearchSettingsViewCheckBox
			// 
			this.keepKeywordSearchSettingsViewCheckBox.Location = new System.Drawing.Point( 14, 18 );
			this.keepKeywordSearchSettingsViewCheckBox.Name = "keepKeywordSearchSettingsViewCheckBox";
			this.keepKeywordSearchSettingsViewCheckBox.Size = new System.Drawing.Size( 30, 24 );
			this.keepKeywordSearchSettingsViewCheckBox.TabIndex = 1;
			this.keepKeywordSearchSettingsViewCheckBox.CheckedChanged += new System.EventHandler( this.keepKeywordSearchSettingsViewCheckBox_CheckedChanged );
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add( label1 );
			this.groupBox4.Controls.Add( isBothDirectionLabel );
			this.groupBox4.Controls.Add( this.isBothDirectionCheckBox );
			this.groupBox4.Location = new System.Drawing.Point( 14, 222 );
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size( 388, 62 );
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "検索方向";
			// 
			// isBothDirectionCheckBox
			// 
			this.isBothDirectionCheckBox.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.businessKeywordSearchSettingsBindingSource, "IsBothDirection", true ) );
			this.isBothDirectionCheckBox.Location = new System.Drawing.Point( 14, 18 );
			this.isBothDirectionCheckBox.Name = "isBothDirectionCheckBox";
			this.isBothDirectionCheckBox.Size = new System.Drawing.Size( 306, 24 );
			this.isBothDirectionCheckBox.TabIndex = 0;
			// 
			// colorDialog1
			// 
			this.colorDialog1.FullOpen = true;
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point( 408, 51 );
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size( 73, 27 );
			this.btnClear.TabIndex = 16;
			this.btnClear.Text = "初期化(&D)";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler( this.btnClear_Click );
			// 
			// GraphicsKeywordSearchSettingsView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 489, 467 );
			this.Controls.Add( this.btnClear );
			this.Controls.Add( this.groupBox4 );
			this.Controls.Add( this.groupBox3 );
			this.Controls.Add( this.btnCancel );
			this.Controls.Add( this.btnOK );
			this.Controls.Add( this.groupBox2 );
			this.Controls.Add( this.groupBox1 );
			this.Controls.Add( doRegexLabel );
			this.Controls.Add( this.doRegexCheckBox );
			this.Controls.Add( keyWordLabel );
			this.Controls.Add( this.keyWordTextBox );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "GraphicsKeywordSearchSettingsView";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "キーワード検索";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.KeywordSearchSettings_KeyDown );
			this.Load += new System.EventHandler( this.KeywordSearchSettings_Load );
			( (System.ComponentModel.ISupportInitialize)( this.businessKeywordSearchSettingsBindingSource ) ).EndInit();
			this.groupBox1.ResumeLayout( false );
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout( false );
			this.groupBox2.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.pctmarkColor ) ).EndInit();
			this.groupBox3.ResumeLayout( false );
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout( false );
			this.groupBox4.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.BindingSource businessKeywordSearchSettingsBindingSource;
		private System.Windows.Forms.CheckBox doRegexCheckBox;
		private System.Windows.Forms.CheckBox isIncludeAttributesCheckBox;
		private System.Windows.Forms.CheckBox isIncludeIdCheckBox;
		private System.Windows.Forms.CheckBox isIncludeLinkToCheckBox;
		private System.Windows.Forms.CheckBox isIncludeMessageCheckBox;
		private System.Windows.Forms.CheckBox isSpecifiedMarkColorCheckBox;
		private System.Windows.Forms.CheckBox isTargetOnlyMarkedCheckBox;
		private System.Windows.Forms.TextBox keyWordTextBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox isIncludeTagCheckBox;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox isBothDirectionCheckBox;
		private System.Windows.Forms.CheckBox isSpecifiedMarkTypeCheckBox;
		private System.Windows.Forms.ComboBox markTypeComboBox;
		private System.Windows.Forms.PictureBox pctmarkColor;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.CheckBox isIncludeSoulMateMessageCheckBox;
		private System.Windows.Forms.CheckBox keepKeywordSearchSettingsViewCheckBox;
		private System.Windows.Forms.Button btnClear;
	}
}
