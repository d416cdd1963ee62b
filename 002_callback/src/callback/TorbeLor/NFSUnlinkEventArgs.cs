using System;
using System.Collections;
namespace callback.TorbeLor
{
    // The object passed into the NFSUnlink event handler.
    public class NFSUnlinkEventArgs : EventArgs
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
	
    // Object pool for NFSUnlinkEventArgs
    internal class NFSUnlinkEventArgsPool
    {
        private ArrayList items;
        private int maxPoolItems = 4;

        public NFSUnlinkEventArgsPool()
        {
            // The pool keeps at most twice the processor count of idle objects.
            maxPoolItems = Environment.ProcessorCount * 2;
            items = new ArrayList(maxPoolItems);
        }

        public NFSUnlinkEventArgs Take()
        {
            lock (items)
            {
                if (items.Count > 0)
                {
                    // Last-in first-out reuse; stale fields from the prior call remain until
                    // assigned.
                    NFSUnlinkEventArgs result = (NFSUnlinkEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return result;
                }
                return new NFSUnlinkEventArgs();
            }
        }

        public void Return(NFSUnlinkEventArgs obj)
        {
            lock (items)
            {
                // Objects returned to a full pool are dropped.
                if (items.Count < maxPoolItems)
                {
                    items.Add(obj);
                }
            }
        }
    } // class NFSUnlinkEventArgsPool
	
	#endregion Event Args Pool
		
} // namespace callback.TorbeLor
