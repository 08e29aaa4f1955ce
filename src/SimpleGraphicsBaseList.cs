/*
 * Holds drawable map items and offers hit-testing, sorting, combined bounds, selection and drag
 * handling over them. Hit-testing walks the groups from SortedByHighPriority, so the highest
 * Priority wins and, within one priority, the item latest in the list wins. The selection members
 * cooperate through each item's Selected and SelectedTop flags: the SelectedTop getter normalises
 * them, and SelectedItems puts the flagged item first. Several members change item state as they
 * go, including the SelectedTop getter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SoulLinkMap
{
    public class SimpleGraphicsBaseList : List<ISimpleGraphicsBase>
    {
        /// <summary>
        /// Returns the first item whose InGraphic accepts the point, or null if no item does.
        /// </summary>
        public ISimpleGraphicsBase FindItem(Point pt)
        {
            foreach ( KeyValuePair<int, SimpleGraphicsBaseList> list in SortedByHighPriority() )
            {
                foreach ( ISimpleGraphicsBase sgb in list.Value )
                {
                    if ( sgb.InGraphic(pt.X, pt.Y) )
                        return sgb;
                }
            }

            return null;
        }

        /// <summary>
        /// Works like FindItem(Point) but skips the excluded item, so a hit can fall through to the
        /// item beneath it.
        /// </summary>
        public ISimpleGraphicsBase FindItem(Point pt, ISimpleGraphicsBase exclude)
        {
            foreach ( KeyValuePair<int, SimpleGraphicsBaseList> list in SortedByHighPriority() )
            {
                foreach ( ISimpleGraphicsBase sgb in list.Value )
                {
                    if ( !sgb.Equals(exclude) && sgb.InGraphic(pt.X, pt.Y) )
                        return sgb;
                }
            }

            return null;
        }

        /// <summary>
        /// Negating Priority makes the ascending SortedDictionary list higher priorities first.
        /// Insert(0) reverses the list order within each group, so later-added items are tested
        /// first. Example: A(1), B(2), C(2) gives {-2: [C, B], -1: [A]}.
        /// </summary>
        public SortedDictionary<int, SimpleGraphicsBaseList> SortedByHighPriority()
        {
            SortedDictionary<int, SimpleGraphicsBaseList> dict = new SortedDictionary<int, SimpleGraphicsBaseList>();
            foreach ( ISimpleGraphicsBase sgb in this )
            {
                int key = sgb.Priority * -1;
                if ( !dict.ContainsKey(key) )
                    dict.Add(key, new SimpleGraphicsBaseList());
                dict[key].Insert(0, sgb);
            }
            return dict;
        }

        /// <summary>
        /// Uses the same grouping as SortedByHighPriority but with ascending keys, and each group
        /// is still reversed by Insert(0).
        /// </summary>
        public SortedDictionary<int, SimpleGraphicsBaseList> SortedByLowPriority()
        {
            SortedDictionary<int, SimpleGraphicsBaseList> dict = new SortedDictionary<int, SimpleGraphicsBaseList>();
            foreach ( ISimpleGraphicsBase sgb in this )
            {
                int key = sgb.Priority;
                if ( !dict.ContainsKey(key) )
                    dict.Add(key, new SimpleGraphicsBaseList());
                dict[key].Insert(0, sgb);
            }
            return dict;
        }

        public void SortByID()
        {
            SortByID(true);
        }
        /// <summary>
        /// List.Sort is not stable, so items with equal IDs may change relative order.
        /// </summary>
        public void SortByID(bool ascending)
        {
            this.Sort(
                delegate(ISimpleGraphicsBase x, ISimpleGraphicsBase y)
                {
                    if ( ascending )
                    {
                        return x.ID.CompareTo(y.ID);
                    }
                    else
                    {
                        return y.ID.CompareTo(x.ID);
                    }
                }
            );
        }

        public void SortByZOrder()
        {
            SortByZOrder(true);
        }
        /// <summary>
        /// Descending order swaps the operands instead of negating the result; equal priorities may
        /// be reordered, because the sort is not stable.
        /// </summary>
        public void SortByZOrder(bool ascending)
        {
            this.Sort(
                delegate(ISimpleGraphicsBase x, ISimpleGraphicsBase y)
                {
                    if ( ascending )
                    {
                        return x.Priority.CompareTo(y.Priority);
                    }
                    else
                    {
                        return y.Priority.CompareTo(x.Priority);
                    }
                }
            );
        }

        /// <summary>
        /// Folds each item's Bounds into a running rectangle with GraphicsUtil.GetBounds; an empty
        /// list gives an all-zero rectangle.
        /// </summary>
        public Rectangle Rectangle
        {
            get
            {
                Rectangle r = new Rectangle();
                if ( this.Count > 0 )
                {
                    r = this[0].Bounds;
                    for ( int i = 1; i < this.Count; i++ )
                    {
                        Rectangle r2 = this[i].Bounds;
                        r = GraphicsUtil.GetBounds(new Rectangle[] { r, r2 });
                    }
                }
                return r;
            }
        }
        /// <summary>
        /// Measures from the origin rather than from the rectangle's corner, so bounds at (10,20)
        /// of size 30x40 yield Size(40,60).
        /// </summary>
        public Size Size
        {
            get
            {
                Rectangle r = Rectangle;
                return new Size(r.Right, r.Bottom);
            }
        }

        /// <summary>
        /// Builds the same fold as Rectangle, but from each item's BoundsBeDrawnOn.
        /// </summary>
        public Rectangle RectangleBeDrawnOn
        {
            get
            {
                Rectangle r = new Rectangle();
                if ( this.Count > 0 )
                {
                    r = this[0].BoundsBeDrawnOn;
                    for ( int i = 1; i < this.Count; i++ )
                    {
                        Rectangle r2 = this[i].BoundsBeDrawnOn;
                        r = GraphicsUtil.GetBounds(new Rectangle[] { r, r2 });
                    }
                }
                return r;
            }
        }
        public Size SizeBeDrawnOn
        {
            get
            {
                Rectangle r = RectangleBeDrawnOn;
                return new Size(r.Right, r.Bottom);
            }
        }

        /// <summary>
        /// Starting from -1 makes an empty list return 0. Priorities 0 and 3 return 4, and any
        /// priority below -1 never raises the result.
        /// </summary>
        public int NextAvailablePriority
        {
            get
            {
                int priority = -1;
                foreach ( ISimpleGraphicsBase sgb in this )
                {
                    if ( sgb.Priority > priority )
                        priority = sgb.Priority;
                }
                return ++priority;
            }
        }

        /// <summary>
        /// Returns the selected items in list order, except that the first selected item flagged
        /// SelectedTop is moved to index 0.
        /// </summary>
        public SimpleGraphicsBaseList SelectedItems()
        {
            SimpleGraphicsBaseList newList = new SimpleGraphicsBaseList();

            ISimpleGraphicsBase selectedTop = null;
            foreach ( ISimpleGraphicsBase sgb in this )
            {
                if ( sgb.Selected )
                {
                    newList.Add(sgb);
                    if ( selectedTop == null && sgb.SelectedTop )
                        selectedTop = sgb;
                }
            }
            if ( selectedTop != null )
            {
                newList.Remove(selectedTop);
                newList.Insert(0, selectedTop);
            }

            return newList;
        }

        /// <summary>
        /// Only Selected is changed; SelectedTop flags are left as they are.
        /// </summary>
        public void SetSelected( bool select )
        {
            foreach ( ISimpleGraphicsBase sgb in this )
            {
                sgb.Selected = select;
            }
        }

        public SimpleGraphicsBaseList DraggedItems()
        {
            SimpleGraphicsBaseList newList = new SimpleGraphicsBaseList();

            foreach ( ISimpleGraphicsBase sgb in this )
            {
                if ( sgb.Dragged )
                    newList.Add(sgb);
            }

            return newList;
        }

        /// <summary>
        /// Clears SelectedTop on every other item, then sets it on the given one; selectedTop must
        /// not be null, since its flag is set directly, but it need not be in the list.
        /// </summary>
        public void SetSelectedTop( ISimpleGraphicsBase selectedTop )
        {
            foreach ( ISimpleGraphicsBase sgb in this )
            {
                if ( !sgb.Equals(selectedTop) )
                    sgb.SelectedTop = false;
            }
            selectedTop.SelectedTop = true;
        }
        /// <summary>
        /// Reading this also rewrites flags: unselected items lose SelectedTop, only the first
        /// selected item already flagged keeps it, and if none is flagged the first selected item
        /// gets the flag. Returns null when nothing is selected.
        /// </summary>
        public ISimpleGraphicsBase SelectedTop
        {
            get
            {
                ISimpleGraphicsBase selectedTop = null;
                ISimpleGraphicsBase firstSelcted = null;
                foreach ( ISimpleGraphicsBase sgb in this )
                {
                    if ( !sgb.Selected )
                    {
                        sgb.SelectedTop = false;
                        continue;
                    }

                    if ( firstSelcted == null )
                        firstSelcted = sgb;

                    if ( sgb.SelectedTop )
                    {
                        if ( selectedTop == null )
                        {
                            selectedTop = sgb;
                        }
                        else
                        {
                            sgb.SelectedTop = false;
                        }
                    }
                    else
                    {
                        sgb.SelectedTop = false;
                    }
                }
                if ( selectedTop == null && firstSelcted != null )
                {
                    firstSelcted.SelectedTop = true;
                    selectedTop = firstSelcted;
                }
                return selectedTop;
            }
        }

        /// <summary>
        /// Passes the same position to every item, so the whole list moves together.
        /// </summary>
        public void StartDragging( Point pos )
        {
            foreach ( ISimpleGraphicsBase sgb in this )
            {
                sgb.StartDragging(pos);
            }
        }

        public void EndDragging()
        {
            foreach ( ISimpleGraphicsBase sgb in this )
            {
                sgb.EndDragging();
            }
        }
    }
}
