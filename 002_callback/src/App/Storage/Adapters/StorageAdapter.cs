/*
 * Implements the StorageBase accessors by passing each get and set straight to a CacheNative
 * instance, pairing every base accessor with one native getter and setter and keeping no state of
 * its own.
 */
namespace App.Storage.Adapters
{
    internal class StorageAdapter : StorageBase
    {
        /// <summary>
        /// Set once by the constructor and never reassigned; every accessor reads or writes through
        /// it.
        /// </summary>
        private CacheNative _native;

        public StorageAdapter(CacheNative native)
        {
            this._native = native;
        }

        public override long GetBaseLong()
        {
            return this._native.GetSize();
        }

        public override void SetBaseLong(long value)
        {
            this._native.SetSize(value);
        }

        public override string GetText()
        {
            return this._native.GetLabel();
        }

        public override void SetText(string value)
        {
            this._native.SetLabel(value);
        }

        /// <summary>
        /// The count is the native flags value, returned without conversion.
        /// </summary>
        public override int GetCount()
        {
            return this._native.GetFlags();
        }

        public override void SetCount(int value)
        {
            this._native.SetFlags(value);
        }

        public override long GetLength()
        {
            return this._native.GetPosition();
        }

        public override void SetLength(long value)
        {
            this._native.SetPosition(value);
        }

        /// <summary>
        /// Offset is stored as the native deadline.
        /// </summary>
        public override long GetOffset()
        {
            return this._native.GetDeadline();
        }

        public override void SetOffset(long value)
        {
            this._native.SetDeadline(value);
        }

        /// <summary>
        /// Capacity is stored as the native version.
        /// </summary>
        public override long GetCapacity()
        {
            return this._native.GetVersion();
        }

        public override void SetCapacity(long value)
        {
            this._native.SetVersion(value);
        }
    }
}
