namespace SoulLinkMap
{
	partial class GraphicsDrawToolView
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
			this.toolStripPalette = new System.Windows.Forms.ToolStrip();
			this.btnRectangle = new System.Windows.Forms.ToolStripButton();
			this.btnEllipse = new System.Windows.Forms.ToolStripButton();
			this.btnPolygon = new System.Windows.Forms.ToolStripButton();
			this.btnClosedCurve = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnCopyStyle = new System.Windows.Forms.ToolStripButton();
			this.btnPasteStyle = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnLoupe = new System.Windows.Forms.ToolStripButton();
			this.toolStripPalette.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripPalette
			// 
			this.toolStripPalette.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripPalette.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripPalette.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnRectangle,
			this.btnEllipse,
			this.btnPolygon,
			this.btnClosedCurve,
			this.toolStripSeparator1,
			this.btnCopyStyle,
			this.btnPasteStyle,
			this.toolStripSeparator2,
			this.btnLoupe});
			this.toolStripPalette.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.toolStripPalette.Location = new System.Drawing.Point(0, 0);
			this.toolStripPalette.Name = "toolStripPalette";
			this.toolStripPalette.Size = new System.Drawing.Size(84, 199);
			this.toolStripPalette.TabIndex = 0;
			// 
			// btnRectangle
			// 
			this.btnRectangle.Image = global::SoulLinkMap.Properties.Resources.rectangle;
			this.btnRectangle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRectangle.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRectangle.Name = "btnRectangle";
			this.btnRectangle.Size = new System.Drawing.Size(82, 20);
			this.btnRectangle.Text = "四角形";
			this.btnRectangle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRectangle.ToolTipText = "四角形を作成";
			this.btnRectangle.Click += new System.EventHandler(this.btnRectangle_Click);
			// 
			// btnEllipse
			// 
			this.btnEllipse.Image = global::SoulLinkMap.Properties.Resources.ellipse;
			this.btnEllipse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnEllipse.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnEllipse.Name = "btnEllipse";
			this.btnEllipse.Size = new System.Drawing.Size(82, 20);
			this.btnEllipse.Text = "楕円";
			this.btnEllipse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnEllipse.ToolTipText = "楕円を作成";
			this.btnEllipse.Click += new System.EventHandler(this.btnEllipse_Click);
			// 
			// btnPolygon
			// 
			this.btnPolygon.Image = global::SoulLinkMap.Properties.Resources.polygon;
			this.btnPolygon.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPolygon.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPolygon.Name = "btnPolygon";
			this.btnPolygon.Size = new System.Drawing.Size(82, 20);
			this.btnPolygon.Text = "多角形";
			this.btnPolygon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPolygon.ToolTipText = "多角形を作成";
			this.btnPolygon.Click += new System.EventHandler(this.btnPolygon_Click);
			// 
			// btnClosedCurve
			// 
			this.btnClosedCurve.Image = global::SoulLinkMap.Properties.Resources.ClosedCurve;
			this.btnClosedCurve.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnClosedCurve.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClosedCurve.Name = "btnClosedCurve";
			this.btnClosedCurve.Size = new System.Drawing.Size(82, 20);
			this.btnClosedCurve.Text = "閉曲線";
			this.btnClosedCurve.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnClosedCurve.ToolTipText = "閉曲線を作成";
			this.btnClosedCurve.Click += new System.EventHandler(this.btnClosedCurve_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(82, 6);
			// 
			// btnCopyStyle
			// 
			this.btnCopyStyle.CheckOnClick = true;
			this.btnCopyStyle.Image = global::SoulLinkMap.Properties.Resources.copyStyle;
			this.btnCopyStyle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCopyStyle.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCopyStyle.Name = "btnCopyStyle";
			this.btnCopyStyle.Size = new System.Drawing.Size(82, 20);
			this.btnCopyStyle.Text = "コピー";
			this.btnCopyStyle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCopyStyle.ToolTipText = "クリックした図形のスタイルをコピー";
			this.btnCopyStyle.Click += new System.EventHandler(this.btnStyle_Click);
			// 
			// btnPasteStyle
			// 
			this.btnPasteStyle.CheckOnClick = true;
			this.btnPasteStyle.Image = global::SoulLinkMap.Properties.Resources.pasteStyle;
			this.btnPasteStyle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPasteStyle.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPasteStyle.Name = "btnPasteStyle";
			this.btnPasteStyle.Size = new System.Drawing.Size(82, 20);
			this.btnPasteStyle.Text = "貼付";
			this.btnPasteStyle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPasteStyle.ToolTipText = "クリックした図形にスタイルを貼り付け";
			this.btnPasteStyle.Click += new System.EventHandler(this.btnStyle_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(82, 6);
			// 
			// btnLoupe
			// 
			this.btnLoupe.Image = global::SoulLinkMap.Properties.Resources.loupe;
			this.btnLoupe.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnLoupe.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnLoupe.Name = "btnLoupe";
			this.btnLoupe.Size = new System.Drawing.Size(82, 20);
			this.btnLoupe.Text = "ルーペ";
			this.btnLoupe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnLoupe.ToolTipText = "ルーペを開く";
			this.btnLoupe.Click += new System.EventHandler(this.btnLoupe_Click);
			// 
			// GraphicsDrawToolView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(84, 199);
			this.Controls.Add(this.toolStripPalette);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GraphicsDrawToolView";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "パレット";
			this.toolStripPalette.ResumeLayout(false);
			this.toolStripPalette.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ToolStrip toolStripPalette;
		private System.Windows.Forms.ToolStripButton btnRectangle;
		private System.Windows.Forms.ToolStripButton btnEllipse;
		private System.Windows.Forms.ToolStripButton btnPolygon;
		private System.Windows.Forms.ToolStripButton btnClosedCurve;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton btnCopyStyle;
		private System.Windows.Forms.ToolStripButton btnPasteStyle;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton btnLoupe;
	}
}
