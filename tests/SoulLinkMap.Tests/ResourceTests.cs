using System.Drawing;
using System.IO;
using System.Resources;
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
			using (var copy = new Cursor(new MemoryStream(Properties.Resources.cursorCopyStyle)))
			using (var paste = new Cursor(new MemoryStream(Properties.Resources.cursorPasteStyle)))
				Assert.Equal(32, paste.Size.Width);
		}

		// 画面がビルドに加わるまでは、その ComponentResourceManager と同じ名前でキーを引く
		[Theory]
		[InlineData("GraphicsFullView", "$this.Icon")]
		[InlineData("WikipediaDiverView", "btnFilter.Image")]
		public void FormResourcesCarryTheirClassNames(string form, string key)
		{
			var resources = new ResourceManager("SoulLinkMap." + form, typeof(Properties.Resources).Assembly);
			Assert.NotNull(resources.GetObject(key));
		}
	}
}
