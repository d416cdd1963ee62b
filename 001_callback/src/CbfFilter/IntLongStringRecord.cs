/*
 * Mutable record of an int code, a long size and a string title behind virtual accessors, which
 * IntLongStringItem overrides to use registry storage instead of these fields.
 */
namespace CbfFilter {
    public class IntLongStringRecord {
        private int _code;
        private long _size;
        public virtual int GetCode() {
            return _code;
        }
        public virtual void SetCode(int value) {
            _code = value;
        }
        public virtual long GetSize() {
            return _size;
        }
        public virtual void SetSize(long value) {
            _size = value;
        }
        private string _title = "";
        public virtual string GetTitle() {
            return _title;
        }
        public virtual void SetTitle(string value) {
            _title = value;
        }
        /// <summary>
        /// Because the getters are virtual, cloning an IntLongStringItem yields a detached base
        /// record holding the registry's current values.
        /// </summary>
        public virtual object Clone() {
            IntLongStringRecord copy = new IntLongStringRecord();
            copy.SetCode(GetCode());
            copy.SetSize(GetSize());
            copy.SetTitle(GetTitle());
            return copy;
        }
        public virtual string GetNote() {
            return null;
        }
    }
}
