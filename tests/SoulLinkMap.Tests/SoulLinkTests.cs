/*
 * Drives the dialogs for sharing one soul between shapes and for adding SoulMates, all on a real
 * owner window. Each test creates a fresh map root, places named boxes on it, opens the canvas,
 * and registers dialog answers with Answer before invoking the menu handler that opens the dialog,
 * since the dialogs are modal. The owner window is closed in finally so the next test starts
 * clean.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static SoulLinkMap.Tests.FormHelpers;

namespace SoulLinkMap.Tests
{
	/// <summary>The soul-sharing and SoulMate dialog, opened from a shape's menu on the canvas (run under xvfb-run).</summary>
	public class SoulLinkTests
	{
		static IIncludeChildGraphics NewRoot()
		{
			// Returns the new map's root typed as a container, so the Box calls can add children
			// to it.
			return NewProgram();
		}

		/// <summary>Opens the owner window, whose first canvas shows the root with the shapes already on it.</summary>
		static GraphicsNormalView Open()
		{
			return ShowProgram(BusinessCommonResource.RootNode);
		}

		static BusinessFilerRectangle Box(IIncludeChildGraphics parent, string id, int x)
		{
			// Each box is 40 by 40 at y 10. Its ID is what Choose matches in the candidate grid.
			return new BusinessFilerRectangle(parent, new Point(x, 10), 40, 40) { ID = id };
		}

		/// <summary>Makes the candidate with this ID the current row, then presses the button.</summary>
		static void Choose(GraphicsSoulLinkSettings dialog, string id, string button)
		{
			DataGridView grid = Find<DataGridView>(dialog, "soulOfGraphicsListDataGridView");
			// Single throws unless exactly one row has the ID, and the match is case-sensitive, so
			// "apple" and "Apple" are different rows.
			grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(row => ((SoulOfGraphics)row.DataBoundItem).ID == id).Cells[0];
			Find<Button>(dialog, button).PerformClick();
		}

		/// <summary>Searches for the keyword, then hands the SoulMate dialog to pick.</summary>
		static void AnswerSearch(string keyword, Action<GraphicsSoulLinkSettings> pick)
		{
			// The SoulMate answer is registered inside the search handler before OK is pressed,
			// because pressing OK opens the SoulMate dialog.
			Answer<GraphicsKeywordSearchSettingsView>(search =>
			{
				Answer(pick);
				Find<TextBox>(search, "keyWordTextBox").Text = keyword;
				Find<Button>(search, "btnOK").PerformClick();
			});
		}

		[Fact]
		public void SoulSharingGivesBothBodiesOneSoulAndTheSoulOverviewFollows()
		{
			IIncludeChildGraphics root = NewRoot();
			try
			{
				// These IDs differ only in case. The test expects "Apple" to be offered as a
				// candidate.
				BusinessFilerRectangle a = Box(root, "apple", 10), b = Box(root, "Apple", 100);
				SoulOfGraphics aSoul = a.Soul;
				GraphicsNormalView canvas = Open();
				// a second canvas shows a's soul in the soul overview
				GraphicsNormalView overview = BusinessController.Controller.OpenView();
				// The second canvas shows a's soul in overlook style. After the sharing it must
				// point at b's soul instead.
				overview.Initialize(GraphicsNormalView.ViewStyleType.OverlookSoul, root, null, aSoul, new NodeHistoryList(root),
					false, false, 100, 0, 0, 0, false, 5, 5, 2, false, false, null, Point.Empty);
				canvas.Activate();

				string title = null;
				// The answer records the dialog title and picks b before the handler below opens
				// the dialog.
				Answer<GraphicsSoulLinkSettings>(dialog => { title = dialog.Text; Choose(dialog, "Apple", "btnSelect"); });
				// 「Soulを入れ替える」 on a
				typeof(GraphicsRectangle).GetMethod("OnDoTwinSoul_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(a, new object[] { null, null });

				Assert.Equal("'apple' のSoul共有の選択(1)", title);
				// a now uses b's soul, which counts both bodies.
				Assert.Same(b.Soul, a.Soul);
				Assert.Equal(2, b.Soul.BodyCount);
				Assert.Same(b.Soul, overview.OvSoulRealRootNode);
			}
			finally { BusinessCommonResource.OwnerWindow.Close(); }
		}

		[Fact]
		public void CancelLeavesTheSoulsApart()
		{
			IIncludeChildGraphics root = NewRoot();
			try
			{
				// Both boxes share the ID "apple". Choose must still find exactly one such row, so
				// a is not listed among its own candidates.
				BusinessFilerRectangle a = Box(root, "apple", 10), b = Box(root, "apple", 100);
				Open();
				string cancel = null;
				Answer<GraphicsSoulLinkSettings>(dialog => { cancel = Find<Button>(dialog, "btnCancel").Text; Choose(dialog, "apple", "btnCancel"); });
				typeof(GraphicsRectangle).GetMethod("OnDoTwinSoul_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(a, new object[] { null, null });

				Assert.Equal("キャンセル", cancel);
				Assert.NotSame(a.Soul, b.Soul);
			}
			finally { BusinessCommonResource.OwnerWindow.Close(); }
		}

		[Fact]
		public void SoulMatesAreChosenAmongTheKeywordSearchCandidates()
		{
			IIncludeChildGraphics root = NewRoot();
			try
			{
				// The keyword "fruit" should match only the two fruit boxes. "apple" (the shape
				// itself) and "stone" are left out.
				BusinessFilerRectangle a = Box(root, "apple", 10), x = Box(root, "fruit-x", 100), y = Box(root, "fruit-y", 200);
				Box(root, "stone", 300);
				Open();
				string[] candidates = null;
				bool stayedOpen = false;
				AnswerSearch("fruit", dialog =>
				{
					candidates = Find<DataGridView>(dialog, "soulOfGraphicsListDataGridView").Rows.Cast<DataGridViewRow>()
						.Select(row => ((SoulOfGraphics)row.DataBoundItem).ID).ToArray();
					// 継続選択 keeps the dialog open for the next pick, 選択 picks and closes
					Choose(dialog, "fruit-x", "btnAddSoulMate");
					// This is read after the first pick, while the dialog is still showing.
					stayedOpen = dialog.Visible;
					Choose(dialog, "fruit-y", "btnSelect");
				});
				// 「SoulMateを追加する」 on a
				a.OnDoAddSoulMate_Click(null, null);

				Assert.Equal(new[] { "fruit-x", "fruit-y" }, candidates);
				Assert.True(stayedOpen);
				Assert.True(a.Soul.SoulMateList.Exists(x.Soul) && a.Soul.SoulMateList.Exists(y.Soul));
				// The SoulMate link is recorded on both souls, not only on a's.
				Assert.True(y.Soul.SoulMateList.Exists(a.Soul));
			}
			finally { BusinessCommonResource.OwnerWindow.Close(); }
		}
	
		[Fact]
		public void TheExtraListAddsASoulMateToTheListedShape()
		{
			IIncludeChildGraphics root = NewRoot();
			try
			{
				BusinessFilerRectangle a = Box(root, "apple", 10), x = Box(root, "fruit-x", 100);
				Open();
				// Putting a in the copy list makes the extra view show an entry for it.
				BusinessCommonResource.CopyGraphicsList.Add(new CopyGraphics(a, root));
				GraphicsExtraView extra = BusinessController.Controller.OpenExtraView();
				var listed = ExtraListNode(extra);

				AnswerSearch("fruit", dialog => Choose(dialog, "fruit-x", "btnSelect"));
				// 「SoulMateを追加する」 on a's entry in the copy list
				((GraphicsRectangle)listed.ChildItems[0]).OnDoAddSoulMate_Click(null, null);

				Assert.True(a.Soul.SoulMateList.Exists(x.Soul));
			}
			finally { GraphicsExtraView.CloseView(); BusinessCommonResource.OwnerWindow.Close(); }
		}
	}
}
