using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SoulLinkMap.Tests
{
	/// <summary>Reaching controls of the program's forms and answering its modal dialogs (run under xvfb-run).</summary>
	static class FormHelpers
	{
		/// <summary>Creates the program's shared state as Main does, without confirmation prompts; returns the new root.</summary>
		public static IIncludeChildGraphics NewProgram()
		{
			Program.CreateCommonResource();
			BusinessCommonResource.Setting.ConfirmOnClose = false;
			BusinessCommonResource.Setting.ConfirmDelete = false;
			return BusinessCommonResource.RootNode;
		}

		/// <summary>Shows the owner window on this root; it opens its first canvas there, which is returned.</summary>
		public static GraphicsNormalView ShowProgram(IIncludeChildGraphics root)
		{
			BusinessCommonResource.RootNode = root;
			BusinessCommonResource.OwnerWindow.Show();
			return (GraphicsNormalView)BusinessCommonResource.OwnerWindow.MdiChildren[0];
		}

		public static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		/// <summary>Right-clicks a shape and clicks the named item of its own menu (under the named submenu if given).</summary>
		public static void ShapeMenu(GraphicsRectangle shape, string name, string sub = null)
		{
			Point p = shape.CenterOfGravity.XY;
			shape.OnMouseDown(new MouseEventArgs(MouseButtons.Right, 1, p.X, p.Y, 0));
			ToolStripItem item = sub == null ? shape.ContextMenu.Items[name] : ((ToolStripMenuItem)shape.ContextMenu.Items[sub]).DropDownItems[name];
			item.PerformClick();
			shape.ContextMenu.Close();
		}

		/// <summary>The node whose children are the entries the extra list shows.</summary>
		public static IIncludeChildGraphics ExtraListNode(GraphicsExtraView extra)
		{
			return (IIncludeChildGraphics)typeof(GraphicsExtraView).GetField("_extraNode", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(extra);
		}

		/// <summary>Answers the next modal dialog of type T from inside its own message loop (a timer: Mono raises no Idle in a loop nested in DoEvents).</summary>
		public static void Answer<T>(Action<T> answer) where T : Form
		{
			var timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(form => form.Visible);
				if (dialog == null) return;
				timer.Dispose();
				answer(dialog);
			};
			timer.Start();
		}
	}
}
