using System;
using System.Linq;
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
