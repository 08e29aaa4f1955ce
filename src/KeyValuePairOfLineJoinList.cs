/*
 * Adds one pair for each LineJoin member, in the order GetValues returns them, with the member
 * name as key.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace SoulLinkMap
{
    public class KeyValuePairOfLineJoinList :List<KeyValuePair<string, LineJoin>>
    {
        public KeyValuePairOfLineJoinList()
        {
            foreach (LineJoin l in Enum.GetValues(typeof(LineJoin)))
            {
                Add(new KeyValuePair<string, LineJoin>(l.ToString(), l));
            }
        }
    }
}
