/*
 * In-memory item record of id, version and label with virtual accessors, defaulting to zero and
 * empty.
 */
using System;
namespace CbfsInterop {
public class ItemRecord
{
private long id = (long)(0);
private int version = (int)(0);
private string label = (string)"";

public virtual long GetId() { return id; }
public virtual void SetId(long value) { id = value; }
public virtual int GetVersion() { return version; }
public virtual void SetVersion(int value) { version = value; }
public virtual string GetLabel() { return label; }
public virtual void SetLabel(string value) { label = value; }
/// <summary>
/// Produces a base ItemRecord filled through the virtual getters.
/// </summary>
public virtual Object Clone()
{
ItemRecord o = new ItemRecord();
o.SetId(this.GetId());
o.SetVersion(this.GetVersion());
o.SetLabel(this.GetLabel());
return o;
}
public virtual string GetParent()
{ return null; }
}
}
