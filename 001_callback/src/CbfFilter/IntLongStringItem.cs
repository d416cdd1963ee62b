/*
 * Live view of one registry flag entry: the code, size and title accessors read and write the
 * registry at the index fixed at construction, so nothing is held locally and a change shows at
 * once in every view of that index.
 */
namespace CbfFilter {
    internal class IntLongStringItem : IntLongStringRecord {
        private CbRegistry _registry;
        private int _index = -1;
        public IntLongStringItem(CbRegistry registry, int index) {
            _registry = registry;
            _index = index;
        }
        public override int GetCode() {
            return _registry.ReadFlagValue(_index);
        }
        public override void SetCode(int value) {
            _registry.WriteFlagValue(_index, value);
        }
        public override long GetSize() {
            return _registry.ReadSlotLong(_index);
        }
        public override void SetSize(long value) {
            _registry.WriteSlotLong(_index, value);
        }
        public override string GetTitle() {
            return _registry.ReadSlotText(_index);
        }
        public override void SetTitle(string value) {
            _registry.WriteSlotText(_index, value);
        }
    }
}
