/*
 * Holds a list of map graphics and supplies two kinds of operations on it. Static helpers walk a
 * tree of IIncludeChildGraphics containers to search, collect, flag, release or renumber items,
 * and instance members hit-test, measure, sort, select and arrange the items held in one list.
 * Each recursive walk gets a fresh done list from its public wrapper, which records visited
 * containers so that shared or cyclic children are entered only once. Priority is the shared
 * stacking value: hit tests scan from highest to lowest, NextAvailablePriority returns one above
 * the maximum, and DoControlPriority shifts the others when one item's priority changes. The list
 * is saved and loaded with SOAP serialization, and loading goes through MapSerializationBinder,
 * which limits the types a file may name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Reflection;

namespace SoulLinkMap
{
	/// <summary>
	/// Graphicのリスト
	/// </summary>
	[Serializable()]
	public class GraphicsBaseList : List<IGraphicsBase>
	{
        /// <summary>
        /// 検索メソッドの指定
        /// </summary>
        public enum KeywordSearchMethodType
        {
            /// <summary>子供を辿る</summary>
            ChildItems,

            /// <summary>ソウル・メイトを辿る</summary>
            SoulMates,
        }

        /// <summary>
        /// 整頓の方向 (LiningUp の direction)
        /// </summary>
        public enum LiningUpKind
        {
            /// <summary>
            /// The members keep their declared order, so they carry the values 0 to 5, which are
            /// exactly the numbers LiningUp tests in its int direction: 0 left edges, 1 right
            /// edges, 2 top edges, 3 bottom edges, 4 horizontal centres, 5 vertical centres.
            /// </summary>
            Left,      // 左
            Right,     // 右
            Top,       // 上
            Bottom,    // 下
            CenterOfH, // 水平
            CenterOfV, // 垂直
        }

        /// <summary>
        /// キーワード検索サブルーチン
        /// </summary>
        /// <param name="searchMethod">検索メソッドの指定</param>
        /// <param name="root">指定ノードに対しての</param>
        /// <param name="items">追加先のアイテム</param>
        /// <param name="settings">検索設定</param>
        private static void InternalKeywordSearch(
            KeywordSearchMethodType searchMethod,
            IGraphicsBase root,
            GraphicsBaseList items, 
            BusinessKeywordSearchSettings settings, 
            GraphicsBaseList doneItems)
        {
            // doneItems is shared by the whole recursion, so a node reachable along several paths
            // or through a cycle is scanned only once. The root is only a starting point: it is
            // never tested against the settings itself, only the items gathered from it.
            if (doneItems.Contains(root)) return;
            doneItems.Add(root);

            // itemsToBeScaned stays null when ChildItems mode reaches a node that is not a
            // container, and the null check below then ends the walk at that node without error.
            GraphicsBaseList itemsToBeScaned = null;
            switch (searchMethod)
            {
                case KeywordSearchMethodType.ChildItems:
                    IIncludeChildGraphics iicg = root as IIncludeChildGraphics;
                    if (iicg != null)
                    {
                        itemsToBeScaned = iicg.ChildItems;
                    }
                    break;

                case KeywordSearchMethodType.SoulMates:
                    // In SoulMates mode the walk follows soul-mate links instead of containment:
                    // the items scanned are the bodies listed by the root's soul-mate soul list.
                    itemsToBeScaned = root.Soul.SoulMateList.SoulList.BodyList;
                    break;

                default:
                    return;
            }

            // A null result list or nothing to scan stops here, before any test and before any
            // recursion from this node.
            if (items == null || itemsToBeScaned == null)
            {
                return;
            }

            foreach (IGraphicsBase target in itemsToBeScaned)
            {
                // The runtime type is needed for the reflection lookups of Message and LinkedItems
                // below, because these properties are found by name; a type without them gets a
                // null PropertyInfo and that field is skipped.
                Type targetType = target.GetType();

                // A target already collected skips all tests, but control still falls through to
                // the recursion at the end of the loop, so its own items are still searched.
                if (!items.Contains(target))
                {
                    // 動的な判定
                    bool ret = false;
                    // ret holds the latest test result and conditionCheck records whether any test
                    // was applied at all. Each later stage runs only when no test has applied yet
                    // or everything so far passed, and it overwrites ret, so the stages combine as
                    // a logical AND. Because conditionCheck starts false, the keyword block below
                    // is always entered.
                    bool conditionCheck = false;
                    if (!conditionCheck || ret)
                    {
                        // A null or empty keyword skips every text test, so conditionCheck stays
                        // false here and the outcome rests entirely on the mark filters further
                        // down.
                        if (!String.IsNullOrEmpty(settings.KeyWord))
                        {
                            // 正規表現チェック
                            if (settings.doRegex)
                            {
                                // Regexオブジェクトの作成を試みる
                                Regex regex = null;
                                // The pattern is compiled once per scanned target. An invalid
                                // pattern does not just skip the target: it throws a new exception
                                // carrying the keyword, which ends the entire search.
                                try
                                {
                                    regex = new Regex(settings.KeyWord);
                                }
                                catch (Exception e)
                                {
                                    throw new Exception(String.Format("キーワードが解釈できないため処理を中断します。\r\n{0}", settings.KeyWord));
                                }

                                // ID
                                if (!ret && settings.IsIncludeId)
                                {
                                    // Match オブジェクトの作成を試みる
                                    // Regexオブジェクトのパターンとマッチするか判断
                                    try
                                    {
                                        // Regex.Match throws on a null input; the catch then
                                        // leaves ret false and conditionCheck unchanged, so a null
                                        // ID simply counts as no match for this field.
                                        Match tagMatch = regex.Match(target.ID);
                                        ret = tagMatch.Success;
                                        conditionCheck = true;
                                    }
                                    catch (Exception e)
                                    {
                                    }
                                }

                                // タグ
                                if (!ret && settings.IsIncludeTag)
                                {
                                    // Match オブジェクトの作成を試みる
                                    // Regexオブジェクトのパターンとマッチするか判断
                                    try
                                    {
                                        Match tagMatch = regex.Match(target.Tag);
                                        ret = tagMatch.Success;
                                        conditionCheck = true;
                                    }
                                    catch (Exception e)
                                    {
                                    }
                                }

                                // 説明
                                if (!ret && settings.IsIncludeMessage)
                                {
                                    // Message is read by name through reflection, and the cast
                                    // requires the property to return a string; a type without a
                                    // public Message property is passed over for this field.
                                    PropertyInfo pi = targetType.GetProperty("Message");
                                    if (pi != null)
                                    {
                                        string s = (string)pi.GetValue(target, null);
                                        try
                                        {
                                            Match tagMatch = regex.Match(s);
                                            ret = tagMatch.Success;
                                            conditionCheck = true;
                                        }
                                        catch (Exception e)
                                        {
                                        }
                                    }
                                }


                                // リンク先
                                if (!ret && settings.IsIncludeLinkTo)
                                {
                                    PropertyInfo pi = targetType.GetProperty("LinkedItems");
                                    if (pi != null)
                                    {
                                        // For each link the display name is tried first and then
                                        // the file name. ret is overwritten on every test, so
                                        // after the loop it is true only if some link matched, and
                                        // the first match ends the loop.
                                        LinkToList linkToList = (LinkToList)pi.GetValue(target, null);
                                        foreach (LinkTo linkTo in linkToList)
                                        {
                                            // 表示名
                                            try
                                            {
                                                Match tagMatch = regex.Match(linkTo.DisplayName);
                                                ret = tagMatch.Success;
                                                conditionCheck = true;
                                                if (ret)
                                                {
                                                    break;
                                                }
                                                // 相対パス
                                                tagMatch = regex.Match(linkTo.FileName);
                                                ret = tagMatch.Success;
                                                conditionCheck = true;
                                                if (ret)
                                                {
                                                    break;
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                            }
                                        }
                                    }
                                }

                                // 属性名
                                if (!ret && settings.IsIncludeAttributes)
                                {
                                    // The values of the target's attributes are matched one by
                                    // one; ret is overwritten per attribute and the first match
                                    // stops the loop.
                                    foreach (GraphicsAttribute ga in target.Attributes)
                                    {
                                        // 属性名
                                        try
                                        {
                                            Match tagMatch = regex.Match(ga.Value);
                                            ret = tagMatch.Success;
                                            conditionCheck = true;
                                            if (ret)
                                            {
                                                break;
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                        }
                                    }
                                }

                                // ソウル・メイト
                                if (!ret && settings.IsIncludeSoulMateMessage)
                                {
                                    // Each soul-mate relation is tried on both sides: first the
                                    // message this target's soul keeps for the mate, then the
                                    // message the mate keeps for this target.
                                    foreach (SoulMate sm in target.Soul.SoulMateList)
                                    {
                                        // 自分側
                                        try
                                        {
                                            Match tagMatch = regex.Match(sm.Message);
                                            ret = tagMatch.Success;
                                            conditionCheck = true;
                                            if (ret)
                                            {
                                                break;
                                            }
                                            // 相手側
                                            SoulMate searchSm = sm.Soul.SoulMateList.Find(target.Soul);
                                            if (searchSm != null)
                                            {
                                                tagMatch = regex.Match(searchSm.Message);
                                                ret = tagMatch.Success;
                                                conditionCheck = true;
                                            }
                                            if (ret)
                                            {
                                                break;
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without regex the match is a case-insensitive substring test,
                                // made by upper-casing both the keyword and each field; the
                                // keyword is upper-cased once here for all fields.
                                string s = settings.KeyWord.ToUpper();
                                // ID
                                if (!ret && settings.IsIncludeId && !String.IsNullOrEmpty(target.ID))
                                {
                                    ret = (target.ID.ToUpper()).Contains(s);
                                    conditionCheck = true;
                                    // IsBothDirection also accepts a field contained in the
                                    // keyword. With keyword "abc-1" and ID "abc", "ABC" does not
                                    // contain "ABC-1", but "ABC-1" contains "ABC", so the target
                                    // matches.
                                    if (!ret && settings.IsBothDirection)
                                    {
                                        ret = s.Contains(target.ID.ToUpper());
                                        conditionCheck = true;
                                    }
                                }

                                // タグ
                                if (!ret && settings.IsIncludeTag && !String.IsNullOrEmpty(target.Tag))
                                {
                                    ret = (target.Tag.ToUpper()).Contains(s);
                                    conditionCheck = true;
                                    if (!ret && settings.IsBothDirection)
                                    {
                                        ret = s.Contains(target.Tag.ToUpper());
                                        conditionCheck = true;
                                    }
                                }

                                // 説明
                                if (!ret && settings.IsIncludeMessage)
                                {
                                    PropertyInfo pi = targetType.GetProperty("Message");
                                    if (pi != null)
                                    {
                                        string message = (string)pi.GetValue(target, null);
                                        if (!String.IsNullOrEmpty(message))
                                        {
                                            ret = (message.ToUpper()).Contains(s);
                                            conditionCheck = true;
                                            if (!ret && settings.IsBothDirection)
                                            {
                                                ret = s.Contains(message.ToUpper());
                                                conditionCheck = true;
                                            }
                                        }
                                    }
                                }

                                // リンク先
                                if (!ret && settings.IsIncludeLinkTo)
                                {
                                    PropertyInfo pi = targetType.GetProperty("LinkedItems");
                                    if (pi != null)
                                    {
                                        LinkToList linkToList = (LinkToList)pi.GetValue(target, null);
                                        // Each link is checked by display name and then file name,
                                        // each only when non-empty, with the same two-way
                                        // containment; the first link that matches ends the loop
                                        // with ret true.
                                        foreach (LinkTo linkTo in linkToList)
                                        {
                                            if (!String.IsNullOrEmpty(linkTo.DisplayName))
                                            {
                                                ret = (linkTo.DisplayName.ToUpper()).Contains(s);
                                                conditionCheck = true;
                                                if (!ret && settings.IsBothDirection)
                                                {
                                                    ret = s.Contains(linkTo.DisplayName.ToUpper());
                                                    conditionCheck = true;
                                                }
                                                if (ret)
                                                {
                                                    break;
                                                }
                                            }
                                            if (!String.IsNullOrEmpty(linkTo.FileName))
                                            {
                                                ret = (linkTo.FileName.ToUpper()).Contains(s);
                                                conditionCheck = true;
                                                if (!ret && settings.IsBothDirection)
                                                {
                                                    ret = s.Contains(linkTo.FileName.ToUpper());
                                                    conditionCheck = true;
                                                }
                                                if (ret)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                // 属性名
                                if (!ret && settings.IsIncludeAttributes)
                                {
                                    // Only attributes with a non-empty Value are compared; the
                                    // first value that matches in either allowed direction stops
                                    // the loop.
                                    foreach (GraphicsAttribute ga in target.Attributes)
                                    {
                                        // 属性名
                                        if (!String.IsNullOrEmpty(ga.Value))
                                        {
                                            ret = (ga.Value.ToUpper()).Contains(s);
                                            conditionCheck = true;
                                            if (!ret && settings.IsBothDirection)
                                            {
                                                ret = s.Contains(ga.Value.ToUpper());
                                                conditionCheck = true;
                                            }
                                            if (ret)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }

                                // ソウル・メイト
                                if (!ret && settings.IsIncludeSoulMateMessage)
                                {
                                    // The own-side message of each soul-mate entry is tested
                                    // first; if it is empty or does not match, the counterpart's
                                    // message for this target is tested next.
                                    foreach (SoulMate sm in target.Soul.SoulMateList)
                                    {
                                        if (!String.IsNullOrEmpty(sm.Message))
                                        {
                                            ret = (sm.Message.ToUpper()).Contains(s);
                                            conditionCheck = true;
                                            if (!ret && settings.IsBothDirection)
                                            {
                                                ret = s.Contains(sm.Message.ToUpper());
                                                conditionCheck = true;
                                            }
                                            if (ret)
                                            {
                                                break;
                                            }
                                        }

                                        // The counterpart lookup runs even when the own-side
                                        // message is empty, so a relation whose text exists only
                                        // on the other side can still match.
                                        SoulMate searchSm = sm.Soul.SoulMateList.Find(target.Soul);
                                        if (searchSm != null && !String.IsNullOrEmpty(searchSm.Message))
                                        {
                                            ret = (searchSm.Message.ToUpper()).Contains(s);
                                            conditionCheck = true;
                                            if (!ret && settings.IsBothDirection)
                                            {
                                                ret = s.Contains(searchSm.Message.ToUpper());
                                                conditionCheck = true;
                                            }
                                            if (ret)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // マーキング
                    if (!conditionCheck || ret)
                    {
                        // This stage runs only if the keyword stage applied no test or passed.
                        // When IsTargetOnlyMarked is set, the target's Marked flag replaces ret;
                        // an unmarked target still passes if link search is enabled and one of its
                        // links is marked. So a keyword hit on an unmarked target with no marked
                        // link ends with ret false.
                        if (settings.IsTargetOnlyMarked)
                        {
                            // ID
                            ret = (target.Marked);
                            conditionCheck = true;
                            if (!ret && settings.IsIncludeLinkTo)
                            {
                                PropertyInfo pi = targetType.GetProperty("LinkedItems");
                                if (pi != null)
                                {
                                    LinkToList linkToList = (LinkToList)pi.GetValue(target, null);
                                    foreach (LinkTo linkTo in linkToList)
                                    {
                                        ret = (linkTo.Marked);
                                        conditionCheck = true;
                                        if (ret)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // マーキングタイプ
                    if (!conditionCheck || ret)
                    {
                        // A required mark type passes only for a marked target whose MarkType
                        // equals the configured one; an unmarked target fails even if its stored
                        // type matches.
                        if (settings.IsSpecifiedMarkType)
                        {
                            ret = (target.Marked && target.MarkType.Equals(settings.MarkType));
                            conditionCheck = true;
                        }
                    }

                    // マーキングカラー
                    if (!conditionCheck || ret)
                    {
                        if (settings.IsSpecifiedMarkColor)
                        {
                            // Colours are compared through ToArgb, so two colours with the same
                            // channel values match even if one was created from a known colour
                            // name and the other from numbers, which Color.Equals would treat as
                            // different.
                            ret = (target.Marked && target.MarkColor.ToArgb().Equals(settings.MarkColor.ToArgb()));
                            conditionCheck = true;
                        }
                    }

                    // 動的な判定
                    if (conditionCheck)
                    {
                        // A target is added only when at least one test was applied and the last
                        // applied stage passed. With an empty keyword and no mark filters nothing
                        // applies, so the search returns an empty list.
                        if (ret)
                        {
                            items.Add(target);
                        }
                    }
                }

                // Recursion follows every scanned target, matched or not. With
                // BelowCurrentNodeOnly set, only the root's own items are examined.
                if (!settings.BelowCurrentNodeOnly)
                {
                    InternalKeywordSearch(searchMethod, target, items, settings, doneItems);
                }
            }
        }
        /// <summary>
        /// Creates the result list and the shared visited list, runs the recursive search from
        /// root, and returns the hits sorted by ID in ascending order, whatever order the walk
        /// found them in.
        /// </summary>
        public static GraphicsBaseList KeywordSearch(
            KeywordSearchMethodType searchMethod,
            IGraphicsBase root,
            BusinessKeywordSearchSettings settings)
        {
            GraphicsBaseList items = new GraphicsBaseList();
            GraphicsBaseList doneItems = new GraphicsBaseList();
            InternalKeywordSearch(searchMethod, root, items, settings, doneItems);
            
            // Sort
            items.SortByID();

            return items;
        }

        /// <summary>
        /// 指定したノードと向きから子供、親を辿ってゆき、指定したノードがあるか検索する
        /// </summary>
        /// <param name="currentNode">現在ノード</param>
        /// <param name="target">検索対象ノード</param>
        /// <param name="direction">子供or親</param>
        /// <returns></returns>
        private static bool InternalExistsNode(
            IIncludeChildGraphics currentNode,
            IGraphicsBase target,
            ParentOrChildItems direction,
            List<IIncludeChildGraphics> done)
        {
            // Because done is shared, a container reached a second time answers false for that
            // branch; its subtree was already searched on the first visit.
            if (done.Contains(currentNode)) return false;       // 無限ループを防止する
            done.Add(currentNode);

            // Items(direction) yields the next level in the chosen direction. Each item is
            // compared with Equals before any descent, and the first hit ends the whole search;
            // currentNode itself is never compared with target.
            foreach (IGraphicsBase item in currentNode.Items(direction))
            {
                if (item.Equals(target))
                {
                    return true;
                }
                else if (item is IIncludeChildGraphics)
                {
                    bool ret = InternalExistsNode((IIncludeChildGraphics)item, target, direction, done);
                    if (ret)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Returns true only when target is reachable from currentNode in the given direction, not
        /// counting currentNode itself, with a fresh visited list for each call.
        /// </summary>
        public static bool ExistsNode(
            IIncludeChildGraphics currentNode,
            IGraphicsBase target,
            ParentOrChildItems direction)
        {
            List<IIncludeChildGraphics> done = new List<IIncludeChildGraphics>();
            bool ret = InternalExistsNode(currentNode, target, direction, done);
            return ret;
        }

        /// <summary>
        /// 消去
        /// </summary>
        /// <param name="root"></param>
        /// <param name="attributeValue"></param>
        private static void InternalRemoveAttribute(IIncludeChildGraphics root, string attributeValue, List<IIncludeChildGraphics> done)
        {
            // Only the children's attributes are removed here; the root's own attribute is removed
            // by RemoveAttribute before this walk starts.
            if (done.Contains(root)) return;    // 無限ループを防止する
            done.Add(root);

            foreach (IGraphicsBase child in root.ChildItems)
            {
                child.Attributes.Remove(attributeValue);
                if (child is IIncludeChildGraphics)
                {
                    InternalRemoveAttribute((IIncludeChildGraphics)child, attributeValue, done);
                }
            }
        }
        /// <summary>
        /// Removes the attribute from root and then from every descendant. root must also be an
        /// IGraphicsBase: the as-cast yields null otherwise and the call on it throws.
        /// </summary>
        public static void RemoveAttribute(IIncludeChildGraphics root, string attributeValue)
        {
            List<IIncludeChildGraphics> done = new List<IIncludeChildGraphics>();
            (root as IGraphicsBase).Attributes.Remove(attributeValue);
            InternalRemoveAttribute(root, attributeValue, done);
        }

        /// <summary>
        /// 属性名の有無チェック
        /// </summary>
        /// <param name="root"></param>
        /// <param name="attribute"></param>
        /// <returns></returns>
        private static void InternalIncludeAttributeItems(IIncludeChildGraphics root, GraphicsBaseList items, string attribute, List<IIncludeChildGraphics> done)
        {
            // The visited list keeps each container's children from being processed twice when
            // containers share children or form a cycle.
            if (done.Contains(root)) return;
            done.Add(root);

            foreach (IGraphicsBase child in root.ChildItems)
            {
                // A child already collected is neither tested again nor descended into again.
                if (!items.Contains(child))
                {
                    // The test is an exact, case-sensitive Equals on the attribute Value, unlike
                    // the substring searches below: "Review" does not match "review" or "Review
                    // 1".
                    bool b = child.Attributes.Exists(delegate(GraphicsAttribute target) { return target.Value.Equals(attribute); });
                    if (b)
                    {
                        items.Add(child);
                    }
                    if (child is IIncludeChildGraphics)
                    {
                        InternalIncludeAttributeItems((IIncludeChildGraphics)child, items, attribute, done);
                    }
                }
            }
        }
        /// <summary>
        /// Collects every descendant of root (not root itself) that carries an attribute with
        /// exactly this value, in depth-first discovery order and without sorting.
        /// </summary>
        public static GraphicsBaseList IncludeAttributeItems(IIncludeChildGraphics root, string attribute)
        {
            GraphicsBaseList items = new GraphicsBaseList();
            List<IIncludeChildGraphics> done = new List<IIncludeChildGraphics>();
            InternalIncludeAttributeItems(root, items, attribute, done);
            return items;
        }

        /// <summary>
        /// 直下のアイテムリストを返す
        /// </summary>
        /// <param name="root"></param>
        /// <param name="items"></param>
        private static void InternalItems(IIncludeChildGraphics root, GraphicsBaseList items)
        {
            // No visited list is used here: items itself acts as one, and each child is added
            // before its own children are read, so a cycle stops at the first item already added.
            // root appears in the result only if it is reachable from itself.
            foreach (IGraphicsBase child in root.ChildItems)
            {
                if (!items.Contains(child))
                {
                    items.Add(child);
                    if (child is IIncludeChildGraphics)
                    {
                        InternalItems((IIncludeChildGraphics)child, items);
                    }
                }
            }
        }
        /// <summary>
        /// Returns every item below root flattened into one list in depth-first pre-order. The
        /// priority helpers below use it as the set of items that share one stacking order.
        /// </summary>
        public static GraphicsBaseList Items(IIncludeChildGraphics root)
        {
            GraphicsBaseList items = new GraphicsBaseList();
            InternalItems(root, items);
            return items;
        }

        /// <summary>
        /// アイテム指定で削除を実行する
        /// </summary>
        /// <param name="root"></param>
        /// <param name="target"></param>
        private static void InternalDeleteItem(IIncludeChildGraphics root, bool doNest, IGraphicsBase target, List<IIncludeChildGraphics> done)
        {
            // The visited list makes Release run at most once for each container, even when
            // containers are shared or form a cycle.
            if (done.Contains(root)) return;
            done.Add(root);

            // 指定した型に、Releaseメソッドがあるかチェック、あれば実行
            Type[] types = { typeof(IIncludeChildGraphics) };
            // The public instance method Release taking one IIncludeChildGraphics is looked up on
            // the target's runtime type. When it exists it is invoked with each visited container;
            // when it does not, nothing happens and no error is raised.
            MethodInfo mi = target.GetType().GetMethod("Release", BindingFlags.Instance | BindingFlags.Public, null, types, null);
            if (mi != null)
            {
                object[] argument = { root };
                mi.Invoke(target, argument);
            }

            // With doNest false only root is passed to Release; with doNest true every container
            // below root is visited as well.
            if (doNest)
            {
                foreach (IGraphicsBase child in root.ChildItems)
                {
                    if (child is IIncludeChildGraphics)
                    {
                        InternalDeleteItem((IIncludeChildGraphics)child, doNest, target, done);
                    }
                }
            }
        }
        /// <summary>
        /// Runs the Release step for target against root and, when doNest is set, against each
        /// nested container, with a fresh visited list.
        /// </summary>
        public static void DeleteItem(IIncludeChildGraphics root, bool doNest, IGraphicsBase target)
        {
            List<IIncludeChildGraphics> done = new List<IIncludeChildGraphics>();
            InternalDeleteItem(root, doNest, target, done);
        }

        /// <summary>
        /// キーワードの有無チェック
        /// </summary>
        /// <param name="root"></param>
        /// <param name="keyword"></param>
        /// <returns></returns>
        private static void InternalIncludeKeywordItems(IIncludeChildGraphics root, GraphicsBaseList items, string keyword, List<IIncludeChildGraphics> done)
        {
            if (done.Contains(root)) return;
            done.Add(root);

            foreach (IGraphicsBase child in root.ChildItems)
            {
                bool existSeach = false;

                // Fields are tried in order Tag, ID, Message, link file names and attribute
                // values, each as a case-insensitive substring test made with ToUpper; the first
                // hit adds the child once. Link display names and soul-mate messages are not part
                // of this search.
                if (!items.Contains(child))
                {
                    // 探索対象
                    if (child.Tag.ToUpper().Contains(keyword.ToUpper()))
                    {
                        existSeach = true;
                        items.Add(child);
                    }
                    else if (child.ID.ToUpper().Contains(keyword.ToUpper()))
                    {
                        existSeach = true;
                        items.Add(child);
                    }
                    else
                    {
                        Type childType = child.GetType();

                        // existSeach records whether the child was already added, so each later
                        // field is tested only while no earlier one has matched and a child is
                        // never added twice.
                        if (!existSeach)
                        {
                            PropertyInfo pi = childType.GetProperty("Message");
                            if (pi != null)
                            {
                                string memo = (string)pi.GetValue(child, null);
                                if (!String.IsNullOrEmpty(memo) && memo.ToUpper().Contains(keyword.ToUpper()))
                                {
                                    existSeach = true;
                                    items.Add(child);
                                }
                            }
                        }
                        if (!existSeach)
                        {
                            PropertyInfo pi = childType.GetProperty("LinkedItems");
                            if (pi != null)
                            {
                                LinkToList links = (LinkToList)pi.GetValue(child, null);
                                foreach (LinkTo l in links)
                                {
                                    if (l.FileName.ToUpper().Contains(keyword.ToUpper()))
                                    {
                                        existSeach = true;
                                        items.Add(child);
                                        break;
                                    }
                                }
                            }
                        }
                        if (!existSeach)
                        {
                            foreach (GraphicsAttribute att in child.Attributes)
                            {
                                if (att.Value.ToUpper().Contains(keyword.ToUpper()))
                                {
                                    existSeach = true;
                                    items.Add(child);
                                    break;
                                }
                            }
                        }
                    }

                    // Descent happens for every child not collected before the test, whether or
                    // not it matched, so matches deep inside non-matching containers are found.
                    if (child is IIncludeChildGraphics)
                    {
                        InternalIncludeKeywordItems((IIncludeChildGraphics)child, items, keyword, done);
                    }
                }
            }
        }
        /// <summary>
        /// Collects every descendant of root whose text fields contain keyword, ignoring case, in
        /// depth-first discovery order with a fresh visited list.
        /// </summary>
        public static GraphicsBaseList IncludeKeywordItems(IIncludeChildGraphics root, string keyword)
        {
            GraphicsBaseList items = new GraphicsBaseList();
            List<IIncludeChildGraphics> done = new List<IIncludeChildGraphics>();
            InternalIncludeKeywordItems(root, items, keyword, done);
            return items;
        }


        /// <summary>
        /// タグの有無チェック
        /// </summary>
        /// <param name="root"></param>
        /// <param name="tag"></param>
        private static void InternalIncludeTagItems(IIncludeChildGraphics root, GraphicsBaseList items, string tag, List<IIncludeChildGraphics> done)
        {
            if (done.Contains(root)) return;
            done.Add(root);

            foreach (IGraphicsBase child in root.ChildItems)
            {
                if (!items.Contains(child))
                {
                    // Case-insensitive substring test on the tag: tag "rev" matches a Tag of
                    // "Review".
                    if (child.Tag.ToUpper().Contains(tag.ToUpper()))
                    {
                        items.Add(child);
                    }

                    if (child is IIncludeChildGraphics)
                    {
                        InternalIncludeTagItems((IIncludeChildGraphics)child, items, tag, done);
                    }
                }
            }
        }
        /// <summary>
        /// Collects every descendant of root whose Tag contains tag, ignoring case, in depth-first
        /// discovery order.
        /// </summary>
        public static GraphicsBaseList IncludeTagItems(IIncludeChildGraphics root, string tag)
        {
            GraphicsBaseList items = new GraphicsBaseList();
            List<IIncludeChildGraphics> done = new List<IIncludeChildGraphics>();
            InternalIncludeTagItems(root, items, tag, done);
            return items;
        }
        private static bool InternalExistsTagItems(IIncludeChildGraphics root, string tag, List<IIncludeChildGraphics> done)
        {
            if (done.Contains(root)) return false;
            done.Add(root);

            foreach (IGraphicsBase child in root.ChildItems)
            {
                // Stops at the first descendant whose tag contains the text; a matching container
                // is not descended into, since the answer is already known.
                if (child.Tag.ToUpper().Contains(tag.ToUpper()))
                {
                    return true;
                }
                else if (child is IIncludeChildGraphics)
                {
                    bool exist = InternalExistsTagItems((IIncludeChildGraphics)child, tag, done);
                    if (exist)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Answers whether any descendant of root has a tag containing tag, ignoring case, with a
        /// fresh visited list.
        /// </summary>
        public static bool ExistsTagItems(IIncludeChildGraphics root, string tag)
        {
            List<IIncludeChildGraphics> done = new List<IIncludeChildGraphics>();
            return InternalExistsTagItems(root, tag, done);
        }


        /// <summary>
        /// IDの有無チェック
        /// </summary>
        /// <param name="root"></param>
        /// <param name="id"></param>
        private static void InternalIncludeIdItems(IIncludeChildGraphics root, GraphicsBaseList items, string id, List<IIncludeChildGraphics> done)
        {
            if (done.Contains(root)) return;
            done.Add(root);

            foreach (IGraphicsBase child in root.ChildItems)
            {
                if (!items.Contains(child))
                {
                    // Case-insensitive substring test on the ID, so id "P1" matches "P1", "p10"
                    // and "AP1".
                    if (child.ID.ToUpper().Contains(id.ToUpper()))
                    {
                        items.Add(child);
                    }

                    if (child is IIncludeChildGraphics)
                    {
                        InternalIncludeIdItems((IIncludeChildGraphics)child, items, id, done);
                    }
                }
            }
        }
        /// <summary>
        /// Collects every descendant of root whose ID contains id, ignoring case, in depth-first
        /// discovery order.
        /// </summary>
        public static GraphicsBaseList IncludeIdItems(IIncludeChildGraphics root, string id)
        {
            GraphicsBaseList items = new GraphicsBaseList();
            List<IIncludeChildGraphics> done = new List<IIncludeChildGraphics>();
            InternalIncludeIdItems(root, items, id, done);
            return items;
        }

        /// <summary>
        /// マークありを直下のアイテムリストを返す
        /// </summary>
        /// <param name="root"></param>
        /// <param name="items"></param>
        private static void InternalMarkedItems(IIncludeChildGraphics root, GraphicsBaseList items, List<IIncludeChildGraphics> done)
        {
            if (done.Contains(root)) return;
            done.Add(root);

            foreach (IGraphicsBase child in root.ChildItems)
            {
                if (!items.Contains(child))
                {
                    // Only the Marked flag is tested; the walk continues into a container whether
                    // or not it is marked.
                    if (child.Marked)
                    {
                        items.Add(child);
                    }
                    if (child is IIncludeChildGraphics)
                    {
                        InternalMarkedItems((IIncludeChildGraphics)child, items, done);
                    }
                }
            }
        }
        /// <summary>
        /// Collects every marked descendant of root at any depth and returns them sorted by ID in
        /// ascending order.
        /// </summary>
        public static GraphicsBaseList MarkedItems(IIncludeChildGraphics root)
        {
            GraphicsBaseList items = new GraphicsBaseList();
            List<IIncludeChildGraphics> done = new List<IIncludeChildGraphics>();
            InternalMarkedItems(root, items, done);

            // Sort
            items.SortByID();

            return items;
        }

        /// <summary>
        /// アイテムのすべてを含む親を再帰的に探す
        /// </summary>
        /// <param name="root"></param>
        /// <param name="childs"></param>
        /// <param name="parents"></param>
        private static void InternalFindParent(IIncludeChildGraphics root, GraphicsBaseList childs, List<IIncludeChildGraphics> parents, List<IIncludeChildGraphics> done)
        {
            if (done.Contains(root)) return;    // 無限ループを防止する
            done.Add(root);

            // すべてのアイテムを含んでいるかチェック
            bool allIn = true;
            // The loop stops at the first child that root does not hold directly. With an empty
            // childs list allIn stays true, so every visited container is reported.
            foreach (IGraphicsBase item in childs)
            {
                allIn = root.ChildItems.Contains(item);
                if (!allIn) break;
            }

            // 子供にしていたら追加する
            if (allIn == true)
            {
                // A container is recorded before its children are visited, so parents come out in
                // pre-order from root, and root itself can be one of them.
                parents.Add(root);
            }

            // 次の親をチェックする
            foreach (IGraphicsBase item in root.ChildItems)
            {
                if (item is IIncludeChildGraphics)
                {
                    InternalFindParent((IIncludeChildGraphics)item, childs, parents, done);
                }
            }
        }
        /// <summary>
        /// Returns every container in the tree under root, root included, whose direct ChildItems
        /// hold all of childs, not just the nearest one.
        /// </summary>
        public static List<IIncludeChildGraphics> FindParent(IIncludeChildGraphics root, GraphicsBaseList childs)
        {
            List<IIncludeChildGraphics> parents = new List<IIncludeChildGraphics>();
            List<IIncludeChildGraphics> done = new List<IIncludeChildGraphics>();
            InternalFindParent(root, childs, parents, done);
            return parents;
        }
        /// <summary>
        /// Wraps a single child in a one-item list so it can use the same search.
        /// </summary>
        public static List<IIncludeChildGraphics> FindParent(IIncludeChildGraphics root, IGraphicsBase child)
        {
            GraphicsBaseList childs = new GraphicsBaseList();
            childs.Add(child);

            return FindParent(root, childs);
        }

        /// <summary>
        /// アイテムのすべてにObjectの優先度を表示するか設定する
        /// </summary>
        /// <param name="displayZOrder"></param>
        private static void InternalSetZOrder(
            IIncludeChildGraphics root,
            bool displayZOrder,
            bool reflectToChild,
            List<IIncludeChildGraphics> done)
        {
            if (done.Contains(root)) return;    // 無限ループを防止する
            done.Add(root);

            // Only items below root change, never root itself: its direct children always, and
            // deeper levels only when reflectToChild is set.
            foreach (IGraphicsBase item in root.ChildItems)
            {
                item.DisplayPriority = displayZOrder;
                if (reflectToChild && item is IIncludeChildGraphics)
                {
                    InternalSetZOrder((IIncludeChildGraphics)item, displayZOrder, reflectToChild, done);
                }
            }
        }
        public static void SetZOrder(IIncludeChildGraphics root, bool displayZOrder, bool refrectToChild)
        {
            List<IIncludeChildGraphics> done = new List<IIncludeChildGraphics>();
            InternalSetZOrder(root, displayZOrder, refrectToChild, done);
        }

        /// <summary>
        /// アイテムのすべてにSelectedを設定する
        /// </summary>
        private static void InternalSetSelected(
            IIncludeChildGraphics root,
            bool selected,
            bool reflectToChild,
            List<IIncludeChildGraphics> done)
        {
            if (done.Contains(root)) return;    // 無限ループを防止する
            done.Add(root);

            // Sets Selected on each direct child of root and, with reflectToChild, on every deeper
            // child; root's own flag is left as it is.
            foreach (IGraphicsBase item in root.ChildItems)
            {
                item.Selected = selected;
                if (reflectToChild && item is IIncludeChildGraphics)
                {
                    InternalSetSelected((IIncludeChildGraphics)item, selected, reflectToChild, done);
                }
            }
        }
        public static void SetSelected(IIncludeChildGraphics root, bool selected, bool refrectToChild)
        {
            List<IIncludeChildGraphics> done = new List<IIncludeChildGraphics>();
            InternalSetSelected(root, selected, refrectToChild, done);
        }

        /// <summary>
        /// アイテムのすべてにMarkedを設定する
        /// </summary>
        private static void InternalSetMarked(
            IIncludeChildGraphics root,
            bool marked,
            bool reflectToChild,
            List<IIncludeChildGraphics> done)
        {
            if (done.Contains(root)) return;    // 無限ループを防止する
            done.Add(root);

            // Sets Marked on each direct child of root and, with reflectToChild, on every deeper
            // child; the visited list stops shared containers from being handled twice.
            foreach (IGraphicsBase item in root.ChildItems)
            {
                item.Marked = marked;
                if (reflectToChild && item is IIncludeChildGraphics)
                {
                    InternalSetMarked((IIncludeChildGraphics)item, marked, reflectToChild, done);
                }
            }
        }
        public static void SetMarked(IIncludeChildGraphics root, bool marked, bool refrectToChild)
        {
            List<IIncludeChildGraphics> done = new List<IIncludeChildGraphics>();
            InternalSetMarked(root, marked, refrectToChild, done);
        }

        /// <summary>
        /// 優先度の有無
        /// </summary>
        /// <param name="root"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool ExistPriority(IIncludeChildGraphics root, IGraphicsBase target)
        {
            // Flattens the tree and looks for any other item with the same priority. The != test
            // compares references, so target is skipped only if that very object is in the tree.
            GraphicsBaseList graphList = Items(root);
            bool _has = graphList.Exists(delegate(IGraphicsBase item) { return item != target && item.Priority.Equals(target.Priority); });
            return _has;
        }

        /// <summary>
        /// AvailablePriorityのゲッター
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        public static int NextAvailablePriority(IIncludeChildGraphics root)
        {
            GraphicsBaseList graphList = Items(root);
            // Starting at -1 makes an empty tree give 0. Priorities 0, 3 and 5 give 6; a tree in
            // which every priority is below 0 also gives 0.
            int maxPriority = -1;
            foreach (IGraphicsBase item in graphList)
            {
                if (item.Priority > maxPriority)
                {
                    maxPriority = item.Priority;
                }
            }

            int availablePriority = maxPriority + 1;
            return availablePriority;
        }


        /// <summary>
        /// 優先度のリシキング
        /// </summary>
        /// <param name="root"></param>
        /// <param name="current"></param>
        public static void DoControlPriority(IIncludeChildGraphics root, IGraphicsBase current)
        {
            // A null item or one whose priority equals PreviousPriority needs no reordering;
            // PreviousPriority is only read here, never updated.
            if (current == null) return;
            if (current.Priority.Equals(current.PreviousPriority)) return;
            GraphicsBaseList graphList = Items(root);
            // When an item moves up, the items between its old and new value step down by one.
            // With A0 B1 C2 D3 and B moved from 1 to 3, C becomes 1 and D becomes 2, giving A0 C1
            // D2 B3.
            if (current.Priority > current.PreviousPriority)
            {
                foreach (IGraphicsBase graph in graphList)
                {
                    if (graph != current && current.PreviousPriority < graph.Priority && graph.Priority <= current.Priority)
                    {
                        graph.Priority -= 1;
                    }
                }
            }
            else
            {
                // When an item moves down, the items between its new and old value step up by one.
                // With A0 B1 C2 D3 and D moved from 3 to 1, B becomes 2 and C becomes 3, giving A0
                // D1 B2 C3.
                foreach (IGraphicsBase graph in graphList)
                {
                    if (graph != current && current.Priority <= graph.Priority && graph.Priority < current.PreviousPriority)
                    {
                        graph.Priority += 1;
                    }
                }
            }
        }



        /// <summary>
        /// ある業務プロセスから別の複数個所に業務プロセスに対して、
        /// 指定したソウルが参照されているかどうかを見る
        /// </summary>
        /// <param name="root"></param>
        /// <param name="targetSoul"></param>
        /// <returns></returns>
        public static SoulOfGraphicsList FindAllSoulListByID(IIncludeChildGraphics root, SoulOfGraphics targetSoul)
        {
            // Builds a plain-text search that tests only IDs, with every other field and mark
            // filter switched off, using the target soul's ID as the keyword.
            BusinessKeywordSearchSettings settings = new BusinessKeywordSearchSettings();
            settings.doRegex = false;
            settings.KeyWord = targetSoul.ID;
            settings.IsIncludeId = true;
            settings.IsIncludeTag = false;
            settings.IsIncludeLinkTo = false;
            settings.IsIncludeMessage = false;
            settings.IsIncludeAttributes = false;
            settings.IsIncludeSoulMateMessage = false;
            settings.IsBothDirection = false;
            settings.IsTargetOnlyMarked = false;
            settings.IsSpecifiedMarkColor = false;
            settings.BelowRootNode = true;
                        // Searches from root through child items at every depth, so IDs anywhere
                        // in the tree are found.
                        GraphicsBaseList itemList = KeywordSearch(GraphicsBaseList.KeywordSearchMethodType.ChildItems, root as IGraphicsBase, settings);
            SoulOfGraphicsList foundSouls = new SoulOfGraphicsList(itemList);
            // The keyword search matches substrings, so "P1" also finds "P10". RemoveAll keeps
            // only items whose ID equals the target's ID ignoring case and drops the target soul
            // itself: for target "P1", "p1" stays, while "P10" and "P1" itself go.
            foundSouls.RemoveAll(delegate(SoulOfGraphics target) { return (target.Equals(targetSoul) || !target.ID.Equals(targetSoul.ID, StringComparison.OrdinalIgnoreCase)); });

            return foundSouls;
        }

        #region コンストラクタ
        // Main Contructor
        public GraphicsBaseList()
            : base()
        {
        }

        /// <summary>
        /// グラフィクを含む
        /// </summary>
        /// <param name="item"></param>
        public GraphicsBaseList(IGraphicsBase item)
            : base()
        {
            // A null item is ignored, which leaves an empty list rather than one holding null.
            if (item != null)
            {
                Add(item);
            }
        }
        #endregion

        /// <summary>
        /// 含まれているオブジェクト共通のプロパティ取得する
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public object GetProperty(string propertyName, object defaultValue)
        {
            // Returns the property value shared by all items, or defaultValue when they differ.
            // Items without the property or with a null value are skipped: values 10, 10 and a
            // missing property give 10, while 10 and 12 give defaultValue. An empty list also
            // gives defaultValue.
            object ret = defaultValue;
            bool beFirst = true;
            foreach (IGraphicsBase graph in this)
            {
                Type type = graph.GetType();
                PropertyInfo pi = type.GetProperty(propertyName);
                if (pi != null)
                {
                    // プロパティが見つかったので得ようと試みる
                    object propValue = pi.GetValue(graph, null);
                    if (propValue != null)
                    {
                        // 例外なくプロパティが得られた
                        if (beFirst)
                        {
                            ret = propValue;
                        }
                        else
                        {
                            // ret is non-null here because it was taken from the first non-null
                            // value; values are compared with Equals, and the first mismatch ends
                            // the loop.
                            if (ret.Equals(propValue) == false)
                            {
                                ret = defaultValue;
                                break;
                            }
                        }
                        beFirst = false;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 子供関係を含めて追加する
        /// </summary>
        /// <param name="item"></param>
        public void Add(IGraphicsBase item, IIncludeChildGraphics parent)
        {
            // The item is added only once, but the parent link is still checked even when the item
            // was already present.
            if (!Contains(item))
            {
                base.Add(item);
            }

            if (item is IIncludeChildGraphics)
            {
                IIncludeChildGraphics childItem = (IIncludeChildGraphics)item;
                // parent is registered in the item's ParentItems only when the item is a
                // container, and never twice; parent must also be an IGraphicsBase for the cast to
                // succeed.
                if (!childItem.ParentItems.Contains((IGraphicsBase)parent))
                {
                    childItem.ParentItems.Add((IGraphicsBase)parent);
                }
            }
        }

        /// <summary>
        /// Zソートしたうえでポイントを指定してFindする
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public IGraphicsBase FindItem(Point pt)
        {
            // Buckets are visited from highest priority to lowest, and the first item whose shape
            // contains the point is returned; null means nothing was hit.
            SortedDictionary<int, GraphicsBaseList> sList = SortedByHighPriority();
            foreach (KeyValuePair<int, GraphicsBaseList> kvp in sList)
            {
                foreach (IGraphicsBase graph in kvp.Value)
                {
                    if (graph.InGraphic(pt.X, pt.Y))
                    {
                        return graph;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Zソートしたうえでポイントを指定してFindする
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="exclude"></param>
        /// <returns></returns>
        public IGraphicsBase FindItem(Point pt, IGraphicsBase exclude)
        {
            SortedDictionary<int, GraphicsBaseList> sList = SortedByHighPriority();
            foreach (KeyValuePair<int, GraphicsBaseList> kvp in sList)
            {
                foreach (IGraphicsBase graph in kvp.Value)
                {
                    // exclude is compared with Equals, so an item that is being dragged can be
                    // skipped to find what lies beneath it.
                    if (!graph.Equals(exclude) && graph.InGraphic(pt.X, pt.Y))
                    {
                        return graph;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Zソートしたうえで次の条件を満たすアイテムをリストから返す
        /// １）ポイントを指定して、ポイントがActionArea内に含まれている
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public IGraphicsBase FindItemInActionArea(Point pt)
        {
            SortedDictionary<int, GraphicsBaseList> sList = SortedByHighPriority();
            foreach (KeyValuePair<int, GraphicsBaseList> kvp in sList)
            {
                foreach (IGraphicsBase graph in kvp.Value)
                {
                    // Same priority order as FindItem, but the test is InActionArea instead of
                    // InGraphic.
                    if (graph.InActionArea(pt.X, pt.Y))
                    {
                        return graph;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Zソートしたうえで次の条件を満たすアイテムをリストから返す
        /// １）ポイントを指定して、ポイントがActionArea内に含まれている
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public IGraphicsBase FindItemInActionArea(Point pt, IGraphicsBase exclude)
        {
            SortedDictionary<int, GraphicsBaseList> sList = SortedByHighPriority();
            foreach (KeyValuePair<int, GraphicsBaseList> kvp in sList)
            {
                foreach (IGraphicsBase graph in kvp.Value)
                {
                    if (!graph.Equals(exclude) && graph.InActionArea(pt.X, pt.Y))
                    {
                        return graph;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// グラフィクリストに含まれるすべてのItemを包含するRectangleのゲッター
        /// </summary>
        public Rectangle Rectangle
        {
            get
            {
                // An empty list gives an empty rectangle at the origin; otherwise the bounds of
                // all items are merged one by one with GraphicsUtil.GetBounds, starting from the
                // first.
                Rectangle rect = new Rectangle();
                if (this.Count > 0)
                {
                    rect = this[0].Bounds;
                    for (int i = 1; i < this.Count; i++)
                    {
                        rect = GraphicsUtil.GetBounds(rect, this[i].Bounds);
                    }
                }
                return rect;
            }
        }

        /// <summary>
        /// グラフィクリストの整理する
        /// </summary>
        public Size Size
        {
            get
            {
                var rect = this.Rectangle;
                // The size runs from the origin to the far corner, not the rectangle's own width
                // and height: a rectangle at (10,20) sized 30×40 gives Size(40,60).
                return new Size(rect.Right, rect.Bottom);
            }
        }

        /// <summary>
        /// 線分の右側にあるアイテムを取得する
        /// </summary>
        /// <returns></returns>
        public IGraphicsBase RightSideItem()
        {
            IGraphicsBase baseItem = null;
            Rectangle rightSideRect = new Rectangle();

            foreach (IGraphicsBase item in this)
            {
                if (baseItem == null)
                {
                    baseItem = item;
                    rightSideRect = baseItem.Bounds;
                }
                else
                {
                    Rectangle itemRect = item.Bounds;
                    // An item replaces the current one only when its right edge is strictly
                    // further right, so on a tie the earlier item in the list is kept; an empty
                    // list gives null.
                    if ((itemRect.X + itemRect.Width) > (rightSideRect.X + rightSideRect.Width))
                    {
                        baseItem = item;
                        rightSideRect = itemRect;
                    }
                }
            }

            return baseItem;
        }

        /// <summary>
        /// 図形が下側にあるアイテムを取得する
        /// </summary>
        /// <returns></returns>
        public IGraphicsBase BottomSideItem()
        {
            IGraphicsBase baseItem = null;
            Rectangle rightBottomRect = new Rectangle();

            foreach (IGraphicsBase item in this)
            {
                if (baseItem == null)
                {
                    baseItem = item;
                    rightBottomRect = baseItem.Bounds;
                }
                else
                {
                    Rectangle itemRect = item.Bounds;
                    // Picks the item with the lowest bottom edge (largest Y plus Height); ties
                    // keep the earlier item and an empty list gives null.
                    if ((itemRect.Y + itemRect.Height) > (rightBottomRect.Y + rightBottomRect.Height))
                    {
                        baseItem = item;
                        rightBottomRect = itemRect;
                    }
                }
            }

            return baseItem;
        }

        /// <summary>
        /// グラフィクリストに含まれるすべてのItemを包含するRectangleのゲッター
        /// </summary>
        public Rectangle RectangleBeDrawnOn
        {
            get
            {
                Rectangle rect = new Rectangle();
                if (this.Count > 0)
                {
                    // Uses BoundsBeDrawnOn instead of Bounds, so the result covers each item as it
                    // is drawn.
                    rect = this[0].BoundsBeDrawnOn;
                    for (int i = 1; i < this.Count; i++)
                    {
                        rect = GraphicsUtil.GetBounds(rect, this[i].BoundsBeDrawnOn);
                    }
                }
                return rect;
            }
        }

        /// <summary>
        /// グラフィクリストの整理する
        /// </summary>
        public Size SizeBeDrawnOn
        {
            get
            {
                var rect = this.RectangleBeDrawnOn;
                // As with Size, the result measures from the origin to the drawn rectangle's right
                // and bottom edges.
                return new Size(rect.Right, rect.Bottom);
            }
        }

        /// <summary>
        /// 線分の右側にあるアイテムを取得する
        /// </summary>
        /// <returns></returns>
        public IGraphicsBase RightSideItemBeDrawnOn()
        {
            IGraphicsBase baseItem = null;
            Rectangle rightSideRect = new Rectangle();

            foreach (IGraphicsBase item in this)
            {
                if (baseItem == null)
                {
                    baseItem = item;
                    rightSideRect = baseItem.Bounds;
                }
                else
                {
                    // Later items are compared by their drawn bounds; on a tie the earlier item
                    // stays.
                    Rectangle itemRect = item.BoundsBeDrawnOn;
                    if ((itemRect.X + itemRect.Width) > (rightSideRect.X + rightSideRect.Width))
                    {
                        baseItem = item;
                        rightSideRect = itemRect;
                    }
                }
            }

            return baseItem;
        }

        /// <summary>
        /// 図形が下側にあるアイテムを取得する
        /// </summary>
        /// <returns></returns>
        public IGraphicsBase BottomSideItemBeDrawnOn()
        {
            IGraphicsBase baseItem = null;
            Rectangle rightBottomRect = new Rectangle();

            foreach (IGraphicsBase item in this)
            {
                if (baseItem == null)
                {
                    baseItem = item;
                    rightBottomRect = baseItem.Bounds;
                }
                else
                {
                    // Later items are compared by the bottom of their drawn bounds; on a tie the
                    // earlier item stays.
                    Rectangle itemRect = item.BoundsBeDrawnOn;
                    if ((itemRect.Y + itemRect.Height) > (rightBottomRect.Y + rightBottomRect.Height))
                    {
                        baseItem = item;
                        rightBottomRect = baseItem.Bounds;
                    }
                }
            }

            return baseItem;
        }

        /// <summary>
        /// 選択されているアイテムだけを返す
        /// </summary>
        /// <returns></returns>
        public GraphicsBaseList SelectedItems()
        {
            // Selected items keep their list order, except that the first one flagged SelectedTop
            // is moved to the front, so callers can take element 0 as the lead item.
            GraphicsBaseList temp = new GraphicsBaseList();
            IGraphicsBase selectedTopObj = null;
            foreach (IGraphicsBase item in this)
            {
                if (item.Selected)
                {
                    temp.Add(item);
                    if (selectedTopObj == null && item.SelectedTop)
                    {
                        selectedTopObj = item;
                    }
                }
            }

            if (selectedTopObj != null)
            {
                // Removing and re-inserting at index 0 puts the lead item first while leaving the
                // others in their relative order.
                temp.Remove(selectedTopObj);
                temp.Insert(0, selectedTopObj);
            }

            return temp;
        }

        /// <summary>
        /// 全てのアイテムに選択状態を設定する
        /// </summary>
        /// <param name="select"></param>
        public void SetSelected(bool select)
        {
            // Only the items directly in this list change; their children keep their own flags.
            foreach (IGraphicsBase item in this)
            {
                item.Selected = select;
            }
        }

        /// <summary>
        /// 選択しているときは兄弟とグループをはずす
        /// </summary>
        public void DoSelect()
        {
            // First every sibling group of these items is cleared. This pass must finish before
            // the next one, or clearing a later item's sibling list would undo the selection of an
            // earlier item under the same parent.
            foreach (IGraphicsBase item in this)
            {
                IIncludeChildGraphics createIItem = item as IIncludeChildGraphics;
                if (createIItem != null && createIItem.Parent != null)
                {
                    createIItem.Parent.ChildItems.SetSelected(false);
                }
            }
            foreach (IGraphicsBase item in this)
            {
                item.Selected = true;

                IIncludeChildGraphics createIItem = item as IIncludeChildGraphics;
                if (createIItem != null && createIItem.Parent != null)
                {
                    // SetSelectedTop clears the flag on the other siblings each time, so when
                    // several items share one parent the last of them in this list ends as
                    // SelectedTop.
                    createIItem.Parent.ChildItems.SetSelectedTop(item);
                }
            }
        }

        /// <summary>
        /// マークありを直下のアイテムのみ含んだリストを返す
        /// </summary>
        public GraphicsBaseList MarkedItems()
        {
            // Only the direct items are checked, unlike the static MarkedItems, which walks the
            // whole tree; the result is sorted by ID.
            GraphicsBaseList items = new GraphicsBaseList();
            foreach (IGraphicsBase item in this)
            {
                if (item.Marked)
                {
                    items.Add(item);
                }
            }

            // Sort
            items.SortByID();

            return items;
        }

        /// <summary>
        /// 全てのアイテムにマーク状態を設定する
        /// </summary>
        /// <param name="marked"></param>
        public void SetMarked(bool marked)
        {
            foreach (IGraphicsBase item in this)
            {
                item.Marked = marked;
            }
        }

        /// <summary>
        /// ドラッグ対象のアイテムを返す
        /// </summary>
        /// <returns></returns>
        public GraphicsBaseList DraggedItems()
        {
            // Collects the items whose Dragged flag is set, in list order.
            GraphicsBaseList temp = new GraphicsBaseList();
            foreach (IGraphicsBase item in this)
            {
                if (item.Dragged)
                {
                    temp.Add(item);
                }
            }
            return temp;
        }

        /// <summary>
        /// 優先度が高い順に並び変えたSortedDictionaryを返す
        /// </summary>
        public SortedDictionary<int, GraphicsBaseList> SortedByHighPriority()
        {
            SortedDictionary<int, GraphicsBaseList> ret = new SortedDictionary<int, GraphicsBaseList>();
            foreach (IGraphicsBase item in this)
            {
                // Negating priority makes the dictionary's ascending key order run from highest
                // priority to lowest. Items A(5), B(2), C(5) give key -5 holding C then A, and key
                // -2 holding B.
                int key = item.Priority * -1;
                if (!ret.ContainsKey(key))
                {
                    ret.Add(key, new GraphicsBaseList());
                }

                // Inserting at the front reverses list order within a bucket, so among equal
                // priorities the item later in the list comes first.
                ret[key].Insert(0, item);
            }
            return ret;
        }

        /// <summary>
        /// 優先度が低い順に並び変えたSortedDictionaryを返す
        /// </summary>
        public SortedDictionary<int, GraphicsBaseList> SortedByLowPriority()
        {
            SortedDictionary<int, GraphicsBaseList> ret = new SortedDictionary<int, GraphicsBaseList>();
            foreach (IGraphicsBase item in this)
            {
                // The key is the priority itself, so buckets run from lowest to highest; within a
                // bucket later list items again come first.
                int key = item.Priority;
                if (!ret.ContainsKey(key))
                {
                    ret.Add(key, new GraphicsBaseList());
                }
                ret[key].Insert(0, item);
            }
            return ret;
        }

        /// <summary>
        /// 昇順ソート
        /// </summary>
        public void SortByID()
        {
            SortByID(true);
        }
        public void SortByID(bool ascending)
        {
            // String.CompareTo compares by the current culture, and List.Sort does not keep the
            // order of equal IDs.
            this.Sort(delegate(IGraphicsBase x, IGraphicsBase y)
            {
                return ascending ? x.ID.CompareTo(y.ID) : y.ID.CompareTo(x.ID);
            }
            );
        }

        /// <summary>
        /// ZOrder順ソート
        /// </summary>
        public void SortByZOrder()
        {
            SortByZOrder(true);
        }
        /// <summary>
        /// ZOrder順ソート
        /// </summary>
        public void SortByZOrder(bool ascending)
        {
            // Orders by Priority, lowest first when ascending; items with equal priority may
            // change their relative order.
            this.Sort(delegate(IGraphicsBase x, IGraphicsBase y)
            {
                return ascending ?
                     x.Priority.CompareTo(y.Priority) : y.Priority.CompareTo(x.Priority);
            }
            );
        }

        /// <summary>
        /// Left順ソート
        /// </summary>
        public void SortByX()
        {
            SortByX(true);
        }
        /// <summary>
        /// Left順ソート
        /// </summary>
        public void SortByX(bool ascending)
        {
            // Orders by the left edge of Bounds; LayoutGraphicsPosition relies on this before
            // spacing items horizontally.
            this.Sort(delegate(IGraphicsBase x, IGraphicsBase y)
            {
                return ascending ?
                     x.Bounds.Left.CompareTo(y.Bounds.Left) : y.Bounds.Left.CompareTo(x.Bounds.Left);
            }
            );
        }

        /// <summary>
        /// Top順ソート
        /// </summary>
        public void SortByY()
        {
            SortByY(true);
        }
        /// <summary>
        /// Top順ソート
        /// </summary>
        public void SortByY(bool ascending)
        {
            // Orders by the top edge of Bounds; the vertical layouts rely on this before spacing
            // items.
            this.Sort(delegate(IGraphicsBase x, IGraphicsBase y)
            {
                return ascending ?
                     x.Bounds.Top.CompareTo(y.Bounds.Top) : y.Bounds.Top.CompareTo(x.Bounds.Top);
            }
            );
        }

        /// <summary>
        /// 原点からの距離順ソート
        /// </summary>
        public void SortByDistanceFromZeroPoint()
        {
            SortByDistanceFromZeroPoint(true);
        }
        /// <summary>
        /// 原点からの距離順ソート
        /// </summary>
        public void SortByDistanceFromZeroPoint(bool ascending)
        {
            this.Sort(delegate(IGraphicsBase x, IGraphicsBase y)
            {
                // The key is the product Left × Top of the drawn bounds: an item at (3,4) gets 12
                // and one at (10,0) gets 0, so the second sorts first.
                Rectangle xRect = x.BoundsBeDrawnOn;
                int xDistance = xRect.Left * xRect.Top;
                Rectangle yRect = y.BoundsBeDrawnOn;
                int yDistance = yRect.Left * yRect.Top;
                return ascending ? xDistance.CompareTo(yDistance) : yDistance.CompareTo(xDistance);
            }
            );
        }

        /// <summary>
        /// 特定ポイントからの距離順ソート
        /// </summary>
        public void SortByDistanceFromPoint(Point pt, bool ascending)
        {
            this.Sort(delegate(IGraphicsBase x, IGraphicsBase y)
            {
                Rectangle xRect = x.Bounds;
                // The distance from pt to each rectangle's centre is cut to a whole number, so
                // distances within the same unit compare equal.
                int xDistance = (int)GraphicsUtil.CalcDistance(pt, GraphicsUtil.GetCenterOfGravityRectangle(xRect));
                Rectangle yRect = y.Bounds;
                int yDistance = (int)GraphicsUtil.CalcDistance(pt, GraphicsUtil.GetCenterOfGravityRectangle(yRect));
                return ascending ? xDistance.CompareTo(yDistance) : yDistance.CompareTo(xDistance);
            }
            );
        }

        /// <summary>
        /// 大きさ順ソート
        /// </summary>
        public void SortBySize()
        {
            SortBySize(true);
        }
        /// <summary>
        /// 大きさ順ソート
        /// </summary>
        public void SortBySize(bool ascending)
        {
            this.Sort(delegate(IGraphicsBase x, IGraphicsBase y)
            {
                // The key is the area of the drawn bounds, width times height.
                Rectangle xRect = x.BoundsBeDrawnOn;
                int xSize = xRect.Width * xRect.Height;
                Rectangle yRect = y.BoundsBeDrawnOn;
                int ySize = yRect.Width * yRect.Height;
                return ascending ? xSize.CompareTo(ySize) : ySize.CompareTo(xSize);
            }
            );
        }

        /// <summary>
        /// Z順ソートし、最大値を探す
        /// </summary>
        /// <returns></returns>
        public IGraphicsBase TopPriority()
        {
            IGraphicsBase target = null;
            foreach (IGraphicsBase graph in this)
            {
                // Only a strictly higher priority replaces the current pick, so the first of
                // several equal maxima wins; an empty list gives null.
                if (target == null || graph.Priority > target.Priority)
                {
                    target = graph;
                }
            }
            return target;
        }

        /// <summary>
        /// Z順ソートし、最小値を探す
        /// </summary>
        /// <returns></returns>
        public IGraphicsBase BottomPriority()
        {
            IGraphicsBase target = null;
            foreach (IGraphicsBase graph in this)
            {
                // Only a strictly lower priority replaces the current pick, so the first of
                // several equal minima wins; an empty list gives null.
                if (target == null || graph.Priority < target.Priority)
                {
                    target = graph;
                }
            }
            return target;
        }

        /// <summary>
        /// ドラッグ操作を開始する
        /// </summary>
        /// <param name="pos"></param>
        public void StartDragging(Point pos)
        {
            foreach (IGraphicsBase graph in this)
            {
                // Items that do not implement IGraphicsDragable are passed over, so a mixed
                // selection can be dragged.
                if (graph is IGraphicsDragable)
                {
                    IGraphicsDragable item = (IGraphicsDragable)graph;
                    item.StartDragging(pos);
                }
            }
        }

        /// <summary>
        /// ドラッグ操作を終了する
        /// </summary>
        public void EndDragging()
        {
            foreach (IGraphicsBase graph in this)
            {
                // Ends dragging on each draggable item; other items are passed over as in
                // StartDragging.
                if (graph is IGraphicsDragable)
                {
                    IGraphicsDragable item = (IGraphicsDragable)graph;
                    item.EndDragging();
                }
            }
        }

        /// <summary>
        /// Clears SelectedTop on every other item in this list and sets it on selectedTop.
        /// selectedTop must not be null, and it is flagged even if it is not in the list.
        /// </summary>
        public void SetSelectedTop(IGraphicsBase selectedTop)
        {
            foreach (IGraphicsBase item in this)
            {
                if (!item.Equals(selectedTop))
                {
                    item.SelectedTop = false;
                }
            }
            selectedTop.SelectedTop = true;
        }

        public IGraphicsBase SelectedTop
        {
            get
            {
                // Reading this property also normalizes the flags: unselected items lose
                // SelectedTop, only the first selected item that already had it keeps it, and if
                // none had it the first selected item gets it. With B and C selected and both
                // flagged, B is returned and C loses its flag; with nothing selected the result is
                // null.
                IGraphicsBase selectedLastGraph = null;
                IGraphicsBase selectableTop = null;
                foreach (IGraphicsBase item in this)
                {
                    if (!item.Selected)
                    {
                        // 選択されていないが、
                        // 選ばれているものがある場合はSelectedTopをおろす
                        item.SelectedTop = false;
                    }
                    else
                    {
                        // 選択されたものには候補としてセットする
                        if (selectableTop == null)
                        {
                            selectableTop = item;
                        }

                        // 選択されているなら
                        if (item.SelectedTop)
                        {
                            // すでに選ばれている項目があるか
                            if (selectedLastGraph == null)
                            {
                                // 選ばれている項目がない
                                selectedLastGraph = item;
                            }
                            else
                            {
                                // 選ばれている項目がある
                                item.SelectedTop = false;
                            }
                        }
                        else
                        {
                            // 候補のグラフィクに対して、現状このグラフィクは選ばれていない
                            item.SelectedTop = false;
                        }
                    }
                }

                // When no selected item carried the flag, the first selected item becomes the
                // lead, so any non-empty selection has one.
                if (selectedLastGraph == null && selectableTop != null)
                {
                    selectableTop.SelectedTop = true;
                    selectedLastGraph = selectableTop;
                }

                return selectedLastGraph;
            }
        }

        /// <summary>
        /// 接続先のグラフィクをチェックし、不要な接続を切断する
        /// </summary>
        public void CheckConnectGraphics()
        {
            // Checks every connectable item and drops each connection that no longer fits the
            // document structure; items that cannot connect are left alone.
            foreach (IGraphicsBase item in this)
            {
                IConnectableGraphics baseIGraph = item as IConnectableGraphics;
                if (baseIGraph != null)
                {
                    IIncludeChildGraphics iic = item as IIncludeChildGraphics;

                    // たっていたら見に行く
                    GraphicsConnectList connectTray = new GraphicsConnectList();
                    // The loop runs over a copy of the connection list, so enumeration stays valid
                    // even if DisConnect alters the item's own ConnectList.
                    connectTray.AddRange(baseIGraph.ConnectList);
                    foreach (GraphicsConnect connect in connectTray)
                    {
                        IGraphicsBase cg = connect.Graphics;
                        IIncludeChildGraphics connectToIIG = cg as IIncludeChildGraphics;

                        if (cg != null)
                        {
                            // 同一ドキュメント内にアイテムはあるか
                            if (cg.Soul == null)
                            {
                                // A connected graphic with no Soul is treated as no longer in the
                                // document, and the connection at that index is cut.
                                baseIGraph.DisConnect(connect.Idx);
                            }
                            else
                            {
                                // 親を持っているのに親を持たない場合は削除
                                if (connectToIIG != null)
                                {
                                    // A connected container with no parents is cut, and continue
                                    // skips the shared-parent test, since it would find nothing.
                                    if (connectToIIG.ParentItems.Count.Equals(0))
                                    {
                                        baseIGraph.DisConnect(connect.Idx);
                                        continue;
                                    }
                                }

                                // 自分と相手に共通する親があるか
                                if (iic != null && connectToIIG != null)
                                {
                                    // When both ends are containers they must share at least one
                                    // parent item; otherwise the connection is cut. Ends that are
                                    // not containers are checked only for a Soul.
                                    bool exist = iic.ParentItems.Exists(delegate(IGraphicsBase target) { return connectToIIG.ParentItems.Contains(target); });
                                    if (!exist)
                                    {
                                        // なければ切断
                                        baseIGraph.DisConnect(connect.Idx);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #region アイテムの整頓
        /// <summary>
        /// アイテムの整頓
        /// </summary>
        /// <param name="direction"></param>
        public void LiningUp(int direction)
        {
            // With zero or one item there is nothing to align against. The reference is the
            // rectangle around all items, taken once before any of them moves.
            if (this.Count <= 1) return;

            Rectangle r = this.Rectangle;
            Point centerPosition = GraphicsUtil.GetCenterOfGravityRectangle(r);
            foreach (IGraphicsBase graph in this)
            {
                if (direction == 0)
                {
                    // 左
                    Rectangle gb = graph.Bounds;
                    // The item is moved by the gap between edges: with the group's left edge at 10
                    // and the item's at 40, the move is (-30,0).
                    graph.MoveTo(r.Left - gb.Left, 0);
                }
                else if (direction == 1)
                {
                    // 右
                    Rectangle gb = graph.Bounds;
                    // Each item's right edge is moved onto the group's right edge; only the X
                    // offset is non-zero.
                    graph.MoveTo(r.Right - gb.Right, 0);
                }
                else if (direction == 2)
                {
                    // 上
                    Rectangle gb = graph.Bounds;
                    graph.MoveTo(0, r.Top - gb.Top);
                }
                else if (direction == 3)
                {
                    // 下
                    Rectangle gb = graph.Bounds;
                    graph.MoveTo(0, r.Bottom - gb.Bottom);
                }
                else if (direction == 4)
                {
                    // 水平
                    Rectangle gb = graph.Bounds;
                    Point gbCenter = GraphicsUtil.GetCenterOfGravityRectangle(gb);
                    // Horizontal centring moves each item so its centre X equals the group's
                    // centre X; Y is left as it is.
                    graph.MoveTo(centerPosition.X - gbCenter.X, 0);
                }
                else if (direction == 5)
                {
                    // 垂直
                    Rectangle gb = graph.Bounds;
                    Point gbCenter = GraphicsUtil.GetCenterOfGravityRectangle(gb);
                    // Vertical centring moves each item so its centre Y equals the group's centre
                    // Y; X is left as it is.
                    graph.MoveTo(0, centerPosition.Y - gbCenter.Y);
                }
            }
        }
        #endregion

        #region グラフィクの整頓
        /// <summary>
        /// アイテムの大きさを揃える
        /// </summary>
        /// <param name="layout"></param>
        public void ArrangeSameSize(int layout, IGraphicsBase baseGraphics)
        {
            // Needs at least two items and a reference item. Layout 0 copies the width, 1 the
            // height and 2 both; every item keeps its position, and the reference item itself is
            // left as it is.
            if (this.Count < 2) return;
            if (baseGraphics == null) return;

            foreach (IGraphicsBase item in this)
            {
                if (!item.Equals(baseGraphics))
                {
                    if (layout == 0)
                    {
                        item.Bounds = new Rectangle(item.Bounds.Location, new Size(baseGraphics.Bounds.Width, item.Bounds.Height));
                    }
                    if (layout == 1)
                    {
                        item.Bounds = new Rectangle(item.Bounds.Location, new Size(item.Bounds.Width, baseGraphics.Bounds.Height));
                    }
                    if (layout == 2)
                    {
                        item.Bounds = new Rectangle(item.Bounds.Location, new Size(baseGraphics.Bounds.Width, baseGraphics.Bounds.Height));
                    }
                }
            }
        }
        #endregion

        #region アイテムの整頓
        /// <summary>
        /// アイテムの整頓
        /// </summary>
        /// <param name="layout"></param>
        public void LayoutGraphicsPosition(int layout)
        {
            // Layout 0 spaces items evenly left to right, 1 top to bottom, 2 and 3 pack them with
            // a 2-pixel gap, 4 and 5 spread or gather them horizontally around SelectedTop, and 6
            // and 7 do the same vertically. Any other value does nothing.
            if (layout == 0)
            {
                #region ToRightSide
                if (this.Count < 3)
                {
                    return;
                }

                // 座標順にソートして距離を均一にする
                this.SortByX();
                // After sorting by left edge, the first and last items stay put and define the
                // span that the items in between share.
                int maxRight = this[this.Count - 1].BoundsBeDrawnOn.Right;
                int minLeft = this[0].BoundsBeDrawnOn.Left;
                int maxLength = maxRight - minLeft;
                int graphLength = 0;
                foreach (IGraphicsBase graph in this)
                {
                    graphLength += graph.BoundsBeDrawnOn.Width;
                }
                // The free space is divided among the gaps. Left edges 0, 15 and 80 with widths
                // 10, 20 and 20 give a span of 100, a free space of 50 and gaps of 25, so the
                // middle item moves by 20 to start at 35. A remainder from the integer division is
                // left in the last gap.
                int everyLength = (maxLength - graphLength) / (this.Count - 1);

                // 先頭と終端以外を移動する
                for (int i = 1; i < (this.Count - 1); i++)
                {
                    // The previous item has already been moved, so its right edge is the new one
                    // and each gap builds on the last.
                    int prevRight = this[i - 1].BoundsBeDrawnOn.Right;
                    int baseX = prevRight + everyLength;
                    int moveLength = baseX - this[i].BoundsBeDrawnOn.Left;
                    this[i].MoveTo(moveLength, 0);
                }
                #endregion
            }
            else if (layout == 1)
            {
                #region ToBottomSide
                if (this.Count < 3)
                {
                    return;
                }

                // 座標順にソートして距離を均一にする
                this.SortByY();
                // Same even spacing as above but on the Y axis, using top and bottom edges of the
                // drawn bounds.
                int maxBottom = this[this.Count - 1].BoundsBeDrawnOn.Bottom;
                int minTop = this[0].BoundsBeDrawnOn.Top;
                int maxLength = maxBottom - minTop;
                int graphLength = 0;
                foreach (IGraphicsBase graph in this)
                {
                    graphLength += graph.BoundsBeDrawnOn.Height;
                }
                int everyLength = (maxLength - graphLength) / (this.Count - 1);

                // 先頭と終端以外を移動する
                for (int i = 1; i < (this.Count - 1); i++)
                {
                    int prevRight = this[i - 1].BoundsBeDrawnOn.Bottom;
                    int baseY = prevRight + everyLength;
                    int moveLength = baseY - this[i].BoundsBeDrawnOn.Top;
                    this[i].MoveTo(0, moveLength);
                }
                #endregion
            }
            else if (layout == 2)
            {
                #region Link
                if (this.Count < 2)
                {
                    return;
                }

                // 座標順にソートして距離を均一にする
                this.SortByX();
                for (int i = 1; i < this.Count; i++)
                {
                    int prevRight = this[i - 1].BoundsBeDrawnOn.Right;
                    // Every item after the first is placed 2 pixels after the previous item's
                    // drawn right edge, so the row closes up or spreads out to that fixed gap.
                    int space = 2;
                    int baseX = prevRight + space;
                    int moveLength = baseX - this[i].BoundsBeDrawnOn.Left;
                    this[i].MoveTo(moveLength, 0);
                }
                #endregion
            }
            else if (layout == 3)
            {
                #region Link
                if (this.Count < 2)
                {
                    return;
                }

                // 座標順にソートして距離を均一にする
                this.SortByY();
                for (int i = 1; i < this.Count; i++)
                {
                    int prevBottom = this[i - 1].BoundsBeDrawnOn.Bottom;
                    // Every item after the first is placed 2 pixels below the previous item's
                    // drawn bottom edge.
                    int space = 2;
                    int baseY = prevBottom + space;
                    int moveLength = baseY - this[i].BoundsBeDrawnOn.Top;
                    this[i].MoveTo(0, moveLength);
                }
                #endregion
            }
            else if (layout == 4 || layout == 5)
            {
                #region 基準になるグラフィックを中心に整列 Left
                if (this.Count < 2)
                {
                    return;
                }

                // Reading SelectedTop also normalizes the selection flags; with no selected item
                // there is no reference and nothing moves.
                IGraphicsBase baseItem = this.SelectedTop;
                if (baseItem == null)
                {
                    return;
                }

                this.SortByX();

                GraphicsBaseList leftGraphics = new GraphicsBaseList();
                GraphicsBaseList rightGraphics = new GraphicsBaseList();
                foreach (IGraphicsBase item in this)
                {
                    if (!item.Equals(baseItem))
                    {
                        var itemRect = item.BoundsBeDrawnOn;
                        // Items are split by their drawn left edge against the reference item's;
                        // an item with the same left edge goes to the right-hand group.
                        if (itemRect.Left < baseItem.BoundsBeDrawnOn.Left)
                        {
                            leftGraphics.Add(item);
                        }
                        else
                        {
                            rightGraphics.Add(item);
                        }
                    }
                }

                int distance = 0;
                // The left group is walked from nearest to farthest, so the nearest item moves 10
                // and each further one 10 more. With left items at 20 and 60, layout 4 moves them
                // by -20 and -10, pushing them away; layout 5 uses the opposite signs and pulls
                // them in.
                for (int i = (leftGraphics.Count - 1); i >= 0; i--)
                {
                    int offset = 0;
                    if (layout == 4)
                    {
                        offset = -1 * (++distance * 10);
                    }
                    else
                    {
                        offset = ++distance * 10;
                    }
                    leftGraphics[i].MoveTo(offset, 0);
                }

                // The right group is already in left-to-right order, so the item at index i moves
                // (i+1)×10: outward for layout 4, inward for layout 5.
                for (int i = 0; i < rightGraphics.Count; i++)
                {
                    int offset = 0;
                    if (layout == 4)
                    {
                        offset = (i + 1) * 10;
                    }
                    else
                    {
                        offset = -1 * (i + 1) * 10;
                    }
                    rightGraphics[i].MoveTo(offset, 0);
                }
                #endregion
            }
            else if (layout == 6 || layout == 7)
            {
                #region 基準になるグラフィックを中心に整列 Top
                if (this.Count < 2)
                {
                    return;
                }

                IGraphicsBase baseItem = this.SelectedTop;
                if (baseItem == null)
                {
                    return;
                }

                this.SortByY();

                GraphicsBaseList upperGraphics = new GraphicsBaseList();
                GraphicsBaseList downGraphics = new GraphicsBaseList();
                foreach (IGraphicsBase item in this)
                {
                    if (!item.Equals(baseItem))
                    {
                        var itemRect = item.BoundsBeDrawnOn;
                        if (itemRect.Top < baseItem.BoundsBeDrawnOn.Top)
                        {
                            upperGraphics.Add(item);
                        }
                        else
                        {
                            downGraphics.Add(item);
                        }
                    }
                }

                // Upper items move by -10, -20 and so on from nearest to farthest, lower items by
                // +10, +20; layout 7 flips every sign so they close in on the reference item
                // instead.
                int distance = 0;
                for (int i = (upperGraphics.Count - 1); i >= 0; i--)
                {
                    int offset = -1 * (++distance * 10);
                    if (layout == 7)
                    {
                        offset *= -1;
                    }
                    upperGraphics[i].MoveTo(0, offset);
                }

                for (int i = 0; i < downGraphics.Count; i++)
                {
                    int offset = (i + 1) * 10;
                    if (layout == 7)
                    {
                        offset *= -1;
                    }
                    downGraphics[i].MoveTo(0, offset);
                }
                #endregion
            }
        }
        #endregion

        #region 一定量毎に改行しながらきれいにまとめる
        public void LayoutGraphicsPosition(Rectangle canvasRect, bool turnWhenExceedArea, int layout, int canvasMargin, int graphicsMargin)
        {
            // An empty list is left alone. The first position is the canvas corner moved inward by
            // canvasMargin on both axes.
            if (this.Count.Equals(0))
            {
                return;
            }

            // 最初の描画地点を算出
            Point startPoint = canvasRect.Location;
            startPoint.Offset(canvasMargin, canvasMargin);
            if (layout == 0)
            {
                #region ToRightSide
                bool isFirstItem = true;
                int xIfTurned = 0;
                foreach (IGraphicsBase graph in this)
                {
                    var ilg = graph as GraphicsLine;
                    // A line that can connect and is connected is not moved; every other item is
                    // placed in turn.
                    if (ilg == null ||
                        !ilg.IsConnectable ||
                        !ilg.IsConnected)
                    {
                        // 改行する必要があるか判断する
                        if (!isFirstItem)
                        {
                            if (turnWhenExceedArea)
                            {
                                // Layout 0 stacks items downward in columns. The first placed item
                                // never wraps; a later one wraps only when its drawn height would
                                // pass the canvas bottom and wrapping is enabled.
                                if ((startPoint.Y + graph.BoundsBeDrawnOn.Height) > canvasRect.Bottom)
                                {
                                    // 改行する必要がある
                                    startPoint = new Point(xIfTurned, canvasRect.Top);
                                    // A new column starts at the rightmost drawn edge seen so far
                                    // plus graphicsMargin, back at the canvas top plus
                                    // canvasMargin.
                                    startPoint.Offset(graphicsMargin, canvasMargin);
                                }
                            }
                        }
                        isFirstItem = false;

                        // 今回の描画地点を算出
                        Rectangle gb = graph.Bounds;
                        Rectangle gbdo = graph.BoundsBeDrawnOn;
                        // The target point is shifted by the gap between Bounds and
                        // BoundsBeDrawnOn so that the drawn edge, not the logical one, lines up on
                        // startPoint: Bounds X 50 with drawn X 45 gives +5.
                        int xOffset = gb.X - gbdo.X;
                        int yOffset = gb.Y - gbdo.Y;
                        // 生成見込み
                        Point drawPoint = startPoint;
                        drawPoint.Offset(xOffset, yOffset);

                        // グラフィックを移動
                        graph.MoveTo(drawPoint);

                        // この行での最右座標を取得
                        gbdo = graph.BoundsBeDrawnOn;
                        // Canvas (0,0,200,100) with margins 10 and 5 and items 30 wide and 40
                        // high: the first goes to y 10, the second to y 55, the third would reach
                        // 140 and wraps to a new column at x 45.
                        if (gbdo.Right > xIfTurned)
                        {
                            xIfTurned = gbdo.Right;
                        }

                        // 次の描画地点を算出
                        startPoint.Offset(0, gbdo.Height + graphicsMargin);
                    }
                }
                #endregion
            }
            else if (layout == 1)
            {
                #region ToBottomSide
                bool isFirstItem = true;
                int yIfTurned = 0;
                foreach (IGraphicsBase graph in this)
                {
                    var ilg = graph as GraphicsLine;
                    if (ilg == null ||
                        !ilg.IsConnectable ||
                        !ilg.IsConnected)
                    {
                        // 改行する必要があるか判断する
                        if (!isFirstItem)
                        {
                            if (turnWhenExceedArea)
                            {
                                // Layout 1 fills rows left to right and wraps when the next item's
                                // drawn width would pass the canvas's right edge.
                                if ((startPoint.X + graph.BoundsBeDrawnOn.Width) > canvasRect.Right)
                                {
                                    // 改行する必要がある
                                    startPoint = new Point(canvasRect.Left, yIfTurned);
                                    // A new row starts at the canvas left plus canvasMargin,
                                    // graphicsMargin below the lowest drawn bottom seen so far.
                                    startPoint.Offset(canvasMargin, graphicsMargin);
                                }
                            }
                        }
                        isFirstItem = false;

                        // 今回の描画地点を算出
                        Rectangle gb = graph.Bounds;
                        Rectangle gbdo = graph.BoundsBeDrawnOn;
                        int xOffset = gb.X - gbdo.X;
                        int yOffset = gb.Y - gbdo.Y;
                        // 生成見込み
                        Point drawPoint = startPoint;
                        drawPoint.Offset(xOffset, yOffset);

                        // グラフィックを移動
                        graph.MoveTo(drawPoint);

                        // この行での最下座標を取得
                        gbdo = graph.BoundsBeDrawnOn;
                        if (gbdo.Bottom > yIfTurned)
                        {
                            yIfTurned = gbdo.Bottom;
                        }

                        // 次の描画地点を算出
                        startPoint.Offset(gbdo.Width + graphicsMargin, 0);
                    }
                }
                #endregion
            }
        }
        #endregion

        #region シリアライズ/デシリアライズ
        /// <summary>
        /// Writes the whole list with SoapFormatter, creating or overwriting the file; every item
        /// in it must be serializable.
        /// </summary>
        public void Save(String filename)
        {
            SoapFormatter formatter = new SoapFormatter();
            using (FileStream fs = new FileStream(filename, FileMode.Create))
            {
                formatter.Serialize(fs, this);
            }
        }

        public void Load(String filename)
        {
            // The list is cleared first, so a missing file leaves it empty instead of keeping the
            // old items.
            this.Clear();
            if (File.Exists(filename))
            {
                SoapFormatter formatter = new SoapFormatter();
                // The binder decides which types the file may name, so a file naming any other
                // type stops loading with a SerializationException.
                formatter.Binder = new MapSerializationBinder();
                using (FileStream fs = new FileStream(filename, FileMode.Open))
                {
                    // The deserialized object must be enumerable as IGraphicsBase items; a file
                    // holding anything else fails on this cast.
                    this.AddRange((IEnumerable<IGraphicsBase>)formatter.Deserialize(fs));
                }
            }
        }
        #endregion

        #region 『一意』なIDチェック
        public void CheckUniqueID()
        {
        }
        #endregion
    }

    /// <summary>
    /// Lets a map file name only this program's types and the plain values that they hold, so
    /// reading a file creates no other type.
    /// </summary>
    public class MapSerializationBinder : SerializationBinder
    {
        /// <summary>
        /// Resolves the type from its name and assembly; a name that cannot be found, or a type
        /// outside the allowed set, raises SerializationException and stops deserialization.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Type.GetType returns null when it cannot find the type, which the check below turns
            // into the same rejection as a disallowed type.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsMapType(type))
            {
                throw new SerializationException("マップに含まれない型です: " + typeName);
            }
            return type;
        }

        private static bool IsMapType(Type type)
        {
            // An array is allowed exactly when its element type is, so int[] and arrays of map
            // types pass.
            if (type.IsArray)
            {
                return IsMapType(type.GetElementType());
            }
            if (type.IsGenericType)
            {
                // The only generic type allowed is List<T>, and only with an allowed T; nested
                // lists are checked through the same recursion.
                return type.GetGenericTypeDefinition() == typeof(List<>) && IsMapType(type.GetGenericArguments()[0]);
            }
            // Otherwise a type passes if it is declared in this program's assembly, is a
            // primitive, an enum or string, or is a value type from the assembly that holds Color,
            // such as Point, Size or Rectangle.
            return type.Assembly == typeof(MapSerializationBinder).Assembly || type.IsPrimitive || type.IsEnum
                || type == typeof(string) || (type.IsValueType && type.Assembly == typeof(Color).Assembly);
        }
    }
}
