/*
 * Passes the list of items whose body layout is to be redone to an event handler, holding it
 * behind a read-only property.
 */
using System;

namespace SoulLinkMap
{
    #region クラス ReAllocateBodyEventArgsクラス
    /// <summary>
    /// body再配置要求発生時の追加情報
    /// </summary>
    public class ReAllocateBodyEventArgs : EventArgs
    {
        #region メンバ変数
        /// <summary>body再配置要求対象の復帰味リスト</summary>
        protected GraphicsBaseList _bodyList;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="bodyList">body再配置要求対象の復帰味リスト</param>
        public ReAllocateBodyEventArgs(GraphicsBaseList bodyList)
        {
            // Stores the argument as given with no check, so a null list stays null.
            _bodyList = bodyList;
        }
        #endregion

        #region プロパティ(読み取りのみ) From ここから
        /// <summary>body再配置要求対象の復帰味リスト</summary>
        public GraphicsBaseList BodyList
        {
            get { return _bodyList; }
        }
        #endregion
    }
    #endregion
}
