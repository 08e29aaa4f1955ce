namespace SoulLinkMap
{
	partial class GraphicsEditStyleView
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
			System.Windows.Forms.Label label1;
			System.Windows.Forms.Label label2;
			System.Windows.Forms.Label label3;
			System.Windows.Forms.Label label4;
			System.Windows.Forms.Label label5;
			System.Windows.Forms.Label label6;
			System.Windows.Forms.Label label7;
			System.Windows.Forms.Label label8;
			System.Windows.Forms.Label label9;
			System.Windows.Forms.Label label10;
			System.Windows.Forms.Label label11;
			System.Windows.Forms.Label label12;
			System.Windows.Forms.Label label13;
			System.Windows.Forms.Label label14;
			System.Windows.Forms.Label label15;
			System.Windows.Forms.Label label16;
			System.Windows.Forms.Label label17;
			System.Windows.Forms.Label label18;
			System.Windows.Forms.Label label19;
			System.Windows.Forms.Label label20;
			System.Windows.Forms.Label label21;
			System.Windows.Forms.Label label22;
			this.cmbIDFontName = new System.Windows.Forms.ComboBox();
			this.cmbIDFontSize = new System.Windows.Forms.ComboBox();
			this.cmbIDColor = new System.Windows.Forms.ComboBox();
			this.cmbMessageFontName = new System.Windows.Forms.ComboBox();
			this.cmbMessageFontSize = new System.Windows.Forms.ComboBox();
			this.cmbMessageColor = new System.Windows.Forms.ComboBox();
			this.cmbMessageAlignment = new System.Windows.Forms.ComboBox();
			this.cmbMessageLineAlignment = new System.Windows.Forms.ComboBox();
			this.cmbMessageTrimming = new System.Windows.Forms.ComboBox();
			this.chkMessageOverArea = new System.Windows.Forms.CheckBox();
			this.cmbInsideFrameColor = new System.Windows.Forms.ComboBox();
			this.chkInsideFrameColorIsLinearGradient = new System.Windows.Forms.CheckBox();
			this.cmbInsideFrameColorLinearGradientMode = new System.Windows.Forms.ComboBox();
			this.cmbMarkType = new System.Windows.Forms.ComboBox();
			this.cmbMarkColor = new System.Windows.Forms.ComboBox();
			this.cmbOutsideFrameColor = new System.Windows.Forms.ComboBox();
			this.numOutsideFrameWidth = new System.Windows.Forms.NumericUpDown();
			this.cmbOutsideFrameDashStyle = new System.Windows.Forms.ComboBox();
			this.cmbOutsideFrameSelectedColor = new System.Windows.Forms.ComboBox();
			this.numOutsideFrameSelectedWidth = new System.Windows.Forms.NumericUpDown();
			this.cmbOutsideFrameSelectedDashStyle = new System.Windows.Forms.ComboBox();
			this.cmbOutsideFrameStartCap = new System.Windows.Forms.ComboBox();
			this.cmbOutsideFrameStartCapSize = new System.Windows.Forms.ComboBox();
			this.cmbOutsideFrameEndCap = new System.Windows.Forms.ComboBox();
			this.cmbOutsideFrameEndCapSize = new System.Windows.Forms.ComboBox();
			this.cmbCornerRadius = new System.Windows.Forms.ComboBox();
			this.cmbDrawDepth = new System.Windows.Forms.ComboBox();
			this.cmbMarkRange = new System.Windows.Forms.ComboBox();
			this.cmbMovingStyle = new System.Windows.Forms.ComboBox();
			this.btnApply = new System.Windows.Forms.Button();
			label1 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			label8 = new System.Windows.Forms.Label();
			label9 = new System.Windows.Forms.Label();
			label10 = new System.Windows.Forms.Label();
			label11 = new System.Windows.Forms.Label();
			label12 = new System.Windows.Forms.Label();
			label13 = new System.Windows.Forms.Label();
			label14 = new System.Windows.Forms.Label();
			label15 = new System.Windows.Forms.Label();
			label16 = new System.Windows.Forms.Label();
			label17 = new System.Windows.Forms.Label();
			label18 = new System.Windows.Forms.Label();
			label19 = new System.Windows.Forms.Label();
			label20 = new System.Windows.Forms.Label();
			label21 = new System.Windows.Forms.Label();
			label22 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numOutsideFrameWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numOutsideFrameSelectedWidth)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(8, 15);
			label1.Name = "label1";
			label1.TabIndex = 0;
			label1.Text = "ID文字のフォント";
			// 
			// cmbIDFontName
			// 
			this.cmbIDFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbIDFontName.Location = new System.Drawing.Point(120, 12);
			this.cmbIDFontName.Name = "cmbIDFontName";
			this.cmbIDFontName.Size = new System.Drawing.Size(112, 20);
			this.cmbIDFontName.TabIndex = 1;
			// 
			// cmbIDFontSize
			// 
			this.cmbIDFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbIDFontSize.Location = new System.Drawing.Point(234, 12);
			this.cmbIDFontSize.Name = "cmbIDFontSize";
			this.cmbIDFontSize.Size = new System.Drawing.Size(46, 20);
			this.cmbIDFontSize.TabIndex = 2;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(8, 41);
			label2.Name = "label2";
			label2.TabIndex = 3;
			label2.Text = "ID文字の色";
			// 
			// cmbIDColor
			// 
			this.cmbIDColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbIDColor.Location = new System.Drawing.Point(120, 38);
			this.cmbIDColor.Name = "cmbIDColor";
			this.cmbIDColor.Size = new System.Drawing.Size(160, 20);
			this.cmbIDColor.Tag = "IDColor";
			this.cmbIDColor.TabIndex = 4;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(8, 67);
			label3.Name = "label3";
			label3.TabIndex = 5;
			label3.Text = "メッセージのフォント";
			// 
			// cmbMessageFontName
			// 
			this.cmbMessageFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMessageFontName.Location = new System.Drawing.Point(120, 64);
			this.cmbMessageFontName.Name = "cmbMessageFontName";
			this.cmbMessageFontName.Size = new System.Drawing.Size(112, 20);
			this.cmbMessageFontName.TabIndex = 6;
			// 
			// cmbMessageFontSize
			// 
			this.cmbMessageFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMessageFontSize.Location = new System.Drawing.Point(234, 64);
			this.cmbMessageFontSize.Name = "cmbMessageFontSize";
			this.cmbMessageFontSize.Size = new System.Drawing.Size(46, 20);
			this.cmbMessageFontSize.TabIndex = 7;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(8, 93);
			label4.Name = "label4";
			label4.TabIndex = 8;
			label4.Text = "メッセージの色";
			// 
			// cmbMessageColor
			// 
			this.cmbMessageColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMessageColor.Location = new System.Drawing.Point(120, 90);
			this.cmbMessageColor.Name = "cmbMessageColor";
			this.cmbMessageColor.Size = new System.Drawing.Size(160, 20);
			this.cmbMessageColor.Tag = "MessageColor";
			this.cmbMessageColor.TabIndex = 9;
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(8, 119);
			label5.Name = "label5";
			label5.TabIndex = 10;
			label5.Text = "横の配置";
			// 
			// cmbMessageAlignment
			// 
			this.cmbMessageAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMessageAlignment.Location = new System.Drawing.Point(120, 116);
			this.cmbMessageAlignment.Name = "cmbMessageAlignment";
			this.cmbMessageAlignment.Size = new System.Drawing.Size(160, 20);
			this.cmbMessageAlignment.Tag = "MessageAlignment";
			this.cmbMessageAlignment.TabIndex = 11;
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(8, 145);
			label6.Name = "label6";
			label6.TabIndex = 12;
			label6.Text = "縦の配置";
			// 
			// cmbMessageLineAlignment
			// 
			this.cmbMessageLineAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMessageLineAlignment.Location = new System.Drawing.Point(120, 142);
			this.cmbMessageLineAlignment.Name = "cmbMessageLineAlignment";
			this.cmbMessageLineAlignment.Size = new System.Drawing.Size(160, 20);
			this.cmbMessageLineAlignment.Tag = "MessageLineAlignment";
			this.cmbMessageLineAlignment.TabIndex = 13;
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(8, 171);
			label7.Name = "label7";
			label7.TabIndex = 14;
			label7.Text = "省略の仕方";
			// 
			// cmbMessageTrimming
			// 
			this.cmbMessageTrimming.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMessageTrimming.Location = new System.Drawing.Point(120, 168);
			this.cmbMessageTrimming.Name = "cmbMessageTrimming";
			this.cmbMessageTrimming.Size = new System.Drawing.Size(160, 20);
			this.cmbMessageTrimming.Tag = "MessageTrimming";
			this.cmbMessageTrimming.TabIndex = 15;
			// 
			// chkMessageOverArea
			// 
			this.chkMessageOverArea.AutoSize = true;
			this.chkMessageOverArea.Location = new System.Drawing.Point(120, 196);
			this.chkMessageOverArea.Name = "chkMessageOverArea";
			this.chkMessageOverArea.Tag = "MessageOverArea";
			this.chkMessageOverArea.TabIndex = 16;
			this.chkMessageOverArea.Text = "図形の外まではみ出して表示";
			this.chkMessageOverArea.UseVisualStyleBackColor = true;
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(8, 223);
			label8.Name = "label8";
			label8.TabIndex = 17;
			label8.Text = "塗りつぶしの色";
			// 
			// cmbInsideFrameColor
			// 
			this.cmbInsideFrameColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbInsideFrameColor.Location = new System.Drawing.Point(120, 220);
			this.cmbInsideFrameColor.Name = "cmbInsideFrameColor";
			this.cmbInsideFrameColor.Size = new System.Drawing.Size(160, 20);
			this.cmbInsideFrameColor.Tag = "InsideFrameColor";
			this.cmbInsideFrameColor.TabIndex = 18;
			// 
			// chkInsideFrameColorIsLinearGradient
			// 
			this.chkInsideFrameColorIsLinearGradient.AutoSize = true;
			this.chkInsideFrameColorIsLinearGradient.Location = new System.Drawing.Point(8, 248);
			this.chkInsideFrameColorIsLinearGradient.Name = "chkInsideFrameColorIsLinearGradient";
			this.chkInsideFrameColorIsLinearGradient.Tag = "InsideFrameColorIsLinearGradient";
			this.chkInsideFrameColorIsLinearGradient.TabIndex = 19;
			this.chkInsideFrameColorIsLinearGradient.Text = "グラデーション";
			this.chkInsideFrameColorIsLinearGradient.UseVisualStyleBackColor = true;
			// 
			// cmbInsideFrameColorLinearGradientMode
			// 
			this.cmbInsideFrameColorLinearGradientMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbInsideFrameColorLinearGradientMode.Location = new System.Drawing.Point(120, 246);
			this.cmbInsideFrameColorLinearGradientMode.Name = "cmbInsideFrameColorLinearGradientMode";
			this.cmbInsideFrameColorLinearGradientMode.Size = new System.Drawing.Size(160, 20);
			this.cmbInsideFrameColorLinearGradientMode.Tag = "InsideFrameColorLinearGradientMode";
			this.cmbInsideFrameColorLinearGradientMode.TabIndex = 20;
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.Location = new System.Drawing.Point(8, 275);
			label9.Name = "label9";
			label9.TabIndex = 21;
			label9.Text = "マークの種類";
			// 
			// cmbMarkType
			// 
			this.cmbMarkType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMarkType.Location = new System.Drawing.Point(120, 272);
			this.cmbMarkType.Name = "cmbMarkType";
			this.cmbMarkType.Size = new System.Drawing.Size(160, 20);
			this.cmbMarkType.Tag = "MarkType";
			this.cmbMarkType.TabIndex = 22;
			// 
			// label10
			// 
			label10.AutoSize = true;
			label10.Location = new System.Drawing.Point(8, 301);
			label10.Name = "label10";
			label10.TabIndex = 23;
			label10.Text = "マークの色";
			// 
			// cmbMarkColor
			// 
			this.cmbMarkColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMarkColor.Location = new System.Drawing.Point(120, 298);
			this.cmbMarkColor.Name = "cmbMarkColor";
			this.cmbMarkColor.Size = new System.Drawing.Size(160, 20);
			this.cmbMarkColor.Tag = "MarkColor";
			this.cmbMarkColor.TabIndex = 24;
			// 
			// label11
			// 
			label11.AutoSize = true;
			label11.Location = new System.Drawing.Point(290, 15);
			label11.Name = "label11";
			label11.TabIndex = 25;
			label11.Text = "枠線の色";
			// 
			// cmbOutsideFrameColor
			// 
			this.cmbOutsideFrameColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOutsideFrameColor.Location = new System.Drawing.Point(402, 12);
			this.cmbOutsideFrameColor.Name = "cmbOutsideFrameColor";
			this.cmbOutsideFrameColor.Size = new System.Drawing.Size(160, 20);
			this.cmbOutsideFrameColor.Tag = "OutsideFrameColor";
			this.cmbOutsideFrameColor.TabIndex = 26;
			// 
			// label12
			// 
			label12.AutoSize = true;
			label12.Location = new System.Drawing.Point(290, 41);
			label12.Name = "label12";
			label12.TabIndex = 27;
			label12.Text = "枠線の太さ";
			// 
			// numOutsideFrameWidth
			// 
			this.numOutsideFrameWidth.Location = new System.Drawing.Point(402, 38);
			this.numOutsideFrameWidth.Maximum = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.numOutsideFrameWidth.Name = "numOutsideFrameWidth";
			this.numOutsideFrameWidth.Size = new System.Drawing.Size(60, 19);
			this.numOutsideFrameWidth.Tag = "OutsideFrameWidth";
			this.numOutsideFrameWidth.TabIndex = 28;
			// 
			// label13
			// 
			label13.AutoSize = true;
			label13.Location = new System.Drawing.Point(290, 67);
			label13.Name = "label13";
			label13.TabIndex = 29;
			label13.Text = "枠線の種類";
			// 
			// cmbOutsideFrameDashStyle
			// 
			this.cmbOutsideFrameDashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOutsideFrameDashStyle.Location = new System.Drawing.Point(402, 64);
			this.cmbOutsideFrameDashStyle.Name = "cmbOutsideFrameDashStyle";
			this.cmbOutsideFrameDashStyle.Size = new System.Drawing.Size(160, 20);
			this.cmbOutsideFrameDashStyle.Tag = "OutsideFrameDashStyle";
			this.cmbOutsideFrameDashStyle.TabIndex = 30;
			// 
			// label14
			// 
			label14.AutoSize = true;
			label14.Location = new System.Drawing.Point(290, 93);
			label14.Name = "label14";
			label14.TabIndex = 31;
			label14.Text = "選択時の枠線の色";
			// 
			// cmbOutsideFrameSelectedColor
			// 
			this.cmbOutsideFrameSelectedColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOutsideFrameSelectedColor.Location = new System.Drawing.Point(402, 90);
			this.cmbOutsideFrameSelectedColor.Name = "cmbOutsideFrameSelectedColor";
			this.cmbOutsideFrameSelectedColor.Size = new System.Drawing.Size(160, 20);
			this.cmbOutsideFrameSelectedColor.Tag = "OutsideFrameSelectedColor";
			this.cmbOutsideFrameSelectedColor.TabIndex = 32;
			// 
			// label15
			// 
			label15.AutoSize = true;
			label15.Location = new System.Drawing.Point(290, 119);
			label15.Name = "label15";
			label15.TabIndex = 33;
			label15.Text = "選択時の枠線の太さ";
			// 
			// numOutsideFrameSelectedWidth
			// 
			this.numOutsideFrameSelectedWidth.Location = new System.Drawing.Point(402, 116);
			this.numOutsideFrameSelectedWidth.Maximum = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.numOutsideFrameSelectedWidth.Name = "numOutsideFrameSelectedWidth";
			this.numOutsideFrameSelectedWidth.Size = new System.Drawing.Size(60, 19);
			this.numOutsideFrameSelectedWidth.Tag = "OutsideFrameSelectedWidth";
			this.numOutsideFrameSelectedWidth.TabIndex = 34;
			// 
			// label16
			// 
			label16.AutoSize = true;
			label16.Location = new System.Drawing.Point(290, 145);
			label16.Name = "label16";
			label16.TabIndex = 35;
			label16.Text = "選択時の枠線の種類";
			// 
			// cmbOutsideFrameSelectedDashStyle
			// 
			this.cmbOutsideFrameSelectedDashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOutsideFrameSelectedDashStyle.Location = new System.Drawing.Point(402, 142);
			this.cmbOutsideFrameSelectedDashStyle.Name = "cmbOutsideFrameSelectedDashStyle";
			this.cmbOutsideFrameSelectedDashStyle.Size = new System.Drawing.Size(160, 20);
			this.cmbOutsideFrameSelectedDashStyle.Tag = "OutsideFrameSelectedDashStyle";
			this.cmbOutsideFrameSelectedDashStyle.TabIndex = 36;
			// 
			// label17
			// 
			label17.AutoSize = true;
			label17.Location = new System.Drawing.Point(290, 171);
			label17.Name = "label17";
			label17.TabIndex = 37;
			label17.Text = "線の始点";
			// 
			// cmbOutsideFrameStartCap
			// 
			this.cmbOutsideFrameStartCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOutsideFrameStartCap.Location = new System.Drawing.Point(402, 168);
			this.cmbOutsideFrameStartCap.Name = "cmbOutsideFrameStartCap";
			this.cmbOutsideFrameStartCap.Size = new System.Drawing.Size(112, 20);
			this.cmbOutsideFrameStartCap.Tag = "OutsideFrameStartCap";
			this.cmbOutsideFrameStartCap.TabIndex = 38;
			// 
			// cmbOutsideFrameStartCapSize
			// 
			this.cmbOutsideFrameStartCapSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOutsideFrameStartCapSize.Location = new System.Drawing.Point(516, 168);
			this.cmbOutsideFrameStartCapSize.Name = "cmbOutsideFrameStartCapSize";
			this.cmbOutsideFrameStartCapSize.Size = new System.Drawing.Size(46, 20);
			this.cmbOutsideFrameStartCapSize.Tag = "OutsideFrameStartCapSize";
			this.cmbOutsideFrameStartCapSize.TabIndex = 39;
			// 
			// label18
			// 
			label18.AutoSize = true;
			label18.Location = new System.Drawing.Point(290, 197);
			label18.Name = "label18";
			label18.TabIndex = 40;
			label18.Text = "線の終点";
			// 
			// cmbOutsideFrameEndCap
			// 
			this.cmbOutsideFrameEndCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOutsideFrameEndCap.Location = new System.Drawing.Point(402, 194);
			this.cmbOutsideFrameEndCap.Name = "cmbOutsideFrameEndCap";
			this.cmbOutsideFrameEndCap.Size = new System.Drawing.Size(112, 20);
			this.cmbOutsideFrameEndCap.Tag = "OutsideFrameEndCap";
			this.cmbOutsideFrameEndCap.TabIndex = 41;
			// 
			// cmbOutsideFrameEndCapSize
			// 
			this.cmbOutsideFrameEndCapSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOutsideFrameEndCapSize.Location = new System.Drawing.Point(516, 194);
			this.cmbOutsideFrameEndCapSize.Name = "cmbOutsideFrameEndCapSize";
			this.cmbOutsideFrameEndCapSize.Size = new System.Drawing.Size(46, 20);
			this.cmbOutsideFrameEndCapSize.Tag = "OutsideFrameEndCapSize";
			this.cmbOutsideFrameEndCapSize.TabIndex = 42;
			// 
			// label19
			// 
			label19.AutoSize = true;
			label19.Location = new System.Drawing.Point(290, 223);
			label19.Name = "label19";
			label19.TabIndex = 43;
			label19.Text = "角の丸み";
			// 
			// cmbCornerRadius
			// 
			this.cmbCornerRadius.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCornerRadius.Location = new System.Drawing.Point(402, 220);
			this.cmbCornerRadius.Name = "cmbCornerRadius";
			this.cmbCornerRadius.Size = new System.Drawing.Size(60, 20);
			this.cmbCornerRadius.Tag = "CornerRadius";
			this.cmbCornerRadius.TabIndex = 44;
			// 
			// label20
			// 
			label20.AutoSize = true;
			label20.Location = new System.Drawing.Point(290, 249);
			label20.Name = "label20";
			label20.TabIndex = 45;
			label20.Text = "子の描画の深さ";
			// 
			// cmbDrawDepth
			// 
			this.cmbDrawDepth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDrawDepth.Location = new System.Drawing.Point(402, 246);
			this.cmbDrawDepth.Name = "cmbDrawDepth";
			this.cmbDrawDepth.Size = new System.Drawing.Size(60, 20);
			this.cmbDrawDepth.Tag = "DrawDepth";
			this.cmbDrawDepth.TabIndex = 46;
			// 
			// label21
			// 
			label21.AutoSize = true;
			label21.Location = new System.Drawing.Point(290, 275);
			label21.Name = "label21";
			label21.TabIndex = 47;
			label21.Text = "マークの大きさ";
			// 
			// cmbMarkRange
			// 
			this.cmbMarkRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMarkRange.Location = new System.Drawing.Point(402, 272);
			this.cmbMarkRange.Name = "cmbMarkRange";
			this.cmbMarkRange.Size = new System.Drawing.Size(60, 20);
			this.cmbMarkRange.Tag = "MarkRange";
			this.cmbMarkRange.TabIndex = 48;
			// 
			// label22
			// 
			label22.AutoSize = true;
			label22.Location = new System.Drawing.Point(290, 301);
			label22.Name = "label22";
			label22.TabIndex = 49;
			label22.Text = "移動の仕方";
			// 
			// cmbMovingStyle
			// 
			this.cmbMovingStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMovingStyle.Location = new System.Drawing.Point(402, 298);
			this.cmbMovingStyle.Name = "cmbMovingStyle";
			this.cmbMovingStyle.Size = new System.Drawing.Size(160, 20);
			this.cmbMovingStyle.Tag = "MovingStyle";
			this.cmbMovingStyle.TabIndex = 50;
			// 
			// btnApply
			// 
			this.btnApply.Location = new System.Drawing.Point(487, 326);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 51;
			this.btnApply.Text = "適用(&A)";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// GraphicsEditStyleView
			// 
			this.AcceptButton = this.btnApply;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(570, 357);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.cmbMovingStyle);
			this.Controls.Add(label22);
			this.Controls.Add(this.cmbMarkRange);
			this.Controls.Add(label21);
			this.Controls.Add(this.cmbDrawDepth);
			this.Controls.Add(label20);
			this.Controls.Add(this.cmbCornerRadius);
			this.Controls.Add(label19);
			this.Controls.Add(this.cmbOutsideFrameEndCapSize);
			this.Controls.Add(this.cmbOutsideFrameEndCap);
			this.Controls.Add(label18);
			this.Controls.Add(this.cmbOutsideFrameStartCapSize);
			this.Controls.Add(this.cmbOutsideFrameStartCap);
			this.Controls.Add(label17);
			this.Controls.Add(this.cmbOutsideFrameSelectedDashStyle);
			this.Controls.Add(label16);
			this.Controls.Add(this.numOutsideFrameSelectedWidth);
			this.Controls.Add(label15);
			this.Controls.Add(this.cmbOutsideFrameSelectedColor);
			this.Controls.Add(label14);
			this.Controls.Add(this.cmbOutsideFrameDashStyle);
			this.Controls.Add(label13);
			this.Controls.Add(this.numOutsideFrameWidth);
			this.Controls.Add(label12);
			this.Controls.Add(this.cmbOutsideFrameColor);
			this.Controls.Add(label11);
			this.Controls.Add(this.cmbMarkColor);
			this.Controls.Add(label10);
			this.Controls.Add(this.cmbMarkType);
			this.Controls.Add(label9);
			this.Controls.Add(this.cmbInsideFrameColorLinearGradientMode);
			this.Controls.Add(this.chkInsideFrameColorIsLinearGradient);
			this.Controls.Add(this.cmbInsideFrameColor);
			this.Controls.Add(label8);
			this.Controls.Add(this.chkMessageOverArea);
			this.Controls.Add(this.cmbMessageTrimming);
			this.Controls.Add(label7);
			this.Controls.Add(this.cmbMessageLineAlignment);
			this.Controls.Add(label6);
			this.Controls.Add(this.cmbMessageAlignment);
			this.Controls.Add(label5);
			this.Controls.Add(this.cmbMessageColor);
			this.Controls.Add(label4);
			this.Controls.Add(this.cmbMessageFontSize);
			this.Controls.Add(this.cmbMessageFontName);
			this.Controls.Add(label3);
			this.Controls.Add(this.cmbIDColor);
			this.Controls.Add(label2);
			this.Controls.Add(this.cmbIDFontSize);
			this.Controls.Add(this.cmbIDFontName);
			this.Controls.Add(label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "GraphicsEditStyleView";
			this.ShowInTaskbar = false;
			this.Text = "書式の設定";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphicsEditStyleView_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.numOutsideFrameWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numOutsideFrameSelectedWidth)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ComboBox cmbIDFontName;
		private System.Windows.Forms.ComboBox cmbIDFontSize;
		private System.Windows.Forms.ComboBox cmbIDColor;
		private System.Windows.Forms.ComboBox cmbMessageFontName;
		private System.Windows.Forms.ComboBox cmbMessageFontSize;
		private System.Windows.Forms.ComboBox cmbMessageColor;
		private System.Windows.Forms.ComboBox cmbMessageAlignment;
		private System.Windows.Forms.ComboBox cmbMessageLineAlignment;
		private System.Windows.Forms.ComboBox cmbMessageTrimming;
		private System.Windows.Forms.CheckBox chkMessageOverArea;
		private System.Windows.Forms.ComboBox cmbInsideFrameColor;
		private System.Windows.Forms.CheckBox chkInsideFrameColorIsLinearGradient;
		private System.Windows.Forms.ComboBox cmbInsideFrameColorLinearGradientMode;
		private System.Windows.Forms.ComboBox cmbMarkType;
		private System.Windows.Forms.ComboBox cmbMarkColor;
		private System.Windows.Forms.ComboBox cmbOutsideFrameColor;
		private System.Windows.Forms.NumericUpDown numOutsideFrameWidth;
		private System.Windows.Forms.ComboBox cmbOutsideFrameDashStyle;
		private System.Windows.Forms.ComboBox cmbOutsideFrameSelectedColor;
		private System.Windows.Forms.NumericUpDown numOutsideFrameSelectedWidth;
		private System.Windows.Forms.ComboBox cmbOutsideFrameSelectedDashStyle;
		private System.Windows.Forms.ComboBox cmbOutsideFrameStartCap;
		private System.Windows.Forms.ComboBox cmbOutsideFrameStartCapSize;
		private System.Windows.Forms.ComboBox cmbOutsideFrameEndCap;
		private System.Windows.Forms.ComboBox cmbOutsideFrameEndCapSize;
		private System.Windows.Forms.ComboBox cmbCornerRadius;
		private System.Windows.Forms.ComboBox cmbDrawDepth;
		private System.Windows.Forms.ComboBox cmbMarkRange;
		private System.Windows.Forms.ComboBox cmbMovingStyle;
		private System.Windows.Forms.Button btnApply;
	}
}
