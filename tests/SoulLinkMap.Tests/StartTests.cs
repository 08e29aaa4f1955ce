/*
 * Starts the whole program as Main does, then checks the owner window's start state and how a kept
 * setting moves between Setting and the grid menu. A saved map must open as a new root with the
 * same shapes, shared souls, soul mates, links, curve and image settings, and canvases. A file
 * holding a type that is not part of the map must be refused, and the open map must stay in place.
 * Every test closes the owner window in finally and deletes its temp files after that.
 */
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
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
			return BusinessCommonResource.OwnerWindow;
		}

		[Fact]
		public void StartOpensTheOwnerWindowWithACanvasOnTheRoot()
		{
			GraphicsOwnerWindow owner = Start();
			try
			{
				// Creating the shared state also loads the shortcut key and exec settings.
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
			// Set before ShowProgram, because the owner window takes its grid state from this
			// setting when shown.
			BusinessCommonResource.Setting.DisplayGrid = true;
			ShowProgram(root);
			GraphicsOwnerWindow owner = BusinessCommonResource.OwnerWindow;
			try
			{
				Assert.True(owner.IsDisplayGrid);
				var view = (ToolStripMenuItem)owner.MainMenuStrip.Items["toolStripMainMenuItemView"];
				// The click turns the grid off and writes the new state back into the shared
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
			// The image file sits beside the map file, with the same name and a .png extension.
			string png = Path.ChangeExtension(file, ".png");
			GraphicsOwnerWindow owner = Start();
			try
			{
				// A real 4x4 bitmap, so after loading, Image can be read from ImagePath and is not
				// null.
				using (var bitmap = new Bitmap(4, 4)) bitmap.Save(png);
				IIncludeChildGraphics root = BusinessCommonResource.RootNode;
				var a = new BusinessFilerRectangle(root, new Point(10, 10), 80, 40) { ID = "A" };
				var b = new GraphicsRectangle(root, new Point(200, 10), 80, 40) { ID = "B" };
				var c = new GraphicsRectangle(a, new Point(10, 10), 80, 40) { ID = "C" };
				// C and B now share one soul object. After loading, c2.Soul must be the same
				// object as B's, not merely an equal copy.
				c.Soul = b.Soul;
				a.Soul.AddSoulMate(b.Soul, SoulMateTypes.COOPERATION);
				a.LinkedItems.Add(new LinkTo(LinkType.LinkToUrl, "http://example.org/", "例"));
				Point[] points = { new Point(0, 0), new Point(40, 40), new Point(80, 0) };
				new GraphicsCurve(b, points) { Tension = 0.8F };
				// Three lines under B, in this order. The asserts below read them back by
				// position.
				new BusinessFilerClosedCurve(b, points) { Tension = 2F, FillArea = false, DisplayImage = false, ImageSizeMode = ImageSizeModeList.StretchImage, ImagePath = png };
				new BusinessFilerPolygon(b, points) { FillArea = false, DisplayImage = false, ImageSizeMode = ImageSizeModeList.CenterImage, ImagePath = png };
				// A second canvas on A, at rate 150.
				BusinessController.Controller.OpenView().Initialize(GraphicsNormalView.ViewStyleType.Normal, a, null, null,
					new NodeHistoryList(a), false, false, 150, 0, 0, 0, false, 1, 1, 1, false, false, null, Point.Empty);
				owner.SaveMap(file);

				// Opening replaces RootNode with a new object and reopens the saved canvases.
				owner.OpenMap(file);
				IIncludeChildGraphics loaded = BusinessCommonResource.RootNode;
				Assert.NotSame(root, loaded);
				Assert.Equal(new[] { "A", "B" }, loaded.ChildItems.Select(x => x.ID));
				var a2 = (BusinessFilerRectangle)loaded.ChildItems[0];
				IGraphicsBase c2 = Assert.Single(a2.ChildItems);
				Assert.Same(loaded.ChildItems[1].Soul, c2.Soul);
				Assert.Same(loaded.ChildItems[1].Soul, Assert.Single(a2.Soul.SoulMateList).Soul);
				Assert.Equal("http://example.org/", Assert.Single(a2.LinkedItems).TargetPath);
				IGraphicsBase[] lines = ((GraphicsRectangle)loaded.ChildItems[1]).ChildItems.ToArray();
				Assert.Equal(0.8F, ((GraphicsCurve)lines[0]).Tension);
				var closed = (BusinessFilerClosedCurve)lines[1];
				Assert.Equal(new object[] { 2F, false, false, ImageSizeModeList.StretchImage, png }, new object[] { closed.Tension, closed.FillArea, closed.DisplayImage, closed.ImageSizeMode, closed.ImagePath });
				Assert.NotNull(closed.Image);
				var polygon = (BusinessFilerPolygon)lines[2];
				Assert.Equal(new object[] { false, false, ImageSizeModeList.CenterImage, png }, new object[] { polygon.FillArea, polygon.DisplayImage, polygon.ImageSizeMode, polygon.ImagePath });
				Assert.NotNull(polygon.Image);
				// Sorted by SeqNumber. The asserts expect the canvas on the root first and the one
				// on A second.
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
				File.Delete(png);
			}
		}

		[Fact]
		public void AMapFileNamingATypeOutsideTheMapIsRefusedAndTheMapStays()
		{
			string file = Path.GetTempFileName();
			GraphicsOwnerWindow owner = Start();
			try
			{
				IIncludeChildGraphics root = BusinessCommonResource.RootNode;
				using (FileStream fs = File.Create(file))
				{
					// A StringCollection is a framework type, not part of the map.
					new BinaryFormatter().Serialize(fs, new StringCollection());
				}
				Assert.Throws<SerializationException>(() => owner.OpenMap(file));
				// The refused file leaves the current root in place.
				Assert.Same(root, BusinessCommonResource.RootNode);
			}
			finally
			{
				owner.Close();
				File.Delete(file);
			}
		}
	}
}
