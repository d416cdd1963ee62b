/*
 * Live view of one registry limit entry: level, timestamp and caption go straight to the registry
 * at the index given at construction, so nothing is cached and changes show at once in every view
 * of that index.
 */
namespace CbfFilter {
    internal class TimedStringItem : TimedStringRecord {
        private CbRegistry _registry;
        private int _index = -1;
        public TimedStringItem(CbRegistry registry, int index) {
            _registry = registry;
            _index = index;
        }
        public override int GetLevel() {
            return _registry.ReadLimitValue(_index);
        }
        public override void SetLevel(int value) {
            _registry.WriteLimitValue(_index, value);
        }
        public override long GetTimestamp() {
            return _registry.ReadLimitLong(_index);
        }
        public override void SetTimestamp(long value) {
            _registry.WriteLimitLong(_index, value);
        }
        public override string GetCaption() {
            return _registry.ReadLabel(_index);
        }
        public override void SetCaption(string value) {
            _registry.WriteLabel(_index, value);
        }
    }
}
