/*
 * Tests for the node text converter. Export writes nested shapes as indented lines. Import builds
 * nested shapes from indented text through the dialog's button handler. Text that skips an indent
 * level fails with the offending line's number.
 */
using System;
using System.Drawing;
using System.Reflection;
using SoulLinkMap.IO.TextAnalyzer;
using Xunit;

namespace SoulLinkMap.Tests
{
	public class NodeAnalyzerTests
	{
		static BusinessFilerRectangle Box(IIncludeChildGraphics parent, string id)
		{
			var box = new BusinessFilerRectangle(parent, new Point(), 40, 40);
			box.ID = id;
			return box;
		}

		/// <summary>
		/// xUnit creates a new instance for every test, so each test starts with fresh settings.
		/// </summary>
		public NodeAnalyzerTests()
		{
			BusinessCommonResource.Setting = new BusinessSettings();
		}

		[Fact]
		public void ExportWritesChildrenIndentedByNestChar()
		{
			var root = GraphicsOwnerWindow.CreateRootNode();
			Box(Box(root, "A"), "B");
			Box(root, "C");
			// Each nesting level adds one nest character, here a full-width space. Lines end with
			// CRLF and follow the children's order.
			using (var dialog = new GraphicsNodeAnalyzer(GraphicsNodeAnalyzer.ImportOrExportType.Export, root, '　', 100, new Size(800, 600)))
				Assert.Equal("A\r\n　B\r\nC\r\n", dialog.Controls["txtNode"].Text);
		}

		[Fact]
		public void ImportBuildsNestedShapesLaidOutUnderTheNode()
		{
			var root = BusinessCommonResource.RootNode = GraphicsOwnerWindow.CreateRootNode();
			using (var dialog = new GraphicsNodeAnalyzer(GraphicsNodeAnalyzer.ImportOrExportType.Import, root, ' ', 100, new Size(800, 600)))
			{
				dialog.Controls["txtNode"].Text = "親\r\n 子1\r\n 子2\r\n";
				// The button handler is private, so it is invoked by reflection with a null
				// sender.
				typeof(GraphicsNodeAnalyzer).GetMethod("btnDo_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
				Assert.True(dialog.Done);
				// One parent and two children make three imported shapes.
				Assert.Equal(3, dialog.ImportedGraphics.Count);
			}
			var parent = Assert.Single(root.ChildItems);
			Assert.Equal("親", parent.ID);
			var children = ((IIncludeChildGraphics)parent).ChildItems;
			Assert.Equal(new[] { "子1", "子2" }, children.ConvertAll(g => g.ID));
			// The children are laid out at different positions rather than stacked on one point.
			Assert.NotEqual(children[0].Bounds.Location, children[1].Bounds.Location);
		}

		[Fact]
		public void LineIndentedTwoLevelsDeeperIsReported()
		{
			// C sits at depth 3 right after B at depth 1, a jump of two levels. The message starts
			// with C's line number, 3.
			var error = Assert.Throws<FormatException>(() => new NodeAnalyzer('+').AnalizeText("A\r\n+B\r\n+++C"));
			Assert.StartsWith("3行目", error.Message);
		}
	}
}
