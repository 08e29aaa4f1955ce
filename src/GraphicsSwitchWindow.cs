/*
 * A borderless pop-up lists the given forms as rows, lets the user move a highlight between them
 * and reports the chosen form through SelectedForm after it closes with OK. The constructor orders
 * the rows starting at the base form and wrapping around to the start of the array. It lays them
 * out as fixed 300 by 20 rectangles, steps the selection one row and grows the window to fit. Key
 * handlers move the selection in _drawnWindowList and repaint pctScreen, whose Paint handler draws
 * each row and highlights the selected one. Enter, or releasing Ctrl when _doCloseWhenCtrlKeyUp is
 * set, closes with OK; Escape closes with the Cancel result set at the end of the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SoulLinkMap
{
    //ウィンドウ切替用ウィンドウ。開いているフォームの一覧から選択する。
    public class GraphicsSwitchWindow : Form
    {
        /// <summary>
        /// Forms in the caller's order; the rows are built from them in a rotated order.
        /// </summary>
        protected Form[] _aForm;
        protected Form _baseFrom;
        /// <summary>
        /// When true, any key-up that arrives with Ctrl not held closes the window with OK.
        /// </summary>
        protected bool _doCloseWhenCtrlKeyUp = true;
        /// <summary>
        /// Rows in display order; each row's Key is a form and its Selected flag marks the
        /// highlight.
        /// </summary>
        protected DrawnAreaRectangleList<Form> _drawnWindowList;

        private IContainer components;
        private PictureBox pictureBox1;
        private Label lblTitle;
        private PictureBox pctScreen;

        public GraphicsSwitchWindow(Form[] aForm, Form baseFrom, bool doCloseWhenCtrlKeyUp, bool next = true)
        {
            this.InitializeComponent();
            // User painting with double buffering keeps the list from flickering when it is
            // redrawn after each key press.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();

            _aForm = aForm;
            _baseFrom = baseFrom;
            _doCloseWhenCtrlKeyUp = doCloseWhenCtrlKeyUp;

            // With no forms nothing below runs: the row list is left empty and the form keeps its
            // designer size.
            if (_aForm.Length.Equals(0))
            {
                _drawnWindowList = new DrawnAreaRectangleList<Form>();
                return;
            }

            //最初に選択状態にするキー
            int nSelect = 0;
            // If the base form is not in the array, nSelect stays 0 and the list starts with the
            // first form.
            for (int i = 0; i < _aForm.Length; i++)
            {
                if (_aForm[i].Equals(_baseFrom))
                {
                    nSelect = i;
                    break;
                }
            }

            //描画域用リストの作成
            int pading = 0;
            int w = 300;
            int h = 20;
            Size s = new Size(w, h);

            _drawnWindowList = new DrawnAreaRectangleList<Form>();
            // Rows run from the base form to the end, then from the start up to the base form;
            // with four forms and the base form at index 2, the order is 2, 3, 0, 1 at y = 0, 20,
            // 40 and 60.
            for (int i = nSelect; i < _aForm.Length; i++)
            {
                Rectangle r = new Rectangle();
                // Each y is h times the number of rows already added, so rows stack without gaps
                // from the top of the picture box.
                r.Location = new Point(pading, pading + h * _drawnWindowList.Count);
                r.Size = s;
                DrawnAreaRectangle<Form> dyar = new DrawnAreaRectangle<Form>(_aForm[i], r);
                dyar.Selected = (i == nSelect);
                _drawnWindowList.Add(dyar);
            }

            for (int i = 0; i < nSelect; i++)
            {
                Rectangle r = new Rectangle();
                r.Location = new Point(pading, pading + h * _drawnWindowList.Count);
                r.Size = s;
                _drawnWindowList.Add(new DrawnAreaRectangle<Form>(_aForm[i], r));
            }
            // This steps the selection one row forward (back when next is false) from the base
            // form before the window is shown.
            _drawnWindowList.DoSelectNextItem(next);

            //位置変更
            Size sListAll = _drawnWindowList.SizeBeDrawnOn;      //リスト全体のサイズ
            // The picture box takes the list height plus 5, and the window grows to leave 12
            // pixels below it; it is never made shorter than its designer size.
            this.pctScreen.Height = sListAll.Height + 5;
            if (this.Height < this.pctScreen.Top + this.pctScreen.Height + 12)
            {
                this.Height = this.pctScreen.Top + this.pctScreen.Height + 12;
            }
            this.pctScreen.Invalidate(true);
            // Any close other than Enter or the Ctrl release keeps this Cancel result, so
            // SelectedForm returns null.
            this.DialogResult = DialogResult.Cancel;
        }

        //Doneでフォームが閉じた場合の選択されたForm
        public Form SelectedForm
        {
            get
            {
                // A highlighted row counts only after a close with OK.
                if (this.DialogResult.Equals(DialogResult.OK))
                {
                    DrawnAreaRectangle<Form> dyar = _drawnWindowList.SelectedItem;
                    if (dyar == null)
                    {
                        return null;
                    }
                    return dyar.Key;
                }
                else
                {
                    return null;
                }
            }
        }

        private void GraphicsSwitchWindow_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }

            if (e.KeyCode.Equals(Keys.Escape))
            {
                this.Close();
            }

            // Shift+Tab moves backward.
            if (e.KeyCode.Equals(Keys.Tab))
            {
                _drawnWindowList.DoSelectNextItem(!e.Shift);
                pctScreen.Invalidate();
            }

            if (e.KeyCode.Equals(Keys.Up))
            {
                _drawnWindowList.DoSelectNextItem(false);
                pctScreen.Invalidate();
            }

            if (e.KeyCode.Equals(Keys.Down))
            {
                _drawnWindowList.DoSelectNextItem(true);
                pctScreen.Invalidate();
            }

            // Every key is marked handled, including keys that do nothing here.
            e.Handled = true;

        }
        /// <summary>
        /// Because this runs on every key-up, releasing any key while Ctrl is not held closes the
        /// window with OK.
        /// </summary>
        private void GraphicsSwitchWindow_KeyUp(object sender, KeyEventArgs e)
        {
            //表示時はControlキーが押されたままの可能性があるため、
            //e.Controlがfalseになった時にフォームを閉じる。
            if (_doCloseWhenCtrlKeyUp && !e.Control)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Each row shows its form's caption, left-aligned and vertically centred, ending in an
        /// ellipsis if too long; the selected row is filled and outlined first so its text is drawn
        /// on top.
        /// </summary>
        private void pctScreen_Paint(Object sender, PaintEventArgs e)
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            sf.FormatFlags = (StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit);
            sf.Trimming = StringTrimming.EllipsisCharacter;

            using(Font f= GraphicsUtil.MakeFont("MS UI Gothic", 9.0F, false, false, false, false)){
                using (SolidBrush sb = new SolidBrush(Color.Black))
                {
                    // Drawing in list order follows the rotated layout built in the constructor.
                    foreach (DrawnAreaRectangle<Form> g in _drawnWindowList)
                    {
                        if (g.Selected)
                        {
                            using (SolidBrush sbClientArea = new SolidBrush(Color.FromArgb(255, 193, 210, 238)))
                            {
                                e.Graphics.FillRectangle(sbClientArea, g.BeDrawnOnBounds);
                            }
                            using (Pen p = new Pen(Color.FromArgb(255, 49, 106, 197)))
                            {
                                e.Graphics.DrawRectangle(p, g.BeDrawnOnBounds);
                            }
                        }
                        e.Graphics.DrawString(g.Key.Text, f, sb, g.BeDrawnOnBounds, sf);
                    }
                }
            }
        }

        /// <summary>
        /// Gives the borderless window a 2-pixel black frame.
        /// </summary>
        private void GraphicsSwitchWindow_Paint(Object sender, PaintEventArgs e)
        {
            using(Pen p = new Pen(Color.Black)){
                p.Width = 2;
                e.Graphics.DrawRectangle(p, this.ClientRectangle);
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
            this.pictureBox1 = new PictureBox();
            this.lblTitle = new Label();
            this.pctScreen = new PictureBox();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            ((ISupportInitialize)this.pctScreen).BeginInit();
            this.SuspendLayout();
            //
            // pictureBox1
            //
            this.pictureBox1.BackColor = Color.White;
            this.pictureBox1.Image = SoulLinkMap.Properties.Resources.SoulLinkMap03;
            this.pictureBox1.Location = new Point(12, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(18, 18);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            //
            // lblTitle
            //
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new Point(36, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(113, 14);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "アクティブなウィンドウ";
            //
            // pctScreen
            //
            this.pctScreen.Location = new Point(12, 31);
            this.pctScreen.Name = "pctScreen";
            this.pctScreen.Size = new Size(323, 164);
            this.pctScreen.TabIndex = 4;
            this.pctScreen.TabStop = false;
            this.pctScreen.Paint += new PaintEventHandler(this.pctScreen_Paint);
            //
            // GraphicsSwitchWindow
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(347, 207);
            this.Controls.Add(this.pctScreen);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "GraphicsSwitchWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "GraphicsSwitchWindow";
            this.Paint += new PaintEventHandler(this.GraphicsSwitchWindow_Paint);
            this.KeyUp += new KeyEventHandler(this.GraphicsSwitchWindow_KeyUp);
            this.KeyDown += new KeyEventHandler(this.GraphicsSwitchWindow_KeyDown);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            ((ISupportInitialize)this.pctScreen).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
