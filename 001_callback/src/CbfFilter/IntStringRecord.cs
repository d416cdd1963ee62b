/*
 * Mutable int and text pair behind virtual accessors that IntStringItem overrides to use registry
 * storage; unlike its sibling records it ends with GetLabel, which returns null.
 */
namespace CbfFilter {
    public class IntStringRecord {
        private int _value;
        public virtual int GetValue() {
            return _value;
        }
        public virtual void SetValue(int value) {
            _value = value;
        }
        private string _text = "";
        public virtual string GetText() {
            return _text;
        }
        public virtual void SetText(string value) {
            _text = value;
        }
        /// <summary>
        /// Cloning a registry-backed item yields a detached snapshot.
        /// </summary>
        public virtual object Clone() {
            IntStringRecord copy = new IntStringRecord();
            copy.SetValue(GetValue());
            copy.SetText(GetText());
            return copy;
        }
        public virtual string GetLabel() {
            return null;
        }
    }
}
