/*
 * Offers corner radius choices 0 through 30, with each key equal to its value.
 */
using System.Collections.Generic;

namespace SoulLinkMap
{
    public class KeyValuePairOfCornerRadiusList : List<KeyValuePair<int, int>>
    {
        public KeyValuePairOfCornerRadiusList()
        {
            for (int i = 0; i < 31; i++)
            {
                Add(new KeyValuePair<int, int>(i, i));
            }
        }
    }
}
