/*
 * Adds one pair for each PointOnGraphicsType member, with the member name as key, ordered as
 * GetValues returns them, by underlying value.
 */
using System;
using System.Collections.Generic;

namespace SoulLinkMap
{
    public class KeyValuePairOfPointOnGraphicsTypeList : List<KeyValuePair<string, PointOnGraphicsType>>
    {
        public KeyValuePairOfPointOnGraphicsTypeList()
        {
            foreach (PointOnGraphicsType t in Enum.GetValues(typeof(PointOnGraphicsType)))
            {
                Add(new KeyValuePair<string, PointOnGraphicsType>(t.ToString(), t));
            }
        }
    }
}
