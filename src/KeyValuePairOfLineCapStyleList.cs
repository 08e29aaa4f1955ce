/*
 * Offers exactly two line cap style choices, in fixed order, with each label spelling the member's
 * name.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace SoulLinkMap
{
    public class KeyValuePairOfLineCapStyleList : List<KeyValuePair<string, LineCapStyle>>
    {
        public KeyValuePairOfLineCapStyleList()
        {
            Add(new KeyValuePair<string, LineCapStyle>("FLAT", LineCapStyle.FLAT));
            Add(new KeyValuePair<string, LineCapStyle>("ARROW_ANCHOR", LineCapStyle.ARROW_ANCHOR));
        }
    }
}
