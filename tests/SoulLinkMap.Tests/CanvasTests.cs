/*
 * Drives the map canvas through its shortcut keys, shape menus, tool palette, main menu and
 * history window. Keys reach it by calling the protected OnKeyDown and ProcessCmdKey through
 * reflection, so no real input, focus or message loop is needed. Every test starts from new shared
 * state through Open, which rebuilds BusinessCommonResource and shows the owner window, and closes
 * that window in finally so the next test does not see the last one's canvases. The checks read
 * the shared tree under the root, the copy list and the active window, as well as each canvas's
 * current node and history.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static SoulLinkMap.Tests.FormHelpers;

namespace SoulLinkMap.Tests
{
	/// <summary>The map canvas, driven by its shortcut keys as the program's key handling joins it (run under xvfb-run).</summary>
	public class CanvasTests
	{
		/// <summary>Opens the owner window, which opens the first canvas on a new root.</summary>
		static GraphicsNormalView Open(out IIncludeChildGraphics root)
		{
			root = NewProgram();
			return ShowProgram(root);
		}

		/// <summary>
		/// Opens one more canvas through the controller on the given node, with a history that
		/// starts at that node. The 100 sits where the saved-map test reads 150 back as CanvasRate.
		/// send and receive choose whether this canvas passes its current-node changes on or
		/// follows them.
		/// </summary>
		static GraphicsNormalView OpenSecond(IIncludeChildGraphics node, bool send, bool receive)
		{
			GraphicsNormalView view = BusinessController.Controller.OpenView();
			view.Initialize(GraphicsNormalView.ViewStyleType.Normal, node, null, null, new NodeHistoryList(node),
				send, receive, 100, 0, 0, 0, false, 5, 5, 2, false, false, null, Point.Empty);
			return view;
		}

		/// <summary>
		/// keyData joins modifiers and key, e.g. Keys.Control | Keys.U, so the handler sees them as
		/// one press.
		/// </summary>
		static void Press(Form canvas, Keys keyData)
		{
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(canvas, new object[] { new KeyEventArgs(keyData) });
		}

		/// <summary>A box with one child box under the root, selected.</summary>
		static BusinessFilerRectangle BoxWithChild(IIncludeChildGraphics root)
		{
			// The child below is attached only by passing box as its parent, so the discarded
			// object stays reachable as box.ChildItems[0].
			var box = new BusinessFilerRectangle(root, new Point(10, 10), 40, 40) { ID = "box" };
			new BusinessFilerRectangle(box, new Point(5, 5), 20, 20) { ID = "child" };
			// Enter, Delete and Ctrl+C act on the selection, so the tests that use this box rely
			// on it being selected.
			box.Selected = true;
			return box;
		}

		static void Close()
		{
			// Closing the owner also closes its MDI child canvases.
			BusinessCommonResource.OwnerWindow.Close();
		}

		[Fact]
		public void CtrlUCreatesARectangleWithItsIdEditorOnTheCanvas()
		{
			GraphicsNormalView canvas = Open(out IIncludeChildGraphics root);
			try
			{
				// Ctrl+U adds a rectangle under the canvas's current node, which is the root here.
				Press(canvas, Keys.Control | Keys.U);

				var created = Assert.IsAssignableFrom<GraphicsRectangle>(Assert.Single(root.ChildItems));
				Assert.True(created.Selected);
				// the shape's ID editor reached the canvas through the hooked OnEditId event
				Assert.Contains(canvas.Controls.Find("idTextBox", true), c => c is TextBox);
			}
			finally { Close(); }
		}

		[Fact]
		public void EnterInTheIdEditorClosesItAndGivesTheKeysBackToTheCanvas()
		{
			GraphicsNormalView canvas = Open(out IIncludeChildGraphics root);
			try
			{
				Press(canvas, Keys.Control | Keys.U);
				var editor = (TextBox)canvas.Controls.Find("idTextBox", true)[0];
				editor.Text = "a";
				// 0x100 is WM_KEYDOWN, so the text box sees Enter as a real key message.
				Message enter = Message.Create(editor.Handle, 0x100, (IntPtr)Keys.Return, IntPtr.Zero);
				typeof(TextBox).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(editor, new object[] { enter, Keys.Return });

				// Enter commits the typed text as the shape's ID, disposes the editor and hands
				// focus back to the drawing surface.
				Assert.True(editor.IsDisposed);
				Assert.Equal("a", root.ChildItems[0].ID);
				Assert.True(canvas.Controls.Find("pctScreen", true)[0].Focused);
			}
			finally { Close(); }
		}

		[Fact]
		public void EnterDivesIntoTheSelectedBoxAndAltArrowsWalkTheHistory()
		{
			GraphicsNormalView canvas = Open(out IIncludeChildGraphics root);
			try
			{
				BusinessFilerRectangle box = BoxWithChild(root);

				// Enter dives into the selected box, which adds it to the history after the root,
				// giving two entries.
				Press(canvas, Keys.Enter);
				Assert.Same(box, canvas.CurrentNode);
				Assert.Equal(2, canvas.NodeHistoryList.Count);

				Press(canvas, Keys.Alt | Keys.Left);
				Assert.Same(root, canvas.CurrentNode);
				// A second Alt+Left stays on the root, since nothing comes before the first entry.
				Press(canvas, Keys.Alt | Keys.Left);
				Assert.Same(root, canvas.CurrentNode);

				// Going back keeps the forward entry, so Alt+Right returns to the box.
				Press(canvas, Keys.Alt | Keys.Right);
				Assert.Same(box, canvas.CurrentNode);
			}
			finally { Close(); }
		}

		[Fact]
		public void DeletingABoxWithChildrenSendsAnotherCanvasShowingItBackToTheRoot()
		{
			GraphicsNormalView canvas = Open(out IIncludeChildGraphics root);
			try
			{
				BusinessFilerRectangle box = BoxWithChild(root);
				IGraphicsBase child = box.ChildItems[0];
				// Neither sends nor receives, so its move to the root can come only from the
				// deletion.
				GraphicsNormalView other = OpenSecond(box, false, false);

				Press(canvas, Keys.Delete);

				// the box leaves the tree and releases its child with it
				Assert.DoesNotContain(box, root.ChildItems);
				Assert.Empty(box.ChildItems);
				Assert.DoesNotContain(child, GraphicsBaseList.Items(root));
				Assert.Same(root, other.CurrentNode);
				// No history entry of the other canvas may still point at the deleted box.
				Assert.DoesNotContain(other.NodeHistoryList, h => box.Equals(h.NodeValue));
			}
			finally { Close(); }
		}

		[Fact]
		public void CtrlCAndCtrlVPasteAClonePassingThroughTheCopyList()
		{
			GraphicsNormalView canvas = Open(out IIncludeChildGraphics root);
			try
			{
				BusinessFilerRectangle box = BoxWithChild(root);

				Press(canvas, Keys.Control | Keys.C);
				// The copy list holds the original box itself; the clone is made only when
				// pasting.
				Assert.Same(box, Assert.Single(BusinessCommonResource.CopyGraphicsList).Graphics);

				Press(canvas, Keys.Control | Keys.V);
				Assert.Equal(2, root.ChildItems.Count);
				// The paste is added after the box, keeps its ID "box" and takes the selection
				// from it.
				IGraphicsBase pasted = root.ChildItems[1];
				Assert.NotSame(box, pasted);
				Assert.Equal("box", pasted.ID);
				Assert.True(pasted.Selected);
				Assert.False(box.Selected);
			}
			finally { Close(); }
		}

		[Fact]
		public void ACurrentNodeChangeReachesOnlyTheCanvasThatReceives()
		{
			GraphicsNormalView first = Open(out IIncludeChildGraphics root);
			try
			{
				BusinessFilerRectangle box = BoxWithChild(root);
				// Both canvases start on the root. Only the sender passes its changes on and only
				// the receiver follows them, and the receiver's title carries the marker "(受)".
				GraphicsNormalView sender = OpenSecond(root, true, false);
				GraphicsNormalView receiver = OpenSecond(root, false, true);
				Assert.Contains("(受)", receiver.Text);

				// Enter dives into the selected box. The receiver follows, while the first canvas
				// stays on the root.
				Press(sender, Keys.Enter);

				Assert.Same(box, sender.CurrentNode);
				Assert.Same(box, receiver.CurrentNode);
				Assert.Same(root, first.CurrentNode);
			}
			finally { Close(); }
		}

		[Fact]
		public void TheShapeMenuOrderMovesAShapeAmongItsSiblings()
		{
			GraphicsNormalView canvas = Open(out IIncludeChildGraphics root);
			try
			{
				// Three rectangles a, b and c with priorities 1, 2 and 3 in the order they were
				// made.
				for (int i = 0; i < 3; i++) Press(canvas, Keys.Control | Keys.U);
				var a = (GraphicsRectangle)root.ChildItems[0];
				IGraphicsBase b = root.ChildItems[1], c = root.ChildItems[2];

				// Top gives a the highest number: b=1, c=2, a=3. Down then swaps it with c, and
				// Bottom gives it 1.
				ShapeMenu(a, "OnChangePriorityTop", "OnChangePriority");
				Assert.Equal(new[] { 1, 2, 3 }, new[] { b.Priority, c.Priority, a.Priority });
				ShapeMenu(a, "OnChangePriorityDown", "OnChangePriority");
				Assert.Equal(new[] { 1, 2, 3 }, new[] { b.Priority, a.Priority, c.Priority });
				ShapeMenu(a, "OnChangePriorityBottom", "OnChangePriority");
				Assert.Equal(new[] { 1, 2, 3 }, new[] { a.Priority, b.Priority, c.Priority });
			}
			finally { Close(); }
		}

		[Fact]
		public void DeleteOnTheShapeMenuRemovesThatShapeOnly()
		{
			GraphicsNormalView canvas = Open(out IIncludeChildGraphics root);
			try
			{
				Press(canvas, Keys.Control | Keys.U);
				Press(canvas, Keys.Control | Keys.U);
				var first = (GraphicsRectangle)root.ChildItems[0];
				IGraphicsBase second = root.ChildItems[1];

				// OnDoDelete on the shape's own menu removes that shape only, and its sibling
				// stays.
				ShapeMenu(first, "OnDoDelete");

				Assert.Same(second, Assert.Single(root.ChildItems));
			}
			finally { Close(); }
		}

		[Fact]
		public void APaletteShapeKeepsItsIdEditorOpenOnTheCanvas()
		{
			GraphicsNormalView canvas = Open(out IIncludeChildGraphics root);
			// Clicking the ellipse button adds an ellipse under the canvas's current node, the
			// root. Unlike Enter on a new rectangle's editor, this leaves the ID editor open.
			GraphicsDrawToolView palette = BusinessController.Controller.OpenDrawToolView();
			try
			{
				((ToolStrip)palette.Controls.Find("toolStripPalette", true)[0]).Items["btnEllipse"].PerformClick();

				Assert.IsType<BusinessFilerEllipse>(Assert.Single(root.ChildItems));
				Assert.Contains(canvas.Controls.Find("idTextBox", true), c => !c.IsDisposed);
			}
			finally { palette.Close(); Close(); }
		}

		[Fact]
		public void TheHistoryWindowListsTheVisitedNodesAndARowMovesTheCanvas()
		{
			GraphicsNormalView canvas = Open(out IIncludeChildGraphics root);
			try
			{
				// After Enter the history holds the root in row 0 and the box in row 1.
				BoxWithChild(root);
				Press(canvas, Keys.Enter);
				canvas.DoNodeHistory();
				// Application.OpenForms finds the history window by its form name.
				DataGridView grid = ((GraphicsNodeHistory)Application.OpenForms["GraphicsNodeHistory"]).NodeHistorydataGridView;

				Assert.Equal(canvas.NodeHistoryList[1].NodeKey, grid.Rows[1].Cells[0].Value);
				// Making row 0 the current cell moves the canvas back to the root.
				grid.CurrentCell = grid.Rows[0].Cells[0];
				Assert.Same(root, canvas.CurrentNode);
			}
			finally { Close(); }
		}

		[Fact]
		public void TheZOrderMenuShowsAndHidesTheOrderOfEveryItem()
		{
			Open(out IIncludeChildGraphics root);
			try
			{
				BusinessFilerRectangle box = BoxWithChild(root);
				var view = (ToolStripMenuItem)BusinessCommonResource.OwnerWindow.MainMenuStrip.Items["toolStripMainMenuItemView"];
				ToolStripItem zOrder = view.DropDownItems["toolStripMainMenuItemDisplayZOrder"];

				// The first click turns DisplayPriority on for every item, nested children
				// included, and the second click turns it off.
				zOrder.PerformClick();
				Assert.True(box.DisplayPriority && box.ChildItems[0].DisplayPriority);
				zOrder.PerformClick();
				Assert.False(box.DisplayPriority || box.ChildItems[0].DisplayPriority);
			}
			finally { Close(); }
		}

		[Fact]
		public void CtrlTabSwitchesToTheNextCanvasAndCtrlShiftTabToThePreviousOne()
		{
			Open(out IIncludeChildGraphics root);
			try
			{
				OpenSecond(root, false, false);
				OpenSecond(root, false, false);
				// Three canvases. Each pass starts from canvases[1], so one direction should reach
				// canvases[2] and the other canvases[0].
				Form[] canvases = BusinessCommonResource.OwnerWindow.MdiChildren;
				MethodInfo processCmdKey = typeof(BusinessFormBase).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic);
				foreach (Keys keys in new[] { Keys.Control | Keys.Tab, Keys.Control | Keys.Shift | Keys.Tab })
				{
					canvases[1].Activate();
					// Set before the key is sent: the switch window runs its own modal loop and
					// blocks ProcessCmdKey until this timer presses Return in it.
					Answer<GraphicsSwitchWindow>(w => typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(w, new object[] { new KeyEventArgs(Keys.Return) }));
					Message msg = Message.Create(canvases[1].Handle, 0x100, (IntPtr)Keys.Tab, IntPtr.Zero);
					processCmdKey.Invoke(canvases[1], new object[] { msg, keys });
					// Ctrl+Tab picks the next canvas and Ctrl+Shift+Tab the previous one.
					Assert.Same(canvases[(keys & Keys.Shift) == Keys.Shift ? 0 : 2], BusinessCommonResource.ActiveWindow);
				}
			}
			finally { Close(); }
		}
	}
}
