using System;
using System.Collections;
namespace callback.TorbeLor
{
    // The object passed into the NFSWrite event handler.
    public class NFSWriteEventArgs : EventArgs
    {

		#region Properties

        internal string Charset;


        // The ID of the client connection.
        public string ConnectionId
        {
            get { return _ConnectionId; }
        }
        internal string _ConnectionId;


        // The full path and name of the file being written.
        public string Path
        {
            get { return _Path; }
        }
        internal string _Path;


        // The context of the file.
        internal IntPtr _FileContext = IntPtr.Zero;
        public IntPtr FileContext
        {
            get { return _FileContext; }
        }

        // The postion in the file to begin writing to.
        public long Offset
        {
            get { return _Offset; }
        }
        internal long _Offset;


        // The data to write out.
        public byte[] BufferB
        {
            get { return _BufferB; }
        }
        internal byte[] _BufferB;

        public string Buffer
        {
            // Decodes BufferB with Charset on each access; use BufferB when the raw bytes are
            // needed or to avoid repeated decoding.
            get { return App.SystemUtilities.TextCodec.FromBytes(this.BufferB, this.Charset); }
        }

        // The amount of data written out.
        public int Count
        {
            get { return _Count; }
            set { _Count = value; }
        }
        internal int _Count;


        // A hint for how the data should be written.
        public int Stable
        {
            get { return _Stable; }
            set { _Stable = value; }
        }
        internal int _Stable;


        // The ID of the client process that created the connection.
        public int OwnerId
        {
            get { return _OwnerId; }
        }
        internal int _OwnerId;


        // The result of the event.
        public int Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
        internal int _Result;

		#endregion Properties

	}

	#region Event Args Pool
	
    // Object pool for NFSWriteEventArgs
    internal class NFSWriteEventArgsPool
    {
        private ArrayList items;
        private int maxPoolItems = 4;

        public NFSWriteEventArgsPool()
        {
            // Cap of twice the processor count; the initializer value is always replaced.
            maxPoolItems = Environment.ProcessorCount * 2;
            items = new ArrayList(maxPoolItems);
        }

        public NFSWriteEventArgs Take()
        {
            lock (items)
            {
                if (items.Count > 0)
                {
                    // The pooled object still references the previous data buffer until a new one
                    // is assigned.
                    NFSWriteEventArgs result = (NFSWriteEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return result;
                }
                return new NFSWriteEventArgs();
            }
        }

        public void Return(NFSWriteEventArgs obj)
        {
            lock (items)
            {
                // Objects returned to a full pool are dropped and not reused.
                if (items.Count < maxPoolItems)
                {
                    items.Add(obj);
                }
            }
        }
    } // class NFSWriteEventArgsPool
	
	#endregion Event Args Pool
		
} // namespace callback.TorbeLor
