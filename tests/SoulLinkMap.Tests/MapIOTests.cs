/*
 * Exports a small map into a fresh temporary folder, then reads the pages back in Shift-JIS. It
 * checks the file count, the frame's initial page, the outline links, and the child, shared-body
 * and soul-mate links on each shape's page.
 */
using System.Drawing;
using System.IO;
using System.Text;
using MapIO;
using Xunit;

namespace SoulLinkMap.Tests
{
	public class MapIOTests
	{
		static BusinessFilerRectangle Box(IIncludeChildGraphics parent, string id)
		{
			var box = new BusinessFilerRectangle(parent, new Point(), 40, 40);
			box.ID = id;
			return box;
		}

		static string Page(IGraphicsBase g)
		{
			// The expected page name is the UniqueID with '/', ' ' and ':' replaced by '_'.
			return g.UniqueID.Replace("/", "_").Replace(" ", "_").Replace(":", "_") + ".html";
		}

		[Fact]
		public void ExportWritesLinkedFramesetSite()
		{
			var root = GraphicsOwnerWindow.CreateRootNode();
			((IGraphicsBase)root).ID = "地図";
			var a = Box(root, "A");
			var b = Box(a, "B");
			var c = Box(root, "C");
			// C shares B's soul, so B's page should list C under the soul's shared bodies.
			c.Soul = b.Soul;
			a.Soul.AddSoulMate(b.Soul, SoulMateTypes.COOPERATION);
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);

			MapIOManager.Export(root, dir);

			Encoding sjis = Encoding.GetEncoding("shift_jis");
			string Read(string name) => File.ReadAllText(Path.Combine(dir, name), sjis);
			// Root, A, B and C give four pages, plus index.html and outline.html. The shared soul
			// adds no page.
			Assert.Equal(6, Directory.GetFiles(dir).Length);
			Assert.Contains("src=\"" + Page((IGraphicsBase)root) + "\"", Read("index.html"));
			string outline = Read("outline.html");
			Assert.Contains("<title>地図</title>", outline);
			Assert.Contains("href=\"" + Page(b) + "\" target=\"_contents\">B</a>", outline);
			string pageA = Read(Page(a)), pageB = Read(Page(b));
			// The search starts at the detail section, so the match must be A's link to its child
			// B, not an outline entry.
			Assert.Contains("<a href=\"" + Page(b) + "\" target=\"_self\">", pageA.Substring(pageA.IndexOf("id=\"detail\"")));
			Assert.Contains("href=\"" + Page(c) + "\" target=\"_self\">B</a>", pageB.Substring(pageB.IndexOf("This.Soul.ShareBodyList")));
			// The soul mate was added from A's soul, yet B's page lists A, so the relation appears
			// on both sides.
			Assert.Contains("href=\"" + Page(a) + "\" target=\"_self\">A</a>", pageB.Substring(pageB.IndexOf("This.Soul.SoulMates")));
		}
	}
}
