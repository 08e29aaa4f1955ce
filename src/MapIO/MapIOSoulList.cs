/*
 * A string-keyed sorted collection of MapIOSoul entries that keeps a reference to the manager
 * passed at construction and exposes it read-only.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace MapIO
{
    /// <summary>
    /// マップIOコレクションクラスの定義
    /// </summary>
    public class MapIOSoulList : SortedList<string, MapIOSoul>
    {
        /// <summary>
        /// Assigned only in the constructor and never changed afterwards.
        /// </summary>
        private MapIOManager _manager;

        /// <summary>
        /// 指定したマネージャを所有者としてMapIOSoulListインスタンスを初期化する
        /// </summary>
        /// <param name="manager">所有者とするマネージャ</param>
        public MapIOSoulList(MapIOManager manager)
        {
            _manager = manager;
        }

        /// <summary>
        /// このリストの所有者であるマネージャの参照を返す
        /// </summary>
        public MapIOManager Manager
        {
            get { return _manager; }
        }
    }
}
