/*
 * Lets the user choose paste or move-here for a drop on an empty spot: the constructor enables and
 * preselects the options the settings allow, and OK writes the choice into the settings' WhatDo.
 */
using System;
using System.Windows.Forms;

namespace SoulLinkMap
{
	/// <summary>
	/// 空いている場所へドロップされたアイテムを、貼り付けるか移動するかを選ぶダイアログ。
	/// </summary>
	public partial class ExtraListTargetEmptyDragDropSettings : BusinessFormBase
	{
		#region 変数

		/// <summary>
		/// 選択肢の可否と、OK 時に選んだ処理を受け取る設定データ。
		/// </summary>
		private BusinessExtraListTargetEmptyDragDropSettings _settings;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="settings">選択肢の可否。OK で閉じると WhatDo に選んだ処理が入る。</param>
		/// <param name="target">ドロップされたアイテムの説明（「… を ここに」）。</param>
		public ExtraListTargetEmptyDragDropSettings(BusinessExtraListTargetEmptyDragDropSettings settings, string target)
		{
			InitializeComponent();
			_settings = settings;
			lblTarget.Text = target;
			rdoPaste.Enabled = settings.EnablePaste;
			rdoMoveHere.Enabled = settings.EnableMoveHere;
			// 選べる最初の処理を選んでおく。どれも選べなければ OK できない
			rdoPaste.Checked = settings.EnablePaste;
			// Move-here is preselected only when paste is unavailable; for example EnablePaste
			// false and EnableMoveHere true checks rdoMoveHere.
			rdoMoveHere.Checked = !settings.EnablePaste && settings.EnableMoveHere;
			btnOK.Enabled = settings.EnablePaste || settings.EnableMoveHere;
		}

		#endregion

		#region イベント処理

		/// <summary>
		/// OK：選んだ処理を設定データに書き込む。
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// Anything other than paste is recorded as MoveHere.
			_settings.WhatDo = rdoPaste.Checked
				? BusinessExtraListTargetEmptyDragDropSettings.SelectedType.Paste
				: BusinessExtraListTargetEmptyDragDropSettings.SelectedType.MoveHere;
		}

		#endregion
	}
}
