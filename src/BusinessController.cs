/*
 * Connects the main MDI owner window, its map child forms and a set of single-instance tool
 * windows. Each Open method shows a window, subscribes this class to that window's events, and
 * adds the window's handlers to the private multicast delegates. It also hooks FormClosed so those
 * subscriptions are removed when the window closes. A change raised by one map view is rebroadcast
 * through the delegates to the other subscribed windows, with the sender briefly taken off the
 * list so it does not get its own change back. Selection, shape-creation and screen events from
 * tool windows are forwarded to the active MDI child when it implements ISoulLinkMapView. The
 * instance is created lazily through Controller and subscribes to the owner window when built, so
 * BusinessCommonResource.OwnerWindow must already exist by then.
 */
using System;
using System.Windows.Forms;

namespace SoulLinkMap
{
    /// <summary>
    /// Holds all cross-window wiring. Windows never subscribe to each other directly; every event
    /// passes through one of the handlers or delegate fields below.
    /// </summary>
    public class BusinessController
    {
        /// <summary>
        /// Backing field for Controller. It stays null until the first access to Controller creates
        /// the instance.
        /// </summary>
        private static BusinessController _businessController;
        /// <summary>
        /// Static counter that numbers the map views. OpenView pre-increments it, so after a reset
        /// the first view gets 1, the next gets 2, and so on.
        /// </summary>
        private static int _viewCount;
        /// <summary>
        /// Multicast invocation lists that this class invokes directly. External code reaches them
        /// through the matching On... events, and the Open methods add window handlers to them
        /// directly.
        /// </summary>
        private NodeDeletedEventHandler NodeDeleted;
        private CurrentNodeChangedEventHandler CurrentNodeChanged;
        private CurrentSoulChangedEventHandler CurrentSoulChanged;
        private ReAllocateBodyEventHandler ReAllocateBody;
        private ReAllocateSoulEventHandler ReAllocateSoul;
        private ControlGraphicsStyleEventHandler ControlGraphicsStyle;

        /// <summary>
        /// Settings from the most recent search run through the settings view. It stays null until
        /// the first DoSearch and is read again by OpenKeywordSearchView.
        /// </summary>
        protected BusinessKeywordSearchSettings _keywordSearchSettings;

        /// <summary>
        /// Lazy accessor for the shared instance. The first read runs the constructor, which
        /// dereferences BusinessCommonResource.OwnerWindow.
        /// </summary>
        public static BusinessController Controller
        {
            get
            {
                if (_businessController == null)
                {
                    _businessController = new BusinessController();
                }
                return _businessController;
            }
        }

        /// <summary>
        /// Sets the counter back to zero, so the next OpenView assigns SeqNumber 1.
        /// </summary>
        public static void ResetViewCount()
        {
            _viewCount = 0;
        }

        /// <summary>
        /// Custom accessors route outside subscribers onto the same private delegate the map views
        /// and tool windows are added to, so one invocation reaches them all.
        /// </summary>
        public event NodeDeletedEventHandler OnNodeDeleted
        {
            add { NodeDeleted += value; }
            remove { NodeDeleted -= value; }
        }
        public event CurrentNodeChangedEventHandler OnCurrentNodeChanged
        {
            add { CurrentNodeChanged += value; }
            remove { CurrentNodeChanged -= value; }
        }
        public event CurrentSoulChangedEventHandler OnCurrentSoulChanged
        {
            add { CurrentSoulChanged += value; }
            remove { CurrentSoulChanged -= value; }
        }
        public event ReAllocateBodyEventHandler OnReAllocateBody
        {
            add { ReAllocateBody += value; }
            remove { ReAllocateBody -= value; }
        }
        public event ReAllocateSoulEventHandler OnReAllocateSoul
        {
            add { ReAllocateSoul += value; }
            remove { ReAllocateSoul -= value; }
        }
        public event ControlGraphicsStyleEventHandler OnControlGraphicsStyle
        {
            add { ControlGraphicsStyle += value; }
            remove { ControlGraphicsStyle -= value; }
        }

