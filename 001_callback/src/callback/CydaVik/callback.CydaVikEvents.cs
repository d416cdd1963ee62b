/*
 * Defines event argument classes that carry the details of file and volume notifications (names,
 * sizes, times, raw buffer pointers, status codes), plus one reuse pool for each of several of
 * them. Each args class exposes read-only properties over internal fields that only code in the
 * same assembly can write. ResultCode is the only settable property, so it is the sole path from a
 * handler back to the caller. Each pool is a lock-guarded LIFO stack on an ArrayList, capped at
 * twice the processor count. Returned instances are not cleared, so whoever takes one must
 * overwrite every field it relies on and return it only once.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
    /// <summary>
    /// Thread-safe stack of reusable CbfilterNotifyCreateFileEventArgs objects. Take pops the most
    /// recently returned instance or builds a new one, and Return pushes an instance back only
    /// while the stack is under its cap.
    /// </summary>
    internal sealed class CbfilterNotifyCreateFileEventArgsPool
	{
		/// <summary>
		/// This list is both the stack and the lock object for Take and Return. It is assigned once
		/// in the constructor and never replaced, so every thread locks on the same instance.
		/// </summary>
		ArrayList items;
		/// <summary>
		/// The initializer value of 4 is overwritten in the constructor, so the real cap is always
		/// ProcessorCount * 2.
		/// </summary>
		int maxPoolItems = 4;

		public CbfilterNotifyCreateFileEventArgsPool() {
			// On an 8-processor machine the pool keeps at most 8 * 2 = 16 idle instances.
			// Instances beyond that passed to Return are not kept and are left to the garbage
			// collector.
			maxPoolItems = Environment.ProcessorCount * 2;
			// Presizing the list to the cap means Add never has to grow the backing array while
			// the count stays within the limit.
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterNotifyCreateFileEventArgs Take() {
			// The count check and the removal run under a single lock, so two threads can never
			// pop the same instance.
			lock (items) {
				if (items.Count > 0) {
				    // Reading and removing the last element makes the pool LIFO, and removing from
				    // the end of an ArrayList shifts no other elements.
				    CbfilterNotifyCreateFileEventArgs obj = (CbfilterNotifyCreateFileEventArgs)(items[items.Count - 1]);
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}
			// The empty-pool path allocates after the lock is released, so building a new object
			// never blocks other threads. A fresh instance starts with its field defaults, while a
			// recycled one keeps old values.
			return new CbfilterNotifyCreateFileEventArgs();
		}

		/// <summary>
		/// The instance is stored exactly as it is, with every field from its last use. Returning
		/// the same object twice stores it twice, and two later Take calls would then hand it to
		/// two callers at once. A null argument is stored as well, and Take would later return it
		/// as null.
		/// </summary>
		public void Return(CbfilterNotifyCreateFileEventArgs obj) {
			lock (items) {
				// When maxPoolItems entries are already held, the object is silently dropped and
				// no error is raised.
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}public class CbfilterNotifyCreateHardLinkEventArgs : EventArgs {
		internal String Charset = null;
		/// <summary>
		/// Internal backing fields let code in the assembly fill the instance, while handlers see
		/// only the read-only properties.
		/// </summary>
		internal String _FileName = null;
		public String FileName {
			get { return _FileName; }
		}

		internal String _LinkName = null;
		public String LinkName {
			get { return _LinkName; }
		}

		/// <summary>
		/// Status is read-only here and defaults to 0 until it is filled.
		/// </summary>
		internal int _Status = 0;
		public int Status {
			get { return _Status; }
		}

		/// <summary>
		/// ResultCode is the only member with a setter, so it is how a handler passes a value back.
		/// Its default of 0 holds only on fresh instances, because pooled ones keep the last value.
		/// </summary>
		internal int _ResultCode = 0;
		public int ResultCode {
			get { return _ResultCode; }
			set { _ResultCode = value; }
		}

		/// <summary>
		/// The public parameterless constructor is what the pool's Take calls when its stack is
		/// empty.
		/// </summary>
		public CbfilterNotifyCreateHardLinkEventArgs() : base() {}
	}

	/// <summary>
	/// This pool behaves the same as the create-file pool: LIFO order, a cap of ProcessorCount * 2,
	/// and a lock on the list itself.
	/// </summary>
	internal sealed class CbfilterNotifyCreateHardLinkEventArgsPool
	{
		ArrayList items;
		int maxPoolItems = 4;

		public CbfilterNotifyCreateHardLinkEventArgsPool() {
			// With 4 processors the cap becomes 8, and the initializer value of 4 is never used.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterNotifyCreateHardLinkEventArgs Take() {
			// The lock makes the check-then-remove atomic, so concurrent callers cannot receive
			// the same instance.
			lock (items) {
				if (items.Count > 0) {
				    CbfilterNotifyCreateHardLinkEventArgs obj = (CbfilterNotifyCreateHardLinkEventArgs)(items[items.Count - 1]);
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}
			// A new instance is created only when the stack is empty, and outside the lock.
			return new CbfilterNotifyCreateHardLinkEventArgs();
		}

		public void Return(CbfilterNotifyCreateHardLinkEventArgs obj) {
			lock (items) {
				// Instances beyond the cap are discarded, not queued. The pool never holds more
				// than maxPoolItems entries.
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}public class CbfilterNotifyDeleteFileEventArgs : EventArgs {
		internal String Charset = null;
		internal String _FileName = null;
		public String FileName {
			get { return _FileName; }
		}

		/// <summary>
		/// RequestType is passed through as a raw int. Nothing in this class interprets or
		/// validates it.
		/// </summary>
		internal int _RequestType = 0;
		public int RequestType {
			get { return _RequestType; }
		}

		/// <summary>
		/// As in the other args classes, this settable ResultCode is the handler's way to report
		/// back. A recycled instance carries whatever value it last held.
		/// </summary>
		internal int _ResultCode = 0;
		public int ResultCode {
			get { return _ResultCode; }
			set { _ResultCode = value; }
		}

		public CbfilterNotifyDeleteFileEventArgs() : base() {}
	}

	/// <summary>
	/// This is another per-type pool with the same stack, lock and cap logic. Each args class has
	/// its own pool, so instances are never shared across types.
	/// </summary>
	internal sealed class CbfilterNotifyDeleteFileEventArgsPool
	{
		ArrayList items;
		int maxPoolItems = 4;

		public CbfilterNotifyDeleteFileEventArgsPool() {
			// The cap is fixed when the pool is constructed and is not recomputed later.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterNotifyDeleteFileEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
				    CbfilterNotifyDeleteFileEventArgs obj = (CbfilterNotifyDeleteFileEventArgs)(items[items.Count - 1]);
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}
			// Every new object starts with null names and zero codes.
			return new CbfilterNotifyDeleteFileEventArgs();
		}

		/// <summary>
		/// Fields are not reset here, so code that takes this instance later must assign every
		/// value it exposes.
		/// </summary>
		public void Return(CbfilterNotifyDeleteFileEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}public class CbfilterNotifyDeleteReparsePointEventArgs : EventArgs {
		internal String Charset = null;
		internal String _FileName = null;
		public String FileName {
			get { return _FileName; }
		}

		/// <summary>
		/// This Status is separate from ResultCode: it has no public setter, so a handler can read
		/// it but not change it.
		/// </summary>
		internal int _Status = 0;
		public int Status {
			get { return _Status; }
		}

		internal int _ResultCode = 0;
		public int ResultCode {
			get { return _ResultCode; }
			set { _ResultCode = value; }
		}

		public CbfilterNotifyDeleteReparsePointEventArgs() : base() {}
	}

	internal sealed class CbfilterNotifyDeleteReparsePointEventArgsPool
	{
		ArrayList items;
		int maxPoolItems = 4;

		public CbfilterNotifyDeleteReparsePointEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterNotifyDeleteReparsePointEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
				    CbfilterNotifyDeleteReparsePointEventArgs obj = (CbfilterNotifyDeleteReparsePointEventArgs)(items[items.Count - 1]);
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}
			return new CbfilterNotifyDeleteReparsePointEventArgs();
		}

		public void Return(CbfilterNotifyDeleteReparsePointEventArgs obj) {
			// The object is stored only while fewer than maxPoolItems entries are held. Otherwise
			// it is dropped without notice.
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}public class CbfilterNotifyEnumerateDirectoryEventArgs : EventArgs {
		internal String Charset = null;
		internal String _DirectoryName = null;
		public String DirectoryName {
			get { return _DirectoryName; }
		}

		/// <summary>
		/// Flags is a raw int that this class neither masks nor checks.
		/// </summary>
		internal int _Flags = 0;
		public int Flags {
			get { return _Flags; }
		}

		/// <summary>
		/// Index is a plain int set by the assembly and is not derived from any other field here.
		/// </summary>
		internal int _Index = 0;
		public int Index {
			get { return _Index; }
		}

		internal String _FileName = null;
		public String FileName {
			get { return _FileName; }
		}

		/// <summary>
		/// Each time field defaults to DateTime.FromFileTimeUtc(0), the zero point of Windows file
		/// time, with DateTimeKind.Utc. An unfilled time therefore reads as that value, not as
		/// DateTime.MinValue.
		/// </summary>
		internal DateTime _CreationTime = DateTime.FromFileTimeUtc(0);
		public DateTime CreationTime {
			get { return _CreationTime; }
		}

		internal DateTime _LastAccessTime = DateTime.FromFileTimeUtc(0);
		public DateTime LastAccessTime {
			get { return _LastAccessTime; }
		}

		internal DateTime _LastWriteTime = DateTime.FromFileTimeUtc(0);
		public DateTime LastWriteTime {
			get { return _LastWriteTime; }
		}

		/// <summary>
		/// ChangeTime has the same default as the other three times, so all four read alike until
		/// they are filled.
		/// </summary>
		internal DateTime _ChangeTime = DateTime.FromFileTimeUtc(0);
		public DateTime ChangeTime {
			get { return _ChangeTime; }
		}

		/// <summary>
		/// Size and AllocationSize are 64-bit, so values beyond 2 GB are held without overflow.
		/// </summary>
		internal long _Size = 0;
		public long Size {
			get { return _Size; }
		}

		internal long _AllocationSize = 0;
		public long AllocationSize {
			get { return _AllocationSize; }
		}

		/// <summary>
		/// FileId is a 64-bit integer held as is.
		/// </summary>
		internal long _FileId = 0;
		public long FileId {
			get { return _FileId; }
		}

		/// <summary>
		/// Attributes is a raw int bit set with no enum mapping in this class.
		/// </summary>
		internal int _Attributes = 0;
		public int Attributes {
			get { return _Attributes; }
		}

		internal int _Status = 0;
		public int Status {
			get { return _Status; }
		}

		internal int _ResultCode = 0;
		public int ResultCode {
			get { return _ResultCode; }
			set { _ResultCode = value; }
		}

		public CbfilterNotifyEnumerateDirectoryEventArgs() : base() {}
	}

	/// <summary>
	/// This pool is for directory-enumeration args. Its Take and Return follow the same
	/// lock-on-list, LIFO, capped pattern as the other pools.
	/// </summary>
	internal sealed class CbfilterNotifyEnumerateDirectoryEventArgsPool
	{
		ArrayList items;
		static internal byte[] On;
		int maxPoolItems = 4;

		public CbfilterNotifyEnumerateDirectoryEventArgsPool() {
			// The cap is twice the processor count, for example 12 on a 6-processor machine.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterNotifyEnumerateDirectoryEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
				    // The cast is unchecked at compile time, because ArrayList stores object. It
				    // succeeds because Return only accepts this type.
				    CbfilterNotifyEnumerateDirectoryEventArgs obj = (CbfilterNotifyEnumerateDirectoryEventArgs)(items[items.Count - 1]);
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}
			return new CbfilterNotifyEnumerateDirectoryEventArgs();
		}

		public void Return(CbfilterNotifyEnumerateDirectoryEventArgs obj) {
			lock (items) {
				// The capacity check guards against unbounded growth, since extra instances are
				// simply not retained.
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}public class CbfilterNotifyFilterAttachToVolumeEventArgs : EventArgs {
		internal String Charset = null;
		/// <summary>
		/// VolumeName is the only descriptive field besides the settable ResultCode.
		/// </summary>
		internal String _VolumeName = null;
		public String VolumeName {
			get { return _VolumeName; }
		}

		/// <summary>
		/// A handler may set this ResultCode. Since the pool does not reset it, a reused instance
		/// starts with the previous handler's value unless it is overwritten.
		/// </summary>
		internal int _ResultCode = 0;
		public int ResultCode {
			get { return _ResultCode; }
			set { _ResultCode = value; }
		}

		public CbfilterNotifyFilterAttachToVolumeEventArgs() : base() {}
	}

	/// <summary>
	/// This pool for volume-attach args follows the same pattern as the others.
	/// </summary>
	internal sealed class CbfilterNotifyFilterAttachToVolumeEventArgsPool
	{
		ArrayList items;
		int maxPoolItems = 4;

		public CbfilterNotifyFilterAttachToVolumeEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterNotifyFilterAttachToVolumeEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
				    CbfilterNotifyFilterAttachToVolumeEventArgs obj = (CbfilterNotifyFilterAttachToVolumeEventArgs)(items[items.Count - 1]);
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}
			// A new instance is created only when the stack is empty.
			return new CbfilterNotifyFilterAttachToVolumeEventArgs();
		}

		public void Return(CbfilterNotifyFilterAttachToVolumeEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}public class CbfilterNotifyFilterDetachFromVolumeEventArgs : EventArgs {
		internal String Charset = null;
		/// <summary>
		/// The detach args carry the same two values as the attach args: a volume name and a
		/// settable ResultCode.
		/// </summary>
		internal String _VolumeName = null;
		public String VolumeName {
			get { return _VolumeName; }
		}

		internal int _ResultCode = 0;
		public int ResultCode {
			get { return _ResultCode; }
			set { _ResultCode = value; }
		}

		public CbfilterNotifyFilterDetachFromVolumeEventArgs() : base() {}
	}

	/// <summary>
	/// This pool for volume-detach args uses the same LIFO stack and processor-based cap.
	/// </summary>
	internal sealed class CbfilterNotifyFilterDetachFromVolumeEventArgsPool
	{
		ArrayList items;
		int maxPoolItems = 4;

		public CbfilterNotifyFilterDetachFromVolumeEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterNotifyFilterDetachFromVolumeEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
				    CbfilterNotifyFilterDetachFromVolumeEventArgs obj = (CbfilterNotifyFilterDetachFromVolumeEventArgs)(items[items.Count - 1]);
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}
			return new CbfilterNotifyFilterDetachFromVolumeEventArgs();
		}

		public void Return(CbfilterNotifyFilterDetachFromVolumeEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}public class CbfilterNotifyFsctlEventArgs : EventArgs {
		internal String Charset = null;
		internal String _FileName = null;
		public String FileName {
			get { return _FileName; }
		}

		/// <summary>
		/// The control code is kept as an int and passed through without decoding.
		/// </summary>
		internal int _FsControlCode = 0;
		public int FsControlCode {
			get { return _FsControlCode; }
		}

		/// <summary>
		/// InBuffer is a raw unmanaged pointer that defaults to IntPtr.Zero. Nothing in this class
		/// copies or frees the memory it points to.
		/// </summary>
		internal IntPtr _InBuffer = IntPtr.Zero;
		public IntPtr InBuffer {
			get { return _InBuffer; }
		}

		/// <summary>
		/// The pointer carries no size of its own, so these length and valid-byte counts are the
		/// only bounds a handler has when reading through InBuffer.
		/// </summary>
		internal int _InBufferLength = 0;
		public int InBufferLength {
			get { return _InBufferLength; }
		}

		internal int _InBufferValidBytes = 0;
		public int InBufferValidBytes {
			get { return _InBufferValidBytes; }
		}

		/// <summary>
		/// OutBuffer is a raw pointer like InBuffer. It has its own length and valid-byte counts,
		/// and all three are read-only to handlers.
		/// </summary>
		internal IntPtr _OutBuffer = IntPtr.Zero;
		public IntPtr OutBuffer {
			get { return _OutBuffer; }
		}

		internal int _OutBufferLength = 0;
		public int OutBufferLength {
			get { return _OutBufferLength; }
		}

		internal int _OutBufferValidBytes = 0;
		public int OutBufferValidBytes {
			get { return _OutBufferValidBytes; }
		}

		internal int _Status = 0;
		public int Status {
			get { return _Status; }
		}

		internal int _ResultCode = 0;
		public int ResultCode {
			get { return _ResultCode; }
			set { _ResultCode = value; }
		}

		public CbfilterNotifyFsctlEventArgs() : base() {}
	}

	/// <summary>
	/// This pool for FSCTL args follows the same pattern. Pooled instances keep their old buffer
	/// pointers until the next fill overwrites them.
	/// </summary>
	internal sealed class CbfilterNotifyFsctlEventArgsPool
	{
		ArrayList items;
		int maxPoolItems = 4;

		public CbfilterNotifyFsctlEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterNotifyFsctlEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
				    CbfilterNotifyFsctlEventArgs obj = (CbfilterNotifyFsctlEventArgs)(items[items.Count - 1]);
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}
			return new CbfilterNotifyFsctlEventArgs();
		}

		/// <summary>
		/// A returned instance still holds its previous InBuffer and OutBuffer pointers until they
		/// are overwritten.
		/// </summary>
		public void Return(CbfilterNotifyFsctlEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}public class CbfilterNotifyGetFileSecurityEventArgs : EventArgs {
		internal String Charset = null;
		internal String _FileName = null;
		public String FileName {
			get { return _FileName; }
		}

		internal int _SecurityInformation = 0;
		public int SecurityInformation {
			get { return _SecurityInformation; }
		}

		/// <summary>
		/// SecurityDescriptor is an unmanaged pointer, and the Length field below is the only size
		/// that comes with it.
		/// </summary>
		internal IntPtr _SecurityDescriptor = IntPtr.Zero;
		public IntPtr SecurityDescriptor {
			get { return _SecurityDescriptor; }
		}

		/// <summary>
		/// Length is an int, and like the pointer it defaults to zero on new instances.
		/// </summary>
		internal int _Length = 0;
		public int Length {
			get { return _Length; }
		}

		internal int _Status = 0;
		public int Status {
			get { return _Status; }
		}

		internal int _ResultCode = 0;
		public int ResultCode {
			get { return _ResultCode; }
			set { _ResultCode = value; }
		}

		public CbfilterNotifyGetFileSecurityEventArgs() : base() {}
	}

	/// <summary>
	/// This pool for security-query args uses the same LIFO stack and cap logic.
	/// </summary>
	internal sealed class CbfilterNotifyGetFileSecurityEventArgsPool
	{
		ArrayList items;
		int maxPoolItems = 4;

		public CbfilterNotifyGetFileSecurityEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterNotifyGetFileSecurityEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
				    CbfilterNotifyGetFileSecurityEventArgs obj = (CbfilterNotifyGetFileSecurityEventArgs)(items[items.Count - 1]);
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}
			return new CbfilterNotifyGetFileSecurityEventArgs();
		}

		public void Return(CbfilterNotifyGetFileSecurityEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}public class CbfilterNotifyGetFileSizesEventArgs : EventArgs {
		internal String Charset = null;
		internal String _FileName = null;
		public String FileName {
			get { return _FileName; }
		}

		/// <summary>
		/// Size and AllocationSize are 64-bit longs and default to 0.
		/// </summary>
		internal long _Size = 0;
		public long Size {
			get { return _Size; }
		}

		internal long _AllocationSize = 0;
		public long AllocationSize {
			get { return _AllocationSize; }
		}

		internal int _Status = 0;
		public int Status {
			get { return _Status; }
		}

		internal int _ResultCode = 0;
		public int ResultCode {
			get { return _ResultCode; }
			set { _ResultCode = value; }
		}

		public CbfilterNotifyGetFileSizesEventArgs() : base() {}
	}

	/// <summary>
	/// This pool for file-size args follows the same pattern.
	/// </summary>
	internal sealed class CbfilterNotifyGetFileSizesEventArgsPool
	{
		ArrayList items;
		int maxPoolItems = 4;

		public CbfilterNotifyGetFileSizesEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterNotifyGetFileSizesEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
				    CbfilterNotifyGetFileSizesEventArgs obj = (CbfilterNotifyGetFileSizesEventArgs)(items[items.Count - 1]);
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}
			return new CbfilterNotifyGetFileSizesEventArgs();
		}

		public void Return(CbfilterNotifyGetFileSizesEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}public class CbfilterNotifyGetReparsePointEventArgs : EventArgs {
		internal String Charset = null;
		internal String _FileName = null;
		public String FileName {
			get { return _FileName; }
		}

		/// <summary>
		/// Status can be read by handlers but not set by them. ResultCode below is the writable
		/// counterpart.
		/// </summary>
		internal int _Status = 0;
		public int Status {
			get { return _Status; }
		}

		internal int _ResultCode = 0;
		public int ResultCode {
			get { return _ResultCode; }
			set { _ResultCode = value; }
		}

		public CbfilterNotifyGetReparsePointEventArgs() : base() {}
	}

	/// <summary>
	/// This pool for reparse-point query args follows the same pattern.
	/// </summary>
	internal sealed class CbfilterNotifyGetReparsePointEventArgsPool
	{
		ArrayList items;
		int maxPoolItems = 4;

		public CbfilterNotifyGetReparsePointEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterNotifyGetReparsePointEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
				    CbfilterNotifyGetReparsePointEventArgs obj = (CbfilterNotifyGetReparsePointEventArgs)(items[items.Count - 1]);
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}
			return new CbfilterNotifyGetReparsePointEventArgs();
		}

		public void Return(CbfilterNotifyGetReparsePointEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}public class CbfilterNotifyIoctlEventArgs : EventArgs {
		internal String Charset = null;
		internal String _FileName = null;
		public String FileName {
			get { return _FileName; }
		}

		/// <summary>
		/// IoControlCode is the only field that differs from the FSCTL args. The buffer pointers
		/// and counts are laid out the same way.
		/// </summary>
		internal int _IoControlCode = 0;
		public int IoControlCode {
			get { return _IoControlCode; }
		}

		/// <summary>
		/// InBuffer is an unmanaged pointer whose readable span is bounded only by the length and
		/// valid-byte counts that follow.
		/// </summary>
		internal IntPtr _InBuffer = IntPtr.Zero;
		public IntPtr InBuffer {
			get { return _InBuffer; }
		}

		internal int _InBufferLength = 0;
		public int InBufferLength {
			get { return _InBufferLength; }
		}

		internal int _InBufferValidBytes = 0;
		public int InBufferValidBytes {
			get { return _InBufferValidBytes; }
		}

		/// <summary>
		/// OutBuffer is a pointer paired with OutBufferLength and OutBufferValidBytes.
		/// </summary>
		internal IntPtr _OutBuffer = IntPtr.Zero;
		public IntPtr OutBuffer {
			get { return _OutBuffer; }
		}

		internal int _OutBufferLength = 0;
		public int OutBufferLength {
			get { return _OutBufferLength; }
		}

		internal int _OutBufferValidBytes = 0;
		public int OutBufferValidBytes {
			get { return _OutBufferValidBytes; }
		}

		internal int _Status = 0;
		public int Status {
			get { return _Status; }
		}

		internal int _ResultCode = 0;
		public int ResultCode {
			get { return _ResultCode; }
			set { _ResultCode = value; }
		}

		public CbfilterNotifyIoctlEventArgs() : base() {}
	}

	/// <summary>
	/// This pool for IOCTL args follows the same pattern.
	/// </summary>
	internal sealed class CbfilterNotifyIoctlEventArgsPool
	{
		ArrayList items;
		int maxPoolItems = 4;

		public CbfilterNotifyIoctlEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterNotifyIoctlEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
				    CbfilterNotifyIoctlEventArgs obj = (CbfilterNotifyIoctlEventArgs)(items[items.Count - 1]);
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}
			return new CbfilterNotifyIoctlEventArgs();
		}

		public void Return(CbfilterNotifyIoctlEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}public class CbfilterNotifyLockEventArgs : EventArgs {
		internal String Charset = null;
		internal String _FileName = null;
		public String FileName {
			get { return _FileName; }
		}

		/// <summary>
		/// Offset and Length are 64-bit, so lock ranges beyond 4 GB fit without truncation.
		/// </summary>
		internal long _Offset = 0;
		public long Offset {
			get { return _Offset; }
		}

		internal long _Length = 0;
		public long Length {
			get { return _Length; }
		}

		/// <summary>
		/// Key is passed through as a raw long.
		/// </summary>
		internal long _Key = 0;
		public long Key {
			get { return _Key; }
		}

		/// <summary>
		/// Both bools default to false on new instances, but pooled instances keep whatever was
		/// last set.
		/// </summary>
		internal bool _FailImmediately = false;
		public bool FailImmediately {
			get { return _FailImmediately; }
		}

		internal bool _ExclusiveLock = false;
		public bool ExclusiveLock {
			get { return _ExclusiveLock; }
		}

		internal int _Status = 0;
		public int Status {
			get { return _Status; }
		}

		internal int _ResultCode = 0;
		public int ResultCode {
			get { return _ResultCode; }
			set { _ResultCode = value; }
		}

		public CbfilterNotifyLockEventArgs() : base() {}
	}

	/// <summary>
	/// This pool for lock args uses the same LIFO stack and cap.
	/// </summary>
	internal sealed class CbfilterNotifyLockEventArgsPool
	{
		ArrayList items;
		int maxPoolItems = 4;

		public CbfilterNotifyLockEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterNotifyLockEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
				    CbfilterNotifyLockEventArgs obj = (CbfilterNotifyLockEventArgs)(items[items.Count - 1]);
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}
			return new CbfilterNotifyLockEventArgs();
		}

		public void Return(CbfilterNotifyLockEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}public class CbfilterNotifyOpenFileEventArgs : EventArgs {
		internal String Charset = null;
		internal String _FileName = null;
		public String FileName {
			get { return _FileName; }
		}

		/// <summary>
		/// ExistingAttributes and Attributes are separate raw ints, and this class does not combine
		/// or compare them.
		/// </summary>
		internal int _ExistingAttributes = 0;
		public int ExistingAttributes {
			get { return _ExistingAttributes; }
		}

		internal int _DesiredAccess = 0;
		public int DesiredAccess {
			get { return _DesiredAccess; }
		}

		internal int _Attributes = 0;
		public int Attributes {
			get { return _Attributes; }
		}

		internal int _ShareMode = 0;
		public int ShareMode {
			get { return _ShareMode; }
		}

		/// <summary>
		/// Options and CreateDisposition are raw ints passed through as given.
		/// </summary>
		internal int _Options = 0;
		public int Options {
			get { return _Options; }
		}

		internal int _CreateDisposition = 0;
		public int CreateDisposition {
			get { return _CreateDisposition; }
		}

		/// <summary>
		/// SecurityDescriptor is a raw pointer, with Length as its only size. Both default to zero.
		/// </summary>
		internal IntPtr _SecurityDescriptor = IntPtr.Zero;
		public IntPtr SecurityDescriptor {
			get { return _SecurityDescriptor; }
		}

		internal int _Length = 0;
		public int Length {
			get { return _Length; }
		}

		internal int _Status = 0;
		public int Status {
			get { return _Status; }
		}

		internal int _ResultCode = 0;
		public int ResultCode {
			get { return _ResultCode; }
			set { _ResultCode = value; }
		}

		public CbfilterNotifyOpenFileEventArgs() : base() {}
	}

	/// <summary>
	/// This pool for open-file args follows the same pattern.
	/// </summary>
	internal sealed class CbfilterNotifyOpenFileEventArgsPool
	{
		ArrayList items;
		int maxPoolItems = 4;

		public CbfilterNotifyOpenFileEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterNotifyOpenFileEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
				    CbfilterNotifyOpenFileEventArgs obj = (CbfilterNotifyOpenFileEventArgs)(items[items.Count - 1]);
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}
			return new CbfilterNotifyOpenFileEventArgs();
		}

		public void Return(CbfilterNotifyOpenFileEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}public class CbfilterNotifyQueryEaEventArgs : EventArgs {
		internal String Charset = null;
		internal String _FileName = null;
		public String FileName {
			get { return _FileName; }
		}

		/// <summary>
		/// Buffer and BufferLength form one pointer-and-size pair. EaList and EaListLength form a
		/// second, independent pair.
		/// </summary>
		internal IntPtr _Buffer = IntPtr.Zero;
		public IntPtr Buffer {
			get { return _Buffer; }
		}

		internal int _BufferLength = 0;
		public int BufferLength {
			get { return _BufferLength; }
		}

		/// <summary>
		/// ReturnSingleEntry and RestartScan are plain flags that default to false.
		/// </summary>
		internal bool _ReturnSingleEntry = false;
		public bool ReturnSingleEntry {
			get { return _ReturnSingleEntry; }
		}

		internal IntPtr _EaList = IntPtr.Zero;
		public IntPtr EaList {
			get { return _EaList; }
		}

		internal int _EaListLength = 0;
		public int EaListLength {
			get { return _EaListLength; }
		}

		/// <summary>
		/// EaIndex is a plain int that this class neither range-checks nor derives.
		/// </summary>
		internal int _EaIndex = 0;
		public int EaIndex {
			get { return _EaIndex; }
		}

		internal bool _RestartScan = false;
		public bool RestartScan {
			get { return _RestartScan; }
		}

		/// <summary>
		/// LengthReturned is read-only to handlers like the other inputs. Only assembly code can
		/// set it.
		/// </summary>
		internal int _LengthReturned = 0;
		public int LengthReturned {
			get { return _LengthReturned; }
		}

		internal int _Status = 0;
		public int Status {
			get { return _Status; }
		}

		internal int _ResultCode = 0;
		public int ResultCode {
			get { return _ResultCode; }
			set { _ResultCode = value; }
		}

		public CbfilterNotifyQueryEaEventArgs() : base() {}
	}

	/// <summary>
	/// This pool for extended-attribute query args follows the same pattern.
	/// </summary>
	internal sealed class CbfilterNotifyQueryEaEventArgsPool
	{
		ArrayList items;
		int maxPoolItems = 4;

		public CbfilterNotifyQueryEaEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterNotifyQueryEaEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
				    CbfilterNotifyQueryEaEventArgs obj = (CbfilterNotifyQueryEaEventArgs)(items[items.Count - 1]);
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}
			return new CbfilterNotifyQueryEaEventArgs();
		}

		public void Return(CbfilterNotifyQueryEaEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}public class CbfilterNotifyQueryFileInfoEventArgs : EventArgs {
		internal String Charset = null;
		internal String _FileName = null;
		public String FileName {
			get { return _FileName; }
		}

		/// <summary>
		/// FileInformationClass is a raw int selector that this class does not interpret.
		/// </summary>
		internal int _FileInformationClass = 0;
		public int FileInformationClass {
			get { return _FileInformationClass; }
		}

		/// <summary>
		/// Buffer is a pointer bounded by BufferLength, and ValidBytes is carried as a separate
		/// count.
		/// </summary>
		internal IntPtr _Buffer = IntPtr.Zero;
		public IntPtr Buffer {
			get { return _Buffer; }
		}

		internal int _BufferLength = 0;
		public int BufferLength {
			get { return _BufferLength; }
		}

		internal int _ValidBytes = 0;
		public int ValidBytes {
			get { return _ValidBytes; }
		}

		internal int _Status = 0;
		public int Status {
			get { return _Status; }
		}

		internal int _ResultCode = 0;
		public int ResultCode {
			get { return _ResultCode; }
			set { _ResultCode = value; }
		}

		public CbfilterNotifyQueryFileInfoEventArgs() : base() {}
	}

	/// <summary>
	/// This pool for file-info query args follows the same pattern.
	/// </summary>
	internal sealed class CbfilterNotifyQueryFileInfoEventArgsPool
	{
		ArrayList items;
		int maxPoolItems = 4;

		public CbfilterNotifyQueryFileInfoEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterNotifyQueryFileInfoEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
				    CbfilterNotifyQueryFileInfoEventArgs obj = (CbfilterNotifyQueryFileInfoEventArgs)(items[items.Count - 1]);
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}
			return new CbfilterNotifyQueryFileInfoEventArgs();
		}

		public void Return(CbfilterNotifyQueryFileInfoEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}public class CbfilterNotifyReadFileEventArgs : EventArgs {
		internal String Charset = null;
		internal String _FileName = null;
		public String FileName {
			get { return _FileName; }
		}

		/// <summary>
		/// Position is 64-bit, while BytesToRead and BytesRead are 32-bit ints, so a single read
		/// request here is limited to int.MaxValue bytes.
		/// </summary>
		internal long _Position = 0;
		public long Position {
			get { return _Position; }
		}

		internal int _BytesToRead = 0;
		public int BytesToRead {
			get { return _BytesToRead; }
		}

		/// <summary>
		/// Direction is a raw int with no mapping in this class.
		/// </summary>
		internal int _Direction = 0;
		public int Direction {
			get { return _Direction; }
		}

		internal int _BytesRead = 0;
		public int BytesRead {
			get { return _BytesRead; }
		}

		internal int _Status = 0;
		public int Status {
			get { return _Status; }
		}

		internal int _ResultCode = 0;
		public int ResultCode {
			get { return _ResultCode; }
			set { _ResultCode = value; }
		}

		public CbfilterNotifyReadFileEventArgs() : base() {}
	}

	/// <summary>
	/// This pool for read args uses the same lock-guarded LIFO stack with a cap of ProcessorCount *
	/// 2.
	/// </summary>
	internal sealed class CbfilterNotifyReadFileEventArgsPool
	{
		ArrayList items;
		int maxPoolItems = 4;

		public CbfilterNotifyReadFileEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterNotifyReadFileEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
				    CbfilterNotifyReadFileEventArgs obj = (CbfilterNotifyReadFileEventArgs)(items[items.Count - 1]);
					items.RemoveAt(items.Count - 1);
					return obj;
				}
			}
			// A new instance is built outside the lock when the stack is empty.
			return new CbfilterNotifyReadFileEventArgs();
		}

		public void Return(CbfilterNotifyReadFileEventArgs obj) {
			lock (items) {
				// The instance is stored without resetting Position, BytesRead or the other
				// fields.
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}public class CbfilterNotifyRenameOrMoveFileEventArgs : EventArgs {
		internal String Charset = null;
		internal String _FileName = null;
		public String FileName {
			get { return _FileName; }
		}

		/// <summary>
		/// NewFileName sits alongside FileName as a second read-only name. Both default to null.
		/// </summary>
		internal String _NewFileName = null;
		public String NewFileName {
			get { return _NewFileName; }
		}

		internal int _Status = 0;
		public int Status {
			get { return _Status; }
		}

		/// <summary>
		/// This ResultCode is the handler's writable result for the rename or move notification.
		/// </summary>
		internal int _ResultCode = 0;
		public int ResultCode {
			get { return _ResultCode; }
			set { _ResultCode = value; }
		}

		/// <summary>
		/// The public parameterless constructor allows plain construction with new, the same as the
		/// other args classes.
		/// </summary>
		public CbfilterNotifyRenameOrMoveFileEventArgs() : base() {}
	}
}
