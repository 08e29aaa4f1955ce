/*
 * A single-instance tool window that lists BusinessTag rows built from a GraphicsBaseList and
 * filtered by the trimmed search-box text. ShowView creates the window once and afterwards only
 * swaps its list, and FormClosed clears the static reference so the next call builds a new window.
 * Entering a row raises OnCurrentNodeChanged with the item's parent, the copy actions pass tags to
 * BusinessCommonResource.CopyGraphics, and the refresh button only raises OnRefreshGraphicsList,
 * so new data must come back through GraphicsList or ShowView. Keys not used by the controls fall
 * through to the shared shortcut table in DoAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SoulLinkMap
{
    public partial class GraphicsTagListView : BusinessFormBase
    {
        #region ###定数###

        /// <summary>このフォームのインスタンスです。</summary>
        private static GraphicsTagListView _form = null;

        #endregion

        #region ###関数###

        /// <summary>
        /// このフォームを表示します。
        /// </summary>
        /// <param name="owner"></param>
        public static void ShowView(IWin32Window owner, GraphicsBaseList graphicsList)
        {
            // The first call builds and shows the window. Later calls reuse the open instance:
            // they replace its list and restore it if it is minimized.
            if (_form == null)
            {
                _form = new GraphicsTagListView(graphicsList);
                // Without this handler, _form would keep pointing at a closed, disposed form, and
                // later ShowView calls would try to reuse it.
                _form.FormClosed += _form_FormClosed;
                _form.Show(owner);
            }
            else
            {
                _form.GraphicsList = graphicsList;

                if (_form.WindowState == FormWindowState.Minimized)
                {
                    _form.WindowState = FormWindowState.Normal;
                }
            }
        }

        private static void _form_FormClosed(object sender, FormClosedEventArgs e)
        {
            _form = null;
        }

        /// <summary>
        /// このフォームを返します。
        /// </summary>
        public static GraphicsTagListView View
        {
            // Returns null while no window is open.
            get { return _form; }
        }

        /// <summary>
        /// このフォームを閉じます。
        /// </summary>
        public static void CloseView()
        {
            // Does nothing when no window is open.
            if (_form == null)
            {
                return;
            }

            _form.Close();
        }
        #endregion

        #region ###変数###
        /// <summary>
        /// The unfiltered source list. Every filter rebuild starts from it, so search text can
        /// widen the view again after narrowing it.
        /// </summary>
        protected GraphicsBaseList _graphicsList = null;
        #endregion

        #region ###イベント###
        public event CurrentNodeChangedEventHandler OnCurrentNodeChanged;
        public event EventHandler OnRefreshGraphicsList;
        #endregion

        #region ###イベント処理###

        public void NodeDeleted(object sender, NodeDeletedEventArgs e)
        {
            // Notifications that this view raised itself are ignored, and so are deletions of zero
            // nodes.
            if (sender.Equals(this))
            {
                return;
            }

            if (e.DeletedNodeList.Count.Equals(0))
            {
                return;
            }

            // Removal runs on a copy, so the held list is not changed in place. For example, with
            // 5 items of which 2 can no longer be found from the root through parent items,
            // removeCount is 2 and the view is rebound with 3 items. When nothing is removed, the
            // grid and its position stay as they were.
            GraphicsBaseList target = new GraphicsBaseList();
            target.AddRange(_graphicsList);

            int removeCount = target.RemoveAll(delegate(IGraphicsBase target_) { return !GraphicsBaseList.ExistsNode(target_ as IIncludeChildGraphics, BusinessCommonResource.RootNode as IGraphicsBase, ParentOrChildItems.GetParentItems); });

            if (removeCount > 0)
            {
                this.GraphicsList = target;
            }
        }

        #endregion

        #region ###プロパティ###
        public string Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// Write-only. Each assignment rebuilds the filtered rows from the new list using the
        /// current search text.
        /// </summary>
        public GraphicsBaseList GraphicsList
        {
            set
            {
                _graphicsList = value;

                // RowEnter is detached while the data source is replaced, so that rebinding does
                // not raise OnCurrentNodeChanged. It is reattached before the columns are resized.
                businessTagListDataGridView.RowEnter -= businessTagListDataGridView_RowEnter;
                businessTagListBindingSource.DataSource = new BusinessTagList(_graphicsList, ' ', tagTextBox.Text.Trim());
                businessTagListBindingSource.CurrencyManager.Refresh();
                businessTagListDataGridView.RowEnter += businessTagListDataGridView_RowEnter;

                businessTagListDataGridView.AutoResizeColumns();
            }
        }

        #endregion

        #region ###コンストラクタ###

        /// <summary>
        /// This constructor leaves _graphicsList unset until GraphicsList is assigned.
        /// </summary>
        public GraphicsTagListView()
        {
            InitializeComponent();
        }
        public GraphicsTagListView(GraphicsBaseList list)
        {
            InitializeComponent();

            this.GraphicsList = list;
        }

        #endregion

        #region ###コントロールイベント###
        
        /// <summary>
        /// Reports only graphics that implement IIncludeChildGraphics and have a parent. The header
        /// row (index -1), a missing subscriber and an unbound source are ignored. The event
        /// carries the parent, the graphics and true.
        /// </summary>
        private void businessTagListDataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (OnCurrentNodeChanged == null)
            {
                return;
            }

            if (businessTagListBindingSource.DataSource == null)
            {
                return;
            }

            if (e.RowIndex.Equals(-1))
            {
                return;
            }

            IGraphicsBase g = (businessTagListBindingSource.DataSource as BusinessTagList)[e.RowIndex].Graphics;

            IIncludeChildGraphics parent = g as IIncludeChildGraphics;

            if (parent == null)
            {
                return;
            }

            if (parent.Parent == null)
            {
                return;
            }

            if (OnCurrentNodeChanged != null)
            {
                OnCurrentNodeChanged(this, new CurrentNodeChangedEventArgs(parent.Parent, g, true));
            }
        }

        /// <summary>
        /// Rebuilds from _graphicsList on every text change, using the same arguments as the
        /// GraphicsList setter.
        /// </summary>
        private void tagTextBox_TextChanged(object sender, EventArgs e)
        {
            businessTagListBindingSource.DataSource = new BusinessTagList(_graphicsList, ' ', tagTextBox.Text.Trim());
            businessTagListBindingSource.CurrencyManager.Refresh();
        }

        /// <summary>
        /// Up and Down move the current row from inside the search box and wrap around. With Count
        /// 4, Down from position 3 gives 4, which wraps to 0. Up from 0 gives -1, which wraps to 3.
        /// Setting Handled keeps the key from reaching the text box.
        /// </summary>
        private void tagTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (businessTagListBindingSource.Count <= 0)
            {
                return;
            }

            int position = businessTagListBindingSource.Position;

            if (e.KeyCode == Keys.Down)
            {
                position++;

                if (position >= businessTagListBindingSource.Count)
                {
                    position = 0;
                }

                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Up)
            {
                position--;

                if (position < 0)
                {
                    position = businessTagListBindingSource.Count - 1;
                }

                e.Handled = true;
            }
            else if (e.KeyCode == Keys.C && e.Control == true)
            {
                // Ctrl+C here copies only the current row's tag, and only if it has graphics.
                BusinessTag tag = businessTagListBindingSource.Current as BusinessTag;

                if (tag == null)
                {
                    return;
                }

                if (tag.Graphics == null)
                {
                    return;
                }

                BusinessTagList tagList = new BusinessTagList();
                tagList.Add(tag);

                this.Copy(tagList);

                e.Handled = true;
            }

            // Position is assigned only when it has changed. The binding then moves the grid's
            // current row to match.
            if (!position.Equals(businessTagListBindingSource.Position))
            {
                businessTagListBindingSource.Position = position;
            }

        }

        /// <summary>
        /// Ctrl+C in the grid copies every selected row and skips rows without a BusinessTag or
        /// without graphics. If every row is skipped, Copy receives an empty list and returns.
        /// </summary>
        private void businessTagListDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.C && e.Control == true)
            {
                if (businessTagListDataGridView.SelectedRows.Count.Equals(0))
                {
                    return;
                }

                // 選択された行をタグ一覧に突っ込む
                BusinessTagList tagList = new BusinessTagList();

                BusinessTag tag;
                foreach(DataGridViewRow row in businessTagListDataGridView.SelectedRows)
                {
                    tag = row.DataBoundItem as BusinessTag;

                    if (tag == null)
                    {
                        continue;
                    }
                    if (tag.Graphics == null)
                    {
                        continue;
                    }

                    tagList.Add(tag);
                }
                this.Copy(tagList);

                e.Handled = true;
            }
        }

        #endregion

        #region ###メソッド###

        /// <summary>
        /// Copies every row in the current filtered list, not just the selected rows, then returns
        /// focus to the search box.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            BusinessTagList tagList = this.businessTagListBindingSource.DataSource as BusinessTagList;

            this.Copy(tagList);

            // フォーカスは検索テキストボックスへ
            this.ActiveControl = tagTextBox;
        }

        /// <summary>
        /// 指定されたタグを複製
        /// </summary>
        /// <param name="tagList"></param>
        private void Copy(BusinessTagList tagList)
        {
            // Null or empty lists return before CopyGraphics is called, so an empty request never
            // replaces what it holds.
            if (tagList == null)
            {
                return;
            }
            if (tagList.Count.Equals(0))
            {
                return;
            }

            CopyGraphicsList copyNodeList = new CopyGraphicsList();

            IGraphicsBase graphics;
            IIncludeChildGraphics node;

            // Pairs each tag's graphics with its parent when the graphics is an
            // IIncludeChildGraphics, and with a null parent otherwise. Tags without graphics are
            // skipped.
            foreach (BusinessTag tag in tagList)
            {
                graphics = tag.Graphics;

                if(graphics != null)
                {
                    node = graphics as IIncludeChildGraphics;

                    if(node != null)
                    {
                        copyNodeList.Add(new CopyGraphics(graphics, node.Parent));
                    }
                    else
                    {
                        copyNodeList.Add(new CopyGraphics(graphics, (IIncludeChildGraphics)null));
                    }
                }
            }

            // ReplaceAll is passed, so each copy action hands over the whole collected list at
            // once.
            BusinessCommonResource.CopyGraphics(copyNodeList, BusinessCommonResource.ListAddMethod.ReplaceAll);
        }

        #endregion

        private void btnRefreshGraphicsList_Click(object sender, EventArgs e)
        {
            if (OnRefreshGraphicsList == null)
            {
                return;
            }

            OnRefreshGraphicsList(this, new EventArgs());

            // フォーカスは検索テキストボックスへ
            this.ActiveControl = tagTextBox;
        }

        /// <summary>
        /// KeyPreview is true, so this handler sees each key in the window before the focused
        /// control does. Escape closes the window, and every key is still passed on to DoAction.
        /// </summary>
        private void TagSearchSettings_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            DoAction(e, null);
        }

        /// <summary>
        /// キー入力またはマウスジェスチャーを利用して動作します。
        /// </summary>
        /// <param name="keyEvent"></param>
        /// <param name="mouseGesture"></param>
        private void DoAction(KeyEventArgs keyEvent, MILELOR.Util.Mouse.MouseGesture mouseGesture)
        {
            // A key event takes priority over a mouse gesture. When neither maps to an action, the
            // method returns without touching the event.
            BusinessShortcutKeyType action = BusinessShortcutKeyType.NONE;

            if (keyEvent != null)
            {
                action = BusinessCommonResource.ShortcutKeySettings.FindByKeyEventArgs(keyEvent);
            }
            else if (mouseGesture != null)
            {
                action = BusinessCommonResource.ShortcutKeySettings.FindByMouseGesture(mouseGesture);
            }

            if (action == BusinessShortcutKeyType.NONE)
            {
                return;
            }

            BusinessCommonResource.ShortcutKeySettings.FindByShortcutKeyType(action);

            bool isHandled = true;

            // Only two actions are acted on here. Any other action sets isHandled to false, so the
            // key still reaches the focused control.
            switch (action)
            {
                case BusinessShortcutKeyType.DO_KEYWORD_SEARCH:
                    BusinessController.Controller.OpenKeywordSearchView();
                    break;
                case BusinessShortcutKeyType.DO_SWITCH_WINDOW:
                    BusinessUtil.DoSwitchWindow(BusinessCommonResource.ActiveWindow, false);
                    break;
                case BusinessShortcutKeyType.NONE:

                    break;
                default:
                    isHandled = false;
                    break;
            }

            // Marking the key handled stops it from reaching the focused control after the action
            // has run.
            if (isHandled)
            {
                if (keyEvent != null) keyEvent.Handled = true;
            }
        }
    }
}
