using System;

namespace SoulLinkMap
{
    #region クラス NodeDeletedEventArgsクラス
    /// <summary>
    /// 復帰味が削除されたときの情報
    /// </summary>
    public class NodeDeletedEventArgs : EventArgs
    {
        #region メンバ変数
        /// <summary>The Graphics that was deleted</summary>
        protected GraphicsBaseList _deletedNodeList;
        /// <summary>Currently selected The Graphics immediately after execution</summary>
        protected IIncludeChildGraphics _currentNode;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deletedNodeList">The Graphics that was deleted</param>
        /// <param name="currentNode">Currently selected The Graphics immediately after execution</param>
        public NodeDeletedEventArgs(GraphicsBaseList deletedNodeList, IIncludeChildGraphics currentNode)
        {
            // The list reference is stored as given, so any later change to that list is also seen
            // through DeletedNodeList.
            _deletedNodeList = deletedNodeList;
            // currentNode is not checked, so handlers must allow it to be null.
            _currentNode = currentNode;
        }
        #endregion
        #region プロパティ(読み取りのみ) From ここから
        /// <summary>The Graphics that was deleted</summary>
        public GraphicsBaseList DeletedNodeList
        {
            // Returns the same list instance that was passed in, not a copy.
            get { return _deletedNodeList; }
        }
        /// <summary>Currently selected The Graphics immediately after execution</summary>
        public IIncludeChildGraphics CurrentNode
        {
            get { return _currentNode; }
        }
        #endregion
    }
    #endregion
}
