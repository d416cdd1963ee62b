using System;
using System.Collections;
using System.IO;
using System.Threading;
using App.SystemUtilities;

namespace callback.TorbeLor
{
	/// <summary>
	/// Additional data for the NFS<see cref="NFS.Access"/> event.
	/// </summary>
	public class NFSAccessEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		/// <summary>
		/// Encoding used by any byte-to-string properties; set together with the other internal
		/// fields before the event is raised.
		/// </summary>
		internal String Charset;

		/// <summary>
		///The ID of the connection.
		/// </summary>
		public String ConnectionId
		{
			// Read-only to handlers; only the component sets the underscore fields.
			get { return _ConnectionId; }
		}
		internal String _ConnectionId ;

		/// <summary>
		///The full path of the caller.
		/// </summary>
		public String Path
		{
			get { return _Path; }
		}
		internal String _Path ;

		/// <summary>
		///The access bitmask.
		/// </summary>
		public Int32 Access
		{
			get { return _Access; }
			// The handler writes back the access bits it grants.
			set { _Access = value; }
		}
		internal Int32 _Access = 0;

		/// <summary>
		///This indicates which access bits are supported.
		/// </summary>
		public Int32 Supported
		{
			get { return _Supported; }
			// Written by the handler together with Access to say which bits it evaluated.
			set { _Supported = value; }
		}
		internal Int32 _Supported = 0;

