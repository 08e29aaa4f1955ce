/*
 * A single-instance, modeless keyword-search settings window. ShowView creates one form bound to
 * the given settings object, and later calls only restore that form if it is minimized. FormClosed
 * clears the static reference, so the next ShowView builds a new form. The controls edit a
 * BusinessKeywordSearchSettings through a BindingSource. OK commits pending edits, sets
 * DialogResult to OK and either raises DoSearch or closes the form. Clear binds a fresh settings
 * object instead.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;

namespace SoulLinkMap
{
	/// <summary>
	/// キーワード検索条件指定画面クラス
	/// </summary>
	public partial class GraphicsKeywordSearchSettingsView : BusinessFormBase
	{
		#region Method

		#region Method-ViewShowControl

		/// <summary>
		/// キーワード検索条件指定ビュー：インスタンス
		/// </summary>
		protected static GraphicsKeywordSearchSettingsView _form = null;

		/// <summary>
		/// [ビュー表示]
		/// </summary>
		/// <param name="owner">親ウインドウ</param>
		/// <param name="keywordSearchSettings">キーワード検索設定エンティティ</param>
		public static void ShowView( System.Windows.Forms.IWin32Window owner, BusinessKeywordSearchSettings keywordSearchSettings )
		{
			// If a window already exists, the settings passed in are ignored and the form is not
			// rebound.
			if ( _form == null ) {
				_form = new GraphicsKeywordSearchSettingsView( keywordSearchSettings );

				// Without this handler, _form would keep pointing at a closed form, and ShowView
				// would never open a new one.
				_form.FormClosed += _form_FormClosed;

				// Show is modeless, so ShowView returns at once and the caller never receives the
				// DialogResult.
				_form.Show( owner );
			}
			else {
				if ( _form.WindowState == System.Windows.Forms.FormWindowState.Minimized ) {
					_form.WindowState = System.Windows.Forms.FormWindowState.Normal;
				}
			}
		}

		/// <summary>
		/// [ビュー表示]FormClosed
		/// </summary>
		private static void _form_FormClosed( object sender, FormClosedEventArgs e )
		{
			// Every close path reaches this handler: Cancel, Escape, OK with no subscriber,
			// CloseView and the title bar.
			_form = null;
		}

		/// <summary>
		/// [ビュー取得]
		/// </summary>
		public static GraphicsKeywordSearchSettingsView View
		{
			// Returns null whenever no window is open.
			get { return _form; }
		}

		/// <summary>
		/// [ビュー終了]
		/// </summary>
		public static void CloseView()
		{
			// Does nothing when no window is open.
			if ( _form == null )
				return;

			_form.Close();
		}

		#endregion Method-ViewShowControl

		/// <summary>
		/// When this event has a subscriber, OK leaves the form open and the search runs with the
		/// form still showing.
		/// </summary>
		public event EventHandler DoSearch;

		#endregion Method

		#region Property

		public BusinessKeywordSearchSettings KeywordSearchSettings
		{
			get { return _dataSource; }
			set
			{
				_dataSource = value;
				// Rebinding makes the controls display the new object.
				this.businessKeywordSearchSettingsBindingSource.DataSource = _dataSource;
			}
		}

		#endregion Property

		#region Field

		protected BusinessKeywordSearchSettings _dataSource = null;

		#endregion Field

		#region Constructor

		public GraphicsKeywordSearchSettingsView()
		{
			InitializeComponent();

			// Every close that does not go through OK reports Cancel.
			base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		public GraphicsKeywordSearchSettingsView( BusinessKeywordSearchSettings dataSource )
		{
			InitializeComponent();

			base.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			this._dataSource = dataSource;
			this.businessKeywordSearchSettingsBindingSource.DataSource = _dataSource;
		}

		public GraphicsKeywordSearchSettingsView( BusinessKeywordSearchSettings dataSource, string title )
		{
			InitializeComponent();

			base.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			this._dataSource = dataSource;
			this.businessKeywordSearchSettingsBindingSource.DataSource = _dataSource;
			this.Text = title;
		}

		#endregion Constructor

		#region Event

		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void KeywordSearchSettings_Load( object sender, EventArgs e )
		{
			// The combo lists Key as its text and stores Value into MarkType. Both the combo and
			// the colour box start disabled until their checkbox's CheckedChanged fires.
			this.markTypeComboBox.DataSource = new KeyValuePairOfMarkTypeList();
			this.markTypeComboBox.DisplayMember = "Key";
			this.markTypeComboBox.ValueMember = "Value";

			this.markTypeComboBox.Enabled = false;

			this.pctmarkColor.Enabled = false;

			// If this changes Checked, CheckedChanged fires and writes the same value back to the
			// setting.
			this.keepKeywordSearchSettingsViewCheckBox.Checked = BusinessCommonResource.Setting.KeepKeywordSearchSettingsView;
		}

		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void btnOK_Click( object sender, EventArgs e )
		{
			// 暗黙的バインディングでのEndEdit相当
			this.businessKeywordSearchSettingsBindingSource.CurrencyManager.EndCurrentEdit();

			// Set before DoSearch is raised, so subscribers see OK.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;

			if ( this.DoSearch != null )
				this.DoSearch( this, new EventArgs() );
			else
				this.Close();
		}

		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void btnCancel_Click( object sender, EventArgs e )
		{
			this.Close();
		}

		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void btnClear_Click( object sender, EventArgs e )
		{
			// 検索条件などを初期化する
			this._dataSource = new BusinessKeywordSearchSettings();
			// After this, KeywordSearchSettings returns the new object, and the object originally
			// passed in is left unchanged.
			this.businessKeywordSearchSettingsBindingSource.DataSource = _dataSource;

			// カーソルをキーワード検索欄に移動する
			this.keyWordTextBox.Focus();
		}

		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void keyWordTextBox_KeyDown( object sender, KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Enter ) {
				// Enter is ignored when the keyword is empty or whitespace only.
				if ( !String.IsNullOrEmpty( keyWordTextBox.Text.Trim() ) ) {
					// Mono's EndCurrentEdit does not read the focused box, so its text is written first.
					keyWordTextBox.DataBindings["Text"].WriteValue();
					// Passing null arguments works because btnOK_Click reads neither one.
					btnOK_Click( null, null );
				}
			}
		}

		/// <summary>
		/// [色決定ボタン] ボタンを押したときの処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void pctColor_Click( object sender, EventArgs e )
		{
			// This handler is wired only to pctmarkColor.
			PictureBox pct = (PictureBox)sender;
			this.colorDialog1.Color = pct.BackColor;
			// If the dialog is cancelled, the colour is left unchanged.
			if ( DialogResult.OK != this.colorDialog1.ShowDialog( this ) ) return;

			pct.BackColor = colorDialog1.Color;

			// Commits the new BackColor into MarkColor through its binding.
			this.businessKeywordSearchSettingsBindingSource.CurrencyManager.EndCurrentEdit();
		}

		/// <summary>
		/// [検索条件画面を表示を維持する] 値が変更された時に 設定のプロパティに保存する
		/// </summary>
		private void keepKeywordSearchSettingsViewCheckBox_CheckedChanged( object sender, EventArgs e )
		{
			BusinessCommonResource.Setting.KeepKeywordSearchSettingsView = this.keepKeywordSearchSettingsViewCheckBox.Checked;
		}

		private void isSpecifiedMarkTypeCheckBox_CheckedChanged( object sender, EventArgs e )
		{
			this.markTypeComboBox.Enabled = this.isSpecifiedMarkTypeCheckBox.Checked;
		}

		private void isSpecifiedMarkColorCheckBox_CheckedChanged( object sender, EventArgs e )
		{
			this.pctmarkColor.Enabled = this.isSpecifiedMarkColorCheckBox.Checked;
		}

		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void KeywordSearchSettings_KeyDown( object sender, KeyEventArgs e )
		{
			// Because KeyPreview is set, Escape closes the form even while a child control has
			// focus.
			if ( e.KeyCode == Keys.Escape ) {
				this.Close();
			}
		}

		#endregion Event
	}
}
