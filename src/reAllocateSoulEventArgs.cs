/*
 * Describes a soul relayout request as a root soul plus a list of replacement pairs, each mapping
 * one soul to the soul that replaces it. DoTwinSoulParameter holds one pair,
 * DoTwinSoulParameterList collects pairs and answers lookups by source, and
 * ReAllocateSoulEventArgs bundles the root with that list for a handler. The list's two properties
 * build a new result list on every read, so editing what they return does not change the pairs.
 */
using System;
using System.Collections.Generic;

namespace SoulLinkMap
{
    #region クラス DoTwinSoulParameterクラス
    /// <summary>
    /// Twin魂パラメータクラス
    /// </summary>
    public class DoTwinSoulParameter
    {
        #region メンバ変数
        /// <summary>Replace from Soul</summary>
        protected SoulOfGraphics _replaceFrom;
        /// <summary>Replace to Soul</summary>
        protected SoulOfGraphics _replaceTo;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="replaceFrom">Replace from Soul</param>
        /// <param name="replaceTo">Replace to Soul</param>
        public DoTwinSoulParameter(SoulOfGraphics replaceFrom, SoulOfGraphics replaceTo)
        {
            // Neither side is checked, so either may be null; later lookups by source call Equals
            // on the searched value, not on this one.
            _replaceFrom = replaceFrom;
            _replaceTo = replaceTo;
        }
        #endregion
        #region プロパティ(読み取りのみ) From ここから
        /// <summary>Replace from Soul</summary>
        public SoulOfGraphics ReplaceFrom
        {
            get { return _replaceFrom; }
        }
        /// <summary>Replace to Soul</summary>
        public SoulOfGraphics ReplaceTo
        {
            get { return _replaceTo; }
        }
        #endregion
    }
    #endregion
    #region クラス DoTwinSoulParameterListクラス
    /// <summary>
    /// Twin魂パラメータリストクラス
    /// </summary>
    public class DoTwinSoulParameterList : List<DoTwinSoulParameter>
    {
        #region プロパティ
        /// <summary>
        /// TwinをさすSoulの一覧を取得する
        /// </summary>
        public SoulOfGraphicsList ReplaceFromList
        {
            get
            {
                // Built anew on each read. Order follows the pairs and duplicates are kept, so
                // pairs (A→X), (B→X), (C→Y) give [A, B, C].
                SoulOfGraphicsList retList = new SoulOfGraphicsList();
                foreach (DoTwinSoulParameter param in this)
                {
                    retList.Add(param.ReplaceFrom);
                }
                return retList;
            }
        }
        /// <summary>
        /// Twin  自分が指されていたSoulの一覧を取得する(重複しない)
        /// </summary>
        public SoulOfGraphicsList ReplaceToList
        {
            get
            {
                SoulOfGraphicsList retList = new SoulOfGraphicsList();
                foreach (DoTwinSoulParameter param in this)
                {
                    // Uses the result list's Contains check to skip a target already collected,
                    // keeping first-seen order: the same pairs give [X, Y].
                    if (!retList.Contains(param.ReplaceTo))
                    {
                        retList.Add(param.ReplaceTo);
                    }
                }
                return retList;
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 指定されたReplace Fromと一致する要素を持ってくる。
        /// </summary>
        /// <param name="replaceFrom">Source Soul</param>
        /// <returns>ReplaceFromが一致する要素(ない場合はnull)</returns>
        public DoTwinSoulParameter FindParameter(SoulOfGraphics replaceFrom)
        {
            // List.Find scans from the start and returns the first pair whose source matches, or
            // null when none does; when sources repeat, later pairs are never returned.
            DoTwinSoulParameter retParam = Find(delegate(DoTwinSoulParameter target)
            {
                // Equals is called on the argument, so replaceFrom must not be null.
                return replaceFrom.Equals(target.ReplaceFrom);
            });
            return retParam;
        }
        /// <summary>
        /// 指定された置換え元の置換え先を返す
        /// </summary>
        /// <param name="replaceFrom">Replace FromとしてPecified Soul</param>
        /// <returns>Specified replace from found and Twins me Replace Toがない場合はnull</returns>
        public SoulOfGraphics FindReplaceTo(SoulOfGraphics replaceFrom)
        {
            // Null comes back both when no pair has this source and when the matching pair's
            // target is null, and callers cannot tell these cases apart.
            SoulOfGraphics retSoul = null;
            DoTwinSoulParameter retParam = FindParameter(replaceFrom);
            if (retParam != null)
            {
                retSoul = retParam.ReplaceTo;
            }
            return retSoul;
        }
        #endregion
    }
    #endregion

    #region クラス ReAllocateSoulEventArgsクラス
    /// <summary>
    /// 魂再配置要求発生時の追加情報
    /// </summary>
    public class ReAllocateSoulEventArgs : EventArgs
    {
        #region メンバ変数
        /// <summary>魂再配置要求対象の根源Soul</summary>
        protected SoulOfGraphics _rootSoul;
        /// <summary>魂再配置に関する置換えパラメータリスト</summary>
        protected DoTwinSoulParameterList _actionList;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="rootSoul">魂再配置要求対象の根源Soul</param>
        /// <param name="actionList">魂再配置に関する置換えパラメータリスト</param>
        public ReAllocateSoulEventArgs(SoulOfGraphics rootSoul, DoTwinSoulParameterList actionList)
        {
            // Both values are stored as given and the list is not copied, so pairs added to it
            // after construction show up in ActionList.
            _rootSoul = rootSoul;
            _actionList = actionList;
        }
        #endregion

        #region プロパティ(読み取りのみ) From ここから
        /// <summary>魂再配置要求対象の根源Soul</summary>
        public SoulOfGraphics RootSoul
        {
            get { return _rootSoul; }
        }
        /// <summary>魂再配置に関する置換えパラメータリスト</summary>
        public DoTwinSoulParameterList ActionList
        {
            // Returns the stored list itself, so a handler that edits it changes the same list the
            // sender holds.
            get { return _actionList; }
        }
        #endregion
    }
    #endregion
}
