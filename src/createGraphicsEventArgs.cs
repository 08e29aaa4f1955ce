/*
 * Wraps the kind of graphics item that a creation request asks for, so a handler receives it as
 * event data that cannot be changed after construction.
 */
using System;

namespace SoulLinkMap
{
    #region クラス CreateGraphicsEventArgsクラス
    /// <summary>
    /// 復帰味作成要求時の追加情報
    /// </summary>
    public class CreateGraphicsEventArgs : EventArgs
    {
        #region メンバ変数
        /// <summary>作成要求する復帰味の種別</summary>
        protected CreateGraphicsType _graphicsType;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="createGraphicsType">作成要求時に作る復帰味の種別</param>
        public CreateGraphicsEventArgs(CreateGraphicsType createGraphicsType)
        {
            _graphicsType = createGraphicsType;
        }
        #endregion

        #region プロパティ(読み取りのみ)
        /// <summary>作成要求する復帰味の種別</summary>
        public CreateGraphicsType GraphicsType
        {
            // Read-only: the kind is set only by the constructor and returned as stored.
            get { return _graphicsType; }
        }
        #endregion
    }
    #endregion
}
