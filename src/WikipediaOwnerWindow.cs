/*
 * Keeps at most one of these windows open at a time as an MDI container. ShowView creates it only
 * when none is open, and its FormClosed handler clears the static reference so a later call can
 * open a fresh one. On load it sets the title, hooks the Window menu so its list of child windows
 * is rebuilt each time the menu opens, and opens one WikipediaDiverView child. Every child it
 * creates shares this window's settings object. The menu handlers arrange or minimize the
 * children, open a web address, or show a version window.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace SoulLinkMap
{
    public partial class WikipediaOwnerWindow : BusinessFormBase
    {
        /// <summary>
        /// The one open instance; null before the first ShowView and again after that window
        /// closes.
        /// </summary>
        static WikipediaOwnerWindow _form;

        /// <summary>
        /// プロパティ情報のビュー表示
        /// </summary>
        /// <param name="owner"></param>
        public static void ShowView(IWin32Window owner)
        {
            // While a window is already open, a second call does nothing: it neither shows nor
            // activates the existing one.
            if (_form == null)
            {
                _form = new WikipediaOwnerWindow();
                // Hooked before Show so the reference is cleared whenever the window closes,
                // however the close happens.
                _form.FormClosed += new FormClosedEventHandler(_form_FormClosed);
                _form.Show(owner);
            }
        }

        /// <summary>
        /// ウィンドウを閉じたときに、参照を消す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void _form_FormClosed(object sender, FormClosedEventArgs e)
        {
            _form = null;
        }

        public static WikipediaOwnerWindow View
        {
            get { return _form; }
        }

        public static void CloseWikipediaDiverView()
        {
            if (_form == null) { return; }
            _form.Close();
        }

        /// <summary>
        /// One settings object per owner window, handed to every child it creates.
        /// </summary>
        WikipediaSettings wikipediaSettings = new WikipediaSettings();

        public WikipediaOwnerWindow()
        {
            InitializeComponent();
            // Children are given this form as their MdiParent, which requires it to be an MDI
            // container.
            IsMdiContainer = true;
        }

        ~WikipediaOwnerWindow()
        {
        }

        private void WikipediaOwnerWindow_Load(object sender, EventArgs e)
        {
            // Replaces the designer's title text once the window loads.
            RefreshTitle();
            ウィンドウWToolStripMenuItem.DropDownOpened += new EventHandler(this.ウィンドウWToolStripMenuItem_DropDownOpened);
            // Reuses the menu handler with a null sender to open the first child at load.
            this.toolStripMainMenuItemNewWindow_Click(null, EventArgs.Empty);
        }
        
        private void toolStripMainMenuItemClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        void toolStripMainMenuItemNewWindow_Click(object sender, EventArgs e)
        {
            WikipediaDiverView nextOne = new WikipediaDiverView(wikipediaSettings);
            nextOne.MdiParent = this;
            nextOne.Show();
            // The check runs after Show, so a child that reports an error is shown and then closed
            // right away.
            if (nextOne.HaveError == true)
            {
                nextOne.Close();
            }
        }

        private void toolStripMainMenuItemCascade_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void toolStripMainMenuItemTileVertical_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void toolStripMainMenuItemTileHorizontal_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void toolStripMainMenuItemArrangeIcons_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.ArrangeIcons);
        }

        private void toolStripMainMenuItemMinimumSize_Click(object sender, EventArgs e)
        {
            foreach (Form mcf in MdiChildren)
            {
                mcf.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// ウィンドウメニューを開いたとき、ウィンドウ情報を更新する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ウィンドウWToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            // 末尾から固定項目以外を削除する
            int itemNum = toolStripMainMenuItemWindowList.DropDownItems.Count - 5;
            // The submenu has five fixed layout items, so anything past them was added the last
            // time the menu opened. The loop runs itemNum times, each time removing the last item.
            // For example, 5 fixed items + 1 separator + 2 windows = 8 items, so itemNum is 3 and
            // three items are removed. With only the 5 fixed items, itemNum is 0 and nothing is
            // removed.
            for (int i = itemNum - 1; i >= 0; --i)
            {
                toolStripMainMenuItemWindowList.DropDownItems.RemoveAt(
                    toolStripMainMenuItemWindowList.DropDownItems.Count - 1);
            }

            // MDI 子フォーム
            int itemNumber = 0; //子フォーム数
            Form[] children = MdiChildren;
            // The separator is added only when at least one entry will follow it.
            if (children.Length > 0)
            {
                toolStripMainMenuItemWindowList.DropDownItems.Add(new ToolStripSeparator());
            }
            foreach (Form mdiForm in children)
            {
                ToolStripMenuItem item;
                // Entries are numbered from 1 with a mnemonic; a third child titled "X" gives "&3
                // X".
                item = new ToolStripMenuItem("&" + (++itemNumber) + " " + mdiForm.Text);
                toolStripMainMenuItemWindowList.DropDownItems.Add(item);
                Form srcForm = mdiForm;
                item.Click += delegate
                {
                    // A minimized child is restored before activation so it becomes visible.
                    if (srcForm.WindowState == FormWindowState.Minimized)
                    {
                        srcForm.WindowState = FormWindowState.Normal;
                    }
                    srcForm.Activate();
                };
            }

            // 開くファイルがない状態
            foreach (ToolStripItem item in toolStripMainMenuItemWindowList.DropDownItems)
            {
                // With no children, every item is disabled, including the fixed layout commands.
                item.Enabled = children.Length > 0;
            }
        }

        private void toolStripMainMenuItemOnLine_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to launch is swallowed, so the command then does nothing visible.
                Process.Start(BusinessEnvironment.OfficialHomepageAddress);
            }
            catch (Exception)
            {
                // ダメでした

            }
        }

        private void toolStripMainMenuItemVersion_Click(object sender, EventArgs e)
        {
            WikipediaGraphicsVersion wgv = new WikipediaGraphicsVersion();
            // Each click opens another modeless version window with no owner.
            wgv.Show();
        }

        public void RefreshTitle()
        {
            this.Text = "Wikipediaダイバー";
        }
    }
}
