/*
 * Checks that the strongly typed resources come back as bitmaps and cursor data, and that each
 * listed form can be constructed and disposed once the shared resources exist.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SoulLinkMap.Tests
{
	public class ResourceTests
	{
		[Fact]
		public void StronglyTypedResourcesGiveBitmapsAndCursors()
		{
			Assert.IsType<Bitmap>(Properties.Resources.menuSmall);
			Assert.IsType<Bitmap>(Properties.Resources.SoulLinkMap03);
			// Each cursor is built from its resource bytes wrapped in a MemoryStream. The copy
			// cursor is only constructed, so a bad resource fails the test by throwing, while the
			// paste cursor's width must be 32.
			using (var copy = new Cursor(new MemoryStream(Properties.Resources.cursorCopyStyle)))
			using (var paste = new Cursor(new MemoryStream(Properties.Resources.cursorPasteStyle)))
				Assert.Equal(32, paste.Size.Width);
		}

		[Fact]
		// WikipediaGraphicsVersion reads the entry assembly, which the test host lacks: it is tried from the program.
		public void FormsReadingTheirOwnResourcesCanBeCreated()
		{
			// The shared resources are created once before any form constructor runs. The test
			// passes if every constructor returns without throwing.
			Program.CreateCommonResource();
			var settings = new WikipediaSettings();
			var soul = new SoulOfGraphics();
			Form[] forms = {
				new GraphicsLoupeView(), new GraphicsEditAttribute(soul, new GraphicsAttributeList(), false),
				new WikipediaDiverView(settings), new GraphicsExtractListView(new GraphicsBaseList(), "抽出"), new GraphicsFullView(),
				new GraphicsTagListView(), new GraphicsNodeHistory(), new GraphicsKeywordSearchSettingsView(),
				new WikipediaFilterOption(), new WikipediaDiverOption(settings) };
			// The forms are never shown; each is disposed right after construction.
			foreach (Form form in forms) form.Dispose();
		}
	}
}
