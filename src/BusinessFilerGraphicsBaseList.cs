/*
 * Collects and status-checks graphics items that carry link lists, walking a tree of
 * child-graphics containers. The list constructor filters an existing list down to link-carrying
 * items. CheckTargetPath and LinkToItems each start a depth-first walk from a root through a
 * private recursive helper. That helper shares one visited list, so a container reached twice, or
 * through a cycle, is processed once. Every link-carrying item visited has DoCheckStatus called on
 * its links before any filtering, so statuses are current when LinkToItems tests for dead links.
 */
using System;
using System.Collections.Generic;

namespace SoulLinkMap
{
    public class BusinessFilerGraphicsBaseList : GraphicsBaseList
    {
        public BusinessFilerGraphicsBaseList()
            : base()
        {
        }

        /// <summary>
        /// Keeps only items implementing IIncludeLinkToList, in their original order, calling
        /// DoCheckStatus on each kept item's links; other items are dropped.
        /// </summary>
        public BusinessFilerGraphicsBaseList(GraphicsBaseList list)
            : base()
        {
            foreach (IGraphicsBase i_GraphicsBase in list)
            {
                if (i_GraphicsBase is IIncludeLinkToList)
                {
                    IIncludeLinkToList pIncludeLinkToList = i_GraphicsBase as IIncludeLinkToList;
                    pIncludeLinkToList.LinkedItems.DoCheckStatus();
                    this.Add((IGraphicsBase)pIncludeLinkToList);
                }
            }
        }

        private static void InternalCheckTargetPath(
            IIncludeChildGraphics root,
            bool refrectToChild,
            List<IIncludeChildGraphics> done)
        {
            // Contains on the visited list stops re-walking a container reachable along several
            // paths or through a cycle; the lookup is linear in the number visited.
            if (done.Contains(root) != false)
            {
                return;
            }

            done.Add(root);

            foreach (IGraphicsBase i_GraphicsBase in root.ChildItems)
            {
                if (i_GraphicsBase is IIncludeLinkToList)
                {
                    IIncludeLinkToList pIncludeLinkToList = i_GraphicsBase as IIncludeLinkToList;
                    pIncludeLinkToList.LinkedItems.DoCheckStatus();
                }

                // With refrectToChild false, only the root's direct children are checked and
                // nested containers are not entered.
                if (refrectToChild != false && i_GraphicsBase is IIncludeChildGraphics)
                {
                    InternalCheckTargetPath(i_GraphicsBase as IIncludeChildGraphics, refrectToChild, done);
                }
            }
        }

        public static void CheckTargetPath(IIncludeChildGraphics root, bool refrectToChild)
        {
            // A fresh visited list per call means repeated calls check everything again.
            List<IIncludeChildGraphics> done = new List<IIncludeChildGraphics>();
            InternalCheckTargetPath(root, refrectToChild, done);
        }

        private static void InternalLinkToItems(
            IIncludeChildGraphics root,
            BusinessFilerGraphicsBaseList items,
            List<IIncludeChildGraphics> done,
            bool onlyDeadLink)
        {
            if (done.Contains(root) != false)
            {
                return;
            }

            done.Add(root);

            foreach (IGraphicsBase i_GraphicsBase in root.ChildItems)
            {
                if (i_GraphicsBase is IIncludeLinkToList)
                {
                    IIncludeLinkToList pIncludeLinkToList = i_GraphicsBase as IIncludeLinkToList;
                    pIncludeLinkToList.LinkedItems.DoCheckStatus();
                    bool addFlag = true;
                    // Example: with onlyDeadLink true, an item whose links are A (live) and B
                    // (dead) is added because Exists finds B; an item with no links is skipped,
                    // since Exists on an empty list returns false.
                    if (onlyDeadLink != false)
                    {
                        addFlag = pIncludeLinkToList.LinkedItems.Exists(
                            delegate(LinkTo linkTo) { return linkTo.IsDeadLink; }
                            );
                    }
                    if (addFlag != false)
                    {
                        items.Add((IGraphicsBase)pIncludeLinkToList);
                    }
                }

                // Unlike InternalCheckTargetPath, recursion here is unconditional, so the result
                // covers the whole tree, each item added before its own children.
                if (i_GraphicsBase is IIncludeChildGraphics)
                {
                    InternalLinkToItems(i_GraphicsBase as IIncludeChildGraphics, items, done, onlyDeadLink);
                }
            }
        }

        public static BusinessFilerGraphicsBaseList LinkToItems(IIncludeChildGraphics root, bool onlyDeadLink)
        {
            // Returns an empty list when nothing qualifies.
            BusinessFilerGraphicsBaseList items = new BusinessFilerGraphicsBaseList();
            List<IIncludeChildGraphics> done = new List<IIncludeChildGraphics>();
            InternalLinkToItems(root, items, done, onlyDeadLink);
            return items;
        }
    }
}
