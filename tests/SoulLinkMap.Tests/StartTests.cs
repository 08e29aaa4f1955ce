using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SoulLinkMap.Tests.FormHelpers;

namespace SoulLinkMap.Tests
{
	public class StartTests
	{
		static GraphicsOwnerWindow Start()
		{
			ShowProgram(NewProgram());
			// Start returns the owner window as BusinessCommonResource holds it once the program
			// is shown.
			return BusinessCommonResource.OwnerWindow;
		}

		[Fact]
		public void StartOpensTheOwnerWindowWithACanvasOnTheRoot()
		{
			GraphicsOwnerWindow owner = Start();
			try
			{
				Assert.NotNull(BusinessCommonResource.ShortcutKeySettings.FindByShortcutKeyType(BusinessShortcutKeyType.GO_PARENTNODE));
				Assert.NotNull(BusinessCommonResource.ExecSettings);
				GraphicsNormalView canvas = Assert.IsType<GraphicsNormalView>(Assert.Single(owner.MdiChildren));
				Assert.Same(BusinessCommonResource.RootNode, canvas.CurrentNode);
			}
			finally
			{
				owner.Close();
			}
		}

		[Fact]
		public void TheGridMenuStartsFromTheKeptSettingAndWritesItBack()
		{
			IIncludeChildGraphics root = NewProgram();
			// Set before ShowProgram so the window reads it at start-up.
			BusinessCommonResource.Setting.DisplayGrid = true;
			ShowProgram(root);
			GraphicsOwnerWindow owner = BusinessCommonResource.OwnerWindow;
			try
			{
				Assert.True(owner.IsDisplayGrid);
				var view = (ToolStripMenuItem)owner.MainMenuStrip.Items["toolStripMainMenuItemView"];
				// One click toggles the grid from on to off and writes the result back to the
				// setting.
				view.DropDownItems["toolStripMainMenuItemDisplayGrid"].PerformClick();
				Assert.False(BusinessCommonResource.Setting.DisplayGrid);
			}
			finally
			{
				owner.Close();
			}
		}

		[Fact]
		public void SavedMapOpensWithTheSameShapesSoulsLinksAndCanvases()
		{
			string file = Path.GetTempFileName();
			GraphicsOwnerWindow owner = Start();
			try
			{
				IIncludeChildGraphics root = BusinessCommonResource.RootNode;
				var a = new BusinessFilerRectangle(root, new Point(10, 10), 80, 40) { ID = "A" };
				var b = new GraphicsRectangle(root, new Point(200, 10), 80, 40) { ID = "B" };
				var c = new GraphicsRectangle(a, new Point(10, 10), 80, 40) { ID = "C" };
				c.Soul = b.Soul;
				a.Soul.AddSoulMate(b.Soul, SoulMateTypes.COOPERATION);
				a.LinkedItems.Add(new LinkTo(LinkType.LinkToUrl, "http://example.org/", "例"));
				// A second canvas, on a at rate 150, gives the saved map two canvases to restore.
				BusinessController.Controller.OpenView().Initialize(GraphicsNormalView.ViewStyleType.Normal, a, null, null,
					new NodeHistoryList(a), false, false, 150, 0, 0, 0, false, 1, 1, 1, false, false, null, Point.Empty);
				owner.SaveMap(file);

				// Opening into the same owner replaces the root, so the loaded root is a new
				// object.
				owner.OpenMap(file);
				IIncludeChildGraphics loaded = BusinessCommonResource.RootNode;
				Assert.NotSame(root, loaded);
				Assert.Equal(new[] { "A", "B" }, loaded.ChildItems.Select(x => x.ID));
				var a2 = (BusinessFilerRectangle)loaded.ChildItems[0];
				IGraphicsBase c2 = Assert.Single(a2.ChildItems);
				// After loading, C and B still share one soul object.
				Assert.Same(loaded.ChildItems[1].Soul, c2.Soul);
				Assert.Same(loaded.ChildItems[1].Soul, Assert.Single(a2.Soul.SoulMateList).Soul);
				Assert.Equal("http://example.org/", Assert.Single(a2.LinkedItems).TargetPath);
				// Sorting by SeqNumber means the test does not depend on the order of MdiChildren.
				var canvases = owner.MdiChildren.Cast<GraphicsNormalView>().OrderBy(v => v.SeqNumber).ToList();
				Assert.Equal(2, canvases.Count);
				Assert.Same(loaded, canvases[0].CurrentNode);
				Assert.Same(a2, canvases[1].CurrentNode);
				Assert.Equal(150, canvases[1].CanvasRate);
			}
			finally
			{
				owner.Close();
				File.Delete(file);
			}
		}
	}
}
