/*
 * Adds one pair for each StringTrimming member, with the member name as key, in the order
 * GetValues returns them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SoulLinkMap
{
    public class KeyValuePairOfStringTrimmingList : List<KeyValuePair<string, StringTrimming>>
    {
        public KeyValuePairOfStringTrimmingList()
        {
            foreach (StringTrimming rg in Enum.GetValues(typeof(StringTrimming)))
            {
                Add(new KeyValuePair<string, StringTrimming>(rg.ToString(), rg));
            }
        }
    }
}
