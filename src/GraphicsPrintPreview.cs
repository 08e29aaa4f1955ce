/*
 * Shows a print preview of the visible display area, drawn with the same settings as printing, and
 * lets the user change paper, orientation and margins. One print document holds the page settings;
 * the page setup dialog edits them and the preview is rebuilt, and the caller reads the result
 * through PageSettings.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SoulLinkMap
{
	/// <summary>
	/// 印刷プレビュー。印刷（DoPrint）と同じ条件で表示エリアを描き、ページ設定を変更できる。
	/// </summary>
	public partial class GraphicsPrintPreview : BusinessFormBase
	{
		#region 変数

		/// <summary>
		/// プレビューする印刷ドキュメント。
		/// </summary>
		private BusinessPrintDocument _document;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="pageSettings">ページ設定（複製を渡す。ページ設定で変更される）。</param>
		/// <param name="node">印刷するノード。</param>
		/// <param name="screenRect">印刷する表示エリア（論理座標）。</param>
		/// <param name="canvasRate">表示倍率(%)。</param>
		/// <param name="backColor">背景色。</param>
		/// <param name="isLinearGradient">背景をグラデーションにするか。</param>
		/// <param name="linearGradientMode">グラデーションの向き。</param>
		public GraphicsPrintPreview(PageSettings pageSettings, IIncludeChildGraphics node, RectangleF screenRect, int canvasRate, Color backColor, bool isLinearGradient, LinearGradientMode linearGradientMode)
		{
			InitializeComponent();
			// DoPrint と同じ引数で、余白枠を描くプレビューとして作る
			_document = new BusinessPrintDocument(node, BusinessPrintDocument.PrintMethodType.PrintVisibleArea, screenRect, false, true, new PointF(), canvasRate, backColor, isLinearGradient, linearGradientMode, false, true, true);
			// The page setup dialog edits this same object, and PageSettings returns it, so the
			// caller should pass a copy.
			_document.DefaultPageSettings = pageSettings;
			ppcPreview.Document = _document;
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// ページ設定（OK で閉じた時に採用する）。
		/// </summary>
		public PageSettings PageSettings
		{
			// Returns whatever the page setup dialog last accepted.
			get { return _document.DefaultPageSettings; }
		}

		#endregion

		#region イベント処理

		/// <summary>
		/// ページ設定：用紙・向き・余白を変えてプレビューし直す。
		/// </summary>
		private void btnPageSetup_Click(object sender, EventArgs e)
		{
			// Binding the document makes the dialog edit the document's default page settings
			// directly.
			dlgPageSetup.Document = _document;
			if (dlgPageSetup.ShowDialog(this) == DialogResult.OK)
			{
				// The preview control keeps its rendered pages, so without this the new paper size
				// or margins would not appear.
				ppcPreview.InvalidatePreview();
			}
		}

		#endregion
	}
}
