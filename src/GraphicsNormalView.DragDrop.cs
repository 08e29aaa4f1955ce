/*
 * Handles bookmarks, stepping through bookmarked and sibling items, import and export through the
 * node analyzer dialog, and drag and drop onto the drawing surface pctScreen. The jump methods
 * share one pattern: find the current position in a list, move one step with wrap-around, work out
 * the item after that for the status text, then either recenter the current item or switch to the
 * target. The drag handlers share the field _ddeDragOverGraphics: DragOver sets it to the item
 * under the pointer and makes it blink, DragLeave clears it, and DropFile reads it to choose
 * between creating new rectangles and adding links to the hovered item. DragEnter and DragDrop
 * test the data formats in the same order, so the cursor shown while dragging matches the handler
 * that runs on drop.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;
using System.Drawing;

using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using RectangleF = System.Drawing.RectangleF;
using System.Drawing.Imaging;

using System.Reflection;
using System.IO;
using System.Drawing.Text;

using System.Xml.Serialization;

#endregion

namespace SoulLinkMap
{
    public partial class GraphicsNormalView : BusinessFormBase, ISoulLinkMapView
    {
        #region Methods
        /// <summary>
        /// Marks every item in list as bookmarked; add chooses between adding to the existing
        /// bookmarks and replacing them, and the status line reports how many items were marked by
        /// this call.
        /// </summary>
        private void SetBookMarkGraphics(GraphicsBaseList list, bool add)
        {
            // An empty list only posts a warning and leaves all existing marks untouched.
            if (list.Count.Equals(0))
            {
                SetMessage("ブックマーク対象のアイテムを選択して下さい", MessageType.Warning);
                return;
            }
            if (!add)
            {
                // For replace mode, marks are cleared across the whole tree from the root, not
                // only in the current node, before the new ones are set.
                GraphicsBaseList.SetMarked(BusinessCommonResource.RootNode, false, true);
            }
            list.SetMarked(true);

            // Repaint so the changed mark state becomes visible on the canvas.
            pctScreen.Invalidate();
            if (add)
            {
                SetMessage("ブックマークに追加しました(" + list.Count + ")", MessageType.Normal);
            }
            else
            {
                SetMessage("ブックマークに設定しました(" + list.Count + ")", MessageType.Normal);
            }
        }

        /// <summary>
        /// Moves to the next or previous bookmark, with wrap-around, and posts "position/total, ID,
        /// and the ID of the one after that". Each view style keeps its own notion of the current
        /// item: the selected marked child in the normal view, the soul of _ovBodyRealRootNode in
        /// the body overlook, and _ovSoulRealRootNode in the soul overlook.
        /// </summary>
        private void JumpAnotherMarkedItem(bool next)
        {
            if (ViewStyle == ViewStyleType.Normal)
            {
                // Bookmarks are gathered from the whole tree, so a jump can leave the current node
                // and land in a different branch.
                GraphicsBaseList bookMarkGraphicsBaseList = GraphicsBaseList.MarkedItems(BusinessCommonResource.RootNode);
                if (bookMarkGraphicsBaseList.Count > 0)
                {
                    String name = null;

                    // Only a child of the current node that is both selected and marked counts as
                    // the current position; with none, the jump starts at the first bookmark.
                    GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems().MarkedItems();
                    int index = 0;
                    int nextIndex = 0;
                    if (selectedItems.Count > 0)
                    {
                        // Steps from the first selected marked item's position in the bookmark
                        // list.
                        index = bookMarkGraphicsBaseList.IndexOf(selectedItems[0]);
                        if (next)
                        {
                            index++;
                        }
                        else
                        {
                            index--;
                        }
                        // Wrap-around: with 3 bookmarks and the current one at index 2, next gives
                        // 3, which wraps to 0; previous from 0 gives -1, which wraps to 2.
                        if (index > bookMarkGraphicsBaseList.Count - 1)
                        {
                            index = 0;
                        }
                        else if (index < 0)
                        {
                            index = bookMarkGraphicsBaseList.Count - 1;
                        }
                        // nextIndex is one more step in the same direction, wrapped the same way,
                        // and is only used to name the following bookmark in the message.
                        nextIndex = next ? index + 1 : index - 1;
                        if (nextIndex > bookMarkGraphicsBaseList.Count - 1)
                        {
                            nextIndex = 0;
                        }
                        else if (nextIndex < 0)
                        {
                            nextIndex = bookMarkGraphicsBaseList.Count - 1;
                        }
                        // After stepping, the target equals the current item only when the step
                        // wrapped back to it, as with a single bookmark: index 0 goes to 1, wraps
                        // to 0, and the item stays in place, so it is only recentered.
                        if (bookMarkGraphicsBaseList[index].Equals(selectedItems[0]))
                        {
                            SetCenterScreen(selectedItems[0]);

                            // When index and nextIndex coincide there is no other bookmark to
                            // name, and the message shows a fixed placeholder instead of an ID.
                            if (index.Equals(nextIndex))
                            {
                                name = next ? "(Next->" + "なし" + ")" : "(Before->" + "なし" + ")";
                            }
                            else
                            {
                                name = next ? "(Next->" + bookMarkGraphicsBaseList[nextIndex].ID + ")" : "(Before->" + bookMarkGraphicsBaseList[nextIndex].ID + ")";
                            }
                            SetMessage(
                                "ブックマーク (" + (index + 1) + "/" + bookMarkGraphicsBaseList.Count + ")" + "  " +
                                bookMarkGraphicsBaseList[index].ID + "  " +
                                name
                                , MessageType.Normal);

                            return;
                        }
                    }
                    else
                    {
                        // Without a current position, the first bookmark is the target in either
                        // direction; nextIndex then is 1 going forward or, going back, -1 wrapped
                        // to Count - 1.
                        index = 0;
                        nextIndex = next ? index + 1 : index - 1;
                        if (nextIndex > bookMarkGraphicsBaseList.Count - 1)
                        {
                            nextIndex = 0;
                        }
                        else if (nextIndex < 0)
                        {
                            nextIndex = bookMarkGraphicsBaseList.Count - 1;
                        }
                    }

                    // The first parent found for the target becomes the current node, so the view
                    // switches into the branch that holds it before it is centered.
                    List<IIncludeChildGraphics> parentGraphicsList = GraphicsBaseList.FindParent(BusinessCommonResource.RootNode, bookMarkGraphicsBaseList[index]);
                    ChangeCurrentNode(parentGraphicsList[0], false, true);
                    // Scroll bars are refreshed after the node change and before centering, so
                    // centering works against the new node's extent.
                    SetValueOfScrollBar();

                    SetCenterScreen(bookMarkGraphicsBaseList[index]);
                    // Selection is cleared across the whole tree, then set on the target only,
                    // which makes it the current position for the next jump.
                    GraphicsBaseList.SetSelected(BusinessCommonResource.RootNode, false, true);
                    bookMarkGraphicsBaseList[index].Selected = true;

                    if (index.Equals(nextIndex))
                    {
                        name = next ? "(Next->" + "なし" + ")" : "(Before->" + "なし" + ")";
                    }
                    else
                    {
                        name = next ? "(Next->" + bookMarkGraphicsBaseList[nextIndex].ID + ")" : "(Before->" + bookMarkGraphicsBaseList[nextIndex].ID + ")";
                    }

                    SetMessage(
                        "ブックマーク (" + (index + 1) + "/" + bookMarkGraphicsBaseList.Count + ")" + "  " +
                        bookMarkGraphicsBaseList[index].ID + "  " +
                        name,
                        MessageType.Normal);
                }
                else
                {
                    SetMessage("ブックマークはありません", MessageType.Warning);
                }
            }
            else if (ViewStyle == ViewStyleType.OverlookBody)
            {
                // The overlook views step through marked souls built from the whole tree rather
                // than through graphics items.
                SoulOfGraphicsList sogl = new SoulOfGraphicsList(BusinessCommonResource.RootNode);
                SoulOfGraphicsList bookMarkGraphicsBaseList = sogl.MarkedItems();
                if (bookMarkGraphicsBaseList.Count > 0)
                {
                    String name = null;
                    int index;
                    int nextIndex;
                    // The current position is the soul of the real body root; if it is not
                    // bookmarked, the jump starts at index 0.
                    if (bookMarkGraphicsBaseList.Contains(_ovBodyRealRootNode.Soul))
                    {
                        index = bookMarkGraphicsBaseList.IndexOf(_ovBodyRealRootNode.Soul);
                        if (next)
                        {
                            index++;
                        }
                        else
                        {
                            index--;
                        }
                        if (index > bookMarkGraphicsBaseList.Count - 1)
                        {
                            index = 0;
                        }
                        else if (index < 0)
                        {
                            index = bookMarkGraphicsBaseList.Count - 1;
                        }
                        nextIndex = next ? index + 1 : index - 1;
                        if (nextIndex > bookMarkGraphicsBaseList.Count - 1)
                        {
                            nextIndex = 0;
                        }
                        else if (nextIndex < 0)
                        {
                            nextIndex = bookMarkGraphicsBaseList.Count - 1;
                        }
                        // Only a wrap back to the same soul lands here, in which case the
                        // displayed body root is just recentered.
                        if (bookMarkGraphicsBaseList[index].Equals(_ovBodyRealRootNode.Soul))
                        {
                            SetCenterScreen(_ovBodyRootNode);
                            if (index.Equals(nextIndex))
                            {
                                name = next ? "(Next->" + "なし" + ")" : "(Before->" + "なし" + ")";
                            }
                            else
                            {
                                name = next ? "(Next->" + bookMarkGraphicsBaseList[nextIndex].ID + ")" : "(Before->" + bookMarkGraphicsBaseList[nextIndex].ID + ")";
                            }
                            SetMessage(
                                "ブックマーク (" + (index + 1) + "/" + bookMarkGraphicsBaseList.Count + ")" + "  " +
                                bookMarkGraphicsBaseList[index].ID + "  " +
                                name,
                                MessageType.Normal);
                            return;
                        }
                    }
                    else
                    {
                        index = 0;
                        nextIndex = next ? index + 1 : index - 1;
                        if (nextIndex > bookMarkGraphicsBaseList.Count - 1)
                        {
                            nextIndex = 0;
                        }
                        else if (nextIndex < 0)
                        {
                            nextIndex = bookMarkGraphicsBaseList.Count - 1;
                        }
                    }

                    // This check repeats the one above for the path that did not return; when the
                    // target is the current soul, the view is recentered instead of being rebuilt.
                    if (bookMarkGraphicsBaseList[index].Equals(_ovBodyRealRootNode.Soul))
                    {
                        SetCenterScreen(_ovBodyRootNode);
                    }
                    else
                    {
                        // Rebuilds the body overlook around the first body of the target soul.
                        ChangeToOverlookViewBody(bookMarkGraphicsBaseList[index].FirstBody, true, true);
                    }

                    if (index.Equals(nextIndex))
                    {
                        name = next ? "(Next->" + "なし" + ")" : "(Before->" + "なし" + ")";
                    }
                    else
                    {
                        name = next ? "(Next->" + bookMarkGraphicsBaseList[nextIndex].ID + ")" : "(Before->" + bookMarkGraphicsBaseList[nextIndex].ID + ")";
                    }

                    SetMessage(
                        "ブックマーク (" + (index + 1) + "/" + bookMarkGraphicsBaseList.Count + ")" + "  " +
                        bookMarkGraphicsBaseList[index].ID + "  " +
                        name,
                        MessageType.Normal);

                }
                else
                {
                    SetMessage("ブックマークはありません", MessageType.Warning);
                }
            }
            else
            {
                // Every other view style, the soul overlook, follows the same steps but compares
                // against _ovSoulRealRootNode directly instead of a body's soul.
                SoulOfGraphicsList sogl = new SoulOfGraphicsList(BusinessCommonResource.RootNode);
                SoulOfGraphicsList bookMarkGraphicsBaseList = sogl.MarkedItems();
                if (bookMarkGraphicsBaseList.Count > 0)
                {
                    String name = null;
                    int index;
                    int nextIndex;

                    if (bookMarkGraphicsBaseList.Contains(_ovSoulRealRootNode))
                    {
                        index = bookMarkGraphicsBaseList.IndexOf(_ovSoulRealRootNode);
                        if (next)
                        {
                            index++;
                        }
                        else
                        {
                            index--;
                        }
                        if (index > bookMarkGraphicsBaseList.Count - 1)
                        {
                            index = 0;
                        }
                        else if (index < 0)
                        {
                            index = bookMarkGraphicsBaseList.Count - 1;
                        }
                        nextIndex = next ? index + 1 : index - 1;
                        if (nextIndex > bookMarkGraphicsBaseList.Count - 1)
                        {
                            nextIndex = 0;
                        }
                        else if (nextIndex < 0)
                        {
                            nextIndex = bookMarkGraphicsBaseList.Count - 1;
                        }
                        if (bookMarkGraphicsBaseList[index].Equals(_ovSoulRealRootNode))
                        {
                            SetCenterScreen(_ovSoulRootNode);
                            if (index.Equals(nextIndex))
                            {
                                name = next ? "(Next->" + "なし" + ")" : "(Before->" + "なし" + ")";
                            }
                            else
                            {
                                name = next ? "(Next->" + bookMarkGraphicsBaseList[nextIndex].ID + ")" : "(Before->" + bookMarkGraphicsBaseList[nextIndex].ID + ")";
                            }
                            SetMessage(
                                "ブックマーク (" + (index + 1) + "/" + bookMarkGraphicsBaseList.Count + ")" + "  " +
                                bookMarkGraphicsBaseList[index].ID + "  " +
                                name,
                                MessageType.Normal);
                            return;
                        }
                    }
                    else
                    {
                        index = 0;
                        nextIndex = next ? index + 1 : index - 1;
                        if (nextIndex > bookMarkGraphicsBaseList.Count - 1)
                        {
                            nextIndex = 0;
                        }
                        else if (nextIndex < 0)
                        {
                            nextIndex = bookMarkGraphicsBaseList.Count - 1;
                        }
                    }

                    if (bookMarkGraphicsBaseList[index].Equals(_ovSoulRealRootNode))
                    {
                        SetCenterScreen(_ovSoulRootNode);
                    }
                    else
                    {
                        // Rebuilds the soul overlook around the target soul itself.
                        ChangeToOverlookViewSoul(bookMarkGraphicsBaseList[index], true, true);
                    }

                    if (index.Equals(nextIndex))
                    {
                        name = next ? "(Next->" + "なし" + ")" : "(Before->" + "なし" + ")";
                    }
                    else
                    {
                        name = next ? "(Next->" + bookMarkGraphicsBaseList[nextIndex].ID + ")" : "(Before->" + bookMarkGraphicsBaseList[nextIndex].ID + ")";
                    }

                    SetMessage(
                        "ブックマーク (" + (index + 1) + "/" + bookMarkGraphicsBaseList.Count + ")" + "  " +
                        bookMarkGraphicsBaseList[index].ID + "  " +
                        name,
                        MessageType.Normal);
                }
                else
                {
                    SetMessage("ブックマークはありません", MessageType.Warning);
                }
            }
        }

        /// <summary>
        /// Cycles the current node through all bodies that share its soul, with the same
        /// wrap-around as the bookmark jump, and reports "position/total" with parent-qualified
        /// IDs; it does nothing outside the normal view.
        /// </summary>
        private void JumpAnotherTwinSoul(bool next)
        {
            if (ViewStyle != ViewStyleType.Normal)
                return;

            // The list walked here is the soul's body list; the current node is expected to be one
            // of its entries.
            GraphicsBaseList graphicsBaseList = (_currentNode as IGraphicsBase).Soul.BodyList;
            int total = graphicsBaseList.Count;
            if (total.Equals(0))
                return;

            // If the current node is not in its own soul's body list there is no position to step
            // from, so the method stops without a message.
            int index = graphicsBaseList.FindIndex(delegate(IGraphicsBase target) { return target.Equals(_currentNode); });
            if (index == -1)
                return;

            if (next)
            {
                index++;
            }
            else
            {
                index--;
            }
            // With 4 bodies and the current one at index 3, next gives 4 and wraps to 0; with a
            // single body, both index and nextIndex wrap back to 0.
            if (index > graphicsBaseList.Count - 1)
            {
                index = 0;
            }
            else if (index < 0)
            {
                index = graphicsBaseList.Count - 1;
            }
            int nextIndex = next ? index + 1 : index - 1;
            if (nextIndex > graphicsBaseList.Count - 1)
            {
                nextIndex = 0;
            }
            else if (nextIndex < 0)
            {
                nextIndex = graphicsBaseList.Count - 1;
            }

            // Switching happens only when the step reaches a different body; after the switch the
            // view is centered on the first selected child of the new node, if there is one.
            if (!graphicsBaseList[index].Equals(_currentNode))
            {
                ChangeCurrentNode(graphicsBaseList[index] as IIncludeChildGraphics, false, true);
                SetValueOfScrollBar();
                GraphicsBaseList selectedItems = _currentNode.ChildItems.SelectedItems();
                if (selectedItems.Count > 0)
                {
                    SetCenterScreen(selectedItems[0]);
                }
            }

            String name = null;
            if (index.Equals(nextIndex))
            {
                name = next ? "(Next->" + "なし" + ")" : "(Before->" + "なし" + ")";
            }
            else
            {
                String nextID = null;
                // Labels take the form "parentID->ID" when the body has a parent node whose ID is
                // not empty, and just the body's ID otherwise.
                if (graphicsBaseList[nextIndex] is IIncludeChildGraphics)
                {
                    if ((graphicsBaseList[nextIndex] as IIncludeChildGraphics).Parent != null)
                    {
                        nextID = ((graphicsBaseList[nextIndex] as IIncludeChildGraphics).Parent as IGraphicsBase).ID;
                    }
                }
                nextID = string.IsNullOrEmpty(nextID) ? graphicsBaseList[nextIndex].ID : nextID + "->" + graphicsBaseList[nextIndex].ID;

                name = next ? "(Next->" + nextID + ")" : "(Before->" + nextID + ")";
            }

            String thisID = null;
            if (graphicsBaseList[index] is IIncludeChildGraphics)
            {
                if ((graphicsBaseList[index] as IIncludeChildGraphics).Parent != null)
                {
                    thisID = ((graphicsBaseList[index] as IIncludeChildGraphics).Parent as IGraphicsBase).ID;
                }
            }
            // The current body's label is built the same way as the next one's, so the two parts
            // of the message read alike.
            thisID = string.IsNullOrEmpty(thisID) ? graphicsBaseList[index].ID : thisID + "->" + graphicsBaseList[index].ID;

            SetMessage(
                "同Soul (" + (index + 1) + "/" + graphicsBaseList.Count + ")" + "  " +
                thisID + "  " +
                name,
                MessageType.Normal);
        }

        /// <summary>
        /// Runs the node analyzer dialog in import mode for targetNode, then selects exactly the
        /// children of the current node that the dialog reports as imported and posts their count.
        /// </summary>
        private void Import(IIncludeChildGraphics targetNode)
        {
            // Clears any earlier status text before the modal dialog opens.
            SetMessage("", MessageType.Normal);
            GraphicsBaseList imported = new GraphicsBaseList();
            using (GraphicsNodeAnalyzer gna = new GraphicsNodeAnalyzer(GraphicsNodeAnalyzer.ImportOrExportType.Import, targetNode, BusinessCommonResource.Setting.NodeAnalyzerNestChar, _canvasRate, pctScreen.ClientSize))
            {
                gna.ShowDialog(this);
                // The nesting character is saved back to the settings even when the dialog is
                // cancelled, so the user's last choice is kept for the next run.
                BusinessCommonResource.Setting.NodeAnalyzerNestChar = gna.NestChar;

                // A cancelled dialog ends here, before the selection or scroll bars are touched.
                if (!gna.Done)
                {
                    SetMessage("インポートを中断しました。", MessageType.Normal);
                    return;
                }
                // Reads the imported items while the dialog object still exists; the using block
                // disposes it afterwards.
                imported = gna.ImportedGraphics;
                //念のため追加
                HookIGraphicsEvents(_currentNode.ChildItems, true);
            }
            // Existing selection among the current node's children is cleared first, so only
            // imported items remain selected.
            _currentNode.ChildItems.SetSelected(false);
            foreach (IGraphicsBase gb in _currentNode.ChildItems)
            {
                if (imported.Contains(gb))
                {
                    gb.Selected = true;
                }
            }
            // Scroll bar ranges are reset to the client size minus one.
            hScrollBar1.Maximum = pctScreen.ClientSize.Width - 1;
            vScrollBar1.Maximum = pctScreen.ClientSize.Height - 1;

            pctScreen.Invalidate();
            SetMessage(String.Format("インポート完了(件数={0})", imported.Count), MessageType.Normal);
        }

        /// <summary>
        /// Runs the same analyzer dialog in export mode; only the nesting character is read back
        /// from it.
        /// </summary>
        private void Export(IIncludeChildGraphics targetNode)
        {
            using (GraphicsNodeAnalyzer gna = new GraphicsNodeAnalyzer(GraphicsNodeAnalyzer.ImportOrExportType.Export, targetNode, BusinessCommonResource.Setting.NodeAnalyzerNestChar, _canvasRate, pctScreen.ClientSize))
            {
                gna.ShowDialog(this);
                BusinessCommonResource.Setting.NodeAnalyzerNestChar = gna.NestChar;
            }
        }

        #region Private Event Methods
        #region DDE
        /// <summary>
        /// Brings the form to the front and focuses the canvas as soon as a drag enters, then sets
        /// the drop effect from the data format. The tests run in the same order as in
        /// pctScreen_DragDrop, so data offering both files and a URL is treated as files.
        /// </summary>
        private void pctScreen_DragEnter(object sender, DragEventArgs e)
        {
            Activate();
            pctScreen.Focus();

            SetMessage("", MessageType.Normal);

            //ファイルがドラッグされている場合、ドラッグ中のカーソルの形式を変更
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Files allow every drop effect, and the status line shows how many paths are
                // being dragged.
                e.Effect = DragDropEffects.All;

                String[] dropersFile = (String[])e.Data.GetData(DataFormats.FileDrop, false);
                SetMessage("ドラッグ中のアイテム(" + dropersFile.Length + ")", MessageType.Normal);

                return;
            }

            //URLがドラッグされている場合、ドラッグ中のカーソルの形式を変更
            if (e.Data.GetDataPresent("UniformResourceLocator"))
            {
                // For a URL the Text format is read and shown in the status line.
                e.Effect = DragDropEffects.Link;
                String data = e.Data.GetData(DataFormats.Text).ToString();
                SetMessage(data, MessageType.Normal);
                
                return;
            }

            //Wikipedia用データ
            if (e.Data.GetDataPresent(typeof(WikipediaDragAndDropList)))
            {
                // Wikipedia drag data is accepted with a link effect and no status text.
                e.Effect = DragDropEffects.Link;
                return;
            }

            //いずれの条件にも合致しない場合、禁止カーソルに
            if (e.Data.GetDataPresent(typeof(GraphicsDragAndDropList)))
            {
                // Graphics drag lists also get a link effect; any other data gets None, so the
                // drop is refused.
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Tracks which child of the current node is under the pointer during a drag and keeps
        /// exactly that one blinking; the item saved in _ddeDragOverGraphics later decides how a
        /// file drop is handled.
        /// </summary>
        private void pctScreen_DragOver(object sender, DragEventArgs e)
        {
            // The pointer position is converted to canvas coordinates, then hit-tested against the
            // current node's children only.
            Point point = GetPointOnCanvas(pctScreen, false);
            GraphicsBaseList cn = _currentNode.ChildItems;
            IGraphicsBase gb = cn.FindItem(point);

            //以前と同じ場合
            if (_ddeDragOverGraphics != null)
            {
                // Same item as last time: nothing changes, which avoids resetting the blink on
                // every DragOver event.
                if (_ddeDragOverGraphics.Equals(gb))
                {
                    return;
                }
            }

            //見つからなかった場合
            if (gb == null )
            {
                // Pointer over empty canvas: the previous item stops blinking and is forgotten, so
                // a drop here creates new items instead of linking.
                if (_ddeDragOverGraphics != null)
                {
                    _ddeDragOverGraphics.IsBlink = false;
                    _ddeDragOverGraphics = null;
                }
                return;
            }

            //別のアイテムを捉えた場合
            if (_ddeDragOverGraphics != null)
            {
                // Moving to a different item: the old one stops blinking before the new one is
                // stored and starts, so at most one item blinks at a time.
                _ddeDragOverGraphics.IsBlink = false;
            }
            _ddeDragOverGraphics = gb;
            if (!gb.IsBlink)
            {
                gb.IsBlink = true;
            }
        }

        /// <summary>
        /// Ends the drag state when the pointer leaves the canvas without dropping.
        /// </summary>
        private void pctScreen_DragLeave(object sender, EventArgs e)
        {
            SetMessage("", MessageType.Normal);

            // Clearing the hovered item here stops a later drop from targeting an item the pointer
            // has already left.
            if (_ddeDragOverGraphics != null)
            {
                _ddeDragOverGraphics.IsBlink = false;
                _ddeDragOverGraphics = null;
            }
        }

        /// <summary>
        /// Sends the drop to a handler by data format, in the same order DragEnter tests them;
        /// anything that is not files, a URL or Wikipedia data goes to DropGraphics. The canvas is
        /// repainted after every kind of drop.
        /// </summary>
        private void pctScreen_DragDrop(object sender, DragEventArgs e)
        {
            SetMessage("", MessageType.Normal);
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                DropFile(e);
            }
            else if (e.Data.GetDataPresent("UniformResourceLocator"))
            {
                DropURL(e);
            }
            else if (e.Data.GetDataPresent(typeof(WikipediaDragAndDropList)))
            {
                DropWikipedia(e);
            }
            else
            {
                DropGraphics(e);
            }
            pctScreen.Invalidate();
        }

        /// <summary>
        /// Builds child rectangles under parent for the directory pathDir and recurses into
        /// subdirectories. restDepth counts the directory levels still allowed: files at the
        /// current level are processed even when restDepth is 0, but no subdirectory is entered.
        /// Example: restDepth 2 creates rectangles for subdirectories one and two levels down, and
        /// the level-two calls add their files but go no deeper.
        /// </summary>
        private void ExpandItemInDirectory(IIncludeChildGraphics parent, String pathDir, int depth, int restDepth, HookGraphicsBaseEventsHandler fnc, SearchPatternList exclusionDirectoryList, bool doContainFile, bool allocateGraphicsPerFile, SearchPatternList searchFilePatternList, BusinessSelectableExtensionList extensionList)
        {
            // gbl collects only the rectangles created directly under parent by this call, so the
            // layout at the end covers one level at a time.
            GraphicsBaseList gbl = new GraphicsBaseList();
            if (doContainFile)
            {
                // Files are handled only when doContainFile is set; each one must match the search
                // patterns and have its extension selected.
                foreach (String pathFile in System.IO.Directory.GetFiles(pathDir))
                {
                    FileInfo fileInfo = new FileInfo(pathFile);

                    //フィルタ
                    if (!searchFilePatternList.Exists(fileInfo))
                    {
                        continue;
                    }

                    //フィルタ(登録クラス)
                    BusinessSelectableExtension wild = extensionList.FindByExtension("???");
                    // A file whose extension has its own entry is decided by that entry's Selected
                    // flag; a file with no entry is decided by the entry stored under the key
                    // "???" (wild).
                    BusinessSelectableExtension reg = extensionList.FindByExtension(fileInfo.Extension);
                    if ((reg != null && reg.Selected) || (reg == null && wild.Selected))
                    {
                        // allocateGraphicsPerFile decides whether each file gets its own rectangle
                        // linked to the file or only becomes an extra file link on parent.
                        if (allocateGraphicsPerFile)
                        {
                            BusinessFilerRectangle br = new BusinessFilerRectangle(parent, new Point(), 40, 40);
                            br.Priority = GraphicsBaseList.NextAvailablePriority(BusinessCommonResource.RootNode);
                            br.DisplayPriority = BusinessCommonResource.IsDisplayZOrder;
                            if (BusinessCommonResource.DefaultGraphicsStyle != null)
                            {
                                BusinessCommonResource.DefaultGraphicsStyle.AssignStyle(br);
                            }
                            br.ID = fileInfo.Name;
                            br.DisplayLongDirectoryName = false;
                            br.InsideFrameColor = Color.SeaShell;
                            br.OutsideFrameColor = Color.Navy;
                            br.LinkedItems.AddWithInDuplicateCheck(LinkToList.GetLinkTo(BusinessCommonResource.RootNode, LinkType.LinkToFile, fileInfo.FullName));

                            if (fnc != null)
                            {
                                fnc(br);
                            }

                            gbl.Add(br);
                        }
                        else
                        {
                            // The link is added to parent only if parent can hold links; otherwise
                            // the file is skipped without notice.
                            IIncludeLinkToList child = parent as IIncludeLinkToList;
                            if (child != null)
                            {
                                child.LinkedItems.AddWithInDuplicateCheck(LinkToList.GetLinkTo(BusinessCommonResource.RootNode, LinkType.LinkToFile, fileInfo.FullName));
                            }
                        }
                    }
                }
            }
            // The depth check comes after the file loop, so a restDepth of 0 still links the files
            // of this directory.
            if (restDepth < 1)
            {
                return;
            }
            foreach (String pathChildDir in System.IO.Directory.GetDirectories(pathDir))
            {
                DirectoryInfo dirInfo = new DirectoryInfo(pathChildDir);
                // Excluded directories are skipped entirely, including everything below them.
                if (exclusionDirectoryList.Exists(dirInfo))
                {
                    continue;
                }

                // FileInfo is used on a directory path only for its Name and FullName.
                FileInfo fileInfo = new FileInfo(pathChildDir);
                FileAttributes att = fileInfo.Attributes;

                BusinessFilerRectangle br = new BusinessFilerRectangle(parent, new Point(), 40, 40);
                // Each rectangle takes the next free priority from the whole tree, so priorities
                // stay distinct across all levels.
                br.Priority = GraphicsBaseList.NextAvailablePriority(BusinessCommonResource.RootNode);
                br.DisplayPriority = BusinessCommonResource.IsDisplayZOrder;
                if (BusinessCommonResource.DefaultGraphicsStyle != null)
                {
                    BusinessCommonResource.DefaultGraphicsStyle.AssignStyle(br);
                }
                br.ID = fileInfo.Name;
                br.DisplayLongDirectoryName = false;
                br.InsideFrameColor = Color.SeaShell;
                br.OutsideFrameColor = Color.OrangeRed;
                // Directories get a directory link and an OrangeRed frame; files get a file link
                // and a Navy frame.
                br.LinkedItems.AddWithInDuplicateCheck(LinkToList.GetLinkTo(BusinessCommonResource.RootNode, LinkType.LinkToDirectory, fileInfo.FullName));

                // The optional callback lets the caller hook events on each new rectangle;
                // DropFile passes null.
                if (fnc != null)
                {
                    fnc(br);
                }

                gbl.Add(br);

                // Recursion uses the new rectangle as parent, so the tree is built depth-first and
                // each subdirectory's contents end up under its own rectangle.
                ExpandItemInDirectory(br, pathChildDir, depth + 1, restDepth - 1, fnc, exclusionDirectoryList, doContainFile, allocateGraphicsPerFile, searchFilePatternList, extensionList);
            }
            {{
                // Layout runs after all subdirectories are done and is skipped when nothing was
                // created at this level.
                if (gbl.Count > 0)
                {
                    const int g = 10;
                    //横の倍率
                    TwoDimensionCoefficient tdc = GraphicsUtil.GetTwoDimensionCoefficient(new Size(100, 100), new Size(_canvasRate, _canvasRate));

                    RectangleF rect = new RectangleF();
                    rect.Location = new PointF(g, 40);
                    // The layout area is the client size divided by a coefficient derived from
                    // _canvasRate against 100; for example, a coefficient of 2 turns an 800-pixel
                    // width into 400.
                    rect.Width = (int)(pctScreen.ClientSize.Width / tdc.X);
                    rect.Height = (int)(pctScreen.ClientSize.Height / tdc.Y);

                    gbl.LayoutGraphicsPosition(Rectangle.Truncate(rect), true, 0, 10, 10);
                }
            }}
        }
  
        /// <summary>
        /// Handles dropped files and directories in two ways. With no item under the pointer, in
        /// the normal view, it creates a rectangle per dropped path inside the current node,
        /// optionally expanding directories, lays them out and centers them. With an item under the
        /// pointer, it adds the dropped paths as links to that item.
        /// </summary>
        private void DropFile(DragEventArgs e)
        {
            // The codec list is only used in the linking path, to recognize image extensions.
            ImageCodecList icl = new ImageCodecList();

            if (_ddeDragOverGraphics == null)
            {
                // New rectangles are created only in the normal view; a drop on empty canvas in an
                // overlook view does nothing.
                if (ViewStyle != ViewStyleType.Normal)
                {
                    return;
                }
                // The drag-drop settings start from a copy of the global extension settings,
                // sorted by classification, so the dialog and the expansion use the same extension
                // list.
                BusinessDragDropSettings s = new BusinessDragDropSettings();
                BusinessCommonResource.ExtensionSettings.Assign(s.ExtensionList);
                s.ExtensionList.SortByClassification();

                String[] dropersFile = (String[])e.Data.GetData(DataFormats.FileDrop, false);

                bool hasDirectory = false;
                // One directory among the dropped paths is enough to show the settings dialog;
                // dropping only files skips it.
                for (int i = 0; i < dropersFile.Length; i++)
                {
                    FileInfo _fileInfo = new FileInfo(dropersFile[i]);
                    FileAttributes att = _fileInfo.Attributes;

                    if ((att & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        hasDirectory = true;
                        break;
                    }
                }

                if (hasDirectory)
                {
                    using (DragDropSettings dds = new DragDropSettings(s))
                    {
                        // Cancelling the settings dialog aborts the whole drop before any
                        // rectangle is created.
                        if (dds.ShowDialog(this) != DialogResult.OK)
                        {
                            SetMessage("処理を中止しました", MessageType.Normal);
                            return;
                        }
                    }
                }
                Point point = GetPointOnCanvas(pctScreen, true);
                // The bounds of the existing children are read before anything is added, so the
                // new items can be placed to the right of the current contents.
                Rectangle rBounds = _currentNode.ChildItems.RectangleBeDrawnOn;
                // The wait cursor is restored in the finally block even if reading attributes or
                // expanding a directory throws.
                Cursor = Cursors.WaitCursor;
                GraphicsBaseList gbl = new GraphicsBaseList();
                try
                {
                    for (int i = 0; i < dropersFile.Length; i++)
                    {
                        FileInfo _fileInfo = new FileInfo(dropersFile[i]);
                        FileAttributes att = _fileInfo.Attributes;

                        // Each dropped path becomes one top-level rectangle in the current node,
                        // styled like the ones created during expansion.
                        BusinessFilerRectangle br = new BusinessFilerRectangle(_currentNode, new Point(), 40, 40);
                        br.Priority = GraphicsBaseList.NextAvailablePriority(BusinessCommonResource.RootNode);
                        br.DisplayPriority = BusinessCommonResource.IsDisplayZOrder;
                        if (BusinessCommonResource.DefaultGraphicsStyle != null)
                        {
                            BusinessCommonResource.DefaultGraphicsStyle.AssignStyle(br);
                        }
                        br.ID = _fileInfo.Name;
                        br.DisplayLongDirectoryName = false;

                        if ((att & FileAttributes.Directory) == FileAttributes.Directory)
                        {
                            br.InsideFrameColor = Color.SeaShell;
                            br.OutsideFrameColor = Color.OrangeRed;
                            br.LinkedItems.AddWithInDuplicateCheck(LinkToList.GetLinkTo(BusinessCommonResource.RootNode, LinkType.LinkToDirectory, _fileInfo.FullName));
                        }
                        else
                        {
                            br.InsideFrameColor = Color.SeaShell;
                            br.OutsideFrameColor = Color.Navy;
                            br.LinkedItems.AddWithInDuplicateCheck(LinkToList.GetLinkTo(BusinessCommonResource.RootNode, LinkType.LinkToFile, _fileInfo.FullName));
                        }

                        // Only these top-level rectangles are hooked here; nested ones come from
                        // ExpandItemInDirectory, which is given a null callback.
                        HookIGraphicsEvents(br);

                        gbl.Add(br);

                        if ((att & FileAttributes.Directory) == FileAttributes.Directory)
                        {
                            // Nesting depth is MaxNestCount when nested looping is on and 0
                            // otherwise; with 0, only the files directly inside the dropped
                            // directory are considered.
                            int _depth = s.DoNestedLoop ? s.MaxNestCount : 0;
                            ExpandItemInDirectory(br, _fileInfo.FullName, 1, _depth, null, s.ExclusionDirectoryList, s.DoContainFile, s.AllocateGraphicsPerFile, s.SearchFilePatternList, s.ExtensionList);                                 
                        }
                    }

                    // Selection under the current node is cleared, then set on the new top-level
                    // rectangles only.
                    GraphicsBaseList.SetSelected(_currentNode, false, false);
                    gbl.SetSelected(true);

                    //横の倍率
                    TwoDimensionCoefficient tdc = GraphicsUtil.GetTwoDimensionCoefficient(new Size(100, 100), new Size(_canvasRate, _canvasRate));

                    RectangleF rect = new RectangleF();
                    // The layout area starts at the right edge of the old children's bounds and at
                    // y = 40.
                    rect.Location = new PointF(rBounds.Right, 40);
                    rect.Width = (int)(pctScreen.ClientSize.Width / tdc.X);
                    rect.Height = (int)(pctScreen.ClientSize.Height / tdc.Y);

                    gbl.LayoutGraphicsPosition(Rectangle.Truncate(rect), true, 0, 10, 10);
                }
                finally
                {
                    // The cursor goes back to the default even when an exception leaves the try
                    // block.
                    Cursor = Cursors.Default;
                }

                // Scroll ranges are reset, then the scroll bars refreshed, before centering on the
                // middle of the new items' bounds.
                hScrollBar1.Maximum = pctScreen.ClientSize.Width - 1;
                vScrollBar1.Maximum = pctScreen.ClientSize.Height - 1;

                SetValueOfScrollBar();

                SetCenterScreen(GraphicsUtil.GetCenterOfGravityRectangle(gbl.RectangleBeDrawnOn));

                pctScreen.Invalidate();

                // The count in the message is the number of top-level rectangles, not counting
                // nested ones.
                SetMessage("リンク先に追加しました(" + gbl.Count + ")", MessageType.Normal);

                return;
            }

            // The hovered item is taken and the hover state cleared first, so it stops blinking
            // whatever the outcome of the drop.
            _ddeDragOverGraphics.IsBlink = false;
            IGraphicsBase wk = _ddeDragOverGraphics;
            _ddeDragOverGraphics = null;

            {{
                bool mayContainsSoundFile = true;
                {{
                    GraphicsAttributeList wkAttsRoot = new GraphicsAttributeList();
                    {{
                        LinkToList linkTos = new LinkToList();

                        String[] dropersFile = (String[])e.Data.GetData(DataFormats.FileDrop, false);

                        // Each dropped path becomes a directory or file link; duplicates within
                        // the drop are collapsed by AddWithInDuplicateCheck.
                        foreach (String pathFile in dropersFile)
                        {
                            FileInfo fileInfo = new FileInfo(pathFile);
                            FileAttributes att = fileInfo.Attributes;

                            LinkType lt = LinkType.LinkToFile;
                            if ((att & FileAttributes.Directory) == FileAttributes.Directory)
                            {
                                lt = LinkType.LinkToDirectory;
                            }
                            else
                            {
                                lt = LinkType.LinkToFile;
                            }

                            linkTos.AddWithInDuplicateCheck(LinkToList.GetLinkTo(BusinessCommonResource.RootNode, lt, fileInfo.FullName));
                        }
                        {{
                            bool completed = false;
                            {{
                                {{
                                    // Which target type can take the links depends on the view
                                    // style: anything holding a link list in the normal view, or
                                    // the overlook body or soul item in the overlook views.
                                    switch (ViewStyle)
                                    {
                                        case ViewStyleType.Normal:
                                            {
                                                // Items that cannot hold links leave completed
                                                // false, which leads to the warning below.
                                                IIncludeLinkToList linkOwner = wk as IIncludeLinkToList;
                                                if (linkOwner != null)
                                                {
                                                    wk.Attributes.AddWithInDuplicateCheck(wkAttsRoot);

                                                    LinkToList wkList = linkOwner.LinkedItems;
                                                    // Links already on the item are not duplicated.
                                                    foreach (LinkTo lt in linkTos)
                                                    {
                                                        wkList.AddWithInDuplicateCheck(lt);

                                                        //画像か(背景画像にする)
                                                        if (mayContainsSoundFile && BusinessCommonResource.Setting.ConfirmBackGroundImageWhenDragDrop)
                                                        {
                                                            // The background image prompt is considered only for
                                                            // the first dropped link and only when the setting
                                                            // asks for confirmation; the extension is uppercased
                                                            // before being looked up in the codec extension
                                                            // list.
                                                            FileInfo fileInfo = new FileInfo(lt.TargetPath);
                                                            if (icl.ExtensionList.Contains(fileInfo.Extension.ToUpper()))
                                                            {
                                                                Type type = wk.GetType();
                                                                // The image is assigned by reflection through a
                                                                // property named ImagePath, so any item type with
                                                                // that property qualifies and types without it are
                                                                // skipped without a prompt.
                                                                PropertyInfo pi = type.GetProperty("ImagePath");
                                                                if (pi != null)
                                                                {
                                                                    if (DialogResult.Yes == MessageBox.Show("背景画像にしますか (" + fileInfo.Name + ")", "確認", MessageBoxButtons.YesNo))
                                                                    {
                                                                        pi.SetValue(wk, fileInfo.FullName, null);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        // The flag is cleared after the first link whether
                                                        // or not it was an image, so dropping a text file
                                                        // followed by an image never prompts.
                                                        mayContainsSoundFile = false;
                                                    }

                                                    completed = true;
                                                }
                                            }
                                            break;
                                        case ViewStyleType.OverlookBody:
                                            {{
                                                    BusinessOverlookBody bv = wk as BusinessOverlookBody;
                                                    if (bv != null)
                                                    {
                                                        GraphicsAttributeList wkAtts = bv.Attributes;
                                                        wkAtts.AddWithInDuplicateCheck(wkAttsRoot);
                                                        // The attribute list is read, merged and then
                                                        // assigned back through the property.
                                                        bv.Attributes = wkAtts;

                                                        // The overlook items receive all the dropped links
                                                        // at once through AddLinkToList.
                                                        bv.AddLinkToList(linkTos, false);

                                                        completed = true;
                                                    }
                                                }}
                                            break;
                                        case ViewStyleType.OverlookSoul:
                                            {{
                                                    BusinessOverlookSoul bv = wk as BusinessOverlookSoul;
                                                    if (bv != null)
                                                    {
                                                        GraphicsAttributeList wkAtts = bv.Attributes;
                                                        wkAtts.AddWithInDuplicateCheck(wkAttsRoot);
                                                        bv.Attributes = wkAtts;

                                                        bv.AddLinkToList(linkTos, false);

                                                        completed = true;
                                                    }
                                                }}
                                            break;
                                    }
                                    // The canvas is repainted before the outcome is reported,
                                    // whether or not links were added.
                                    pctScreen.Invalidate();

                                    if (completed)
                                    {
                                        SetMessage("リンク先に追加しました(" + linkTos.Count + ")", MessageType.Normal);
                                        return;
                                    }

                                    // Reached when the hovered item is not a type the current view
                                    // style can add links to.
                                    SetMessage("このアイテムはドロップ処理を受け付けません", MessageType.Warning);
                                }}
                            }}
                        }}
                    }}
                }}
            }}
        } 
        #endregion 
        #endregion 
        #endregion
    }
}
