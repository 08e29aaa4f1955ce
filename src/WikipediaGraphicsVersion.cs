using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
namespace SoulLinkMap
{
	/// <summary>
	/// WikipediaGraphicsVersion の概要の説明です
	/// </summary>
	public class WikipediaGraphicsVersion : BusinessFormBase
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblProductName;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.Label lblLicense;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WikipediaGraphicsVersion));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblLicense = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(170, 170);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProductName.Location = new System.Drawing.Point(188, 34);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(157, 18);
            this.lblProductName.TabIndex = 1;
            this.lblProductName.Text = "Wikipedia Diver 1.0";
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCopyright.Location = new System.Drawing.Point(12, 184);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(60, 16);
            this.lblCopyright.TabIndex = 2;
            this.lblCopyright.Text = "copyright";
            // 
            // lblLicense
            // 
            this.lblLicense.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLicense.BackColor = System.Drawing.SystemColors.Control;
            this.lblLicense.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLicense.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblLicense.Location = new System.Drawing.Point(12, 205);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new System.Drawing.Size(367, 11);
            this.lblLicense.TabIndex = 165;
            this.lblLicense.Text = "All text is available under the terms of the GNU Free Documentation License.";
            this.lblLicense.Click += new System.EventHandler(this.lblLicense_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(12, 216);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(367, 11);
            this.label1.TabIndex = 166;
            this.label1.Text = "(詳細は Wikipedia:著作権 を参照)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // WikipediaGraphicsVersion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 236);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblLicense);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "WikipediaGraphicsVersion";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SoulLinkMap のバージョン情報";
            this.Deactivate += new System.EventHandler(this.GraphicsVersion_Deactivate);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphicsVersion_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GraphicsVersion_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public WikipediaGraphicsVersion()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			Assembly entryAssembly = Assembly.GetEntryAssembly();
			string ver = Application.ProductVersion;
			string prdName = Application.ProductName;
			string company = Application.CompanyName;
			string copyright = "-";
			object[] atts = entryAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
			if (atts != null  &&  atts.Length > 0) {
				copyright = ((AssemblyCopyrightAttribute)atts[0]).Copyright;
			}
			string description = "-";
			object[] atts2 = entryAssembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
			if (atts2 != null  &&  atts2.Length > 0) {
				description = ((AssemblyDescriptionAttribute)atts2[0]).Description;
			}
			lblProductName.Text = prdName + " " + ver;
			lblCopyright.Text = copyright;
			
		}

		private void GraphicsVersion_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A mouse press on the form, a click on the picture, or deactivation each closes the
			// box.
			Close();
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void GraphicsVersion_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			using (Pen p = new Pen(Color.Black)) {
				p.Width = 2;
				// The form has no border style, so a 2-pixel black frame is painted around the
				// client area on each paint.
				e.Graphics.DrawRectangle(p, this.ClientRectangle);
			}
		}

		private void GraphicsVersion_Deactivate(object sender, System.EventArgs e)
		{
			Close();
		}

		private void lblLicense_Click(object sender, System.EventArgs e)
		{
			// Opens the license page through the shell, which hands the web address to the user's
			// default browser.
			System.Diagnostics.Process.Start("http://ja.wikipedia.org/wiki/Wikipedia:%E8%91%97%E4%BD%9C%E6%A8%A9");
		}

	}
}
