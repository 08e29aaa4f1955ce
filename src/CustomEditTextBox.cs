/*
 * A TextBox subclass that handles Enter, Escape and Ctrl+C, Ctrl+V and Ctrl+A itself in
 * ProcessCmdKey, before the base class gets those keys. Enter and Escape raise the events
 * OnKeyDownEnter and OnKeyDownEscape so the owning code can react to them. InitValue holds a
 * starting text, which the string constructor also copies into Text.
 */
using System;
using System.Windows.Forms;

namespace SoulLinkMap
{
    public class CustomEditTextBox : TextBox
    {
        public CustomEditTextBox()
        {
        }

        /// <summary>
        /// Sets both the stored starting value and the visible text, so InitValue and Text match
        /// until the user edits.
        /// </summary>
        public CustomEditTextBox(string initValue)
        {
            _initValue = initValue;
            this.Text = initValue;
        }

        /// <summary>
        /// ProcessCmdKey acts only on this plain key-down message, so other key messages go
        /// straight to the base handling.
        /// </summary>
        protected const int WM_KEYDOWN = 0x0100;

        public event EventHandler OnKeyDownEnter = null;
        public event EventHandler OnKeyDownEscape = null;

        public string InitValue
        {
            get
            {
                return _initValue;
            }
            set
            {
                _initValue = value;
            }
        }

        /// <summary>
        /// Stays at the constructor or setter value and does not track later edits to Text.
        /// </summary>
        protected string _initValue;

        protected override bool ProcessKeyMessage(ref Message m) 
        {  
            // Keeps only the low 16 bits of WParam as the key value.
            int keyral = m.WParam.ToInt32() & 0xFFFF; 
            switch (keyral) 
            { 
                case 8: //backspace key 
                    break;
                case 9: //Tab key 
                    break;
                case 13: //Enter key 
                    break; 
                case 14:
                    break;
                case 15:
                    break;
                case 16:
                    break;
                case 17:
                    break;
                case 27: //Escape key
                    break;
                case 28:
                    break; 
                case 29:
                    break;
                case 30:
                    break;
                case 31:
                    break;
                case 32:
                    break;
                case 33:
                    break; 
                case 34:
                    break; 
                case 35:
                    break;
                case 36:
                    break;
                case 37:
                    break;
                case 38:
                    break;
                case 39:
                    break;
                case 40:
                    break;
                case 41:
                    break; 
                case 42:
                    break; 
                case 43:
                    break; 
                case 44:
                    break;
                case 45:
                    break;
                case 46:
                    break;
            } 
            return false;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) 
        {
            // keyData has modifier flags combined with the key, so the key itself is masked out
            // below; for example, Ctrl+V arrives as Control|V and masks to V.
            if ( msg.Msg == WM_KEYDOWN ) 
            {
                System.Windows.Forms.Keys KeyCode = keyData & System.Windows.Forms.Keys.KeyCode;

                // Enter raises the event only for a single-line box that does not accept Return,
                // and it does not return, so the base class still receives the key.
                if ( KeyCode == System.Windows.Forms.Keys.Return && this.Multiline == false && this.AcceptsReturn == false && OnKeyDownEnter != null ) 
                {
                    OnKeyDownEnter( this, new EventArgs() );
                }
                // Escape always returns true, so the base class never gets it, even when no
                // handler is attached.
                if ( KeyCode == System.Windows.Forms.Keys.Escape ) 
                {
                    if ( OnKeyDownEscape != null ) 
                    {
                        OnKeyDownEscape(this, new EventArgs() );
                    }
                    return true;
                }
                // Copies only a non-empty selection, but the key is consumed either way.
                if ( (keyData & Keys.Control) == Keys.Control && KeyCode == System.Windows.Forms.Keys.C )  
                {
                    string sel = this.SelectedText;
                    if ( !string.IsNullOrEmpty(sel) )
                    {
                        Clipboard.SetDataObject(sel);
                    }
                    return true;
                }
                // Inserts the clipboard text at the caret; for example, Text "abcd" with
                // SelectionStart 2 and clipboard "XY" becomes "abXYcd", with the caret at 4, after
                // the pasted text.
                if ( (keyData & Keys.Control) == Keys.Control && KeyCode == System.Windows.Forms.Keys.V )  
                {
                    string oldText = this.Text;

                    IDataObject dataObj = Clipboard.GetDataObject();
                    if (dataObj.GetDataPresent(DataFormats.Text)) 
                    {
                        string pasteText = (string)dataObj.GetData(DataFormats.Text);

                        int insertPt = this.SelectionStart;
                        this.Text = this.Text.Substring(0, insertPt) + pasteText + this.Text.Substring(insertPt);
                        this.SelectionStart = insertPt + pasteText.Length;

                        // Modified is set by comparing the whole text before and after, so a paste
                        // that leaves the text the same clears it.
                        this.Modified = ! oldText.Equals(this.Text);
                    }
                    return true;
                }
                if ( (keyData & Keys.Control) == Keys.Control && KeyCode == System.Windows.Forms.Keys.A )  
                {
                    this.SelectAll();
                    return true;
                }
                System.Diagnostics.Debug.WriteLine( "keydown: " + keyData );
            }
            // Keys that none of the branches above consume fall through to the base command-key
            // processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
