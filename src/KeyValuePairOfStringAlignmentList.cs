/*
 * Adds one pair for each StringAlignment member, with the member name as key, in the order
 * GetValues returns them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SoulLinkMap
{
    public class KeyValuePairOfStringAlignmentList : List<KeyValuePair<string, StringAlignment>>
    {
        public KeyValuePairOfStringAlignmentList()
        {
            foreach (StringAlignment rg in Enum.GetValues(typeof(StringAlignment)))
            {
                Add(new KeyValuePair<string, StringAlignment>(rg.ToString(), rg));
            }
        }
    }
}
