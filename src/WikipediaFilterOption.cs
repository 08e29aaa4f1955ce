/*
 * A modeless panel that raises OnDoWikipediaFilter with a match, unmatch or clear request; the
 * subscriber does the actual filtering. A static history shared by all instances fills the combo
 * box, newest first, on each call to Show(owner, applied). A read-only log on the second tab
 * records the filters applied through this form. If no handler is subscribed, the buttons change
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SoulLinkMap
{
    /// <summary>
    /// ウィキペディアダイバー・フィルタダイアログ。
    /// </summary>
    public partial class WikipediaFilterOption : BusinessFormBase
    {
        /// <summary>
        /// フィルタ変更時に通知するイベント。
        /// </summary>
        public event DoWikipediaFilterEventHandler OnDoWikipediaFilter;

        /// <summary>
        /// 検索履歴。
        /// </summary>
        private static List<string> _filterHistory = new List<string>();

        /// <summary>
        /// 表示。
        /// </summary>
        /// <param name="owner">親ウィンドウ。</param>
        /// <param name="aAppliedFilter">適用フィルタ。</param>
        public void Show(IWin32Window owner, string[] aAppliedFilter)
        {

            // Rebuilds the list from the static history on every Show, newest first: with history
            // [a, b, c] the loop runs i = 3, 2, 1 and adds c, b, a.
            this.cmbFilter.Items.Clear();
            for (int i = _filterHistory.Count; i > 0; i--)
            {
                this.cmbFilter.Items.Add(_filterHistory[i - 1]);
            }
            if (this.cmbFilter.Items.Count > 0)
            {
                // Preselects the most recent entry so it can be reapplied at once; with no history
                // the box stays empty.
                this.cmbFilter.SelectedIndex = 0;
            }
            if (aAppliedFilter.Length > 0)
            { 
                // The trailing line break makes lines appended later by the match buttons start on
                // their own line. With an empty array, the log keeps the text it already held.
                this.txtCurrentFilter.Text = string.Join("\r\n", aAppliedFilter) + "\r\n";
            }
            //マウス位置に表示する
            this.Location = Control.MousePosition;
            // The form's StartPosition is Manual, so the Location taken from the cursor is kept
            // when the form opens.
            base.Show(owner);
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public WikipediaFilterOption()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// ダイアログ表示時。
        /// </summary>
        /// <param name="sender">event送信元。</param>
        /// <param name="e">イベントオブジェクト。</param>
        private void frmWikipediaFilterOption_Shown(object sender, EventArgs e)
        {
            this.cmbFilter.Focus();
        }

        /// <summary>
        /// input 欄でのキー操作時。
        /// </summary>
        /// <param name="sender">event送信元。</param>
        /// <param name="e">イベントオブジェクト。</param>
        private void cmbFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts like the match button, but only when the text is not blank after
            // trimming; the untrimmed text is still what gets sent.
            if (e.KeyCode == Keys.Enter && !string.IsNullOrEmpty(this.cmbFilter.Text.Trim()))
            {
                this.btnFilterMatch_Click(sender, e);
            }
        }

        /// <summary>
        /// 一致でのフィルタ。
        /// </summary>
        /// <param name="sender">event送信元。</param>
        /// <param name="e">イベントオブジェクト。</param>
        private void btnFilterMatch_Click(object sender, EventArgs e)
        {
            //イベントがついて居たらしませう
            if (this.OnDoWikipediaFilter == null)
            {
                return;
            }
            // Without a subscriber the method returns before this point, so neither the history
            // nor the log records a filter that was never sent.
            this.OnDoWikipediaFilter(this, new DoWikipediaFilterEventArgs(WikipediaFilterOptionType.Match, this.cmbFilter.Text));
            // History gains one entry for each application, repeats included, and the combo list
            // shows it only at the next Show.
            _filterHistory.Add(this.cmbFilter.Text);
            txtCurrentFilter.Text += this.cmbFilter.Text + " (一致)" + "\r\n";
            // Focus returns to the input so the next filter can be typed straight away.
            this.cmbFilter.Focus();
        }

        /// <summary>
        /// 不一致でのフィルタ。
        /// </summary>
        /// <param name="sender">event送信元。</param>
        /// <param name="e">イベントオブジェクト。</param>
        private void btnFilterUnMatch_Click(object sender, EventArgs e)
        {
            //イベントがついて居たらしませう
            if (this.OnDoWikipediaFilter == null)
            {
                return;
            }
            this.OnDoWikipediaFilter(this, new DoWikipediaFilterEventArgs(WikipediaFilterOptionType.UnMatch, this.cmbFilter.Text));
            _filterHistory.Add(this.cmbFilter.Text);
            txtCurrentFilter.Text += this.cmbFilter.Text + " (不一致)" + "\r\n";
            this.cmbFilter.Focus();
        }

        /// <summary>
        /// フィルタ解除。
        /// </summary>
        /// <param name="sender">event送信元。</param>
        /// <param name="e">イベントオブジェクト。</param>
        private void btnFilterClear_Click(object sender, EventArgs e)
        {
            //イベントがついて居たらしませう
            if (this.OnDoWikipediaFilter == null)
            {
                return;
            }
            // Clear passes null as the filter text instead of the combo's contents.
            this.OnDoWikipediaFilter(this, new DoWikipediaFilterEventArgs(WikipediaFilterOptionType.Clear, null));

            // Only this form's log is emptied; the shared history is kept.
            txtCurrentFilter.Text = null;
            this.cmbFilter.Focus();
        }

        /// <summary>
        /// フィルタダイアログを閉じる。
        /// </summary>
        /// <param name="sender">event送信元。</param>
        /// <param name="e">イベントオブジェクト。</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
