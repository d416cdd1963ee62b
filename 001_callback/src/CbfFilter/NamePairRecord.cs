/*
 * Mutable pair of primary and secondary strings behind virtual accessors, both starting empty;
 * Clone copies them into a new NamePairRecord and GetNote returns null.
 */
namespace CbfFilter {
    public class NamePairRecord {
        private string _primary = "";
        private string _secondary = "";
        public virtual string GetPrimary() {
            return _primary;
        }
        public virtual void SetPrimary(string value) {
            _primary = value;
        }
        public virtual string GetSecondary() {
            return _secondary;
        }
        public virtual void SetSecondary(string value) {
            _secondary = value;
        }
        /// <summary>
        /// Reads through the virtual getters, so a subclass instance clones into a plain base-class
        /// snapshot.
        /// </summary>
        public virtual object Clone() {
            NamePairRecord copy = new NamePairRecord();
            copy.SetPrimary(GetPrimary());
            copy.SetSecondary(GetSecondary());
            return copy;
        }
        public virtual string GetNote() {
            return null;
        }
    }
}
