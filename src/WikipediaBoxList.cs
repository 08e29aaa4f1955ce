/*
 * Turns the links of a Wikipedia page into locked, colour-coded boxes, places them on a grid
 * without overlaps, and hides boxes by regular-expression filters. LoadFromWikiPageInfo clears
 * both the filter history and the current boxes, adds one box per link, and then calls AlignBoxes.
 * FilterBoxes only ever sets the Filtered flag of boxes, and ClearFilter resets it. The
 * _currentFilter list records one description for each FilterBoxes call until it is cleared.
 */
using System;
using System.Collections.Generic;

using System.Web;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SoulLinkMap {
    public class WikipediaBoxList : SimpleGraphicsBaseList {
        protected WikipediaSettings _settings;

        protected List<String> _currentFilter;

        public WikipediaBoxList(WikipediaSettings settings) {
            // This runs before _settings is assigned, so an override must not read _settings.
            InitializeProperty();

            _settings = settings;
        }

        protected virtual void InitializeProperty() {
            _currentFilter = new List<String>();
        }

        #region プロパティ
        
        public List<String> CurrentFilter {
            get {
                return _currentFilter;
            }
        }

        #endregion

        /// <summary>
        /// Wikipediaのページのリンクの情報をもとにリストにボックスを追加する。
        /// </summary>
        public void LoadFromWikiPageInfo(WikipediaPage wikipediaPage) {
            _currentFilter.Clear();

            Clear(); // 現在のボックス集合をクリア

            // 新しい集合を作成
            foreach (WikipediaPageInfo item in wikipediaPage.RefUrlList) {
                // Each box gets its own clone of the settings font rather than the settings Font
                // object itself.
                WikipediaBox box = new WikipediaBox(new Point(), item.Title, (Font)_settings.Font.Clone(), item);

                box.Priority = NextAvailablePriority;
                box.Locked = true;
                box.InsideFrameColor = _settings.GetPageTypeColor(item.PageType);
                box.OutsideFrameColor = Color.LightGray;

                this.Add(box);
            }

            // Positions are computed only after every box is in the list, so the overlap test can
            // see all of them.
            AlignBoxes();
        }

        /// <summary>
        /// ボックスを配置する。 
        /// </summary>
        public void AlignBoxes() {
            // A single grid source is shared by all boxes, so each box continues from the
            // coordinates left over by the previous box.
            WikipediaBoxUtil boxGrid = new WikipediaBoxUtil();
            int xMin = 0, yMin = 0;

            foreach (WikipediaBox box in this) {
                while (true){
                    WikipediaBoxUtil.Coordinate c = boxGrid.Next();

                    box.Location = new Point(c.X, c.Y);

                    bool flag = false;

                    // 衝突確認
                    foreach (WikipediaBox outBox in this) {
                        // 自分自身を除外
                        if (outBox != box) {
                            if (outBox.IntersectsWith(box.Bounds)) {
                                flag = true;
                                break;
                            }
                        }
                    }

                    if (!flag) {
                        // Both minimums start at 0, so only negative coordinates change them.
                        if (box.Location.X < xMin) {
                            xMin = box.Location.X;
                        }
                        if (box.Location.Y < yMin) {
                            yMin = box.Location.Y;
                        }

                        break;
                    }
                }
            }

            // 調整
            foreach (WikipediaBox box in this) {
                // For example, if the lowest placed coordinates are X = -30 and Y = -20,
                // MoveTo(30, 20) is passed to every box.
                box.MoveTo(-xMin, -yMin);
            }
        }

        /// <summary>
        /// The match text is used as a regular-expression pattern against box.ID. With unmatch
        /// true, boxes whose ID matches are filtered. Otherwise, boxes whose ID does not match are
        /// filtered. Successive calls add to the flags already set. An empty match filters nothing
        /// but is still recorded.
        /// </summary>
        public void FilterBoxes(String match, Boolean unmatch) {

            String filter = match;

            foreach (WikipediaBox box in this) {
                if (!match.Equals("")) {
                    if (unmatch) {
                        if (System.Text.RegularExpressions.Regex.Match(box.ID, filter).Success) {
                            box.Filtered = true;
                        }
                    } else {
                        if (!System.Text.RegularExpressions.Regex.Match(box.ID, filter).Success) {
                            box.Filtered = true;
                        }
                    }
                }

            }
            if (unmatch) {
                _currentFilter.Add(match + " (不一致)");
            } else {
                _currentFilter.Add(match + " (一致)");
            }
        }

        /// <summary>
        /// フィルタを解除する。 
        /// </summary>
        public void ClearFilter() {
            foreach (WikipediaBox box in this) {
                if (box.Filtered) {
                    box.Filtered = false;
                }
            }
            _currentFilter.Clear();
        }

        /// <summary>
        /// The result is built with the same settings and holds the unfiltered boxes in list order.
        /// </summary>
        public WikipediaBoxList NotFilteredItems() {
            WikipediaBoxList list = new WikipediaBoxList(_settings);

            foreach (WikipediaBox box in this) {
                if (!box.Filtered) {
                    list.Add(box);
                }
            }

            return list;
        }
    }
}
