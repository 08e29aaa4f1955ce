/*
 * Offers four gradient directions with Japanese labels for vertical, horizontal, top-left to
 * bottom-right and top-right to bottom-left, mapped to the matching LinearGradientMode values in
 * that order.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace SoulLinkMap
{
    public class KeyValuePairOfLinearGradientModeList : List<KeyValuePair<string, LinearGradientMode>>
    {
        public KeyValuePairOfLinearGradientModeList()
        {
            Add(new KeyValuePair<string, LinearGradientMode>("縦", LinearGradientMode.Vertical));
            Add(new KeyValuePair<string, LinearGradientMode>("横", LinearGradientMode.Horizontal));
            Add(new KeyValuePair<string, LinearGradientMode>("左上→右下", LinearGradientMode.ForwardDiagonal));
            Add(new KeyValuePair<string, LinearGradientMode>("右上→左下", LinearGradientMode.BackwardDiagonal));
        }
    }
}
