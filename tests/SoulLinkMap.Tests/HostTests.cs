/*
 * Checks that GetAsyncKeyState, reached through BusinessFormBase, reports a key that xdotool holds
 * down on the display. A negative result means the key is down and zero means it is up.
 */
using System.Diagnostics;
using Xunit;

namespace SoulLinkMap.Tests
{
	public class HostTests
	{
		/// <summary>
		/// The subclass exists only to expose the protected key-state call and virtual key codes to
		/// the test.
		/// </summary>
		class KeyStateProbe : BusinessFormBase
		{
			public static short Control { get { return GetAsyncKeyState(VK_CONTROL); } }
			public static short Shift { get { return GetAsyncKeyState(VK_SHIFT); } }
		}

		static void Xdotool(string args)
		{
			Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }).WaitForExit();
		}

		[Fact]
		public void GetAsyncKeyStateReportsAKeyHeldOnTheDisplay()
		{
			Assert.Equal(0, KeyStateProbe.Control);
			Xdotool("keydown Control_L");
			try
			{
				Assert.True(KeyStateProbe.Control < 0);
				Assert.Equal(0, KeyStateProbe.Shift);
			}
			finally
			{
				Xdotool("keyup Control_L");
			}
			Assert.Equal(0, KeyStateProbe.Control);
		}
	}
}
