/*
 * Tests for GraphicsUtil's geometry and label drawing. They cover edge-to-edge arrows between
 * frames, bounds that skip empty rectangles, corners found by position after crossing, sides hit
 * within a margin, and label placement that does not change with zoom.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using SoulLinkMap;
using Xunit;

namespace SoulLinkMap.Tests
{
	public class GraphicsUtilTests
	{
		[Fact]
		public void ArrowBetweenTwoFramesRunsEdgeToEdge()
		{
			Point start = new Point(), end = new Point();
			// The arrow runs along the centre line y=50. It leaves the first frame at its right
			// edge x=100 and enters the second at its left edge x=200. A non-zero result means an
			// arrow was found.
			Assert.NotEqual(0, GraphicsUtil.CrossLineOutSideRect(new Rectangle(0, 0, 100, 100), new Rectangle(200, 0, 100, 100), new Point(50, 50), new Point(250, 50), ref start, ref end));
			Assert.Equal(new Point(100, 50), start);
			Assert.Equal(new Point(200, 50), end);
			// A frame holding the other's centre gives no arrow.
			Assert.Equal(0, GraphicsUtil.CrossLineOutSideRect(new Rectangle(0, 0, 300, 100), new Rectangle(200, 0, 100, 100), new Point(150, 50), new Point(250, 50), ref start, ref end));
		}

		[Fact]
		public void BoundsSkipRectanglesNeverDrawn()
		{
			// Rectangle.Empty is skipped. The union of (10,10,5,5) and (30,20,5,5) spans x 10 to
			// 35 and y 10 to 25, giving (10,10,25,15).
			Assert.Equal(new Rectangle(10, 10, 25, 15), GraphicsUtil.GetBounds(Rectangle.Empty, new Rectangle(10, 10, 5, 5), new Rectangle(30, 20, 5, 5)));
			Assert.Equal(Rectangle.Empty, GraphicsUtil.GetBounds(new Rectangle[] { }));
		}

		[Fact]
		public void CornersAreFoundByPositionAfterCrossing()
		{
			// Corners stored left-top, left-bottom, right-top, right-bottom, with the left pair dragged past the right.
			Point[] corners = { new Point(150, 0), new Point(150, 50), new Point(100, 0), new Point(100, 50) };
			// The left pair by position is at x=100, indices 2 and 3; the top one is index 2. The
			// right-bottom corner, (150,50), is index 1.
			Assert.Equal(2, GraphicsUtil.FindPoint(corners, FindPointFourCornersType.LEFT_TOP));
			Assert.Equal(1, GraphicsUtil.FindPoint(corners, FindPointFourCornersType.RIGHT_BOTTOM));
			// (150,0) is stored first, in the left-top slot, yet it is identified by where it is,
			// which is the right-top corner. (120,0) lies on the top edge but is not a corner.
			Assert.Equal(FourCornersPointType.RIGHT_TOP, GraphicsUtil.GetFourCornersPointType(new Point(150, 0), corners));
			Assert.Equal(FourCornersPointType.NOT_FOUR_COURNERS, GraphicsUtil.GetFourCornersPointType(new Point(120, 0), corners));
		}

		[Fact]
		public void SideOfRectangleIsFoundWithinMargin()
		{
			Point location = new Point(10, 10);
			// The rectangle's top edge is at y=10, so (60,14) is 4 away. The right edge is at
			// x=110, so (115,30) is exactly 5 away: the margin is inclusive. (60,30) is inside and
			// 20 from every edge.
			Assert.Equal(SelectedSideType.TOPSIDE, GraphicsUtil.FindSideTypeOfRectangle(location, 100, 50, new Point(60, 14), 5));
			Assert.Equal(SelectedSideType.RIGHTSIDE, GraphicsUtil.FindSideTypeOfRectangle(location, 100, 50, new Point(115, 30), 5));
			Assert.Equal(SelectedSideType.NOT_SELECTSIDE, GraphicsUtil.FindSideTypeOfRectangle(location, 100, 50, new Point(60, 30), 5));
		}

		[Fact]
		public void LabelIsPlacedByDrawSide()
		{
			using (Bitmap bmp = new Bitmap(200, 200))
			using (Graphics g = Graphics.FromImage(bmp))
			using (Font font = new Font(FontFamily.GenericSansSerif, 10f)) {
				Rectangle centred = GraphicsUtil.DrawString(g, new Point(100, 100), DrawSide.HORIZONTAL_CENTER | DrawSide.VERTICAL_CENTER, DrawOutsideFrameType.NONE, 2, DashStyle.Solid, 0, "ID", font, Color.White, Color.Black);
				// Integer halving of the width and height allows up to one pixel of error around
				// (100,100).
				Assert.InRange(centred.Left + centred.Width / 2, 99, 101);
				Assert.InRange(centred.Top + centred.Height / 2, 99, 101);
				Rectangle left = GraphicsUtil.DrawString(g, new Point(100, 100), DrawSide.LEFT_SIDE, "3", Color.White, Color.Black);
				// LEFT_SIDE puts the label to the left of the point, with its right edge at x=100
				// and its top at y=100.
				Assert.Equal(new Point(100, 100), new Point(left.Right, left.Top));
				// GetPixel returns an unnamed color, and Color equality also compares named state,
				// so the expected white is built with FromArgb rather than taken from Color.White.
				Assert.Equal(Color.FromArgb(255, 255, 255), bmp.GetPixel(left.Left + 1, left.Top + 1));
				// a zoomed canvas gets the same label size, or its overview keeps resizing and repainting
				g.ScaleTransform(0.85f, 0.85f);
				// Placing the label on the right changes only its position, so the centred label's
				// size is the expected size under the zoom.
				Assert.Equal(centred.Size, GraphicsUtil.DrawString(g, new Point(100, 100), DrawSide.RIGHT_SIDE, DrawOutsideFrameType.NONE, 2, DashStyle.Solid, 0, "ID", font, Color.White, Color.Black).Size);
			}
		}
	}
}
