using System;
using System.Collections;
namespace callback.TorbeLor
{
    // The object passed into the NFSTruncate event handler.
    public class NFSTruncateEventArgs : EventArgs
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
        /// Zero unless the caller assigns a context; a reused object may still hold the last one.
        /// </summary>
        public IntPtr FileContext
        {
            get { return _FileContext; }
        }

        // The new size.
        public long Size
        {
            get { return _Size; }
        }
        internal long _Size;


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
	
    // Object pool for NFSTruncateEventArgs
    internal class NFSTruncateEventArgsPool
    {
        private ArrayList items;
        private int maxPoolItems = 4;

        public NFSTruncateEventArgsPool()
        {
            // Cap of twice the processor count; the field initializer of 4 never takes effect.
            maxPoolItems = Environment.ProcessorCount * 2;
            items = new ArrayList(maxPoolItems);
        }

        public NFSTruncateEventArgs Take()
        {
            lock (items)
            {
                if (items.Count > 0)
                {
                    // A reused object carries the previous Size, OwnerId and FileContext until
                    // they are overwritten.
                    NFSTruncateEventArgs result = (NFSTruncateEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return result;
                }
                return new NFSTruncateEventArgs();
            }
        }

        public void Return(NFSTruncateEventArgs obj)
        {
            lock (items)
            {
                // Full pool means the object is discarded, not queued.
                if (items.Count < maxPoolItems)
                {
                    items.Add(obj);
                }
            }
        }
    } // class NFSTruncateEventArgsPool
	
	#endregion Event Args Pool
		
} // namespace callback.TorbeLor
