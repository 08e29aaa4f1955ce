/*
 * Enables one radio button per drop action from the settings' flags, checks the first enabled one,
 * and on OK writes the checked button's index back into the settings as the chosen action. The
 * button order therefore has to match the SelectedType enum.
 */
using System;
using System.Windows.Forms;

namespace SoulLinkMap
{
	/// <summary>
	/// アイテムの上へドロップされたアイテムをどう扱うか（双子・ソウルメイト・書き込みスタイル・移動・貼り付け）を選ぶダイアログ。
	/// </summary>
	public partial class ExtraListTargetExistDragDropSettings : BusinessFormBase
	{
		#region 変数

		/// <summary>
		/// 選択肢の可否と、OK 時に選んだ処理を受け取る設定データ。
		/// </summary>
		private BusinessExtraListTargetExistDragDropSettings _settings;

		/// <summary>
		/// 選択肢。並びは SelectedType と同じ。
		/// </summary>
		private RadioButton[] _items;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="settings">選択肢の可否。OK で閉じると WhatDo に選んだ処理が入る。</param>
		/// <param name="dropTo">ドロップ先の説明（「… に対して」）。</param>
		/// <param name="target">ドロップされたアイテムの説明（「… の」）。</param>
		public ExtraListTargetExistDragDropSettings(BusinessExtraListTargetExistDragDropSettings settings, string dropTo, string target)
		{
			InitializeComponent();
			_settings = settings;
			lblDropTo.Text = dropTo;
			lblTarget.Text = target;
			// This order must match both the enables array and the SelectedType enum, because OK
			// casts the checked index straight to that enum.
			_items = new RadioButton[] { rdoTwinSoul, rdoSoulMate, rdoPasteStyle, rdoMove, rdoPaste };
			bool[] enables = { settings.EnableTwinSoul, settings.EnableSoulMate, settings.EnablePasteStyle, settings.EnableMove, settings.EnablePaste };
			for (int i = 0; i < _items.Length; i++)
			{
				_items[i].Enabled = enables[i];
			}
			// 選べる最初の処理を選んでおく。どれも選べなければ OK できない
			int first = Array.IndexOf(enables, true);
			if (first >= 0)
			{
				_items[first].Checked = true;
			}
			// With no action enabled, first is -1, nothing is checked and OK stays disabled.
			btnOK.Enabled = first >= 0;
		}

		#endregion

		#region イベント処理

		/// <summary>
		/// OK：選んだ処理を設定データに書き込む。
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// Example: with only move and paste enabled, rdoMove (index 3) was pre-checked, so
			// WhatDo gets the enum value 3 unless the user picks paste.
			_settings.WhatDo = (BusinessExtraListTargetExistDragDropSettings.SelectedType)Array.FindIndex(_items, item => item.Checked);
		}

		#endregion
	}
}
