/*
 * A line shape drawn as a cardinal spline through its composition points using Tension. When an
 * end point is connected to another shape and sits on that shape's centre of gravity, GraphicsPath
 * and DrawFigure both move that end to where the line toward the neighbouring point crosses the
 * shape's drawn bounds. The curve therefore stops at the shape's edge instead of its centre.
 * Bounds comes from the corrected path, DrawFigure records it after drawing, and Assign and
 * serialization carry Tension.
 */
#region Using
using System;
using System.Security;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.Serialization;     // GetObjectData においてSerializationInfoクラスおよびStreamingContextクラスの参照に必要
using System.Runtime.Serialization.Formatters.Soap;
#endregion

namespace SoulLinkMap
{
    [Serializable()]
    public class GraphicsCurve : GraphicsLine
    {

        #region フィールド
        /// <summary>
        /// Passed to AddCurve and DrawCurve: 0 gives straight segments, and larger values bend the
        /// curve more.
        /// </summary>
        protected float _tension = 0.5F;
        #endregion

        #region プロパティ
        [Browsable(true)]
        [DefaultValue(1.0f)]
        [ReadOnly(false)]
		[Description("曲線のテンションを指定します")]
		[Category("情報")]
        public float Tension {
            get {
                return _tension; 
            }

            set {
                // Repaints only on an actual change.
                if (_tension != value) 
                {
                    _tension = value;
                    Refresh();
                }
            }
        }

		[Category("情報")]
		[ReadOnly(true)]
		[Browsable(true)]
		[Description("描画領域です")]
		public override Rectangle Bounds
        {
            get {
                // A hidden curve reports the empty rectangle at the origin.
                if (! Visible) {
                    return new Rectangle(0,0,0,0);
                }
                // The path is disposed after measuring. Truncate drops each fraction, so (10.7,
                // 5.2, 30.9, 4.5) becomes (10, 5, 30, 4).
                using (GraphicsPath graphicsPath = this.GraphicsPath)
                {
                    return Rectangle.Truncate(graphicsPath.GetBounds());
                }
            }
        }

        /// <summary>
        /// Builds a new path on every call, and callers are responsible for disposing it, as Bounds
        /// does.
        /// </summary>
        public override GraphicsPath GraphicsPath
        {
            get
            {
                //================================
                // アウトラインの作成
                //================================
                GraphicsPath graphicsPath = new GraphicsPath();

                Point ptStart = _compositionPoints[0].XY;
                Point ptEnd = _compositionPoints[_compositionPoints.Count - 1].XY;
                {
                    GraphicsConnect connStart = null;

                    connStart = _connectList.Find(0);
                    if (connStart != null) {
                        // The end is corrected only when the connected point coincides with the
                        // other shape's centre of gravity; other connected ends stay exactly where
                        // they are.
                        if (connStart.Point.XY.Equals(connStart.Graphics.GetCenterOfGravityPoint())) {
                            Point ptCross = new Point();

                            // The direction comes from the second point, so the curve needs at
                            // least two points.
                            Point ptSource = _compositionPoints[1].XY;  // 自分の次の点
                            Point ptDest = connStart.Graphics.GetCenterOfGravityPoint();

                            int code = GraphicsUtil.CrossLineOutSideRect(connStart.Graphics.BoundsBeDrawnOn, ptDest, ptSource, ref ptCross);
                            // A zero code leaves the start point unchanged; any other code moves
                            // it to the crossing point.
                            if (code != 0) {
                                ptStart = ptCross;
                            }
                        }
                    }
                }
                {
                    GraphicsConnect connEnd = null;

                    connEnd = _connectList.Find(_compositionPoints.Count-1);
                    if (connEnd != null)
                    {
                        if (connEnd.Point.XY.Equals(connEnd.Graphics.GetCenterOfGravityPoint())) {
                            Point ptCross = new Point();

                            // The end correction mirrors the start correction, using the
                            // second-to-last point as the direction.
                            Point ptSource = _compositionPoints[_compositionPoints.Count - 2].XY;  // 自分の前の点
                            Point ptDest = connEnd.Graphics.GetCenterOfGravityPoint();

                            int code = GraphicsUtil.CrossLineOutSideRect(connEnd.Graphics.BoundsBeDrawnOn, ptDest, ptSource, ref ptCross);

                            if (code != 0)
                            {
                                ptEnd = ptCross;
                            }

                        }
                    }
                }

                Point[] points = _compositionPoints.Points;

                points[0] = ptStart;
                points[points.Length - 1] = ptEnd;
                // The path passes through the corrected end points and the untouched interior
                // points.
                graphicsPath.AddCurve(points, Tension);
                return graphicsPath;
            }
        }
        #endregion

