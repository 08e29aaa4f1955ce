/*
 * Loads the folder-import settings into the controls and writes the checkbox, count and extension
 * choices back only in the OK handler. The two pattern grids wrap the settings' own lists in
 * BindingList, so added, edited or deleted rows change those lists directly, and OK then drops
 * rows with an empty pattern. Option_CheckedChanged enables dependent controls only while their
 * parent option is on.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SoulLinkMap
{
	/// <summary>
	/// フォルダをドロップした時の取り込み方（サブフォルダ・除外フォルダ・ファイル名・拡張子）を指定するダイアログ。
	/// </summary>
	public partial class DragDropSettings : BusinessFormBase
	{
		#region 変数

		/// <summary>
		/// 取り込み設定。OK で閉じた時に書き込む（パターンの一覧は直接編集する）。
		/// </summary>
		private BusinessDragDropSettings _settings;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="settings">取り込み設定。</param>
		public DragDropSettings(BusinessDragDropSettings settings)
		{
			InitializeComponent();
			_settings = settings;
			chkDoNestedLoop.Checked = settings.DoNestedLoop;
			// MaxNestCount must lie within the control's 0 to 999 range, or setting Value throws.
			nudMaxNestCount.Value = settings.MaxNestCount;
			chkDoContainFile.Checked = settings.DoContainFile;
			chkAllocateGraphicsPerFile.Checked = settings.AllocateGraphicsPerFile;
			// Without this the grid would add a column per public property; only the three
			// designer columns, bound by DataPropertyName, are wanted.
			grdExclusionDirectory.AutoGenerateColumns = false;
			grdExclusionDirectory.DataSource = new BindingList<SearchPattern>(settings.ExclusionDirectoryList);
			grdSearchFilePattern.AutoGenerateColumns = false;
			grdSearchFilePattern.DataSource = new BindingList<SearchPattern>(settings.SearchFilePatternList);
			foreach (BusinessSelectableExtension extension in settings.ExtensionList)
			{
				clbExtension.Items.Add(extension.Classification + "  " + extension.Extension, extension.Selected);
			}
			// Setting Checked above raises CheckedChanged only when the value changes, so this
			// call sets the enabled state for every starting combination.
			Option_CheckedChanged(this, EventArgs.Empty);
		}

		#endregion

		#region イベント処理

		/// <summary>
		/// 意味を持たない項目を使用不可にする。
		/// </summary>
		private void Option_CheckedChanged(object sender, EventArgs e)
		{
			nudMaxNestCount.Enabled = chkDoNestedLoop.Checked;
			chkAllocateGraphicsPerFile.Enabled = chkDoContainFile.Checked;
		}

		/// <summary>
		/// OK：指定内容を取り込み設定に書き込む。
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			_settings.DoNestedLoop = chkDoNestedLoop.Checked;
			_settings.MaxNestCount = (int)nudMaxNestCount.Value;
			_settings.DoContainFile = chkDoContainFile.Checked;
			_settings.AllocateGraphicsPerFile = chkAllocateGraphicsPerFile.Checked;
			// 空のパターン行は除く（SearchPatternList は null のパターンを照合できない）
			_settings.ExclusionDirectoryList.RemoveAll(pattern => string.IsNullOrEmpty(pattern.ParameterValue));
			_settings.SearchFilePatternList.RemoveAll(pattern => string.IsNullOrEmpty(pattern.ParameterValue));
			// List box item i was added from ExtensionList[i], so the indexes line up as long as
			// neither list is reordered.
			for (int i = 0; i < _settings.ExtensionList.Count; i++)
			{
				_settings.ExtensionList[i].Selected = clbExtension.GetItemChecked(i);
			}
		}

		#endregion
	}
}
