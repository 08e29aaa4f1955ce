/*
 * Keeps a back and forward history of visited nodes, capped at 50 entries. Each NodeHistory pairs
 * a node with the local time it was recorded. NodeHistoryList holds these entries in visit order,
 * and _currentPos points at the entry now being shown. Add drops every entry after the current one
 * before it appends, then makes the new entry current. The Move methods step to the nearest entry
 * whose node is non-null, and the Can methods report whether such a step exists. RemoveOthers
 * removes entries whose nodes are gone and then finds the current entry again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;

namespace SoulLinkMap
{
    // *********************************
    // **   NodeHistories
    // *********************************
    //
    // 意識体での過去ノードへの移動を実現する
    //

    // --------------------------------
    // --------------------------------
    // NodeHistory
    // 単一のノードの過去ノードを格納するための
    // クラス
    //

    /// <summary>
    /// GraphicsNodeをハッシュ値で求められるようにするクラス
    /// </summary>
    [Serializable()]
    public class NodeHistory
    {
        //
        // --- Protected field
        //
        #region Fields(Protected)
        /// <summary>
        /// ノードの値
        /// </summary>
        protected IIncludeChildGraphics _nodeValue;
        /// <summary>
        /// ノードの時間
        /// </summary>
        protected String _time;
        #endregion Fields(Protected)

        //
        // --- Constractor
        //
        #region Constractor
        /// <summary>
        /// Constractor
        /// </summary>
        /// <param name="nodeValue">ノードの値</param>
        public NodeHistory(IIncludeChildGraphics nodeValue)
        {
            // The node is stored as given, even when null. A null node makes the entry invalid,
            // and navigation skips it.
            _nodeValue = nodeValue;

            DateTime _dt = DateTime.Now;

            // Local time with milliseconds. In this format, '/' and ':' are replaced by the
            // current culture's date and time separators.
            _time = _dt.ToString("yyyy/MM/dd HH:mm:ss fff");
        }
        #endregion Constractor

        //
        // --- Public Property
        //
        #region Property for Public
        /// <summary>
        /// ハッシュで使用するキーを求める
        /// </summary>
        public string NodeKey
        {
            get
            {
                string _str = null;

                // Null unless the node is also an IGraphicsBase, which includes the case of a null
                // node. Otherwise the key is the time text, a space and the ID, so two visits to
                // the same node give different keys unless both were recorded in the same
                // millisecond.
                if (_nodeValue is IGraphicsBase)
                {
                    _str = _time + " " + ((IGraphicsBase)_nodeValue).ID;
                }
                return _str;
            }
        }
        /// <summary>
        /// ノードの値を得る
        /// </summary>
        public IIncludeChildGraphics NodeValue
        {
            get
            {
                return _nodeValue;
            }
            set
            {
                _nodeValue = value;
            }
        }
        /// <summary>
        /// 有効であるかどうか
        /// </summary>
        public bool Valid
        {
            get
            {
                // An entry is invalid only when its node is null.
                return !(_nodeValue == null);
            }
        }
        #endregion Property for Public
    }

    // --------------------------------
    // --------------------------------
    // NodeHistoryList
    // NodeHistoryを保持するためのリスト
    // NodeHistoryListに対して処理を行う
    //


    /// <summary>
    /// ノードの履歴を処理し原子の履歴を管理する
    /// </summary>
    [Serializable()]
    public class NodeHistoryList : List<NodeHistory>
    {

        //
        // --- Protected field
        //
        #region Fields(Protected)
        /// <summary>
        /// Nodeの現在位置
        /// </summary>
        protected int _currentPos;
        #endregion Fields(Protected)

        //
        // --- Constractor
        //
        #region Constractor
        /// <summary>
        /// Constractor
        /// </summary>
        public NodeHistoryList()
            : base()
        {
            // 現在位置を初期化する
            _currentPos = -1;
        }
        /// <summary>
        /// Constractor
        /// </summary>
        public NodeHistoryList(IIncludeChildGraphics node)
            : base()
        {
            // A null node leaves the list empty. This constructor does not set _currentPos, so it
            // keeps its default of 0, which is the index of the entry added here.
            if (node != null)
            {
                base.Add(
                    new NodeHistory(node)
                );
            }
        }
        #endregion Constractor

        //
        // --- Public Property
        //
        #region Property for Public
        /// <summary>
        /// 現在位置を取得する
        /// </summary>
        public int CurrentPos
        {
            get
            {
                return _currentPos;
            }
            set
            {
                // The setter ignores bad input instead of raising an error. An index below 0, an
                // index at or past Count, or an index whose entry has a null node leaves
                // _currentPos unchanged. For example, with 3 entries, setting -1 or 3 does
                // nothing.
                if (value < 0)
                {
                    // 指定された値が 0 より小さい場合は
                    // 何もしない

                    return;
                }

                if (this.Count - 1 < value)
                {
                    // 指定された値が このリストが保持するヒストリの数より大きいか等しい場合は
                    // 何もしない

                    return;
                }

                if (this[value].Valid == false)
                {
                    // 指定されたインデックスのもでるが無効の場合
                    // 何もしない

                    return;
                }

                _currentPos = value;
            }
        }
        #endregion Property for Public

        //
        // --- Public Method
        // 
        #region Method for Public

        #region 木構造でない場合
        /// <summary>
        /// Listに追加する
        /// </summary>
        public new void Add(NodeHistory nodeHistory)
        {
            // ----
            // 現在位置の一の以降の履歴を破棄する

            for (int _index = this.Count - 1; _index >= _currentPos + 1; _index--)
            {
                // Removes every entry after the current one, working back from the end. When
                // _currentPos is -1, every entry goes. For example, with 5 entries and _currentPos
                // at 2, indices 4 and 3 are removed, so the new entry becomes index 3.
                this.RemoveAt(_index);
            }

            // This method hides List.Add rather than overriding it. A caller that holds the object
            // as a List<NodeHistory> reaches the base Add and skips the truncation, the cap and
            // the position update.
            base.Add(nodeHistory);

            // ----
            // 過去50個までさかのぼれるようにヒストリを整理する

            int _exCount = this.Count - 50;

            // Keeps the newest 50 entries. With 51 entries _exCount is 1, so the oldest entry, at
            // index 0, is removed once.
            if (_exCount > 0)
            {
                for (int _index = _exCount - 1; _index >= 0; _index--)
                {
                    this.RemoveAt(0);
                }
            }

            // ----
            // 現在位置を更新する(ヒストリにはroot_nodeを除外したGraphicsしかなかったためここで更新する)

            _currentPos = this.Count - 1;
        }
        #endregion 木構造でない場合

        #region 生きていないNodeを消去する
        /// <summary>
        /// 生きていないNodeを消去する
        /// 現在位置をカレントからのシフトにするので現在位置を戻す
        /// </summary>
        public void RemoveOthers(IIncludeChildGraphics rootNode, GraphicsBaseList alive)
        {
            // With an empty list there is nothing to remove, and _currentPos is left as it is.
            if (this.Count.Equals(0))
            {
                // ヒストリの要素が空の場合
                // 何もしない
                return;
            }

            // 範囲外の現在位置 を正規化
            if (this.CurrentPos > this.Count - 1)
            {
                // Goes through the setter, which accepts only an index whose entry has a non-null
                // node.
                this.CurrentPos = this.Count - 1;
            }

            // 現在位置を記憶する
            NodeHistory _tmpCurrenHistory = this[this.CurrentPos];

            // Entries are kept if they hold the root node or a node in the alive list, and all
            // others are removed. Entries whose node is null are left in place, as navigation
            // skips them.
            this.RemoveAll(delegate(NodeHistory target)
            {
                // The root is compared after a cast to IGraphicsBase, and alive is searched for
                // the node cast to IGraphicsBase. A node that is not an IGraphicsBase is therefore
                // looked up as null.
                return (
                    (target.NodeValue != null)
                    && (!target.NodeValue.Equals(rootNode as IGraphicsBase))
                    && (!alive.Contains(target.NodeValue as IGraphicsBase))
                    );
            }
            );
            // ---- 
            // 現在位置を戻す
            // 
            // 現在位置の移動を行いたいが、要素の最後は現在位置判定が行われていないので
            // このままだと、現在位置が最末尾以降に移動してしまう

            int _index = this.FindIndex(
                delegate(NodeHistory target)
                {
                    // NodeHistory does not override Equals, so this finds the exact object
                    // remembered before RemoveAll, wherever it has moved. For example, a current
                    // entry at index 4 with two earlier entries removed is found at index 2.
                    return target.Equals(_tmpCurrenHistory);
                }
            );
            // If the remembered entry itself was removed, the position moves to the last entry
            // through the setter, which leaves the position unchanged when that entry's node is
            // null.
            if (_index >= 0)
            {
                // 一致するデータが見つかった場合
                // index位置に現在位置は移されている

                this._currentPos = _index;
            }
            else
            {
                // 一致するデータが見つからなかった場合

                CurrentPos = this.Count - 1;
            }

        }
        #endregion 生きていないNodeを消去する

        #region 未来への過去への移動
        /// <summary>
        /// 未来への移動
        /// </summary>
        public IIncludeChildGraphics MoveToNextNode()
        {
            // 返却する値
            IIncludeChildGraphics _tmpNodeValue = null;

            if (this.Count == 0)
            {
                return _tmpNodeValue;
            }

            int _index;

            // Scans forward from the entry after the current one to the first entry whose node is
            // non-null. For example, with nodes [A, null, B] and _currentPos 0, the call returns B
            // and moves to index 2.
            for (_index = _currentPos + 1; _index < this.Count; _index++)
            {
                if (this[_index].Valid == true)
                {
                    break;
                }
            }
            // When _index reaches Count, no valid entry lies ahead. Null is returned and the
            // position stays where it was.
            if (_index < this.Count)
            {
                // 指定した時間より過去又は等しいデータがあれば
                _tmpNodeValue = this[_index].NodeValue;

                _currentPos = _index;
            }

            return _tmpNodeValue;
        }
        /// <summary>
        /// 過去への移動
        /// </summary>
        public IIncludeChildGraphics MoveToBeforeNode()
        {
            // 返却する値
            IIncludeChildGraphics _tmpNodeValue = null;

            if (this.Count == 0)
            {
                return _tmpNodeValue;
            }

            int _index;

            // The mirror of MoveToNextNode, scanning backward. When _currentPos is 0 or -1, the
            // loop never runs and null is returned.
            for (_index = _currentPos - 1; _index >= 0; _index--)
            {
                if (this[_index].Valid == true)
                {
                    break;
                }
            }
            if (_index >= 0)
            {
                // 指定した時間より過去又は等しいデータがあれば
                _tmpNodeValue = this[_index].NodeValue;

                _currentPos = _index;
            }

            return _tmpNodeValue;
        }
        /// <summary>
        /// 未来にSoulOfGraphicsが存在するかどうか調べる
        /// </summary>
        public bool CanMoveToNextNode()
        {
            if (this.Count == 0)
            {
                return false;
            }

            // The same forward scan as MoveToNextNode, but without moving, so it returns true
            // exactly when MoveToNextNode would return a node.
            for (int _index = _currentPos + 1; _index < this.Count; _index++)
            {
                if (this[_index].Valid == true)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 過去にSoulOfGraphicsが存在するかどうか調べる
        /// </summary>
        public bool CanMoveToBeforeNode()
        {
            if (this.Count == 0)
            {
                return false;
            }

            // The same backward scan as MoveToBeforeNode, without changing _currentPos.
            for (int _index = _currentPos - 1; _index >= 0; _index--)
            {
                if (this[_index].Valid == true)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion 未来への過去への移動
        #endregion Method for Public
    }
}
