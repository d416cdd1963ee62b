/*
 * Adapts a ValueHolder to RecordAccessBase by having each getter and setter override forward
 * directly to one holder method, so this class keeps no state of its own.
 */
namespace App.Accessors {
    class HolderForwarder : RecordAccessBase {
        ValueHolder holder;
        /// <summary>
        /// The holder is stored unchecked, so a null argument only fails, with a
        /// NullReferenceException, when an accessor is first called.
        /// </summary>
        public HolderForwarder(ValueHolder holder) => this.holder = holder;

        public override long GetPosition() => holder._di();
        public override void SetPosition(long value) => holder._ih(value);
        public override string GetTitle() => holder._UI();
        public override void SetTitle(string value) => holder._k(value);
        public override int GetCount() => holder._zF();
        public override void SetCount(int value) => holder._XL(value);
        public override long GetLength() => holder._fC();
        public override void SetLength(long value) => holder._Ti(value);
        public override long GetStamp() => holder._hA();
        public override void SetStamp(long value) => holder._Ht(value);
        public override long GetLimit() => holder._YL();
        public override void SetLimit(long value) => holder._4S(value);
    }
}
