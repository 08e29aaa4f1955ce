using System;
using System.Windows.Forms;

namespace SoulLinkMap
{
	/// <summary>
	/// カレントのソウルが持つSoulMateの一覧を表示し、関係とメモの編集、解除を行います。
	/// </summary>
	public partial class GraphicsEditSoulMateView : BusinessFormBase
	{
		#region ###定数###

		/// <summary>このフォームのインスタンスです。</summary>
		private static GraphicsEditSoulMateView _form = null;

		#endregion

		#region ###関数###

		/// <summary>
		/// このフォームを表示します。開いていれば対象のソウルを入れ替えます。
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="soul">SoulMateを編集するソウル</param>
		public static void ShowView(IWin32Window owner, SoulOfGraphics soul)
		{
			if (_form == null)
			{
				_form = new GraphicsEditSoulMateView();
				_form.Soul = soul;
				_form.FormClosed += _form_FormClosed;
				_form.Show(owner);
			}
			else
			{
				_form.Soul = soul;
			}
		}

		private static void _form_FormClosed(object sender, FormClosedEventArgs e)
		{
			_form = null;
		}

		/// <summary>
		/// このフォームを返します。
		/// </summary>
		public static GraphicsEditSoulMateView View
		{
			get { return _form; }
		}

		#endregion

		#region ###変数###
		/// <summary>SoulMateを表示しているソウル</summary>
		protected SoulOfGraphics _soul = null;
		/// <summary>関係の表示名の一覧</summary>
		protected KeyValuePairOfSoulMateTypeList _soulMateTypeList = new KeyValuePairOfSoulMateTypeList();
		#endregion

		#region ###プロパティ###

		/// <summary>
		/// SoulMateを表示するソウルを設定します。設定するたびに一覧を作り直します。
		/// </summary>
		public SoulOfGraphics Soul
		{
			set
			{
				_soul = value;
				lblSoul.Text = value == null ? "" : value.ID;
				lvwSoulMate.Items.Clear();
				if (value == null)
				{
					return;
				}
				foreach (SoulMate mate in value.SoulMateList)
				{
					ListViewItem item = new ListViewItem(new string[] { mate.Soul.ID, _soulMateTypeList.GetKeyString(mate.SoulMateType), mate.Message });
					item.Tag = mate;
					lvwSoulMate.Items.Add(item);
				}
			}
		}

		/// <summary>選択中のSoulMate(未選択の時はnull)</summary>
		private SoulMate SelectedSoulMate
		{
			get { return lvwSoulMate.SelectedItems.Count == 0 ? null : lvwSoulMate.SelectedItems[0].Tag as SoulMate; }
		}

		#endregion

		#region ###コンストラクタ###

		public GraphicsEditSoulMateView()
		{
			InitializeComponent();

			cmbSoulMateType.DisplayMember = "Key";
			cmbSoulMateType.ValueMember = "Value";
			cmbSoulMateType.DataSource = _soulMateTypeList;
		}

		#endregion

		#region ###イベント処理###

		public void NodeDeleted(object sender, NodeDeletedEventArgs e)
		{
			if (_soul == null)
			{
				return;
			}

			// When no body of the soul is reachable from the root any more, the view is emptied;
			// otherwise the list is rebuilt, since links to deleted souls may be gone.
			bool exists = _soul.BodyList.Exists(body => GraphicsBaseList.ExistsNode(body as IIncludeChildGraphics, BusinessCommonResource.RootNode as IGraphicsBase, ParentOrChildItems.GetParentItems));
			this.Soul = exists ? _soul : null;
		}

		public void DoReAllocateSoul(object sender, ReAllocateSoulEventArgs e)
		{
			if (_soul == null)
			{
				return;
			}

			// A soul that was replaced is followed to its replacement.
			SoulOfGraphics replaceTo = e.ActionList.FindReplaceTo(_soul);
			this.Soul = replaceTo == null ? _soul : replaceTo;
		}

		#endregion

		#region ###コントロールイベント###

		private void lvwSoulMate_SelectedIndexChanged(object sender, EventArgs e)
		{
			SoulMate mate = SelectedSoulMate;
			if (mate == null)
			{
				return;
			}
			cmbSoulMateType.SelectedValue = mate.SoulMateType;
			txtMessage.Text = mate.Message;
		}

		private void btnUpdate_Click(object sender, EventArgs e)
		{
			SoulMate mate = SelectedSoulMate;
			if (mate == null)
			{
				return;
			}

			// Only this soul's side of the link is edited; the partner keeps its own record.
			int index = lvwSoulMate.SelectedIndices[0];
			mate.SoulMateType = (SoulMateTypes)cmbSoulMateType.SelectedValue;
			mate.Message = txtMessage.Text;

			RefreshBodies(mate.Soul);
			this.Soul = _soul;
			lvwSoulMate.Items[index].Selected = true;
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			SoulMate mate = SelectedSoulMate;
			if (mate == null)
			{
				return;
			}

			// RemoveSoulMate removes the link on both sides.
			_soul.RemoveSoulMate(mate.Soul);

			RefreshBodies(mate.Soul);
			this.Soul = _soul;
		}

		private void GraphicsEditSoulMateView_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}

		#endregion

		#region ###メソッド###

		/// <summary>
		/// 両方のソウルの肉体を再描写させ、キャンバスにSoulMateの変更を映します。
		/// </summary>
		private void RefreshBodies(SoulOfGraphics mateSoul)
		{
			_soul.BodyList.ForEach(body => body.Refresh());
			mateSoul.BodyList.ForEach(body => body.Refresh());
		}

		#endregion
	}
}
