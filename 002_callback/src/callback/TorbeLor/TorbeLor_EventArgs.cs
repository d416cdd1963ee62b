/*
 * Defines event-argument classes for file-system callbacks, each paired with a pool that recycles
 * instances so each callback can reuse one instead of allocating. Code in this assembly takes an
 * object from the matching pool, fills its internal underscore fields, and hands it to handlers
 * through public properties. Handlers read inputs through get-only properties and report back
 * through the few properties with setters. The object is then returned to its pool. Each pool
 * keeps a capped LIFO stack behind a lock, and a taken object may still hold values from its
 * previous use.
 */
using System;
using System.Net.Sockets;

namespace callback.TorbeLor
{
	#region CBFSMountEventArgsPool

	// MountEventArgs is relativly large so pool it instead of creating new on each callback
	// The pool is thread safe and can be shared between multiple TorbeLor components
	internal class CBFSMountEventArgsPool
	{
		/// <summary>
		/// Stack of idle instances; only the tail is touched, so Take and Return are constant time.
		/// The list is private and also serves as the lock object, so no outside code can hold this
		/// lock and stall the pool.
		/// </summary>
		private System.Collections.ArrayList items;
		/// <summary>
		/// The initial value of 4 never takes effect, because the constructor always replaces it
		/// before any Take or Return runs.
		/// </summary>
		private int maxPoolItems = 4;

