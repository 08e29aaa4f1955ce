/*
 * Holds an immutable pair of double values, X and Y, set only through the constructor.
 */
namespace SoulLinkMap
{
    public class TwoDimensionCoefficient
    {
        private double _x;
        private double _y;

        public TwoDimensionCoefficient(double x, double y)
        {
            _x = x;
            _y = y;
        }

        public double X { get { return _x; } }
        public double Y { get { return _y; } }
    }
}
