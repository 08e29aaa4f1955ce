/*
 * Holds the nodes of an overview diagram built around one soul, and builds, lays out and places
 * that diagram. CreateOverlookViewItem and CreateOverlookViewItemRelationBetweenTwo create a
 * styled root node. They call GetOverlookSoulList, which adds one level of nodes per recursion
 * from each soul's SoulMateList, reusing pool entries through a shared index before creating new
 * ones, and then call the public OverlookItemPositionRefresh. That method lays out the child side
 * and the parent side through the recursive protected overload, shifts the parent side so the root
 * keeps its child-side position, and finally moves the diagram into the canvas. The list-valued
 * properties derive de-duplicated collections of souls, bodies and graphics from the held nodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;

namespace SoulLinkMap
{
    /// <summary>概要ビューに追加する魂のリスト</summary>
    public class BusinessOverlookSoulList : List<BusinessOverlookSoul>
    {
        /// <summary>
        /// Callback given the root and each newly created node, so callers can attach to them as
        /// they appear.
        /// </summary>
        public delegate void HookOverlookSoulEventsHandler(BusinessOverlookSoul target);

        #region コンストラクタ
        public BusinessOverlookSoulList()
        {
        }

        /// <summary>グラフィックスリストから概要ビューの魂のみを重複なく取り出す</summary>
        public BusinessOverlookSoulList(GraphicsBaseList list)
        {
            // Items that are not BusinessOverlookSoul are skipped and a node already taken is not
            // added again; order follows the source list.
            BusinessOverlookSoul ovs;
            foreach (IGraphicsBase igb in list)
            {
                ovs = igb as BusinessOverlookSoul;
                if (ovs != null && !this.Contains(ovs))
                {
                    this.Add(ovs);
                }
            }
        }

        public BusinessOverlookSoulList(BusinessOverlookSoul businessOverlookSoulRootNode)
        {
            // Collects the nodes the root reaches through FindAllConnectToGraphicsList in the
            // BOTTOM direction, then inserts the root at the front so it is always the first
            // entry; repeats from the search are dropped by the Contains check.
            GraphicsBaseList list = businessOverlookSoulRootNode.FindAllConnectToGraphicsList(true, BusinessOverlookSoul.NodeDirectionType.BOTTOM, false, true, false);
            list.Insert(0, businessOverlookSoulRootNode);
            foreach (BusinessOverlookSoul ovs in list)
            {
                if (!this.Contains(ovs))
                {
                    this.Add(ovs);
                }
            }
        }
        #endregion

        /// <summary>概要ビューリストから魂情報で検索する</summary>
        /// <param name="soul">検索対象情報</param>
        /// <returns>見つかった概要ビュー</returns>
        public BusinessOverlookSoul FindBySoul(SoulOfGraphics soul)
        {
            // Returns the first node whose Soul equals the given soul, skipping nodes without a
            // soul; null when nothing matches, as List.Find does.
            return this.Find((BusinessOverlookSoul target) => { return target.Soul != null && target.Soul.Equals(soul); });
        }

        /// <summary>概要ビューに所属するかっこリストの取得</summary>
        public GraphicsBaseList BodyList
        {
            get
            {
                // Merges the BodyList of every node's soul in list order, keeping the first
                // occurrence of each graphic; nodes with no soul add nothing.
                GraphicsBaseList returnList = new GraphicsBaseList();
                foreach (BusinessOverlookSoul ovs in this)
                {
                    if (ovs.Soul != null)
                    {
                        foreach (IGraphicsBase igb in ovs.Soul.BodyList)
                        {
                            if (!returnList.Contains(igb))
                            {
                                returnList.Add(igb);
                            }
                        }
                    }
                }
                return returnList;
            }
        }

        public SoulOfGraphicsList SoulList
        {
            get
            {
                // Distinct souls in list order; two nodes showing the same soul yield one entry.
                SoulOfGraphicsList returnList = new SoulOfGraphicsList();
                foreach (BusinessOverlookSoul ovs in this)
                {
                    if (ovs.Soul != null && !returnList.Contains(ovs.Soul))
                    {
                        returnList.Add(ovs.Soul);
                    }
                }
                return returnList;
            }
        }
        
        public GraphicsBaseList GraphicsBaseList
        {
            get
            {
                // Copies the nodes unfiltered into a GraphicsBaseList, the form
                // PositionRefreshWithinCanvas takes for its bounds and moves.
                GraphicsBaseList returnList = new GraphicsBaseList();
                foreach (BusinessOverlookSoul ovs in this)
                {
                    returnList.Add(ovs);
                }
                return returnList;
            }
        }

        public void DoReAllocate()
        {
            // Nodes without a soul, such as blank pool entries, are skipped.
            foreach (BusinessOverlookSoul ovs in this)
            {
                if (ovs.Soul != null)
                {
                    ovs.Allocate(ovs.Soul);
                }
            }
        }

        #region オーバールック用グラフィクスの作成
        /// <summary>概要ビューにて使用するプールの作成</summary>
        public BusinessOverlookSoulList CreatePoolList(int poolCount, HookOverlookSoulEventsHandler fnc)
        {
            // Builds and returns a new list without touching this one: poolCount blank nodes at
            // the origin with depth 0 and no soul, each passed to fnc right after being added.
            // GetOverlookSoulList later re-initializes these nodes without calling fnc again.
            BusinessOverlookSoulList list = new BusinessOverlookSoulList();
            for (int i = 0; i < poolCount; i++)
            {
                list.Add(new BusinessOverlookSoul(new Point(0, 0), 0, 0, BusinessOverlookSoul.NodeDirectionType.BOTTOM, 0, null));
                if (fnc != null)
                {
                    fnc(list[list.Count - 1]);
                }
            }
            return list;
        }

        /// <summary>概要ビューとして表示する内容をルートノードとして返却する。</summary>
        public static BusinessOverlookSoul CreateOverlookViewItem(SoulOfGraphics target, BusinessOverlookSoulList.HookOverlookSoulEventsHandler fnc, BusinessOverlookSoulList pool, ref int poolIdx, int maxParentDepth, int maxChildDepth
            , PictureBox canvas, int canvasRate, int position, int expandNodeDrawDirection, ViewSettings applyViewSettings, int applyViewDepth)
        {
            // The root sits at the origin at depth 0 with the target soul;
            // OverlookItemPositionRefresh sets its real position later.
            BusinessOverlookSoul ovs = new BusinessOverlookSoul(new Point(0, 0), 0, 0, BusinessOverlookSoul.NodeDirectionType.BOTTOM, 0, target);

            #region 概要グラフィックスの表示設定（本来であればここは概要処理としては呼ばれたくないが、泣く泣く実装）
            // Fonts are cloned so the root holds its own Font instances rather than the setting's
            // shared ones.
            ovs.IDFont = (Font)BusinessCommonResource.Setting.OverlookViewIdCenterFont.Clone();
            ovs.MessageFont = (Font)BusinessCommonResource.Setting.OverlookViewMessageCenterFont.Clone();            
            ovs.OutsideFrameDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            ovs.OutsideFrameWidth = 3;
            ovs.OutsideFrameColor = System.Drawing.Color.Navy;
            ovs.OutsideFrameSelectedWidth = 5;
            ovs.Selected = true;
            if (fnc != null)
            {
                fnc(ovs);
            }
            #endregion

            // nodeList keeps one GraphicsBaseList per depth, with the root alone at level 0;
            // soulNodeList is the frontier handed to the recursion, and its null parent soul lets
            // every one of the root's mates through.
            List<GraphicsBaseList> nodeList = new List<GraphicsBaseList>();
            nodeList.Add(new GraphicsBaseList());
            nodeList[0].Add(ovs);
            SoulNodeList soulNodeList = new SoulNodeList();
            soulNodeList.Add(new SoulNode(null, ovs, ovs.Soul));
            // Generates levels 1 through maxChildDepth + 1: with maxChildDepth 2 the calls run at
            // depth 1, 2 and 3 with restDepth 2, 1 and 0, and the call at depth 4 returns at once.
            // Pool use starts at poolIdx, and the caller gets back where it stopped.
            GetOverlookSoulList(
                pool, ref poolIdx, 1
                , maxChildDepth, nodeList, soulNodeList, fnc, null, applyViewSettings, applyViewDepth);
            OverlookItemPositionRefresh(ovs, position, expandNodeDrawDirection, (Control)canvas, canvasRate);

            return ovs;
        }

        /// <summary>概要ビューとして魂間の関係を概観して表示する内容をルートノードとして返却する。</summary>
        /// <param name="target">概要表示する起点の魂</param>
        public static BusinessOverlookSoul CreateOverlookViewItemRelationBetweenTwo(SoulOfGraphics target, SoulOfGraphics targetSoulMate, BusinessOverlookSoulList.HookOverlookSoulEventsHandler fnc
            , PictureBox canvas, int canvasRate, int position, int expandNodeDrawDirection, ViewSettings applyViewSettings, int applyViewDepth)
        {
            BusinessOverlookSoul ovs = new BusinessOverlookSoul(new Point(0, 0), 0, 0, BusinessOverlookSoul.NodeDirectionType.BOTTOM, 0, target);

            #region 概要グラフィックスの表示設定（本来であればここは概要処理としては呼ばれたくないが、泣く泣く実装）
            ovs.IDFont = (Font)BusinessCommonResource.Setting.OverlookViewIdCenterFont.Clone();
            ovs.MessageFont = (Font)BusinessCommonResource.Setting.OverlookViewMessageCenterFont.Clone();
            ovs.OutsideFrameDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            ovs.OutsideFrameWidth = 3;
            ovs.OutsideFrameColor = System.Drawing.Color.Navy;
            ovs.OutsideFrameSelectedWidth = 5;
            ovs.Selected = true;
            if (fnc != null)
            {
                fnc(ovs);
            }
            #endregion

            List<GraphicsBaseList> nodeList = new List<GraphicsBaseList>();
            nodeList.Add(new GraphicsBaseList());
            nodeList[0].Add(ovs);
            // A fresh empty pool and a local index mean every node here is newly created, so fnc
            // runs on each of them.
            int poolIdx = 0;
            SoulNodeList soulNodeList = new SoulNodeList();
            soulNodeList.Add(new SoulNode(null, ovs, ovs.Soul));
            #region リレーション専用コード
            // restDepth 0 limits the result to the root's direct mates, and targetSoulMate keeps
            // only mates equal to it, so the diagram holds the root plus nodes for that one soul.
            GetOverlookSoulList(
                new BusinessOverlookSoulList(), ref poolIdx, 1
                , 0, nodeList, soulNodeList, fnc, targetSoulMate, applyViewSettings, applyViewDepth);
            // Overrides the Expanded = false that the restDepth 0 call sets on the root whenever
            // it found a matching mate.
            ovs.Expanded = true;//起点となる概要グラフィクスは強制的に展開済にしておく
            #endregion
            OverlookItemPositionRefresh(ovs, position, expandNodeDrawDirection, (Control)canvas, canvasRate);

            return ovs;
        }

        /// <summary>
        /// One frontier entry for GetOverlookSoulList: Container is the node showing Soul, and
        /// ParentSoul is the soul of the node it was created under. That soul is skipped among
        /// Soul's mates, so the walk does not step straight back.
        /// </summary>
        protected class SoulNode
        {
            public SoulOfGraphics ParentSoul;
            public BusinessOverlookSoul Container;
            public SoulOfGraphics Soul;

            public SoulNode(SoulOfGraphics parentSoul, BusinessOverlookSoul container, SoulOfGraphics soul)
            {
                this.ParentSoul = parentSoul;
                this.Container = container;
                this.Soul = soul;
            }
        }

        protected class SoulNodeList : List<SoulNode>
        {
            /// <summary>
            /// Removes every entry whose Container is the given node and returns how many were
            /// removed.
            /// </summary>
            public int Remove(BusinessOverlookSoul ovs)
            {
                int removeCount = this.RemoveAll((SoulNode target) => { return ovs.Equals(target.Container); });
                return removeCount;
            }
        }

        /// <summary>
        /// Builds one depth level per call from soulNodeList, the previous level, and recurses
        /// until restDepth falls below 0 or a level yields nothing. Each mate of each frontier soul
        /// gets a node at depth, taken from pool at poolIdx while entries remain and otherwise
        /// created and appended to pool. Every such node goes into nodeList[depth] and into the
        /// next frontier.
        /// </summary>
        protected static void GetOverlookSoulList(BusinessOverlookSoulList pool, ref int poolIdx
            , int depth, int restDepth, List<GraphicsBaseList> nodeList, SoulNodeList soulNodeList, HookOverlookSoulEventsHandler fnc
            ,SoulOfGraphics targetSoulMate, ViewSettings applyViewSettings, int applyViewDepth)
        {
            if(restDepth < 0)
            {
                return;
            }

            SoulNodeList nextNodeList = new SoulNodeList();
            foreach (SoulNode soulNode in soulNodeList)
            {
                foreach (SoulMate soulMate in soulNode.Soul.SoulMateList)
                {
                    SoulOfGraphics soul = soulMate.Soul;
                    // Only the immediate parent's soul is skipped; a soul reached again over a
                    // longer path still gets a node and is handled by the duplicate check below.
                    if (soulNode.ParentSoul == null || !soul.Equals(soulNode.ParentSoul))
                    {
                        if (targetSoulMate == null || (soul.Equals(targetSoulMate)))//リレーションで取得する場合、起点魂以外の魂を検索する際は魂メイトと同じ情報でしか概要表示のグラフィックは生成されない。
                        {
                            Point originPoint = new Point();
                            BusinessOverlookSoul.NodeDirectionType nodeDirection = BusinessOverlookSoul.NodeDirectionType.BOTTOM;
                            BusinessOverlookSoul node = null;
                            bool add = false;
                            // Pool nodes are re-initialized with the frontier node as parent, plus
                            // the depth and the new soul; a shortfall creates a node and appends
                            // it to pool, so a later call with the same pool can reuse it.
                            if (poolIdx < pool.Count)
                            {
                                node = pool[poolIdx];
                                node.Initialize(soulNode.Container, nodeDirection, depth, soul);
                            }
                            else
                            {
                                node = new BusinessOverlookSoul(soulNode.Container, originPoint, 0, 0, nodeDirection, depth, soul);
                                pool.Add(node);
                                add = true;
                            }

                            #region 概要グラフィックス描画のための設定
                            // Only nodes at depth applyViewDepth or deeper get applyViewSettings;
                            // with applyViewDepth 2, level 1 nodes keep their initial look.
                            if (depth >= applyViewDepth)
                            {
                                node.ApplyViewSettings(applyViewSettings);
                            }
                            #endregion

                            // The index also advances for created nodes, which keeps it at the
                            // next unused pool slot because created nodes are appended at the end.
                            poolIdx++;
                            if (nodeList.Count <= depth)
                            {
                                nodeList.Add(new GraphicsBaseList());
                            }
                            nodeList[depth].Add(node);

                            if (fnc != null)
                            {
                                // fnc runs only for nodes created here; reused pool nodes are not
                                // passed to it again.
                                if (add)
                                {
                                    fnc(node);
                                }
                            }

                            // The next frontier records this level's container soul as the parent,
                            // the value the skip test above compares against.
                            nextNodeList.Add(new SoulNode(soulNode.Container.Soul, node, node.Soul));
                        }
                    }
                }

            }
            // A level with no new nodes ends the walk early and leaves Expanded as it was.
            if (nextNodeList.Count.Equals(0))
            {
                return;
            }

            // On the last allowed level, every container in the current frontier is marked
            // collapsed, including ones that produced no child, while the new children stay in
            // nodeList; with maxChildDepth 2 this happens to the level 2 nodes.
            if (restDepth == 0)
            {
                #region 概要ノードの展開状態確認
                foreach (SoulNode soulNode in soulNodeList)
                {
                    soulNode.Container.Expanded = false;
                }
                #endregion
            }

            #region 重複もの
            // Visible nodes on this level scan every level from 0 in order and stop at the first
            // entry that is either the node itself or another node with the same soul. Meeting
            // another node first means the soul already appears higher up or earlier on this
            // level, so the node is hatched and collapsed; its mates are still in nextNodeList and
            // are still generated. Example: A's mate B, B's mate C and C's mate A put A again at
            // level 3, where the scan meets the root first.
            foreach (BusinessOverlookSoul ovs in nodeList[depth])
            {
                if (ovs.Visible)
                {
                    bool isMatchingNodeDepth = false;
                    bool isMatchingGraphics = false;
                    for (int i = 0; i < nodeList.Count; i++)
                    {
                        for (int j = 0; j < nodeList[i].Count; j++)
                        {
                            BusinessOverlookSoul tempParse = nodeList[i][j] as BusinessOverlookSoul;
                            if (ovs.Equals(tempParse))
                            {
                                isMatchingGraphics = true;
                                break;
                            }
                            else if (tempParse.Soul.Equals(ovs.Soul))
                            {
                                isMatchingNodeDepth = true;
                                break;
                            }
                        }
                        if (isMatchingGraphics || isMatchingNodeDepth)
                        {
                            break;
                        }
                    }

                    if (isMatchingNodeDepth)
                    {
                        ovs.DoFillFigureWithHatchBrush = true;
                        ovs.Expanded = false;
                        continue;
                    }
                }
            }
            #endregion

            #region 取得した結果一つ一つに対して、魂と繋がる概要図形を取得する
            // Goes one level deeper with one less restDepth, sharing pool, poolIdx, nodeList and
            // the hook.
            GetOverlookSoulList(
                pool, ref poolIdx, depth + 1, restDepth - 1, nodeList, nextNodeList, fnc, targetSoulMate, applyViewSettings, applyViewDepth);
            #endregion
        }

        /// <summary>概要ビューにおける表示座標の調整</summary>
        public static void OverlookItemPositionRefresh(
            BusinessOverlookSoul baseGraphics, int position
            , int expandNodeDrawDirection, Control canvas, int canvasRate)
        {
            // Child side first: nodes found in the BOTTOM direction are laid out from the root
            // toward the side given by expandNodeDrawDirection, where 0 is right, 1 left, 2 bottom
            // and 3 top; any other value falls back to right.
            List<GraphicsBaseList> nodeList = new List<GraphicsBaseList>();
            nodeList.Add(new GraphicsBaseList());
            nodeList[0].Add(baseGraphics);

            DrawDirection direction = DrawDirection.Right;
            if (expandNodeDrawDirection == 0)
            {
                direction = DrawDirection.Right;
            }
            if (expandNodeDrawDirection == 1)
            {
                direction = DrawDirection.Left;
            }
            if (expandNodeDrawDirection == 2)
            {
                direction = DrawDirection.Bottom;
            }
            if (expandNodeDrawDirection == 3)
            {
                direction = DrawDirection.Top;
            }
            OverlookItemPositionRefresh(baseGraphics, BusinessOverlookSoul.NodeDirectionType.BOTTOM, direction, 1, nodeList);

            // Root position after the child pass; the parent pass below may recentre the root on
            // its parents.
            Point childNodeBaseLocation = baseGraphics.Location;

            //親の展開
            nodeList = new List<GraphicsBaseList>();
            nodeList.Add(new GraphicsBaseList());
            nodeList[0].Add(baseGraphics);

            // The parent side uses TOP nodes and the opposite side: 0 left, 1 right, 2 top, 3
            // bottom, and other values left.
            direction = DrawDirection.Left;
            if (expandNodeDrawDirection == 0)
            {
                direction = DrawDirection.Left;
            }
            if (expandNodeDrawDirection == 1)
            {
                direction = DrawDirection.Right;
            }
            if (expandNodeDrawDirection == 2)
            {
                direction = DrawDirection.Top;
            }
            if (expandNodeDrawDirection == 3)
            {
                direction = DrawDirection.Bottom;
            }
            OverlookItemPositionRefresh(baseGraphics, BusinessOverlookSoul.NodeDirectionType.TOP, direction, 1, nodeList);

            // Offset that undoes the root's movement during the parent pass; a root at (100, 200)
            // after the child pass and (100, 260) after the parent pass gives (0, -60).
            int ofsetX = childNodeBaseLocation.X - baseGraphics.Location.X;
            int ofsetY = childNodeBaseLocation.Y - baseGraphics.Location.Y;

            //親の展開で位置調整があった場合はそれに連動して子も移動させる
            if (ofsetX != 0 || ofsetY != 0)
            {
                // The root and the nodes found from it in the TOP direction move by that offset,
                // so the root returns to its child-pass position and the parent side keeps its
                // shape around it.
                baseGraphics.MoveTo(ofsetX, ofsetY);
                foreach (IGraphicsBase igb in baseGraphics.FindAllConnectToGraphicsList(true, BusinessOverlookSoul.NodeDirectionType.TOP, true, true, true))
                {
                    igb.MoveTo(ofsetX, ofsetY);
                }
            }
            {//キャンバス内におさまるように基本グラフィックス構成図全体を移動させる
                // The list built from the root holds the root and its BOTTOM-side nodes, and their
                // bounds decide the shift into the canvas.
                BusinessOverlookSoulList list = new BusinessOverlookSoulList(baseGraphics);
                PositionRefreshWithinCanvas(list.GraphicsBaseList, position, canvas, canvasRate);
            }
        }

        /// <summary>
        /// Side on which a level is laid out relative to its parent.
        /// </summary>
        protected enum DrawDirection
        {
            Left
            , Right
            , Top
            , Bottom
        }

        protected static void OverlookItemPositionRefresh(BusinessOverlookSoul parent, BusinessOverlookSoul.NodeDirectionType nodeDirection, DrawDirection direction, int depth, List<GraphicsBaseList> nodeList)
        {
            // Recursive layout of one parent's connected nodes at level depth of nodeList, where
            // nodeList[depth - 1] holds the parent. Bounds are recalculated for the nodes from the
            // first search, while placement uses the second search; an empty result leaves the
            // parent where it is.
            parent.CalcBeDrawnOnBounds();
            GraphicsBaseList connectTargetList = parent.FindAllConnectToGraphicsList(false, nodeDirection, true, false, true);
            foreach (BusinessOverlookSoul igb in connectTargetList)
            {
                igb.CalcBeDrawnOnBounds();
            }
            connectTargetList = parent.FindAllConnectToGraphicsList(false, nodeDirection, true, true, true);//ビジュアル化されていないやつをふくむ

            if (connectTargetList.Count.Equals(0))
            {
                return;
            }
            if (nodeList.Count <= depth)
            {
                nodeList.Add(new GraphicsBaseList());
            }
            GraphicsBaseList note = nodeList[depth];

            // noteX is the coordinate along the growth direction and noteY the one across it. For
            // Left and Right they are x and y; for Top and Bottom, noteX holds a y value and noteY
            // an x value, swapped back when points are built. Each level starts 60 beyond the
            // parent's facing edge.
            int noteX = 0, noteY = 0;
            switch (direction)
            {
                case DrawDirection.Left:
                    noteX = parent.Bounds.Left - 60;
                    break;
                case DrawDirection.Right:
                    noteX = parent.Bounds.Right + 60;
                    break;
                case DrawDirection.Top:
                    noteX = parent.Bounds.Top - 60;
                    break;
                case DrawDirection.Bottom:
                    noteX = parent.Bounds.Bottom + 60;
                    break;
            }
            int i = 0;
            foreach (BusinessOverlookSoul ovs in connectTargetList)
            {
                // Occupied area: nodes already placed on this level plus, when it exists, the next
                // level, which includes the subtrees of earlier siblings.
                Rectangle noteBounds = note.Rectangle;
                if (nodeList.Count > depth + 1)
                {
                    GraphicsBaseList list = nodeList[depth + 1];
                    noteBounds = GraphicsUtil.GetBounds(new Rectangle[] { noteBounds, list.Rectangle });
                }
                // An empty area means this is the first node on the level, so it is centred across
                // from the parent; otherwise it is centred but pushed at least 23 past the
                // occupied area. For Right, parent Top 100 and Height 40 with node Height 20 give
                // 110, and an occupied bottom of 150 raises it to 173.
                if (noteBounds.Equals(new Rectangle()))
                {
                    switch (direction)
                    {
                        case DrawDirection.Left:
                        case DrawDirection.Right:
                            noteY = parent.Bounds.Top + parent.Bounds.Height / 2 - ovs.Bounds.Height / 2;
                            break;
                        case DrawDirection.Top:
                        case DrawDirection.Bottom:
                            noteY = parent.Bounds.Left + parent.Bounds.Width / 2 - ovs.Bounds.Width / 2;
                            break;
                    }
                }
                else
                {
                    switch (direction)
                    {
                        case DrawDirection.Left:
                        case DrawDirection.Right:
                            noteY = Math.Max(parent.Bounds.Top + parent.Bounds.Height / 2 - ovs.Bounds.Height / 2, noteBounds.Bottom + 23);
                            break;
                        case DrawDirection.Top:
                        case DrawDirection.Bottom:
                            noteY = Math.Max(parent.Bounds.Left + parent.Bounds.Width / 2 - ovs.Bounds.Width / 2, noteBounds.Right + 23);
                            break;
                    }
                }

                #region 描画対象位置が概要グラフィクスと重複していないかチェック/重複していたらその位置を補正する
                // Checks against the parent's previous sibling on the parent's own level. That
                // sibling's bounds, stretched 60 toward the growth side, are tested against the
                // proposed point, and a hit moves noteX 60 beyond the sibling's far edge. A parent
                // that is first on its level, or not found there, skips this.
                List<IGraphicsBase> firstNodeList = nodeList[depth - 1];
                int idxExceptTarget = firstNodeList.FindIndex((IGraphicsBase target) => { return target.Equals(parent); });
                if (idxExceptTarget > 0)
                {
                    IGraphicsBase notTarget = firstNodeList[idxExceptTarget - 1];
                    Rectangle notTargetRectangle = notTarget.Bounds;
                    switch (direction)
                    {
                        case DrawDirection.Left:
                            notTargetRectangle.Offset(-60, 0);
                            notTargetRectangle.Width = notTargetRectangle.Width + 60;
                            break;
                        case DrawDirection.Right:
                            notTargetRectangle.Width = notTargetRectangle.Width + 60;
                            break;
                        case DrawDirection.Top:
                            notTargetRectangle.Offset(0, -60);
                            notTargetRectangle.Height = notTargetRectangle.Height + 60;
                            break;
                        case DrawDirection.Bottom:
                            notTargetRectangle.Height = notTargetRectangle.Height + 60;
                            break;
                    }
                    Point notePoint = (direction == DrawDirection.Top || direction == DrawDirection.Bottom) ? new Point(noteY, noteX) : new Point(noteX, noteY);
                    if (GraphicsUtil.InRectangle(notePoint, notTargetRectangle))
                    {
                        switch (direction)
                        {
                            case DrawDirection.Left:
                                noteX = notTarget.Bounds.Left - 60;
                                break;
                            case DrawDirection.Right:
                                noteX = notTarget.Bounds.Right + 60;
                                break;
                            case DrawDirection.Top:
                                noteX = notTarget.Bounds.Top - 60;
                                break;
                            case DrawDirection.Bottom:
                                noteX = notTarget.Bounds.Bottom + 60;
                                break;
                        }
                    }
                }
                #endregion

                // Left and Top subtract the node's size, so its far edge, not its origin, lies at
                // noteX.
                switch (direction)
                {
                    case DrawDirection.Left:
                        ovs.MoveTo(new Point(noteX - ovs.Width, noteY));
                        break;
                    case DrawDirection.Right:
                        ovs.MoveTo(new Point(noteX, noteY));
                        break;
                    case DrawDirection.Top:
                        ovs.MoveTo(new Point(noteY, noteX - ovs.Height));
                        break;
                    case DrawDirection.Bottom:
                        ovs.MoveTo(new Point(noteY, noteX));
                        break;
                }
                // Added before recursing, so the recursion finds the node in nodeList[depth] for
                // its sibling check and later siblings count it as occupied.
                note.Add(ovs);

                // Only expanded nodes get their own subtree laid out, one level deeper.
                if (ovs.Expanded)
                {
                    OverlookItemPositionRefresh(ovs, nodeDirection, direction, depth + 1, nodeList);

                    //自身と同じNode上繋がっている場合、座標の重複が起きるので、形を合わせる
                    GraphicsBaseList sameNodeList = ovs.FindAllConnectToGraphicsList(false, nodeDirection, true, true, true);
                    // With more than one connected node, the node is recentred across the growth
                    // direction on the bounds of those nodes.
                    if (sameNodeList.Count > 1)
                    {
                        Rectangle sameNodeRectangle = sameNodeList.Rectangle;
                        int value1 = 0;
                        switch (direction)
                        {
                            case DrawDirection.Left:
                            case DrawDirection.Right:
                                value1 = GraphicsUtil.GetCenterOfGravityRectangle(sameNodeRectangle).Y - ovs.Height / 2;
                                ovs.MoveTo(new Point(ovs.Location.X, value1));
                                break;
                            case DrawDirection.Top:
                            case DrawDirection.Bottom:
                                value1 = GraphicsUtil.GetCenterOfGravityRectangle(sameNodeRectangle).X - ovs.Width / 2;
                                ovs.MoveTo(new Point(value1, ovs.Location.Y));
                                break;
                        }
                    }

                    // Priorities encode level and order: depth 2 with i 3 gives 20003, and its
                    // connected nodes, sorted by distance from its centre, get 30000, 30001 and so
                    // on.
                    ovs.Priority = depth * 10000 + i;
                    sameNodeList.SortByDistanceFromPoint(ovs.GetCenterOfGravityPoint(), false);
                    int j = 0;
                    foreach (IGraphicsBase igbSelf in sameNodeList)
                    {
                        igbSelf.Priority = (depth + 1) * 10000 + j;
                        j++;
                    }
                }
                i++;
            }
            {
                // After all children are placed, the parent is recentred on them; this step can
                // move the root during the parent pass, which the public overload compensates for.
                GraphicsBaseList selfNode = parent.FindAllConnectToGraphicsList(false, nodeDirection, true, true, true);//ビジュアル化されていないやつをふくむ
                {
                    Rectangle selfNodeRectangle = selfNode.Rectangle;
                    {
                        {
                            if (selfNode.Count > 0)
                            {
                                int value1 = 0;
                                switch (direction)
                                {
                                    case DrawDirection.Left:
                                    case DrawDirection.Right:
                                        value1 = GraphicsUtil.GetCenterOfGravityRectangle(selfNodeRectangle).Y - parent.Height / 2;
                                        parent.MoveTo(new Point(parent.Location.X, value1));
                                        break;
                                    case DrawDirection.Top:
                                    case DrawDirection.Bottom:
                                        value1 = GraphicsUtil.GetCenterOfGravityRectangle(selfNodeRectangle).X - parent.Width / 2;
                                        parent.MoveTo(new Point(value1, parent.Location.Y));
                                        break;
                                }

                                // i here equals the number of nodes placed in the loop, so the
                                // parent's priority uses that count.
                                parent.Priority = depth * 10000 + i;
                                selfNode.SortByDistanceFromPoint(parent.GetCenterOfGravityPoint(), false);
                                int j = 0;
                                foreach (IGraphicsBase igb in selfNode)
                                {
                                    igb.Priority = (depth + 1) * 10000 + j;
                                    j++;
                                }
                            }
                        }
                    }
                }
            }
        }

        protected static void PositionRefreshWithinCanvas(GraphicsBaseList list, int position, Control canvas, int canvasRate)
        {
            // Moves the whole list so its drawn bounds land at the canvas spot chosen by position:
            // 0 centre, 1 top-left, 2 bottom-left, 3 top-right, 4 bottom-right, each 10 from the
            // edges; other values leave it in place. The canvas client size is first multiplied by
            // the coefficient computed from canvasRate against 100.
            TwoDimensionCoefficient coefficientNowToBase = GraphicsUtil.GetTwoDimensionCoefficient(new SizeF((float)canvasRate, (float)canvasRate), new SizeF(100, 100));
            Rectangle rectOfList = list.RectangleBeDrawnOn;
            Size canvasSize = canvas.ClientSize;
            canvasSize.Width = (int)((float)canvasSize.Width * coefficientNowToBase.X);
            canvasSize.Height = (int)((float)canvasSize.Height * coefficientNowToBase.Y);
            int ofsetX = 0, ofsetY = 0;
            if (position.Equals(0))
            {
                int x = (canvasSize.Width - rectOfList.Width) / 2;
                int y = (canvasSize.Height - rectOfList.Height) / 2;
                // Clamping to 10 pins a diagram larger than the canvas to the top or left margin.
                // A canvas width of 800 with list width 300 and left 50 gives x 250 and a shift of
                // 200.
                x = x < 10 ? 10 : x;
                y = y < 10 ? 10 : y;
                ofsetX = x - rectOfList.Left;
                ofsetY = y - rectOfList.Top;
            }
            else if (position.Equals(1))
            {
                int x = 10;
                int y = 10;
                x = x < 10 ? 10 : x;
                y = y < 10 ? 10 : y;
                ofsetX = x - rectOfList.Left;
                ofsetY = y - rectOfList.Top;
            }
            else if (position.Equals(2))
            {
                int x = 10;
                int y = canvasSize.Height - rectOfList.Height - 10;
                x = x < 10 ? 10 : x;
                y = y < 10 ? 10 : y;
                ofsetX = x - rectOfList.Left;
                ofsetY = y - rectOfList.Top;
            }
            else if (position.Equals(3))
            {
                int x = canvasSize.Width - rectOfList.Width - 10;
                int y = 10;
                x = x < 10 ? 10 : x;
                y = y < 10 ? 10 : y;
                ofsetX = x - rectOfList.Left;
                ofsetY = y - rectOfList.Top;
            }
            else if (position.Equals(4))
            {
                int x = canvasSize.Width - rectOfList.Width - 10;
                int y = canvasSize.Height - rectOfList.Height - 10;
                x = x < 10 ? 10 : x;
                y = y < 10 ? 10 : y;
                ofsetX = x - rectOfList.Left;
                ofsetY = y - rectOfList.Top;
            }

            // Every item moves by the same offset, and only when the offset is non-zero.
            if (!ofsetX.Equals(0) || !ofsetY.Equals(0))
            {
                foreach (IGraphicsBase igb in list)
                {
                    igb.MoveTo(ofsetX, ofsetY);
                }
            }
        }
        #endregion
    }
}
