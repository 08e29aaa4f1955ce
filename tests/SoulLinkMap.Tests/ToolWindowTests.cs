/*
 * Tests the tool windows around the canvas: the draw palette, the keyword search with its result
 * list, and the SoulMate, message and style editors. Palette and search tests open the owner
 * window on a new map first, because their actions land on the active canvas and the shared root
 * node. The editor tests use plain rectangles and the views' static ShowView and View members,
 * which hold one open instance. Every window opened is closed in finally.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static SoulLinkMap.Tests.FormHelpers;

namespace SoulLinkMap.Tests
{
	public class ToolWindowTests
	{
		/// <summary>Starts the owner window on a new map; it opens one canvas on the root node.</summary>
		static GraphicsNormalView OpenCanvas()
		{
			return ShowProgram(NewProgram());
		}

		[Fact]
		public void PaletteRectangleIsCreatedOnTheActiveCanvas()
		{
			OpenCanvas();
			GraphicsDrawToolView palette = BusinessController.Controller.OpenDrawToolView();
			try
			{
				// Clicking the palette button creates the shape directly on the root node of the
				// active canvas.
				Find<ToolStrip>(palette, "toolStripPalette").Items["btnRectangle"].PerformClick();

				// Assert.Single fails unless the root has exactly one child, and returns that
				// child. The new shape comes out selected.
				IGraphicsBase created = Assert.Single(BusinessCommonResource.RootNode.ChildItems);
				Assert.IsType<BusinessFilerRectangle>(created);
				Assert.True(created.Selected);
			}
			finally
			{
				palette.Close();
				BusinessCommonResource.OwnerWindow.Close();
			}
		}

		[Fact]
		public void PaletteCopyStyleSetsCanvasModeAndPasteReleasesCopy()
		{
			GraphicsNormalView canvas = OpenCanvas();
			GraphicsDrawToolView palette = BusinessController.Controller.OpenDrawToolView();
			try
			{
				ToolStrip strip = Find<ToolStrip>(palette, "toolStripPalette");
				strip.Items["btnCopyStyle"].PerformClick();
				// Copy style mode is visible as a non-default cursor on the canvas picture box.
				Assert.NotEqual(Cursors.Default, Find<PictureBox>(canvas, "pctScreen").Cursor);

				strip.Items["btnPasteStyle"].PerformClick();
				// Pressing paste unchecks copy, so only one of the two modes is checked at a time.
				Assert.False(((ToolStripButton)strip.Items["btnCopyStyle"]).Checked);
				Assert.True(((ToolStripButton)strip.Items["btnPasteStyle"]).Checked);
			}
			finally
			{
				palette.Close();
				BusinessCommonResource.OwnerWindow.Close();
			}
		}

		[Fact]
		public void EnterInTheKeywordBoxSearchesAndTheReusedResultListShowsTheHit()
		{
			OpenCanvas();
			// The shared result list is replaced with an empty one before searching.
			BusinessCommonResource.KeywordResultList = new GraphicsBaseList();
			// Constructing the rectangle with the root as parent puts it on the map without any
			// further Add.
			new BusinessFilerRectangle(BusinessCommonResource.RootNode, Point.Empty, 40, 40) { ID = "banana" };
			GraphicsKeywordSearchSettingsView search = BusinessController.Controller.OpenKeywordSearchView();
			try
			{
				// No keyword finds nothing: the result list opens empty and the search stays open.
				Find<Button>(search, "btnOK").PerformClick();
				TextBox keyword = Find<TextBox>(search, "keyWordTextBox");
				keyword.Text = "an";
				// OnKeyDown is protected, so reflection raises it as a real Enter key press would.
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(keyword, new object[] { new KeyEventArgs(Keys.Enter) });

				// The result view is the static instance already opened by the empty search. "an"
				// occurs in "banana", so the title reports 1 hit.
				GraphicsExtractListView result = GraphicsExtractListView.View;
				Assert.Equal("an の 検索結果 1 件", result.Text);
				Assert.Equal("banana", Find<DataGridView>(result, "graphicsBaseListDataGridView").Rows[0].Cells["iDDataGridViewTextBoxColumn1"].FormattedValue);
			}
			finally
			{
				GraphicsKeywordSearchSettingsView.CloseView();
				// The result view may be missing if the test fails before the search ran, hence
				// the null check.
				if (GraphicsExtractListView.View != null) GraphicsExtractListView.View.Close();
				BusinessCommonResource.OwnerWindow.Close();
			}
		}

		[Fact]
		public void SoulMateIsEditedThenRemovedOnBothSides()
		{
			var a = new GraphicsRectangle(Point.Empty, 10, 10);
			var b = new GraphicsRectangle(new Point(50, 0), 10, 10);
			// A single COOPERATION link gives the list view exactly one row, at index 0.
			a.Soul.AddSoulMate(b.Soul, SoulMateTypes.COOPERATION);
			GraphicsEditSoulMateView.ShowView(null, a.Soul);
			GraphicsEditSoulMateView view = GraphicsEditSoulMateView.View;
			try
			{
				ListView list = Find<ListView>(view, "lvwSoulMate");
				list.Items[0].Selected = true;
				// The chosen type, OPPOSITION, is shown in the row's second column as "対立" after
				// the update.
				Find<ComboBox>(view, "cmbSoulMateType").SelectedValue = SoulMateTypes.OPPOSITION;
				Find<TextBox>(view, "txtMessage").Text = "ライバル";
				Find<Button>(view, "btnUpdate").PerformClick();

				SoulMate mate = Assert.Single(a.Soul.SoulMateList);
				Assert.Equal(SoulMateTypes.OPPOSITION, mate.SoulMateType);
				Assert.Equal("ライバル", mate.Message);
				Assert.Equal("対立", list.Items[0].SubItems[1].Text);

				// The row is selected again before removing it.
				list.Items[0].Selected = true;
				Find<Button>(view, "btnRemove").PerformClick();

				// Removing the row clears the link from both souls and from the list view.
				Assert.Empty(a.Soul.SoulMateList);
				Assert.Empty(b.Soul.SoulMateList);
				Assert.Empty(list.Items);
			}
			finally
			{
				view.Close();
			}
		}

		[Fact]
		public void MessageViewTurnedToAnotherBodyLeavesTheFirstMessage()
		{
			BusinessCommonResource.Setting = new BusinessSettings();
			var a = new GraphicsRectangle(Point.Empty, 10, 10) { Message = "apple" };
			var b = new GraphicsRectangle(new Point(50, 0), 10, 10);
			GraphicsEditMessageView.ShowView(null, a);
			GraphicsEditMessageView view = GraphicsEditMessageView.View;
			try
			{
				// The second ShowView retargets the same open view to b. The text typed afterwards
				// goes to b only, and a keeps "apple".
				GraphicsEditMessageView.ShowView(null, b);
				Find<TextBox>(view, "txtMessage").Text = "banana";

				Assert.Equal("apple", a.Message);
				Assert.Equal("banana", b.Message);
			}
			finally
			{
				view.Close();
			}
		}

		[Fact]
		public void StyleIsAppliedToBothShapesAndUntouchedDifferencesStay()
		{
			var a = new GraphicsRectangle(Point.Empty, 10, 10) { IDColor = Color.Blue };
			var b = new GraphicsRectangle(new Point(50, 0), 10, 10) { IDColor = Color.Green };
			var list = new GraphicsBaseList();
			list.Add(a);
			list.Add(b);
			GraphicsEditStyleView.ShowView(null, list);
			GraphicsEditStyleView view = GraphicsEditStyleView.View;
			try
			{
				// Only the frame colour and width are edited before Apply is pressed.
				Find<ComboBox>(view, "cmbOutsideFrameColor").SelectedValue = Color.Red;
				Find<NumericUpDown>(view, "numOutsideFrameWidth").Value = 3;
				Find<Button>(view, "btnApply").PerformClick();

				Assert.Equal(Color.Red, a.OutsideFrameColor);
				Assert.Equal(Color.Red, b.OutsideFrameColor);
				Assert.Equal(3, a.OutsideFrameWidth);
				Assert.Equal(3, b.OutsideFrameWidth);
				// The ID colours differed and were not touched, so each shape keeps its own.
				Assert.Equal(Color.Blue, a.IDColor);
				Assert.Equal(Color.Green, b.IDColor);
			}
			finally
			{
				view.Close();
			}
		}
	}
}
