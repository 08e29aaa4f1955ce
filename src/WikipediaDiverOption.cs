/*
 * Edits a WikipediaSettings object in place: the font, the canvas background color, and the colors
 * for pages, categories and outer links. The constructor stores the object, and Load and every
 * edit call ShowSetting to copy its current values into the labels and swatch. Each edit handler
 * seeds a shared dialog with the current value, shows it modally, writes the dialog's value back,
 * then refreshes. The close button only closes the form, so edits are not reverted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoulLinkMap
{
    /// <summary>
    /// ウィキペディアダイバー・オプション編集ダイアログ。
    /// </summary>
    public partial class WikipediaDiverOption : BusinessFormBase
    {
        /// <summary>
        /// ウィキペディアダイバーの設定データ。
        /// </summary>
        private WikipediaSettings _wikipediaSettings;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="wikipediaSettings">ウィキペディアダイバーの設定データ。</param>
        public WikipediaDiverOption(WikipediaSettings wikipediaSettings)
            : base()
        {
            // The controls must exist before the settings are read, and that reading starts at
            // Load.
            this.InitializeComponent();
            this._wikipediaSettings = wikipediaSettings;
        }

        /// <summary>
        /// ダイアログ読み込み時。
        /// </summary>
        /// <param name="sender">イベント送信元。</param>
        /// <param name="e">イベントオブジェクト。</param>
        private void frmDiverOption_Load(object sender, EventArgs e)
        {
            // Replaces the designer's placeholder font text and label colors with the stored
            // values.
            this.ShowSetting();
        }

        /// <summary>
        /// 閉じる。
        /// </summary>
        /// <param name="sender">イベント送信元。</param>
        /// <param name="e">イベントオブジェクト。</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// フォント変更。
        /// </summary>
        /// <param name="sender">イベント送信元。</param>
        /// <param name="e">イベントオブジェクト。</param>
        private void btnFont_Click(object sender, EventArgs e)
        {
            // FontMustExist rejects font names that are not installed, and ShowEffects false hides
            // strikeout, underline and color, so only family, style and size are picked here.
            this.dlgFont.FontMustExist = true;
            this.dlgFont.ShowEffects = false;
            this.dlgFont.Font = this._wikipediaSettings.Font;
            this.dlgFont.ShowDialog();
            this._wikipediaSettings.Font = this.dlgFont.Font;

            this.ShowSetting();
        }

        /// <summary>
        /// 背景色変更。
        /// </summary>
        /// <param name="sender">イベント送信元。</param>
        /// <param name="e">イベントオブジェクト。</param>
        private void btnBackColor_Click(object sender, EventArgs e)
        {
            // One ColorDialog serves the background and all three item colors, so each handler
            // loads its own current color first; otherwise the dialog would open on whichever
            // color was picked last.
            this.dlgBackColor.Color = this._wikipediaSettings.BackColor;
            this.dlgBackColor.ShowDialog();
            this._wikipediaSettings.BackColor = this.dlgBackColor.Color;

            this.ShowSetting();
        }

        /// <summary>
        /// アイテム色変更。
        /// </summary>
        /// <param name="sender">イベント送信元。</param>
        /// <param name="e">イベントオブジェクト。</param>
        private void lblItemColor_Click(object sender, EventArgs e)
        {
            this.dlgBackColor.Color = this._wikipediaSettings.ItemColor;
            this.dlgBackColor.ShowDialog();
            this._wikipediaSettings.ItemColor = this.dlgBackColor.Color;

            // Refreshing right away makes the clicked label show its new color, since that label
            // is also its swatch.
            this.ShowSetting();
        }

        /// <summary>
        /// カテゴリ色変更。
        /// </summary>
        /// <param name="sender">イベント送信元。</param>
        /// <param name="e">イベントオブジェクト。</param>
        private void lblCategoryColor_Click(object sender, EventArgs e)
        {
            this.dlgBackColor.Color = this._wikipediaSettings.CategoryColor;
            this.dlgBackColor.ShowDialog();
            this._wikipediaSettings.CategoryColor = this.dlgBackColor.Color;

            this.ShowSetting();
        }

        /// <summary>
        /// 関連サイト色変更。
        /// </summary>
        /// <param name="sender">イベント送信元。</param>
        /// <param name="e">イベントオブジェクト。</param>
        private void lblOuterLinkColor_Click(object sender, EventArgs e)
        {
            this.dlgBackColor.Color = this._wikipediaSettings.OuterLinkColor;
            this.dlgBackColor.ShowDialog();
            this._wikipediaSettings.OuterLinkColor = this.dlgBackColor.Color;

            this.ShowSetting();
        }

        /// <summary>
        /// 設定を表示する。
        /// </summary>
        private void ShowSetting()
        {
            // Built from the family name and point size: a 10-point font in family "Arial" gives
            // "Arial,10pt". Size is a float, so 10.5 gives "10.5pt", using the current culture's
            // decimal separator.
            this.lblFont.Text = this._wikipediaSettings.Font.FontFamily.Name + "," + this._wikipediaSettings.Font.Size + "pt";
            this.pbBackColor.BackColor = this._wikipediaSettings.BackColor;
            // Requests a repaint so the swatch shows the new background.
            this.pbBackColor.Invalidate();
            // The three color labels show their stored colors as their own backgrounds, and
            // clicking one opens the picker.
            this.lblItemColor.BackColor = this._wikipediaSettings.ItemColor;
            this.lblCategoryColor.BackColor = this._wikipediaSettings.CategoryColor;
            this.lblOuterLinkColor.BackColor = this._wikipediaSettings.OuterLinkColor;
        }

    }
}
