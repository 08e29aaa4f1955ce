/*
 * Provides unit choices for sizes, optionally without pixel and dot, and a static conversion that
 * turns any supported unit into inches first, then into the target unit, using a dots-per-inch
 * value for pixel and dot.
 */
using System;
using System.Collections.Generic;

namespace SoulLinkMap
{
    public class KeyValuePairOfSizeUnitTypeList : List<KeyValuePair<string, SizeUnitType>>
    {
        public KeyValuePairOfSizeUnitTypeList()
        {
            Add(new KeyValuePair<string, SizeUnitType>("pixel", SizeUnitType.PIXEL));
            Add(new KeyValuePair<string, SizeUnitType>("dot", SizeUnitType.DOT));
            Add(new KeyValuePair<string, SizeUnitType>("inch", SizeUnitType.INCH));
            Add(new KeyValuePair<string, SizeUnitType>("cm", SizeUnitType.CM));
            Add(new KeyValuePair<string, SizeUnitType>("mm", SizeUnitType.MM));
        }

        /// <summary>
        /// The flags can omit pixel or dot; inch, cm and mm are always added, after them and in
        /// that order.
        /// </summary>
        public KeyValuePairOfSizeUnitTypeList(bool addPixel, bool addDot)
        {
            if (addPixel)
            {
                Add(new KeyValuePair<string, SizeUnitType>("pixel", SizeUnitType.PIXEL));
            }
            if (addDot)
            {
                Add(new KeyValuePair<string, SizeUnitType>("dot", SizeUnitType.DOT));
            }
            Add(new KeyValuePair<string, SizeUnitType>("inch", SizeUnitType.INCH));
            Add(new KeyValuePair<string, SizeUnitType>("cm", SizeUnitType.CM));
            Add(new KeyValuePair<string, SizeUnitType>("mm", SizeUnitType.MM));
        }

        /// <summary>
        /// Pixel and dot are treated alike: both convert through dpi as units per inch.
        /// </summary>
        public static double Convert(double value, SizeUnitType from, SizeUnitType to, int dpi)
        {
            double result = 0;
            // Matching units return the value unchanged, so dpi is not used and may even be zero
            // here.
            if (from == to)
            {
                return value;
            }
            else
            {
                double v = 0;
                switch (from)
                {
                    case SizeUnitType.PIXEL:
                        // A dpi of zero makes this floating-point division yield infinity or NaN
                        // rather than throw.
                        v = value / dpi;
                        break;
                    case SizeUnitType.DOT:
                        v = value / dpi;
                        break;
                    case SizeUnitType.INCH:
                        v = value;
                        break;
                    case SizeUnitType.CM:
                        v = value / 2.54;
                        break;
                    case SizeUnitType.MM:
                        // Millimetres become centimetres, then inches: 25.4 mm gives 2.54 cm, then
                        // 1 inch.
                        v = value / 10 / 2.54;
                        break;
                    // An unrecognised source unit leaves v at 0, so the result is 0 whatever the
                    // value.
                    default:
                        break;
                }
                switch (to)
                {
                    case SizeUnitType.PIXEL:
                        // For example, 2 cm at dpi 96 gives v of about 0.787 inches, then about
                        // 75.6 pixels.
                        result = v * dpi;
                        break;
                    case SizeUnitType.DOT:
                        result = v * dpi;
                        break;
                    case SizeUnitType.INCH:
                        result = v;
                        break;
                    case SizeUnitType.CM:
                        result = v * 2.54;
                        break;
                    case SizeUnitType.MM:
                        result = v * 2.54 * 10;
                        break;
                    // An unrecognised target unit leaves result at its initial 0.
                    default:
                        break;
                }
            }
            return result;
        }
    }
}
