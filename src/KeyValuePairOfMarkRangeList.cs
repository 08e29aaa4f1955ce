/*
 * Offers mark range choices 1 through 100 inclusive; zero is excluded, and each key equals its
 * value.
 */
using System.Collections.Generic;

namespace SoulLinkMap
{
    public class KeyValuePairOfMarkRangeList : List<KeyValuePair<int, int>>
    {
        public KeyValuePairOfMarkRangeList()
        {
            for (int i = 1; i < 101; i++)
            {
                Add(new KeyValuePair<int, int>(i, i));
            }
        }
    }
}
