/*
 * Supplies an event-args type that carries a filter option and filter text, and a base form that
 * paints double-buffered and turns Ctrl+Tab into a window switch. The switch goes through
 * BusinessUtil with the current BusinessCommonResource.ActiveWindow.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SoulLinkMap
{
	#region DoWikipediaFilterEventArgs

	public class DoWikipediaFilterEventArgs : EventArgs
	{
		protected WikipediaFilterOptionType _filterOption;
		protected string _filter;

		public DoWikipediaFilterEventArgs(WikipediaFilterOptionType filterOption, string filter)
		{
			_filterOption = filterOption;
			_filter = filter;
		}

		public WikipediaFilterOptionType FilterOption
		{
			get
			{
				return (_filterOption);
			}
		}

		public string Filter
		{
			get
			{
				return (_filter);
			}
		}
	}

	#endregion

	#region BusinessFormBase

	public class BusinessFormBase : Form
	{
		#region Virtual Key Codes

		protected const int VK_SHIFT = 0x10;
		protected const int VK_CONTROL = 0x11;
		protected const int VK_ALT = 0x12;

		#endregion

		#region Wrapper Methods

		/// <summary>
		/// Native key-state query, callable by derived forms with the VK_ codes above.
		/// </summary>
		[DllImport("user32.dll")]
		protected static extern short GetAsyncKeyState(int nVirtKey);

		#endregion

		#region BusinessFormBase - Constructor

		public BusinessFormBase()
		{
			// All painting happens in WmPaint through an off-screen buffer, which avoids flicker.
			SetStyle(
				ControlStyles.UserPaint |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer,	true);
			// Applies the new styles to the existing window handle right away.
			UpdateStyles();
		}

		#endregion

		#region BusinessFormBase - Event Handling

		protected override bool ProcessCmdKey(
			ref Message msg, Keys keyData)
		{
			// Keys.KeyCode strips the Ctrl, Shift and Alt bits, so Ctrl+Shift+Tab also matches and
			// switches backward.
			Keys absKeyData =
				keyData & Keys.KeyCode;
			if(((keyData & Keys.Control) == Keys.Control)
				&& absKeyData == Keys.Tab)
			{
				BusinessUtil.DoSwitchWindow(
					BusinessCommonResource.ActiveWindow, true, (keyData & Keys.Shift) != Keys.Shift);
				// Returning true marks the key as handled, so focused controls never receive
				// Ctrl+Tab.
				return (true);
			}
			return (base.ProcessCmdKey(ref msg, keyData));
		}

		#endregion
	}

	#endregion
}
