/*
 * Offers draw depth choices 0 through 10, thirty-one fewer than corner radius, with key equal to
 * value.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace SoulLinkMap
{
    public class KeyValuePairOfDrawDepthList : List<KeyValuePair<int, int>>
    {
        public KeyValuePairOfDrawDepthList()
        {
            for (int i = 0; i < 11; i++)
            {
                Add(new KeyValuePair<int, int>(i, i));
            }
        }
    }
}
