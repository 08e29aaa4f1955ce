/*
 * UI tests that start the real program, open a canvas on a prepared root and then perform one user
 * action. The action is a menu item, a shape's context menu, a drop delivered through the
 * protected drop handler, or a real pointer drag driven by xdotool. The action opens a modal
 * dialog that blocks the call. For that reason Answer is armed beforehand, and it fills in and
 * closes the dialog from inside the dialog's own loop. Each test then checks the shape tree or the
 * captured rows and closes the owner window so the next test can start over.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static SoulLinkMap.Tests.FormHelpers;

namespace SoulLinkMap.Tests
{
	public class DialogTests
	{
		/// <summary>Starts the program on this root; its owner window opens the first canvas.</summary>
		static GraphicsNormalView OpenCanvas(BusinessFilerRectangle root)
		{
			// NewProgram replaces every shared object and turns off the confirmation prompts, so
			// settings left by an earlier test do not carry over.
			NewProgram();
			return ShowProgram(root);
		}

		static void DropOn(GraphicsNormalView canvas, DataObject data)
		{
			// Controls.Find searches nested controls. Indexing [0] throws if the canvas has no
			// control of that name.
			Control screen = canvas.Controls.Find("pctScreen", true)[0];
			// OnDragDrop is protected on Control, so it is invoked by reflection. This delivers
			// the drop without a real drag. The arguments are the data, key state 0, screen point
			// (0,0), allowed effect All and current effect Link.
			typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(screen, new object[] { new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.Link) });
		}

		static BusinessFilerRectangle Box(IIncludeChildGraphics parent, string id, int x, int y)
		{
			// The ID is set by the initializer, after the constructor has attached the 40x40 box
			// to its parent.
			return new BusinessFilerRectangle(parent, new Point(x, y), 40, 40) { ID = id };
		}

		[Fact]
		public void AutoLayoutOrdersShapesById()
		{
			var root = new BusinessFilerRectangle(Point.Empty, 1000, 1000);
			// Sorted by X the boxes run b, a, c, and sorted by Y they run c, a, b. Neither order
			// is a, b, c, so only sorting by ID can produce the column checked below.
			var c = Box(root, "c", 300, 10);
			var a = Box(root, "a", 200, 200);
			var b = Box(root, "b", 10, 300);
			GraphicsNormalView canvas = OpenCanvas(root);
			Answer<GraphicsAutoLiningUpSettings>(dialog =>
			{
				Find<RadioButton>(dialog, "rdoAllItems").Checked = true;
				// Turning wrapping off keeps every shape in one column however far it reaches.
				Find<CheckBox>(dialog, "chkTurnWhenExceedArea").Checked = false;
				Find<Button>(dialog, "btnOK").PerformClick();
			});
			// The menu item is private to the canvas, so it is read through reflection.
			var item = (ToolStripMenuItem)typeof(GraphicsNormalView)
				.GetField("toolStripMenuItemAutoLiningUp2", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(canvas);
			item.PerformClick();

			// One column from the top left, in ID order
			Assert.Equal(a.Bounds.X, c.Bounds.X);
			Assert.True(a.Bounds.Y < b.Bounds.Y && b.Bounds.Y < c.Bounds.Y);
			BusinessCommonResource.OwnerWindow.Close();
		}

		[Fact]
		public void LinkIsEditedFromTheShapeMenu()
		{
			// GetTempFileName creates the files, so both the old and the new path point at
			// existing files.
			string oldFile = Path.GetTempFileName(), newFile = Path.GetTempFileName();
			var shape = new BusinessFilerRectangle(Point.Empty, 40, 40);
			var link = new LinkTo(LinkType.LinkToFile, oldFile);
			shape.LinkedItems.Add(link);
			Answer<GraphicsEditLinkToList>(dialog =>
			{
				DataGridViewRow row = Find<DataGridView>(dialog, "grdLinkTo").Rows[0];
				row.Cells["colTargetPath"].Value = newFile;
				row.Cells["colDisplayName"].Value = "新しい名前";
				Find<Button>(dialog, "btnOK").PerformClick();
			});
			// The shape is attached to no root and no canvas is opened here; the test needs only
			// the shape's own menu.
			ShapeMenu(shape, "OnEditLinkToList");

			// Assert.Same shows the dialog edits the existing LinkTo in place rather than
			// replacing it with a new one.
			Assert.Same(link, Assert.Single(shape.LinkedItems));
			Assert.Equal(newFile, link.TargetPath);
			Assert.Equal("新しい名前", link.DisplayName);
			File.Delete(oldFile);
			File.Delete(newFile);
		}

		[Fact]
		public void LinkCheckReportsOnlyShapesWithDeadLinks()
		{
			string alive = Path.GetTempFileName();
			// A fresh GUID name in the temp folder that is never created, so this link is dead.
			string dead = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			var root = new BusinessFilerRectangle(Point.Empty, 1000, 1000);
			Box(root, "ok", 0, 0).LinkedItems.Add(new LinkTo(LinkType.LinkToFile, alive));
			Box(root, "ng", 60, 0).LinkedItems.Add(new LinkTo(LinkType.LinkToFile, dead));
			GraphicsNormalView canvas = OpenCanvas(root);
			string[] shown = null;
			Answer<GraphicsEditLinkToList>(dialog =>
			{
				// The rows are captured while the dialog is still open, because after Close they
				// cannot be read. Each row becomes "ID status".
				shown = Find<DataGridView>(dialog, "grdLinkTo").Rows.Cast<DataGridViewRow>()
					.Select(row => row.Cells["colID"].FormattedValue + " " + row.Cells["colStatus"].FormattedValue).ToArray();
				dialog.Close();
			});
			// The check opens the list dialog modally and returns after the answer closes it.
			canvas.DoCheckLinkToList();

			// Only the shape with the missing file appears, and its status reads as a dead link.
			Assert.Equal(new[] { "ng リンク切れ" }, shown);
			BusinessCommonResource.OwnerWindow.Close();
			File.Delete(alive);
		}

		[Fact]
		public void EachAddedAttributeRowTakesItsOwnName()
		{
			var root = new BusinessFilerRectangle(Point.Empty, 1000, 1000);
			var box = Box(root, "box", 10, 10);
			OpenCanvas(root);
			Answer<GraphicsEditAttribute>(dialog =>
			{
				TextBox name = Find<TextBox>(dialog, "valueTextBox");
				// Each click adds a row, and the name typed afterwards goes to that new row. Two
				// distinct values at the end mean the second row did not overwrite the first.
				dialog.btnAddRow.PerformClick();
				name.Text = "attrOne";
				dialog.btnAddRow.PerformClick();
				name.Text = "attrTwo";
				dialog.btnClose.PerformClick();
			});
			ShapeMenu(box, "OnEditAttribute");

			Assert.Equal(new[] { "attrOne", "attrTwo" }, box.Attributes.Select(a => a.Value));
			BusinessCommonResource.OwnerWindow.Close();
		}

		[Fact]
		public void ShapeDroppedOnEmptyCanvasIsMovedWhenMoveIsChosen()
		{
			var root = new BusinessFilerRectangle(Point.Empty, 1000, 1000);
			var folder = Box(root, "folder", 0, 0);
			var item = Box(folder, "item", 10, 10);
			GraphicsNormalView canvas = OpenCanvas(root);
			var dragged = new GraphicsDragAndDropList();
			// The dragged item starts inside folder, not directly under root.
			dragged.Add(new GraphicsDragAndDrop(item, folder, root));
			Answer<ExtraListTargetEmptyDragDropSettings>(dialog =>
			{
				Find<RadioButton>(dialog, "rdoMoveHere").Checked = true;
				Find<Button>(dialog, "btnOK").PerformClick();
			});
			// The drop lands on no shape, so the empty-target dialog answered above decides
			// between move and paste.
			DropOn(canvas, new DataObject(dragged));

			// Moving reparents the shape: it is under root and no longer under folder.
			Assert.Contains(item, root.ChildItems);
			Assert.DoesNotContain(item, folder.ChildItems);
			BusinessCommonResource.OwnerWindow.Close();
		}

		/// <summary>Drags with the real pointer on the display, so that Mono's drag loop sees the moves around the release.</summary>
		static void Drag(Control fromControl, Point from, Control toControl, Point to, bool shift)
		{
			// Pending messages are handled first so that PointToScreen uses the controls' current
			// on-screen positions.
			Application.DoEvents();
			from = fromControl.PointToScreen(from);
			to = toControl.PointToScreen(to);
			// Ten evenly spaced steps; integer division truncates. For example, from (100,100) to
			// (280,230), step 1 is (118,113) and step 10 is the target.
			string moves = string.Join(" ", Enumerable.Range(1, 10).Select(i =>
				$"mousemove {from.X + (to.X - from.X) * i / 10} {from.Y + (to.Y - from.Y) * i / 10} sleep 0.05"));
			// With shift, the key stays down from the press until after the release, so the whole
			// drag counts as a shift drag.
			string press = shift ? "keydown shift mousedown 1" : "mousedown 1", release = shift ? "mouseup 1 keyup shift" : "mouseup 1";
			// the last Esc ends a drag left open, so that a lost drop fails the test instead of waiting
			Process drag = Process.Start(new ProcessStartInfo("xdotool",
				$"mousemove {from.X} {from.Y} {press} sleep 0.2 {moves} sleep 0.2 {release} sleep 0.5 key Escape") { UseShellExecute = false });
			while (!drag.HasExited) Application.DoEvents();
		}

		[Fact]
		public void ShapeShiftDraggedOntoAnotherIsMovedIntoItWhenMoveIsChosen()
		{
			var root = new BusinessFilerRectangle(Point.Empty, 1000, 1000);
			var a = Box(root, "a", 20, 20);
			var b = Box(root, "b", 200, 150);
			// a is selected beforehand, so pressing on it drags it rather than starting a
			// rubber-band selection.
			a.Selected = true;
			GraphicsNormalView canvas = OpenCanvas(root);
			Answer<ExtraListTargetExistDragDropSettings>(dialog =>
			{
				Find<RadioButton>(dialog, "rdoMove").Checked = true;
				Find<Button>(dialog, "btnOK").PerformClick();
			});
			Control screen = canvas.Controls.Find("pctScreen", true)[0];
			// (40,40) lies inside a, which spans 20 to 60, and (220,170) lies inside b, which
			// spans 200 to 240 by 150 to 190.
			Drag(screen, new Point(40, 40), screen, new Point(220, 170), true);

			Assert.Contains(a, b.ChildItems);
			Assert.DoesNotContain(a, root.ChildItems);
			BusinessCommonResource.OwnerWindow.Close();
		}

		[Fact]
		public void ExtraListItemDraggedOntoEmptyCanvasIsPasted()
		{
			var root = new BusinessFilerRectangle(Point.Empty, 1000, 1000);
			var a = Box(root, "a", 20, 20);
			GraphicsNormalView canvas = OpenCanvas(root);
			// The copy list feeds the extra view, which shows one entry for a.
			BusinessCommonResource.CopyGraphicsList.Add(new CopyGraphics(a, root));
			GraphicsExtraView extra = BusinessController.Controller.OpenExtraView();
			var listed = ExtraListNode(extra);
			IGraphicsBase entry = listed.ChildItems[0];
			// The entry must be selected for the drag from the extra list to carry it.
			entry.Selected = true;
			Answer<ExtraListTargetEmptyDragDropSettings>(dialog =>
			{
				Find<RadioButton>(dialog, "rdoPaste").Checked = true;
				Find<Button>(dialog, "btnOK").PerformClick();
			});
			// The drag ends at (500,100) on the canvas, where no shape lies, so the empty-target
			// dialog is the one that opens.
			Drag(extra.Controls.Find("pctExtra", true)[0], new Point(entry.Bounds.X + 20, entry.Bounds.Y + 20),
				canvas.Controls.Find("pctScreen", true)[0], new Point(500, 100), false);

			Assert.Equal(2, root.ChildItems.Count);
			// Pasting adds a new shape after a that shares a's soul instead of copying it.
			Assert.Same(a.Soul, root.ChildItems[1].Soul);
			// The extra view is a separate window and is closed on its own before the owner
			// window.
			GraphicsExtraView.CloseView();
			BusinessCommonResource.OwnerWindow.Close();
		}

		[Fact]
		public void DroppedUrlIsNamedFromTheInputBox()
		{
			var root = new BusinessFilerRectangle(Point.Empty, 1000, 1000);
			GraphicsNormalView canvas = OpenCanvas(root);
			var data = new DataObject();
			// The UniformResourceLocator format marks the drop as a link. The address itself is
			// supplied only as text.
			data.SetData("UniformResourceLocator", new MemoryStream());
			data.SetData(DataFormats.Text, "http://example.org/");
			Answer<GraphicsInputbox>(dialog =>
			{
				// The name typed here becomes both the new box's ID and its link's display name.
				Find<TextBox>(dialog, "txtAnswer").Text = "例";
				Find<Button>(dialog, "btnOK").PerformClick();
			});
			DropOn(canvas, data);

			var box = (BusinessFilerRectangle)Assert.Single(root.ChildItems);
			Assert.Equal("例", box.ID);
			Assert.Equal("例", Assert.Single(box.LinkedItems).DisplayName);
			BusinessCommonResource.OwnerWindow.Close();
		}

		[Fact]
		public void DroppedFolderTakesOnlyTheChosenExtensions()
		{
			// A unique folder holding one file of each of two extensions.
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "memo.txt"), "");
			File.WriteAllText(Path.Combine(dir, "photo.png"), "");
			var root = new BusinessFilerRectangle(Point.Empty, 1000, 1000);
			GraphicsNormalView canvas = OpenCanvas(root);
			Answer<DragDropSettings>(dialog =>
			{
				CheckedListBox extensions = Find<CheckedListBox>(dialog, "clbExtension");
				// IndexOf returns -1 if no entry has this label, and SetItemChecked(-1) then
				// throws ArgumentOutOfRangeException, so a renamed entry fails the test here.
				extensions.SetItemChecked(extensions.Items.IndexOf("文書  txt"), true);
				Find<Button>(dialog, "btnOK").PerformClick();
			});
			DropOn(canvas, new DataObject(DataFormats.FileDrop, new[] { dir }));

			var folder = (BusinessFilerRectangle)Assert.Single(root.ChildItems);
			// With only txt chosen, the folder shape gets memo.txt and photo.png is left out.
			Assert.Equal("memo.txt", Assert.Single(folder.ChildItems).ID);
			BusinessCommonResource.OwnerWindow.Close();
			// Recursive delete removes the folder and both files.
			Directory.Delete(dir, true);
		}
	}
}
