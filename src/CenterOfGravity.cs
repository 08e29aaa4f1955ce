/*
 * Marks a point that draws as a figure of side 8 with a blue outline and labels itself with its
 * own coordinates. It uses the PointOnGraphics drawing path and replaces only the label step.
 * BeDrawnOn runs the base drawing and then draws the label itself, so the label shows whenever
 * DisplayInfomation is set and the point is visible, not only while it is selected.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;

namespace SoulLinkMap {
	/// <summary>
	/// CenterOfGravity の概要の説明です。
	/// </summary>
	[Serializable()]
	public class CenterOfGravity : PointOnGraphics {
		// constructor／destructor：コンストラクタ／デストラクタ
		public CenterOfGravity(Point xy, PointOnGraphicsType pointOnGraphicsType, bool fillArea)
			: base(xy, pointOnGraphicsType, fillArea, 8) {
			this.DisplayInfomation = true;
			OutsideFrameColor = Color.Blue;
		}

		~CenterOfGravity() {
			Dispose(false);
		}

		private bool disposed = false;
		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
			if (!disposed) {
			}
			disposed = true;
		}
		/*
		 * protected メンバ
		 * */
		// display information
		protected override void DrawDisplayInformation(Graphics g) {
			if(this.DisplayInfomation && this.Visible) {
				using (Font f = new Font("ＭＳ ゴシック", 9)) {
					// SolidBrush returns a new brush in the inside colour (the selected colour
					// while selected), so this method owns it and disposes it.
					using (SolidBrush sb2 = this.SolidBrush) {

						// Example: a point at (100, 50) with text 12 pixels high puts the label's
						// top-left at (103, 44), just right of the point and centred on it
						// vertically.
						string text = "(" + this.X + "," + this.Y + ")";
						Size size = g.MeasureString(text, f).ToSize();

						int textLeft = this.X + 3;
						int textTop  = this.Y - size.Height / 2;
						g.DrawString(text, f, sb2, textLeft, textTop);                   // Text
					}
				}
			}
		}
		/*
		 * public メンバ
		 */
		public override void BeDrawnOn(Graphics g) {
			base.BeDrawnOn(g);
			// This call draws the label even when the point is unselected. For a selected point,
			// the base call above has already drawn it through this override. The label rectangle
			// is never recorded, so BoundsBeDrawnOn covers only the figure.
			DrawDisplayInformation(g);
		}

		public void Assign(CenterOfGravity target) {
			base.Assign(target);
		}

		public override object Clone() {
			// The constructor sets range 8 and a blue outline, then Assign copies this point's
			// range and colours over them.
			CenterOfGravity p = new CenterOfGravity(this.XY, this._pointOnGraphicsType, this._fillArea);
			this.Assign(p);
			return p;
		}
		/*
		 * constructer
		 * */
		public CenterOfGravity() {
		}
		/*
		 * シリアル化をサポートするメンバ
		 * */
		protected CenterOfGravity(SerializationInfo info, StreamingContext context)
			: base(info, context) {
		}
	}

}
