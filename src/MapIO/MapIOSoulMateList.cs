/*
 * Sorted, string-keyed collection of MapIOSoulMate entries that also keeps the MapIOManager it was
 * built with.
 */
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization.Formatters.Soap;
using SoulLinkMap;

namespace MapIO
{
    public class MapIOSoulMateList : SortedList<string, MapIOSoulMate>
    {
        #region Field

        /// <summary>
        /// Assigned only in the constructor and exposed without a setter, so it is fixed for the
        /// list's lifetime.
        /// </summary>
        private MapIOManager _manager;

        #endregion

        #region Constructor

        public MapIOSoulMateList(MapIOManager manager)
        {
            this._manager = manager;
        }

        #endregion

        #region Accessor

        public MapIOManager Manager
        {
            get
            {
                return _manager;
            }
        }

        #endregion
    }
}
