/*
 * Restricts a text box to numeric typing and checks the entered value. OnKeyPress filters each
 * typed character before it reaches the text. IntValue and DecimalValue parse the current text,
 * reading empty text as zero. InputCheck parses again after editing and, when UseLimit is set,
 * enforces the MinValue–MaxValue range. UseDecimal decides whether a decimal point may be typed.
 */
using System;
using System.Windows.Forms;

namespace SoulLinkMap
{
    public class BusinessCustomNumericTextBox : TextBox
    {

        private bool useLimit;

        private decimal maxValue;

        private decimal minValue;

        private bool useDecimal;

        public BusinessCustomNumericTextBox()
        {
            // Disables the input method editor for this box; the filter in OnKeyPress works on
            // single key presses.
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
        }

        public bool UseLimit
        {
            get { return useLimit; }
            set { useLimit = value; }
        }

        public decimal MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        public decimal MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }

        public bool UseDecimal
        {
            get { return useDecimal; }
            set { useDecimal = value; }
        }

        public int IntValue
        {
            get
            {
                if (string.IsNullOrEmpty(this.Text))
                {
                    return 0;
                }
                return int.Parse(this.Text);
            }
        }

        public decimal DecimalValue
        {
            get
            {
                if (string.IsNullOrEmpty(this.Text))
                {
                    return 0;
                }

                return decimal.Parse(this.Text);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Base handlers run first; each check below then sets Handled, where true drops the
            // character and false lets it into the text.
            base.OnKeyPress(e);

            //数値とBackSpaceはそのまま
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)8)
            {
                e.Handled = false;
                return;
            }

            //最初の文字が-のときは-だけ許す
            if (e.KeyChar == '-' && this.SelectionStart == 0 && !this.Text.StartsWith("-"))
            {
                // Reached only when the caret is at the start and the text has no leading minus,
                // so at most one sign can be typed, always in front.
                e.Handled = false;
                return;
            }

            //isDecimal=trueなら.を入力可能にする
            if (useDecimal && e.KeyChar == '.' && this.Text.IndexOf(".") == -1 && this.Text.Length > 0)
            {
                // A point passes only with UseDecimal set, no point present yet and non-empty
                // text: typing '.' after "12" works, a second '.' in "1.5" is dropped.
                e.Handled = false;
                return;
            }

            //上記以外は入力できない
            e.Handled = true;

        }

        /// <summary>入力チェック</summary>
        /// <param name="errorMessage">エラーメッセージ</param>
        /// <returns>true=OK/false=入力値が不正</returns>
        public bool InputCheck(out string errorMessage)
        {
            decimal setValue = 0;

            // TryParse fails on empty text, so an empty box is reported invalid here even though
            // IntValue and DecimalValue read it as 0.
            if (!decimal.TryParse(this.Text, out setValue))
            {
                errorMessage = "入力値が不正";
                return false;
            }

            if (useLimit)
            {
                // Both bounds are inclusive: with MinValue 1 and MaxValue 10, "10" passes while
                // "11" and "0" fail.
                if (Convert.ToDecimal(this.Text) > maxValue || Convert.ToDecimal(this.Text) < minValue)
                {
                    errorMessage = "入力範囲外";
                    return false;
                }
            }

            errorMessage = "";
            return true;
        }
    }
}
