/*
 * Wraps filter failures in CydaVikCbfilterException and gives each Cbfilter "After" event its own
 * EventArgs class, plus an internal pool of reusable instances of that class. Each args class
 * keeps its data in internal underscore fields, which code in this assembly can fill directly.
 * Public properties expose those fields, and a property has a setter only where a handler may
 * change the value. Each pool is a lock-guarded stack capped at twice the processor count: Take
 * pops the newest spare or builds a new object, and Return pushes one back unless the cap is
 * reached. Pooled instances are not reset by Take or Return, so whoever takes one must assign
 * every field it will expose.
 */
using System;
using cbf220X;

namespace callback.CydaVik
{
	#region CydaVikCbfilterException

		/// <include file='CydaVik_doc.xml' path='//Exception[@name="CydaVikCbfilterException"]/Docs/*'/>
	[System.Serializable()]
	public class CydaVikCbfilterException : CydaVikException
	{
		/// <summary>
		/// The parameterless, message and inner-exception constructors only forward to
		/// CydaVikException and add no state of their own.
		/// </summary>
		public CydaVikCbfilterException() : base() {}

		public CydaVikCbfilterException(string msg) : base(msg) {}

		public CydaVikCbfilterException(string msg, Exception e) : base(msg, e) {}

		/// <summary>
		/// This protected constructor is the deserialization hook of the ISerializable pattern. It
		/// passes the SerializationInfo straight to the base because this class stores no fields of
		/// its own.
		/// </summary>
		protected CydaVikCbfilterException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

		/// <summary>
		/// GetObjectData only delegates to the base, so the serialized form is the same as that of
		/// CydaVikException. A subclass that adds state must write it here and read it back in the
		/// protected constructor, or the state is lost on a round trip.
		/// </summary>
		[System.Security.SecurityCritical]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { base.GetObjectData(info, context); }

		/// <summary>
		/// This constructor is internal and takes a FilterException from the cbf220X namespace, so only code
		/// inside this assembly can wrap that value into this exception.
		/// </summary>
		internal CydaVikCbfilterException(FilterException e) : base(e) {}

	}

	#endregion

	#region CbfilterAfterCanFileBeDeletedEventArgs

		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCanFileBeDeleted"]/Docs/*'/>
	public class CbfilterAfterCanFileBeDeletedEventArgs : EventArgs
	{
		/// <summary>
		/// Charset has no public property, so only code inside this assembly can set or read it. It
		/// starts as null on a new instance, and on a pooled instance it keeps whatever was last
		/// assigned.
		/// </summary>
		internal String Charset = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCanFileBeDeleted"]/Docs/FileName/*'/>
		public string FileName { get { return _FileName; } }
		/// <summary>
		/// FileName is read-only to handlers because the public property has only a getter. The
		/// internal field behind it is where assembly code puts the value.
		/// </summary>
		internal String _FileName = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCanFileBeDeleted"]/Docs/RequestType/*'/>
		public int RequestType { get { return _RequestType; } }
		/// <summary>
		/// RequestType is another read-only input. A handler sees its default of 0 on a fresh
		/// instance if nothing assigns it.
		/// </summary>
		internal int _RequestType = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCanFileBeDeleted"]/Docs/CanDelete/*'/>
		public bool CanDelete { get { return _CanDelete; } }
		/// <summary>
		/// CanDelete has only a getter, so a handler of this event can read the value but cannot
		/// change it through the public properties.
		/// </summary>
		internal bool _CanDelete = false;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCanFileBeDeleted"]/Docs/Status/*'/>
		public int Status { get { return _Status; } set { _Status = value; } }
		/// <summary>
		/// Status is read-write, and a handler's assignment goes straight into _Status. Any code
		/// that reads the field afterwards sees the handler's value instead of the original.
		/// </summary>
		internal int _Status = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCanFileBeDeleted"]/Docs/FileContext/*'/>
		public IntPtr FileContext { get { return _FileContext; } set { _FileContext = value; } }
		/// <summary>
		/// The two context fields start at IntPtr.Zero and are settable, so a handler can store a
		/// pointer-sized value in them. This class only holds the value and does not interpret it.
		/// </summary>
		internal IntPtr _FileContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCanFileBeDeleted"]/Docs/HandleContext/*'/>
		public IntPtr HandleContext { get { return _HandleContext; } set { _HandleContext = value; } }
		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCanFileBeDeleted"]/Docs/ResultCode/*'/>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		/// <summary>
		/// ResultCode starts at 0 and is settable. A handler that leaves it alone reports 0 on a
		/// fresh instance, or the previous value on a reused one.
		/// </summary>
		internal int _ResultCode = 0;

		/// <summary>
		/// This is the constructor for the CbfilterAfterCanFileBeDeletedEventArgs type. 
		/// </summary>
		public CbfilterAfterCanFileBeDeletedEventArgs()
		{
			
		}
	}

	/// <summary>
	/// Holds spare CbfilterAfterCanFileBeDeletedEventArgs objects so they can be reused instead of
	/// allocated again. Every access to the list happens under lock(items), so Take and Return can
	/// be called from several threads at once.
	/// </summary>
	internal sealed class CbfilterAfterCanFileBeDeletedEventArgsPool
	{

		/// <summary>
		/// The list is both the storage and the lock object. It is used as a stack whose top is the
		/// last element, and it is assigned once in the constructor and never replaced.
		/// </summary>
		System.Collections.ArrayList items;
		/// <summary>
		/// The constructor overwrites the initializer value of 4 before any other member can run,
		/// so the cap actually in force is the processor-based value.
		/// </summary>
		int maxPoolItems = 4;

