/*
 * Mutable record of a kind code, six long values and two strings, each behind a virtual getter and
 * setter so a subclass can serve or store them elsewhere. Clone copies every field through the
 * getters into a new LargeRecord, and GetNote returns null.
 */
namespace CbfFilter {
    public class LargeRecord {
        private int _kind;
        private long _offset;
        /// <summary>
        /// Title and path start empty, not null; the setters store null if given it, and Clone
        /// passes that on.
        /// </summary>
        private string _title = "";
        private long _length;
        private long _capacity;
        private string _path = "";
        private long _position;
        private long _size;
        private long _stamp;
        public virtual int GetKind() {
            return _kind;
        }
        public virtual void SetKind(int value) {
            _kind = value;
        }
        public virtual long GetOffset() {
            return _offset;
        }
        public virtual void SetOffset(long value) {
            _offset = value;
        }
        public virtual string GetTitle() {
            return _title;
        }
        public virtual void SetTitle(string value) {
            _title = value;
        }
        public virtual long GetLength() {
            return _length;
        }
        public virtual void SetLength(long value) {
            _length = value;
        }
        public virtual long GetCapacity() {
            return _capacity;
        }
        public virtual void SetCapacity(long value) {
            _capacity = value;
        }
        public virtual string GetPath() {
            return _path;
        }
        public virtual void SetPath(string value) {
            _path = value;
        }
        public virtual long GetPosition() {
            return _position;
        }
        public virtual void SetPosition(long value) {
            _position = value;
        }
        public virtual long GetSize() {
            return _size;
        }
        public virtual void SetSize(long value) {
            _size = value;
        }
        public virtual long GetStamp() {
            return _stamp;
        }
        public virtual void SetStamp(long value) {
            _stamp = value;
        }
        /// <summary>
        /// The result is always a plain LargeRecord, even for a subclass instance, holding a
        /// snapshot of what the virtual getters return now; ints, longs and immutable strings mean
        /// later changes to either object do not reach the other.
        /// </summary>
        public virtual object Clone() {
            LargeRecord copy = new LargeRecord();
            copy.SetKind(GetKind());
            copy.SetOffset(GetOffset());
            copy.SetTitle(GetTitle());
            copy.SetLength(GetLength());
            copy.SetCapacity(GetCapacity());
            copy.SetPath(GetPath());
            copy.SetPosition(GetPosition());
            copy.SetSize(GetSize());
            copy.SetStamp(GetStamp());
            return copy;
        }
        public virtual string GetNote() {
            return null;
        }
    }
}
