/*
 * Reads every link of the given items into rows and shows a copy of them in the grid, so removing
 * a row changes only the shown list. On OK, each original row that is no longer shown has its link
 * removed from its owner, and each remaining row writes back a changed path and name. Until then
 * the items themselves are left as they are.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SoulLinkMap
{
	/// <summary>
	/// アイテムのリンク先を一覧し、表示名・リンク先の修正やリンク解除をするダイアログ。
	/// リンク切れのものは赤で示す。編集内容は OK で閉じた時に反映する。
	/// </summary>
	public partial class GraphicsEditLinkToList : BusinessFormBase
	{
		#region 行データ

		/// <summary>
		/// 一覧の1行：アイテムとそのリンク1件。編集中の値は OK まで LinkTo に書き戻さない。
		/// </summary>
		private class LinkToRow
		{
			public LinkToRow(IGraphicsBase owner, LinkTo link)
			{
				Owner = owner;
				Link = link;
				DisplayName = link.DisplayName;
				TargetPath = link.TargetPath;
			}

			public IGraphicsBase Owner { get; private set; }
			public LinkTo Link { get; private set; }
			public string ID { get { return Owner.ID; } }
			public string LinkType { get { return new KeyValuePairOfLinkTypeList().Find(pair => pair.Value == Link.LinkType).Key; } }
			public string DisplayName { get; set; }
			public string TargetPath { get; set; }

			/// <summary>
			/// 編集中のリンク先で判定したリンク切れ。
			/// </summary>
			public bool IsDeadLink { get { return new LinkTo(Link.LinkType, TargetPath).IsDeadLink; } }
			public string Status { get { return IsDeadLink ? "リンク切れ" : "有効"; } }
		}

		#endregion

		#region 変数

		/// <summary>
		/// 開いた時の全行。一覧から消えた行のリンクは OK でアイテムから外す。
		/// </summary>
		private List<LinkToRow> _all = new List<LinkToRow>();

		/// <summary>
		/// 一覧に表示している行。
		/// </summary>
		private BindingList<LinkToRow> _rows = new BindingList<LinkToRow>();

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public GraphicsEditLinkToList()
		{
			InitializeComponent();
			grdLinkTo.AutoGenerateColumns = false;
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 編集対象のアイテム一覧。各アイテムのリンク先を1行ずつ表示する。
		/// </summary>
		public BusinessFilerGraphicsBaseList BodyList
		{
			set
			{
				_all.Clear();
				foreach (IGraphicsBase item in value)
				{
					foreach (LinkTo link in ((IIncludeLinkToList)item).LinkedItems)
					{
						_all.Add(new LinkToRow(item, link));
					}
				}
				// Wrapping a copy keeps _all whole. For example, with 3 rows and 1 removed, _all
				// still holds 3 and _rows holds 2, so OK removes exactly that one link.
				_rows = new BindingList<LinkToRow>(new List<LinkToRow>(_all));
				grdLinkTo.DataSource = _rows;
			}
		}

		#endregion

		#region イベント処理

		/// <summary>
		/// リンク切れの行を赤で表示する。
		/// </summary>
		private void grdLinkTo_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// The grid is bound to _rows, so e.RowIndex indexes it directly, and every cell of a
			// dead row turns red.
			if (_rows[e.RowIndex].IsDeadLink)
			{
				e.CellStyle.ForeColor = Color.Red;
			}
		}

		/// <summary>
		/// リンク解除：選択行を一覧から外す。
		/// </summary>
		private void btnRemove_Click(object sender, EventArgs e)
		{
			foreach (DataGridViewRow row in grdLinkTo.SelectedRows)
			{
				_rows.Remove((LinkToRow)row.DataBoundItem);
			}
		}

		/// <summary>
		/// OK：一覧から外したリンクを解除し、変更した表示名・リンク先を書き戻す。
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// Commits a cell still being edited, so the row values compared below are current.
			grdLinkTo.EndEdit();
			foreach (LinkToRow row in _all)
			{
				// Contains compares by reference, because LinkToRow does not override Equals.
				if (!_rows.Contains(row))
				{
					((IIncludeLinkToList)row.Owner).LinkedItems.Remove(row.Link);
					continue;
				}
				// 変えていない表示名は書き戻さない（空ならファイル名から表示名を決めたままにする）
				if (row.TargetPath != row.Link.TargetPath)
				{
					row.Link.TargetPath = row.TargetPath;
				}
				if (row.DisplayName != row.Link.DisplayName)
				{
					row.Link.DisplayName = row.DisplayName;
				}
			}
		}

		#endregion
	}
}
