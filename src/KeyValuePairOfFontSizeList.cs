/*
 * Offers font size choices 6 through 72 inclusive, with each key equal to its value.
 */
using System.Collections.Generic;

namespace SoulLinkMap
{
    public class KeyValuePairOfFontSizeList : List<KeyValuePair<int, int>>
    {
        public KeyValuePairOfFontSizeList()
        {
            for (int i = 6; i < 73; i++)
            {
                Add(new KeyValuePair<int, int>(i, i));
            }
        }
    }
}
