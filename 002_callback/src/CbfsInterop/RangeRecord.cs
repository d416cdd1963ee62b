/*
 * In-memory range record of start, lock flag, count and tag with virtual accessors, defaulting to
 * zero, false and empty.
 */
using System;
namespace CbfsInterop {
public class RangeRecord
{
private int start = (int)(0);
private bool isLocked = (bool)(false);
private int count = (int)(0);
private string tag = (string)"";

public virtual int GetStart() { return start; }
public virtual void SetStart(int value) { start = value; }
public virtual bool GetIsLocked() { return isLocked; }
public virtual void SetIsLocked(bool value) { isLocked = value; }
public virtual int GetCount() { return count; }
public virtual void SetCount(int value) { count = value; }
public virtual string GetTag() { return tag; }
public virtual void SetTag(string value) { tag = value; }
/// <summary>
/// Produces a base RangeRecord filled through the virtual getters, so subclass overrides decide the
/// copied values.
/// </summary>
public virtual Object Clone()
{
RangeRecord o = new RangeRecord();
o.SetStart(this.GetStart());
o.SetIsLocked(this.GetIsLocked());
o.SetCount(this.GetCount());
o.SetTag(this.GetTag());
return o;
}
public virtual string GetParent()
{ return null; }
}
}
