/*
 * Turns the HTML of a fetched Wikipedia page into a title, a page type and a list of linked pages,
 * using plain string searches rather than an HTML parser. The constructor reads the page name and
 * title from their marker strings, marks the page as Category or Item from the page name, and cuts
 * out the main content div with GetMainContents. For category pages it cuts out two divs instead:
 * subcategories and member pages. GetRefUrlList then scans each cut-out block for href values,
 * filters them and records a title and a type for each one. WikipediaDragAndDrop and its list are
 * serializable records of an id, a page type string and a URL.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SoulLinkMap
{
    /// <summary>
    /// Wikipedia の情報
    /// </summary>
    public class WikipediaPage
    {

        /// <summary>
        /// OuterLink is given only to absolute links whose URL does not start with WIKI_DOMAIN.
        /// </summary>
        public enum WikiPageType
        {
            Item,
            Category,
            OuterLink
        }

        public const string WIKI_DOMAIN = "http://ja.wikipedia.org";
        /// <summary>
        /// The marker constants are searched as exact text; GetPageName, GetTitle and GetRefUrlList
        /// take the text from after a marker up to the next double quote.
        /// </summary>
        private const string PAGENAME_KEYWORD = "\"wgPageName\": \"";
        private const string TITLE_KEYWORD = "\"wgTitle\": \"";
        private const string ITEM_MAIN_START_KEYWORD = "<div id=\"bodyContent\">";
        private const string CATEGORY_MAIN1_START_KEYWORD = "<div id=\"mw-subcategories\">";
        private const string CATEGORY_MAIN2_START_KEYWORD = "<div id=\"mw-pages\">";
        private const string HREF_START_KEYWORD = "href=\"";
        private const string CHILD_TITLE_KEYWORD = "title=\"";
        /// <summary>
        /// WikipediaPageInfo is used as a value type here (its fields are set on default(...)
        /// without new), so Info and the other properties return copies.
        /// </summary>
        private WikipediaPageInfo _pageInfo;
        private string _mainContents;
        public string Title
        {
            get { return _pageInfo.Title; }
        }
        public WikiPageType PageType
        {
            get { return _pageInfo.PageType; }
        }
        public string Url
        {
            get { return _pageInfo.Url; }
        }
        /// <summary>
        /// The constructor replaces this list rather than appending to it.
        /// </summary>
        private List<WikipediaPageInfo> _refUrlList = new List<WikipediaPageInfo>();
        public List<WikipediaPageInfo> RefUrlList
        {
            get { return _refUrlList; }
        }
        public WikipediaPageInfo Info
        {
            get { return _pageInfo; }
        }


        public WikipediaPage(string wikihtml, string url)
        {

            //---

            _pageInfo.Url = url;
            string pageName = GetPageName(wikihtml);
            _pageInfo.Title = GetTitle(wikihtml);
            // A page name with the Category: prefix marks a category page; any other name marks an
            // item page.
            if (pageName.StartsWith("Category:") == true)
            {
                _pageInfo.PageType = WikiPageType.Category;
            }
            else
            {
                _pageInfo.PageType = WikiPageType.Item;
            }

            //---

            if (_pageInfo.PageType.Equals(WikiPageType.Category))
            {
                // Subcategory links are tagged Category, and then links from the member-page block
                // are appended as Item. Duplicates are removed only within each GetRefUrlList
                // call, not across the two blocks.
                _mainContents = GetMainContents(wikihtml, CATEGORY_MAIN1_START_KEYWORD);
                _refUrlList = GetRefUrlList(_mainContents, WikiPageType.Category);

                _mainContents = GetMainContents(wikihtml, CATEGORY_MAIN2_START_KEYWORD);
                _refUrlList.AddRange(GetRefUrlList(_mainContents));
            }
            else
            {
                _mainContents = GetMainContents(wikihtml, ITEM_MAIN_START_KEYWORD);
                _refUrlList = GetRefUrlList(_mainContents);
            }

        }

        private string GetPageName(string html)
        {
            //html下の：
            //  "wgPageName": "4分音符",
            int startIndex = html.IndexOf(PAGENAME_KEYWORD, 0);
            // Returns the text between the marker and the next double quote; for example,
            // "wgPageName": "Foo_bar" gives Foo_bar.
            int lastIndex = html.IndexOf("\"", startIndex + PAGENAME_KEYWORD.Length);
            return html.Substring(startIndex + PAGENAME_KEYWORD.Length, lastIndex - (startIndex + PAGENAME_KEYWORD.Length));
        }

        private string GetTitle(string html)
        {
            //html下の：
            //  "wgTitle": "四分音符",
            int startIndex = html.IndexOf(TITLE_KEYWORD, 0);
            // Same extraction as GetPageName, using the title marker.
            int lastIndex = html.IndexOf("\"", startIndex + TITLE_KEYWORD.Length);
            return html.Substring(startIndex + TITLE_KEYWORD.Length, lastIndex - (startIndex + TITLE_KEYWORD.Length));
        }

        private string GetMainContents(string html, string startKeyword)
        {

            //　開始位置を取得
            int startIndex = html.IndexOf(startKeyword, 0);
            // If the start keyword is missing, the block is empty and no links are found.
            if (startIndex == -1) return "";

            int lastIndex = -1;
            // Searching from startIndex + 1 skips the start tag's own <div, so stack counts only
            // the divs nested inside it.
            int nowIndex = startIndex + 1;
            int stack = 0;

            //ネストした divを判定し誤認しないようにしている
            while (true)
            {

                int next1Index = html.IndexOf("<div", nowIndex);
                int next2Index = html.IndexOf("</div", nowIndex);

                // If no closing tag is left, lastIndex stays -1 and an empty string is returned.
                if (next2Index == -1) break;

                // An opening <div before the next </div is nested, so it is pushed. Otherwise that
                // </div closes a nested div (pop) or, at depth zero, the start div.
                if (next1Index != -1 && next1Index < next2Index)
                {
                    stack++;
                    nowIndex = next1Index + 1;
                }
                else
                {
                    if (stack == 0)
                    {
                        lastIndex = next2Index;
                        break;
                    }
                    else
                    {
                        stack--;
                        nowIndex = next2Index + 1;
                    }
                }
            }

            //---

            if (lastIndex == -1) return "";

            // The block starts at the start keyword and stops just before its matching </div.
            // Example: for <div id=x><div>a</div>b</div>, the inner <div raises stack to 1, its
            // </div lowers it to 0, and the next </div ends the block, giving <div
            // id=x><div>a</div>b.
            return html.Substring(startIndex, lastIndex - startIndex);

        }

        private List<WikipediaPageInfo> GetRefUrlList(string mainContents)
        {
            // Without a page type, links are parsed as Item links.
            return GetRefUrlList(mainContents, WikiPageType.Item);
        }

        private List<WikipediaPageInfo> GetRefUrlList(string mainContents, WikiPageType pageType)
        {
            List<WikipediaPageInfo> urlList = new List<WikipediaPageInfo>();
            int nextIndex = 0;
            while (true)
            {

                //href 取得
                int hrefIndex = mainContents.IndexOf(HREF_START_KEYWORD, nextIndex);
                // The loop ends when no further href is found; each pass resumes just after the
                // closing quote of the current href value, even when that link was skipped.
                if (hrefIndex == -1) break;

                //URL を取得
                int lastIndex = mainContents.IndexOf("\"", hrefIndex + HREF_START_KEYWORD.Length);
                // The URL is the text between href=" and the next double quote.
                string url = mainContents.Substring(hrefIndex + HREF_START_KEYWORD.Length
                                    , lastIndex - (hrefIndex + HREF_START_KEYWORD.Length));

                //以下のURL は取得しない

                bool include = InnerGetRefUrlListRule(url);

                //---

                //URL を取得
                if (include == true)
                {

                    //リンク＋Wikipedia ドメイン以外のものは外部リンクとして扱う
                    bool wikiExcept = false;
                    // An absolute http link outside WIKI_DOMAIN becomes an outer link. A relative
                    // link gets WIKI_DOMAIN put in front of it, so /wiki/X and its full form
                    // compare as the same URL.
                    if (url.StartsWith("http", StringComparison.CurrentCultureIgnoreCase) == true)
                    {
                        if (url.StartsWith(WIKI_DOMAIN, StringComparison.CurrentCultureIgnoreCase) == false) wikiExcept = true;
                    }
                    else
                    {
                        url = WIKI_DOMAIN + url;
                    }

                    //未登録の URL のみ
                    if (UrlExists(url, urlList) == false)
                    {

                        //カテゴリページもしくは外部リンク
                        if (pageType.Equals(WikiPageType.Category) || wikiExcept == true)
                        {

                            //注⇒目次の記述に似ているので注意
                            int startIndex = mainContents.IndexOf(">", lastIndex + 1);
                            // Category and outer links take their title from the anchor text: from
                            // the first > after the href value up to the next </a, matched without
                            // regard to case.
                            int lastIndex_ = mainContents.IndexOf("</A", startIndex + 1, StringComparison.CurrentCultureIgnoreCase);
                            string title = mainContents.Substring(startIndex + 1, lastIndex_ - (startIndex + 1));

                            //目次の可能性もある
                            if (title.Equals("[<b>+</b>]") == false)
                            {
                                //追加
                                WikipediaPageInfo mem = default(WikipediaPageInfo);
                                // An outer link keeps the OuterLink type even inside a category
                                // block.
                                if (wikiExcept == true)
                                {
                                    mem.PageType = WikiPageType.OuterLink;
                                }
                                else
                                {
                                    mem.PageType = pageType;
                                }
                                mem.Title = mainContents.Substring(startIndex + 1, lastIndex_ - (startIndex + 1));
                                mem.Url = url;
                                urlList.Add(mem);
                            }
                        }

                        //アイテムページ
                        else if (pageType.Equals(WikiPageType.Item))
                        {

                            //アイテム内にあるURLはタイトルもある
                            int indexTitle = mainContents.IndexOf(CHILD_TITLE_KEYWORD, lastIndex + 1);
                            //次の'>'が見つかるまえにタイトルがあれば
                            if (indexTitle <= mainContents.IndexOf(">", lastIndex + 1) && indexTitle != -1)
                            {

                                // Item links take their title from a title=" attribute, which is
                                // accepted only when it appears before the tag's closing >; links
                                // without one are not added.
                                int lastIndexTitle = mainContents.IndexOf("\"", indexTitle + CHILD_TITLE_KEYWORD.Length);

                                //追加
                                WikipediaPageInfo mem = default(WikipediaPageInfo);
                                mem.Title = mainContents.Substring(indexTitle + CHILD_TITLE_KEYWORD.Length, lastIndexTitle - (indexTitle + CHILD_TITLE_KEYWORD.Length));
                                // An item link whose title starts with Category: is typed as a
                                // category.
                                if (mem.Title.StartsWith("Category:") == true)
                                {
                                    mem.PageType = WikiPageType.Category;
                                }
                                else
                                {
                                    mem.PageType = pageType;
                                }
                                mem.Url = url;

                                //色んなアドレスがでるので、絞る
                                if (mem.Title.StartsWith(WIKI_DOMAIN) == false || mem.Url.Contains("&amp") == false)
                                {
                                    // A link is dropped only when its title starts with
                                    // WIKI_DOMAIN and its URL contains &amp; every other link
                                    // reaching this point is added.
                                    urlList.Add(mem);
                                }

                            }
                        }

                    }

                }

                //次へ
                nextIndex = lastIndex + 1;

            }

            return urlList;
        }

        private bool InnerGetRefUrlListRule(string url)
        {

            // Excludes in-page anchors, links to .jpg, .gif, .png and .svg files, URLs containing
            // action=edit, redirect=no, Template: or section=, and URLs ending in Categories.
            bool include = true;

            //各々の文字列を含んでいる場合、次へ
            if (url.StartsWith("#")
                || url.EndsWith(".jpg")
                || url.EndsWith(".gif")
                || url.EndsWith(".png")
                || url.EndsWith(".svg")
                || url.Contains("action=edit")
                || url.Contains("redirect=no")
                || url.Contains("Template:")
                    || url.Contains("section=")
                    || url.EndsWith("Categories")
                )
            {
                include = false;
            }

            return include;
        }

        private bool UrlExists(string url, List<WikipediaPageInfo> urlList)
        {
            bool result = false;
            foreach (WikipediaPageInfo item in urlList)
            {
                // Full URL comparison with exact case; the first match ends the search.
                if (url.Equals(item.Url))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

    }

    /// <summary>
    /// ドラッグD&D情報
    /// </summary>
    [Serializable]
    public class WikipediaDragAndDrop
    {
        protected string _id;
        /// <summary>
        /// The page type is held as a string here, not as the WikiPageType enum.
        /// </summary>
        protected string _wikiPageType;
        protected string _url;

        public WikipediaDragAndDrop(string id, string wikiPageType, string url)
        {
            _id = id;
            _wikiPageType = wikiPageType;
            _url = url;
        }

        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string WikiPageType
        {
            get { return _wikiPageType; }
            set { _wikiPageType = value; }
        }

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

    }

    /// <summary>
    /// ドラッグD&D情報リスト
    /// </summary>
    [Serializable]
    public class WikipediaDragAndDropList : List<WikipediaDragAndDrop>
    {
    }

}