		public CbfilterAfterCanFileBeDeletedEventArgsPool()
		{
			// For example, with Environment.ProcessorCount of 8 the cap becomes 16, so at most 16
			// idle instances are kept. With 1 processor the cap is 2.
			maxPoolItems = Environment.ProcessorCount * 2;
			// Creating the list with a capacity equal to the cap means the stored items fit in the
			// first backing array, and the ArrayList never has to grow it.
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Take prefers the most recently returned instance (last in, first out) and allocates only
		/// when the pool is empty. A reused instance comes back with every field exactly as it was
		/// when it was returned.
		/// </summary>
		public CbfilterAfterCanFileBeDeletedEventArgs Take()
		{
			// The count check, the read and the removal all happen under one lock. This stops two
			// threads from both seeing the same last element and receiving the same object.
			lock (items)
			{
				if (items.Count > 0)
				{
					// The cast holds because items is private and Return accepts only this type. A
					// null passed to Return would come back from here as null.
					CbfilterAfterCanFileBeDeletedEventArgs result = (CbfilterAfterCanFileBeDeletedEventArgs)items[items.Count - 1];
					// Removing the last element avoids shifting the rest of the backing array, so
					// a pop costs the same whatever the pool holds.
					items.RemoveAt(items.Count - 1);
					return result;
				}
			}

			// Allocation happens after the lock is released, so other threads do not wait on the
			// constructor when the pool is empty.
			return new CbfilterAfterCanFileBeDeletedEventArgs();
		}

		/// <summary>
		/// Return keeps the instance for reuse unless the pool already holds maxPoolItems objects.
		/// An instance that is not kept becomes garbage once the caller drops it.
		/// </summary>
		public void Return(CbfilterAfterCanFileBeDeletedEventArgs obj)
		{
			lock (items)
			{
				// The cap test runs inside the lock, so concurrent returns cannot push the count
				// past the cap. The list is not checked for duplicates, so an object returned
				// twice can later be handed to two callers at once.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
	#endregion

	#region CbfilterAfterCleanupFileEventArgs

		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCleanupFile"]/Docs/*'/>
	public class CbfilterAfterCleanupFileEventArgs : EventArgs
	{
		/// <summary>
		/// As in the other args classes, Charset is internal only and is not cleared when the
		/// instance passes back through its pool.
		/// </summary>
		internal String Charset = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCleanupFile"]/Docs/FileName/*'/>
		public string FileName { get { return _FileName; } }
		/// <summary>
		/// FileName is get-only here and is the only string this event carries.
		/// </summary>
		internal String _FileName = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCleanupFile"]/Docs/FileContext/*'/>
		public IntPtr FileContext { get { return _FileContext; } set { _FileContext = value; } }
		/// <summary>
		/// FileContext and HandleContext both have a getter and a setter, and each holds
		/// IntPtr.Zero on a freshly built instance.
		/// </summary>
		internal IntPtr _FileContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCleanupFile"]/Docs/HandleContext/*'/>
		public IntPtr HandleContext { get { return _HandleContext; } set { _HandleContext = value; } }
		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCleanupFile"]/Docs/ResultCode/*'/>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		/// <summary>
		/// ResultCode is the only int property of this class. It is settable and starts at 0.
		/// </summary>
		internal int _ResultCode = 0;

		/// <summary>
		/// This is the constructor for the CbfilterAfterCleanupFileEventArgs type. 
		/// </summary>
		public CbfilterAfterCleanupFileEventArgs()
		{
			
		}
	}

	/// <summary>
	/// Uses the same stack-and-lock pattern for CbfilterAfterCleanupFileEventArgs. Each pool object
	/// has its own list, cap and lock, so traffic on one event type does not block another.
	/// </summary>
	internal sealed class CbfilterAfterCleanupFileEventArgsPool
	{

		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbfilterAfterCleanupFileEventArgsPool()
		{
			// The cap is computed once per pool object, and a later change in processor count does
			// not resize it.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// A reused CbfilterAfterCleanupFileEventArgs still holds its old FileName and contexts
		/// until something reassigns them, because Take does not clear fields.
		/// </summary>
		public CbfilterAfterCleanupFileEventArgs Take()
		{
			lock (items)
			{
				// An empty list falls through to the allocation below instead of waiting for an
				// instance to be returned.
				if (items.Count > 0)
				{
					CbfilterAfterCleanupFileEventArgs result = (CbfilterAfterCleanupFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				}
			}

			// New objects come from the public parameterless constructor, so their fields carry
			// the initializer defaults: null strings, IntPtr.Zero and 0.
			return new CbfilterAfterCleanupFileEventArgs();
		}

		/// <summary>
		/// Return does not check whether obj came from Take, so any instance of this type is stored
		/// while the pool is below its cap.
		/// </summary>
		public void Return(CbfilterAfterCleanupFileEventArgs obj)
		{
			lock (items)
			{
				// For example, with a cap of 16 and 16 instances already stored, a 17th Return
				// leaves the list unchanged.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
	#endregion

	#region CbfilterAfterCloseEnumerationEventArgs

		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCloseEnumeration"]/Docs/*'/>
	public class CbfilterAfterCloseEnumerationEventArgs : EventArgs
	{
		internal String Charset = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCloseEnumeration"]/Docs/DirectoryName/*'/>
		public string DirectoryName { get { return _DirectoryName; } }
		/// <summary>
		/// This class carries DirectoryName instead of FileName, and that property is get-only as
		/// well.
		/// </summary>
		internal String _DirectoryName = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCloseEnumeration"]/Docs/DirectoryContext/*'/>
		public IntPtr DirectoryContext { get { return _DirectoryContext; } }
		/// <summary>
		/// Here all three contexts have getters only. A handler can read them but cannot replace
		/// them, unlike the file events above, where the contexts are settable.
		/// </summary>
		internal IntPtr _DirectoryContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCloseEnumeration"]/Docs/HandleContext/*'/>
		public IntPtr HandleContext { get { return _HandleContext; } }
		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCloseEnumeration"]/Docs/EnumerationContext/*'/>
		public IntPtr EnumerationContext { get { return _EnumerationContext; } }
		/// <summary>
		/// EnumerationContext holds IntPtr.Zero on a new instance and whatever was last assigned on
		/// a pooled one.
		/// </summary>
		internal IntPtr _EnumerationContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCloseEnumeration"]/Docs/ResultCode/*'/>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		/// <summary>
		/// ResultCode is the single settable property of this class.
		/// </summary>
		internal int _ResultCode = 0;

		/// <summary>
		/// This is the constructor for the CbfilterAfterCloseEnumerationEventArgs type. 
		/// </summary>
		public CbfilterAfterCloseEnumerationEventArgs()
		{
			
		}
	}

	/// <summary>
	/// Pools CbfilterAfterCloseEnumerationEventArgs with the same last-in-first-out Take and capped
	/// Return.
	/// </summary>
	internal sealed class CbfilterAfterCloseEnumerationEventArgsPool
	{

		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbfilterAfterCloseEnumerationEventArgsPool()
		{
			// For example, with 4 logical processors this pool keeps at most 8 spare instances.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		public CbfilterAfterCloseEnumerationEventArgs Take()
		{
			// Locking on the list works as a private lock because the field is not reachable from
			// outside the class.
			lock (items)
			{
				if (items.Count > 0)
				{
					// The last index is Count - 1, and the Count > 0 check above keeps it at zero
					// or higher.
					CbfilterAfterCloseEnumerationEventArgs result = (CbfilterAfterCloseEnumerationEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				}
			}

			// This path runs only when no spare instance is stored.
			return new CbfilterAfterCloseEnumerationEventArgs();
		}

		/// <summary>
		/// The contexts of this class can be changed only through their internal fields. A reused
		/// instance therefore shows a handler the previous values unless assembly code reassigns
		/// those fields.
		/// </summary>
		public void Return(CbfilterAfterCloseEnumerationEventArgs obj)
		{
			lock (items)
			{
				// Below the cap, the instance is appended at the end, so it is the next one Take
				// hands out.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
	#endregion

	#region CbfilterAfterCloseFileEventArgs

		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCloseFile"]/Docs/*'/>
	public class CbfilterAfterCloseFileEventArgs : EventArgs
	{
		internal String Charset = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCloseFile"]/Docs/FileName/*'/>
		public string FileName { get { return _FileName; } }
		/// <summary>
		/// FileName is get-only, which gives this class the same shape as the cleanup arguments.
		/// </summary>
		internal String _FileName = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCloseFile"]/Docs/FileContext/*'/>
		public IntPtr FileContext { get { return _FileContext; } set { _FileContext = value; } }
		/// <summary>
		/// Both contexts are settable here, so a handler can change them during this event.
		/// </summary>
		internal IntPtr _FileContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCloseFile"]/Docs/HandleContext/*'/>
		public IntPtr HandleContext { get { return _HandleContext; } set { _HandleContext = value; } }
		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCloseFile"]/Docs/ResultCode/*'/>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		/// <summary>
		/// ResultCode starts at 0 and is writable by a handler.
		/// </summary>
		internal int _ResultCode = 0;

		/// <summary>
		/// This is the constructor for the CbfilterAfterCloseFileEventArgs type. 
		/// </summary>
		public CbfilterAfterCloseFileEventArgs()
		{
			
		}
	}

	/// <summary>
	/// Pools CbfilterAfterCloseFileEventArgs instances, separately from the cleanup and create
	/// pools.
	/// </summary>
	internal sealed class CbfilterAfterCloseFileEventArgsPool
	{

		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbfilterAfterCloseFileEventArgsPool()
		{
			// Each ProcessorCount read here gives a positive count, so the cap is at least 2.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Take returns either a stored instance or a new one and does not return null unless null
		/// was stored by Return.
		/// </summary>
		public CbfilterAfterCloseFileEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CbfilterAfterCloseFileEventArgs result = (CbfilterAfterCloseFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					// The instance leaves the list before the lock is released, so no other Take
					// can obtain it until it is returned again.
					return result;
				}
			}

			return new CbfilterAfterCloseFileEventArgs();
		}

		/// <summary>
		/// Callers that keep using obj after Return share it with whoever takes it next, because
		/// the pool stores the reference itself.
		/// </summary>
		public void Return(CbfilterAfterCloseFileEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
	#endregion

	#region CbfilterAfterCreateFileEventArgs

		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateFile"]/Docs/*'/>
	public class CbfilterAfterCreateFileEventArgs : EventArgs
	{
		/// <summary>
		/// This is the widest args class in the file. Most of its members are request inputs with
		/// getters only.
		/// </summary>
		internal String Charset = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateFile"]/Docs/FileName/*'/>
		public string FileName { get { return _FileName; } }
		/// <summary>
		/// FileName is the first of two get-only strings in this class.
		/// </summary>
		internal String _FileName = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateFile"]/Docs/ExistingAttributes/*'/>
		public int ExistingAttributes { get { return _ExistingAttributes; } }
		/// <summary>
		/// ExistingAttributes and the other int inputs down to Length are get-only, so handlers see
		/// the request parameters but cannot alter them through this class.
		/// </summary>
		internal int _ExistingAttributes = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateFile"]/Docs/Isolate/*'/>
		public bool Isolate { get { return _Isolate; } }
		/// <summary>
		/// Isolate is a read-only flag that defaults to false.
		/// </summary>
		internal bool _Isolate = false;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateFile"]/Docs/BackendFileName/*'/>
		public string BackendFileName { get { return _BackendFileName; } }
		/// <summary>
		/// BackendFileName is the second get-only string, and it is null until assembly code
		/// assigns it.
		/// </summary>
		internal String _BackendFileName = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateFile"]/Docs/DesiredAccess/*'/>
		public int DesiredAccess { get { return _DesiredAccess; } }
		internal int _DesiredAccess = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateFile"]/Docs/Attributes/*'/>
		public int Attributes { get { return _Attributes; } }
		internal int _Attributes = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateFile"]/Docs/ShareMode/*'/>
		public int ShareMode { get { return _ShareMode; } }
		internal int _ShareMode = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateFile"]/Docs/Options/*'/>
		public int Options { get { return _Options; } }
		internal int _Options = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateFile"]/Docs/CreateDisposition/*'/>
		public int CreateDisposition { get { return _CreateDisposition; } }
		internal int _CreateDisposition = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateFile"]/Docs/SecurityDescriptor/*'/>
		public IntPtr SecurityDescriptor { get { return _SecurityDescriptor; } }
		/// <summary>
		/// SecurityDescriptor is a read-only pointer that defaults to IntPtr.Zero. Length is stored
		/// beside it, and this class reads no memory through the pointer.
		/// </summary>
		internal IntPtr _SecurityDescriptor = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateFile"]/Docs/Length/*'/>
		public int Length { get { return _Length; } }
		internal int _Length = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateFile"]/Docs/Status/*'/>
		public int Status { get { return _Status; } set { _Status = value; } }
		/// <summary>
		/// Status, the two contexts and ResultCode are the settable members of this class.
		/// </summary>
		internal int _Status = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateFile"]/Docs/FileContext/*'/>
		public IntPtr FileContext { get { return _FileContext; } set { _FileContext = value; } }
		internal IntPtr _FileContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateFile"]/Docs/HandleContext/*'/>
		public IntPtr HandleContext { get { return _HandleContext; } set { _HandleContext = value; } }
		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateFile"]/Docs/ResultCode/*'/>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		internal int _ResultCode = 0;

		/// <summary>
		/// This is the constructor for the CbfilterAfterCreateFileEventArgs type. 
		/// </summary>
		public CbfilterAfterCreateFileEventArgs()
		{
			
		}
	}

	/// <summary>
	/// Pools CbfilterAfterCreateFileEventArgs. Reuse here also carries over every request input, so
	/// each field must be assigned on reuse.
	/// </summary>
	internal sealed class CbfilterAfterCreateFileEventArgsPool
	{

		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbfilterAfterCreateFileEventArgsPool()
		{
			// The cap is a count of objects, not of bytes, so the larger size of this class does
			// not lower it.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Take pops the newest instance if there is one and otherwise builds a new one.
		/// </summary>
		public CbfilterAfterCreateFileEventArgs Take()
		{
			lock (items)
			{
				// Reading Count inside the lock keeps the check and the removal consistent.
				if (items.Count > 0)
				{
					CbfilterAfterCreateFileEventArgs result = (CbfilterAfterCreateFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				}
			}

			// This is the only place the pool creates an instance.
			return new CbfilterAfterCreateFileEventArgs();
		}

		/// <summary>
		/// Return pushes the instance back only while the stored count is below the cap.
		/// </summary>
		public void Return(CbfilterAfterCreateFileEventArgs obj)
		{
			lock (items)
			{
				// Adding at the end keeps the most recently used object on top of the stack.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
	#endregion

	#region CbfilterAfterCreateHardLinkEventArgs

		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateHardLink"]/Docs/*'/>
	public class CbfilterAfterCreateHardLinkEventArgs : EventArgs
	{
		internal String Charset = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateHardLink"]/Docs/FileName/*'/>
		public string FileName { get { return _FileName; } }
		internal String _FileName = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateHardLink"]/Docs/LinkName/*'/>
		public string LinkName { get { return _LinkName; } }
		/// <summary>
		/// LinkName is a second get-only string beside FileName.
		/// </summary>
		internal String _LinkName = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateHardLink"]/Docs/Status/*'/>
		public int Status { get { return _Status; } set { _Status = value; } }
		/// <summary>
		/// Status is settable, and so are both contexts and ResultCode below it.
		/// </summary>
		internal int _Status = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateHardLink"]/Docs/FileContext/*'/>
		public IntPtr FileContext { get { return _FileContext; } set { _FileContext = value; } }
		internal IntPtr _FileContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateHardLink"]/Docs/HandleContext/*'/>
		public IntPtr HandleContext { get { return _HandleContext; } set { _HandleContext = value; } }
		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterCreateHardLink"]/Docs/ResultCode/*'/>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		internal int _ResultCode = 0;

		/// <summary>
		/// This is the constructor for the CbfilterAfterCreateHardLinkEventArgs type. 
		/// </summary>
		public CbfilterAfterCreateHardLinkEventArgs()
		{
			
		}
	}

	/// <summary>
	/// Pools CbfilterAfterCreateHardLinkEventArgs with the same lock, cap and last-in-first-out
	/// order as the other pools.
	/// </summary>
	internal sealed class CbfilterAfterCreateHardLinkEventArgsPool
	{

		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbfilterAfterCreateHardLinkEventArgsPool()
		{
			// The cap grows with the machine: for example, 12 processors give 24.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// A reused instance still has the FileName and LinkName from its previous use until they
		/// are reassigned.
		/// </summary>
		public CbfilterAfterCreateHardLinkEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CbfilterAfterCreateHardLinkEventArgs result = (CbfilterAfterCreateHardLinkEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				}
			}

			return new CbfilterAfterCreateHardLinkEventArgs();
		}

		public void Return(CbfilterAfterCreateHardLinkEventArgs obj)
		{
			lock (items)
			{
				// Once the pool is full, extra returns are discarded without error.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
	#endregion

	#region CbfilterAfterDeleteFileEventArgs

		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterDeleteFile"]/Docs/*'/>
	public class CbfilterAfterDeleteFileEventArgs : EventArgs
	{
		internal String Charset = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterDeleteFile"]/Docs/FileName/*'/>
		public string FileName { get { return _FileName; } }
		internal String _FileName = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterDeleteFile"]/Docs/RequestType/*'/>
		public int RequestType { get { return _RequestType; } }
		/// <summary>
		/// RequestType is read-only, as in the can-delete arguments, but this class has no
		/// CanDelete or Status.
		/// </summary>
		internal int _RequestType = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterDeleteFile"]/Docs/FileContext/*'/>
		public IntPtr FileContext { get { return _FileContext; } set { _FileContext = value; } }
		/// <summary>
		/// The contexts and ResultCode are the settable members here.
		/// </summary>
		internal IntPtr _FileContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterDeleteFile"]/Docs/HandleContext/*'/>
		public IntPtr HandleContext { get { return _HandleContext; } set { _HandleContext = value; } }
		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterDeleteFile"]/Docs/ResultCode/*'/>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		internal int _ResultCode = 0;

		/// <summary>
		/// This is the constructor for the CbfilterAfterDeleteFileEventArgs type. 
		/// </summary>
		public CbfilterAfterDeleteFileEventArgs()
		{
			
		}
	}

	/// <summary>
	/// Pools CbfilterAfterDeleteFileEventArgs.
	/// </summary>
	internal sealed class CbfilterAfterDeleteFileEventArgsPool
	{

		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbfilterAfterDeleteFileEventArgsPool()
		{
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Take keeps the lock only for the list operations.
		/// </summary>
		public CbfilterAfterDeleteFileEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CbfilterAfterDeleteFileEventArgs result = (CbfilterAfterDeleteFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				}
			}

			return new CbfilterAfterDeleteFileEventArgs();
		}

		/// <summary>
		/// Return does not reset obj, so the values a handler set stay in it while it waits in the
		/// pool.
		/// </summary>
		public void Return(CbfilterAfterDeleteFileEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
	#endregion

	#region CbfilterAfterDeleteReparsePointEventArgs

		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterDeleteReparsePoint"]/Docs/*'/>
	public class CbfilterAfterDeleteReparsePointEventArgs : EventArgs
	{
		internal String Charset = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterDeleteReparsePoint"]/Docs/FileName/*'/>
		public string FileName { get { return _FileName; } }
		internal String _FileName = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterDeleteReparsePoint"]/Docs/ReparseBuffer/*'/>
		public IntPtr ReparseBuffer { get { return _ReparseBuffer; } }
		/// <summary>
		/// ReparseBuffer is a read-only pointer paired with BufferLength. The class keeps only the
		/// pointer and the length and copies no buffer contents.
		/// </summary>
		internal IntPtr _ReparseBuffer = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterDeleteReparsePoint"]/Docs/BufferLength/*'/>
		public int BufferLength { get { return _BufferLength; } }
		internal int _BufferLength = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterDeleteReparsePoint"]/Docs/Status/*'/>
		public int Status { get { return _Status; } set { _Status = value; } }
		/// <summary>
		/// Status is settable, and it is the only status-style member besides ResultCode.
		/// </summary>
		internal int _Status = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterDeleteReparsePoint"]/Docs/FileContext/*'/>
		public IntPtr FileContext { get { return _FileContext; } set { _FileContext = value; } }
		internal IntPtr _FileContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterDeleteReparsePoint"]/Docs/HandleContext/*'/>
		public IntPtr HandleContext { get { return _HandleContext; } set { _HandleContext = value; } }
		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterDeleteReparsePoint"]/Docs/ResultCode/*'/>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		internal int _ResultCode = 0;

		/// <summary>
		/// This is the constructor for the CbfilterAfterDeleteReparsePointEventArgs type. 
		/// </summary>
		public CbfilterAfterDeleteReparsePointEventArgs()
		{
			
		}
	}

	/// <summary>
	/// Pools CbfilterAfterDeleteReparsePointEventArgs. A reused instance still holds the old
	/// ReparseBuffer pointer until it is reassigned.
	/// </summary>
	internal sealed class CbfilterAfterDeleteReparsePointEventArgsPool
	{

		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbfilterAfterDeleteReparsePointEventArgsPool()
		{
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Take returns the top of the stack, or a new instance when the stack is empty.
		/// </summary>
		public CbfilterAfterDeleteReparsePointEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CbfilterAfterDeleteReparsePointEventArgs result = (CbfilterAfterDeleteReparsePointEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				}
			}

			return new CbfilterAfterDeleteReparsePointEventArgs();
		}

		public void Return(CbfilterAfterDeleteReparsePointEventArgs obj)
		{
			lock (items)
			{
				// The pool never holds more than maxPoolItems entries, because the count check and
				// the Add share one lock.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
	#endregion

	#region CbfilterAfterEnumerateDirectoryEventArgs

		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/*'/>
	public class CbfilterAfterEnumerateDirectoryEventArgs : EventArgs
	{
		internal String Charset = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/DirectoryName/*'/>
		public string DirectoryName { get { return _DirectoryName; } }
		internal String _DirectoryName = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/Flags/*'/>
		public int Flags { get { return _Flags; } }
		/// <summary>
		/// Flags and Index are get-only inputs that start at 0.
		/// </summary>
		internal int _Flags = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/Index/*'/>
		public int Index { get { return _Index; } }
		internal int _Index = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/FileName/*'/>
		public string FileName { get { return _FileName; } set { _FileName = value; } }
		/// <summary>
		/// In this class FileName has a setter, unlike the file events above, so a handler can
		/// replace the name it reports.
		/// </summary>
		internal String _FileName = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/CreationTime/*'/>
		public DateTime CreationTime { get { return _CreationTime; } set { _CreationTime = value; } }
		/// <summary>
		/// The four timestamps start at DateTime.FromFileTimeUtc(0), which is the UTC time for a
		/// zero FILETIME with Kind Utc, not DateTime.MinValue.
		/// </summary>
		internal DateTime _CreationTime = DateTime.FromFileTimeUtc(0);
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/LastAccessTime/*'/>
		public DateTime LastAccessTime { get { return _LastAccessTime; } set { _LastAccessTime = value; } }
		internal DateTime _LastAccessTime = DateTime.FromFileTimeUtc(0);
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/LastWriteTime/*'/>
		public DateTime LastWriteTime { get { return _LastWriteTime; } set { _LastWriteTime = value; } }
		internal DateTime _LastWriteTime = DateTime.FromFileTimeUtc(0);
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/ChangeTime/*'/>
		public DateTime ChangeTime { get { return _ChangeTime; } set { _ChangeTime = value; } }
		internal DateTime _ChangeTime = DateTime.FromFileTimeUtc(0);
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/Size/*'/>
		public long Size { get { return _Size; } set { _Size = value; } }
		/// <summary>
		/// Size, AllocationSize and FileId are settable 64-bit values, each starting at 0.
		/// </summary>
		internal long _Size = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/AllocationSize/*'/>
		public long AllocationSize { get { return _AllocationSize; } set { _AllocationSize = value; } }
		internal long _AllocationSize = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/FileId/*'/>
		public long FileId { get { return _FileId; } set { _FileId = value; } }
		internal long _FileId = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/Attributes/*'/>
		public int Attributes { get { return _Attributes; } set { _Attributes = value; } }
		/// <summary>
		/// Attributes is settable here, while the create-file arguments expose their Attributes
		/// read-only.
		/// </summary>
		internal int _Attributes = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/Status/*'/>
		public int Status { get { return _Status; } set { _Status = value; } }
		internal int _Status = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/DirectoryContext/*'/>
		public IntPtr DirectoryContext { get { return _DirectoryContext; } set { _DirectoryContext = value; } }
		internal IntPtr _DirectoryContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/HandleContext/*'/>
		public IntPtr HandleContext { get { return _HandleContext; } set { _HandleContext = value; } }
		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/EnumerationContext/*'/>
		public IntPtr EnumerationContext { get { return _EnumerationContext; } set { _EnumerationContext = value; } }
		/// <summary>
		/// EnumerationContext is settable here, while the close-enumeration arguments expose it
		/// read-only.
		/// </summary>
		internal IntPtr _EnumerationContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/ProcessRequest/*'/>
		public bool ProcessRequest { get { return _ProcessRequest; } set { _ProcessRequest = value; } }
		/// <summary>
		/// ProcessRequest is a settable flag that is false on a new instance. On a reused instance
		/// it keeps whatever was last assigned.
		/// </summary>
		internal bool _ProcessRequest = false;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterEnumerateDirectory"]/Docs/ResultCode/*'/>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		internal int _ResultCode = 0;

		/// <summary>
		/// This is the constructor for the CbfilterAfterEnumerateDirectoryEventArgs type. 
		/// </summary>
		public CbfilterAfterEnumerateDirectoryEventArgs()
		{
			
		}
	}

	/// <summary>
	/// Pools CbfilterAfterEnumerateDirectoryEventArgs. Reuse carries over the timestamps, sizes and
	/// ProcessRequest along with every other field.
	/// </summary>
	internal sealed class CbfilterAfterEnumerateDirectoryEventArgsPool
	{

		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbfilterAfterEnumerateDirectoryEventArgsPool()
		{
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Take allocates only when the stack is empty, so a burst of events beyond the cap still
		/// gets an instance for each event.
		/// </summary>
		public CbfilterAfterEnumerateDirectoryEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CbfilterAfterEnumerateDirectoryEventArgs result = (CbfilterAfterEnumerateDirectoryEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				}
			}

			return new CbfilterAfterEnumerateDirectoryEventArgs();
		}

		public void Return(CbfilterAfterEnumerateDirectoryEventArgs obj)
		{
			lock (items)
			{
				// An instance that is not kept because the pool is full is simply left to the
				// garbage collector.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
	#endregion

	#region CbfilterAfterFilterAttachToVolumeEventArgs

		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFilterAttachToVolume"]/Docs/*'/>
	public class CbfilterAfterFilterAttachToVolumeEventArgs : EventArgs
	{
		internal String Charset = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFilterAttachToVolume"]/Docs/VolumeName/*'/>
		public string VolumeName { get { return _VolumeName; } }
		/// <summary>
		/// VolumeName is the only input, and this class has no file or handle contexts.
		/// </summary>
		internal String _VolumeName = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFilterAttachToVolume"]/Docs/ResultCode/*'/>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		/// <summary>
		/// ResultCode starts at 0 and can be set by a handler.
		/// </summary>
		internal int _ResultCode = 0;

		/// <summary>
		/// This is the constructor for the CbfilterAfterFilterAttachToVolumeEventArgs type. 
		/// </summary>
		public CbfilterAfterFilterAttachToVolumeEventArgs()
		{
			
		}
	}

	/// <summary>
	/// Pools CbfilterAfterFilterAttachToVolumeEventArgs, with its own lock and cap.
	/// </summary>
	internal sealed class CbfilterAfterFilterAttachToVolumeEventArgsPool
	{

		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbfilterAfterFilterAttachToVolumeEventArgsPool()
		{
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// For this two-field class a reused instance differs from a new one only in VolumeName,
		/// ResultCode and Charset.
		/// </summary>
		public CbfilterAfterFilterAttachToVolumeEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CbfilterAfterFilterAttachToVolumeEventArgs result = (CbfilterAfterFilterAttachToVolumeEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				}
			}

			return new CbfilterAfterFilterAttachToVolumeEventArgs();
		}

		public void Return(CbfilterAfterFilterAttachToVolumeEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
	#endregion

	#region CbfilterAfterFilterDetachFromVolumeEventArgs

		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFilterDetachFromVolume"]/Docs/*'/>
	public class CbfilterAfterFilterDetachFromVolumeEventArgs : EventArgs
	{
		/// <summary>
		/// Charset, VolumeName and ResultCode mirror the attach arguments field for field.
		/// </summary>
		internal String Charset = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFilterDetachFromVolume"]/Docs/VolumeName/*'/>
		public string VolumeName { get { return _VolumeName; } }
		internal String _VolumeName = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFilterDetachFromVolume"]/Docs/ResultCode/*'/>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		internal int _ResultCode = 0;

		/// <summary>
		/// This is the constructor for the CbfilterAfterFilterDetachFromVolumeEventArgs type. 
		/// </summary>
		public CbfilterAfterFilterDetachFromVolumeEventArgs()
		{
			
		}
	}

	/// <summary>
	/// Pools CbfilterAfterFilterDetachFromVolumeEventArgs, separately from the attach pool even
	/// though the two classes have the same members.
	/// </summary>
	internal sealed class CbfilterAfterFilterDetachFromVolumeEventArgsPool
	{

		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbfilterAfterFilterDetachFromVolumeEventArgsPool()
		{
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		public CbfilterAfterFilterDetachFromVolumeEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CbfilterAfterFilterDetachFromVolumeEventArgs result = (CbfilterAfterFilterDetachFromVolumeEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				}
			}

			return new CbfilterAfterFilterDetachFromVolumeEventArgs();
		}

		/// <summary>
		/// The pool stores obj only while the count is under the cap.
		/// </summary>
		public void Return(CbfilterAfterFilterDetachFromVolumeEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
	#endregion

	#region CbfilterAfterFsctlEventArgs

		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFsctl"]/Docs/*'/>
	public class CbfilterAfterFsctlEventArgs : EventArgs
	{
		internal String Charset = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFsctl"]/Docs/FileName/*'/>
		public string FileName { get { return _FileName; } }
		internal String _FileName = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFsctl"]/Docs/FsControlCode/*'/>
		public int FsControlCode { get { return _FsControlCode; } }
		/// <summary>
		/// FsControlCode is a get-only int that is 0 by default.
		/// </summary>
		internal int _FsControlCode = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFsctl"]/Docs/InBuffer/*'/>
		public IntPtr InBuffer { get { return _InBuffer; } }
		/// <summary>
		/// InBuffer, InBufferLength and InBufferValidBytes are all read-only. The class holds the
		/// pointer and the counts and touches no buffer memory.
		/// </summary>
		internal IntPtr _InBuffer = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFsctl"]/Docs/InBufferLength/*'/>
		public int InBufferLength { get { return _InBufferLength; } }
		internal int _InBufferLength = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFsctl"]/Docs/InBufferValidBytes/*'/>
		public int InBufferValidBytes { get { return _InBufferValidBytes; } }
		internal int _InBufferValidBytes = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFsctl"]/Docs/OutBuffer/*'/>
		public IntPtr OutBuffer { get { return _OutBuffer; } }
		/// <summary>
		/// OutBuffer and OutBufferLength are read-only, so a handler cannot resize or replace the
		/// output buffer through this class.
		/// </summary>
		internal IntPtr _OutBuffer = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFsctl"]/Docs/OutBufferLength/*'/>
		public int OutBufferLength { get { return _OutBufferLength; } }
		internal int _OutBufferLength = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFsctl"]/Docs/OutBufferValidBytes/*'/>
		public int OutBufferValidBytes { get { return _OutBufferValidBytes; } set { _OutBufferValidBytes = value; } }
		/// <summary>
		/// OutBufferValidBytes is the one settable buffer count. The setter accepts any int,
		/// including negative values or values above OutBufferLength.
		/// </summary>
		internal int _OutBufferValidBytes = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFsctl"]/Docs/Status/*'/>
		public int Status { get { return _Status; } set { _Status = value; } }
		internal int _Status = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFsctl"]/Docs/FileContext/*'/>
		public IntPtr FileContext { get { return _FileContext; } set { _FileContext = value; } }
		internal IntPtr _FileContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFsctl"]/Docs/HandleContext/*'/>
		public IntPtr HandleContext { get { return _HandleContext; } set { _HandleContext = value; } }
		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterFsctl"]/Docs/ResultCode/*'/>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		internal int _ResultCode = 0;

		/// <summary>
		/// This is the constructor for the CbfilterAfterFsctlEventArgs type. 
		/// </summary>
		public CbfilterAfterFsctlEventArgs()
		{
			
		}
	}

	/// <summary>
	/// Pools CbfilterAfterFsctlEventArgs. A reused instance still points at the previous buffers
	/// until they are reassigned.
	/// </summary>
	internal sealed class CbfilterAfterFsctlEventArgsPool
	{

		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbfilterAfterFsctlEventArgsPool()
		{
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Take keeps the newest-first order, so the instance most recently returned is reused
		/// first.
		/// </summary>
		public CbfilterAfterFsctlEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CbfilterAfterFsctlEventArgs result = (CbfilterAfterFsctlEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				}
			}

			return new CbfilterAfterFsctlEventArgs();
		}

		public void Return(CbfilterAfterFsctlEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
	#endregion

	#region CbfilterAfterGetFileSecurityEventArgs

		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSecurity"]/Docs/*'/>
	public class CbfilterAfterGetFileSecurityEventArgs : EventArgs
	{
		internal String Charset = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSecurity"]/Docs/FileName/*'/>
		public string FileName { get { return _FileName; } }
		internal String _FileName = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSecurity"]/Docs/SecurityInformation/*'/>
		public int SecurityInformation { get { return _SecurityInformation; } }
		/// <summary>
		/// SecurityInformation is a get-only int input.
		/// </summary>
		internal int _SecurityInformation = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSecurity"]/Docs/SecurityDescriptor/*'/>
		public IntPtr SecurityDescriptor { get { return _SecurityDescriptor; } }
		/// <summary>
		/// SecurityDescriptor and Length are read-only, and together they describe the buffer this
		/// event refers to.
		/// </summary>
		internal IntPtr _SecurityDescriptor = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSecurity"]/Docs/Length/*'/>
		public int Length { get { return _Length; } }
		internal int _Length = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSecurity"]/Docs/LengthNeeded/*'/>
		public int LengthNeeded { get { return _LengthNeeded; } set { _LengthNeeded = value; } }
		/// <summary>
		/// LengthNeeded is settable, and its setter stores any int without comparing it to Length.
		/// </summary>
		internal int _LengthNeeded = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSecurity"]/Docs/Status/*'/>
		public int Status { get { return _Status; } set { _Status = value; } }
		internal int _Status = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSecurity"]/Docs/FileContext/*'/>
		public IntPtr FileContext { get { return _FileContext; } set { _FileContext = value; } }
		internal IntPtr _FileContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSecurity"]/Docs/HandleContext/*'/>
		public IntPtr HandleContext { get { return _HandleContext; } set { _HandleContext = value; } }
		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSecurity"]/Docs/ResultCode/*'/>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		internal int _ResultCode = 0;

		/// <summary>
		/// This is the constructor for the CbfilterAfterGetFileSecurityEventArgs type. 
		/// </summary>
		public CbfilterAfterGetFileSecurityEventArgs()
		{
			
		}
	}

	/// <summary>
	/// Pools CbfilterAfterGetFileSecurityEventArgs.
	/// </summary>
	internal sealed class CbfilterAfterGetFileSecurityEventArgsPool
	{

		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbfilterAfterGetFileSecurityEventArgsPool()
		{
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Take returns an instance whose LengthNeeded and Status may still hold values from its
		/// last use.
		/// </summary>
		public CbfilterAfterGetFileSecurityEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CbfilterAfterGetFileSecurityEventArgs result = (CbfilterAfterGetFileSecurityEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				}
			}

			return new CbfilterAfterGetFileSecurityEventArgs();
		}

		public void Return(CbfilterAfterGetFileSecurityEventArgs obj)
		{
			lock (items)
			{
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
	#endregion

	#region CbfilterAfterGetFileSizesEventArgs

		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSizes"]/Docs/*'/>
	public class CbfilterAfterGetFileSizesEventArgs : EventArgs
	{
		internal String Charset = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSizes"]/Docs/FileName/*'/>
		public string FileName { get { return _FileName; } }
		internal String _FileName = null;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSizes"]/Docs/Size/*'/>
		public long Size { get { return _Size; } set { _Size = value; } }
		/// <summary>
		/// Size and AllocationSize are settable 64-bit values, so a handler can change both sizes
		/// reported by this event.
		/// </summary>
		internal long _Size = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSizes"]/Docs/AllocationSize/*'/>
		public long AllocationSize { get { return _AllocationSize; } set { _AllocationSize = value; } }
		internal long _AllocationSize = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSizes"]/Docs/Status/*'/>
		public int Status { get { return _Status; } set { _Status = value; } }
		/// <summary>
		/// Status, the two contexts and ResultCode are settable as in most of the file events.
		/// </summary>
		internal int _Status = 0;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSizes"]/Docs/FileContext/*'/>
		public IntPtr FileContext { get { return _FileContext; } set { _FileContext = value; } }
		internal IntPtr _FileContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSizes"]/Docs/HandleContext/*'/>
		public IntPtr HandleContext { get { return _HandleContext; } set { _HandleContext = value; } }
		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <include file='CydaVik_doc.xml' path='//Event[@name="Cbfilter.AfterGetFileSizes"]/Docs/ResultCode/*'/>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		internal int _ResultCode = 0;

		/// <summary>
		/// This is the constructor for the CbfilterAfterGetFileSizesEventArgs type. 
		/// </summary>
		public CbfilterAfterGetFileSizesEventArgs()
		{
			
		}
	}

	/// <summary>
	/// Pools CbfilterAfterGetFileSizesEventArgs with the same capped, lock-guarded stack.
	/// </summary>
	internal sealed class CbfilterAfterGetFileSizesEventArgsPool
	{

		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbfilterAfterGetFileSizesEventArgsPool()
		{
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Take pops the top instance, or creates one through the parameterless constructor when
		/// none is stored.
		/// </summary>
		public CbfilterAfterGetFileSizesEventArgs Take()
		{
			lock (items)
			{
				if (items.Count > 0)
				{
					CbfilterAfterGetFileSizesEventArgs result = (CbfilterAfterGetFileSizesEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				}
			}

			return new CbfilterAfterGetFileSizesEventArgs();
		}

		public void Return(CbfilterAfterGetFileSizesEventArgs obj)
		{
			lock (items)
			{
				// When Count has reached the cap, the returned instance is not kept.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
	#endregion

}
