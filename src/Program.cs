/*
 * The program keeps its shared objects on BusinessCommonResource and its settings as four XML
 * files in a per-user folder. Main creates all shared objects, loads the settings into them, runs
 * the owner window and saves the settings once the window's loop returns. LoadSettings calls Load
 * on objects that CreateCommonResource makes, so creation must come first. The tests call
 * CreateCommonResource directly to get the same fresh state without Main.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace SoulLinkMap
{
	/// <summary>
	/// プログラムの開始点
	/// </summary>
	static class Program
	{
		/// <summary>設定ファイルを置くフォルダ（ユーザーごと）</summary>
		public static readonly string SettingsFolder =
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SoulLinkMap");

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for OLE drag-and-drop and the clipboard,
		/// which the drop tests use.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			// This must run before any window is created, which is why it comes before
			// CreateCommonResource.
			Application.SetCompatibleTextRenderingDefault(false);
			CreateCommonResource();
			LoadSettings();
			// Run blocks until the owner window closes. If an exception leaves Run, the save below
			// is skipped.
			Application.Run(BusinessCommonResource.OwnerWindow);
			SaveSettings();
		}

		/// <summary>
		/// 共通リソースを生成する（最初のウィンドウを開く前に全て揃える）
		/// </summary>
		public static void CreateCommonResource()
		{
			BusinessCommonResource.Setting = new BusinessSettings();
			BusinessCommonResource.ShortcutKeySettings = new BusinessShortcutKeySettings();
			BusinessCommonResource.ExtensionSettings = new BusinessSelectableExtensionList();
			BusinessCommonResource.ExecSettings = new ExecList();
			// The tests replace RootNode before showing the owner window, so the window opens its
			// first canvas on that node.
			BusinessCommonResource.RootNode = GraphicsOwnerWindow.CreateRootNode();
			BusinessCommonResource.CopyGraphicsList = new CopyGraphicsList();
			BusinessCommonResource.KeywordResultList = new GraphicsBaseList();
			BusinessCommonResource.PageSettings = new PageSettings();
			// The owner window is created last, after every other shared object exists.
			BusinessCommonResource.OwnerWindow = new GraphicsOwnerWindow();
		}

		/// <summary>設定を読み込む</summary>
		public static void LoadSettings()
		{
			BusinessCommonResource.Setting.Load(SettingsFile("Settings"));
			BusinessCommonResource.ShortcutKeySettings.Load(SettingsFile("ShortcutKeySettings"));
			BusinessCommonResource.ExtensionSettings.Load(SettingsFile("ExtensionSettings"));
			BusinessCommonResource.ExecSettings.Load(SettingsFile("ExecSettings"));
		}

		/// <summary>設定を保存する</summary>
		public static void SaveSettings()
		{
			// On a first run the folder does not exist yet. CreateDirectory makes it, and does
			// nothing when it already exists. LoadSettings does not create it.
			Directory.CreateDirectory(SettingsFolder);
			BusinessCommonResource.Setting.Save(SettingsFile("Settings"));
			BusinessCommonResource.ShortcutKeySettings.Save(SettingsFile("ShortcutKeySettings"));
			BusinessCommonResource.ExtensionSettings.Save(SettingsFile("ExtensionSettings"));
			BusinessCommonResource.ExecSettings.Save(SettingsFile("ExecSettings"));
		}

		private static string SettingsFile(string name)
		{
			// For example, "Settings" becomes the file Settings.xml in the SoulLinkMap folder
			// under the user's application data.
			return Path.Combine(SettingsFolder, name + ".xml");
		}
	}
}
