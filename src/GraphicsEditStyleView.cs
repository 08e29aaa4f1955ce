/*
 * Edits the shared style of a list of shapes in one modeless form and applies it to all of them at
 * once. ShowView keeps at most one form alive through a static field and hands it the shapes on
 * every call. The GraphicsList setter builds a property list from the shapes and copies its values
 * into each control whose Tag names a property, and into the two font combo pairs. btnApply_Click
 * reads the controls back into that same property list, then assigns it to the shapes.
 * GraphicsList must be set before Apply is pressed, because Apply reads _fieldList.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SoulLinkMap
{
	/// <summary>
	/// 渡された図形のスタイル(色、線、フォントなど)を編集し、まとめて適用します。
	/// </summary>
	public partial class GraphicsEditStyleView : BusinessFormBase
	{
		#region ###定数###

		/// <summary>このフォームのインスタンスです。</summary>
		private static GraphicsEditStyleView _form = null;

		#endregion

		#region ###関数###

		/// <summary>
		/// このフォームを表示します。開いていれば対象の図形を入れ替えます。
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="graphicsList">スタイルを編集する図形</param>
		public static void ShowView(IWin32Window owner, GraphicsBaseList graphicsList)
		{
			// A second call reuses the open form and only swaps its shapes.
			if (_form == null)
			{
				_form = new GraphicsEditStyleView();
				// Clearing the static field on close makes the next ShowView build a new form
				// rather than reuse a closed one.
				_form.FormClosed += _form_FormClosed;
				_form.Show(owner);
			}
			// Runs on every call, so a reused form is reloaded from the new shapes and any
			// unapplied edits in its controls are overwritten.
			_form.GraphicsList = graphicsList;
		}

		private static void _form_FormClosed(object sender, FormClosedEventArgs e)
		{
			_form = null;
		}

		/// <summary>
		/// このフォームを返します。
		/// </summary>
		public static GraphicsEditStyleView View
		{
			// Null while no form is open, so callers must check before use.
			get { return _form; }
		}

		#endregion

		#region ###変数###
		/// <summary>スタイルを編集する図形</summary>
		protected GraphicsBaseList _graphicsList = null;
		/// <summary>図形から読み取ったプロパティ(一つ目の図形の値を持つ)</summary>
		protected GraphicsPropertyFieldList _fieldList = null;
		#endregion

		#region ###プロパティ###

		/// <summary>
		/// スタイルを編集する図形を設定し、その値を画面に表示します。
		/// </summary>
		public GraphicsBaseList GraphicsList
		{
			set
			{
				_graphicsList = value;
				_fieldList = new GraphicsPropertyFieldList(value);

				// Each control whose Tag names a property shows the first shape's value. A
				// property none of the shapes has disables its control.
				foreach (Control control in this.Controls)
				{
					string key = control.Tag as string;
					if (key == null)
					{
						continue;
					}
					GraphicsPropertyField field = _fieldList.Find(key);
					// The control is disabled but keeps whatever value it showed before.
					control.Enabled = field != null;
					if (field != null)
					{
						SetValue(control, field.Value);
					}
				}
				// A Font spans two combo boxes, so it is shown separately from the
				// one-control-per-Tag loop.
				ShowFont("IDFont", cmbIDFontName, cmbIDFontSize);
				ShowFont("MessageFont", cmbMessageFontName, cmbMessageFontSize);
			}
		}

		#endregion

		#region ###コンストラクタ###

		public GraphicsEditStyleView()
		{
			InitializeComponent();

			// Each combo box gets its own list instance, because two combos bound to one list
			// share a selection position.
			Bind(cmbIDFontName, new KeyValuePairOfFontNameList());
			Bind(cmbIDFontSize, new KeyValuePairOfFontSizeList());
			Bind(cmbIDColor, new KeyValuePairOfColorList());
			Bind(cmbMessageFontName, new KeyValuePairOfFontNameList());
			Bind(cmbMessageFontSize, new KeyValuePairOfFontSizeList());
			Bind(cmbMessageColor, new KeyValuePairOfColorList());
			Bind(cmbMessageAlignment, new KeyValuePairOfStringAlignmentList());
			Bind(cmbMessageLineAlignment, new KeyValuePairOfStringAlignmentList());
			Bind(cmbMessageTrimming, new KeyValuePairOfStringTrimmingList());
			Bind(cmbInsideFrameColor, new KeyValuePairOfColorList());
			Bind(cmbInsideFrameColorLinearGradientMode, new KeyValuePairOfLinearGradientModeList());
			Bind(cmbMarkType, new KeyValuePairOfMarkTypeList());
			Bind(cmbMarkColor, new KeyValuePairOfColorList());
			Bind(cmbOutsideFrameColor, new KeyValuePairOfColorList());
			Bind(cmbOutsideFrameDashStyle, new KeyValuePairOfDashStyleList());
			Bind(cmbOutsideFrameSelectedColor, new KeyValuePairOfColorList());
			Bind(cmbOutsideFrameSelectedDashStyle, new KeyValuePairOfDashStyleList());
			Bind(cmbOutsideFrameStartCap, new KeyValuePairOfLineCapStyleList());
			Bind(cmbOutsideFrameStartCapSize, new KeyValuePairOfLineCapSizeList());
			Bind(cmbOutsideFrameEndCap, new KeyValuePairOfLineCapStyleList());
			Bind(cmbOutsideFrameEndCapSize, new KeyValuePairOfLineCapSizeList());
			Bind(cmbCornerRadius, new KeyValuePairOfCornerRadiusList());
			Bind(cmbDrawDepth, new KeyValuePairOfDrawDepthList());
			Bind(cmbMarkRange, new KeyValuePairOfMarkRangeList());
			Bind(cmbMovingStyle, new KeyValuePairOfMovingStyleList());
		}

		#endregion

		#region ###イベント処理###

		public void NodeDeleted(object sender, NodeDeletedEventArgs e)
		{
			// Shapes no longer reachable from the root are dropped, and the values are shown
			// again only when something was removed.
			GraphicsBaseList target = new GraphicsBaseList();
			// RemoveAll runs on a copy, so the list held in _graphicsList is left as it is.
			target.AddRange(_graphicsList);
			// A count of zero skips the reload, so pending edits in the controls survive.
			if (target.RemoveAll(g => !GraphicsBaseList.ExistsNode(g as IIncludeChildGraphics, BusinessCommonResource.RootNode as IGraphicsBase, ParentOrChildItems.GetParentItems)) > 0)
			{
				this.GraphicsList = target;
			}
		}

		#endregion

		#region ###コントロールイベント###

		private void btnApply_Click(object sender, EventArgs e)
		{
			foreach (Control control in this.Controls)
			{
				string key = control.Tag as string;
				// Untagged controls get no field and are skipped below.
				GraphicsPropertyField field = key == null ? null : _fieldList.Find(key);
				object value = GetValue(control);
				// The field turns dirty only when the value differs from the first shape's, so
				// untouched values, even where the shapes differ, stay as each shape has them.
				if (field != null && value != null)
				{
					field.Value = value;
				}
			}
			// Fonts are written after the loop and before the single Assign, so they are applied
			// together with the other values.
			ApplyFont("IDFont", cmbIDFontName, cmbIDFontSize);
			ApplyFont("MessageFont", cmbMessageFontName, cmbMessageFontSize);

			// Assign refreshes every shape, and each shape's OnRefresh repaints its canvas.
			_fieldList.Assign(_graphicsList);
		}

		private void GraphicsEditStyleView_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				// Closing raises FormClosed, which clears the static instance.
				this.Close();
			}
		}

		#endregion

		#region ###メソッド###

		/// <summary>
		/// KeyValuePairの一覧をコンボボックスの選択肢にします。
		/// </summary>
		private static void Bind(ComboBox comboBox, IList list)
		{
			// These names must match the Key and Value properties of the pair objects in the bound
			// lists.
			comboBox.DisplayMember = "Key";
			comboBox.ValueMember = "Value";
			comboBox.DataSource = list;
		}

		/// <summary>
		/// コントロールに値を表示します。コンボボックスに無い値(名前の無い色など)は未選択になります。
		/// </summary>
		private static void SetValue(Control control, object value)
		{
			// The casts require the field to hold a bool for a CheckBox and an int for a
			// NumericUpDown; any other type throws.
			if (control is ComboBox)
			{
				(control as ComboBox).SelectedValue = value;
			}
			else if (control is CheckBox)
			{
				(control as CheckBox).Checked = (bool)value;
			}
			else if (control is NumericUpDown)
			{
				(control as NumericUpDown).Value = (int)value;
			}
		}

		/// <summary>
		/// コントロールの値を返します。未選択のコンボボックスはnullです。
		/// </summary>
		private static object GetValue(Control control)
		{
			if (control is ComboBox)
			{
				// A negative index means no item is selected. Returning null then leaves that
				// property unchanged on Apply.
				return (control as ComboBox).SelectedIndex < 0 ? null : (control as ComboBox).SelectedValue;
			}
			if (control is CheckBox)
			{
				return (control as CheckBox).Checked;
			}
			if (control is NumericUpDown)
			{
				// The decimal is truncated, for example 2.7 becomes 2, to match the int read in
				// SetValue.
				return (int)(control as NumericUpDown).Value;
			}
			// Any other control returns null, so Apply ignores it.
			return null;
		}

		/// <summary>
		/// フォントの名前と大きさを表示します。
		/// </summary>
		private void ShowFont(string key, ComboBox fontName, ComboBox fontSize)
		{
			GraphicsPropertyField field = _fieldList.Find(key);
			fontName.Enabled = fontSize.Enabled = field != null;
			if (field == null)
			{
				return;
			}
			Font font = (Font)field.Value;
			fontName.SelectedValue = font.Name;
			// The size is truncated. For example, a 10.5pt font selects the 10 entry, if the list
			// has one.
			fontSize.SelectedValue = (int)font.Size;
		}

		/// <summary>
		/// 名前か大きさが変わった時だけ、元のスタイルのまま新しいフォントにします。
		/// </summary>
		private void ApplyFont(string key, ComboBox fontName, ComboBox fontSize)
		{
			GraphicsPropertyField field = _fieldList.Find(key);
			// If either combo box has no selection, the font is kept as it is.
			if (field == null || fontName.SelectedIndex < 0 || fontSize.SelectedIndex < 0)
			{
				return;
			}
			Font font = (Font)field.Value;
			// The sizes are compared after truncation. A 10.5pt font with 10 selected counts as
			// unchanged and keeps its 10.5.
			if (font.Name != (string)fontName.SelectedValue || (int)font.Size != (int)fontSize.SelectedValue)
			{
				// The old style, such as bold or italic, is kept. The size is taken in points.
				field.Value = new Font((string)fontName.SelectedValue, (int)fontSize.SelectedValue, font.Style);
			}
		}

		#endregion
	}
}
