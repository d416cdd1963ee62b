/*
 * Presents the registry's slot entries as a non-generic IList whose elements are IntStringItem
 * views made per access. The count lives in the registry through ReadSlotCount and WriteSlotCount,
 * and each entry spans two parallel arrays, a value and a name, which Insert and RemoveAt shift
 * together. Enumeration uses ListItemEnumerator, which rereads Count on each step.
 */
using FilterRules;
using System;
using System.Collections;
namespace CbfFilter {
    internal class IntStringItemList : IList, ICollection, IEnumerable {
        private CbRegistry _registry;
        internal IntStringItemList(CbRegistry registry) {
            _registry = registry;
        }
        public bool IsFixedSize {
            get {
                return false;
            }
        }
        public bool IsReadOnly {
            get {
                return false;
            }
        }
        public object this[int index] {
            get {
                // No bounds check; every read returns a fresh view tied to this index.
                return new IntStringItem (_registry, index);
            }
            set {
            }
        }
        /// <summary>
        /// Returns the old count, the index of the new last slot: count 2 becomes 3 and 2 is
        /// returned.
        /// </summary>
        public int Add(object value) {
            int count = _registry.ReadSlotCount();
            _registry.WriteSlotCount(count + 1);
            return count;
        }
        public void Clear() {
            _registry.WriteSlotCount(0);
        }
        public bool Contains(object value) {
            throw new RegistryException(702, "Not implemented.");
        }
        public int IndexOf(object value) {
            throw new RegistryException(702, "Not implemented.");
        }
        /// <summary>
        /// An index equal to the old count is allowed; copying from the top down moves each entry
        /// before it is overwritten, e.g. count 3, Insert(0) copies 2 to 3, 1 to 2, 0 to 1.
        /// </summary>
        public void Insert(int index, object value) {
            int count = _registry.ReadSlotCount() + 1;
            if (index < 0 || index >= count) {
                return;
            }
            _registry.WriteSlotCount(count);
            for (int i = count - 1; i > index; i --) {
                _registry.WriteSlotValue(i, _registry.ReadSlotValue(i - 1));
                _registry.WriteSlotName(i, _registry.ReadSlotName(i - 1));
            }
        }
        public void Remove(object value) {
            throw new RegistryException(702, "Not implemented.");
        }
        /// <summary>
        /// Out-of-range indexes return without change; count 3, RemoveAt(0) copies 1 to 0 and 2 to
        /// 1, then sets the count to 2.
        /// </summary>
        public void RemoveAt(int index) {
            int count = _registry.ReadSlotCount();
            if (index < 0 || index >= count) {
                return;
            }
            for (int i = index; i <= count - 2; i ++) {
                _registry.WriteSlotValue(i, _registry.ReadSlotValue(i + 1));
                _registry.WriteSlotName(i, _registry.ReadSlotName(i + 1));
            }
            _registry.WriteSlotCount(count - 1);
        }
        public int Count {
            get {
                return _registry.ReadSlotCount();
            }
        }
        public bool IsSynchronized {
            get {
                return false;
            }
        }
        public object SyncRoot {
            get {
                throw new RegistryException(702, "Not implemented.");
            }
        }
        public void CopyTo(Array array, int index) {
            throw new RegistryException(702, "Not implemented.");
        }
        public IEnumerator GetEnumerator() {
            return new ListItemEnumerator(this);
        }
    }
}
