/*
 * Defines two mutable data holders: one for a snapshot's creation time, label, priority, size,
 * offset and revision, and one for a named, versioned timestamp. Each keeps private fields behind
 * virtual get/set pairs, and the two share no state. Clone builds a fresh object by reading each
 * field through the getters and writing it through the setters, so subclass overrides of those
 * accessors shape the copy.
 */
using System;



namespace App.Forwarding
{
	public class SnapshotRecord
	{
	public SnapshotRecord() {}
		private long createdTicks;
		/// <summary>
		/// Starts as an empty string rather than null, so GetLabel returns "" until SetLabel runs.
		/// </summary>
		private string label = "";
		private int priority;
		private long sizeBytes;
		private long offset;
		private long revision;
		public virtual long GetCreatedTicks()
		{
			return createdTicks;
		}
		
		public virtual void SetCreatedTicks(long e)
		{
			this.createdTicks = e;
		}
		
		public virtual string GetLabel()
		{
			return label;
		}
		
		public virtual void SetLabel(string e)
		{
			this.label = e;
		}
		
		public virtual int GetPriority()
		{
			return priority;
		}
		
		public virtual void SetPriority(int e)
		{
			this.priority = e;
		}
		
		public virtual long GetSizeBytes()
		{
			return sizeBytes;
		}
		
		public virtual void SetSizeBytes(long e)
		{
			this.sizeBytes = e;
		}
		
		public virtual long GetOffset()
		{
			return offset;
		}
		
		public virtual void SetOffset(long e)
		{
			this.offset = e;
		}
		
		public virtual long GetRevision()
		{
			return revision;
		}
		
		public virtual void SetRevision(long e)
		{
			this.revision = e;
		}
		
		public virtual System.Object Clone()
		{
			// The copy is a plain SnapshotRecord even when called on a subclass, and the label
			// string is shared rather than duplicated.
			SnapshotRecord o = new SnapshotRecord();
			o.SetCreatedTicks(GetCreatedTicks());
			o.SetLabel(GetLabel());
			o.SetPriority(GetPriority());
			o.SetSizeBytes(GetSizeBytes());
			o.SetOffset(GetOffset());
			o.SetRevision(GetRevision());
			return o;
		}
		
		/// <summary>
		/// Returns null unconditionally; subclasses can override it to supply a value.
		/// </summary>
		public virtual string GetFallbackLabel()
		{
			return null;
		}
	}
	public class TaggedRecord
	{
	public TaggedRecord() {}
		private long timestamp;
		private string name = "";
		private int version;
		public virtual long GetTimestamp()
		{
			return timestamp;
		}
		
		public virtual void SetTimestamp(long e)
		{
			this.timestamp = e;
		}
		
		public virtual int GetVersion()
		{
			return version;
		}
		
		public virtual void SetVersion(int e)
		{
			this.version = e;
		}
		
		public virtual string GetName()
		{
			return name;
		}
		
		public virtual void SetName(string e)
		{
			this.name = e;
		}
		
		public virtual System.Object Clone()
		{
			// As in SnapshotRecord.Clone, the result is a base TaggedRecord filled from the getter
			// values.
			TaggedRecord o = new TaggedRecord();
			o.SetTimestamp(GetTimestamp());
			o.SetVersion(GetVersion());
			o.SetName(GetName());
			return o;
		}
		
		public virtual string GetFallbackName()
		{
			return null;
		}
	}
}
