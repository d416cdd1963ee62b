using System;
using System.Collections;
namespace callback.TorbeLor
{
    // The object passed into the NFSReadLink event handler.
    public class NFSReadLinkEventArgs : EventArgs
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

        // Data buffer.
        public byte[] BufferB
        {
            get { return _BufferB; }
        }
        internal byte[] _BufferB;

        /// <summary>
        /// Decodes BufferB with Charset on every read, so each access builds a new string; read
        /// BufferB directly to avoid repeated decoding.
        /// </summary>
        public string Buffer
        {
            get { return App.SystemUtilities.TextCodec.FromBytes(this.BufferB, this.Charset); }
        }

        // The length.
        public int Count
        {
            get { return _Count; }
            set { _Count = value; }
        }
        internal int _Count;


        // The postion in the file.
        public long Offset
        {
            get { return _Offset; }
        }
        internal long _Offset;


        // Set to True when the end of file is reached; otherwise set to False.
        public bool Eof
        {
            get { return _Eof; }
            set { _Eof = value; }
        }
        internal bool _Eof;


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
	
    internal class NFSReadLinkEventArgsPool
    {
        private ArrayList items;
        private int maxPoolItems = 4;

        public NFSReadLinkEventArgsPool()
        {
            // Sized to twice the processor count, for example 4 processors give a cap of 8 pooled
            // objects.
            maxPoolItems = Environment.ProcessorCount * 2;
            items = new ArrayList(maxPoolItems);
        }

        public NFSReadLinkEventArgs Take()
        {
            lock (items)
            {
                if (items.Count > 0)
                {
                    // A reused object still holds the values of its previous request; callers must
                    // overwrite every field before raising the event.
                    NFSReadLinkEventArgs result = (NFSReadLinkEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return result;
                }
                return new NFSReadLinkEventArgs();
            }
        }

        public void Return(NFSReadLinkEventArgs obj)
        {
            lock (items)
            {
                // Objects beyond the cap are discarded rather than stored, bounding memory held by
                // idle arguments.
                if (items.Count < maxPoolItems)
                {
                    items.Add(obj);
                }
            }
        }
    } // class NFSReadLinkEventArgsPool
	
	#endregion Event Args Pool
		
} // namespace callback.TorbeLor
