/*
 * Walks any IList by index from 0 to Count minus 1, reading each element through the indexer.
 */
using System.Collections;
using System.Runtime.CompilerServices;
namespace CbfFilter {
    internal class ListItemEnumerator : IEnumerator {
        private int _position;
        private IList _list;
        public ListItemEnumerator(IList list) {
            _list = list;
            _position = - 1;
        }
        public object Current {
            get {
                return _list[_position];
            }
        }
        /// <summary>
        /// Count is read on every call, so entries added during the walk are visited and a shrunk
        /// list ends it early.
        /// </summary>
        public bool MoveNext() {
            if (_position < ((ICollection)_list).Count - 1) {
                _position ++;
                return true;
            }
            return false;
        }
        public void Reset() {
            _position = -1;
        }
    }
}
