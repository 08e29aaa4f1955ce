/*
 * Draws a cubic Bezier connector built on GraphicsLine from four composition points: a start, two
 * control points and an end. When an end is connected to a figure and sits exactly on that
 * figure's center of gravity, both GraphicsPath and DrawFigure move that end to the crossing with
 * the figure's drawn bounds, on the line toward the neighbouring control point. Bounds is measured
 * from that same adjusted path, and DrawFigure stores it after painting. Clone makes a blank
 * four-point instance and fills it through the base Assign.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace SoulLinkMap {
	/// <summary>GraphicsBezier の概要です。</summary>
	[Serializable]
public class GraphicsBezier : GraphicsLine {
    /// <summary>
    /// Points go in Bezier order: p1 start, p2 and p3 control points, p4 end.
    /// </summary>
    public GraphicsBezier(Point p1, Point p2, Point p3, Point p4)
        : base(new Point[] { p1, p2, p3, p4 }) {
    }

    public GraphicsBezier(IIncludeChildGraphics parent, Point p1, Point p2, Point p3, Point p4)
        : base(parent, new Point[] { p1, p2, p3, p4 }) {
    }

    [ReadOnly(true), Description("描画領域です"), Browsable(true), Category("情報")]
    public override System.Drawing.Rectangle Bounds {
        get {
            // A hidden curve reports an empty rectangle, so it takes up no area.
            if (!this.Visible) {
                return new Rectangle(0, 0, 0, 0);
            }
            using (GraphicsPath maxGraphicsPath = this.GraphicsPath) {
                // GetBounds gives floating-point bounds, and Truncate drops each fraction, so an X
                // of 10.7 becomes 10; the temporary path is disposed right after.
                return Rectangle.Truncate(maxGraphicsPath.GetBounds());
            }
            }
    }

		/// <summary>
		/// 線のパスを継承先で定義する必要があります。
		/// </summary>
		public override GraphicsPath GraphicsPath {
			get {

                //描画パスの作成
                GraphicsPath tmpGraphicsPath = new GraphicsPath();

                GraphicsConnect conn = null;

                // Begin with the raw first and last points; each stays as it is unless the
                // connection checks below replace it.
                Point vP1 = _compositionPoints[0].XY;
                Point vP4 = _compositionPoints[_compositionPoints.Count - 1].XY;
                //ターゲット座標に図形要素がある場合のみ、図形要素の境界矩形との交点に変換

                conn = _connectList.Find(0);

                if (conn != null) {

                    Point tmpP1 = conn.Point.XY;
                    // The end is adjusted only when the connector point equals the figure's center
                    // of gravity exactly; any other attachment point is drawn as stored.
                    if (tmpP1.Equals(conn.Graphics.GetCenterOfGravityPoint())) {

                        Point tmp = new Point();
                        // The line runs from the figure's center toward the first control point; a
                        // zero result from CrossLineOutSideRect keeps the raw start point.
                        if (GraphicsUtil.CrossLineOutSideRect(conn.Graphics.BoundsBeDrawnOn, conn.Graphics.GetCenterOfGravityPoint(),_compositionPoints[1].XY,ref tmp) != 0) {
                            vP1 = tmp;
                        }
                        
                    }
                }

                // Same check for the last point, using the second-to-last point as the direction.
                conn = _connectList.Find(_compositionPoints.Count - 1);
                if (conn != null) { 

                    if (conn.Point.XY.Equals(conn.Graphics.GetCenterOfGravityPoint())) {

                        Point tmp = new Point();
                        if (GraphicsUtil.CrossLineOutSideRect(conn.Graphics.BoundsBeDrawnOn, conn.Graphics.GetCenterOfGravityPoint(),_compositionPoints[_compositionPoints.Count - 2].XY ,ref tmp) != 0) {
                            vP4 = tmp;
                        }
                       
                    }
                }

                // Only the first and last entries are overwritten; the control points stay as
                // stored.
                Point[] points = _compositionPoints.Points;

				points[0] = vP1;
				points[points.Length - 1] = vP4;


                // Only four points are used, which matches the single segment DrawFigure draws
                // from the same array.
                tmpGraphicsPath.AddBezier(points[0], points[1], points[2], points[3]);

				return tmpGraphicsPath;
			}
		}

		/// <summary>
		/// 現在の図形での、重心を返します。
		/// </summary>
		/// <returns></returns>
		public override Point GetCenterOfGravityPoint() {
			using (GraphicsPath g = this.GraphicsPath) {
				// Taken from the two control points only, so the end adjustments never move this
				// point.
				return GraphicsUtil.GetCenterOfGravity(new Point[] {_compositionPoints[1].XY, _compositionPoints[2].XY});
			}
		}

		/// <summary>図形を描画します。</summary>
		protected override void DrawFigure(Graphics g) {

            // A zero-width pen skips the curve, but selection guides and the stored bounds are
            // still handled.
            using (Pen p = Pen) {
				
				if ( p.Width > 0 ) {

                    GraphicsConnect ctor = null;

                    //ターゲット座標

                    Point vP1 = _compositionPoints[0].XY;
                    Point vP4 = _compositionPoints[_compositionPoints.Count - 1].XY;

                    ctor = _connectList.Find(0);
                    if (ctor != null) {

                        //コネクタを目標に設定した場合は、移動に合わせて描画位置を再計算
                        Point gP = ctor.Point.XY;
                        if (gP.Equals(ctor.Graphics.GetCenterOfGravityPoint())) {

                            Point tmpP1 = new Point();
                            if (GraphicsUtil.CrossLineOutSideRect(ctor.Graphics.BoundsBeDrawnOn, ctor.Graphics.GetCenterOfGravityPoint(), _compositionPoints[1].XY, ref tmpP1) != 0) {
                                vP1 = tmpP1;
                            }
                        }
                    }



                    ctor = _connectList.Find(_compositionPoints.Count - 1);
                    if (ctor != null) {

                        //コネクタを目標に設定した場合は、移動に合わせて描画位置を再計算
                        Point gP = ctor.Point.XY;
                        if (gP.Equals(ctor.Graphics.GetCenterOfGravityPoint())) {

                            Point tmpP4 = new Point();
                            if (GraphicsUtil.CrossLineOutSideRect(ctor.Graphics.BoundsBeDrawnOn, ctor.Graphics.GetCenterOfGravityPoint(), _compositionPoints[_compositionPoints.Count - 2].XY, ref tmpP4) != 0) {
                                vP4 = tmpP4;
                            }


                        }
                    }

                    Point[] points = _compositionPoints.Points;
				
					points[0] = vP1;
					points[points.Length - 1] = vP4;

					// DrawBeziers needs 3n+1 points, and four points make exactly one segment.
					g.DrawBeziers(p, points);
				}
				// When selected, thin dashed black handles join the raw start to the first control
				// point and the second control point to the raw end, not to the adjusted ends.
				if ( Selected ) {
					using (Pen p2 = new Pen(System.Drawing.Color.Black)) {
						p2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
						p2.Width = 1;
						g.DrawLine(p2, _compositionPoints[0].XY, _compositionPoints[1].XY);
						g.DrawLine(p2, _compositionPoints[2].XY, _compositionPoints[3].XY);
					}
				}

                //表示領域の算出
                _beDrawnOnBoundsFigure = this.Bounds;

            }
		}

		/// <summary>
		/// 値を複製のために、指定のクラスにコピーします
		/// </summary>
		/// <param name="target">複製先のクラス</param>
		public void Assign(GraphicsBezier target) {
			// No state of its own to copy, so this is passed entirely to the base.
			base.Assign(target);
		}

		/// <summary>
		/// このインスタンスのコピーである新しいオブジェクトを作成します。
		/// </summary>
		/// <returns>このインスタンスのコピーである新しいオブジェクト。</returns>
		public override object Clone() {
			// The zero points are placeholders, replaced when Assign copies this instance's state.
			GraphicsBezier newLine = new GraphicsBezier(new Point(0, 0),new Point(0, 0), new Point(0, 0), new Point(0, 0));
			this.Assign(newLine);
			return newLine;
		}

		/// <summary>
		/// コンテキストメニューを表示できないようにする
		/// </summary>
		protected override void ControlContextMenu() {
			base.ControlContextMenu();

			// The base must build the menu first, because this looks up the OnPoint item by key
			// and turns it off.
			_contextMenu.Items["OnPoint"].Enabled = false;
		}

		/// <summary>パラメータのない初期化</summary>
		public GraphicsBezier() {
		}
		/// <summary>永続化したストリームから、オブジェクトを生成します。</summary>
		protected GraphicsBezier(SerializationInfo info, StreamingContext context) : base(info, context) {
		}

    }
}
