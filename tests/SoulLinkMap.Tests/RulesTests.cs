/*
 * Checks rules that need no window: path templates in command arguments, arrow text for mouse
 * gestures, link extraction from hand-written Wikipedia HTML, and a SOAP save-and-load round trip
 * of the selectable extension list. Each test builds its input inline and checks the parsed or
 * expanded result.
 */
using System.IO;
using MILELOR.Util.Mouse;
using SoulLinkMap;
using Xunit;

namespace SoulLinkMap.Tests
{
	public class RulesTests
	{
		[Fact]
		public void CommandParameterExpandsPathTemplates()
		{
			string path = Path.Combine(Path.GetTempPath(), "dir", "memo.txt");
			string dir = Path.GetDirectoryName(path);
			// Worked example for a path like <temp>/dir/memo.txt: %P gives the whole path, %N and
			// %A give "memo", %E gives ".txt", %B gives the directory joined to "memo" with a
			// backslash, and %-D gives the directory alone. The pipes between them are copied
			// through unchanged.
			var parameter = new CommandParameter("arg", "%P|%N|%E|%A|%B|%-D");
			Assert.Equal(path + "|memo|.txt|memo|" + dir + @"\memo|" + dir, parameter.Argument(path));
		}

		[Fact]
		public void GestureDirectionListShowsArrows()
		{
			// Each direction becomes one arrow, in the order the directions were given.
			Assert.Equal("↑↓", new GestureDirectionList(Direction.Top, Direction.Bottom).ToString());
			Assert.Equal("←", new GestureDirectionList(Direction.Left).ToString());
		}

		[Fact]
		public void WikipediaPageReadsCategoryPage()
		{
			// Page name and title come from the wgPageName and wgTitle script values. The link in
			// mw-subcategories becomes a Category reference and the link in mw-pages becomes an
			// Item. The "#top" anchor is not counted, which is why exactly 2 references are
			// expected.
			string html = "<script>\"wgPageName\": \"Category:音楽\", \"wgTitle\": \"音楽\",</script>"
				+ "<div id=\"mw-subcategories\"><a href=\"/wiki/Category:楽器\" title=\"Category:楽器\">楽器</a></div>"
				+ "<div id=\"mw-pages\"><div><a href=\"/wiki/音符\" title=\"音符\">音符</a><a href=\"#top\">x</a></div></div>";
			var page = new WikipediaPage(html, "http://ja.wikipedia.org/wiki/Category:音楽");
			Assert.Equal(WikipediaPage.WikiPageType.Category, page.PageType);
			Assert.Equal("音楽", page.Title);
			Assert.Equal(2, page.RefUrlList.Count);
			Assert.Equal(WikipediaPage.WikiPageType.Category, page.RefUrlList[0].PageType);
			Assert.Equal("http://ja.wikipedia.org/wiki/Category:楽器", page.RefUrlList[0].Url);
			Assert.Equal(WikipediaPage.WikiPageType.Item, page.RefUrlList[1].PageType);
			Assert.Equal("音符", page.RefUrlList[1].Title);
		}

		[Fact]
		public void WikipediaPageReadsArticleLinksAndOuterLinks()
		{
			// Only links inside bodyContent are read. The File: image link is left out, and the
			// http link to another site becomes an OuterLink titled by its link text, giving 2
			// references.
			string html = "\"wgPageName\": \"音符\", \"wgTitle\": \"音符\","
				+ "<div id=\"bodyContent\"><a href=\"/wiki/楽譜\" title=\"楽譜\">楽譜</a>"
				+ "<a href=\"/wiki/File:x.png\">img</a><a href=\"http://example.org/\">外部</a></div>";
			var page = new WikipediaPage(html, "http://ja.wikipedia.org/wiki/音符");
			Assert.Equal(WikipediaPage.WikiPageType.Item, page.PageType);
			Assert.Equal(2, page.RefUrlList.Count);
			Assert.Equal("楽譜", page.RefUrlList[0].Title);
			Assert.Equal(WikipediaPage.WikiPageType.OuterLink, page.RefUrlList[1].PageType);
			Assert.Equal("外部", page.RefUrlList[1].Title);
		}

		[Fact]
		public void SelectableExtensionListSurvivesSoapSaveAndLoad()
		{
			// GetTempFileName creates an empty file, which Save then overwrites.
			string file = Path.GetTempFileName();
			var list = new BusinessSelectableExtensionList();
			// The new list already holds a "txt" entry, since FindByExtension must find it here.
			// The "zip" entry checked below must be in the defaults too.
			list.FindByExtension("txt").Selected = true;
			list.Add(new BusinessSelectableExtension("xyz", "その他", "", true));
			list.Save(file);
			var loaded = new BusinessSelectableExtensionList();
			loaded.Load(file);
			// The file is deleted before the assertions run, so a failing assertion does not leave
			// it behind.
			File.Delete(file);
			Assert.Equal(list.Count, loaded.Count);
			Assert.True(loaded.FindByExtension("txt").Selected);
			Assert.True(loaded.FindByExtension("xyz").Selected);
			Assert.False(loaded.FindByExtension("zip").Selected);
		}
	}
}