        #region コンストラクタ
        public GraphicsCurve(Point[] points) : base(points)
        {
        }

        public GraphicsCurve(IIncludeChildGraphics parent, Point[] points) : base(parent, points)
        {
        }

        public GraphicsCurve()
        {
        }
        #endregion

        #region 図形の描画
        /// <summary>
        /// Repeats the end-point correction from GraphicsPath so that the drawn curve and the
        /// hit/bounds path agree.
        /// </summary>
        protected override void DrawFigure(Graphics g)
        {
            using (Pen pen = this.Pen)
            {
                // A zero-width pen skips the curve, but the selection outline and the bounds
                // update still run.
                if (pen.Width > 0) {
                    // 始点・終点の補正
                    GraphicsConnect conn = null;

                    Point ptStart = _compositionPoints[0].XY;
                    Point ptEnd = _compositionPoints[_compositionPoints.Count-1].XY;

                    conn = _connectList.Find(0);
                    if (conn != null) {
                        if (conn.Point.XY.Equals(conn.Graphics.GetCenterOfGravityPoint())) {
                            Point ptCross = new Point();

                            Point ptSource = _compositionPoints[1].XY;  // 自分の次の点
                            Point ptDest = conn.Graphics.GetCenterOfGravityPoint();

                            int code = GraphicsUtil.CrossLineOutSideRect(conn.Graphics.BoundsBeDrawnOn, ptDest, ptSource, ref ptCross);
                            if (code != 0)
                            {
                                ptStart = ptCross;
                            }
                        }
                    }
                    conn = _connectList.Find(_compositionPoints.Count - 1);
                    if (conn != null) {
                        if (conn.Point.XY.Equals(conn.Graphics.GetCenterOfGravityPoint())) {
                            Point ptCross = new Point();

                            Point ptSource = _compositionPoints[_compositionPoints.Count - 2].XY;  // 自分の前の点
                            Point ptDest = conn.Graphics.GetCenterOfGravityPoint();

                            int code = GraphicsUtil.CrossLineOutSideRect(conn.Graphics.BoundsBeDrawnOn, ptDest, ptSource, ref ptCross);

                            if (code != 0)
                            {
                                ptEnd = ptCross;
                            }
                        }
                    }
                    Point[] points = _compositionPoints.Points;
                    points[0] = ptStart;
                    points[points.Length -1] = ptEnd;
                    g.DrawCurve(pen, points, this.Tension);
                }
                // The selection outline is a dashed polyline through the uncorrected composition
                // points, so its ends can sit at connected shapes' centres.
                if (this.Selected) {
                    // 選択されている場合は図形に黒の点線で各ポイントを結んだ図形を重ねる
                    // 図形を掴んで移動できるようにしたのでセンターの○は廃止
                    // 曲線の場合は、補正後の座標列か、補正前の実際のポイントを通る線なのか迷うところではある
                    using (Pen penSelected = new Pen(Color.Black)) {
                        penSelected.DashStyle = DashStyle.Dash;
                        penSelected.Width = 1;
                        g.DrawLines(penSelected, _compositionPoints.Points);
                    }
                }
                // Records the bounds computed from the corrected path.
                _beDrawnOnBoundsFigure = this.Bounds;
            }
        }
        #endregion
        #region 動作メソッド
        public void Assign(GraphicsCurve target)
        {
            base.Assign(target);
            // Only tension is added here; everything else comes from the base Assign.
            target._tension = _tension;
        }

        #endregion
        #region データの複製
        public override object Clone()
        {
            // Placeholder points; Assign then copies the real state onto the new curve.
            GraphicsCurve graphics = new GraphicsCurve(new Point[] { new Point(0,0),new Point(0,0)});
            Assign(graphics);
            return graphics;
        }
        #endregion

        #region シリアライズ・デシリアライズ
        /// <summary>
        /// Saved data without a tension keeps the 0.5 field default.
        /// </summary>
        protected GraphicsCurve(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            try
            {
                _tension = (float)info.GetValue("_tension", typeof(float));
            }
            catch (SerializationException)
            {
            }
        }
        /// <summary>
        /// The key "_tension" must match the one the deserialization constructor reads.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_tension", _tension);
        }
        #endregion
    }
}
