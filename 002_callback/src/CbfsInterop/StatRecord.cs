/*
 * In-memory record of size, label, flags and three tick values, with virtual accessors and every
 * field defaulting to zero or an empty string.
 */
using System;
namespace CbfsInterop {
public class StatRecord
{
private long size = (long)(0);
private string label = (string)"";
private int flags = (int)(0);
private long createdTicks = (long)(0);
private long modifiedTicks = (long)(0);
private long accessedTicks = (long)(0);

public virtual long GetSize() { return size; }
public virtual void SetSize(long value) { size = value; }
public virtual string GetLabel() { return label; }
public virtual void SetLabel(string value) { label = value; }
public virtual int GetFlags() { return flags; }
public virtual void SetFlags(int value) { flags = value; }
public virtual long GetCreatedTicks() { return createdTicks; }
public virtual void SetCreatedTicks(long value) { createdTicks = value; }
public virtual long GetModifiedTicks() { return modifiedTicks; }
public virtual void SetModifiedTicks(long value) { modifiedTicks = value; }
public virtual long GetAccessedTicks() { return accessedTicks; }
public virtual void SetAccessedTicks(long value) { accessedTicks = value; }
/// <summary>
/// Produces a base StatRecord filled through the virtual getters in field order; a subclass's
/// overridden values are copied, but the clone stores them locally and loses the subclass type.
/// </summary>
public virtual Object Clone()
{
StatRecord o = new StatRecord();
o.SetSize(this.GetSize());
o.SetLabel(this.GetLabel());
o.SetFlags(this.GetFlags());
o.SetCreatedTicks(this.GetCreatedTicks());
o.SetModifiedTicks(this.GetModifiedTicks());
o.SetAccessedTicks(this.GetAccessedTicks());
return o;
}
public virtual string GetParent()
{ return null; }
}
}
