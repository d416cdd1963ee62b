using System;
namespace CbfsInterop {
/// <summary>
/// The access-granted rules: property 6 holds the count, 7 to 10 the fields of rule i.
/// </summary>
internal class SessionBinder : SessionRuleList
{
internal SessionBinder(FuseSession fuseSession) : base(fuseSession) { }
public override int Count
 { get { return session.GetTimeoutValue(); } }
public override Object this[int index]
 {
get { return new SessionBinderProxy(session, index); }
set { throw new FuseException(702, "Not implemented."); }
 }
}

/// <summary>
/// One access-granted rule, read and written through the session at its index (properties 7 to 10).
/// </summary>
internal class SessionBinderProxy : RangeRecord
{
private FuseSession session;
private int index = -1;

public SessionBinderProxy(FuseSession session, int index)
{
this.session = session;
this.index = index;
}
override public int GetStart() { return session.GetRetryCount(index); }
override public void SetStart(int value) { session.SetRetryCount(index, value); }
override public bool GetIsLocked() { return session.GetEnabledFlag(index); }
override public void SetIsLocked(bool value) { session.SetEnabledFlag(index, value); }
override public int GetCount() { return session.GetBufferSize(index); }
override public void SetCount(int value) { session.SetBufferSize(index, value); }
override public string GetTag() { return session.GetIndexedName(index); }
override public void SetTag(string value) { session.SetIndexedName(index, value); }
}
}
