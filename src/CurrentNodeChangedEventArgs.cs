using System;

namespace SoulLinkMap
{
    #region クラス CurrentNodeChangedEventArgsクラス
    /// <summary>
    /// 現在選択中の復帰味が変更されたときの制御情報
    /// </summary>
    public class CurrentNodeChangedEventArgs : EventArgs
    {
        #region メンバ変数
        /// <summary>Currently selected The Graphics immediately after execution</summary>
        protected IIncludeChildGraphics _currentNode;
        /// <summary>画面中央に表示する復帰味</summary>
        protected IGraphicsBase _centerOfScreen;
        /// <summary>インスタンスが一致するかどうかにかかわらず指定復帰味を表示するかどうか</summary>
        protected bool _force;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// インスタンスによる制御を有効にしたバージョン
        /// </summary>
        /// <param name="currentNode">Currently selected The Graphics immediately after execution</param>
        public CurrentNodeChangedEventArgs(IIncludeChildGraphics currentNode)
        {
            // With this overload, nothing is placed at the screen centre and Force is false.
            _currentNode = currentNode;
            // A null centre means the caller gave no centring target.
            _centerOfScreen = null;
            // When Force is false, handlers are free to skip the update if the given instance is
            // the one already shown.
            _force = false;
        }
        /// <summary>
        /// インスタンスによる制御を有効にしたバージョン
        /// </summary>
        /// <param name="currentNode">Currently selected The Graphics immediately after execution</param>
        /// <param name="centerOfScreen">画面中央に表示する復帰味</param>
        public CurrentNodeChangedEventArgs(IIncludeChildGraphics currentNode, IGraphicsBase centerOfScreen)
        {
            // Same as the three-argument form, with Force left false.
            _currentNode = currentNode;
            _centerOfScreen = centerOfScreen;
            _force = false;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="currentNode">Currently selected The Graphics immediately after execution</param>
        /// <param name="centerOfScreen">画面中央に表示する復帰味</param>
        /// <param name="force">インスタンスが一致するかどうかにかかわらず指定復帰味を表示するかどうか</param>
        public CurrentNodeChangedEventArgs(IIncludeChildGraphics currentNode,IGraphicsBase centerOfScreen, bool force)
        {
            // Only this overload lets a caller set Force to true, so the node is shown again even
            // when the instance is unchanged.
            _currentNode = currentNode;
            _centerOfScreen = centerOfScreen;
            _force = force;
        }
        #endregion

        #region プロパティ(読み取りのみ) From ここから
        /// <summary>Currently selected The Graphics immediately after execution</summary>
        public IIncludeChildGraphics CurrentNode
        {
            get { return _currentNode; }
        }
        /// <summary>画面中央に表示する復帰味</summary>
        public IGraphicsBase CenterOfScreen
        {
            // Null unless one of the two longer constructors was given a value.
            get { return _centerOfScreen; }
        }
        /// <summary>インスタンスが一致するかどうかにかかわらず指定復帰味を表示するかどうか</summary>
        public bool Force
        {
            get { return _force; }
        }
        #endregion
    }
    #endregion
}
