/*
 * Mutable record of a priority, five long values and two strings, each behind a virtual getter and
 * setter so a subclass can serve or store them elsewhere. Clone copies every field through the
 * getters into a new ExtendedRecord, and GetNote returns null.
 */
namespace CbfFilter {
    public class ExtendedRecord {
        private int _priority;
        private long _start;
        /// <summary>
        /// Both strings start empty, not null; the setters store null if given it, and Clone passes
        /// that on.
        /// </summary>
        private string _name = "";
        private long _end;
        private long _weight;
        private string _tag = "";
        private long _rank;
        private long _extent;
        private long _mark;
        public virtual int GetPriority() {
            return _priority;
        }
        public virtual void SetPriority(int value) {
            _priority = value;
        }
        public virtual long GetStart() {
            return _start;
        }
        public virtual void SetStart(long value) {
            _start = value;
        }
        public virtual string GetName() {
            return _name;
        }
        public virtual void SetName(string value) {
            _name = value;
        }
        public virtual long GetEnd() {
            return _end;
        }
        public virtual void SetEnd(long value) {
            _end = value;
        }
        public virtual long GetWeight() {
            return _weight;
        }
        public virtual void SetWeight(long value) {
            _weight = value;
        }
        public virtual string GetTag() {
            return _tag;
        }
        public virtual void SetTag(string value) {
            _tag = value;
        }
        public virtual long GetRank() {
            return _rank;
        }
        public virtual void SetRank(long value) {
            _rank = value;
        }
        public virtual long GetExtent() {
            return _extent;
        }
        public virtual void SetExtent(long value) {
            _extent = value;
        }
        public virtual long GetMark() {
            return _mark;
        }
        public virtual void SetMark(long value) {
            _mark = value;
        }
        /// <summary>
        /// The result is always a plain ExtendedRecord, even for a subclass instance, holding a
        /// snapshot of what the virtual getters return now; ints, longs and immutable strings mean
        /// later changes to either object do not reach the other.
        /// </summary>
        public virtual object Clone() {
            ExtendedRecord copy = new ExtendedRecord();
            copy.SetPriority(GetPriority());
            copy.SetStart(GetStart());
            copy.SetName(GetName());
            copy.SetEnd(GetEnd());
            copy.SetWeight(GetWeight());
            copy.SetTag(GetTag());
            copy.SetRank(GetRank());
            copy.SetExtent(GetExtent());
            copy.SetMark(GetMark());
            return copy;
        }
        public virtual string GetNote() {
            return null;
        }
    }
}
