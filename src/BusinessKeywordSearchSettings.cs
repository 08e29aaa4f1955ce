/*
 * Holds the options of a keyword search: the keyword and whether it is a regular expression, which
 * parts of an item to search (ID, tag, link target, message, attributes, soul-mate message),
 * whether to search both directions, optional filters on mark type and mark color, and which part
 * of the tree to cover. Assign copies all seventeen fields into another instance, and Clone builds
 * a default instance and fills it through Assign, so a field added later must also be added to
 * Assign or copies will keep its default.
 */
using System;
using System.Drawing;

namespace SoulLinkMap
{
    [Serializable]
    public class BusinessKeywordSearchSettings : ICloneable
    {

        #region 変数宣言

        protected bool _doRegex = false;                      //正規表現を使用する
        /// <summary>
        /// Null by default; no member here checks for null or empty, so a caller reading KeyWord
        /// must handle an unset keyword.
        /// </summary>
        protected string _keyword = null;                     //検索文字列
        protected bool _isIncludeId = true;                   //ID
        protected bool _isIncludeTag = true;                  //タグ
        protected bool _isIncludeLinkTo = true;               //Linkto
        protected bool _isIncludeMessage = true;              //メッセージ
        protected bool _isIncludeAttributes = true;           //属性
        protected bool _isIncludeSoulMateMessage = true;      //ソウルメイトメッセージ
        protected bool _isBothDirection = true;               //両方向へ検索する?
        protected bool _isTargetOnlyMarked = false;           //マーク済みのみ対象とするか?
        protected bool _isSpecifiedMarkType = false;          //マーク種別を限定するか?
        /// <summary>
        /// Kept even while IsSpecifiedMarkType is false, so turning that flag on again uses the
        /// last type stored, STAR if none was set.
        /// </summary>
        protected MarkType _markType = MarkType.STAR;         //マーク種別
        protected bool _isSpecifiedMarkColor = false;         //マーク色を限定するか?
        /// <summary>
        /// Kept even while IsSpecifiedMarkColor is false; it starts as white.
        /// </summary>
        protected Color _markColor = Color.White;             //マーク色
        /// <summary>
        /// Root-node scope starts on and current-node scope off; the class sets each independently
        /// and does not keep them mutually exclusive.
        /// </summary>
        protected bool _belowRootNode = true;                 //ツリービューのルートノード配下を対象とする
        protected bool _belowCurrentNode = false;             //カレントノード配下を対象とする

        /// <summary>
        /// Has no initializer, so it starts false.
        /// </summary>
        protected bool _belowCurrentNodeOnly;

        #endregion

        #region プロパティ

        public bool doRegex
        {
            get { return this._doRegex; }
            set { this._doRegex = value; }
        }
        public string KeyWord
        {
            get { return this._keyword; }
            set { this._keyword = value; }
        }
        public bool IsIncludeId
        {
            get { return _isIncludeId; }
            set { _isIncludeId = value; }
        }
        public bool IsIncludeTag
        {
            get { return _isIncludeTag; }
            set { _isIncludeTag = value; }
        }
        public bool IsIncludeLinkTo
        {
            get { return _isIncludeLinkTo; }
            set { _isIncludeLinkTo = value; }
        }
        public bool IsIncludeMessage
        {
            get { return _isIncludeMessage; }
            set { _isIncludeMessage = value; }
        }
        public bool IsIncludeAttributes
        {
            get { return _isIncludeAttributes; }
            set { _isIncludeAttributes = value; }
        }
        public bool IsIncludeSoulMateMessage
        {
            get { return _isIncludeSoulMateMessage; }
            set { _isIncludeSoulMateMessage = value; }
        }
        public bool IsBothDirection
        {
            get { return _isBothDirection; }
            set { _isBothDirection = value; }
        }
        public bool IsTargetOnlyMarked
        {
            get { return _isTargetOnlyMarked; }
            set { _isTargetOnlyMarked = value; }
        }
        public bool IsSpecifiedMarkType
        {
            get { return _isSpecifiedMarkType; }
            set { _isSpecifiedMarkType = value; }
        }
        public MarkType MarkType
        {
            get { return _markType; }
            set { _markType = value; }
        }
        public bool IsSpecifiedMarkColor
        {
            get { return _isSpecifiedMarkColor; }
            set { _isSpecifiedMarkColor = value; }
        }
        public Color MarkColor
        {
            get { return _markColor; }
            set { _markColor = value; }
        }
        public bool BelowRootNode
        {
            get { return this._belowRootNode; }
            set { this._belowRootNode = value; }
        }
        public bool BelowCurrentNode
        {
            get { return this._belowCurrentNode; }
            set { this._belowCurrentNode = value; }
        }
        public bool BelowCurrentNodeOnly
        {
            get { return _belowCurrentNodeOnly; }
            set { _belowCurrentNodeOnly = value; }
        }

        #endregion

        #region publicメソッド

        /// <summary>
        /// Copies every field into target, which must not be null. Color is a struct and the
        /// keyword a string, which cannot change in place, so after the copy nothing the two
        /// instances hold can be altered through the other.
        /// </summary>
        public virtual void Assign(BusinessKeywordSearchSettings target)
        {
            target._doRegex = this._doRegex;
            target._keyword = this._keyword;
            target._isIncludeId = this._isIncludeId;
            target._isIncludeTag = this._isIncludeTag;
            target._isIncludeLinkTo = this._isIncludeLinkTo;
            target._isIncludeMessage = this._isIncludeMessage;
            target._isIncludeAttributes = this._isIncludeAttributes;
            target._isIncludeSoulMateMessage = this._isIncludeSoulMateMessage;
            target._isBothDirection = this._isBothDirection;
            target._isTargetOnlyMarked = this._isTargetOnlyMarked;
            target._isSpecifiedMarkType = this._isSpecifiedMarkType;
            target._markType = this._markType;
            target._isSpecifiedMarkColor = this._isSpecifiedMarkColor;
            target._markColor = this._markColor;
            target._belowRootNode = this._belowRootNode;
            target._belowCurrentNode = this._belowCurrentNode;
            target._belowCurrentNodeOnly = this._belowCurrentNodeOnly;
        }
        /// <summary>
        /// Creates a BusinessKeywordSearchSettings rather than this object's runtime type, so a
        /// derived class needs its own Clone to copy as itself.
        /// </summary>
        public virtual object Clone()
        {

            BusinessKeywordSearchSettings target = new BusinessKeywordSearchSettings();
            this.Assign(target);
            return target;
        }

        #endregion


    }
}
