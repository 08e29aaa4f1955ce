using System;
using System.Windows.Forms;

namespace SoulLinkMap
{
	/// <summary>
	/// 図形作成とスタイルのコピー／貼り付けを指示するパレットです。
	/// </summary>
	public partial class GraphicsDrawToolView : BusinessFormBase
	{
		#region ###定数###

		/// <summary>このフォームのインスタンスです。</summary>
		private static GraphicsDrawToolView _form = null;

		#endregion

		#region ###関数###

		/// <summary>
		/// このフォームを表示します。
		/// </summary>
		/// <param name="owner"></param>
		public static void ShowView(IWin32Window owner)
		{
			// Only one palette exists; a repeat call leaves the open one as it is.
			if (_form == null)
			{
				_form = new GraphicsDrawToolView();
				_form.FormClosed += _form_FormClosed;
				_form.Show(owner);
			}
		}

		private static void _form_FormClosed(object sender, FormClosedEventArgs e)
		{
			_form = null;
		}

		/// <summary>
		/// このフォームを返します。
		/// </summary>
		public static GraphicsDrawToolView View
		{
			get { return _form; }
		}

		#endregion

		#region ###イベント###
		/// <summary>図形の作成を要求します。</summary>
		public event CreateGraphicsEventHandler OnCreateGraphics;
		/// <summary>スタイルのコピー／貼り付けモードの切り替えを通知します。</summary>
		public event ControlGraphicsStyleEventHandler OnControlGraphicsStyle;
		#endregion

		#region ###コンストラクタ###

		public GraphicsDrawToolView()
		{
			InitializeComponent();
		}

		#endregion

		#region ###メソッド###

		/// <summary>
		/// スタイルの操作が終わったので、モードのボタンを元に戻します。
		/// </summary>
		public void DoneControlGraphicsStyle()
		{
			// Checked is set directly, so no event is raised again.
			btnCopyStyle.Checked = false;
			btnPasteStyle.Checked = false;
		}

		private void CreateGraphics(CreateGraphicsType graphicsType)
		{
			if (OnCreateGraphics != null)
			{
				OnCreateGraphics(this, new CreateGraphicsEventArgs(graphicsType));
			}
		}

		#endregion

		#region ###コントロールイベント###

		private void btnRectangle_Click(object sender, EventArgs e)
		{
			CreateGraphics(CreateGraphicsType.Rectangle);
		}

		private void btnEllipse_Click(object sender, EventArgs e)
		{
			CreateGraphics(CreateGraphicsType.Ellipse);
		}

		private void btnPolygon_Click(object sender, EventArgs e)
		{
			CreateGraphics(CreateGraphicsType.Polygon);
		}

		private void btnClosedCurve_Click(object sender, EventArgs e)
		{
			CreateGraphics(CreateGraphicsType.ClosedCurve);
		}

		private void btnStyle_Click(object sender, EventArgs e)
		{
			// CheckOnClick has already toggled the clicked button. Copy and paste exclude each
			// other, so the other button is released.
			ToolStripButton button = (ToolStripButton)sender;
			bool isCopy = button == btnCopyStyle;
			(isCopy ? btnPasteStyle : btnCopyStyle).Checked = false;

			if (OnControlGraphicsStyle != null)
			{
				OnControlGraphicsStyle(this, new ControlGraphicsStyleEventArgs(
					isCopy ? ControlGraphicsStyleType.CopyStyle : ControlGraphicsStyleType.PasteStyle, button.Checked));
			}
		}

		private void btnLoupe_Click(object sender, EventArgs e)
		{
			// OpenLoupeView adds its handlers on every call, so it is called only while no loupe
			// is open.
			if (GraphicsLoupeView.View == null)
			{
				BusinessController.Controller.OpenLoupeView();
			}
		}

		#endregion
	}
}
