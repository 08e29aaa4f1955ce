/*
 * Holds the drawing look for the Wikipedia boxes and raises OnLooksChanged whenever any property
 * is set. Font, Pen and BackColor are kept in this object. The three page-type colours are read
 * from and written to BusinessCommonResource.Setting, so they live in that shared store rather
 * than here. GetPageTypeColor maps a page type to one of those colours.
 */
using System;

using System.Windows.Forms;
using System.Web;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SoulLinkMap {
    public class WikipediaSettings : IDisposable {
        public event EventHandler OnLooksChanged;
        private Font _font;
        private Pen _pen;
        private Color _backColor;

        public WikipediaSettings() {
            // These are the defaults until a setter replaces them.
            _font = new System.Drawing.Font("ＭＳ ゴシック", 10);
            _pen = new Pen(Brushes.LightGray);
            _backColor = Color.White;
        }

        // 一般的なプロパティ
        public Font Font {
            set {
                _font = value;
                LooksChange();
            }
            get {
                return _font;
            }
        }
        public Color BackColor {
            set {
                _backColor = value;
                LooksChange();
            }
            get {
                return _backColor;
            }
        }
        public Pen Pen {
            set {
                _pen = value;
                LooksChange();
            }
            get {
                return _pen;
            }
        }

        // 色
        public Color ItemColor {
            // The value goes straight into the shared setting store, so other readers of that
            // store see it at once.
            set {
                BusinessCommonResource.Setting.WikipediaItemColor = value;
                LooksChange();
            }
            get {
                return BusinessCommonResource.Setting.WikipediaItemColor;
            }
        }
        public Color CategoryColor {
            set {
                BusinessCommonResource.Setting.WikipediaCategoryColor = value;
                LooksChange();
            }
            get {
                return BusinessCommonResource.Setting.WikipediaCategoryColor;
            }
        }
        public Color OuterLinkColor {
            set {
                BusinessCommonResource.Setting.WikipediaOuterLinkColor = value;
                LooksChange();
            }
            get {
                return BusinessCommonResource.Setting.WikipediaOuterLinkColor;
            }
        }

        public Color GetPageTypeColor(WikipediaPage.WikiPageType pageType) {
            // Black is returned for any page type other than Item, Category and OuterLink.
            Color color = Color.Black;

            switch (pageType) {
            case WikipediaPage.WikiPageType.Item:
                color = ItemColor;
                break;
            case WikipediaPage.WikiPageType.Category:
                color = CategoryColor;
                break;
            case WikipediaPage.WikiPageType.OuterLink:
                color = OuterLinkColor;
                break;
            }

            return color;
        }
        public Brush GetPageTypeBrush(WikipediaPage.WikiPageType pageType) {
            // Each call creates a new brush, which the caller must dispose.
            return new SolidBrush(GetPageTypeColor(pageType));
        }

        private void LooksChange() {
            // The null check skips raising the event when no handler is attached.
            if (OnLooksChanged != null) {
                OnLooksChanged(this, EventArgs.Empty);
            }
        }

        #region IDisposable メンバ

        /// <summary>
        /// Only the font and pen currently held are disposed.
        /// </summary>
        public void Dispose() {
            if (_font != null) {
                _font.Dispose();
            }
            if (_pen != null) {
                _pen.Dispose();
            }
        }

        #endregion
    }
}
