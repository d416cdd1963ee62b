using System;
using System.Collections;
namespace callback.TorbeLor
{
    // The object passed into the NFSUTime event handler.
    public class NFSUTimeEventArgs : EventArgs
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
        public IntPtr FileContext
        {
            get { return _FileContext; }
        }

        // The new last access time.
        public DateTime ATime
        {
            get { return _ATime; }
        }
        /// <summary>
        /// Defaults to the file-time epoch, 1601-01-01 UTC, so an unassigned time reads as that
        /// date rather than DateTime.MinValue.
        /// </summary>
        internal DateTime _ATime = DateTime.FromFileTimeUtc(0);


        // The new last modification time.
        public DateTime MTime
        {
            get { return _MTime; }
        }
        /// <summary>
        /// Same file-time epoch default as ATime when no value has been assigned.
        /// </summary>
        internal DateTime _MTime = DateTime.FromFileTimeUtc(0);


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
	
    // Object pool for NFSUTimeEventArgs
    internal class NFSUTimeEventArgsPool
    {
        private ArrayList items;
        private int maxPoolItems = 4;

        public NFSUTimeEventArgsPool()
        {
            // The cap is twice the processor count, overriding the initial 4.
            maxPoolItems = Environment.ProcessorCount * 2;
            items = new ArrayList(maxPoolItems);
        }

        public NFSUTimeEventArgs Take()
        {
            lock (items)
            {
                if (items.Count > 0)
                {
                    // A reused object keeps the previous times and owner until they are assigned
                    // again.
                    NFSUTimeEventArgs result = (NFSUTimeEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return result;
                }
                return new NFSUTimeEventArgs();
            }
        }

        public void Return(NFSUTimeEventArgs obj)
        {
            lock (items)
            {
                // Returned objects past the cap are discarded.
                if (items.Count < maxPoolItems)
                {
                    items.Add(obj);
                }
            }
        }
    } // class NFSUTimeEventArgsPool
	
	#endregion Event Args Pool
		
} // namespace callback.TorbeLor
