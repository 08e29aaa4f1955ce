using System.Drawing;
using System.Windows.Forms;

namespace SoulLinkMap
{
	/// <summary>
	/// 文字列を1行入力してもらうダイアログ。
	/// </summary>
	public partial class GraphicsInputbox : BusinessFormBase
	{
		#region コンストラクタ

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="prompt">入力を促す文言。</param>
		/// <param name="title">タイトル。</param>
		/// <param name="defaultValue">入力欄の初期値。</param>
		/// <param name="useLocation">true なら location に表示する。false なら画面中央。</param>
		/// <param name="location">表示位置（スクリーン座標）。</param>
		public GraphicsInputbox(string prompt, string title, string defaultValue, bool useLocation, Point location)
		{
			InitializeComponent();
			lblPrompt.Text = prompt;
			Text = title;
			txtAnswer.Text = defaultValue;
			if (useLocation)
			{
				StartPosition = FormStartPosition.Manual;
				Location = location;
			}
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 入力された文字列。
		/// </summary>
		public string Answer
		{
			get { return txtAnswer.Text; }
		}

		#endregion
	}
}
