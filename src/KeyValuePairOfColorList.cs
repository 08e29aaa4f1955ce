/*
 * Lists every named KnownColor as a name-and-color pair, skipping system colors, for use as
 * selectable color choices.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SoulLinkMap
{
    public class KeyValuePairOfColorList : List<KeyValuePair<string, Color>>
    {
        public KeyValuePairOfColorList()
        {
            foreach (string colorName in Enum.GetNames(typeof(KnownColor)))
            {
                Color color = Color.FromName(colorName);
                // System colors depend on the current desktop theme, so they are left out of the
                // list.
                if (color.IsSystemColor == false)
                {
                    Add(new KeyValuePair<string, Color>(colorName, color));
                }
            }
        }
    }
}
