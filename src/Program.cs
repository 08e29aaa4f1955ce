using System;
using System.Windows.Forms;

namespace SoulLinkMap
{
	/// <summary>
	/// プログラムの開始点
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
		}
	}
}
