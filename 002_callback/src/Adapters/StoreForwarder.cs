/*
 * Implements RecordBase by handing every getter and setter straight to a BackingStore supplied at
 * construction, so reads and writes act on that store's state and this class keeps none of its
 * own.
 */
namespace Adapters
{
    internal class StoreForwarder : RecordBase
    {
        /// <summary>
        /// Assigned only in the constructor; a null store makes every accessor throw
        /// NullReferenceException.
        /// </summary>
        private BackingStore store;

        public StoreForwarder(BackingStore value)
        {
            store = value;
        }

        public override long GetPosition()
        {
            return store.GetPosition();
        }

        /// <summary>
        /// No range check happens here; the value reaches the store unchanged.
        /// </summary>
        public override void SetPosition(long value)
        {
            store.SetPosition(value);
        }

        public override string GetLabel()
        {
            return store.GetLabel();
        }

        public override void SetLabel(string value)
        {
            store.SetLabel(value);
        }

        public override int GetCount()
        {
            return store.GetCount();
        }


        public override void SetCount(int value)
        {
            store.SetCount(value);
        }


        public override long GetLength()
        {
            return store.GetLength();
        }

        public override void SetLength(long value)
        {
            store.SetLength(value);
        }


        public override long GetTimestamp()
        {
            return store.GetTimestamp();
        }

        public override void SetTimestamp(long value)
        {
            store.SetTimestamp(value);
        }

        public override long GetCapacity()
        {
            return store.GetCapacity();
        }

        /// <summary>
        /// Forwarded like the other setters, without checking it against the length or count.
        /// </summary>
        public override void SetCapacity(long value)
        {
            store.SetCapacity(value);
        }
    }
}