        /// <summary>
        /// Subscribes to the owner window's MDI activation changes.
        /// BusinessCommonResource.OwnerWindow must be non-null when the instance is constructed.
        /// </summary>
        public BusinessController()
        {
            BusinessCommonResource.OwnerWindow.MdiChildActivate += new EventHandler(OwnerWindow_MdiChildActivate);
        }
        /// <summary>
        /// Removal with a newly built delegate works because delegate equality compares the target
        /// and the method, not the delegate object.
        /// </summary>
        ~BusinessController()
        {
            BusinessCommonResource.OwnerWindow.MdiChildActivate -= new EventHandler(OwnerWindow_MdiChildActivate);
        }
        /// <summary>
        /// On each change of the active MDI child, refreshes the title and full view of every map
        /// child. It passes true to DoControlGraphicsDelegateEvent only for the child that is now
        /// active and false to all others.
        /// </summary>
        private void OwnerWindow_MdiChildActivate(object sender, EventArgs e)
        {
            Form activeMdiChildForm = BusinessCommonResource.OwnerWindow.ActiveMdiChild;
            // When no child is active, for example after the last map closes, nothing is
            // refreshed.
            if (activeMdiChildForm == null)
            {
                return;
            }

            foreach (Form mdiChildForm in BusinessCommonResource.OwnerWindow.MdiChildren)
            {
                // Children that are not map views fail the cast and are skipped.
                ISoulLinkMapView soulLinkMapView = mdiChildForm as ISoulLinkMapView;
                if (soulLinkMapView != null)
                {
                    soulLinkMapView.RefreshTitle();
                    soulLinkMapView.FullViewRefresh();
                    // Equals here compares the active form with this child; the null test cannot
                    // fail after the early return above.
                    if (activeMdiChildForm != null && activeMdiChildForm.Equals(soulLinkMapView))
                    {
                        soulLinkMapView.DoControlGraphicsDelegateEvent(true);
                    }
                    else
                    {
                        soulLinkMapView.DoControlGraphicsDelegateEvent(false);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the shared drawing tool window and routes its shape-creation and style events into
        /// this controller. FormClosed removes both subscriptions again.
        /// </summary>
        public GraphicsDrawToolView OpenDrawToolView()
        {
            GraphicsDrawToolView.ShowView(BusinessCommonResource.OwnerWindow);
            GraphicsDrawToolView.View.OnCreateGraphics += new CreateGraphicsEventHandler(DrawToolView_OnCreateGraphics);
            GraphicsDrawToolView.View.OnControlGraphicsStyle += new ControlGraphicsStyleEventHandler(DrawToolView_OnControlGraphicsStyle);
            GraphicsDrawToolView.View.FormClosed += new FormClosedEventHandler(DrawToolView_FormClosed);
            return GraphicsDrawToolView.View;
        }
        /// <summary>
        /// Detaches by delegate equality so the closed tool window no longer calls into the
        /// controller.
        /// </summary>
        private void DrawToolView_FormClosed(object sender, FormClosedEventArgs e)
        {
            (sender as GraphicsDrawToolView).OnCreateGraphics -= new CreateGraphicsEventHandler(DrawToolView_OnCreateGraphics);
            (sender as GraphicsDrawToolView).OnControlGraphicsStyle -= new ControlGraphicsStyleEventHandler(DrawToolView_OnControlGraphicsStyle);
        }
        /// <summary>
        /// Forwards a new-shape request to the active map. The request is dropped when no child is
        /// active or when the active child is not a map view.
        /// </summary>
        private void DrawToolView_OnCreateGraphics(object sender, CreateGraphicsEventArgs e)
        {
            if (BusinessCommonResource.OwnerWindow.ActiveMdiChild == null)
            {
                return;
            }
            ISoulLinkMapView soulLinkMapView = BusinessCommonResource.OwnerWindow.ActiveMdiChild as ISoulLinkMapView;
            if (soulLinkMapView == null)
            {
                return;
            }

            // Gives focus back to the owner window first, so the map, not the tool window, receives the
            // next input and the new shape's ID box keeps the focus it takes.
            BusinessCommonResource.OwnerWindow.Activate();
            soulLinkMapView.DoCreateGraphics(sender, e);
        }
        /// <summary>
        /// Broadcasts the tool window's style command to every delegate subscriber, which includes
        /// each map opened with OpenView. It then returns focus to the owner window.
        /// </summary>
        private void DrawToolView_OnControlGraphicsStyle(object sender, ControlGraphicsStyleEventArgs e)
        {
            if (ControlGraphicsStyle != null)
            {
                ControlGraphicsStyle(this, e);
            }
            BusinessCommonResource.OwnerWindow.Activate();
        }

        /// <summary>
        /// Shows the shared extra view. Its node selection goes to the active map, and its loupe
        /// updates go through OnDoChangeLoupeView.
        /// </summary>
        public GraphicsExtraView OpenExtraView()
        {
            GraphicsExtraView.ShowView(BusinessCommonResource.OwnerWindow);
            GraphicsExtraView.View.OnCurrentNodeChanged += new CurrentNodeChangedEventHandler(ExtraView_OnCurrentNodeChanged);
            GraphicsExtraView.View.OnDoChangeLoupe += new DoChangeLoupeViewEventHandler(OnDoChangeLoupeView);
            GraphicsExtraView.View.FormClosed += new FormClosedEventHandler(ExtraView_FormClosed);
            return GraphicsExtraView.View;
        }
        private void ExtraView_FormClosed(object sender, FormClosedEventArgs e)
        {
            (sender as GraphicsExtraView).OnCurrentNodeChanged -= new CurrentNodeChangedEventHandler(ExtraView_OnCurrentNodeChanged);
            (sender as GraphicsExtraView).OnDoChangeLoupe -= new DoChangeLoupeViewEventHandler(OnDoChangeLoupeView);
        }
        /// <summary>
        /// Same routing rule as the other selection handlers: only an active ISoulLinkMapView child
        /// receives the change.
        /// </summary>
        private void ExtraView_OnCurrentNodeChanged(object sender, CurrentNodeChangedEventArgs e)
        {
            if (BusinessCommonResource.OwnerWindow.ActiveMdiChild == null)
            {
                return;
            }
            ISoulLinkMapView soulLinkMapView = BusinessCommonResource.OwnerWindow.ActiveMdiChild as ISoulLinkMapView;
            if (soulLinkMapView == null)
            {
                return;
            }
            soulLinkMapView.DoChangeCurrentNode(sender, e);
        }

        /// <summary>
        /// Wires the tree view in both directions. Its own selection goes to the active map, and
        /// the controller's broadcasts of deletion, current node, current soul and soul
        /// reallocation come back into it. It receives neither ReAllocateBody nor style broadcasts.
        /// </summary>
        public GraphicsTreeView OpenTreeView()
        {
            GraphicsTreeView.ShowView(BusinessCommonResource.OwnerWindow);
            GraphicsTreeView.View.OnCurrentNodeChanged += new CurrentNodeChangedEventHandler(TreeView_OnCurrentNodeChanged);
            NodeDeleted += new NodeDeletedEventHandler(GraphicsTreeView.View.NodeDeleted);
            CurrentNodeChanged += new CurrentNodeChangedEventHandler(GraphicsTreeView.View.DoChangeCurrentNode);
            CurrentSoulChanged += new CurrentSoulChangedEventHandler(GraphicsTreeView.View.DoChangeCurrentSoul);
            ReAllocateSoul += new ReAllocateSoulEventHandler(GraphicsTreeView.View.DoReAllocateSoul);
            GraphicsTreeView.View.FormClosed += new FormClosedEventHandler(TreeView_FormClosed);
            return GraphicsTreeView.View;
        }
        private void TreeView_FormClosed(object sender, FormClosedEventArgs e)
        {
            (sender as GraphicsTreeView).OnCurrentNodeChanged -= new CurrentNodeChangedEventHandler(TreeView_OnCurrentNodeChanged);
            // Removes exactly the handlers OpenTreeView added, each matched by target and method.
            NodeDeleted -= new NodeDeletedEventHandler((sender as GraphicsTreeView).NodeDeleted);
            CurrentNodeChanged -= new CurrentNodeChangedEventHandler((sender as GraphicsTreeView).DoChangeCurrentNode);
            CurrentSoulChanged -= new CurrentSoulChangedEventHandler((sender as GraphicsTreeView).DoChangeCurrentSoul);
            ReAllocateSoul -= new ReAllocateSoulEventHandler((sender as GraphicsTreeView).DoReAllocateSoul);
        }
        private void TreeView_OnCurrentNodeChanged(object sender, CurrentNodeChangedEventArgs e)
        {
            if (BusinessCommonResource.OwnerWindow.ActiveMdiChild == null)
            {
                return;
            }
            ISoulLinkMapView soulLinkMapView = BusinessCommonResource.OwnerWindow.ActiveMdiChild as ISoulLinkMapView;
            if (soulLinkMapView == null)
            {
                return;
            }
            soulLinkMapView.DoChangeCurrentNode(sender, e);
        }

        /// <summary>
        /// Shows the full view. Its screen changes go to the active map, and its loupe updates go
        /// through OnDoChangeLoupeView.
        /// </summary>
        public GraphicsFullView OpenFullView()
        {
            GraphicsFullView.ShowView(BusinessCommonResource.OwnerWindow);
            GraphicsFullView.View.DoChangeScreen += new DoChangeScreenEventHandler(GraphicsFullView_DoChangeScreen);
            GraphicsFullView.View.OnDoChangeLoupe += new DoChangeLoupeViewEventHandler(OnDoChangeLoupeView);
            GraphicsFullView.View.FormClosed += new FormClosedEventHandler(FullView_FormClosed);
            return GraphicsFullView.View;
        }
        private void FullView_FormClosed(object sender, FormClosedEventArgs e)
        {
            (sender as GraphicsFullView).DoChangeScreen -= new DoChangeScreenEventHandler(GraphicsFullView_DoChangeScreen);
            (sender as GraphicsFullView).OnDoChangeLoupe -= new DoChangeLoupeViewEventHandler(OnDoChangeLoupeView);
        }
        /// <summary>
        /// Passes the controller itself as sender to FullViewOperated, not the full view that
        /// raised the event.
        /// </summary>
        private void GraphicsFullView_DoChangeScreen(object sender, DoChangeScreenEventArgs e)
        {
            if (BusinessCommonResource.OwnerWindow.ActiveMdiChild == null)
            {
                return;
            }
            ISoulLinkMapView soulLinkMapView = BusinessCommonResource.OwnerWindow.ActiveMdiChild as ISoulLinkMapView;
            if (soulLinkMapView == null)
            {
                return;
            }
            soulLinkMapView.FullViewOperated(this, e);
        }

        /// <summary>
        /// The loupe view only listens for deletions. Its display is driven by OnDoChangeLoupeView,
        /// which writes its properties directly.
        /// </summary>
        public GraphicsLoupeView OpenLoupeView()
        {
            GraphicsLoupeView.ShowView(BusinessCommonResource.OwnerWindow);
            NodeDeleted += new NodeDeletedEventHandler(GraphicsLoupeView.View.NodeDeleted);
            GraphicsLoupeView.View.FormClosed += new FormClosedEventHandler(LoupeView_FormClosed);
            return GraphicsLoupeView.View;
        }
        private void LoupeView_FormClosed(object sender, FormClosedEventArgs e)
        {
            NodeDeleted -= new NodeDeletedEventHandler((sender as GraphicsLoupeView).NodeDeleted);
        }

        /// <summary>
        /// Unlike the tool windows, a new map form is created on each call. It both raises changes
        /// to the controller and receives the controller's broadcasts. All wiring is done before
        /// Show so no early event is missed.
        /// </summary>
        public GraphicsNormalView OpenView()
        {
            GraphicsNormalView form = new GraphicsNormalView();
            form.OnNodeDeleted += new NodeDeletedEventHandler(form_OnNodeDeleted);
            form.OnCurrentNodeChanged += new CurrentNodeChangedEventHandler(form_OnCurrentNodeChanged);
            form.OnCurrentSoulChanged += new CurrentSoulChangedEventHandler(form_OnCurrentSoulChanged);
            form.OnReAllocateBody += new ReAllocateBodyEventHandler(form_OnReAllocateBody);
            form.OnReAllocateSoul += new ReAllocateSoulEventHandler(form_OnReAllocateSoul);
            form.OnDoChangeFullCanvas += new DoChangeFullViewEventHandler(form_OnDoChangeFullView);
            form.OnDoChangeLoupe += new DoChangeLoupeViewEventHandler(OnDoChangeLoupeView);
            form.OnDoneControlGraphicsStyle += new DoneControlGraphicsStyleEventHandler(form_OnDoneControlGraphicsStyle);

            // Adds the new form to every broadcast list, so changes raised by other maps reach it.
            NodeDeleted += new NodeDeletedEventHandler(form.NodeDeleted);
            CurrentNodeChanged += new CurrentNodeChangedEventHandler(form.DoChangeCurrentNode);
            CurrentSoulChanged += new CurrentSoulChangedEventHandler(form.DoChangeCurrentSoul);
            ReAllocateBody += new ReAllocateBodyEventHandler(form.DoReAllocateBody);
            ReAllocateSoul += new ReAllocateSoulEventHandler(form.DoReAllocateSoul);
            ControlGraphicsStyle += new ControlGraphicsStyleEventHandler(form.DoControlGraphicsStyle);
            form.FormClosed += new FormClosedEventHandler(form_FormClosed);
            // Setting MdiParent before Show makes the form open as a child of the owner window.
            form.MdiParent = BusinessCommonResource.OwnerWindow;
            // Pre-increment: with two views already opened since the last reset, this form gets
            // SeqNumber 3.
            form.SeqNumber = ++_viewCount;
            form.Show();
            return form;
        }
        /// <summary>
        /// Reverses the OpenView wiring for the closing map, so later broadcasts no longer reach
        /// it.
        /// </summary>
        void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            (sender as GraphicsNormalView).OnNodeDeleted -= new NodeDeletedEventHandler(form_OnNodeDeleted);
            (sender as GraphicsNormalView).OnCurrentNodeChanged -= new CurrentNodeChangedEventHandler(form_OnCurrentNodeChanged);
            (sender as GraphicsNormalView).OnCurrentSoulChanged -= new CurrentSoulChangedEventHandler(form_OnCurrentSoulChanged);
            (sender as GraphicsNormalView).OnReAllocateBody -= new ReAllocateBodyEventHandler(form_OnReAllocateBody);
            (sender as GraphicsNormalView).OnReAllocateSoul -= new ReAllocateSoulEventHandler(form_OnReAllocateSoul);
            (sender as GraphicsNormalView).OnDoChangeFullCanvas -= new DoChangeFullViewEventHandler(form_OnDoChangeFullView);
            (sender as GraphicsNormalView).OnDoChangeLoupe -= new DoChangeLoupeViewEventHandler(OnDoChangeLoupeView);

            // Each removal builds a delegate on the closing form, which matches the one added in
            // OpenView.
            NodeDeleted -= new NodeDeletedEventHandler((sender as GraphicsNormalView).NodeDeleted);
            CurrentNodeChanged -= new CurrentNodeChangedEventHandler((sender as GraphicsNormalView).DoChangeCurrentNode);
            CurrentSoulChanged -= new CurrentSoulChangedEventHandler((sender as GraphicsNormalView).DoChangeCurrentSoul);
            ReAllocateBody -= new ReAllocateBodyEventHandler((sender as GraphicsNormalView).DoReAllocateBody);
            ReAllocateSoul -= new ReAllocateSoulEventHandler((sender as GraphicsNormalView).DoReAllocateSoul);
            ControlGraphicsStyle -= new ControlGraphicsStyleEventHandler((sender as GraphicsNormalView).DoControlGraphicsStyle);
        }

        /// <summary>
        /// Shows the shared soulmate editor for the given soul. It is subscribed to deletions and
        /// soul reallocation, and the owner window is then told the editor is open.
        /// </summary>
        public GraphicsEditSoulMateView OpenEditSoulMateView(SoulOfGraphics soul)
        {
            GraphicsEditSoulMateView.ShowView(BusinessCommonResource.OwnerWindow, soul);
            NodeDeleted += new NodeDeletedEventHandler(GraphicsEditSoulMateView.View.NodeDeleted);
            ReAllocateSoul += new ReAllocateSoulEventHandler(GraphicsEditSoulMateView.View.DoReAllocateSoul);
            GraphicsEditSoulMateView.View.FormClosed += new FormClosedEventHandler(EditSoulMateView_FormClosed);
            BusinessCommonResource.OwnerWindow.OpenedEditSoulmateView();
            return GraphicsEditSoulMateView.View;
        }
        private void EditSoulMateView_FormClosed(object sender, FormClosedEventArgs e)
        {
            NodeDeleted -= new NodeDeletedEventHandler((sender as GraphicsEditSoulMateView).NodeDeleted);
            ReAllocateSoul -= new ReAllocateSoulEventHandler((sender as GraphicsEditSoulMateView).DoReAllocateSoul);
        }

        /// <summary>
        /// Shows the shared style editor for the given list. It only listens for deletions, and the
        /// owner window is then told it is open.
        /// </summary>
        public GraphicsEditStyleView OpenEditStyleView(GraphicsBaseList graphicsList)
        {
            GraphicsEditStyleView.ShowView(BusinessCommonResource.OwnerWindow, graphicsList);
            NodeDeleted += new NodeDeletedEventHandler(GraphicsEditStyleView.View.NodeDeleted);
            GraphicsEditStyleView.View.FormClosed += new FormClosedEventHandler(EditStyleView_FormClosed);
            BusinessCommonResource.OwnerWindow.OpenedEditStyleView();
            return GraphicsEditStyleView.View;
        }
        private void EditStyleView_FormClosed(object sender, FormClosedEventArgs e)
        {
            NodeDeleted -= new NodeDeletedEventHandler((sender as GraphicsEditStyleView).NodeDeleted);
        }

        /// <summary>
        /// Shows the given list under the given title. Selection in the list goes to the active
        /// map, deletions reach the list, and Activate brings it to the front.
        /// </summary>
        public GraphicsExtractListView OpenGraphicsExtractListView(GraphicsBaseList graphicsList, string title)
        {
            GraphicsExtractListView.ShowView(BusinessCommonResource.OwnerWindow, graphicsList, title);
            GraphicsExtractListView.View.OnCurrentNodeChanged += new CurrentNodeChangedEventHandler(ExtractListView_OnCurrentNodeChanged);
            NodeDeleted += new NodeDeletedEventHandler(GraphicsExtractListView.View.NodeDeleted);
            GraphicsExtractListView.View.FormClosed += new FormClosedEventHandler(ExtractListView_FormClosed);
            GraphicsExtractListView.View.Activate();
            return GraphicsExtractListView.View;
        }
        private void ExtractListView_FormClosed(object sender, FormClosedEventArgs e)
        {
            (sender as GraphicsExtractListView).OnCurrentNodeChanged -= new CurrentNodeChangedEventHandler(ExtractListView_OnCurrentNodeChanged);
            NodeDeleted -= new NodeDeletedEventHandler((sender as GraphicsExtractListView).NodeDeleted);
        }
        /// <summary>
        /// Only an active ISoulLinkMapView child receives the selection; otherwise the event is
        /// ignored.
        /// </summary>
        private void ExtractListView_OnCurrentNodeChanged(object sender, CurrentNodeChangedEventArgs e)
        {
            if (BusinessCommonResource.OwnerWindow.ActiveMdiChild == null)
            {
                return;
            }
            ISoulLinkMapView soulLinkMapView = BusinessCommonResource.OwnerWindow.ActiveMdiChild as ISoulLinkMapView;
            if (soulLinkMapView == null)
            {
                return;
            }
            soulLinkMapView.DoChangeCurrentNode(sender, e);
        }

        /// <summary>
        /// Starts from a new settings object. When an earlier search exists, Assign is called on
        /// the stored settings with the new object before the view is shown with it.
        /// </summary>
        public GraphicsKeywordSearchSettingsView OpenKeywordSearchView()
        {
            BusinessKeywordSearchSettings keywordSearchSettings = new BusinessKeywordSearchSettings();
            if (_keywordSearchSettings != null)
            {
                _keywordSearchSettings.Assign(keywordSearchSettings);
            }

            GraphicsKeywordSearchSettingsView.ShowView(BusinessCommonResource.OwnerWindow, keywordSearchSettings);
            GraphicsKeywordSearchSettingsView.View.DoSearch += new EventHandler(KeywordSearchSettingsView_DoSearch);
            GraphicsKeywordSearchSettingsView.View.FormClosed += new FormClosedEventHandler(KeywordSearchSettingsView_FormClosed);
            GraphicsKeywordSearchSettingsView.View.Activate();
            return GraphicsKeywordSearchSettingsView.View;
        }
        private void KeywordSearchSettingsView_FormClosed(object sender, FormClosedEventArgs e)
        {
            (sender as GraphicsKeywordSearchSettingsView).DoSearch -= new EventHandler(KeywordSearchSettingsView_DoSearch);
        }
        /// <summary>
        /// Runs a search over the child items under the root node with the settings read back from
        /// the view. It publishes non-empty results and always opens a result list, even for zero
        /// hits.
        /// </summary>
        private void KeywordSearchSettingsView_DoSearch(object sender, EventArgs e)
        {
            GraphicsKeywordSearchSettingsView keywordSearchSettingsView = sender as GraphicsKeywordSearchSettingsView;
            if (keywordSearchSettingsView == null)
            {
                return;
            }

            // Stored so the next OpenKeywordSearchView can start from these settings.
            _keywordSearchSettings = keywordSearchSettingsView.KeywordSearchSettings;
            GraphicsBaseList graphicsList = GraphicsBaseList.KeywordSearch(GraphicsBaseList.KeywordSearchMethodType.ChildItems, BusinessCommonResource.RootNode as IGraphicsBase, _keywordSearchSettings);
            // A search with no hits keeps the settings view open. One with hits closes it unless
            // the KeepKeywordSearchSettingsView setting is on.
            if (graphicsList.Count > 0 && !BusinessCommonResource.Setting.KeepKeywordSearchSettingsView)
            {
                keywordSearchSettingsView.Close();
            }

            // A zero-hit search never calls KeywordResult, so ReplaceAll is not applied with an
            // empty list.
            if (graphicsList.Count > 0)
            {
                BusinessCommonResource.KeywordResult(graphicsList, BusinessCommonResource.ListAddMethod.ReplaceAll);
            }

            string title = "";
            // Uses the keyword, or a fixed label when it is null or empty, followed by the hit
            // count. For keyword "abc" with 3 hits the title is "abc の 検索結果 3 件".
            title = (string.IsNullOrEmpty(_keywordSearchSettings.KeyWord) ? "キーワード指定なし" : _keywordSearchSettings.KeyWord) + " の 検索結果 " + graphicsList.Count + " 件";
            // Reuses the shared extract list, which also subscribes it to deletions and routes its
            // selection to the active map.
            OpenGraphicsExtractListView(graphicsList, title);
        }

        /// <summary>
        /// Shows every item under the root node. The list is a snapshot, which the view's refresh
        /// event replaces with a newly computed one.
        /// </summary>
        public GraphicsTagListView OpenTagListView()
        {
            GraphicsTagListView.ShowView(BusinessCommonResource.OwnerWindow, GraphicsBaseList.Items(BusinessCommonResource.RootNode));
            GraphicsTagListView.View.OnCurrentNodeChanged += new CurrentNodeChangedEventHandler(TagListView_OnCurrentNodeChanged);
            GraphicsTagListView.View.OnRefreshGraphicsList += new EventHandler(TagListView_OnRefreshGraphicsList);
            NodeDeleted += new NodeDeletedEventHandler(GraphicsTagListView.View.NodeDeleted);
            GraphicsTagListView.View.FormClosed += new FormClosedEventHandler(TagListView_FormClosed);
            GraphicsTagListView.View.Activate();
            return GraphicsTagListView.View;
        }
        private void TagListView_FormClosed(object sender, FormClosedEventArgs e)
        {
            (sender as GraphicsTagListView).OnCurrentNodeChanged -= new CurrentNodeChangedEventHandler(TagListView_OnCurrentNodeChanged);
            NodeDeleted -= new NodeDeletedEventHandler((sender as GraphicsTagListView).NodeDeleted);
        }
        private void TagListView_OnCurrentNodeChanged(object sender, CurrentNodeChangedEventArgs e)
        {
            if (BusinessCommonResource.OwnerWindow.ActiveMdiChild == null)
            {
                return;
            }
            ISoulLinkMapView soulLinkMapView = BusinessCommonResource.OwnerWindow.ActiveMdiChild as ISoulLinkMapView;
            if (soulLinkMapView == null)
            {
                return;
            }
            soulLinkMapView.DoChangeCurrentNode(sender, e);
        }
        /// <summary>
        /// Recomputes the items from the current root and hands the new list to the view that asked
        /// for it.
        /// </summary>
        private void TagListView_OnRefreshGraphicsList(object sender, EventArgs e)
        {
            GraphicsTagListView graphicsTagListView = sender as GraphicsTagListView;
            if (graphicsTagListView == null)
            {
                return;
            }
            graphicsTagListView.GraphicsList = GraphicsBaseList.Items(BusinessCommonResource.RootNode);
        }

        /// <summary>
        /// Shows the shared message editor for one item. It only listens for deletions, and the
        /// owner window is then told it is open.
        /// </summary>
        public GraphicsEditMessageView OpenEditMessageView(IGraphicsBase graphics)
        {
            GraphicsEditMessageView.ShowView(BusinessCommonResource.OwnerWindow, graphics);
            NodeDeleted += new NodeDeletedEventHandler(GraphicsEditMessageView.View.NodeDeleted);
            GraphicsEditMessageView.View.FormClosed += new FormClosedEventHandler(EditMessageView_FormClosed);
            BusinessCommonResource.OwnerWindow.OpenedEditMessageView();
            return GraphicsEditMessageView.View;
        }
        private void EditMessageView_FormClosed(object sender, FormClosedEventArgs e)
        {
            NodeDeleted -= new NodeDeletedEventHandler((sender as GraphicsEditMessageView).NodeDeleted);
        }

        /// <summary>
        /// Shows the shared browser window and tells the owner window it is open. No broadcast list
        /// is joined.
        /// </summary>
        public WikipediaOwnerWindow OpenWikipediaDiverView()
        {
            WikipediaOwnerWindow.ShowView(BusinessCommonResource.OwnerWindow);
            WikipediaOwnerWindow.View.FormClosed += new FormClosedEventHandler(WikipediaDiverView_FormClosed);
            BusinessCommonResource.OwnerWindow.OpenedWikipediaDiverView();
            return WikipediaOwnerWindow.View;
        }
        /// <summary>
        /// Left empty because OpenWikipediaDiverView added no subscriptions to undo.
        /// </summary>
        private void WikipediaDiverView_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Rebroadcasts a deletion from one map to all other subscribers. The sender must be an
        /// ISoulLinkMapView. Example: with maps A and B and the tree open, a deletion in A removes
        /// A's handler, B and the tree get NodeDeleted, then A is added back.
        /// </summary>
        private void form_OnNodeDeleted(object sender, NodeDeletedEventArgs e)
        {
            ISoulLinkMapView soulLinkMapView = sender as ISoulLinkMapView;
            // Taking the sender off first prevents it from handling the deletion it raised.
            NodeDeleted -= new NodeDeletedEventHandler(soulLinkMapView.NodeDeleted);
            try
            {
                if (NodeDeleted != null)
                {
                    NodeDeleted(sender, e);
                }
            }
            finally
            {
                // Done in finally so the sender stays subscribed even when another handler throws.
                // It is added back at the end of the invocation list.
                NodeDeleted += new NodeDeletedEventHandler(soulLinkMapView.NodeDeleted);
            }
        }
        /// <summary>
        /// Same exclude, broadcast and restore sequence as form_OnNodeDeleted, applied to the
        /// current node.
        /// </summary>
        private void form_OnCurrentNodeChanged(object sender, CurrentNodeChangedEventArgs e)
        {
            ISoulLinkMapView soulLinkMapView = sender as ISoulLinkMapView;
            CurrentNodeChanged -= new CurrentNodeChangedEventHandler(soulLinkMapView.DoChangeCurrentNode);
            try
            {
                //他にもCurrentNodeChangedを購読しているMdiChildのDoChangeCurrentNodeを呼ぶ。
                if (CurrentNodeChanged != null)
                {
                    CurrentNodeChanged(sender, e);
                }
            }
            finally
            {
                CurrentNodeChanged += new CurrentNodeChangedEventHandler(soulLinkMapView.DoChangeCurrentNode);
            }
        }
        /// <summary>
        /// Same exclude, broadcast and restore sequence, applied to the current soul.
        /// </summary>
        private void form_OnCurrentSoulChanged(object sender, CurrentSoulChangedEventArgs e)
        {
            ISoulLinkMapView soulLinkMapView = sender as ISoulLinkMapView;
            CurrentSoulChanged -= new CurrentSoulChangedEventHandler(soulLinkMapView.DoChangeCurrentSoul);
            try
            {
                //他にもCurrentSoulChangedを購読しているMdiChildのDoChangeCurrentSoulを呼ぶ。
                if (CurrentSoulChanged != null)
                {
                    CurrentSoulChanged(sender, e);
                }
            }
            finally
            {
                CurrentSoulChanged += new CurrentSoulChangedEventHandler(soulLinkMapView.DoChangeCurrentSoul);
            }
        }
        /// <summary>
        /// Same exclude, broadcast and restore sequence for body reallocation. Among the windows
        /// shown, only map views join this list.
        /// </summary>
        private void form_OnReAllocateBody(object sender, ReAllocateBodyEventArgs e)
        {
            ISoulLinkMapView soulLinkMapView = sender as ISoulLinkMapView;
            ReAllocateBody -= new ReAllocateBodyEventHandler(soulLinkMapView.DoReAllocateBody);
            try
            {
                //他にもReAllocateBodyを購読しているMdiChildのDoReAllocateBodyを呼ぶ。
                if (ReAllocateBody != null)
                {
                    ReAllocateBody(sender, e);
                }
            }
            finally
            {
                ReAllocateBody += new ReAllocateBodyEventHandler(soulLinkMapView.DoReAllocateBody);
            }
        }
        /// <summary>
        /// Same exclude, broadcast and restore sequence for soul reallocation, which also reaches
        /// the tree and the soulmate editor.
        /// </summary>
        private void form_OnReAllocateSoul(object sender, ReAllocateSoulEventArgs e)
        {
            ISoulLinkMapView soulLinkMapView = sender as ISoulLinkMapView;
            ReAllocateSoul -= new ReAllocateSoulEventHandler(soulLinkMapView.DoReAllocateSoul);
            try
            {
                //他にもReAllocateSoulを購読しているMdiChildのDoReAllocateSoulを呼ぶ。
                if (ReAllocateSoul != null)
                {
                    ReAllocateSoul(sender, e);
                }
            }
            finally
            {
                ReAllocateSoul += new ReAllocateSoulEventHandler(soulLinkMapView.DoReAllocateSoul);
            }
        }
        /// <summary>
        /// Copies a map's canvas state into the full view. It is skipped when no full view is open
        /// or when the sender is not the active MDI child, so only the active map drives it.
        /// </summary>
        private void form_OnDoChangeFullView(object sender, DoChangeFullViewEventArgs e)
        {
            if (GraphicsFullView.View == null)
            {
                return;
            }

            //アクティブでない場合は無視
            if (BusinessCommonResource.OwnerWindow.ActiveMdiChild == null)
            {
                return;
            }
            if (!BusinessCommonResource.OwnerWindow.ActiveMdiChild.Equals(sender))
            {
                return;
            }

            // The scroll-only flag is set only when the map asked for it and the full view already
            // shows the same node. If the node differs, the flag stays false even when scroll-only
            // was requested.
            if (e.OnlyScrollScreenRectF == true && GraphicsFullView.View.CurrentNode != null && GraphicsFullView.View.CurrentNode.Equals(e.CurrentNode))
            {
                //OnlyScrollScreenRectのDo => OnlyScrollScreenRectのDoneを想定した動き
                GraphicsFullView.View.OnlyScrollScreenRectF = true;
            }
            else
            {
                GraphicsFullView.View.OnlyScrollScreenRectF = false;
            }
            // The flag is set before CurrentNode and the screen rectangle are assigned.
            GraphicsFullView.View.CurrentNode = e.CurrentNode;
            GraphicsFullView.View.CanvasBackColor = e.BackColor;
            GraphicsFullView.View.ScreenRectF = e.ScreenRectF;
            GraphicsFullView.View.RequireDoChangeScreenEventWhenDragging = e.RequireDoChangeScreenEventWhenDragging;
            // Queues a repaint so the copied values take effect on the next paint.
            GraphicsFullView.View.Canvas.Invalidate();
        }
        /// <summary>
        /// Public, and wired to the map, extra and full views. It copies node, mouse position and
        /// back color into the loupe and repaints. Nothing happens when no loupe view is open.
        /// </summary>
        public void OnDoChangeLoupeView(object sender, DoChangeLoupeViewEventArgs e)
        {
            if (GraphicsLoupeView.View == null)
            {
                return;
            }

            GraphicsLoupeView.View.CurrentNode = e.CurrentNode;
            GraphicsLoupeView.View.MousePointOnCanvas = e.MousePointOnCanvas;
            GraphicsLoupeView.View.CanvasBackColor = e.BackColor;
            GraphicsLoupeView.View.Canvas.Invalidate();
        }
        /// <summary>
        /// Broadcasts FinishStyle with false to every style subscriber, then tells the drawing tool
        /// the style command is done if that window is open.
        /// </summary>
        private void form_OnDoneControlGraphicsStyle(object sender, EventArgs e)
        {
            this.ControlGraphicsStyle(this, new ControlGraphicsStyleEventArgs(ControlGraphicsStyleType.FinishStyle, false));
            if (GraphicsDrawToolView.View == null)
            {
                return;
            }
            GraphicsDrawToolView.View.DoneControlGraphicsStyle();
        }
    }
}
