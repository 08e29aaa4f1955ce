/*
 * Shows one graphics object's Message property in a multiline text box and edits it through a
 * two-way data binding, in a single tool window shared by the whole program. The static ShowView
 * creates the window on its first call and afterwards only swaps the target, while the FormClosed
 * handler resets the static reference so a later call builds a new window. Every change of target,
 * whether from the constructor, Initialize, the Body setter or NodeDeleted, goes through
 * ChangeBody, which detaches the old binding, rebinds or clears the box and updates the caption.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace SoulLinkMap
{
    //GraphicsのMessageプロパティをTextBoxに表示・編集する。
    public class GraphicsEditMessageView : BusinessFormBase
    {

        /// <summary>
        /// The one open instance: ShowView sets it and _form_FormClosed resets it to null, so
        /// ShowView never opens a second window while this one is open.
        /// </summary>
        private static GraphicsEditMessageView _form;
        protected IGraphicsBase _body;

        private IContainer components;
        private TextBox txtMessage;


        #region "不変メソッド・プロパティ"

        //フォームが開いていなければ表示し、開いていれば対象を入れ替える。
        public static void ShowView(IWin32Window owner, IGraphicsBase graphics)
        {
            if (_form == null)
            {
                _form = new GraphicsEditMessageView(graphics);
                // Without this handler _form would keep pointing at a closed form after the user
                // closes it, and ShowView would only retarget that form instead of opening a new
                // one.
                _form.FormClosed += _form_FormClosed;
                _form.Show(owner);
            }
            else
            {
                // Goes through the Body setter, so passing the object that is already shown does
                // not rebuild the binding.
                _form.Body = graphics;
            }
        }

        private static void _form_FormClosed(object sender, FormClosedEventArgs e)
        {
            _form = null;
        }

        /// <summary>
        /// Null whenever no view is open.
        /// </summary>
        public static GraphicsEditMessageView View
        {
            get { return _form; }
        }

        //フォームを閉じる
        public static void CloseEditMessageView()
        {
            if (_form == null)
            {
                return;
            }
            // Closing raises FormClosed, which clears _form.
            _form.Close();
        }

        #endregion

        #region "変更可能メソッド・プロパティ"

        public void Initialize(IGraphicsBase body)
        {
            ChangeBody(body);
        }

        //Graphicsプロパティ
        public IGraphicsBase Body
        {
            get { return _body; }
            set
            {
                // Equals cannot be called on null, so any change to or from null rebinds directly;
                // setting null while already null still calls ChangeBody and resets the caption.
                if (value == null || _body == null)
                {
                    ChangeBody(value);
                }
                else if(!value.Equals(_body)){
                    ChangeBody(value);
                }
            }
        }

        #endregion


        //_bodyが削除されたときは対象解除
        public void NodeDeleted(object sender, NodeDeletedEventArgs e)
        {
            // Deletions raised by this view itself are ignored.
            if (sender.Equals(this))
            {
                return;
            }
            if (e.DeletedNodeList.Count.Equals(0))
            {
                return;
            }
            // Only the current target matters; deleting other nodes leaves the binding in place.
            if (e.DeletedNodeList.Contains(_body))
            {
                ChangeBody(null);
            }
        }

        public GraphicsEditMessageView()
        {
            this.InitializeComponent();
            this.RefreshProperty();
        }

        public GraphicsEditMessageView(IGraphicsBase body)
        {
            // RefreshProperty and ChangeBody both use txtMessage, which exists only after
            // InitializeComponent.
            this.InitializeComponent();
            this.RefreshProperty();
            this.ChangeBody(body);
        }

        /// <summary>
        /// Reads the font and colours from the shared settings each time it runs, so it can be
        /// called again after those settings change.
        /// </summary>
        public void RefreshProperty()
        {
            txtMessage.Font = BusinessCommonResource.Setting.MessageViewFont;
            txtMessage.ForeColor = BusinessCommonResource.Setting.MessageViewFontColor;
            txtMessage.BackColor = BusinessCommonResource.Setting.MessageViewInsideFrameColor;
        }

        private void ChangeBody(IGraphicsBase body)
        {
            // Mono keeps a cleared binding writing into its old source, so it is stopped before
            // the box is cleared or rebound.
            foreach (Binding binding in txtMessage.DataBindings) binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            //bodyを入れ替える.
            _body = body;
            if (_body == null)
            {
                //テキストボックスのバインドを解除し、Textにnullをセットしてテキスト値をクリアする。
                txtMessage.DataBindings.Clear();
                txtMessage.Text = null;


                this.Text = "Message対象なし";

            }
            else
            {
                //テキストボックスとのバインドを再作成
                txtMessage.DataBindings.Clear();
                // OnPropertyChanged writes every edit into Message as it is typed, not when the
                // box loses focus.
                txtMessage.DataBindings.Add("Text", _body, "Message", false, DataSourceUpdateMode.OnPropertyChanged);

                // A null or empty ID gives the caption "'N/A' のMessage".
                string id = (String.IsNullOrEmpty(_body.ID))?"N/A":_body.ID;
                this.Text = "'" + id + "' のMessage";
            }
        }

        /// <summary>
        /// KeyPreview, set in InitializeComponent, lets the form see Escape even while the text box
        /// has focus.
        /// </summary>
        private void GraphicsEditMessageView_KeyDown(object sender, KeyEventArgs e)
        {
            //ESCキーで閉じる。
            if (e.KeyCode.Equals(Keys.Escape))
            {
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtMessage = new TextBox();
            this.SuspendLayout();
            //
            // txtMessage
            //
            this.txtMessage.Dock = DockStyle.Fill;
            this.txtMessage.Location = new Point(0, 0);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ScrollBars = ScrollBars.Both;
            this.txtMessage.Size = new Size(732, 275);
            this.txtMessage.TabIndex = 0;
            //
            // GraphicsEditMessageView
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(732, 275);
            this.Controls.Add(this.txtMessage);
            this.KeyPreview = true;
            this.Name = "GraphicsEditMessageView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "GraphicsMessage";
            this.KeyDown += new KeyEventHandler(this.GraphicsEditMessageView_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
