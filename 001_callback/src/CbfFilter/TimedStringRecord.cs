/*
 * Mutable record of an int level, a long timestamp and a string caption behind virtual accessors,
 * which TimedStringItem overrides to use registry storage; GetNote returns null.
 */
namespace CbfFilter {
    public class TimedStringRecord {
        private int _level;
        private long _timestamp;
        public virtual int GetLevel() {
            return _level;
        }
        public virtual void SetLevel(int value) {
            _level = value;
        }
        public virtual long GetTimestamp() {
            return _timestamp;
        }
        public virtual void SetTimestamp(long value) {
            _timestamp = value;
        }
        private string _caption = "";
        public virtual string GetCaption() {
            return _caption;
        }
        public virtual void SetCaption(string value) {
            _caption = value;
        }
        /// <summary>
        /// Because the getters are virtual, cloning a TimedStringItem yields a detached base record
        /// holding the registry's current values.
        /// </summary>
        public virtual object Clone() {
            TimedStringRecord copy = new TimedStringRecord();
            copy.SetLevel(GetLevel());
            copy.SetTimestamp(GetTimestamp());
            copy.SetCaption(GetCaption());
            return copy;
        }
        public virtual string GetNote() {
            return null;
        }
    }
}