		/// <summary>
		///The error code, if an error occurs.
		/// </summary>
		public Int32 Result
		{
			get { return _Result; }
			// Zero means success; the handler sets a non-zero error code to fail the request.
			set { _Result = value; }
		}
		internal Int32 _Result = 0;
		#endregion
	} // NFSAccessEventArgs

	#region NFSAccessEventArgs Pooling
	/// <summary>
	/// A small per-type cache of event argument objects, used to cut allocations on busy
	/// connections.
	/// </summary>
	internal class NFSAccessEventArgsPool
	{
		private ArrayList items;
		/// <summary>
		/// This initial value is always overwritten in the constructor.
		/// </summary>
		private int maxPoolItems = 4;

		public NFSAccessEventArgsPool()
		{
			// The cap scales with CPU count, for example 8 processors give 16 cached objects.
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public NFSAccessEventArgs Take()
		{
			// Takes from the end of the list, so the most recently returned object is reused first
			// and no elements shift.
			lock (items) {
				if (items.Count > 0) {
					NFSAccessEventArgs result = (NFSAccessEventArgs)items[items.Count-1];
					items.RemoveAt(items.Count-1);
					return result;
				}
			}

			// The new object is created outside the lock, so an empty pool never blocks other
			// threads.
			return new NFSAccessEventArgs();
		}

		/// <summary>
		/// Fields are not cleared here; whoever takes the object must overwrite every field,
		/// including Result, before raising the event.
		/// </summary>
		public void Return(NFSAccessEventArgs obj)
		{
			lock (items) {
				// Objects beyond the cap are dropped and left to the garbage collector.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	} // NFSAccessEventArgsPool
	#endregion

	/// <summary>
	/// Additional data for the NFS<see cref="NFS.Chmod"/> event.
	/// </summary>
	public class NFSChmodEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		internal String Charset;

		/// <summary>
		///The ID of the connection.
		/// </summary>
		public String ConnectionId
		{
			get { return _ConnectionId; }
		}
		internal String _ConnectionId ;

		/// <summary>
		///The full path of the caller.
		/// </summary>
		public String Path
		{
			get { return _Path; }
		}
		internal String _Path ;

		/// <summary>
		///The file context that was created in the corresponding open or create event.
		/// </summary>
		public IntPtr FileContext
		{
			get { return _FileContext; }
		}
		/// <summary>
		/// IntPtr.Zero until set; this event only reads the context stored by the open or create
		/// handler.
		/// </summary>
		internal IntPtr _FileContext = IntPtr.Zero;

		/// <summary>
		///The file mode (permission bits and file type).
		/// </summary>
		public Int32 Mode
		{
			get { return _Mode; }
		}
		/// <summary>
		/// Mode and OwnerId are read-only; the handler only reports the outcome through Result.
		/// </summary>
		internal Int32 _Mode = 0;

		/// <summary>
		///The owner ID for this request.
		/// </summary>
		public Int32 OwnerId
		{
			get { return _OwnerId; }
		}
		internal Int32 _OwnerId = 0;

		/// <summary>
		///The error code, if an error occurs.
		/// </summary>
		public Int32 Result
		{
			get { return _Result; }
			// Because pooled objects are reused, Result must be reset to zero before each raise,
			// or an earlier error leaks into it.
			set { _Result = value; }
		}
		internal Int32 _Result = 0;
		#endregion
	} // NFSChmodEventArgs

	#region NFSChmodEventArgs Pooling
	/// <summary>
	/// Same pooling scheme as the Access pool: LIFO reuse capped at twice the processor count.
	/// </summary>
	internal class NFSChmodEventArgsPool
	{
		private ArrayList items;
		private int maxPoolItems = 4;

		public NFSChmodEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public NFSChmodEventArgs Take()
		{
			// The lock is on the list itself, so Take and Return on one pool are serialized.
			lock (items) {
				if (items.Count > 0) {
					NFSChmodEventArgs result = (NFSChmodEventArgs)items[items.Count-1];
					items.RemoveAt(items.Count-1);
					return result;
				}
			}

			return new NFSChmodEventArgs();
		}

		public void Return(NFSChmodEventArgs obj)
		{
			lock (items) {
				// A full pool silently discards the object instead of growing.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	} // NFSChmodEventArgsPool
	#endregion

	/// <summary>
	/// Additional data for the NFS<see cref="NFS.Chown"/> event.
	/// </summary>
	public class NFSChownEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		internal String Charset;

		/// <summary>
		///The ID of the connection.
		/// </summary>
		public String ConnectionId
		{
			get { return _ConnectionId; }
		}
		internal String _ConnectionId ;

		/// <summary>
		///The full path of the caller.
		/// </summary>
		public String Path
		{
			get { return _Path; }
		}
		internal String _Path ;

		/// <summary>
		///The file context that was created in the corresponding open or create event.
		/// </summary>
		public IntPtr FileContext
		{
			get { return _FileContext; }
		}
		internal IntPtr _FileContext = IntPtr.Zero;

		/// <summary>
		///The name of the user who is requested to be owner of the file (or link).
		/// </summary>
		public String User
		{
			get { return _User; }
		}
		/// <summary>
		/// User and Group are names, not numeric IDs; the numeric owner is in OwnerId.
		/// </summary>
		internal String _User;

		/// <summary>
		///The name of the user who will be group owner of the file (or link).
		/// </summary>
		public String Group
		{
			get { return _Group; }
		}
		internal String _Group;

		/// <summary>
		///The new owner ID of the file.
		/// </summary>
		public Int32 OwnerId
		{
			get { return _OwnerId; }
		}
		internal Int32 _OwnerId = 0;

		/// <summary>
		///The error code, if an error occurs.
		/// </summary>
		public Int32 Result
		{
			get { return _Result; }
			set { _Result = value; }
		}
		internal Int32 _Result = 0;
		#endregion
	} // NFSChownEventArgs

	#region NFSChownEventArgs Pooling
	/// <summary>
	/// Capped at twice the processor count, for example 4 processors allow 8 cached objects.
	/// </summary>
	internal class NFSChownEventArgsPool
	{
		private ArrayList items;
		private int maxPoolItems = 4;

		public NFSChownEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public NFSChownEventArgs Take()
		{
			lock (items) {
				// An empty pool falls through to allocate a fresh object.
				if (items.Count > 0) {
					NFSChownEventArgs result = (NFSChownEventArgs)items[items.Count-1];
					items.RemoveAt(items.Count-1);
					return result;
				}
			}

			return new NFSChownEventArgs();
		}

		public void Return(NFSChownEventArgs obj)
		{
			lock (items) {
				// Returning the same object twice would store it twice, so two later Take calls
				// could get one shared instance.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	} // NFSChownEventArgsPool
	#endregion

	/// <summary>
	/// Additional data for the NFS<see cref="NFS.Close"/> event.
	/// </summary>
	public class NFSCloseEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		internal String Charset;

		/// <summary>
		///The ID of the connection.
		/// </summary>
		public String ConnectionId
		{
			get { return _ConnectionId; }
		}
		internal String _ConnectionId ;

		/// <summary>
		///The full path of the caller.
		/// </summary>
		public String Path
		{
			get { return _Path; }
		}
		internal String _Path ;

		/// <summary>
		///The owner ID for this request.
		/// </summary>
		public Int32 OwnerId
		{
			get { return _OwnerId; }
		}
		internal Int32 _OwnerId = 0;

		/// <summary>
		///The file context that was created in the corresponding open or create event.
		/// </summary>
		public IntPtr FileContext
		{
			get { return _FileContext; }
			// Settable so the handler can replace or clear the context it created at open time.
			set { _FileContext = value; }
		}
		internal IntPtr _FileContext = IntPtr.Zero;

		/// <summary>
		///The error code, if an error occurs.
		/// </summary>
		public Int32 Result
		{
			get { return _Result; }
			set { _Result = value; }
		}
		internal Int32 _Result = 0;
		#endregion
	} // NFSCloseEventArgs

	#region NFSCloseEventArgs Pooling
	/// <summary>
	/// Same pooling scheme as the other event argument pools.
	/// </summary>
	internal class NFSCloseEventArgsPool
	{
		private ArrayList items;
		private int maxPoolItems = 4;

		public NFSCloseEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public NFSCloseEventArgs Take()
		{
			lock (items) {
				if (items.Count > 0) {
					// Removal from the tail keeps Take constant-time.
					NFSCloseEventArgs result = (NFSCloseEventArgs)items[items.Count-1];
					items.RemoveAt(items.Count-1);
					return result;
				}
			}

			return new NFSCloseEventArgs();
		}

		public void Return(NFSCloseEventArgs obj)
		{
			lock (items) {
				// Objects past the cap are left unreferenced here.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	} // NFSCloseEventArgsPool
	#endregion

	/// <summary>
	/// Additional data for the NFS<see cref="NFS.Commit"/> event.
	/// </summary>
	public class NFSCommitEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		internal String Charset;

		/// <summary>
		///The ID of the connection.
		/// </summary>
		public String ConnectionId
		{
			get { return _ConnectionId; }
		}
		internal String _ConnectionId ;

		/// <summary>
		///The full path of the caller.
		/// </summary>
		public String Path
		{
			get { return _Path; }
		}
		internal String _Path ;

		/// <summary>
		///The file context that was created in the corresponding open or create event.
		/// </summary>
		public IntPtr FileContext
		{
			get { return _FileContext; }
		}
		internal IntPtr _FileContext = IntPtr.Zero;

		/// <summary>
		///This is the file offset to start a sync.
		/// </summary>
		public Int64 Offset
		{
			get { return _Offset; }
		}
		/// <summary>
		/// Offset is 64-bit while Count is 32-bit, so a single sync range covers at most
		/// Int32.MaxValue bytes.
		/// </summary>
		internal Int64 _Offset = 0;

		/// <summary>
		///The number of bytes to sync.
		/// </summary>
		public Int32 Count
		{
			get { return _Count; }
		}
		internal Int32 _Count = 0;

		/// <summary>
		///The error code, if an error occurs.
		/// </summary>
		public Int32 Result
		{
			get { return _Result; }
			set { _Result = value; }
		}
		internal Int32 _Result = 0;
		#endregion
	} // NFSCommitEventArgs

	#region NFSCommitEventArgs Pooling
	/// <summary>
	/// Cached Commit arguments; the cap is fixed when the pool is constructed.
	/// </summary>
	internal class NFSCommitEventArgsPool
	{
		private ArrayList items;
		private int maxPoolItems = 4;

		public NFSCommitEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public NFSCommitEventArgs Take()
		{
			lock (items) {
				if (items.Count > 0) {
					// The cast is safe because only NFSCommitEventArgs objects are ever added.
					NFSCommitEventArgs result = (NFSCommitEventArgs)items[items.Count-1];
					items.RemoveAt(items.Count-1);
					return result;
				}
			}

			return new NFSCommitEventArgs();
		}

		public void Return(NFSCommitEventArgs obj)
		{
			lock (items) {
				// The Count check and the Add share one lock, so the cap holds under concurrent
				// returns.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	} // NFSCommitEventArgsPool
	#endregion

	/// <summary>
	/// Additional data for the NFS<see cref="NFS.Connected"/> event.
	/// </summary>
	public class NFSConnectedEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		internal String Charset;

		/// <summary>
		///The ID of the connection.
		/// </summary>
		public String ConnectionId
		{
			get { return _ConnectionId; }
		}
		internal String _ConnectionId ;

		/// <summary>
		///The HTTP-style status code returned with the connection.
		/// </summary>
		public Int32 StatusCode
		{
			get { return _StatusCode; }
		}
		/// <summary>
		/// StatusCode and Description are informational; this event has no Result for the handler
		/// to set.
		/// </summary>
		internal Int32 _StatusCode = 0;

		/// <summary>
		///The description provided for the supplied status code. This can be longer and more descriptive
		///than the simple status text and may include the confirmed address to the newly-connected
		///NFS.
		///It could also contain cached or location headers, for example.
		/// </summary>
		public String Description
		{
			get { return _Description; }
		}
		internal String _Description ;
		#endregion
	} // NFSConnectedEventArgs

	#region NFSConnectedEventArgs Pooling
	/// <summary>
	/// Cached Connected arguments, sized from the processor count.
	/// </summary>
	internal class NFSConnectedEventArgsPool
	{
		private ArrayList items;
		private int maxPoolItems = 4;

		public NFSConnectedEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public NFSConnectedEventArgs Take()
		{
			lock (items) {
				if (items.Count > 0) {
					// Returns the last item so the list never shifts elements.
					NFSConnectedEventArgs result = (NFSConnectedEventArgs)items[items.Count-1];
					items.RemoveAt(items.Count-1);
					return result;
				}
			}

			return new NFSConnectedEventArgs();
		}

		public void Return(NFSConnectedEventArgs obj)
		{
			lock (items) {
				// Extra objects are discarded once the cap is reached.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	} // NFSConnectedEventArgsPool
	#endregion

	/// <summary>
	/// Additional data for the NFS<see cref="NFS.ConnectionRequest"/> event.
	/// </summary>
	public class NFSConnectionRequestEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		internal String Charset;

		/// <summary>
		///The NFS remote address.
		/// </summary>
		public String Address
		{
			get { return _Address; }
		}
		/// <summary>
		/// Address and Port describe the remote peer before the connection is accepted.
		/// </summary>
		internal String _Address ;

		/// <summary>
		///The NFS remote port.
		/// </summary>
		public Int32 Port
		{
			get { return _Port; }
		}
		internal Int32 _Port = 0;

		/// <summary>
		///Return false to reject this connection.
		/// </summary>
		public bool Accept
		{
			get { return _Accept; }
			set { _Accept = value; }
		}
		/// <summary>
		/// Starts false on a new object; because pooled objects are reused, it must be reset before
		/// each raise.
		/// </summary>
		internal bool _Accept = false;
		#endregion
	} // NFSConnectionRequestEventArgs

	#region NFSConnectionRequestEventArgs Pooling
	/// <summary>
	/// Cached ConnectionRequest arguments, capped at twice the processor count.
	/// </summary>
	internal class NFSConnectionRequestEventArgsPool
	{
		private ArrayList items;
		private int maxPoolItems = 4;

		public NFSConnectionRequestEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public NFSConnectionRequestEventArgs Take()
		{
			lock (items) {
				if (items.Count > 0) {
					// LIFO reuse keeps recently used objects in use first.
					NFSConnectionRequestEventArgs result = (NFSConnectionRequestEventArgs)items[items.Count-1];
					items.RemoveAt(items.Count-1);
					return result;
				}
			}

			return new NFSConnectionRequestEventArgs();
		}

		public void Return(NFSConnectionRequestEventArgs obj)
		{
			lock (items) {
				// Discards rather than grows when full.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	} // NFSConnectionRequestEventArgsPool
	#endregion

	/// <summary>
	/// Additional data for the NFS<see cref="NFS.CreateLink"/> event.
	/// </summary>
	public class NFSCreateLinkEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		internal String Charset;

		/// <summary>
		///The ID of the connection.
		/// </summary>
		public String ConnectionId
		{
			get { return _ConnectionId; }
		}
		internal String _ConnectionId ;

		/// <summary>
		///The full path of the caller.
		/// </summary>
		public String Path
		{
			get { return _Path; }
		}
		internal String _Path ;

		/// <summary>
		///The name of the link.
		/// </summary>
		public String Name
		{
			get { return _Name; }
		}
		internal String _Name ;

		/// <summary>
		///The file pointed to by the link, only applicable for hard links.
		/// </summary>
		public byte[] LinkTargetB
		{
			get { return _LinkTargetB; }
		}
		/// <summary>
		/// Raw bytes of the target; LinkTarget decodes them each time it is read.
		/// </summary>
		internal byte[] _LinkTargetB;

		/// <summary>
		///The file pointed to by the link, only applicable for hard links.
		/// </summary>
		public String LinkTarget
		{
			// Decodes with Charset on every access, so cache the result if it is read repeatedly.
			get { return TextCodec.FromBytes(LinkTargetB, Charset); }
		}

		/// <summary>
		///The type of the link.
		/// </summary>
		public Int32 LinkType
		{
			get { return _LinkType; }
		}
		internal Int32 _LinkType = 0;

		/// <summary>
		///The newly created file context.
		/// </summary>
		public IntPtr FileContext
		{
			get { return _FileContext; }
			// The handler stores the context for the newly created link here.
			set { _FileContext = value; }
		}
		internal IntPtr _FileContext = IntPtr.Zero;

		/// <summary>
		///The error code, if an error occurs.
		/// </summary>
		public Int32 Result
		{
			get { return _Result; }
			set { _Result = value; }
		}
		internal Int32 _Result = 0;
		#endregion
	} // NFSCreateLinkEventArgs

	#region NFSCreateLinkEventArgs Pooling
	/// <summary>
	/// Cached CreateLink arguments; returned objects still hold the previous link bytes until
	/// overwritten.
	/// </summary>
	internal class NFSCreateLinkEventArgsPool
	{
		private ArrayList items;
		private int maxPoolItems = 4;

		public NFSCreateLinkEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public NFSCreateLinkEventArgs Take()
		{
			lock (items) {
				if (items.Count > 0) {
					// Taken from the tail of the list.
					NFSCreateLinkEventArgs result = (NFSCreateLinkEventArgs)items[items.Count-1];
					items.RemoveAt(items.Count-1);
					return result;
				}
			}

			return new NFSCreateLinkEventArgs();
		}

		public void Return(NFSCreateLinkEventArgs obj)
		{
			lock (items) {
				// A full pool drops the object.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	} // NFSCreateLinkEventArgsPool
	#endregion

	/// <summary>
	/// Additional data for the NFS<see cref="NFS.Disconnected"/> event.
	/// </summary>
	public class NFSDisconnectedEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		internal String Charset;

		/// <summary>
		///The ID of the connection.
		/// </summary>
		public String ConnectionId
		{
			get { return _ConnectionId; }
		}
		internal String _ConnectionId ;

		/// <summary>
		///The HTTP-style status code returned with the connection.
		/// </summary>
		public Int32 StatusCode
		{
			get { return _StatusCode; }
		}
		/// <summary>
		/// Carries the status of the closed connection; nothing here is written back.
		/// </summary>
		internal Int32 _StatusCode = 0;

		/// <summary>
		///The description provided for the supplied status code. This can be longer and more descriptive
		///than the simple status text and may include the confirmed address to the newly-connected
		///NFS.
		///It could also contain cached or location headers, for example.
		/// </summary>
		public String Description
		{
			get { return _Description; }
		}
		internal String _Description ;
		#endregion
	} // NFSDisconnectedEventArgs

	#region NFSDisconnectedEventArgs Pooling
	/// <summary>
	/// Cached Disconnected arguments, same scheme as the other pools.
	/// </summary>
	internal class NFSDisconnectedEventArgsPool
	{
		private ArrayList items;
		private int maxPoolItems = 4;

		public NFSDisconnectedEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public NFSDisconnectedEventArgs Take()
		{
			lock (items) {
				if (items.Count > 0) {
					// The cast relies on only this type being added in Return.
					NFSDisconnectedEventArgs result = (NFSDisconnectedEventArgs)items[items.Count-1];
					items.RemoveAt(items.Count-1);
					return result;
				}
			}

			return new NFSDisconnectedEventArgs();
		}

		public void Return(NFSDisconnectedEventArgs obj)
		{
			lock (items) {
				// Extra objects are dropped once the pool is full.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	} // NFSDisconnectedEventArgsPool
	#endregion

	/// <summary>
	/// Additional data for the NFS<see cref="NFS.Error"/> event.
	/// </summary>
	public class NFSErrorEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		internal String Charset;

		/// <summary>
		///The ID of the connection.
		/// </summary>
		public String ConnectionId
		{
			get { return _ConnectionId; }
		}
		internal String _ConnectionId ;

		/// <summary>
		///The error code.
		/// </summary>
		public Int32 ErrorCode
		{
			get { return _ErrorCode; }
		}
		/// <summary>
		/// Read-only; the Error event only reports and has no result to return.
		/// </summary>
		internal Int32 _ErrorCode = 0;

		/// <summary>
		///The text description of the error.
		/// </summary>
		public String Description
		{
			get { return _Description; }
		}
		internal String _Description ;
		#endregion
	} // NFSErrorEventArgs

	#region NFSErrorEventArgs Pooling
	/// <summary>
	/// Cached Error arguments, capped at twice the processor count.
	/// </summary>
	internal class NFSErrorEventArgsPool
	{
		private ArrayList items;
		private int maxPoolItems = 4;

		public NFSErrorEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public NFSErrorEventArgs Take()
		{
			lock (items) {
				if (items.Count > 0) {
					// LIFO removal from the end of the list.
					NFSErrorEventArgs result = (NFSErrorEventArgs)items[items.Count-1];
					items.RemoveAt(items.Count-1);
					return result;
				}
			}

			return new NFSErrorEventArgs();
		}

		public void Return(NFSErrorEventArgs obj)
		{
			lock (items) {
				// A full pool silently discards the object.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	} // NFSErrorEventArgsPool
	#endregion

	/// <summary>
	/// Additional data for the NFS<see cref="NFS.GetAttr"/> event.
	/// </summary>
	public class NFSGetAttrEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		internal String Charset;

		/// <summary>
		///The ID of the connection.
		/// </summary>
		public String ConnectionId
		{
			get { return _ConnectionId; }
		}
		internal String _ConnectionId ;

		/// <summary>
		///The full path of the caller.
		/// </summary>
		public String Path
		{
			get { return _Path; }
		}
		internal String _Path ;

		/// <summary>
		///The file context that was created in the corresponding open or create event.
		/// </summary>
		public IntPtr FileContext
		{
			get { return _FileContext; }
		}
		internal IntPtr _FileContext = IntPtr.Zero;

		/// <summary>
		///The unique ID of the file.
		/// </summary>
		public Int64 FileId
		{
			get { return _FileId; }
			// The handler fills every attribute below; unset values keep their defaults or, on a
			// reused object, earlier values.
			set { _FileId = value; }
		}
		internal Int64 _FileId = 0;

		/// <summary>
		///The file mode (permission bits and file type).
		/// </summary>
		public Int32 Mode
		{
			get { return _Mode; }
			set { _Mode = value; }
		}
		internal Int32 _Mode = 0;

		/// <summary>
		///The owner of the file.
		/// </summary>
		public String User
		{
			get { return _User; }
			set { _User = value; }
		}
		internal String _User;

		/// <summary>
		///The group owner of the file.
		/// </summary>
		public String Group
		{
			get { return _Group; }
			set { _Group = value; }
		}
		internal String _Group;

		/// <summary>
		///The number of references to the file.
		/// </summary>
		public Int32 LinkCount
		{
			get { return _LinkCount; }
			set { _LinkCount = value; }
		}
		internal Int32 _LinkCount = 0;

		/// <summary>
		///The logical size in bytes of the file.
		/// </summary>
		public Int64 Size
		{
			get { return _Size; }
			set { _Size = value; }
		}
		/// <summary>
		/// 64-bit, so sizes above 2 GB are representable.
		/// </summary>
		internal Int64 _Size = 0;

		/// <summary>
		///The last access time.
		/// </summary>
		public DateTime ATime
		{
			get { return _ATime; }
			set { _ATime = value; }
		}
		/// <summary>
		/// The default is FILETIME zero, the FILETIME epoch, not DateTime.MinValue.
		/// </summary>
		internal DateTime _ATime = System.DateTime.FromFileTimeUtc(0);

		/// <summary>
		///The last modification time.
		/// </summary>
		public DateTime MTime
		{
			get { return _MTime; }
			set { _MTime = value; }
		}
		internal DateTime _MTime = System.DateTime.FromFileTimeUtc(0);

		/// <summary>
		///The last status change time.
		/// </summary>
		public DateTime CTime
		{
			get { return _CTime; }
			set { _CTime = value; }
		}
		internal DateTime _CTime = System.DateTime.FromFileTimeUtc(0);

		/// <summary>
		///Operating system specific data, that uniquely identifies the given file.
		/// </summary>
		public String NFSHandle
		{
			get { return _NFSHandle; }
			set { _NFSHandle = value; }
		}
		/// <summary>
		/// An opaque per-file identifier supplied by the handler as a string.
		/// </summary>
		internal String _NFSHandle ;

		/// <summary>
		///The error code, if an error occurs.
		/// </summary>
		public Int32 Result
		{
			get { return _Result; }
			set { _Result = value; }
		}
		internal Int32 _Result = 0;
		#endregion
	} // NFSGetAttrEventArgs

	#region NFSGetAttrEventArgs Pooling
	/// <summary>
	/// Cached GetAttr arguments; this type has many settable fields, so reuse without resetting
	/// them carries stale attributes.
	/// </summary>
	internal class NFSGetAttrEventArgsPool
	{
		private ArrayList items;
		private int maxPoolItems = 4;

		public NFSGetAttrEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public NFSGetAttrEventArgs Take()
		{
			lock (items) {
				if (items.Count > 0) {
					// Tail removal keeps Take constant-time.
					NFSGetAttrEventArgs result = (NFSGetAttrEventArgs)items[items.Count-1];
					items.RemoveAt(items.Count-1);
					return result;
				}
			}

			return new NFSGetAttrEventArgs();
		}

		public void Return(NFSGetAttrEventArgs obj)
		{
			lock (items) {
				// Objects past the cap are not kept.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	} // NFSGetAttrEventArgsPool
	#endregion

	/// <summary>
	/// Additional data for the NFS<see cref="NFS.Lock"/> event.
	/// </summary>
	public class NFSLockEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		internal String Charset;

		/// <summary>
		///The ID of the connection.
		/// </summary>
		public String ConnectionId
		{
			get { return _ConnectionId; }
		}
		internal String _ConnectionId ;

		/// <summary>
		///The full path of the caller.
		/// </summary>
		public String Path
		{
			get { return _Path; }
		}
		internal String _Path ;

		/// <summary>
		///The file context that was created in the corresponding open or create event.
		/// </summary>
		public IntPtr FileContext
		{
			get { return _FileContext; }
		}
		internal IntPtr _FileContext = IntPtr.Zero;

		/// <summary>
		///The type of lock.
		/// </summary>
		public Int32 LockType
		{
			get { return _LockType; }
		}
		internal Int32 _LockType = 0;

		/// <summary>
		///The starting byte offset of the lock.
		/// </summary>
		public Int64 LockOffset
		{
			get { return _LockOffset; }
			// Offset and length are settable so the handler can report a conflicting range back.
			set { _LockOffset = value; }
		}
		internal Int64 _LockOffset = 0;

		/// <summary>
		///The bytes range that should be locked.
		/// </summary>
		public Int64 LockLen
		{
			get { return _LockLen; }
			set { _LockLen = value; }
		}
		internal Int64 _LockLen = 0;

		/// <summary>
		///Indicates whether the lock is allowed.
		/// </summary>
		public bool Test
		{
			get { return _Test; }
		}
		/// <summary>
		/// When true the request only asks whether the lock could be taken.
		/// </summary>
		internal bool _Test = false;

		/// <summary>
		///The owner ID for this request.
		/// </summary>
		public Int32 OwnerId
		{
			get { return _OwnerId; }
		}
		internal Int32 _OwnerId = 0;

		/// <summary>
		///The error code, if an error occurs.
		/// </summary>
		public Int32 Result
		{
			get { return _Result; }
			set { _Result = value; }
		}
		internal Int32 _Result = 0;
		#endregion
	} // NFSLockEventArgs

	#region NFSLockEventArgs Pooling
	/// <summary>
	/// Cached Lock arguments, sized from the processor count.
	/// </summary>
	internal class NFSLockEventArgsPool
	{
		private ArrayList items;
		private int maxPoolItems = 4;

		public NFSLockEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public NFSLockEventArgs Take()
		{
			lock (items) {
				if (items.Count > 0) {
					// The most recently returned object is handed out first.
					NFSLockEventArgs result = (NFSLockEventArgs)items[items.Count-1];
					items.RemoveAt(items.Count-1);
					return result;
				}
			}

			return new NFSLockEventArgs();
		}

		public void Return(NFSLockEventArgs obj)
		{
			lock (items) {
				// Discarded when the cap is reached.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	} // NFSLockEventArgsPool
	#endregion

	/// <summary>
	/// Additional data for the NFS<see cref="NFS.Log"/> event.
	/// </summary>
	public class NFSLogEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		internal String Charset;

		/// <summary>
		///The ID of the connection.
		/// </summary>
		public String ConnectionId
		{
			get { return _ConnectionId; }
		}
		internal String _ConnectionId ;

		/// <summary>
		///The log level of the event.
		/// </summary>
		public Int32 LogLevel
		{
			get { return _LogLevel; }
		}
		/// <summary>
		/// Nothing here is writable; the handler only consumes the message.
		/// </summary>
		internal Int32 _LogLevel = 0;

		/// <summary>
		///The log message.
		/// </summary>
		public String Message
		{
			get { return _Message; }
		}
		internal String _Message ;

		/// <summary>
		///The type of log.
		/// </summary>
		public String LogType
		{
			get { return _LogType; }
		}
		internal String _LogType ;
		#endregion
	} // NFSLogEventArgs

	#region NFSLogEventArgs Pooling
	/// <summary>
	/// Cached Log arguments; logging can be frequent, which is why reuse matters most here.
	/// </summary>
	internal class NFSLogEventArgsPool
	{
		private ArrayList items;
		private int maxPoolItems = 4;

		public NFSLogEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public NFSLogEventArgs Take()
		{
			lock (items) {
				if (items.Count > 0) {
					// Removed from the end so no elements shift.
					NFSLogEventArgs result = (NFSLogEventArgs)items[items.Count-1];
					items.RemoveAt(items.Count-1);
					return result;
				}
			}

			return new NFSLogEventArgs();
		}

		public void Return(NFSLogEventArgs obj)
		{
			lock (items) {
				// Drops extra objects beyond twice the processor count.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	} // NFSLogEventArgsPool
	#endregion

	/// <summary>
	/// Additional data for the NFS<see cref="NFS.Lookup"/> event.
	/// </summary>
	public class NFSLookupEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		internal String Charset;

		/// <summary>
		///The ID of the connection.
		/// </summary>
		public String ConnectionId
		{
			get { return _ConnectionId; }
		}
		internal String _ConnectionId ;

		/// <summary>
		///The name requested.
		/// </summary>
		public String Name
		{
			get { return _Name; }
		}
		internal String _Name ;

		/// <summary>
		///The parent folder path of the caller.
		/// </summary>
		public String Path
		{
			get { return _Path; }
		}
		/// <summary>
		/// Path here is the parent folder; the entry looked up is Name within it.
		/// </summary>
		internal String _Path ;

		/// <summary>
		///The error code, if an error occurs.
		/// </summary>
		public Int32 Result
		{
			get { return _Result; }
			set { _Result = value; }
		}
		internal Int32 _Result = 0;
		#endregion
	} // NFSLookupEventArgs

	#region NFSLookupEventArgs Pooling
	/// <summary>
	/// Cached Lookup arguments, same pooling scheme.
	/// </summary>
	internal class NFSLookupEventArgsPool
	{
		private ArrayList items;
		private int maxPoolItems = 4;

		public NFSLookupEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public NFSLookupEventArgs Take()
		{
			lock (items) {
				if (items.Count > 0) {
					// The cast matches the only type this pool stores.
					NFSLookupEventArgs result = (NFSLookupEventArgs)items[items.Count-1];
					items.RemoveAt(items.Count-1);
					return result;
				}
			}

			return new NFSLookupEventArgs();
		}

		public void Return(NFSLookupEventArgs obj)
		{
			lock (items) {
				// A full pool discards the returned object.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	} // NFSLookupEventArgsPool
	#endregion

	/// <summary>
	/// Additional data for the NFS<see cref="NFS.MkDir"/> event.
	/// </summary>
	public class NFSMkDirEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		internal String Charset;

		/// <summary>
		///The ID of the connection.
		/// </summary>
		public String ConnectionId
		{
			get { return _ConnectionId; }
		}
		internal String _ConnectionId ;

		/// <summary>
		///The full path of the caller.
		/// </summary>
		public String Path
		{
			get { return _Path; }
		}
		internal String _Path ;

		/// <summary>
		///The error code, if an error occurs.
		/// </summary>
		public Int32 Result
		{
			get { return _Result; }
			// The only output of MkDir is this error code.
			set { _Result = value; }
		}
		internal Int32 _Result = 0;
		#endregion
	} // NFSMkDirEventArgs

	#region NFSMkDirEventArgs Pooling
	/// <summary>
	/// Cached MkDir arguments, capped at twice the processor count.
	/// </summary>
	internal class NFSMkDirEventArgsPool
	{
		private ArrayList items;
		private int maxPoolItems = 4;

		public NFSMkDirEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public NFSMkDirEventArgs Take()
		{
			lock (items) {
				if (items.Count > 0) {
					// LIFO reuse from the tail.
					NFSMkDirEventArgs result = (NFSMkDirEventArgs)items[items.Count-1];
					items.RemoveAt(items.Count-1);
					return result;
				}
			}

			return new NFSMkDirEventArgs();
		}

		public void Return(NFSMkDirEventArgs obj)
		{
			lock (items) {
				// Extra objects are dropped when full.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	} // NFSMkDirEventArgsPool
	#endregion

	/// <summary>
	/// Additional data for the NFS<see cref="NFS.Open"/> event.
	/// </summary>
	public class NFSOpenEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		internal String Charset;

		/// <summary>
		///The ID of the connection.
		/// </summary>
		public String ConnectionId
		{
			get { return _ConnectionId; }
		}
		internal String _ConnectionId ;

		/// <summary>
		///The full path of the caller.
		/// </summary>
		public String Path
		{
			get { return _Path; }
		}
		internal String _Path ;

		/// <summary>
		///The access to grant to other openers.
		/// </summary>
		public Int32 ShareAccess
		{
			get { return _ShareAccess; }
		}
		internal Int32 _ShareAccess = 0;

		/// <summary>
		///The access to deny to other openers.
		/// </summary>
		public Int32 ShareDeny
		{
			get { return _ShareDeny; }
		}
		internal Int32 _ShareDeny = 0;

		/// <summary>
		///Indicates the creation mode of the file and whether it is actually a create (versus an open).
		/// </summary>
		public Int32 CreateMode
		{
			get { return _CreateMode; }
		}
		internal Int32 _CreateMode = 0;

		/// <summary>
		///Indicates the type of open.
		/// </summary>
		public Int32 OpenType
		{
			get { return _OpenType; }
		}
		internal Int32 _OpenType = 0;

		/// <summary>
		///True if previously held share access is being downgraded. If false, it is a new open entirely.
		/// </summary>
		public bool Downgrade
		{
			// Downgrade false means a new open; true means share access already held is being
			// reduced.
			get { return _Downgrade; }
		}
		internal bool _Downgrade = false;

		/// <summary>
		///The owner ID for this request.
		/// </summary>
		public Int32 OwnerId
		{
			get { return _OwnerId; }
		}
		internal Int32 _OwnerId = 0;

		/// <summary>
		///The size of the newly-created file (only before creating).
		/// </summary>
		public Int64 Size
		{
			get { return _Size; }
			// Size, times, owner and mode are inputs from the handler and only meaningful when the
			// open is a create.
			set { _Size = value; }
		}
		internal Int64 _Size = 0;

		/// <summary>
		///The file's last access finish time.
		/// </summary>
		public DateTime ATime
		{
			get { return _ATime; }
			set { _ATime = value; }
		}
		/// <summary>
		/// The default is FILETIME zero, the FILETIME epoch.
		/// </summary>
		internal DateTime _ATime = System.DateTime.FromFileTimeUtc(0);

		/// <summary>
		///The file's last modified finish time.
		/// </summary>
		public DateTime MTime
		{
			get { return _MTime; }
			set { _MTime = value; }
		}
		internal DateTime _MTime = System.DateTime.FromFileTimeUtc(0);

		/// <summary>
		///The newly created file owner (only available on create).
		/// </summary>
		public String User
		{
			get { return _User; }
			set { _User = value; }
		}
		internal String _User;

		/// <summary>
		///The newly created file group (only available on create).
		/// </summary>
		public String Group
		{
			get { return _Group; }
			set { _Group = value; }
		}
		internal String _Group;

		/// <summary>
		///The newly created file mode (only available on create).
		/// </summary>
		public Int32 Mode
		{
			get { return _Mode; }
			set { _Mode = value; }
		}
		internal Int32 _Mode = 0;

		/// <summary>
		///The file context, reserved for developer use.
		/// </summary>
		public IntPtr FileContext
		{
			get { return _FileContext; }
			set { _FileContext = value; }
		}
		/// <summary>
		/// The value stored here is what later Read, Close and other events receive as their
		/// FileContext.
		/// </summary>
		internal IntPtr _FileContext = IntPtr.Zero;

		/// <summary>
		///The result of the operation.
		/// </summary>
		public Int32 Result
		{
			get { return _Result; }
			set { _Result = value; }
		}
		internal Int32 _Result = 0;
		#endregion
	} // NFSOpenEventArgs

	#region NFSOpenEventArgs Pooling
	/// <summary>
	/// Cached Open arguments; the stored FileContext must be overwritten on reuse or an old context
	/// leaks into a new open.
	/// </summary>
	internal class NFSOpenEventArgsPool
	{
		private ArrayList items;
		private int maxPoolItems = 4;

		public NFSOpenEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public NFSOpenEventArgs Take()
		{
			lock (items) {
				if (items.Count > 0) {
					// Taken from the end of the list.
					NFSOpenEventArgs result = (NFSOpenEventArgs)items[items.Count-1];
					items.RemoveAt(items.Count-1);
					return result;
				}
			}

			return new NFSOpenEventArgs();
		}

		public void Return(NFSOpenEventArgs obj)
		{
			lock (items) {
				// Beyond the cap the object is left for collection.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	} // NFSOpenEventArgsPool
	#endregion

	/// <summary>
	/// Additional data for the NFS<see cref="NFS.Read"/> event.
	/// </summary>
	public class NFSReadEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		internal String Charset;

		/// <summary>
		///The ID of the connection.
		/// </summary>
		public String ConnectionId
		{
			get { return _ConnectionId; }
		}
		internal String _ConnectionId ;

		/// <summary>
		///The full path of the caller.
		/// </summary>
		public String Path
		{
			get { return _Path; }
		}
		internal String _Path ;

		/// <summary>
		///The file context that was created in the corresponding open or create event.
		/// </summary>
		public IntPtr FileContext
		{
			get { return _FileContext; }
		}
		internal IntPtr _FileContext = IntPtr.Zero;

		/// <summary>
		///The buffer of data to send or receive.
		/// </summary>
		public byte[] BufferB
		{
			get { return _BufferB; }
		}
		/// <summary>
		/// The data buffer; Buffer decodes it as text on each read.
		/// </summary>
		internal byte[] _BufferB;

		/// <summary>
		///The buffer of data to send or receive.
		/// </summary>
		public String Buffer
		{
			// Decoding allocates a new string every call; binary data does not round-trip through
			// a charset.
			get { return TextCodec.FromBytes(BufferB, Charset); }
		}

		/// <summary>
		///The amount of bytes to read/write.
		/// </summary>
		public Int32 Count
		{
			get { return _Count; }
			// The handler sets this to the number of bytes actually placed in the buffer.
			set { _Count = value; }
		}
		internal Int32 _Count = 0;

		/// <summary>
		///The file offset from where to read.
		/// </summary>
		public Int64 Offset
		{
			get { return _Offset; }
		}
		internal Int64 _Offset = 0;

		/// <summary>
		///Return true to indicate EOF.
		/// </summary>
		public bool Eof
		{
			get { return _Eof; }
			// Set true once the read reaches end of file.
			set { _Eof = value; }
		}
		internal bool _Eof = false;

		/// <summary>
		///The owner ID for this request.
		/// </summary>
		public Int32 OwnerId
		{
			get { return _OwnerId; }
		}
		internal Int32 _OwnerId = 0;

		/// <summary>
		///The error code, if an error occurs.
		/// </summary>
		public Int32 Result
		{
			get { return _Result; }
			set { _Result = value; }
		}
		internal Int32 _Result = 0;
		#endregion
	} // NFSReadEventArgs

	#region NFSReadEventArgs Pooling
	/// <summary>
	/// Cached Read arguments; the buffer reference is kept until overwritten on reuse.
	/// </summary>
	internal class NFSReadEventArgsPool
	{
		private ArrayList items;
		private int maxPoolItems = 4;

		public NFSReadEventArgsPool()
		{
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public NFSReadEventArgs Take()
		{
			lock (items) {
				if (items.Count > 0) {
					// LIFO removal from the tail.
					NFSReadEventArgs result = (NFSReadEventArgs)items[items.Count-1];
					items.RemoveAt(items.Count-1);
					return result;
				}
			}

			return new NFSReadEventArgs();
		}

		public void Return(NFSReadEventArgs obj)
		{
			lock (items) {
				// A full pool discards the object.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	} // NFSReadEventArgsPool
	#endregion

	/// <summary>
	/// Additional data for the NFS<see cref="NFS.ReadDir"/> event.
	/// </summary>
	public class NFSReadDirEventArgs : EventArgs
	{
		#region Properties to access args returned from NFS.Read
		internal String Charset;

		/// <summary>
		///The ID of the connection.
		/// </summary>
		public String ConnectionId
		{
			get { return _ConnectionId; }
		}
		internal String _ConnectionId ;

		/// <summary>
		///The file context that was created in the corresponding open or create event.
		/// </summary>
		public IntPtr FileContext
		{
			get { return _FileContext; }
			set { _FileContext = value; }
		}
		internal IntPtr _FileContext = IntPtr.Zero;

		/// <summary>
		///The path of the directory to enumerate.
		/// </summary>
		public String Path
		{
			get { return _Path; }
		}
		internal String _Path ;

		/// <summary>
		///The opaque value representing the directory offset.
		/// </summary>
		public Int64 Cookie
		{
			get { return _Cookie; }
		}
		/// <summary>
		/// Opaque position in the listing; it is only meaningful with the matching CookieVerf and
		/// FileContext.
		/// </summary>
		internal Int64 _Cookie = 0;

		/// <summary>
		///Verifier used together with cookie and FileContext.
		/// </summary>
		public Int64 CookieVerf
		{
			get { return _CookieVerf; }
			// The handler writes back a verifier so a later call can check that the cookie still
			// applies.
			set { _CookieVerf = value; }
		}
		internal Int64 _CookieVerf = 0;

		/// <summary>
		///Specifies the read mode. If FillKey is 1, only return the file names as cookie computation keys.
		/// </summary>
		public Int32 FillKey
		{
			get { return _FillKey; }
		}
		/// <summary>
		/// When 1 the handler returns only file names as keys for cookie computation instead of
		/// full entries.
		/// </summary>
		internal Int32 _FillKey = 0;

		/// <summary>
		///The error code, if an error occurs.
		/// </summary>
		public Int32 Result
		{
			get { return _Result; }
			set { _Result = value; }
		}
		internal Int32 _Result = 0;
		#endregion
	} // NFSReadDirEventArgs
}
