using System;
using System.Collections;
using System.IO;

namespace callback.TorbeLor
{
	/// <summary>
	/// Provides data for the FUSEFlush event.
	/// </summary>
	public class FUSEFlushEventArgs : EventArgs {
		internal nint _FileContext = IntPtr.Zero;
		internal string Charset;
		internal string _Path;
		internal int _Result;

		/// <summary>
		/// The full path for the file being processed.
		/// </summary>
		public string Path {
			get { return _Path; }
		}
		/// <summary>
		/// The context value that your application can assign in an open event handler.
		/// </summary>
		public nint FileContext {
			get { return _FileContext; }
		}
		/// <summary>
		/// The result code to be returned to the file system.
		/// </summary>
		public int Result {
			get { return _Result; }
			set { _Result = value; }
		}

	}

	/// <summary>
	/// Hands out reusable FUSEFlushEventArgs objects so each request need not allocate a new one.
	/// Take and Return may be called from many threads at once, so every access to the list is made
	/// under a lock on it.
	/// </summary>
	internal class FUSEFlushEventArgsPool {
		private ArrayList items;
		/// <summary>
		/// The initial 4 is always replaced in the constructor, so it never limits the pool.
		/// </summary>
		private int maxPoolItems = 4;

		public FUSEFlushEventArgsPool() {
			// The cap grows with the machine. For example, 8 logical processors give a cap of 16
			// idle objects, and anything returned beyond that is left to the garbage collector.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Returns the most recently returned object, or a new one when the pool is empty. A reused
		/// object keeps every field value from its last use, because nothing here clears them. The
		/// caller must set each field it relies on before raising the event.
		/// </summary>
		public FUSEFlushEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					// Taking from the end keeps RemoveAt from shifting the remaining items, and
					// the pool behaves last-in, first-out.
					FUSEFlushEventArgs obj = (FUSEFlushEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}

			// The lock has already been released here, so constructing a new object does not block
			// other threads.
			return new FUSEFlushEventArgs();
		}

		/// <summary>
		/// Caller gives up the object. It must not be read or changed after this call, since
		/// another thread may take it at once.
		/// </summary>
		public void Return(FUSEFlushEventArgs obj) {
			lock (items) {
				// When the pool already holds maxPoolItems objects, this one is not kept. Return
				// never grows the pool past the cap.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}

	}

	/// <summary>
	/// Provides data for the FUSEFSync event.
	/// </summary>
	public class FUSEFSyncEventArgs : EventArgs {
		internal nint _FileContext = IntPtr.Zero;
		internal string Charset;
		internal string _Path;
		internal int _DataSync;
		internal int _Result;

		/// <summary>
		/// The full path for the file being synchronized.
		/// </summary>
		public string Path {
			get { return _Path; }
		}
		/// <summary>
		/// The context value that your application can assign in an open event handler.
		/// </summary>
		public nint FileContext {
			get { return _FileContext; }
		}
		/// <summary>
		/// Indicates whether only data or the full state of the file should be synchronized.
		/// </summary>
		public int DataSync {
			get { return _DataSync; }
		}
		/// <summary>
		/// The result code to be returned to the file system.
		/// </summary>
		public int Result {
			get { return _Result; }
			set { _Result = value; }
		}

	}

	/// <summary>
	/// Same bounded, lock-protected, last-in-first-out pool as for flush requests. The cap is twice
	/// the processor count, and objects come back with stale fields.
	/// </summary>
	internal class FUSEFSyncEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public FUSEFSyncEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// An empty pool yields a fresh object. Otherwise the last returned object comes back
		/// unchanged.
		/// </summary>
		public FUSEFSyncEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					FUSEFSyncEventArgs obj = (FUSEFSyncEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}

			return new FUSEFSyncEventArgs();
		}

		/// <summary>
		/// Objects beyond the cap are dropped.
		/// </summary>
		public void Return(FUSEFSyncEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}

	}

