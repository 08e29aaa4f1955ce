/*
 * Exercises the drawing shapes without a window: hit testing, clipping of connector ends, adding
 * and removing vertices, dragging, moving a box with the mouse, aligning a selection, SOAP round
 * trips of a shape tree, and the image placement menu. Private menu handlers are reached by
 * reflection through the Click helper, with the arguments a menu click would pass.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using SoulLinkMap;
using Xunit;

namespace SoulLinkMap.Tests
{
	public class ShapeTests
	{
		[Fact]
		public void RectangleAndEllipseHitTesting()
		{
			// The bounds run from x 10 to 90 and from y 10 to 50. Point (12,12) lies inside them,
			// and (5,30) lies left of x 10.
			var rect = new BusinessFilerRectangle(new Point(10, 10), 80, 40);
			Assert.True(rect.InGraphic(12, 12));
			Assert.False(rect.InGraphic(5, 30));
			// The ellipse misses the corners of its bounds.
			var ellipse = new BusinessFilerEllipse(new Point(10, 10), 80, 40);
			// The ellipse's centre is (50,30) and its radii are 40 and 20. For (12,12): (38/40)² +
			// (18/20)² = 0.9025 + 0.81 > 1, so that point falls outside the ellipse.
			Assert.True(ellipse.InGraphic(50, 30));
			Assert.False(ellipse.InGraphic(12, 12));
		}

		[Fact]
		public void ConnectorEndIsClippedWhereItLeavesTheShape()
		{
			var from = new BusinessFilerRectangle(new Point(0, 0), 100, 50);
			var to = new BusinessFilerRectangle(new Point(300, 0), 100, 50);
			// The line starts with two empty points, and both are set by the connections below.
			var line = new BusinessFilerLine(new Point[2]);
			((IConnectableGraphics)line).DoConnect((int)LinePoint.StartPoint, from, from.CenterOfGravity);
			((IConnectableGraphics)line).DoConnect((int)LinePoint.EndPoint, to, to.CenterOfGravity);
			using (GraphicsPath path = line.GraphicsPath)
			{
				PointF[] pts = path.PathPoints;
				// The centres are (50,25) and (350,25). The drawn path is cut where it crosses
				// each rectangle's edge, so it runs from x 100 to x 300 at y 25.
				Assert.Equal(new PointF(from.BoundsBeDrawnOn.Right, 25), pts[0]);
				Assert.Equal(new PointF(to.BoundsBeDrawnOn.Left, 25), pts[pts.Length - 1]);
			}
		}

		[Fact]
		public void PolygonVertexAddedAndRemovedDownToThree()
		{
			var polygon = new BusinessFilerPolygon(new[] { new Point(0, 0), new Point(40, 0), new Point(20, 30) });
			// The added vertex (30,40) is appended after the last one.
			Click(polygon, "OnPointInc_Click");
			Assert.Equal(new[] { new Point(0, 0), new Point(40, 0), new Point(20, 30), new Point(30, 40) }, polygon.PointOnGraphicsList.Points);
			Click(polygon, "OnPointDec_Click");
			// The first removal takes the list back to three points. The second is refused, so a
			// polygon keeps at least three vertices.
			Click(polygon, "OnPointDec_Click");
			Assert.Equal(3, polygon.PointOnGraphicsList.Count);
		}

		[Fact]
		public void RemovingAConnectedLastPointLetsTheLineBeDraggedAway()
		{
			var to = new BusinessFilerRectangle(new Point(300, 0), 100, 50);
			var line = new BusinessFilerLine(new[] { new Point(0, 0), new Point(100, 0) });
			// After the add there are three points, and index 2 is the new last point, which is
			// then connected to the rectangle and removed again.
			Click(line, "OnPointInc_Click");
			((IConnectableGraphics)line).DoConnect(2, to, to.CenterOfGravity);
			Click(line, "OnPointDec_Click");
			line.Selected = true;
			// Dragging from (0,0) to (80,0) shifts both remaining points by 80. This shows that
			// the removed connection no longer pins the line to the rectangle.
			line.StartDragging(new Point(0, 0));
			line.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, 80, 0, 0));
			Assert.Equal(new[] { new Point(80, 0), new Point(180, 0) }, line.PointOnGraphicsList.Points);
		}

		[Fact]
		public void ADiverBoxFollowsTheMouseAcrossSeveralMoves()
		{
			var box = new WikipediaBox(new Point(100, 100), 80, 20);
			// The mouse goes down at (110,110) and ends at (130,115). The total offset of (20,5)
			// moves the box from (100,100) to (120,105), so successive moves are not added to each
			// other twice.
			box.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 110, 110, 0));
			box.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, 120, 110, 0));
			box.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, 130, 115, 0));
			box.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 130, 115, 0));
			Assert.Equal(new Point(120, 105), box.Location);
		}

		[Fact]
		public void SelectionBoundsAndLiningUpToThem()
		{
			var a = new BusinessFilerRectangle(new Point(10, 10), 50, 20) { Selected = true };
			var b = new BusinessFilerRectangle(new Point(30, 100), 80, 20) { Selected = true };
			var c = new BusinessFilerRectangle(new Point(300, 300), 10, 10);
			// Only a and b are selected, so c stays out of the bounds and out of the alignment.
			GraphicsBaseList selection = new GraphicsBaseList { a, b, c }.SelectedItems();
			// a covers x 10–60 and y 10–30, while b covers x 30–110 and y 100–120. Their union
			// starts at (10,10) and is 100 wide and 110 high.
			Assert.Equal(new Rectangle(10, 10, 100, 110), selection.Rectangle);
			// Right alignment moves each selected shape so that its right edge meets the
			// selection's right edge of 110.
			selection.LiningUp((int)GraphicsBaseList.LiningUpKind.Right);
			Assert.Equal(110, a.Bounds.Right);
			Assert.Equal(110, b.Bounds.Right);
			Assert.Equal(new Point(300, 300), c.Location);
		}

		[Fact]
		public void ShapeTreeWithVerticesSurvivesSoap()
		{
			var root = new BusinessFilerRectangle(new Point(0, 0), 200, 100) { ID = "root" };
			// Passing root as the parent makes the polygon a child of the rectangle, so
			// serializing root carries the polygon with it.
			var polygon = new BusinessFilerPolygon(root, new[] { new Point(10, 10), new Point(50, 10), new Point(30, 40) }) { ID = "tri" };
			var stream = new MemoryStream();
			new SoapFormatter().Serialize(stream, root);
			stream.Position = 0;
			var copy = (BusinessFilerRectangle)new SoapFormatter().Deserialize(stream);
			var child = (BusinessFilerPolygon)copy.ChildItems[0];
			Assert.Equal("tri", child.ID);
			Assert.Equal(polygon.PointOnGraphicsList.Points, child.PointOnGraphicsList.Points);
			Assert.Equal(root.PointOnGraphicsList.Points, copy.PointOnGraphicsList.Points);
		}

		[Fact]
		public void PlacementChosenOnTheShapeMenuUnchecksTheOthers()
		{
			var rect = new BusinessFilerRectangle(new Point(10, 10), 80, 40);
			// The context menu is built by a non-public method and is invoked here so its items
			// can be looked up by name.
			typeof(GraphicsRectangle).GetMethod("CreateContextMenu", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(rect, null);
			ToolStripItemCollection placement = ((ToolStripMenuItem)rect.ContextMenu.Items["OnSizeModeImage"]).DropDownItems;
			placement["OnStretchImage"].PerformClick();
			Assert.Equal(ImageSizeModeList.StretchImage, rect.ImageSizeMode);
			Assert.False(((ToolStripMenuItem)placement["OnZoom"]).Checked);
		}

		/// <summary>
		/// Calls a private handler with a null sender and EventArgs.Empty. Polygons also pass
		/// through here, since they are GraphicsLine instances.
		/// </summary>
		static void Click(GraphicsLine line, string handler)
		{
			typeof(GraphicsLine).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(line, new object[] { null, EventArgs.Empty });
		}
	}
}
