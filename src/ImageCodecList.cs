/*
 * Builds, once at construction, a list of image file extensions and an open-file dialog filter
 * from the image decoders GDI+ reports, then reuses that filter each time the dialog is shown and
 * returns the chosen path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SoulLinkMap
{
    public class ImageCodecList
    {
        protected List<string> _extensionList;
        protected string _filterString;

        public ImageCodecList()
        {
            _extensionList = new List<string>();
            StringBuilder filterString = new StringBuilder();

            ImageCodecInfo[] imageDecoders = ImageCodecInfo.GetImageDecoders();
            foreach (ImageCodecInfo e in imageDecoders)
            {
                // FilenameExtension is a semicolon-separated pattern list such as "*.BMP;*.DIB",
                // so each decoder can add several entries.
                string[] exts = e.FilenameExtension.Split(new Char[] { ';' });
                for (int i = 0; i < exts.Length; i++)
                {
                    // Substring(1) drops the leading "*", so the list holds ".BMP" rather than
                    // "*.BMP".
                    _extensionList.Add(exts[i].Substring(1));
                    // Every pattern is lowercased and followed by ";", so the joined text ends
                    // with a trailing semicolon.
                    filterString.Append(exts[i].ToLower() + ";");
                }
            }

            // The filter takes the form "label|patterns"; the label shows the same joined pattern
            // text in parentheses, and only one filter entry exists.
            _filterString = 
                "画像 (" + filterString.ToString()
                    + ")|";
            _filterString +=
                filterString.ToString();
        }

        public List<string> ExtensionList
        {
            get
            {
                return _extensionList;
            }
        }

        public string OpenFileDialog()
        {
            OpenFileDialog f = new OpenFileDialog();
            f.FileName = "";
            f.Filter = _filterString;
            f.FilterIndex = 0;
            f.RestoreDirectory = true;
            // Any result other than OK, such as cancel, returns null, so callers must check for
            // null before using the path.
            if (f.ShowDialog() == DialogResult.OK)
            {
                return f.FileName;
	        }
            else
            {
                return null;
	        }
        }
    }
}
