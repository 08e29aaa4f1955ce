using System;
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
			NewProgram();
			return ShowProgram(root);
		}

		static void DropOn(GraphicsNormalView canvas, DataObject data)
		{
			Control screen = canvas.Controls.Find("pctScreen", true)[0];
			typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(screen, new object[] { new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.Link) });
		}

		static BusinessFilerRectangle Box(IIncludeChildGraphics parent, string id, int x, int y)
		{
			return new BusinessFilerRectangle(parent, new Point(x, y), 40, 40) { ID = id };
		}

		[Fact]
		public void AutoLayoutOrdersShapesById()
		{
			var root = new BusinessFilerRectangle(Point.Empty, 1000, 1000);
			var c = Box(root, "c", 300, 10);
			var a = Box(root, "a", 200, 200);
			var b = Box(root, "b", 10, 300);
			GraphicsNormalView canvas = OpenCanvas(root);
			Answer<GraphicsAutoLiningUpSettings>(dialog =>
			{
				Find<RadioButton>(dialog, "rdoAllItems").Checked = true;
				Find<CheckBox>(dialog, "chkTurnWhenExceedArea").Checked = false;
				Find<Button>(dialog, "btnOK").PerformClick();
			});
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
			shape.OnMouseDown(new MouseEventArgs(MouseButtons.Right, 1, 20, 20, 0));
			shape.ContextMenu.Items["OnEditLinkToList"].PerformClick();
			shape.ContextMenu.Close();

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
			string dead = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			var root = new BusinessFilerRectangle(Point.Empty, 1000, 1000);
			Box(root, "ok", 0, 0).LinkedItems.Add(new LinkTo(LinkType.LinkToFile, alive));
			Box(root, "ng", 60, 0).LinkedItems.Add(new LinkTo(LinkType.LinkToFile, dead));
			GraphicsNormalView canvas = OpenCanvas(root);
			string[] shown = null;
			Answer<GraphicsEditLinkToList>(dialog =>
			{
				shown = Find<DataGridView>(dialog, "grdLinkTo").Rows.Cast<DataGridViewRow>()
					.Select(row => row.Cells["colID"].FormattedValue + " " + row.Cells["colStatus"].FormattedValue).ToArray();
				dialog.Close();
			});
			canvas.DoCheckLinkToList();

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
				dialog.btnAddRow.PerformClick();
				name.Text = "attrOne";
				dialog.btnAddRow.PerformClick();
				name.Text = "attrTwo";
				dialog.btnClose.PerformClick();
			});
			box.OnMouseDown(new MouseEventArgs(MouseButtons.Right, 1, 30, 30, 0));
			box.ContextMenu.Items["OnEditAttribute"].PerformClick();
			box.ContextMenu.Close();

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
			dragged.Add(new GraphicsDragAndDrop(item, folder, root));
			Answer<ExtraListTargetEmptyDragDropSettings>(dialog =>
			{
				Find<RadioButton>(dialog, "rdoMoveHere").Checked = true;
				Find<Button>(dialog, "btnOK").PerformClick();
			});
			DropOn(canvas, new DataObject(dragged));

			Assert.Contains(item, root.ChildItems);
			Assert.DoesNotContain(item, folder.ChildItems);
			BusinessCommonResource.OwnerWindow.Close();
		}

		[Fact]
		public void DroppedUrlIsNamedFromTheInputBox()
		{
			var root = new BusinessFilerRectangle(Point.Empty, 1000, 1000);
			GraphicsNormalView canvas = OpenCanvas(root);
			var data = new DataObject();
			data.SetData("UniformResourceLocator", new MemoryStream());
			data.SetData(DataFormats.Text, "http://example.org/");
			Answer<GraphicsInputbox>(dialog =>
			{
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
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "memo.txt"), "");
			File.WriteAllText(Path.Combine(dir, "photo.png"), "");
			var root = new BusinessFilerRectangle(Point.Empty, 1000, 1000);
			GraphicsNormalView canvas = OpenCanvas(root);
			Answer<DragDropSettings>(dialog =>
			{
				CheckedListBox extensions = Find<CheckedListBox>(dialog, "clbExtension");
				extensions.SetItemChecked(extensions.Items.IndexOf("文書  txt"), true);
				Find<Button>(dialog, "btnOK").PerformClick();
			});
			DropOn(canvas, new DataObject(DataFormats.FileDrop, new[] { dir }));

			var folder = (BusinessFilerRectangle)Assert.Single(root.ChildItems);
			Assert.Equal("memo.txt", Assert.Single(folder.ChildItems).ID);
			BusinessCommonResource.OwnerWindow.Close();
			Directory.Delete(dir, true);
		}
	}
}
