using System;
using System.Collections;
namespace callback.TorbeLor
{
    // The object passed into the NFSRename event handler.
    public class NFSRenameEventArgs : EventArgs
    {

		#region Properties

        internal string Charset;


        // The ID of the client connection.
        public string ConnectionId
        {
            get { return _ConnectionId; }
        }
        internal string _ConnectionId;


        // The original full path and name of the file.
        public string OldPath
        {
            get { return _OldPath; }
        }
        internal string _OldPath;


        // The new full path and name of the file.
        public string NewPath
        {
            get { return _NewPath; }
        }
        internal string _NewPath;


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
	
    // Object pool for NFSRenameEventArgs
    internal class NFSRenameEventArgsPool
    {
        private ArrayList items;
        private int maxPoolItems = 4;

        public NFSRenameEventArgsPool()
        {
            // The cap is twice the processor count, replacing the initial value of 4.
            maxPoolItems = Environment.ProcessorCount * 2;
            items = new ArrayList(maxPoolItems);
        }

        public NFSRenameEventArgs Take()
        {
            lock (items)
            {
                if (items.Count > 0)
                {
                    // Pooled objects keep the old and new paths of the last rename until they are
                    // assigned again.
                    NFSRenameEventArgs result = (NFSRenameEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return result;
                }
                return new NFSRenameEventArgs();
            }
        }

        public void Return(NFSRenameEventArgs obj)
        {
            lock (items)
            {
                // Once the cap is reached the returned object is left for the garbage collector.
                if (items.Count < maxPoolItems)
                {
                    items.Add(obj);
                }
            }
        }
    } // class NFSRenameEventArgsPool
	
	#endregion Event Args Pool
		
} // namespace callback.TorbeLor
