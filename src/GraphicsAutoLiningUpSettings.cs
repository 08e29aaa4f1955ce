using System.Windows.Forms;

namespace SoulLinkMap
{
	/// <summary>
	/// 自動整列の対象・順序・方向を指定するダイアログ。
	/// </summary>
	public partial class GraphicsAutoLiningUpSettings : BusinessFormBase
	{
		#region 列挙子

		/// <summary>
		/// 整列対象
		/// </summary>
		public enum LinningUpRangeType
		{
			/// <summary>
			/// 選択アイテム
			/// </summary>
			SelectedItems,
			/// <summary>
			/// 全アイテム
			/// </summary>
			AllItems
		}

		/// <summary>
		/// 整列順（cmbOrderBy の並びと同じ）
		/// </summary>
		public enum LinningUpOrderByType
		{
			ID,
			ZOrder,
			Size,
			XPoint,
			YPoint,
			DistanceFromZeroPoint
		}

		/// <summary>
		/// 整列方向
		/// </summary>
		public enum LinningUpDirectionType
		{
			/// <summary>
			/// 縦に並べ、右へ折り返す
			/// </summary>
			Horizontal,
			/// <summary>
			/// 横に並べ、下へ折り返す
			/// </summary>
			Vertical
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="existSelectedItem">選択アイテムがあるか（無ければ「選択アイテム」は選べない）。</param>
		/// <param name="enabledAllItemArea">「全アイテム」を選べるか。</param>
		public GraphicsAutoLiningUpSettings(bool existSelectedItem, bool enabledAllItemArea)
		{
			InitializeComponent();
			rdoSelectedItems.Enabled = existSelectedItem;
			rdoAllItems.Enabled = enabledAllItemArea;
			// 選択アイテムがあればそれを、無ければ全アイテムを対象にする。どちらも選べなければ OK できない
			rdoSelectedItems.Checked = existSelectedItem;
			rdoAllItems.Checked = !existSelectedItem && enabledAllItemArea;
			btnOK.Enabled = existSelectedItem || enabledAllItemArea;
			cmbOrderBy.SelectedIndex = (int)LinningUpOrderByType.ID;
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 整列対象
		/// </summary>
		public LinningUpRangeType LinningUpRange
		{
			get { return rdoAllItems.Checked ? LinningUpRangeType.AllItems : LinningUpRangeType.SelectedItems; }
		}

		/// <summary>
		/// 整列順
		/// </summary>
		public LinningUpOrderByType LinningUpOrderBy
		{
			get { return (LinningUpOrderByType)cmbOrderBy.SelectedIndex; }
		}

		/// <summary>
		/// 昇順で並べるか
		/// </summary>
		public bool LinningUpOrderByAscendingOrder
		{
			get { return rdoAscending.Checked; }
		}

		/// <summary>
		/// 整列方向
		/// </summary>
		public LinningUpDirectionType LinningUpDirection
		{
			get { return rdoVertical.Checked ? LinningUpDirectionType.Vertical : LinningUpDirectionType.Horizontal; }
		}

		/// <summary>
		/// 表示エリアを超えたら折り返すか
		/// </summary>
		public bool LinningUpTurnWhenExceedArea
		{
			get { return chkTurnWhenExceedArea.Checked; }
		}

		#endregion
	}
}
