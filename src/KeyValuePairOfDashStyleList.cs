/*
 * Adds one pair for each DashStyle member, in the order GetValues returns them, with the member
 * name as key.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace SoulLinkMap
{
    public class KeyValuePairOfDashStyleList :List<KeyValuePair<string, DashStyle>>
    {
        public KeyValuePairOfDashStyleList()
        {
            foreach (DashStyle s in Enum.GetValues(typeof(DashStyle)))
            {
                Add(new KeyValuePair<string, DashStyle>(s.ToString(), s));
            }
        }
    }
}
