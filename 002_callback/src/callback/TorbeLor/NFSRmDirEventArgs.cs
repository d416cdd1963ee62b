using System;
using System.Collections;
namespace callback.TorbeLor
{
    // The object passed into the NFSRmDir event handler.
    public class NFSRmDirEventArgs : EventArgs
    {

		#region Properties

        internal string Charset;


        // The ID of the client connection.
        public string ConnectionId
        {
            get { return _ConnectionId; }
        }
        internal string _ConnectionId;


        // The full path and name of the directory to be removed.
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
	
    // Object pool for NFSRmDirEventArgs
    internal class NFSRmDirEventArgsPool
    {
        private ArrayList items;
        private int maxPoolItems = 4;

        public NFSRmDirEventArgsPool()
        {
            // Twice the processor count, so a 2-core machine keeps at most 4 pooled objects.
            maxPoolItems = Environment.ProcessorCount * 2;
            items = new ArrayList(maxPoolItems);
        }

        public NFSRmDirEventArgs Take()
        {
            lock (items)
            {
                if (items.Count > 0)
                {
                    // The most recently returned object is handed out first; its fields still hold
                    // the previous request.
                    NFSRmDirEventArgs result = (NFSRmDirEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return result;
                }
                return new NFSRmDirEventArgs();
            }
        }

        public void Return(NFSRmDirEventArgs obj)
        {
            lock (items)
            {
                // Extra objects past the cap are not kept.
                if (items.Count < maxPoolItems)
                {
                    items.Add(obj);
                }
            }
        }
    } // class NFSRmDirEventArgsPool
	
	#endregion Event Args Pool
		
} // namespace callback.TorbeLor
