using System;
using System.Collections;
namespace callback.TorbeLor
{
    // The object passed into the NFSUnlock event handler.
    public class NFSUnlockEventArgs : EventArgs
    {

		#region Properties

        internal string Charset;


        // The ID of the client connection.
        public string ConnectionId
        {
            get { return _ConnectionId; }
        }
        internal string _ConnectionId;


        // The full path and name of a file (including the mounted directory).
        public string Path
        {
            get { return _Path; }
        }
        internal string _Path;


        // The context of the file.
        internal IntPtr _FileContext = IntPtr.Zero;
        /// <summary>
        /// Zero by default; a pooled object may still hold the context of its previous use.
        /// </summary>
        public IntPtr FileContext
        {
            get { return _FileContext; }
        }

        // Indicates whether the requested lock is exclusive or shared.
        public int LockType
        {
            get { return _LockType; }
        }
        internal int _LockType;


        // The offset from the beginning of the file.
        public long LockOffset
        {
            get { return _LockOffset; }
        }
        internal long _LockOffset;


        // The length (in bytes) of the locked region.
        public long LockLen
        {
            get { return _LockLen; }
        }
        internal long _LockLen;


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
	
    // Object pool for NFSUnlockEventArgs
    internal class NFSUnlockEventArgsPool
    {
        private ArrayList items;
        private int maxPoolItems = 4;

        public NFSUnlockEventArgsPool()
        {
            // Twice the processor count, e.g. 16 on an 8-core machine, caps idle objects.
            maxPoolItems = Environment.ProcessorCount * 2;
            items = new ArrayList(maxPoolItems);
        }

        public NFSUnlockEventArgs Take()
        {
            lock (items)
            {
                if (items.Count > 0)
                {
                    // Reused objects still hold the previous lock range and owner until
                    // reassigned.
                    NFSUnlockEventArgs result = (NFSUnlockEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return result;
                }
                return new NFSUnlockEventArgs();
            }
        }

        public void Return(NFSUnlockEventArgs obj)
        {
            lock (items)
            {
                // Beyond the cap, returned objects are left for collection.
                if (items.Count < maxPoolItems)
                {
                    items.Add(obj);
                }
            }
        }
    } // class NFSUnlockEventArgsPool
	
	#endregion Event Args Pool
		
} // namespace callback.TorbeLor
