/*
 * Shows node history entries in a read-only grid, one row per entry with its NodeKey and a Valid
 * check, bound through a BindingSource. Callers supply the list and can reach the binding source
 * and grid directly. Esc closes the window.
 */
using System.Windows.Forms;

namespace SoulLinkMap
{
    public partial class GraphicsNodeHistory : BusinessFormBase
    {
        public GraphicsNodeHistory()
        {
            InitializeComponent();
        }

        public GraphicsNodeHistory(string title)
        {
            InitializeComponent();
            Text = title;
        }

        public NodeHistoryList NodeHistoryList
        {
            // Until a list is assigned, the source holds the NodeHistoryList type itself, so the
            // as cast returns null.
            get { return nodeHistoryListBindingSource.DataSource as NodeHistoryList; }
            set { nodeHistoryListBindingSource.DataSource = value; }
        }

        public BindingSource NodeHistoryListBindingSource
        {
            get { return nodeHistoryListBindingSource; }
        }

        public DataGridView NodeHistorydataGridView
        {
            get { return nodeHistorydataGridView; }
        }

        private void NodeHistoryWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
