/*
 * Represents a line in the general form a·x + b·y + c = 0, built from two points or from
 * coefficients, and computes a point's distance from it and its intersection with another line.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SoulLinkMap
{
    public class StraightLine
    {
        protected double _a;
        protected double _b;
        protected double _c;

        public double A
        {
            get
            {
                return _a;
            }
        }
        public double B
        {
            get
            {
                return _b;
            }
        }
        public double C
        {
            get
            {
                return _c;
            }
        }

        /// <summary>
        /// 2点の座標より直線を生成します
        /// </summary>
        public StraightLine(Point p1, Point p2)
        {
            // Equal X values give the vertical line x − p1.X = 0; identical points also land here,
            // since their X values match.
            if ((p1.X == p2.X))
            {
                _a = 1;
                _b = 0;
                _c = -p1.X;
                return;
            }
            // Otherwise the slope m is stored as −m·x + y + (m·x1 − y1) = 0; for example (0,0) and
            // (2,4) give m = 2, a = −2, b = 1, c = 0, which is y = 2x.
            double A = (double)((double)p2.Y - (double)p1.Y) / ((double)p2.X - (double)p1.X);
            double B = -A;
            double C = 1;
            double D = (double)A * p1.X - p1.Y;
            _a = B;
            _b = C;
            _c = D;
            return;
        }
        /// <summary>
        /// 直線パラメータを指定し、直線を生成します
        /// </summary>
        public StraightLine(double a, double b, double c)
        {
            // When both a and b are zero, the equation has no x or y term, which is why this case
            // throws; Distance would also divide by zero for it.
            if ((a == 0) && (b == 0))
            {
                throw new System.ArgumentException("直線ではありません");
            }
            _a = a;
            _b = b;
            _c = c;
            return;
        }
        /// <summary>
        /// 点との距離を求めます
        /// </summary>
        public double Distance(Point p)
        {
            // Computes |a·x + b·y + c| / √(a² + b²) by squaring and taking the root; for example,
            // point (1,0) against x = 0 gives 1.
            double A = Math.Pow((_a * p.X) + (_b * p.Y) + _c, 2);
            double B = Math.Pow(_a, 2) + Math.Pow(_b, 2);
            return Math.Sqrt((A / B));
        }

        /// <summary>
        /// 交点座標を求めます
        /// </summary>
        public bool CrossPointF(StraightLine line, ref PointF pt)
        {
            // D is the determinant a1·b2 − b1·a2; it is zero for parallel or coincident lines, and
            // then pt is left unchanged.
            double D = ((-B) * line.A) + (line.B * A);
            if ((D == 0))
            {
                return false;
            }
            else
            {
                // Cramer's rule: for y = 2x (−2, 1, 0) and x = 1 (1, 0, −1), D = −1, so x = 1 and
                // y = 2.
                double x = -((-B * line.C) + (C * line.B)) / D;
                double y = -((line.C * A) - (C * line.A)) / D;
                pt = new PointF((float)x, (float)y);
                return true;
            }
        }
        /// <summary>
        /// 交点座標を求めます
        /// </summary>
        public bool CrossPoint(StraightLine line, ref Point pt)
        {
            PointF Result = new PointF();
            bool Ret = this.CrossPointF(line, ref Result);
            if (Ret)
            {
                // Casting truncates toward zero, so (1.7, −1.7) becomes (1, −1) rather than being
                // rounded.
                pt = new Point((int)Result.X, (int)Result.Y);
            }
            return Ret;
        }
    }
}
