using System;

namespace SoulLinkMap
{
    #region クラス CurrentSoulChangedEventArgsクラス
    /// <summary>
    /// 現在選択中の魂が変更されたときの制御情報
    /// </summary>
    public class CurrentSoulChangedEventArgs : EventArgs
    {
        #region メンバ変数
        /// <summary>Currently selected Soul immediately after execution</summary>
        protected SoulOfGraphics _currentSoul;
        /// <summary>インスタンスが一致するかどうかにかかわらず指定Soulを表示するかどうか</summary>
        protected bool _force;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// インスタンスによる制御を有効にしたバージョン
        /// </summary>
        /// <param name="currentSoul">Currently selected Soul immediately after execution</param>
        public CurrentSoulChangedEventArgs(SoulOfGraphics currentSoul)
        {
            // The single-argument form always leaves Force false.
            _currentSoul = currentSoul;
            _force = false;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="currentSoul">Currently selected Soul immediately after execution</param>
        /// <param name="force">インスタンスが一致するかどうかにかかわらず指定Soulを表示するかどうか</param>
        public CurrentSoulChangedEventArgs(SoulOfGraphics currentSoul, bool force)
        {
            // Set force to true to make the soul be shown again even when it is the instance
            // already shown.
            _currentSoul = currentSoul;
            _force = force;
        }
        #endregion

        #region プロパティ(読み取りのみ) From ここから
        /// <summary>Currently selected Soul immediately after execution</summary>
        public SoulOfGraphics CurrentSoul
        {
            // Not checked for null when set.
            get { return _currentSoul; }
        }
        /// <summary>インスタンスが一致するかどうかにかかわらず指定Soulを表示するかどうか</summary>
        public bool Force
        {
            get { return _force; }
        }
        #endregion
    }
    #endregion
}
