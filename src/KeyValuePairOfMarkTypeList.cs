/*
 * Offers three mark shapes, star, circle and rectangle, each labeled with a single symbol
 * character instead of a word.
 */
using System.Collections.Generic;

namespace SoulLinkMap
{
    public class KeyValuePairOfMarkTypeList : List<KeyValuePair<string, MarkType>>
    {
        public KeyValuePairOfMarkTypeList()
        {
            Add(new KeyValuePair<string, MarkType>("☆", MarkType.STAR));
            Add(new KeyValuePair<string, MarkType>("○", MarkType.CIRCLE));
            Add(new KeyValuePair<string, MarkType>("□", MarkType.RECTANGLE));
        }
    }
}
