/*
 * Presents the registry's flag entries as a non-generic IList whose elements are IntLongStringItem
 * views made per access. The count lives in the registry through ReadFlagCount and WriteFlagCount,
 * and each entry spans three parallel arrays, a flag value, a slot long and a slot text, which
 * Insert and RemoveAt shift together. Enumeration uses ListItemEnumerator, which rereads Count on
 * each step.
 */
using FilterRules;
using System;
using System.Collections;
namespace CbfFilter {
    internal class LongStringItemList : IList, ICollection, IEnumerable {
        private CbRegistry _registry;
        internal LongStringItemList(CbRegistry registry) {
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
                return new IntLongStringItem (_registry, index);
            }
            set {
            }
        }
        /// <summary>
        /// Returns the old count, the index of the new last entry: count 5 becomes 6 and 5 is
        /// returned.
        /// </summary>
        public int Add(object value) {
            int count = _registry.ReadFlagCount();
            _registry.WriteFlagCount(count + 1);
            return count;
        }
        public void Clear() {
            _registry.WriteFlagCount(0);
        }
        public bool Contains(object value) {
            throw new RegistryException(702, "Not implemented.");
        }
        public int IndexOf(object value) {
            throw new RegistryException(702, "Not implemented.");
        }
        /// <summary>
        /// An index equal to the old count is allowed; copying from the top down moves each entry
        /// before it is overwritten, e.g. count 2, Insert(0) copies 1 to 2, then 0 to 1.
        /// </summary>
        public void Insert(int index, object value) {
            int count = _registry.ReadFlagCount() + 1;
            if (index < 0 || index >= count) {
                return;
            }
            _registry.WriteFlagCount(count);
            for (int i = count - 1; i > index; i --) {
                _registry.WriteFlagValue(i, _registry.ReadFlagValue(i - 1));
                _registry.WriteSlotLong(i, _registry.ReadSlotLong(i - 1));
                _registry.WriteSlotText(i, _registry.ReadSlotText(i - 1));
            }
        }
        public void Remove(object value) {
            throw new RegistryException(702, "Not implemented.");
        }
        /// <summary>
        /// Out-of-range indexes return without change; count 3, RemoveAt(1) copies 2 to 1, then
        /// sets the count to 2.
        /// </summary>
        public void RemoveAt(int index) {
            int count = _registry.ReadFlagCount();
            if (index < 0 || index >= count) {
                return;
            }
            for (int i = index; i <= count - 2; i ++) {
                _registry.WriteFlagValue(i, _registry.ReadFlagValue(i + 1));
                _registry.WriteSlotLong(i, _registry.ReadSlotLong(i + 1));
                _registry.WriteSlotText(i, _registry.ReadSlotText(i + 1));
            }
            _registry.WriteFlagCount(count - 1);
        }
        public int Count {
            get {
                return _registry.ReadFlagCount();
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
