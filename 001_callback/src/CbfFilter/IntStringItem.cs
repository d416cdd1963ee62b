/*
 * Live view of one registry slot entry: value and text go straight to the registry at the index
 * given at construction, with no local copy.
 */
namespace CbfFilter {
    internal class IntStringItem : IntStringRecord {
        private CbRegistry _registry;
        private int _index = -1;
        public IntStringItem(CbRegistry registry, int index) {
            _registry = registry;
            _index = index;
        }
        public override int GetValue() {
            return _registry.ReadSlotValue(_index);
        }
        public override void SetValue(int value) {
            _registry.WriteSlotValue(_index, value);
        }
        public override string GetText() {
            return _registry.ReadSlotName(_index);
        }
        public override void SetText(string value) {
            _registry.WriteSlotName(_index, value);
        }
    }
}
