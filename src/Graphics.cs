/*
 * Builds and lays out a tree of BusinessOverlookBody items around a selected graphic, with layers
 * of child and parent bodies fanned out on opposite sides, and then places the whole group inside
 * a canvas. CreateOverlookViewItem styles the root and calls GetOverlookBodyList once for children
 * and once for parents. Each pass fills the layers breadth-first, taking bodies from a shared pool
 * through the ref poolIdx counter. OverlookItemPositionRefresh then places each layer beside its
 * parent, recenters parents on their children and assigns drawing priorities.
 * PositionRefreshWithinCanvas finally shifts the group to a chosen anchor. Enums and event
 * delegates used elsewhere in the program are declared here as well.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SoulLinkMap
{
    /// <summary>
    /// A list of overlook bodies with helpers that gather their allocated graphics, bodies and
    /// souls as de-duplicated lists, plus the static builders that create and lay out an overlook
    /// tree.
    /// </summary>
    public class BusinessOverlookBodyList : List<BusinessOverlookBody>
    {
        /// <summary>
        /// Empty list, used for pools and for lists built up with Add.
        /// </summary>
        public BusinessOverlookBodyList(){
        }
        /// <summary>
        /// Keeps only the entries of list that are BusinessOverlookBody instances, in their order.
        /// Anything else is skipped by the as-cast, and an entry already present (by Equals,
        /// through List.Contains) is added once.
        /// </summary>
        public BusinessOverlookBodyList(GraphicsBaseList list){
            BusinessOverlookBody overlookBody;
            foreach(IGraphicsBase body in list){
                overlookBody = body as BusinessOverlookBody;
                if(overlookBody != null && base.Contains(overlookBody) == false){
                    this.Add(overlookBody);
                }
            }
        }
        /// <summary>
        /// Collects a whole tree: the root first, then every graphic that
        /// FindAllConnectToGraphicsList reports as connected in either the TOP or BOTTOM direction.
        /// The foreach casts each entry to BusinessOverlookBody, and duplicates are dropped.
        /// </summary>
        public BusinessOverlookBodyList(BusinessOverlookBody businessOverlookBodyRootNode){
            GraphicsBaseList bodyList = businessOverlookBodyRootNode.FindAllConnectToGraphicsList(true, (BusinessOverlookBody.NodeDirectionType.TOP | BusinessOverlookBody.NodeDirectionType.BOTTOM), false, true, false);
            // Inserting at index 0 makes the root the first element of the resulting list.
            bodyList.Insert(0, businessOverlookBodyRootNode);
            foreach(BusinessOverlookBody overlookBody in bodyList){
                if(base.Contains(overlookBody) == false){
                    this.Add(overlookBody);
                }
            }
        }

        /// <summary>
        /// Returns the first body whose AllocatedGraphics equals body. It returns null when none
        /// matches or the list is empty, since List.Find returns the default value.
        /// </summary>
        public BusinessOverlookBody FindByAllocatedGraphics(IGraphicsBase body){
            return this.Find((target)=>{ return (target.AllocatedGraphics != null && target.AllocatedGraphics.Equals(body)); });
        }

        /// <summary>
        /// Builds a new list on each read: the non-null AllocatedGraphics of every body, each
        /// graphic at most once, in first-seen order.
        /// </summary>
        public GraphicsBaseList AllocatedGraphicsList{
            get{
                GraphicsBaseList list = new GraphicsBaseList();
                foreach(BusinessOverlookBody body in this){
                    if(body.AllocatedGraphics != null && list.Contains(body.AllocatedGraphics) == false){
                        list.Add(body.AllocatedGraphics);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Union of every body's own BodyList, built anew on each read, in first-seen order with
        /// repeats skipped; e.g. bodies with lists [a,b] and [b,c] give [a,b,c].
        /// </summary>
        public GraphicsBaseList BodyList{
            get{
                GraphicsBaseList bodyList = new GraphicsBaseList();
                foreach(BusinessOverlookBody overlookBody in this){
                    foreach(IGraphicsBase body in overlookBody.BodyList){
                        if(bodyList.Contains(body) == false){
                            bodyList.Add(body);
                        }
                    }
                }
                return bodyList;
            }
        }
        /// <summary>
        /// Distinct non-null Soul of the bodies, in first-seen order, as a new list on each read.
        /// </summary>
        public SoulOfGraphicsList SoulList{
            get{
                SoulOfGraphicsList soulList = new SoulOfGraphicsList();
                foreach(BusinessOverlookBody body in this){
                    if(body.Soul != null && soulList.Contains(body.Soul) == false){
                        soulList.Add(body.Soul);
                    }
                }
                return soulList;
            }
        }
        /// <summary>
        /// Copies every body into a GraphicsBaseList without removing duplicates, so it mirrors
        /// this list one to one; this is the form PositionRefreshWithinCanvas takes.
        /// </summary>
        public GraphicsBaseList GraphicsBaseList{
            get{
                GraphicsBaseList list = new GraphicsBaseList();
                foreach(BusinessOverlookBody body in this){
                    list.Add(body);
                }
                return list;
            }
        }

        /// <summary>
        /// Calls Allocate again on each body with the graphic it already holds, so each body
        /// refreshes from its current target. Bodies with no allocated graphic are left untouched.
        /// </summary>
        public void DoReAllocate(){
            foreach(BusinessOverlookBody body in this){
                if(body.AllocatedGraphics != null){
                    body.Allocate(body.AllocatedGraphics);
                }
            }
        }

        /// <summary>
        /// Prebuilds poolCount empty bodies (no target, depth 0, BOTTOM direction) for reuse by
        /// GetOverlookBodyList. The hook runs on each one as it is made, which is why the layer
        /// builder later calls the hook only for bodies it has to create itself. A count of zero or
        /// less returns an empty pool, and nothing is read from this list.
        /// </summary>
        public BusinessOverlookBodyList CreatePoolList(int poolCount, HookOverlookBodyEventsHandler fnc){
            BusinessOverlookBodyList pool = new BusinessOverlookBodyList();
            for(int i=0; i<poolCount; i++){
                pool.Add(new BusinessOverlookBody(new Point(), 0, 0, BusinessOverlookBody.NodeDirectionType.BOTTOM, 0, null));
                if(fnc != null){
                    fnc(pool[pool.Count - 1]);
                }
            }
            return pool;
        }
        /// <summary>
        /// Callback that receives a newly created overlook body.
        /// </summary>
        public delegate void HookOverlookBodyEventsHandler(BusinessOverlookBody target);
        /// <summary>
        /// Builds the overlook tree for target and returns its root, styled as the selected center
        /// node. When target implements IIncludeChildGraphics, children are built down to
        /// maxChildDepth and parents up to maxParentDepth; otherwise only the root exists. Both
        /// passes take bodies from pool and advance poolIdx, so afterwards the caller holds the
        /// number of pooled or added bodies used. The tree is then laid out and placed on canvas by
        /// position, expandNodeDrawDirection and canvasRate.
        /// </summary>
        public static BusinessOverlookBody CreateOverlookViewItem(IGraphicsBase target, HookOverlookBodyEventsHandler fnc, BusinessOverlookBodyList pool, ref int poolIdx, int maxParentDepth, int maxChildDepth, System.Windows.Forms.PictureBox canvas, int canvasRate, int position, int expandNodeDrawDirection, ViewSettings applyViewSettings, int applyViewDepth){
            BusinessOverlookBody rootBody = new BusinessOverlookBody(new Point(), 0, 0, BusinessOverlookBody.NodeDirectionType.BOTTOM, 0, target);
            rootBody.DoGroupBySoul = true;
            // Cloning gives the root its own Font objects, separate from the shared setting fonts.
            rootBody.IDFont = (System.Drawing.Font)BusinessCommonResource.Setting.OverlookViewIdCenterFont.Clone();
            rootBody.MessageFont = (System.Drawing.Font)BusinessCommonResource.Setting.OverlookViewMessageCenterFont.Clone();
            rootBody.OutsideFrameDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            rootBody.OutsideFrameWidth = 3;
            rootBody.OutsideFrameColor = System.Drawing.Color.Navy;
            rootBody.OutsideFrameSelectedWidth =  5;
            rootBody.Selected = true;
            // The root is always newly created, never pooled, so the hook is called for it
            // whenever one is given.
            if(fnc != null){
                fnc(rootBody);
            }
            // Layer lists indexed by depth, with the root alone at depth 0; GetOverlookBodyList
            // appends each new layer at its depth.
            List<GraphicsBaseList> nodeList = new List<GraphicsBaseList>();
            nodeList.Add(new GraphicsBaseList());
            nodeList[0].Add(rootBody);
            // child
            BusinessOverlookBodyList.BodyNodeList bodyNodeList;
            if(target is IIncludeChildGraphics){
                bodyNodeList = new BusinessOverlookBodyList.BodyNodeList();
                bodyNodeList.Add(new BusinessOverlookBodyList.BodyNode(rootBody, rootBody.AllocatedGraphics as IIncludeChildGraphics));
                GetOverlookBodyList(pool, ref poolIdx, 1, maxChildDepth, nodeList, bodyNodeList, ParentOrChildItems.GetChildItems, fnc, applyViewSettings, applyViewDepth);
            }
                       
            // The parent pass gets its own layer lists starting again from the root, so children
            // and parents are counted separately from depth 0.
            List<GraphicsBaseList> nodeListParent = new List<GraphicsBaseList>();
            nodeListParent.Add(new GraphicsBaseList());
            nodeListParent[0].Add(rootBody);
            // parent
            if(target is IIncludeChildGraphics){
                BusinessOverlookBodyList.BodyNodeList bodyNodeListParent = new BusinessOverlookBodyList.BodyNodeList();
                bodyNodeListParent.Add(new BusinessOverlookBodyList.BodyNode(rootBody, rootBody.AllocatedGraphics as IIncludeChildGraphics));
                GetOverlookBodyList(pool, ref poolIdx, 1, maxParentDepth, nodeListParent, bodyNodeListParent, ParentOrChildItems.GetParentItems, fnc, applyViewSettings, applyViewDepth);
            }
            OverlookItemPositionRefresh(rootBody, position, expandNodeDrawDirection, canvas, canvasRate);
            return rootBody;
        }


        /// <summary>
        /// Builds one layer per call and recurses for the next one, breadth-first. For every
        /// BodyNode it fetches the related items in direction which and takes a body from pool at
        /// poolIdx, or creates and appends one when the pool is exhausted. It files that body in
        /// nodeList at depth and queues it for the next layer if its allocated graphic has items of
        /// its own. restDepth drops by one each level; e.g. depth 1 with restDepth 2 creates layers
        /// 1, 2 and 3, and the call at restDepth -1 returns at once.
        /// </summary>
        protected static void GetOverlookBodyList(BusinessOverlookBodyList pool, ref int poolIdx, int depth, int restDepth, List<GraphicsBaseList> nodeList, BodyNodeList bodyNodeList, ParentOrChildItems which, HookOverlookBodyEventsHandler fnc, ViewSettings applyViewSettings, int applyViewDepth){
            if(restDepth < 0){ return; }
            BusinessOverlookBodyList.BodyNodeList allNewBodyNodeList = new BodyNodeList();
            foreach(BusinessOverlookBodyList.BodyNode bodyNode in bodyNodeList){
                // A node without a graphic contributes nothing to this layer.
                if(bodyNode.Body == null){ continue; }
                GraphicsBaseList gList = null;
                // At the first layer, the items of every body sharing the root's Soul are merged,
                // each item once, so the root stands for its whole Soul. Deeper layers use only
                // the node's own items.
                if(depth.Equals(1)){
                    GraphicsBaseList soulBodyList = (bodyNode.Body as IGraphicsBase).Soul.BodyList;
                    gList = new GraphicsBaseList();
                    foreach(IGraphicsBase soulBody in soulBodyList){
                        foreach(IGraphicsBase cItem in (soulBody as IIncludeChildGraphics).Items(which)){
                            if(gList.Contains(cItem) == false){
                                gList.Add(cItem);
                            }
                        }
                    }
                }else{
                    gList = bodyNode.Body.Items(which);
                }
                foreach(IGraphicsBase body in gList){
                    Point v2 = new Point();
                    // Children hang below their node (BOTTOM) and parents above it (TOP).
                    BusinessOverlookBody.NodeDirectionType direction = (which == ParentOrChildItems.GetChildItems ? BusinessOverlookBody.NodeDirectionType.BOTTOM : BusinessOverlookBody.NodeDirectionType.TOP);
                    BusinessOverlookBody rOverlook = null;
                    bool newCreate = false;
                    // A pooled body is reinitialized in place. Since poolIdx only moves forward,
                    // each pooled body is used at most once per build, across both the child and
                    // the parent pass.
                    if(poolIdx < pool.Count){
                        // use poolList
                        rOverlook = pool[poolIdx];
                        rOverlook.Initialize(bodyNode.Container, direction, depth, body);                        
                    }else{
                        // new
                        rOverlook = new BusinessOverlookBody(
                            bodyNode.Container,
                            v2, 0, 0, direction, depth, body);
                        pool.Add(rOverlook);
                        newCreate = true;                        
                    }
                    // View settings apply only from applyViewDepth onward; with applyViewDepth 2,
                    // layer 1 keeps its defaults.
                    if(depth >= applyViewDepth){
                        rOverlook.ApplyViewSettings(applyViewSettings);
                    }

                    poolIdx++;
                    if(depth.Equals(1) && which == ParentOrChildItems.GetChildItems){
                        // depth == 1で表示項目はSoulの下にBodyが連なるので、Soul内に複数Bodyがあれば、2段階前の祖父要素は必ず存在するので表示するように設定しておく。
                        int count = bodyNode.Container.Soul.BodyList.Count;
                        if(!count.Equals(1)){
                            rOverlook.DisplayGrandfather = true;
                        }
                    }
                    // A layer list is created the first time a body lands at this depth.
                    if(nodeList.Count <= depth){
                        nodeList.Add(new GraphicsBaseList());
                    }
                    nodeList[depth].Add(rOverlook);
                    // Pooled bodies were hooked when the pool was built, so only bodies created
                    // here get the hook.
                    if(fnc != null){
                        if(newCreate){
                            fnc(rOverlook);
                        }
                    }
                    IIncludeChildGraphics newChildItems = rOverlook.AllocatedGraphics as IIncludeChildGraphics;
                    if(newChildItems != null){
                        allNewBodyNodeList.Add(new BodyNode(rOverlook, newChildItems));
                    }
                }
            }
            // Recursion stops as soon as a layer has no bodies with items of their own, even if
            // restDepth remains.
            if(allNewBodyNodeList.Count.Equals(0)){
                return;
            }
            // On the last allowed level, the bodies whose items were just turned into this layer
            // are marked collapsed. The layout only descends into expanded bodies, so this deepest
            // layer is not placed by it.
            if(restDepth == 0){
                foreach(BusinessOverlookBodyList.BodyNode bodyNode in bodyNodeList){
                    bodyNode.Container.Expanded = false;
                }
            }
            GetOverlookBodyList(pool, ref poolIdx, depth+1, restDepth - 1, nodeList, allNewBodyNodeList, which, fnc, applyViewSettings, applyViewDepth);            
        }
        /// <summary>
        /// Side of the parent on which a layer is drawn. Left and Top place a body's far edge at
        /// the start coordinate, Right and Bottom its near edge.
        /// </summary>
        protected enum DrawDirection{
            Left, Right, Top, Bottom
        }
        /// <summary>
        /// Lays out an existing tree around baseGraphics. expandNodeDrawDirection 0 to 3 sends
        /// children Right, Left, Bottom or Top and parents the opposite way; any other value falls
        /// back to Right for children and Left for parents. Children are laid out before parents,
        /// and both passes recenter the root. Afterwards the root and its parent side are shifted
        /// back to where the child pass left the root, keeping it centered on its children, and the
        /// whole family is then placed on the canvas.
        /// </summary>
        public static void OverlookItemPositionRefresh(BusinessOverlookBody baseGraphics, int position, int expandNodeDrawDirection, System.Windows.Forms.Control canvas, int canvasRate){
            // CHILD
            List<GraphicsBaseList> childNodeList = new List<GraphicsBaseList>();
            childNodeList.Add(new GraphicsBaseList());
            childNodeList[0].Add(baseGraphics);
            DrawDirection direction_child = DrawDirection.Right;
            if(expandNodeDrawDirection == 0){
                direction_child = DrawDirection.Right;
            }
            if(expandNodeDrawDirection == 1){
                direction_child = DrawDirection.Left;
            }
            if(expandNodeDrawDirection == 2){
                direction_child = DrawDirection.Bottom;
            }
            if(expandNodeDrawDirection == 3){
                direction_child = DrawDirection.Top;
            }
            OverlookItemPositionRefresh(baseGraphics, BusinessOverlookBody.NodeDirectionType.BOTTOM, direction_child, 1, childNodeList);

            // Root position after the child pass, the reference for the correction below.
            Point currentLocation = baseGraphics.Location;
            
            // PARENT
            List<GraphicsBaseList> parentNodeList = new List<GraphicsBaseList>();
            parentNodeList.Add(new GraphicsBaseList());
            parentNodeList[0].Add(baseGraphics);
            DrawDirection direction_parent = DrawDirection.Left;
            if(expandNodeDrawDirection == 0){
                direction_parent = DrawDirection.Left;
            }
            if(expandNodeDrawDirection == 1){
                direction_parent = DrawDirection.Right;
            }
            if(expandNodeDrawDirection == 2){
                direction_parent = DrawDirection.Top;
            }
            if(expandNodeDrawDirection == 3){
                direction_parent = DrawDirection.Bottom;
            }
            OverlookItemPositionRefresh(baseGraphics, BusinessOverlookBody.NodeDirectionType.TOP, direction_parent, 1, parentNodeList);

            // view
            int deltaX = currentLocation.X - baseGraphics.Location.X;
            int deltaY = currentLocation.Y - baseGraphics.Location.Y;
            // e.g. the child pass leaves the root at (300,200) and the parent pass moves it to
            // (300,260); the delta (0,-60) is then passed to MoveTo for the root and for every
            // graphic connected in the TOP direction.
            if(deltaX != 0 || deltaY != 0){
                baseGraphics.MoveTo(deltaX, deltaY);
                foreach(IGraphicsBase cItem in baseGraphics.FindAllConnectToGraphicsList(true, BusinessOverlookBody.NodeDirectionType.TOP, true, true, true)){
                    cItem.MoveTo(deltaX, deltaY);
                }
            }
            // The family list holds the root and everything connected on both sides, which is the
            // set shifted into the canvas.
            BusinessOverlookBodyList famillyList = new BusinessOverlookBodyList(baseGraphics);
            PositionRefreshWithinCanvas(famillyList.GraphicsBaseList, position, canvas, canvasRate);
        }
        /// <summary>
        /// Pairs an overlook body (Container) with the graphic whose parent or child items feed the
        /// next layer (Body).
        /// </summary>
        protected class BodyNode{
            public BusinessOverlookBody Container;
            public IIncludeChildGraphics Body;
            public BodyNode(BusinessOverlookBody container, IIncludeChildGraphics body){
                this.Container = container;
                this.Body = body;
            }
        }
        protected class BodyNodeList : List<BodyNode>{
            /// <summary>
            /// Removes every entry whose Container equals ovb and returns how many were removed. It
            /// is an overload beside List.Remove(BodyNode), not a replacement.
            /// </summary>
            public int Remove(BusinessOverlookBody ovb){
                int cnt = base.RemoveAll((target)=>{ return ovb.Equals(target.Container); });
                return cnt;
            }
        }
        /// <summary>
        /// Lays out one side of the tree recursively. It places the bodies connected to parent in
        /// nodeDirection one after another on the given side of parent. Each one is stacked past
        /// whatever is already placed at this depth and the next, expanded bodies are recursed
        /// into, and parent is finally recentered on its children. nodeList collects placed bodies
        /// by depth across the recursion and must hold parent at depth - 1 for the neighbor check
        /// below. Priorities are depth * 10000 plus an index, so a deeper layer gets higher values
        /// while the index stays under 10000.
        /// </summary>
        protected static void OverlookItemPositionRefresh(BusinessOverlookBody parent, BusinessOverlookBody.NodeDirectionType nodeDirection, DrawDirection direction, int depth, List<GraphicsBaseList> nodeList){
            // parentの表示位置を確定
            parent.CalcBeDrawnOnBounds();
            // parentの子要素を全部取得
            GraphicsBaseList children = parent.FindAllConnectToGraphicsList(false, nodeDirection, true, false, true);
            // 子の全部の全表示サイズを出しておく
            foreach(BusinessOverlookBody body in children){
                body.CalcBeDrawnOnBounds();
            }
            
            // 今回並べる対象を取得
            children = parent.FindAllConnectToGraphicsList(false, nodeDirection, true, true, true);
            
            // 対象アイテムがないので抜ける
            if(children.Count.Equals(0)){ return; }
            // 指定深さのノードリストがなければ作成
            if(nodeList.Count <= depth){
                // A missing layer is created empty before bodies at this depth are placed into it.
                nodeList.Add(new GraphicsBaseList());
            }
            // 指定深さのノードリストを取得
            GraphicsBaseList parentDepthNodeList = nodeList[depth];
            
            // 描画基点として１個前の深さのぎちぎちのサイズを取得
            int initX = 0, initY = 0;
            // initX is the coordinate along the drawing axis (X for Left and Right, Y for Top and
            // Bottom), set 25 pixels beyond the parent's facing edge; e.g. parent Bounds.Right 200
            // drawn Right gives 225.
            switch(direction){
                case DrawDirection.Left:
                    initX = parent.Bounds.Left - 25;
                    break;
                case DrawDirection.Right:
                    initX = parent.Bounds.Right + 25;
                    break;
                case DrawDirection.Top:
                    initX = parent.Bounds.Top - 25;
                    break;
                case DrawDirection.Bottom:
                    initX = parent.Bounds.Bottom + 25;
                    break;              
            }
            // cnt counts the siblings placed so far and ends as the number of children, which
            // feeds the priorities.
            int cnt = 0;
            foreach(BusinessOverlookBody target in children){
                
                // 指定深さのノードリスト（親要素が同なるもの）のぎちぎちのサイズを取得
                Rectangle depthSizeRectangle = parentDepthNodeList.Rectangle;
                // 親要素が同なるものが、１個深い要素より表示サイズが大きいならば一部またがるように
                if(nodeList.Count > depth + 1){
                    // When a deeper layer already holds an earlier sibling's subtree, its extent
                    // is included, so a new sibling starts past that subtree too.
                    GraphicsBaseList depthSizeOverLapNodeParentList = nodeList[depth+1];
                    depthSizeRectangle = GraphicsUtil.GetBounds(
                        new Rectangle[]{ depthSizeRectangle, depthSizeOverLapNodeParentList.Rectangle });
                }
                // 位置初期化
                int putY = 0;
                // putY is the coordinate across the drawing axis (Y for Left and Right, X for Top
                // and Bottom). An empty rectangle means nothing is placed yet at these depths, so
                // the body is centered on parent.
                if(depthSizeRectangle.Equals(new Rectangle())){
                    switch(direction){
                        case DrawDirection.Left:
                        case DrawDirection.Right:
                            putY = parent.Bounds.Top + parent.Bounds.Height/2 - target.Bounds.Height/2;
                            break;
                        case DrawDirection.Top:
                        case DrawDirection.Bottom:
                            putY = parent.Bounds.Left + parent.Bounds.Width/2 - target.Bounds.Width/2;
                            break;           
                    }
                }else{
                    // Otherwise the body is centered on parent unless that would overlap earlier
                    // bodies, in which case it goes 23 pixels past them; e.g. parent Top 100,
                    // Height 40 and target Height 20 give 110, but a placed bottom of 150 makes it
                    // 173.
                    switch(direction){
                        case DrawDirection.Left:
                        case DrawDirection.Right:
                            putY = Math.Max(parent.Bounds.Top + parent.Bounds.Height/2 - target.Bounds.Height/2, depthSizeRectangle.Bottom + 23);
                            break;
                        case DrawDirection.Top:
                        case DrawDirection.Bottom:
                            putY = Math.Max(parent.Bounds.Left + parent.Bounds.Width/2 - target.Bounds.Width/2, depthSizeRectangle.Right + 23);
                            break;           
                    }
                }


                // 一個前のノードを取得
                GraphicsBaseList back = nodeList[depth-1];
                // Finds parent in the previous layer. idx > 0 means another body was placed before
                // it at that depth; a missing or first parent gets no adjustment.
                int idx = back.FindIndex((item)=> item.Equals(parent));
                if(idx > 0){
                    IGraphicsBase bkItem = back[idx - 1];
                    // The earlier body's bounds, widened by the 25-pixel gap on the drawing side,
                    // mark where a new body would run into it.
                    Rectangle possiblePrearea = bkItem.Bounds;
                    switch(direction){
                        case DrawDirection.Left:
                            possiblePrearea.Offset(-25, 0);
                            possiblePrearea.Width += 25;
                            break;
                        case DrawDirection.Right:
                            possiblePrearea.Width += 25;
                            break;
                        case DrawDirection.Top:
                            possiblePrearea.Offset(0, -25);
                            possiblePrearea.Height += 25;
                            break;
                        case DrawDirection.Bottom:
                            possiblePrearea.Height += 25;
                            break;
                    }
                    
                    Point startPoint = (direction == DrawDirection.Top || direction == DrawDirection.Bottom) ? new Point(putY, initX) : new Point(initX, putY);
                    // If the planned start point lies in that area, initX is pushed 25 pixels
                    // beyond the earlier body instead of parent. initX is not reset per sibling,
                    // so the pushed value also holds for later siblings.
                    if(GraphicsUtil.InRectangle(startPoint, possiblePrearea)){
                        switch(direction){
                        case DrawDirection.Left:
                            initX = bkItem.Bounds.Left - 25;
                            break;
                        case DrawDirection.Right:
                            initX = bkItem.Bounds.Right + 25;
                            break;
                        case DrawDirection.Top:
                            initX = bkItem.Bounds.Top - 25;
                            break;
                        case DrawDirection.Bottom:
                            initX = bkItem.Bounds.Bottom + 25;
                            break;
                        }
                    }
                }



                // Left and Top subtract the body's size so that its far edge, not its origin, sits
                // at initX.
                switch(direction){
                    case DrawDirection.Left:
                        target.MoveTo(new Point(initX - target.Width, putY));
                        break;
                    case DrawDirection.Right:
                        target.MoveTo(new Point(initX, putY));
                        break;
                    case DrawDirection.Top:
                        target.MoveTo(new Point(putY, initX - target.Height));
                        break;
                    case DrawDirection.Bottom:
                        target.MoveTo(new Point(putY, initX));
                        break;
                }
				



                // 指定深さのノードリストに追加
                parentDepthNodeList.Add(target);
                
                // そのアイテムがExpandされていれば再帰る
                if(target.Expanded){
                    // The subtree is laid out first, so its extent is in nodeList before the next
                    // sibling is placed.
                    OverlookItemPositionRefresh(target, nodeDirection, direction, depth+1, nodeList);
                    // いくつかの位置初期化はここで
                    GraphicsBaseList targetChildren = target.FindAllConnectToGraphicsList(false, nodeDirection, true, true, true);
                    // With a single child the body keeps its position. With more, it is recentered
                    // on the point that GraphicsUtil.GetCenterOfGravityRectangle returns for its
                    // children's bounding box.
                    if(targetChildren.Count > 1){
                        //　２個以上の場合は位置を調整する
                        Rectangle br = targetChildren.Rectangle;
                        int xy = 0;
                        switch(direction){
                        case DrawDirection.Left:
                        case DrawDirection.Right:
                            xy = GraphicsUtil.GetCenterOfGravityRectangle(br).Y - target.Height/2;
                            target.MoveTo(new Point(target.Location.X, xy));
                            break;
                        case DrawDirection.Top:
                        case DrawDirection.Bottom:
                            xy = GraphicsUtil.GetCenterOfGravityRectangle(br).X - target.Width/2;
                            target.MoveTo(new Point(xy, target.Location.Y));
                            break;
                        }
                    }
                    // e.g. the fourth sibling (cnt 3) at depth 2 gets 20003.
                    target.Priority = depth * 10000 + cnt;
                    // 全要素をソートする
                    targetChildren.SortByDistanceFromPoint(target.GetCenterOfGravityPoint(), false);
                    int priorityCnt = 0;
                    foreach(IGraphicsBase child in targetChildren){
                        child.Priority = (depth + 1) * 10000 + priorityCnt;
                        priorityCnt++;
                    }
                }
                cnt++;
            }
            // この深さノードのAlloc計算
            {
                // After all siblings, parent is recentered on the bounding box of all its
                // children, whatever their count, and its priority uses cnt, now the total child
                // count. When parent is itself an expanded sibling, the caller sets its priority
                // again right after this returns.
                GraphicsBaseList targetChildren = parent.FindAllConnectToGraphicsList(false, nodeDirection, true, true, true);
                Rectangle br = targetChildren.Rectangle;
                if(targetChildren.Count > 0){
                    int xy = 0;
                    switch(direction){
                    case DrawDirection.Left:
                    case DrawDirection.Right:
                        xy = GraphicsUtil.GetCenterOfGravityRectangle(br).Y - parent.Height/2;
                        parent.MoveTo(new Point(parent.Location.X, xy));
                        break;
                    case DrawDirection.Top:
                    case DrawDirection.Bottom:
                        xy = GraphicsUtil.GetCenterOfGravityRectangle(br).X - parent.Width/2;
                        parent.MoveTo(new Point(xy, parent.Location.Y));
                        break;
                    }                    
                    parent.Priority = depth * 10000 + cnt;
                    // 全要素をソートする
                    targetChildren.SortByDistanceFromPoint(parent.GetCenterOfGravityPoint(), false);
                    int priorityCnt = 0;
                    foreach(IGraphicsBase child in targetChildren){
                        child.Priority = (depth + 1) * 10000 + priorityCnt;
                        priorityCnt++;
                    }
                }
            }
        }
        /// <summary>
        /// Moves every graphic in list by one delta so the group's drawn bounds sit at an anchor
        /// inside the canvas client area. The client size is scaled by a coefficient GraphicsUtil
        /// derives from canvasRate against 100. position 0 centers the group and 1 to 4 use the
        /// corners with a 10-pixel margin; any other value moves nothing. Each target coordinate is
        /// clamped to at least 10, so a group larger than the canvas keeps its top-left corner at
        /// 10.
        /// </summary>
        protected static void PositionRefreshWithinCanvas(GraphicsBaseList list, int position, System.Windows.Forms.Control canvas, int canvasRate){
            TwoDimensionCoefficient coefficient = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF(canvasRate, canvasRate), new SizeF(100, 100));
            Rectangle rList = list.RectangleBeDrawnOn;
            Size pSize = canvas.ClientSize;
            pSize.Width = (int)(pSize.Width * coefficient.X);
            pSize.Height = (int)(pSize.Height * coefficient.Y);

            int deltaX = 0;
            int deltaY = 0;
            // Center
            if(position.Equals(0)){
                int calcX, calcY;
                // e.g. a scaled width of 800 and a group width of 300 give calcX 250, and with
                // group Left 40, deltaX is 210; a group width of 1000 would give -100, clamped to
                // 10.
                calcX = (pSize.Width - rList.Width)/2;
                calcY = (pSize.Height - rList.Height)/2;
                calcX = calcX < 10 ? 10 : calcX;
                calcY = calcY < 10 ? 10 : calcY;
                deltaX = calcX - rList.Left;
                deltaY = calcY - rList.Top;
            }
            // TopLeft
            else if(position.Equals(1)){
                int calcX, calcY;
                calcX = 10;
                calcY = 10;
                calcX = calcX < 10 ? 10 : calcX;
                calcY = calcY < 10 ? 10 : calcY;
                deltaX = calcX - rList.Left;
                deltaY = calcY - rList.Top;
            }
            // BottomLeft
            else if(position.Equals(2)){
                int calcX, calcY;
                calcX = 10;
                calcY = pSize.Height - rList.Height - 10;
                calcX = calcX < 10 ? 10 : calcX;
                calcY = calcY < 10 ? 10 : calcY;
                deltaX = calcX - rList.Left;
                deltaY = calcY - rList.Top;
            }
            // TopRight
            else if(position.Equals(3)){
                int calcX, calcY;
                calcX = pSize.Width - rList.Width - 10;
                calcY = 10;
                calcX = calcX < 10 ? 10 : calcX;
                calcY = calcY < 10 ? 10 : calcY;
                deltaX = calcX - rList.Left;
                deltaY = calcY - rList.Top;
            }
            // BottomRight
            else if(position.Equals(4)){
                int calcX, calcY;
                calcX = pSize.Width - rList.Width - 10;
                calcY = pSize.Height - rList.Height - 10;
                calcX = calcX < 10 ? 10 : calcX;
                calcY = calcY < 10 ? 10 : calcY;
                deltaX = calcX - rList.Left;
                deltaY = calcY - rList.Top;
            }
            // MoveTo is not called when the group is already in place.
            if((!deltaX.Equals(0) || !deltaY.Equals(0))){
                foreach(IGraphicsBase target in list){
                    target.MoveTo(deltaX, deltaY);
                }
            }
        }
    }

    /// <summary>
    /// Stages of copying and pasting a graphic's style.
    /// </summary>
    public enum ControlGraphicsStyleType{
        CopyStyle,
        PasteStyle,
        FinishStyle,
    }
    
    /// <summary>
    /// Powers of two, so sides can be combined with bitwise OR.
    /// </summary>
    public enum DrawSide{
        LEFT_SIDE = 0x1,
        RIGHT_SIDE = 0x2,
        HORIZONTAL_CENTER = 0x4,
        VERTICAL_CENTER = 0x8
    }
    
    /// <summary>
    /// Shapes for a graphic's outer frame, with fixed numeric values 0 to 3.
    /// </summary>
    public enum DrawOutsideFrameType{
        RECTANGLE = 0,
        ELLIPSE = 1,
        ROUNDED_RECTANGLE = 2,
        NONE = 3,
    }
    
    /// <summary>
    /// Commands a shortcut key can trigger; NONE is first and so is the default value 0.
    /// </summary>
    public enum BusinessShortcutKeyType{
        NONE,
        GO_ROOTNODE,
        GO_PARENTNODE,
        GO_CHILDNODE,
        HISTORY_BACK,
        HISTORY_GO,
        NEXT_BOOKMARK,
        BEFORE_BOOKMARK,
        NEXT_TWINSOUL,
        BEFORE_TWINSOUL,
        GRAPHICS_SET_BOOKMARK,
        GRAPHICS_CONNECT_LINE,
        GRAPHICS_DELETE,
        GRAPHICS_COPY,
        GRAPHICS_COPY_ADD,
        GRAPHICS_PASTE,
        GRAPHICS_MOVE,
        GRAPHICS_SELECT_CURRENTNODEITEMS,
        GRAPHICS_SELECTOFF_CURRENTNODEITEMS,
        GRAPHICS_ADD_SOULMATE,
        GRAPHICS_EDIT_SOULMATE,
        GRAPHICS_BODYLIST,
        GRAPHICS_EDIT_ID,
        GRAPHICS_EDIT_TAG,
        GRAPHICS_EDIT_MESSAGE,
        GRAPHICS_EDIT_ATTRIBUTE,
        DO_KEYWORD_SEARCH,
        DO_TAG_SEARCH,
        CHANGE_OVERLOOK_VIEW_BODY,
        CHANGE_OVERLOOK_VIEW_SOUL,
        CHANGE_NORMAL_VIEW,
        OVERLOOK_EXTEND_NODE_DEPTH_INCREMENT,
        OVERLOOK_EXTEND_NODE_DEPTH_DECREMENT,
        OVERLOOK_EXTEND_NODE_DRAW_DIRECTION_LEFT_TO_RIGHT,
        OVERLOOK_EXTEND_NODE_DRAW_DIRECTION_RIGHT_TO_LEFT,
        OVERLOOK_EXTEND_NODE_DRAW_DIRECTION_TOP_TO_BOTTOM,
        OVERLOOK_EXTEND_NODE_DRAW_DIRECTION_BOTTOM_TO_TOP,
        GRAPHICS_CREATE_RECTANGLE,
        GRAPHICS_CREATE_ELLIPSE,
        GRAPHICS_CREATE_LINE,
        GRAPHICS_CREATE_POLYGON,
        GRAPHICS_CREATE_BEZIER,
        GRAPHICS_CREATE_CURVE,
        GRAPHICS_CREATE_CLOSEDCURVE,
        OV_DO_REFRESH_OVERLOOKITEMPOSITION,
        INITIALIZE_PALETTE,
        DO_SWITCH_WINDOW,
    }
    /// <summary>
    /// Key actions inside a graphics panel; NONE is the default value 0.
    /// </summary>
    public enum GraphicsPanelKeyActionType{
        NONE,
        GO_PARENTITEM,
        GO_CHILDITEM,
        NEXT_ITEM,
        BEFORE_ITEM,
        SELECT_ON_ITEM,
        SELECT_OFF_ITEM,
    }
    
    /// <summary>
    /// Shapes that can be chosen when creating a graphic.
    /// </summary>
    public enum CreateGraphicsType{
        Rectangle,
        Ellipse,
        Polygon,
        ClosedCurve,
    }



    /// <summary>
    /// The four sides of a shape.
    /// </summary>
    public enum FindPointFourSideType{
        LEFTSIDE,
        RIGHTSIDE,
        TOPSIDE,
        BOTTOMSIDE
    }
    /// <summary>
    /// The four corners of a shape.
    /// </summary>
    public enum FindPointFourCornersType{
        LEFT_TOP,
        LEFT_BOTTOM,
        RIGHT_TOP,
        RIGHT_BOTTOM,
    }

    /// <summary>
    /// The four corners plus a value for a point that is at none of them.
    /// </summary>
    public enum FourCornersPointType{
        LEFT_TOP,
        LEFT_BOTTOM,
        RIGHT_TOP,
        RIGHT_BOTTOM,
        NOT_FOUR_COURNERS
    }
    /// <summary>
    /// Whether a copy covers the whole canvas or only the selected items.
    /// </summary>
    public enum CopyCanvasRangeType{
        Canvas,
        SelectedItems,
    }
    /// <summary>
    /// Where a canvas copy is written.
    /// </summary>
    public enum CopyCanvasOutputType{
        Clipboard,
        File,
    }




    /// <summary>
    /// Event signatures; several pass the sending graphic as IGraphicsBase rather than object.
    /// </summary>
    public delegate void ControlGraphicsStyleEventHandler(object sender, ControlGraphicsStyleEventArgs e);
    public delegate void DoneControlGraphicsStyleEventHandler(object sender, System.EventArgs e);
    public delegate void DoWikipediaFilterEventHandler(object sender, DoWikipediaFilterEventArgs e);
    public delegate void DoChangeScreenEventHandler(object sender, DoChangeScreenEventArgs e);
    public delegate void GraphicsBodyListEventHandler(IGraphicsBase sender, System.EventArgs e);
    public delegate void GraphicsBodyListOpenInNewWindowEventHandler(IGraphicsBase sender, System.EventArgs e);
    public delegate void GraphicsDiveInNewWindowEventHandler(IGraphicsBase sender, System.EventArgs e);
    public delegate void GraphcisDoAssignStyleEventHandler(IGraphicsBase sender, System.EventArgs e);
    public delegate void GraphicsClickedEventHandler(IGraphicsBase sender, System.Windows.Forms.MouseEventArgs e);
    public delegate void GraphcisPointOnGraphicsDragAndMovedEventHandler(IGraphicsBase sender, PointOnGraphicsDragAndMovedEventArgs e);
    public delegate void GraphicsChangeMouseCursorEventHandler(IGraphicsBase sender, System.Windows.Forms.Cursor cursor);
    public delegate void GraphicsDoDeleteEventHandler(IGraphicsBase sender, System.EventArgs e);
    public delegate void GraphicsDoCopyEventHandler(IGraphicsBase sender, System.EventArgs e);
    public delegate void GraphicsDoCopyAddEventHandler(IGraphicsBase sender, System.EventArgs e);
    public delegate void GraphicsDoAddSoulMateEventHandler(IGraphicsBase sender, System.EventArgs e);
    public delegate void GraphicsDoEditSoulMateEventHandler(IGraphicsBase sender, System.EventArgs e);
    public delegate void GraphicsDoChangePriorityEventHandler(IGraphicsBase sender, DoChangePriorityEventArgs e);
    public delegate void CreateGraphicsEventHandler(object sender, CreateGraphicsEventArgs e);
    public delegate void CurrentSoulChangedEventHandler(object sender, CurrentSoulChangedEventArgs e);
    public delegate void CurrentNodeChangedEventHandler(object sender, CurrentNodeChangedEventArgs e);

    public delegate void DoChangeLoupeViewEventHandler(object sender, DoChangeLoupeViewEventArgs e);
    public delegate void DoChangeFullViewEventHandler(object sender, DoChangeFullViewEventArgs e);
    public delegate void CopyCanvasEventHandler(object sender, CopyCanvasEventArgs e);
    public delegate void ContextMenuStripCreateCompletedEventHandler(IHaveContextMenuStrip sender, EventArgs e);
}