	/// <summary>
	/// Provides data for the FUSEGetAttr event.
	/// </summary>
	public class FUSEGetAttrEventArgs : EventArgs {
		internal nint _FileContext = IntPtr.Zero;
		internal string Charset;
		internal string _Path;
		internal long _Ino;
		internal int _Mode;
		internal int _Uid;
		internal int _Gid;
		internal int _LinkCount;
		internal long _Size;
		/// <summary>
		/// Zero file time is the file-time epoch in UTC. It is the value the three time fields hold
		/// until a handler sets them, so a handler that sets no time reports that epoch.
		/// </summary>
		internal DateTime _ATime = DateTime.FromFileTimeUtc(0);
		internal DateTime _MTime = DateTime.FromFileTimeUtc(0);
		internal DateTime _CTime = DateTime.FromFileTimeUtc(0);
		/// <summary>
		/// Left at zero by a fresh object, but a pooled one keeps the code from its last use.
		/// </summary>
		internal int _Result;

		/// <summary>
		/// The full path of the file or directory being accessed.
		/// </summary>
		public string Path {
			get { return _Path; }
		}
		/// <summary>
		/// The context value that your application can assign in an open event handler.
		/// </summary>
		public nint FileContext {
			get { return _FileContext; }
		}
		/// <summary>
		/// Return the inode number of the file.
		/// </summary>
		public long Ino {
			get { return _Ino; }
			set { _Ino = value; }
		}
		/// <summary>
		/// Return the inode mode of the file.
		/// </summary>
		public int Mode {
			get { return _Mode; }
			set { _Mode = value; }
		}
		/// <summary>
		/// Return the user ID of the file or directory.
		/// </summary>
		public int Uid {
			get { return _Uid; }
			set { _Uid = value; }
		}
		/// <summary>
		/// Return the group ID of the file or directory.
		/// </summary>
		public int Gid {
			get { return _Gid; }
			set { _Gid = value; }
		}
		/// <summary>
		/// Return the link count of the file or directory.
		/// </summary>
		public int LinkCount {
			get { return _LinkCount; }
			set { _LinkCount = value; }
		}
		/// <summary>
		/// Return the size of the file.
		/// </summary>
		public long Size {
			get { return _Size; }
			set { _Size = value; }
		}
		/// <summary>
		/// Return the last access date and time, in UTC.
		/// </summary>
		public DateTime ATime {
			get { return _ATime; }
			set { _ATime = value; }
		}
		/// <summary>
		/// Return the last modified date and time, in UTC.
		/// </summary>
		public DateTime MTime {
			get { return _MTime; }
			set { _MTime = value; }
		}
		/// <summary>
		/// Return the created date and time, in UTC.
		/// </summary>
		public DateTime CTime {
			get { return _CTime; }
			set { _CTime = value; }
		}
		/// <summary>
		/// The return value that will be sent to the file system.
		/// </summary>
		public int Result {
			get { return _Result; }
			set { _Result = value; }
		}

	}

	/// <summary>
	/// Same bounded pool as the others. GetAttr objects reused from it keep the last Ino, Mode,
	/// Size and times unless these are set again.
	/// </summary>
	internal class FUSEGetAttrEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public FUSEGetAttrEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Falls back to a new object, with all times at the file-time epoch, when nothing is
		/// pooled.
		/// </summary>
		public FUSEGetAttrEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					FUSEGetAttrEventArgs obj = (FUSEGetAttrEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}

