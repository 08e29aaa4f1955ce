/*
 * Keeps a back and forward history of visited SoulOfGraphics nodes, capped at _maxHistroryCount
 * entries. Each SoulNodeHistory pairs a node with the local time it was recorded.
 * SoulNodeHistoryList holds the entries in visit order, with _currentPos on the entry being shown.
 * Add drops every entry after the current one, appends, trims the oldest entries beyond the cap
 * and makes the new entry current. The Move methods skip entries with a null node, and
 * RemoveOthers removes entries whose nodes are neither the root nor in the alive list, then finds
 * the current entry again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;

namespace SoulLinkMap
{
    // *********************************
    // **   SoulNodeHistories
    // *********************************
    //
    // 意識体での過去ノードへの移動を実現する
    //

    // --------------------------------
    // --------------------------------
    // SoulNodeHistory
    // 単一のノードの過去ノードを格納するための
    // クラス
    //

    /// <summary>
    /// GraphicsNodeをハッシュ値で求められるようにするクラス
    /// </summary>
    [Serializable()]
    public class SoulNodeHistory
    {

        //
        // --- Protected field
        //
        #region Fields(Protected)
        /// <summary>
        /// ノードの値
        /// </summary>
        protected SoulOfGraphics _nodeValue;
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
        public SoulNodeHistory(SoulOfGraphics nodeValue)
        {
            _nodeValue = nodeValue;

            DateTime _dt = DateTime.Now;

            // The same culture-dependent timestamp format as NodeHistory.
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
                // Reads ID without a null check, so a non-null node is required here.
                // NodeHistory.NodeKey returns null in that case instead.
                string _str = _time + " " + _nodeValue.ID;

                return _str;
            }
        }
        /// <summary>
        /// ノードの値を得る
        /// </summary>
        public SoulOfGraphics NodeValue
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
                return !(_nodeValue == null);
            }
        }
        #endregion Property for Public
    }

    // --------------------------------
    // --------------------------------
    // SoulNodeHistoryList
    // NodeHistoryを保持するためのリスト
    // NodeHistoryListに対して処理を行う
    //

    /// <summary>
    /// リスト
    /// </summary>
    [Serializable()]
    public class SoulNodeHistoryList : List<SoulNodeHistory>
    {

        //
        // --- Protected field
        //
        #region Fields(Protected)
        /// <summary>
        /// Nodeの現在位置
        /// </summary>
        protected int _currentPos;
        /// <summary>
        /// Upper limit on the entries that Add keeps. NodeHistoryList uses the literal 50 for the
        /// same purpose.
        /// </summary>
        private int _maxHistroryCount = 50;
        #endregion Fields(Protected)

        //
        // --- Constractor
        //
        #region Constractor
        /// <summary>
        /// Constractor
        /// </summary>
        public SoulNodeHistoryList()
            : base()
        {
            // 現在位置を初期化する
            _currentPos = -1;
        }
        #endregion Constractor

        //
        // --- Public Property
        //
        #region Property for Public
        public int CurrentPos
        {
            get
            {
                return _currentPos;
            }
            set
            {
                // Ignores bad input without raising an error. An index below 0, an index past the
                // last entry, or an index whose entry has a null node leaves _currentPos
                // unchanged.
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
        public new void Add(SoulNodeHistory nodeHistory)
        {
            // ----
            // 現在位置の一の以降の履歴を破棄する

            for (int _index = this.Count - 1; _index >= _currentPos + 1; _index--)
            {
                // Removes every entry after the current one, working back from the end. With 5
                // entries and _currentPos 1, indices 4, 3 and 2 go, and the new entry lands at
                // index 2.
                this.RemoveAt(_index);
            }

            // ----
            // 要素を追加

            base.Add(nodeHistory);

            // ----
            // 過去50個までさかのぼれるようにヒストリを整理する

            int _exCount = this.Count - _maxHistroryCount;

            // With the cap at 50 and 51 entries, _exCount is 1, and index 0 is removed once. The
            // position is then set to the last entry.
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
        public void RemoveOthers(SoulOfGraphics rootNode, SoulOfGraphicsList alive)
        {
            // With an empty list there is nothing to remove, and _currentPos keeps its value.
            if (this.Count.Equals(0))
            {
                // ヒストリの要素が空の場合
                // 何もしない
                return;
            }

            // 範囲外の現在位置 を正規化
            if (this.CurrentPos > this.Count - 1)
            {
                this.CurrentPos = this.Count - 1;
            }

            // 現在位置を記憶する
            SoulNodeHistory _tmpCurrenHistory = this[this.CurrentPos];

            // Entries are kept if they hold the root node or a node in the alive list, and all
            // others are removed.
            this.RemoveAll(delegate(SoulNodeHistory target)
            {
                // Object.Equals accepts a null NodeValue, so unlike NodeHistoryList, an entry with
                // a null node is not kept automatically. It stays only if it passes the same root
                // and alive tests as any other entry.
                return (
                    (!Object.Equals(target.NodeValue, rootNode))
                    && (!alive.Contains(target.NodeValue))
                    );
            }
            );
            // ---- 
            // 現在位置を戻す
            // 
            // 現在位置の移動を行いたいが、要素の最後は現在位置判定が行われていないので
            // このままだと、現在位置が最末尾以降に移動してしまう

            int _index = this.FindIndex(
                delegate(SoulNodeHistory target)
                {
                    // SoulNodeHistory does not override Equals, so this finds the exact entry
                    // object remembered before RemoveAll ran.
                    return target.Equals(_tmpCurrenHistory);
                }
            );
            // If the current entry was removed, _currentPos moves to the last entry.
            if (_index >= 0)
            {
                // 一致するデータが見つかった場合
                // index位置に現在位置は移されている

                this._currentPos = _index;
            }
            else
            {
                // Written straight to the field, bypassing the setter's checks. If every entry was
                // removed, this gives -1, the same value a new list starts with.
                this._currentPos = this.Count - 1;
            }
        }
        #endregion 生きていないNodeを消去する

        #region 未来への移動
        /// <summary>
        /// 未来への移動
        /// </summary>
        public SoulOfGraphics MoveToNextNode()
        {
            // 返却する値
            SoulOfGraphics _tmpNodeValue = null;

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
        #endregion 未来への移動

        #region 過去への移動
        /// <summary>
        /// 過去への移動
        /// </summary>
        public SoulOfGraphics MoveToBeforeNode()
        {
            // 返却する値
            SoulOfGraphics _tmpNodeValue = null;

            if (this.Count == 0)
            {
                return _tmpNodeValue;
            }

            int _index;

            // Scans backward for the nearest entry whose node is non-null. When _currentPos is 0
            // or -1, the loop never runs.
            for (_index = _currentPos - 1; _index >= 0; _index--)
            {
                if (this[_index].Valid == true)
                {
                    break;
                }
            }
            // When _index falls below 0, no valid entry lies behind. Null is returned and
            // _currentPos is unchanged.
            if (_index >= 0)
            {
                // 指定した時間より過去又は等しいデータがあれば
                _tmpNodeValue = this[_index].NodeValue;

                _currentPos = _index;
            }

            return _tmpNodeValue;
        }
        #endregion 過去への移動
        #endregion Method for Public
    }
}
