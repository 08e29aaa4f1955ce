using System;

namespace SoulLinkMap
{
    #region クラス ControlGraphicsStyleEventArgsクラス

    /// <summary>
    /// About the editing to be executed on復帰味
    /// </summary>
    public class ControlGraphicsStyleEventArgs : EventArgs
    {
        #region メンバ変数

        /// <summary>Operation of The Graphics</summary>
        protected ControlGraphicsStyleType _controlGraphicsStyle;
        /// <summary>Operating switch</summary>
        protected bool _inMode;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controlGraphicsStyleType">Operation of The Graphics</param>
        /// <param name="inMode">Operating switch</param>
        public ControlGraphicsStyleEventArgs(ControlGraphicsStyleType controlGraphicsStyleType,bool inMode)
        {
            // Both values are fixed at construction; a handler cannot change them for handlers
            // that run after it.
            _controlGraphicsStyle = controlGraphicsStyleType;
            // InMode has no meaning on its own and is read together with ControlGraphicsStyle to
            // decide what the operation does.
            _inMode = inMode;
        }
        #endregion
        #region プロパティ(読み取りのみ) From ここから
        /// <summary>Operation of The Graphics</summary>
        public ControlGraphicsStyleType ControlGraphicsStyle
        {
            // Reports the operation exactly as it was passed in, with no validation or mapping.
            get { return _controlGraphicsStyle; }
        }

        /// <summary>Operating switch</summary>
        public bool InMode
        {
            get { return _inMode; }
        }
        #endregion
    }
    #endregion
}