		/// <summary>
		/// Sizes the cap from the core count, since roughly that many callbacks can run at once:
		/// with 8 logical processors the pool keeps up to 16 idle objects. Presizing the list to
		/// the cap means Add never has to grow its storage.
		/// </summary>
		public CBFSMountEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Pops the most recently returned instance, or builds a fresh one when the pool is empty.
		/// Nothing is cleared here, so the caller must set every field the handler will read.
		/// </summary>
		public CBFSMountEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					// LIFO order: after returning A and then B, the next Take yields B, then A,
					// then a new instance.
					CBFSMountEventArgs ret = (CBFSMountEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return ret;
				}
				else
				{
					// An empty pool never blocks or fails; it falls back to allocation. That
					// instance joins the pool only if it is later passed to Return.
					return new CBFSMountEventArgs();
				}
			}
		}

		/// <summary>
		/// Hands an instance back for reuse. The caller must stop using it afterwards, because
		/// another thread may receive it from Take at once. Returning the same object twice would
		/// store it twice, so two later Takes could share one instance.
		/// </summary>
		public void Return(CBFSMountEventArgs obj)
		{
			lock (items)
			{
				// When the pool already holds maxPoolItems objects, the returned one is simply not
				// kept and is left to the garbage collector. This bounds memory after a burst of
				// concurrent callbacks.
				if (items.Count < maxPoolItems)
				{
					items.Add(obj);
				}
			}
		}
	}
	#endregion
	#region CBFSOffloadReadFileEventArgs

	/// <summary>
	/// Arguments for an offload-read callback. Position, CopyLength, BufferLength, FileName and
	/// HandleInfo can only be read by handlers. TransferLength, TokenType, TokenLength,
	/// ResultFlags, the two contexts and ResultCode also have setters, so they are the values a
	/// handler can hand back.
	/// </summary>
	public class CBFSOffloadReadFileEventArgs : System.EventArgs
	{
		/// <summary>
		/// Internal only, with no public property; code in this assembly can set or read it, but
		/// handlers never see it.
		/// </summary>
		internal string Charset;
		internal string _FileName ;
        public string FileName { get { return _FileName; } }
		internal int _TokenTimeToLive ;
        public int TokenTimeToLive { get { return _TokenTimeToLive; } }
		internal long _Position ;
        public long Position { get { return _Position; } }
		internal long _CopyLength ;
        public long CopyLength { get { return _CopyLength; } }
		internal long _TransferLength ;
        /// <summary>
        /// One of the settable outputs; a pooled instance may still carry the previous call's value
        /// unless the filling code resets it.
        /// </summary>
        public long TransferLength { get { return _TransferLength; } set { _TransferLength = value; } }
		internal int _TokenType ;
        public int TokenType { get { return _TokenType; } set { _TokenType = value; } }
		/// <summary>
		/// A raw unmanaged address: the handler gets the pointer but cannot replace it, only read
		/// or write through it. It starts at IntPtr.Zero in a new instance.
		/// </summary>
		internal IntPtr _TokenBuffer = System.IntPtr.Zero;
		public IntPtr TokenBuffer{ get {return _TokenBuffer;} }
		internal long _BufferLength ;
        public long BufferLength { get { return _BufferLength; } }
		internal int _TokenLength ;
        public int TokenLength { get { return _TokenLength; } set { _TokenLength = value; } }
		internal int _ResultFlags ;
        public int ResultFlags { get { return _ResultFlags; } set { _ResultFlags = value; } }
		internal long _HandleInfo ;
        public long HandleInfo { get { return _HandleInfo; } }
		internal IntPtr _FileContext = System.IntPtr.Zero;
		/// <summary>
		/// The two context pointers are both readable and writable, so a value a handler stores
		/// here can be read back by the code that filled the object. They start at IntPtr.Zero.
		/// </summary>
		public IntPtr FileContext{ get {return _FileContext;} set {_FileContext = value;} }
		internal IntPtr _HandleContext = System.IntPtr.Zero;
		public IntPtr HandleContext{ get {return _HandleContext;} set {_HandleContext = value;} }
		internal int _ResultCode ;
        /// <summary>
        /// Writable status for the callback. Like every field, it is not reset when an instance is
        /// recycled.
        /// </summary>
        public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
	}

    #endregion

    #region CBFSOffloadReadFileEventArgsPool

    // OffloadReadFileEventArgs is relativly large so pool it instead of creating new on each callback
    // The pool is thread safe and can be shared between multiple TorbeLor components
    internal class CBFSOffloadReadFileEventArgsPool
	{
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		/// <summary>
		/// Same scheme as the other pools: the cap is twice the logical processor count, and the
		/// list is presized to it.
		/// </summary>
		public CBFSOffloadReadFileEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Pops the newest idle instance under the lock, or allocates a new one if none is idle.
		/// </summary>
		public CBFSOffloadReadFileEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CBFSOffloadReadFileEventArgs ret = (CBFSOffloadReadFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return ret;
				}
				else
				{
					return new CBFSOffloadReadFileEventArgs();
				}
			}
		}

		/// <summary>
		/// Keeps the instance only while fewer than maxPoolItems are stored; otherwise the garbage
		/// collector takes it.
		/// </summary>
		public void Return(CBFSOffloadReadFileEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
				{
					items.Add(obj);
				}
			}
		}
	}
    #endregion

    #region CBFSOffloadWriteFileEventArgs

    /// <summary>
    /// Arguments for an offload-write callback. Unlike the read variant, TokenType and TokenLength
    /// are get-only here, and TokenLength is a long. Only TransferLength, ResultFlags, the two
    /// contexts and ResultCode have setters.
    /// </summary>
    public class CBFSOffloadWriteFileEventArgs : System.EventArgs
	{
		internal string Charset;
		internal string _FileName ;
        public string FileName { get { return _FileName; } }
		internal long _Position ;
        public long Position { get { return _Position; } }
		internal long _CopyLength ;
        public long CopyLength { get { return _CopyLength; } }
		/// <summary>
		/// TransferOffset appears only in this write variant and is get-only.
		/// </summary>
		internal long _TransferOffset ;
        public long TransferOffset { get { return _TransferOffset; } }
		internal long _TransferLength ;
        public long TransferLength { get { return _TransferLength; } set { _TransferLength = value; } }
		internal int _TokenType ;
        public int TokenType { get { return _TokenType; } }
		/// <summary>
		/// Pointer the handler receives but cannot replace; it starts at IntPtr.Zero, and its
		/// length is given separately by TokenLength.
		/// </summary>
		internal IntPtr _Token = System.IntPtr.Zero;
		public IntPtr Token{ get {return _Token;} }
		internal long _TokenLength ;
        public long TokenLength { get { return _TokenLength; } }
		internal int _ResultFlags ;
        public int ResultFlags { get { return _ResultFlags; } set { _ResultFlags = value; } }
		internal long _HandleInfo ;
        public long HandleInfo { get { return _HandleInfo; } }
		internal IntPtr _FileContext = System.IntPtr.Zero;
		public IntPtr FileContext{ get {return _FileContext;} set {_FileContext = value;} }
		internal IntPtr _HandleContext = System.IntPtr.Zero;
		public IntPtr HandleContext{ get {return _HandleContext;} set {_HandleContext = value;} }
		internal int _ResultCode ;
        public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
	}

    #endregion

    #region CBFSOffloadWriteFileEventArgsPool

    // OffloadWriteFileEventArgs is relativly large so pool it instead of creating new on each callback
    // The pool is thread safe and can be shared between multiple TorbeLor components
    internal class CBFSOffloadWriteFileEventArgsPool
	{
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBFSOffloadWriteFileEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Identical LIFO take: it reuses the last returned write-args object first, or creates one
		/// when the stack is empty.
		/// </summary>
		public CBFSOffloadWriteFileEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CBFSOffloadWriteFileEventArgs ret = (CBFSOffloadWriteFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return ret;
				}
				else
				{
					return new CBFSOffloadWriteFileEventArgs();
				}
			}
		}

		/// <summary>
		/// Excess instances beyond the processor-based cap are discarded rather than queued.
		/// </summary>
		public void Return(CBFSOffloadWriteFileEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
				{
					items.Add(obj);
				}
			}
		}
	}
    #endregion

    #region CBFSOpenFileEventArgs

    /// <summary>
    /// Arguments for an open callback. The access, attribute, share and disposition values are all
    /// get-only ints. A handler can only write the two context pointers and ResultCode.
    /// </summary>
    public class CBFSOpenFileEventArgs : System.EventArgs
	{
		internal string Charset;
		internal string _FileName ;
        public string FileName { get { return _FileName; } }
		internal int _DesiredAccess ;
        public int DesiredAccess { get { return _DesiredAccess; } }
		internal int _Attributes ;
        public int Attributes { get { return _Attributes; } }
		internal int _ShareMode ;
        public int ShareMode { get { return _ShareMode; } }
		internal int _NTCreateDisposition ;
        public int NTCreateDisposition { get { return _NTCreateDisposition; } }
		internal int _NTDesiredAccess ;
        public int NTDesiredAccess { get { return _NTDesiredAccess; } }
		/// <summary>
		/// FileInfo and HandleInfo are carried as long values and exposed read-only; this class
		/// does not interpret them.
		/// </summary>
		internal long _FileInfo ;
        public long FileInfo { get { return _FileInfo; } }
		internal long _HandleInfo ;
        public long HandleInfo { get { return _HandleInfo; } }
		internal IntPtr _FileContext = System.IntPtr.Zero;
		public IntPtr FileContext{ get {return _FileContext;} set {_FileContext = value;} }
		internal IntPtr _HandleContext = System.IntPtr.Zero;
		public IntPtr HandleContext{ get {return _HandleContext;} set {_HandleContext = value;} }
		internal int _ResultCode ;
        public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
	}

    #endregion

    #region CBFSOpenFileEventArgsPool

    // OpenFileEventArgs is relativly large so pool it instead of creating new on each callback
    // The pool is thread safe and can be shared between multiple TorbeLor components
    internal class CBFSOpenFileEventArgsPool
	{
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		/// <summary>
		/// Cap equals ProcessorCount * 2; for example, 4 logical processors give a cap of 8 idle
		/// open-args objects.
		/// </summary>
		public CBFSOpenFileEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		public CBFSOpenFileEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CBFSOpenFileEventArgs ret = (CBFSOpenFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return ret;
				}
				else
				{
					return new CBFSOpenFileEventArgs();
				}
			}
		}

		/// <summary>
		/// Thread-safe return, bounded by maxPoolItems; a double return of one object would store
		/// it twice.
		/// </summary>
		public void Return(CBFSOpenFileEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
				{
					items.Add(obj);
				}
			}
		}
	}
    #endregion

    #region CBFSQueryAllocatedRangesEventArgs

    /// <summary>
    /// Arguments for a query-allocated-ranges callback. Buffer and BufferLength describe memory the
    /// handler fills through the pointer, and LengthReturned is the settable count it reports.
    /// Position and Length are get-only.
    /// </summary>
    public class CBFSQueryAllocatedRangesEventArgs : System.EventArgs
	{
		internal string Charset;
		internal string _FileName ;
        public string FileName { get { return _FileName; } }
		internal long _Position ;
        public long Position { get { return _Position; } }
		internal long _Length ;
        public long Length { get { return _Length; } }
		internal IntPtr _Buffer = System.IntPtr.Zero;
		public IntPtr Buffer{ get {return _Buffer;} }
		internal int _BufferLength ;
        public int BufferLength { get { return _BufferLength; } }
		/// <summary>
		/// Settable output; the filling code must set it per call, because a recycled instance
		/// keeps its old value.
		/// </summary>
		internal int _LengthReturned ;
        public int LengthReturned { get { return _LengthReturned; } set { _LengthReturned = value; } }
		internal long _HandleInfo ;
        public long HandleInfo { get { return _HandleInfo; } }
		internal IntPtr _FileContext = System.IntPtr.Zero;
		public IntPtr FileContext{ get {return _FileContext;} set {_FileContext = value;} }
		internal IntPtr _HandleContext = System.IntPtr.Zero;
		public IntPtr HandleContext{ get {return _HandleContext;} set {_HandleContext = value;} }
		internal int _ResultCode ;
        public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
	}

    #endregion

    #region CBFSQueryAllocatedRangesEventArgsPool

    // QueryAllocatedRangesEventArgs is relativly large so pool it instead of creating new on each callback
    // The pool is thread safe and can be shared between multiple TorbeLor components
    internal class CBFSQueryAllocatedRangesEventArgsPool
	{
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBFSQueryAllocatedRangesEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Take does no resetting, so Buffer, BufferLength and the other fields stay stale until
		/// they are assigned again.
		/// </summary>
		public CBFSQueryAllocatedRangesEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CBFSQueryAllocatedRangesEventArgs ret = (CBFSQueryAllocatedRangesEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return ret;
				}
				else
				{
					return new CBFSQueryAllocatedRangesEventArgs();
				}
			}
		}

		public void Return(CBFSQueryAllocatedRangesEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
				{
					items.Add(obj);
				}
			}
		}
	}
    #endregion

    #region CBFSQueryCompressionInfoEventArgs

    /// <summary>
    /// Arguments for a compression-info query. The only settable values are CompressedFileSize, the
    /// two contexts and ResultCode; everything else is get-only.
    /// </summary>
    public class CBFSQueryCompressionInfoEventArgs : System.EventArgs
	{
		internal string Charset;
		internal string _FileName ;
        public string FileName { get { return _FileName; } }
		internal long _CompressedFileSize ;
        public long CompressedFileSize { get { return _CompressedFileSize; } set { _CompressedFileSize = value; } }
		internal long _HandleInfo ;
        public long HandleInfo { get { return _HandleInfo; } }
		internal IntPtr _FileContext = System.IntPtr.Zero;
		public IntPtr FileContext{ get {return _FileContext;} set {_FileContext = value;} }
		internal IntPtr _HandleContext = System.IntPtr.Zero;
		public IntPtr HandleContext{ get {return _HandleContext;} set {_HandleContext = value;} }
		internal int _ResultCode ;
        public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
	}

    #endregion

    #region CBFSQueryCompressionInfoEventArgsPool

    // QueryCompressionInfoEventArgs is relativly large so pool it instead of creating new on each callback
    // The pool is thread safe and can be shared between multiple TorbeLor components
    internal class CBFSQueryCompressionInfoEventArgsPool
	{
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		/// <summary>
		/// The cap is fixed at construction from Environment.ProcessorCount and never changes
		/// afterwards.
		/// </summary>
		public CBFSQueryCompressionInfoEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		public CBFSQueryCompressionInfoEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CBFSQueryCompressionInfoEventArgs ret = (CBFSQueryCompressionInfoEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return ret;
				}
				else
				{
					return new CBFSQueryCompressionInfoEventArgs();
				}
			}
		}

		public void Return(CBFSQueryCompressionInfoEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
				{
					items.Add(obj);
				}
			}
		}
	}
    #endregion

    #region CBFSQueryEaEventArgs

    /// <summary>
    /// Arguments for an extended-attribute query. The handler gets an output Buffer and its length,
    /// an input EaList pointer with its length, an index, and two flags, all get-only. It reports
    /// through LengthReturned, the two contexts and ResultCode.
    /// </summary>
    public class CBFSQueryEaEventArgs : System.EventArgs
	{
		internal string Charset;
		internal string _FileName ;
        public string FileName { get { return _FileName; } }
		internal IntPtr _Buffer = System.IntPtr.Zero;
		public IntPtr Buffer{ get {return _Buffer;} }
		internal int _BufferLength ;
        public int BufferLength { get { return _BufferLength; } }
		/// <summary>
		/// Both flags are get-only bools; a new instance starts with false.
		/// </summary>
		internal bool _ReturnSingleEntry ;
        public bool ReturnSingleEntry { get { return _ReturnSingleEntry; } }
		internal IntPtr _EaList = System.IntPtr.Zero;
		public IntPtr EaList{ get {return _EaList;} }
		internal int _EaListLength ;
        public int EaListLength { get { return _EaListLength; } }
		internal int _EaIndex ;
        public int EaIndex { get { return _EaIndex; } }
		internal bool _RestartScan ;
        public bool RestartScan { get { return _RestartScan; } }
		/// <summary>
		/// The settable output count paired with Buffer and BufferLength above.
		/// </summary>
		internal int _LengthReturned ;
        public int LengthReturned { get { return _LengthReturned; } set { _LengthReturned = value; } }
		internal long _HandleInfo ;
        public long HandleInfo { get { return _HandleInfo; } }
		internal IntPtr _FileContext = System.IntPtr.Zero;
		public IntPtr FileContext{ get {return _FileContext;} set {_FileContext = value;} }
		internal IntPtr _HandleContext = System.IntPtr.Zero;
		public IntPtr HandleContext{ get {return _HandleContext;} set {_HandleContext = value;} }
		internal int _ResultCode ;
        public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
	}

    #endregion

    #region CBFSQueryEaEventArgsPool

    // QueryEaEventArgs is relativly large so pool it instead of creating new on each callback
    // The pool is thread safe and can be shared between multiple TorbeLor components
    internal class CBFSQueryEaEventArgsPool
	{
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBFSQueryEaEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Pops the tail entry under the lock, so two threads never receive the same stored
		/// instance from one Take each.
		/// </summary>
		public CBFSQueryEaEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CBFSQueryEaEventArgs ret = (CBFSQueryEaEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return ret;
				}
				else
				{
					return new CBFSQueryEaEventArgs();
				}
			}
		}

		public void Return(CBFSQueryEaEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
				{
					items.Add(obj);
				}
			}
		}
	}
    #endregion

    #region CBFSQueryQuotasEventArgs

    /// <summary>
    /// Arguments for a quota query. Unlike most classes here, it has no FileName and no file or
    /// handle contexts. It carries SID input and output pointers with lengths, an Index, and an
    /// EnumerationContext the handler may set.
    /// </summary>
    public class CBFSQueryQuotasEventArgs : System.EventArgs
	{
		internal string Charset;
		internal IntPtr _SID = System.IntPtr.Zero;
		public IntPtr SID{ get {return _SID;} }
		internal int _SIDLength ;
        public int SIDLength { get { return _SIDLength; } }
		internal int _Index ;
        public int Index { get { return _Index; } }
		/// <summary>
		/// QuotaFound and the three quota values are settable, so a handler fills them in as
		/// results. A pooled instance keeps the previous answers until they are overwritten.
		/// </summary>
		internal bool _QuotaFound ;
        public bool QuotaFound { get { return _QuotaFound; } set { _QuotaFound = value; } }
		internal long _QuotaUsed ;
        public long QuotaUsed { get { return _QuotaUsed; } set { _QuotaUsed = value; } }
		internal long _QuotaThreshold ;
        public long QuotaThreshold { get { return _QuotaThreshold; } set { _QuotaThreshold = value; } }
		internal long _QuotaLimit ;
        public long QuotaLimit { get { return _QuotaLimit; } set { _QuotaLimit = value; } }
		/// <summary>
		/// The output SID pointer and its length are get-only, so a handler can write through the
		/// pointer but cannot replace it or change the length.
		/// </summary>
		internal IntPtr _SIDOut = System.IntPtr.Zero;
		public IntPtr SIDOut{ get {return _SIDOut;} }
		internal int _SIDOutLength ;
        public int SIDOutLength { get { return _SIDOutLength; } }
		/// <summary>
		/// The one settable pointer in this class; it starts at IntPtr.Zero, and whatever a handler
		/// stores survives in the object until overwritten.
		/// </summary>
		internal IntPtr _EnumerationContext = System.IntPtr.Zero;
		public IntPtr EnumerationContext{ get {return _EnumerationContext;} set {_EnumerationContext = value;} }
		internal int _ResultCode ;
        public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
	}

    #endregion

    #region CBFSQueryQuotasEventArgsPool

    // QueryQuotasEventArgs is relativly large so pool it instead of creating new on each callback
    // The pool is thread safe and can be shared between multiple TorbeLor components
    internal class CBFSQueryQuotasEventArgsPool
	{
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBFSQueryQuotasEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Same LIFO take as every other pool in this file.
		/// </summary>
		public CBFSQueryQuotasEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CBFSQueryQuotasEventArgs ret = (CBFSQueryQuotasEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return ret;
				}
				else
				{
					return new CBFSQueryQuotasEventArgs();
				}
			}
		}

		public void Return(CBFSQueryQuotasEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
				{
					items.Add(obj);
				}
			}
		}
	}
    #endregion

    #region CBFSReadFileEventArgs

    /// <summary>
    /// Arguments for a read callback. Position, Buffer and BytesToRead are get-only inputs.
    /// BytesRead, the two contexts and ResultCode are the settable outputs.
    /// </summary>
    public class CBFSReadFileEventArgs : System.EventArgs
	{
		internal string Charset;
		internal string _FileName ;
        public string FileName { get { return _FileName; } }
		internal long _Position ;
        public long Position { get { return _Position; } }
		internal IntPtr _Buffer = System.IntPtr.Zero;
		public IntPtr Buffer{ get {return _Buffer;} }
		internal long _BytesToRead ;
        public long BytesToRead { get { return _BytesToRead; } }
		/// <summary>
		/// A settable long; a reused instance holds the last read's count unless the filling code
		/// resets it.
		/// </summary>
		internal long _BytesRead ;
        public long BytesRead { get { return _BytesRead; } set { _BytesRead = value; } }
		internal long _HandleInfo ;
        public long HandleInfo { get { return _HandleInfo; } }
		internal IntPtr _FileContext = System.IntPtr.Zero;
		public IntPtr FileContext{ get {return _FileContext;} set {_FileContext = value;} }
		internal IntPtr _HandleContext = System.IntPtr.Zero;
		public IntPtr HandleContext{ get {return _HandleContext;} set {_HandleContext = value;} }
		internal int _ResultCode ;
        public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
	}

    #endregion

    #region CBFSReadFileEventArgsPool

    // ReadFileEventArgs is relativly large so pool it instead of creating new on each callback
    // The pool is thread safe and can be shared between multiple TorbeLor components
    internal class CBFSReadFileEventArgsPool
	{
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		/// <summary>
		/// Pool cap is twice the processor count; on a single-processor machine it keeps just 2
		/// idle instances.
		/// </summary>
		public CBFSReadFileEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		public CBFSReadFileEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CBFSReadFileEventArgs ret = (CBFSReadFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return ret;
				}
				else
				{
					return new CBFSReadFileEventArgs();
				}
			}
		}

		/// <summary>
		/// Return adds the object only while below the cap, so at most maxPoolItems instances are
		/// ever held idle.
		/// </summary>
		public void Return(CBFSReadFileEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
				{
					items.Add(obj);
				}
			}
		}
	}
    #endregion

    #region CBFSRenameOrMoveFileEventArgs

    /// <summary>
    /// Arguments for a rename or move: the old and new names are both get-only strings. A handler
    /// can change only the contexts and ResultCode.
    /// </summary>
    public class CBFSRenameOrMoveFileEventArgs : System.EventArgs
	{
		internal string Charset;
		internal string _FileName ;
        public string FileName { get { return _FileName; } }
		internal string _NewFileName ;
        public string NewFileName { get { return _NewFileName; } }
		internal long _HandleInfo ;
        public long HandleInfo { get { return _HandleInfo; } }
		internal IntPtr _FileContext = System.IntPtr.Zero;
		public IntPtr FileContext{ get {return _FileContext;} set {_FileContext = value;} }
		internal IntPtr _HandleContext = System.IntPtr.Zero;
		public IntPtr HandleContext{ get {return _HandleContext;} set {_HandleContext = value;} }
		internal int _ResultCode ;
        public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
	}

    #endregion

    #region CBFSRenameOrMoveFileEventArgsPool

    // RenameOrMoveFileEventArgs is relativly large so pool it instead of creating new on each callback
    // The pool is thread safe and can be shared between multiple TorbeLor components
    internal class CBFSRenameOrMoveFileEventArgsPool
	{
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBFSRenameOrMoveFileEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Take falls back to new CBFSRenameOrMoveFileEventArgs() whenever the stack is empty.
		/// </summary>
		public CBFSRenameOrMoveFileEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CBFSRenameOrMoveFileEventArgs ret = (CBFSRenameOrMoveFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return ret;
				}
				else
				{
					return new CBFSRenameOrMoveFileEventArgs();
				}
			}
		}

		public void Return(CBFSRenameOrMoveFileEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
				{
					items.Add(obj);
				}
			}
		}
	}
    #endregion

    #region CBFSSetAllocationSizeEventArgs

    /// <summary>
    /// Arguments for setting allocation size: AllocationSize is a get-only long. The writable
    /// members are the same three as in the rename class.
    /// </summary>
    public class CBFSSetAllocationSizeEventArgs : System.EventArgs
	{
		internal string Charset;
		internal string _FileName ;
        public string FileName { get { return _FileName; } }
		internal long _AllocationSize ;
        public long AllocationSize { get { return _AllocationSize; } }
		internal long _HandleInfo ;
        public long HandleInfo { get { return _HandleInfo; } }
		internal IntPtr _FileContext = System.IntPtr.Zero;
		public IntPtr FileContext{ get {return _FileContext;} set {_FileContext = value;} }
		internal IntPtr _HandleContext = System.IntPtr.Zero;
		public IntPtr HandleContext{ get {return _HandleContext;} set {_HandleContext = value;} }
		internal int _ResultCode ;
        public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
	}

    #endregion

    #region CBFSSetAllocationSizeEventArgsPool

    // SetAllocationSizeEventArgs is relativly large so pool it instead of creating new on each callback
    // The pool is thread safe and can be shared between multiple TorbeLor components
    internal class CBFSSetAllocationSizeEventArgsPool
	{
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBFSSetAllocationSizeEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Reuses the newest returned instance; fields keep whatever the prior callback left.
		/// </summary>
		public CBFSSetAllocationSizeEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CBFSSetAllocationSizeEventArgs ret = (CBFSSetAllocationSizeEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return ret;
				}
				else
				{
					return new CBFSSetAllocationSizeEventArgs();
				}
			}
		}

		public void Return(CBFSSetAllocationSizeEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
				{
					items.Add(obj);
				}
			}
		}
	}
    #endregion

    #region CBFSSetDefaultQuotaInfoEventArgs

    /// <summary>
    /// Arguments for setting default quota values. The class has no file name, handle info or
    /// context pointers, and ResultCode is its only settable property.
    /// </summary>
    public class CBFSSetDefaultQuotaInfoEventArgs : System.EventArgs
	{
		internal string Charset;
		internal long _DefaultQuotaThreshold ;
        public long DefaultQuotaThreshold { get { return _DefaultQuotaThreshold; } }
		internal long _DefaultQuotaLimit ;
        public long DefaultQuotaLimit { get { return _DefaultQuotaLimit; } }
		internal long _FileSystemControlFlags ;
        public long FileSystemControlFlags { get { return _FileSystemControlFlags; } }
		internal int _ResultCode ;
        public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
	}

    #endregion

    #region CBFSSetDefaultQuotaInfoEventArgsPool

    // SetDefaultQuotaInfoEventArgs is relativly large so pool it instead of creating new on each callback
    // The pool is thread safe and can be shared between multiple TorbeLor components
    internal class CBFSSetDefaultQuotaInfoEventArgsPool
	{
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBFSSetDefaultQuotaInfoEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Take holds the lock only for the pop or the allocation, never while the object is in
		/// use.
		/// </summary>
		public CBFSSetDefaultQuotaInfoEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CBFSSetDefaultQuotaInfoEventArgs ret = (CBFSSetDefaultQuotaInfoEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return ret;
				}
				else
				{
					return new CBFSSetDefaultQuotaInfoEventArgs();
				}
			}
		}

		public void Return(CBFSSetDefaultQuotaInfoEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
				{
					items.Add(obj);
				}
			}
		}
	}
    #endregion

    #region CBFSSetEaEventArgs

    /// <summary>
    /// Arguments for setting extended attributes: Buffer and BufferLength are get-only. Compared
    /// with the query variant, it has no list, index, flags or LengthReturned.
    /// </summary>
    public class CBFSSetEaEventArgs : System.EventArgs
	{
		internal string Charset;
		internal string _FileName ;
        public string FileName { get { return _FileName; } }
		internal IntPtr _Buffer = System.IntPtr.Zero;
		public IntPtr Buffer{ get {return _Buffer;} }
		internal int _BufferLength ;
        public int BufferLength { get { return _BufferLength; } }
		internal long _HandleInfo ;
        public long HandleInfo { get { return _HandleInfo; } }
		internal IntPtr _FileContext = System.IntPtr.Zero;
		public IntPtr FileContext{ get {return _FileContext;} set {_FileContext = value;} }
		internal IntPtr _HandleContext = System.IntPtr.Zero;
		public IntPtr HandleContext{ get {return _HandleContext;} set {_HandleContext = value;} }
		internal int _ResultCode ;
        public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
	}

    #endregion

    #region CBFSSetEaEventArgsPool

    // SetEaEventArgs is relativly large so pool it instead of creating new on each callback
    // The pool is thread safe and can be shared between multiple TorbeLor components
    internal class CBFSSetEaEventArgsPool
	{
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBFSSetEaEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Standard pooled take: pop the tail entry if one exists, otherwise construct a new one.
		/// </summary>
		public CBFSSetEaEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CBFSSetEaEventArgs ret = (CBFSSetEaEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return ret;
				}
				else
				{
					return new CBFSSetEaEventArgs();
				}
			}
		}

		public void Return(CBFSSetEaEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
				{
					items.Add(obj);
				}
			}
		}
	}
    #endregion

    #region CBFSSetFileAttributesEventArgs

    /// <summary>
    /// Arguments for setting file attributes and timestamps; every value except the contexts and
    /// ResultCode is get-only.
    /// </summary>
    public class CBFSSetFileAttributesEventArgs : System.EventArgs
	{
		internal string Charset;
		internal string _FileName ;
        public string FileName { get { return _FileName; } }
		/// <summary>
		/// Each timestamp starts at the zero file time in UTC rather than DateTime.MinValue. A
		/// fresh instance therefore reports that value until it is filled, while a recycled one
		/// reports its previous times.
		/// </summary>
		internal DateTime _CreationTime = DateTime.FromFileTimeUtc(0L);
        public DateTime CreationTime { get { return _CreationTime; } }
		internal DateTime _LastAccessTime = DateTime.FromFileTimeUtc(0L);
        public DateTime LastAccessTime { get { return _LastAccessTime; } }
		internal DateTime _LastWriteTime = DateTime.FromFileTimeUtc(0L);
        public DateTime LastWriteTime { get { return _LastWriteTime; } }
		internal DateTime _ChangeTime = DateTime.FromFileTimeUtc(0L);
        public DateTime ChangeTime { get { return _ChangeTime; } }
		internal int _Attributes ;
        public int Attributes { get { return _Attributes; } }
		/// <summary>
		/// EventOrigin is a get-only int; this class attaches no meaning to its values.
		/// </summary>
		internal int _EventOrigin ;
        public int EventOrigin { get { return _EventOrigin; } }
		internal long _HandleInfo ;
        public long HandleInfo { get { return _HandleInfo; } }
		internal IntPtr _FileContext = System.IntPtr.Zero;
		public IntPtr FileContext{ get {return _FileContext;} set {_FileContext = value;} }
		internal IntPtr _HandleContext = System.IntPtr.Zero;
		public IntPtr HandleContext{ get {return _HandleContext;} set {_HandleContext = value;} }
		internal int _ResultCode ;
        public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
	}

    #endregion

    #region CBFSSetFileAttributesEventArgsPool

    // SetFileAttributesEventArgs is relativly large so pool it instead of creating new on each callback
    // The pool is thread safe and can be shared between multiple TorbeLor components
    internal class CBFSSetFileAttributesEventArgsPool
	{
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBFSSetFileAttributesEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// No reset happens here, so the DateTime fields do not return to the zero file time after
		/// reuse.
		/// </summary>
		public CBFSSetFileAttributesEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CBFSSetFileAttributesEventArgs ret = (CBFSSetFileAttributesEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return ret;
				}
				else
				{
					return new CBFSSetFileAttributesEventArgs();
				}
			}
		}

		/// <summary>
		/// Beyond the cap, a returned instance is dropped instead of stored.
		/// </summary>
		public void Return(CBFSSetFileAttributesEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
				{
					items.Add(obj);
				}
			}
		}
	}
    #endregion

    #region CBFSSetFileSecurityEventArgs

    /// <summary>
    /// Arguments for setting file security. SecurityInformation, the SecurityDescriptor pointer and
    /// Length are get-only, so the handler reads the descriptor through the pointer. Only the
    /// contexts and ResultCode can be written.
    /// </summary>
    public class CBFSSetFileSecurityEventArgs : System.EventArgs
	{
		internal string Charset;
		internal string _FileName ;
        public string FileName { get { return _FileName; } }
		internal int _SecurityInformation ;
        public int SecurityInformation { get { return _SecurityInformation; } }
		/// <summary>
		/// Unmanaged pointer, IntPtr.Zero in a new instance; Length gives the number of bytes
		/// behind it.
		/// </summary>
		internal IntPtr _SecurityDescriptor = System.IntPtr.Zero;
		public IntPtr SecurityDescriptor{ get {return _SecurityDescriptor;} }
		internal int _Length ;
        public int Length { get { return _Length; } }
		internal long _HandleInfo ;
        public long HandleInfo { get { return _HandleInfo; } }
		internal IntPtr _FileContext = System.IntPtr.Zero;
		public IntPtr FileContext{ get {return _FileContext;} set {_FileContext = value;} }
		internal IntPtr _HandleContext = System.IntPtr.Zero;
		public IntPtr HandleContext{ get {return _HandleContext;} set {_HandleContext = value;} }
		internal int _ResultCode ;
        public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
	}
	#endregion
}
