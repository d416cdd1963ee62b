/*
 * Plain record holding an index and a label behind virtual accessors, so a subclass can serve them
 * from other storage; Clone copies both through the getters into a new BasicRecord.
 */
namespace CbfFilter {
    public class BasicRecord {
        private int _index;
        public virtual int GetIndex() {
            return _index;
        }
        public virtual void SetIndex(int value) {
            _index = value;
        }
        /// <summary>
        /// Starts empty rather than null; the setter stores whatever it is given, null included.
        /// </summary>
        private string _label = "";
        public virtual string GetLabel() {
            return _label;
        }
        public virtual void SetLabel(string value) {
            _label = value;
        }
        public virtual object Clone() {
            BasicRecord copy = new BasicRecord();
            copy.SetIndex(GetIndex());
            copy.SetLabel(GetLabel());
            return copy;
        }
        public virtual string GetNote() {
            return null;
        }
    }
}
