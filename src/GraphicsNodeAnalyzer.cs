/*
 * Lets the user view a node's tree as indented text and copy it, or paste indented text and import
 * it under that node. A NodeAnalyzer kept for the form's lifetime holds the nest character, which
 * the radio buttons and the one-letter box set. In Export mode each change to the nest character
 * rebuilds the text with Export. In Import mode the button parses the text with AnalizeText,
 * passes the result to Import, stores ImportedGraphics and sets Done before closing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using SoulLinkMap.IO.TextAnalyzer;

namespace SoulLinkMap
{
    public partial class GraphicsNodeAnalyzer : System.Windows.Forms.Form
    {
        public enum ImportOrExportType
        {
            Import,
            Export,
        }

        /// <summary>
        /// Created in the constructor and read by every handler and by NestChar, so it must exist
        /// before any radio button changes.
        /// </summary>
        private NodeAnalyzer _analyzer = null;
        private ImportOrExportType _importOrExport;

        public ImportOrExportType ImportOrExport
        {
            get { return _importOrExport; }
            // Changes btnDo's caption, so this can only be set after InitializeComponent has
            // created the button.
            set
            {
                if (value == ImportOrExportType.Import)
                {
                    btnDo.Text = "インポート実行";
                }
                else
                {
                    btnDo.Text = "クリップボードにコピー";
                }

                _importOrExport = value;
            }
        }

        public IIncludeChildGraphics CurrentNode { get; set; }

        public char? NestChar { get { return _analyzer.NestChar; } }

        public int CanvasRate { get; set; }

        public Size ScreenSize { get; set; }

        /// <summary>
        /// Becomes true only on a successful import or on an export button press; closing with Esc
        /// or the close button leaves it false.
        /// </summary>
        public bool Done { get; set; }
        
        public GraphicsBaseList ImportedGraphics { get; set; }

        public GraphicsNodeAnalyzer(ImportOrExportType importOrExport, IIncludeChildGraphics currentNode, char? nestChar, int canvasRate, Size screenSize)
        {
            InitializeComponent();
            if (currentNode == null)
            {
                throw new ArgumentException("基点となるノードが指定されていません。");
            }
            _analyzer = new NodeAnalyzer(nestChar);
            ImportOrExport = importOrExport;
            CurrentNode = currentNode;
            CanvasRate = canvasRate;
            ScreenSize = screenSize;
            Done = false;
            // The radio buttons start unchecked, so this raises NestChar_CheckedChanged, which
            // sets the full-width space and, in Export mode, fills txtNode. A later Checked = true
            // on another button runs the handler again with that choice.
            rdFullSpace.Checked = true;

            this.Text = string.Format("ノード解析 [{0}]", (currentNode as IGraphicsBase).ID);

            // A null nestChar matches neither space and falls to the last branch: Nullable
            // ToString gives an empty box, so the handler sets NestChar back to null.
            if (nestChar.Equals('　'))
            {
                rdFullSpace.Checked = true;
            }
            else if (nestChar.Equals(' '))
            {
                rdHalfSpace.Checked = true;
            }
            else
            {
                txtOthers.Text = nestChar.ToString();
                rdOthers.Checked = true;
            }

            // Subscribed last, so the assignment to txtOthers.Text above does not run this handler
            // before the radio buttons are set.
            txtOthers.TextChanged += new EventHandler(txtOthers_TextChanged);
        }

        private void btnDo_Click(object sender, EventArgs e)
        {
            if (ImportOrExport == ImportOrExportType.Import)
            {
                if (string.IsNullOrEmpty(txtNode.Text))
                {
                    MessageBox.Show("ノード情報が入力されていません。");
                    return;
                }

                // The one-letter rule is enforced only here; an empty box would otherwise leave
                // NestChar null for the parse.
                if (rdOthers.Checked)
                {
                    if (string.IsNullOrEmpty(txtOthers.Text))
                    {
                        MessageBox.Show("ネスト文字を入力して下さい。");
                        ActiveControl = txtOthers;
                        return;
                    }
                    else if (txtOthers.Text.Length != 1)
                    {
                        MessageBox.Show("ネスト文字は1文字で指定して下さい。");
                        ActiveControl = txtOthers;
                        return;
                    }
                    _analyzer.NestChar = txtOthers.Text[0];
                }

                // A parse or import failure shows its message and keeps the form open with Done
                // unchanged.
                try
                {
                    NodeList nodeList = _analyzer.AnalizeText(txtNode.Text);
                    ImportedGraphics = _analyzer.Import(nodeList, CurrentNode, CanvasRate, ScreenSize);
                    Done = true; //ok
                    Close();
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                }
            }
            else
            {
                // Copies the box as it stands, including user edits. Done becomes true even when
                // the box is empty and nothing is copied, and the form stays open.
                string buf = txtNode.Text;
                if (!string.IsNullOrEmpty(buf))
                {
                    Clipboard.SetDataObject(buf);
                    MessageBox.Show("クリップボードにコピーしました。");
                }
                Done = true; //ok
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GraphicsNodeAnalyzer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Both the button being unchecked and the one being checked raise this, so it runs twice
        /// per switch. Because it reads the current Checked flags, both runs give the same nest
        /// character.
        /// </summary>
        private void NestChar_CheckedChanged(object sender, EventArgs e)
        {
            if (rdFullSpace.Checked)
            {
                _analyzer.NestChar = '　';
                txtOthers.Enabled = false;
            }
            else if (rdHalfSpace.Checked)
            {
                _analyzer.NestChar = ' ';
                txtOthers.Enabled = false;
            }
            else
            {
                if (string.IsNullOrEmpty(txtOthers.Text))
                {
                    _analyzer.NestChar = null;
                }
                else
                {
                    _analyzer.NestChar = txtOthers.Text[0];
                }
                txtOthers.Enabled = true;
            }

            //from other then txtOthers
            if (ImportOrExport == ImportOrExportType.Export)
            {
                txtNode.Text = _analyzer.Export(CurrentNode);
            }
        }
        private void txtOthers_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtOthers.Text))
            {
                _analyzer.NestChar = null;
            }
            else
            {
                // Only the first character is kept: typing "ab" sets NestChar to 'a' and leaves
                // the box showing "a".
                _analyzer.NestChar = txtOthers.Text[0];
                txtOthers.Text = txtOthers.Text[0].ToString();
            }
            txtOthers.Enabled = true;

            if (ImportOrExport == ImportOrExportType.Export)
            {
                txtNode.Text = _analyzer.Export(CurrentNode);
            }
        }
    }
}
