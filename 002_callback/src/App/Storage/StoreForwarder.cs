/*
 * Adapts a RecordStore to the RecordBase interface by passing each get and set of stamp, label,
 * index, offset, limit and capacity straight to the wrapped store. Nothing is cached, so reads
 * reflect the store's current values and writes reach it immediately.
 */
using App.Storage;

namespace App.Storage
{
    internal class StoreForwarder : RecordBase
    {
        /// <summary>
        /// This is the only state: every override goes through this reference, and it is assigned
        /// only in the constructor.
        /// </summary>
        private RecordStore _store;

        /// <summary>
        /// The store is not checked for null, so a null argument fails with a
        /// NullReferenceException on the first forwarded call rather than here.
        /// </summary>
        public StoreForwarder(RecordStore store)
        {
            _store = store;
        }

        public override long GetStamp()
        {
            return this._store.GetStamp();
        }

        public override void SetStamp(long value)
        {
            this._store.SetStamp(value);
        }

        public override string GetLabel()
        {
            return this._store.GetLabel();
        }

        public override void SetLabel(string value)
        {
            this._store.SetLabel(value);
        }

        public override int GetIndex()
        {
            return this._store.GetIndex();
        }

        public override void SetIndex(int value)
        {
            this._store.SetIndex(value);
        }

        public override long GetOffset()
        {
            return this._store.GetOffset();
        }

        public override void SetOffset(long value)
        {
            this._store.SetOffset(value);
        }

        public override long GetLimit()
        {
            return this._store.GetLimit();
        }

        public override void SetLimit(long value)
        {
            this._store.SetLimit(value);
        }

        public override long GetCapacity()
        {
            return this._store.GetCapacity();
        }

        /// <summary>
        /// There is no range check here, so the value reaches RecordStore unchanged.
        /// </summary>
        public override void SetCapacity(long value)
        {
            this._store.SetCapacity(value);
        }
    }
}
