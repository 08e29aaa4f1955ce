/*
 * A map rectangle tied to a Wikipedia page: it carries a WikipediaPageInfo and a filtered flag
 * that changes how it is painted. While filtered, the ID colour reads as light gray and the fill
 * brush as white, overriding the base class values; clearing the flag brings the base colours
 * back. Changing the flag calls Refresh so the new look is shown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Web;

namespace SoulLinkMap
{
    public class WikipediaBox : SimpleGraphicsRectangle
    {
        #region Field

        protected WikipediaPageInfo _pageInfo;

        protected bool _filtered;

        #endregion

        #region Constructor

        public WikipediaBox(Point location, int width, int height)
            : base(location, width, height)
        {
        }

        /// <summary>
        /// Only this constructor sets the page info; a box built with the size-only constructor
        /// keeps it null until PageInfo is assigned.
        /// </summary>
        public WikipediaBox(
            Point location, string id, Font idFont,
            WikipediaPageInfo pageInfo)
            : base(location, id, idFont)
        {
            _pageInfo = pageInfo;
        }

        #endregion

        #region Initialize

        protected override void InitializeProperty(Point location, int width, int height)
        {
            base.InitializeProperty(location, width, height);
            // Starts the box unfiltered, so it paints with its normal colours.
            _filtered = false;
        }

        #endregion

        #region Accessor

        #region Color

        public override Color IDColor
        {
            get
            {
                if (_filtered)
                {
                    return Color.LightGray;
                }

                return base.IDColor;
            }
            // The stored colour is kept while filtered and is used again once Filtered is cleared.
            set
            {
                base.IDColor = value;
            }
        }

        protected override SolidBrush SolidBrush
        {
            get
            {
                if (_filtered)
                {
                    return new SolidBrush(Color.White);
                }

                return base.SolidBrush;
            }
        }

        #endregion

        public bool Filtered
        {
            get
            {
                return _filtered;
            }

            set
            {
                // Assigning the current value again skips Refresh, avoiding a needless repaint.
                if (!value.Equals(_filtered))
                {
                    _filtered = value;
                    Refresh();
                }
            }
        }

        public bool IntersectsWith(Rectangle rect)
        {
            return this.Bounds.IntersectsWith(rect);
        }

        public WikipediaPageInfo PageInfo
        {
            get
            {
                return this._pageInfo;
            }

            set
            {
                _pageInfo = value;
            }
        }

        #endregion
    }
}
