/*
 * Presents the registry's limit entries as a non-generic IList whose elements are TimedStringItem
 * views made per access. The count lives in the registry through ReadLimit and WriteLimit, and
 * each entry spans three parallel registry arrays, an int, a long and a label, which Insert and
 * RemoveAt shift together. Enumeration goes through ListItemEnumerator, which rereads Count on
 * each step.
 */
using FilterRules;
using System;
using System.Collections;
namespace CbfFilter {
    internal class ExtendedItemList : IList, ICollection, IEnumerable {
        private CbRegistry _registry;
        internal ExtendedItemList(CbRegistry registry) {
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
                // No bounds check: each read makes a new view whose accessors go straight to the
                // registry at this index.
                return new TimedStringItem (_registry, index);
            }
            set {
            }
        }
        /// <summary>
        /// Returns the old count, the index of the new last entry: count 3 becomes 4 and 3 is
        /// returned.
        /// </summary>
        public int Add(object value) {
            int count = _registry.ReadLimit();
            _registry.WriteLimit(count + 1);
            return count;
        }
        public void Clear() {
            _registry.WriteLimit(0);
        }
        public bool Contains(object value) {
            throw new RegistryException(702, "Not implemented.");
        }
        public int IndexOf(object value) {
            throw new RegistryException(702, "Not implemented.");
        }
        /// <summary>
        /// An index equal to the old count is accepted; copying from the top down moves each entry
        /// before it is overwritten, e.g. count 3, Insert(1) copies 2 to 3, then 1 to 2.
        /// </summary>
        public void Insert(int index, object value) {
            int count = _registry.ReadLimit() + 1;
            if (index < 0 || index >= count) {
                return;
            }
            _registry.WriteLimit(count);
            for (int i = count - 1; i > index; i --) {
                _registry.WriteLimitValue(i, _registry.ReadLimitValue(i - 1));
                _registry.WriteLimitLong(i, _registry.ReadLimitLong(i - 1));
                _registry.WriteLabel(i, _registry.ReadLabel(i - 1));
            }
        }
        public void Remove(object value) {
            throw new RegistryException(702, "Not implemented.");
        }
        /// <summary>
        /// Out-of-range indexes return without change; count 4, RemoveAt(1) copies 2 to 1 and 3 to
        /// 2, then sets the count to 3.
        /// </summary>
        public void RemoveAt(int index) {
            int count = _registry.ReadLimit();
            if (index < 0 || index >= count) {
                return;
            }
            for (int i = index; i <= count - 2; i ++) {
                _registry.WriteLimitValue(i, _registry.ReadLimitValue(i + 1));
                _registry.WriteLimitLong(i, _registry.ReadLimitLong(i + 1));
                _registry.WriteLabel(i, _registry.ReadLabel(i + 1));
            }
            _registry.WriteLimit(count - 1);
        }
        public int Count {
            get {
                return _registry.ReadLimit();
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
