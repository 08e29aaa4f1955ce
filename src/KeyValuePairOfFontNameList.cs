/*
 * Lists the names of installed font families that support the regular style, with the family name
 * as both key and value.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;

namespace SoulLinkMap
{
    public class KeyValuePairOfFontNameList : List<KeyValuePair<string, string>>
    {
        public KeyValuePairOfFontNameList()
        {
            InstalledFontCollection installedFonts = new InstalledFontCollection();
            foreach (FontFamily f in installedFonts.Families)
            {
                // Families lacking a regular style are skipped, so every listed name can be drawn
                // without a bold or italic style.
                if (f.IsStyleAvailable(FontStyle.Regular))
                {
                    Add(new KeyValuePair<string, string>(f.Name, f.Name));
                }
            }
        }
    }
}
