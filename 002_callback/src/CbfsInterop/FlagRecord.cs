/*
 * In-memory flag record with virtual accessors, defaulting to false, empty strings and zero
 * priority.
 */
using System;
namespace CbfsInterop {
public class FlagRecord
{
private bool isActive = (bool)(false);
private string title = (string)"";
private int priority = (int)(0);
private string description = (string)"";

public virtual bool GetIsActive() { return isActive; }
public virtual void SetIsActive(bool value) { isActive = value; }
public virtual string GetTitle() { return title; }
public virtual void SetTitle(string value) { title = value; }
public virtual int GetPriority() { return priority; }
public virtual void SetPriority(int value) { priority = value; }
public virtual string GetDescription() { return description; }
public virtual void SetDescription(string value) { description = value; }
/// <summary>
/// Copies through the virtual getters into a new base FlagRecord, so an override's values are
/// captured but its type is not.
/// </summary>
public virtual Object Clone()
{
FlagRecord o = new FlagRecord();
o.SetIsActive(this.GetIsActive());
o.SetTitle(this.GetTitle());
o.SetPriority(this.GetPriority());
o.SetDescription(this.GetDescription());
return o;
}
public virtual string GetParent()
{ return null; }
}
}
