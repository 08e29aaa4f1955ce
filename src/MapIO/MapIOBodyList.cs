/*
 * A string-keyed sorted collection of MapIOBody entries that keeps the MapIOManager passed to its
 * constructor.
 */
namespace MapIO {

    public class MapIOBodyList : System.Collections.Generic.SortedList<string, MapIOBody> {

        private MapIOManager _manager;

        public MapIOBodyList(MapIOManager manager) {
            _manager = manager;
        }

        public MapIOManager Manager { get { return _manager; } }

    }

}
