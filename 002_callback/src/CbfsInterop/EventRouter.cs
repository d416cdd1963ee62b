using System;
using System.Collections;
namespace CbfsInterop {
/// <summary>
/// List view over one of the session's process access rule lists; it stores no items, and every
/// read goes through to the session. Its items are RangeRecord proxies (Start = desired access,
/// IsLocked = include children, Count = process id, Tag = process name). Rules are added and
/// removed through the session's methods, so the list itself does not change them.
/// </summary>
internal abstract class SessionRuleList : IList, ICollection, IEnumerable
{
protected FuseSession session;

internal SessionRuleList(FuseSession fuseSession)
{
session = fuseSession;
}
public abstract int Count { get; }
public abstract Object this[int index] { get; set; }
public bool IsFixedSize
 { get { return false; } }
public bool IsReadOnly
 { get { return true; } }
public int Add(Object value)
{ throw new FuseException(702, "Not implemented."); }
public void Clear()
{ throw new FuseException(702, "Not implemented."); }
public bool Contains(Object value)
{ throw new FuseException(702, "Not implemented."); }
public int IndexOf(Object value)
{ throw new FuseException(702, "Not implemented."); }
public void Insert(int index, Object value)
{ throw new FuseException(702, "Not implemented."); }
public void Remove(Object value)
{ throw new FuseException(702, "Not implemented."); }
public void RemoveAt(int index)
{ throw new FuseException(702, "Not implemented."); }
public bool IsSynchronized
 { get { return false; } }
public Object SyncRoot
 { get { throw new FuseException(702, "Not implemented."); } }
public void CopyTo(Array array, int index)
{ throw new FuseException(702, "Not implemented."); }
/// <summary>
/// Count is read on every step, so the loop follows the native list as it is now.
/// </summary>
public IEnumerator GetEnumerator()
{
for (int i = 0; i < Count; i++)
yield return this[i];
}
}

/// <summary>
/// The access-denied rules: property 1 holds the count, 2 to 5 the fields of rule i.
/// </summary>
internal class EventRouter : SessionRuleList
{
internal EventRouter(FuseSession fuseSession) : base(fuseSession) { }
public override int Count
 { get { return session.GetIntValue(); } }
/// <summary>
/// Each read builds a new proxy bound to the index; the index is not range-checked here.
/// </summary>
public override Object this[int index]
 {
get { return new EventRouterProxy(session, index); }
set { throw new FuseException(702, "Not implemented."); }
 }
}

/// <summary>
/// One access-denied rule, read and written through the session at its index (properties 2 to 5).
/// </summary>
internal class EventRouterProxy : RangeRecord
{
private FuseSession session;
private int index = -1;

public EventRouterProxy(FuseSession session, int index)
{
this.session = session;
this.index = index;
}
override public int GetStart() { return session.GetIndexedInt(index); }
override public void SetStart(int value) { session.SetIndexedInt(index, value); }
override public bool GetIsLocked() { return session.GetIndexedBool(index); }
override public void SetIsLocked(bool value) { session.SetIndexedBool(index, value); }
override public int GetCount() { return session.GetIndexedCount(index); }
override public void SetCount(int value) { session.SetIndexedCount(index, value); }
override public string GetTag() { return session.GetIndexedText(index); }
override public void SetTag(string value) { session.SetIndexedText(index, value); }
}
}
