/*
 * Offers line cap size choices 0 through 100 inclusive, with key equal to value.
 */
using System.Collections.Generic;

namespace SoulLinkMap
{
    public class KeyValuePairOfLineCapSizeList : List<KeyValuePair<int, int>>
    {
        public KeyValuePairOfLineCapSizeList()
        {
            for (int i = 0; i < 101; i++)
            {
                Add(new KeyValuePair<int, int>(i, i));
            }
        }
    }
}