			return new FUSEGetAttrEventArgs();
		}

		/// <summary>
		/// Objects beyond twice the processor count are discarded.
		/// </summary>
		public void Return(FUSEGetAttrEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}

	}

	/// <summary>
	/// Provides data for the FUSEInit event.
	/// </summary>
	public class FUSEInitEventArgs : EventArgs {
		/// <summary>
		/// Init carries no path, so it needs no file context. Only Result travels back.
		/// </summary>
		internal string Charset;
		internal int _Result;

		/// <summary>
		/// The result of the operation.
		/// </summary>
		public int Result {
			get { return _Result; }
			set { _Result = value; }
		}

	}

	/// <summary>
	/// Same bounded pool pattern, capped at twice the processor count.
	/// </summary>
	internal class FUSEInitEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public FUSEInitEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Pooled objects keep their previous Result.
		/// </summary>
		public FUSEInitEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					FUSEInitEventArgs obj = (FUSEInitEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}

			return new FUSEInitEventArgs();
		}

		public void Return(FUSEInitEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}

	}

	/// <summary>
	/// Provides data for the FUSELock event.
	/// </summary>
	public class FUSELockEventArgs : EventArgs {
		internal nint _FileContext = IntPtr.Zero;
		internal string Charset;
		internal string _Path;
		internal int _LockType;
		internal long _LockStart;
		internal long _LockLen;
		internal int _Cmd;
		/// <summary>
		/// LockOwner is read-only, while LockPid below can be set. A handler answering a Get
		/// request reports the conflicting process only through LockPid.
		/// </summary>
		internal long _LockOwner;
		internal int _LockPid;
		internal int _Result;
		/// <summary>
		/// The full path for the file being locked or unlocked.
		/// </summary>
		public string Path {
			get { return _Path; }
		}
		/// <summary>
		/// The context value that your application can assign in an open event handler.
		/// </summary>
		public nint FileContext {
			get { return _FileContext; }
		}
		/// <summary>
		/// The type of the lock.
		/// </summary>
		public int LockType {
			get { return _LockType; }
		}
		/// <summary>
		/// The offset of the locked portion of the file.
		/// </summary>
		public long LockStart {
			get { return _LockStart; }
		}
		/// <summary>
		/// The number of bytes in the locked portion of the file.
		/// </summary>
		public long LockLen {
			get { return _LockLen; }
		}
		/// <summary>
		/// The operation being requested (Get, Set, or SetW).
		/// </summary>
		public int Cmd {
			get { return _Cmd; }
		}
		/// <summary>
		/// An identifier for the lock owner.
		/// </summary>
		public long LockOwner {
			get { return _LockOwner; }
		}
		/// <summary>
		/// The pid of the process owning the lock.
		/// </summary>
		public int LockPid {
			// This is the only writable lock detail besides Result, so it is the one value a
			// handler can send back about an existing lock.
			get { return _LockPid; }
			set { _LockPid = value; }
		}
		/// <summary>
		/// The result code to be returned to the file system.
		/// </summary>
		public int Result {
			get { return _Result; }
			set { _Result = value; }
		}

	}

	/// <summary>
	/// Same bounded, locked, last-in-first-out pool. The cap is twice the processor count.
	/// </summary>
	internal class FUSELockEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public FUSELockEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// A reused lock object still holds the last range, command and owner until they are set
		/// again.
		/// </summary>
		public FUSELockEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					FUSELockEventArgs obj = (FUSELockEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}

			return new FUSELockEventArgs();
		}

		/// <summary>
		/// Objects past the cap are dropped rather than stored.
		/// </summary>
		public void Return(FUSELockEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}

	}

	/// <summary>
	/// Provides data for the FUSEMkDir event.
	/// </summary>
	public class FUSEMkDirEventArgs : EventArgs {
		/// <summary>
		/// MkDir carries no FileContext, because the directory is created by path and no open
		/// handle is involved.
		/// </summary>
		internal string Charset;
		internal string _Path;
		internal int _Mode;
		internal int _Result;

		/// <summary>
		/// The full path of the directory that should be created.
		/// </summary>
		public string Path {
			get { return _Path; }
		}
		/// <summary>
		/// The mode (permissions) that the new directory should have.
		/// </summary>
		public int Mode {
			get { return _Mode; }
		}
		/// <summary>
		/// The result code to be returned to the file system.
		/// </summary>
		public int Result {
			get { return _Result; }
			set { _Result = value; }
		}

	}

	/// <summary>
	/// Same bounded pool pattern, capped at twice the processor count.
	/// </summary>
	internal class FUSEMkDirEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public FUSEMkDirEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Pooled objects come back with the last path and mode.
		/// </summary>
		public FUSEMkDirEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					FUSEMkDirEventArgs obj = (FUSEMkDirEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}

			return new FUSEMkDirEventArgs();
		}

		public void Return(FUSEMkDirEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}

	}

	/// <summary>
	/// Provides data for the FUSEOpen event.
	/// </summary>
	public class FUSEOpenEventArgs : EventArgs {
		/// <summary>
		/// Open is the only request here whose FileContext has a setter. The value a handler
		/// assigns is the one later requests for the same file expose read-only.
		/// </summary>
		internal nint _FileContext = IntPtr.Zero;
		internal string Charset;
		internal string _Path;
		internal int _Flags;
		internal bool _DirectIO;
		internal bool _KeepCache;
		internal bool _NonSeekable;
		internal int _Result;

		/// <summary>
		/// The full path to the file being opened or created.
		/// </summary>
		public string Path {
			get { return _Path; }
		}
		/// <summary>
		/// The flags to use when opening the file.
		/// </summary>
		public int Flags {
			get { return _Flags; }
		}
		/// <summary>
		/// Setting this value to true prevents caching of reads.
		/// </summary>
		public bool DirectIO {
			get { return _DirectIO; }
			set { _DirectIO = value; }
		}
		/// <summary>
		/// Setting this value to true opens the file in keep cache mode.
		/// </summary>
		public bool KeepCache {
			get { return _KeepCache; }
			set { _KeepCache = value; }
		}
		/// <summary>
		/// If this value is set to true, then the file is a file stream type file.
		/// </summary>
		public bool NonSeekable {
			get { return _NonSeekable; }
			set { _NonSeekable = value; }
		}
		/// <summary>
		/// A context value that your application can use to identify the accessed file.
		/// </summary>
		public nint FileContext {
			get { return _FileContext; }
			set { _FileContext = value; }
		}
		/// <summary>
		/// The result code to be returned to the file system.
		/// </summary>
		public int Result {
			get { return _Result; }
			set { _Result = value; }
		}

	}

	/// <summary>
	/// Same bounded pool. A reused open object keeps its DirectIO, KeepCache, NonSeekable and
	/// FileContext values from the previous open unless they are reset.
	/// </summary>
	internal class FUSEOpenEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public FUSEOpenEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// A fresh object starts with all three cache flags false and FileContext zero.
		/// </summary>
		public FUSEOpenEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					FUSEOpenEventArgs obj = (FUSEOpenEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}

			return new FUSEOpenEventArgs();
		}

		/// <summary>
		/// Objects beyond twice the processor count are discarded.
		/// </summary>
		public void Return(FUSEOpenEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}

	}

	/// <summary>
	/// Provides data for the FUSERead event.
	/// </summary>
	public class FUSEReadEventArgs : EventArgs {
		internal nint _FileContext = IntPtr.Zero;
		/// <summary>
		/// Buffer is an unmanaged address, not a managed array. The handler writes at most Size
		/// bytes there, starting at the address itself, while Offset applies to the file.
		/// </summary>
		internal nint _Buffer = IntPtr.Zero;
		internal string Charset;
		internal string _Path;
		internal long _Size;
		internal long _Offset;
		internal int _Result;

		/// <summary>
		/// The full path of the file being read.
		/// </summary>
		public string Path {
			get { return _Path; }
		}
		/// <summary>
		/// The context value that your application can assign in an open event handler.
		/// </summary>
		public nint FileContext {
			get { return _FileContext; }
		}
		/// <summary>
		/// The memory buffer to receive the bytes read from the file.
		/// </summary>
		public nint Buffer {
			get { return _Buffer; }
		}
		/// <summary>
		/// The number of bytes to be read from the file.
		/// </summary>
		public long Size {
			get { return _Size; }
		}
		/// <summary>
		/// The zero-based byte offset from the beginning of the file at which the bytes should be read.
		/// </summary>
		public long Offset {
			get { return _Offset; }
		}
		/// <summary>
		/// The result code to be returned to the file system.
		/// </summary>
		public int Result {
			get { return _Result; }
			set { _Result = value; }
		}

	}

	/// <summary>
	/// Same bounded, locked pool as the others, capped at twice the processor count.
	/// </summary>
	internal class FUSEReadEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public FUSEReadEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// A reused object still holds the previous Buffer address, Size and Offset until they are
		/// set again.
		/// </summary>
		public FUSEReadEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					FUSEReadEventArgs obj = (FUSEReadEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}

			return new FUSEReadEventArgs();
		}

		public void Return(FUSEReadEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}

	}

	/// <summary>
	/// Provides data for the FUSEReadDir event.
	/// </summary>
	public class FUSEReadDirEventArgs : EventArgs {
		/// <summary>
		/// Settable so that a listing split across several ReadDir calls can keep its own state
		/// between them. Zero is the value of a fresh object.
		/// </summary>
		internal nint _EnumerationContext = IntPtr.Zero;
		internal string Charset;
		internal string _Path;
		/// <summary>
		/// FillerContext and Offset are read-only inputs. The listing resumes from Offset, and
		/// FillerContext is the value passed on to filler calls.
		/// </summary>
		internal long _FillerContext;
		internal long _Offset;
		internal int _Result;

		/// <summary>
		/// The path of the directory being listed.
		/// </summary>
		public string Path {
			get { return _Path; }
		}
		/// <summary>
		/// The context to pass to the filler method calls.
		/// </summary>
		public long FillerContext {
			get { return _FillerContext; }
		}
		/// <summary>
		/// The offset in the directory listing at which to continue.
		/// </summary>
		public long Offset {
			get { return _Offset; }
		}
		/// <summary>
		/// A context value that your application can assign when the enumeration begins.
		/// </summary>
		public nint EnumerationContext {
			get { return _EnumerationContext; }
			set { _EnumerationContext = value; }
		}
		/// <summary>
		/// The result code to be returned to the file system.
		/// </summary>
		public int Result {
			get { return _Result; }
			set { _Result = value; }
		}

	}

	/// <summary>
	/// Same bounded pool pattern. A reused object keeps the previous EnumerationContext unless it
	/// is reset.
	/// </summary>
	internal class FUSEReadDirEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public FUSEReadDirEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// A fresh object is created when the pool is empty.
		/// </summary>
		public FUSEReadDirEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					FUSEReadDirEventArgs obj = (FUSEReadDirEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}

			return new FUSEReadDirEventArgs();
		}

		public void Return(FUSEReadDirEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}

	}

	/// <summary>
	/// Provides data for the FUSERelease event.
	/// </summary>
	public class FUSEReleaseEventArgs : EventArgs {
		/// <summary>
		/// Release is the last request carrying a given FileContext, so whatever Open stored there
		/// can be disposed of in this handler.
		/// </summary>
		internal nint _FileContext = IntPtr.Zero;
		internal string Charset;
		internal string _Path;
		internal int _Flags;
		internal int _Result;

		/// <summary>
		/// The full path for the file being released (closed).
		/// </summary>
		public string Path {
			get { return _Path; }
		}
		/// <summary>
		/// The context value that your application can assign in an open event handler.
		/// </summary>
		public nint FileContext {
			get { return _FileContext; }
		}
		/// <summary>
		/// The flags that the file was opened with.
		/// </summary>
		public int Flags {
			get { return _Flags; }
		}
		/// <summary>
		/// The result code to be returned to the file system.
		/// </summary>
		public int Result {
			get { return _Result; }
			set { _Result = value; }
		}

	}

	/// <summary>
	/// Same bounded pool, capped at twice the processor count.
	/// </summary>
	internal class FUSEReleaseEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public FUSEReleaseEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Pooled objects keep their previous path, flags and context.
		/// </summary>
		public FUSEReleaseEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					FUSEReleaseEventArgs obj = (FUSEReleaseEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}

			return new FUSEReleaseEventArgs();
		}

		public void Return(FUSEReleaseEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}

	}

	/// <summary>
	/// Provides data for the FUSERename event.
	/// </summary>
	public class FUSERenameEventArgs : EventArgs {
		/// <summary>
		/// Rename carries two paths and no file context.
		/// </summary>
		internal string Charset;
		internal string _OldPath;
		internal string _NewPath;
		internal int _Flags;
		internal int _Result;

		/// <summary>
		/// The full pathname of the file to be renamed.
		/// </summary>
		public string OldPath {
			get { return _OldPath; }
		}
		/// <summary>
		/// The full new pathname for the file or directory.
		/// </summary>
		public string NewPath {
			get { return _NewPath; }
		}
		/// <summary>
		/// Flags about the rename operation.
		/// </summary>
		public int Flags {
			get { return _Flags; }
		}
		/// <summary>
		/// The result code to be returned to the file system.
		/// </summary>
		public int Result {
			get { return _Result; }
			set { _Result = value; }
		}

	}

	/// <summary>
	/// Same bounded, lock-protected pool pattern.
	/// </summary>
	internal class FUSERenameEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public FUSERenameEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// A reused object keeps the previous OldPath and NewPath until they are set again.
		/// </summary>
		public FUSERenameEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					FUSERenameEventArgs obj = (FUSERenameEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}

			return new FUSERenameEventArgs();
		}

		public void Return(FUSERenameEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}

	}

	/// <summary>
	/// Provides data for the FUSERmDir event.
	/// </summary>
	public class FUSERmDirEventArgs : EventArgs {
		internal string Charset;
		internal string _Path;
		internal int _Result;

		/// <summary>
		/// The full path of the directory being deleted.
		/// </summary>
		public string Path {
			get { return _Path; }
		}
		/// <summary>
		/// The result code to be returned to the file system.
		/// </summary>
		public int Result {
			get { return _Result; }
			set { _Result = value; }
		}

	}

	/// <summary>
	/// Same bounded pool pattern, capped at twice the processor count.
	/// </summary>
	internal class FUSERmDirEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public FUSERmDirEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public FUSERmDirEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					FUSERmDirEventArgs obj = (FUSERmDirEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}

			return new FUSERmDirEventArgs();
		}

		public void Return(FUSERmDirEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}

	}

	/// <summary>
	/// Provides data for the FUSEStatFS event.
	/// </summary>
	public class FUSEStatFSEventArgs : EventArgs {
		/// <summary>
		/// All capacity figures are counts of BlockSize-byte blocks. For example, a BlockSize of
		/// 4096 with 1000 free blocks reports 4,096,000 bytes free.
		/// </summary>
		internal string Charset;
		internal string _Path;
		internal long _BlockSize;
		internal long _TotalBlocks;
		internal long _FreeBlocks;
		internal long _FreeBlocksAvail;
		internal long _TotalFiles;
		internal long _FreeFiles;
		internal int _MaxFilenameLength;
		internal int _Result;

		/// <summary>
		/// The full path of the filesystem.
		/// </summary>
		public string Path {
			get { return _Path; }
		}
		/// <summary>
		/// The filesystem's block size, in bytes.
		/// </summary>
		public long BlockSize {
			get { return _BlockSize; }
			set { _BlockSize = value; }
		}
		/// <summary>
		/// The total number of blocks, based on BlockSize.
		/// </summary>
		public long TotalBlocks {
			get { return _TotalBlocks; }
			set { _TotalBlocks = value; }
		}
		/// <summary>
		/// The number of blocks of which all space is free.
		/// </summary>
		public long FreeBlocks {
			get { return _FreeBlocks; }
			set { _FreeBlocks = value; }
		}
		/// <summary>
		/// The number of blocks that are available for use.
		/// </summary>
		public long FreeBlocksAvail {
			get { return _FreeBlocksAvail; }
			set { _FreeBlocksAvail = value; }
		}
		/// <summary>
		/// The total number of file inodes.
		/// </summary>
		public long TotalFiles {
			get { return _TotalFiles; }
			set { _TotalFiles = value; }
		}
		/// <summary>
		/// The number of free file inodes.
		/// </summary>
		public long FreeFiles {
			get { return _FreeFiles; }
			set { _FreeFiles = value; }
		}
		/// <summary>
		/// The maximum length for filesystem objects' filenames.
		/// </summary>
		public int MaxFilenameLength {
			get { return _MaxFilenameLength; }
			set { _MaxFilenameLength = value; }
		}
		/// <summary>
		/// The result code to be returned to the file system.
		/// </summary>
		public int Result {
			get { return _Result; }
			set { _Result = value; }
		}

	}

	/// <summary>
	/// Same bounded pool. A reused StatFS object keeps every capacity figure from its last use.
	/// </summary>
	internal class FUSEStatFSEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public FUSEStatFSEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// A fresh object reports zero for every figure.
		/// </summary>
		public FUSEStatFSEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					FUSEStatFSEventArgs obj = (FUSEStatFSEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}

			return new FUSEStatFSEventArgs();
		}

		public void Return(FUSEStatFSEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}

	}

	/// <summary>
	/// Provides data for the FUSETruncate event.
	/// </summary>
	public class FUSETruncateEventArgs : EventArgs {
		/// <summary>
		/// Size is the target length, which may be larger or smaller than the current one.
		/// </summary>
		internal nint _FileContext = IntPtr.Zero;
		internal string Charset;
		internal string _Path;
		internal long _Size;
		internal int _Result;

		/// <summary>
		/// The full path for the file being truncated (resized).
		/// </summary>
		public string Path {
			get { return _Path; }
		}
		/// <summary>
		/// The context value that your application can assign in an open event handler.
		/// </summary>
		public nint FileContext {
			get { return _FileContext; }
		}
		/// <summary>
		/// The new length that the file should be set to.
		/// </summary>
		public long Size {
			get { return _Size; }
		}
		/// <summary>
		/// The result code to be returned to the file system.
		/// </summary>
		public int Result {
			get { return _Result; }
			set { _Result = value; }
		}

	}

	/// <summary>
	/// Same bounded, locked pool pattern.
	/// </summary>
	internal class FUSETruncateEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public FUSETruncateEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// A reused object keeps its previous Size until it is set again.
		/// </summary>
		public FUSETruncateEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					FUSETruncateEventArgs obj = (FUSETruncateEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}

			return new FUSETruncateEventArgs();
		}

		public void Return(FUSETruncateEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}

	}

	/// <summary>
	/// Provides data for the FUSEUnlink event.
	/// </summary>
	public class FUSEUnlinkEventArgs : EventArgs {
		internal string Charset;
		internal string _Path;
		internal int _Result;

		/// <summary>
		/// The full path for the file being deleted.
		/// </summary>
		public string Path {
			get { return _Path; }
		}
		/// <summary>
		/// The result code to be returned to the file system.
		/// </summary>
		public int Result {
			get { return _Result; }
			set { _Result = value; }
		}

	}

	/// <summary>
	/// Same bounded pool pattern, capped at twice the processor count.
	/// </summary>
	internal class FUSEUnlinkEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public FUSEUnlinkEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public FUSEUnlinkEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					FUSEUnlinkEventArgs obj = (FUSEUnlinkEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}

			return new FUSEUnlinkEventArgs();
		}

		public void Return(FUSEUnlinkEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}

	}

	/// <summary>
	/// Provides data for the FUSEUTime event.
	/// </summary>
	public class FUSEUTimeEventArgs : EventArgs {
		internal nint _FileContext = IntPtr.Zero;
		internal string Charset;
		internal string _Path;
		/// <summary>
		/// Both times are read-only here and default to the file-time epoch on a fresh object.
		/// </summary>
		internal DateTime _ATime = DateTime.FromFileTimeUtc(0);
		internal DateTime _MTime = DateTime.FromFileTimeUtc(0);
		internal int _Result;

		/// <summary>
		/// The full path of the file or directory being accessed.
		/// </summary>
		public string Path {
			get { return _Path; }
		}
		/// <summary>
		/// The context value that your application can assign in an open event handler.
		/// </summary>
		public nint FileContext {
			get { return _FileContext; }
		}
		/// <summary>
		/// The new last access date and time, in UTC.
		/// </summary>
		public DateTime ATime {
			get { return _ATime; }
		}
		/// <summary>
		/// The new last modified date and time, in UTC.
		/// </summary>
		public DateTime MTime {
			get { return _MTime; }
		}
		/// <summary>
		/// The result code to be returned to the file system.
		/// </summary>
		public int Result {
			get { return _Result; }
			set { _Result = value; }
		}

	}

	/// <summary>
	/// Same bounded pool. A reused UTime object keeps its previous times until they are set again.
	/// </summary>
	internal class FUSEUTimeEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public FUSEUTimeEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public FUSEUTimeEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					FUSEUTimeEventArgs obj = (FUSEUTimeEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}

			return new FUSEUTimeEventArgs();
		}

		public void Return(FUSEUTimeEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}

	}

	/// <summary>
	/// Provides data for the FUSEWrite event.
	/// </summary>
	public class FUSEWriteEventArgs : EventArgs {
		internal nint _FileContext = IntPtr.Zero;
		/// <summary>
		/// Buffer is an unmanaged address holding Size bytes to write. It is only meaningful while
		/// the event is being handled.
		/// </summary>
		internal nint _Buffer = IntPtr.Zero;
		internal string Charset;
		internal string _Path;
		internal bool _WritePage;
		internal long _Offset;
		internal long _Size;
		internal int _Result;

		/// <summary>
		/// The full path of the file being written.
		/// </summary>
		public string Path {
			get { return _Path; }
		}
		/// <summary>
		/// The context value that your application can assign in an open event handler.
		/// </summary>
		public nint FileContext {
			get { return _FileContext; }
		}
		/// <summary>
		/// Whether or not the write is occurring in a page cache mode (memory-mapped file).
		/// </summary>
		public bool WritePage {
			get { return _WritePage; }
		}
		/// <summary>
		/// The zero-based byte offset from the beginning of the file at which the bytes should be written.
		/// </summary>
		public long Offset {
			get { return _Offset; }
		}
		/// <summary>
		/// The memory buffer containing the data to be written to the file.
		/// </summary>
		public nint Buffer {
			get { return _Buffer; }
		}
		/// <summary>
		/// The number of bytes to be written to the file.
		/// </summary>
		public long Size {
			get { return _Size; }
		}
		/// <summary>
		/// The result code to be returned to the file system.
		/// </summary>
		public int Result {
			get { return _Result; }
			set { _Result = value; }
		}

	}

	/// <summary>
	/// Same bounded, locked, last-in-first-out pool as the other request types.
	/// </summary>
	internal class FUSEWriteEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public FUSEWriteEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// A reused object keeps its previous Buffer, Offset, Size and WritePage values until they
		/// are set again.
		/// </summary>
		public FUSEWriteEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					FUSEWriteEventArgs obj = (FUSEWriteEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}

			return new FUSEWriteEventArgs();
		}

		/// <summary>
		/// Objects beyond twice the processor count are dropped rather than pooled.
		/// </summary>
		public void Return(FUSEWriteEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}

	}

}
