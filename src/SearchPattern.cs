/*
 * Describes one match rule: a name, the value to match, and whether that value is a regular
 * expression or, if not, whether a partial match is enough. It only holds data; the matching lives
 * in SearchPatternList.Exists, which reads ParameterValue, DoRegex and MatchOfPart but never
 * ParameterName.
 */
using System;

namespace SoulLinkMap
{
    /// <summary>
    /// 検索パターン
    /// </summary>
    [Serializable]
    public class SearchPattern
    {
        #region 変数宣言

        protected string _parameterName;    //パラメータ名
        protected string _parameterValue;   //パラメータ値
        protected bool _doRegex;            //正規表現を使用する
        protected bool _matchOfPart;         //部分一致

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Leaves name and value null; SearchPatternList skips a pattern whose value is null or
        /// blank, so such a pattern matches nothing until a value is set.
        /// </summary>
        public SearchPattern()
        {
            this._parameterName = null; this._parameterValue = null;
            this._doRegex = false; this._matchOfPart = false;
        }

        public SearchPattern(string parameterName, 
            string parameterValue, bool doRegex, bool matchOfPart)
        {
            this._parameterName = parameterName;
            this._parameterValue = parameterValue;
            this._doRegex = doRegex; this._matchOfPart = matchOfPart;
        }
        #endregion

        #region プロパティ
        public string ParameterName
        {
            get { return this._parameterName; }
            set { this._parameterName = value; }
        }
        public string ParameterValue
        {
            get { return this._parameterValue; }
            set { this._parameterValue = value; }
        }
        public bool DoRegex
        {
            get { return this._doRegex; }
            set { this._doRegex = value; }
        }
        public bool MatchOfPart
        {
            get { return this._matchOfPart; }
            set { this._matchOfPart = value; }
        }
        #endregion
    }
}
