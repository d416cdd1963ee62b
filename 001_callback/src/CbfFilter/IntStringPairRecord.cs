/*
 * Mutable record of a string key, an int number and a string remark behind virtual accessors, so a
 * subclass can redirect storage; Clone copies all three into a new IntStringPairRecord and GetNote
 * returns null.
 */
namespace CbfFilter {
    public class IntStringPairRecord {
        private string _key = "";
        private int _number;
        private string _remark = "";
        public virtual string GetKey() {
            return _key;
        }
        public virtual void SetKey(string value) {
            _key = value;
        }
        public virtual int GetNumber() {
            return _number;
        }
        public virtual void SetNumber(int value) {
            _number = value;
        }
        public virtual string GetRemark() {
            return _remark;
        }
        public virtual void SetRemark(string value) {
            _remark = value;
        }
        /// <summary>
        /// Copies through the virtual getters, so the result is a detached base-class snapshot even
        /// when called on a subclass.
        /// </summary>
        public virtual object Clone() {
            IntStringPairRecord copy = new IntStringPairRecord();
            copy.SetKey(GetKey());
            copy.SetNumber(GetNumber());
            copy.SetRemark(GetRemark());
            return copy;
        }
        public virtual string GetNote() {
            return null;
        }
    }
}
