/*
 * Plain in-memory connection record defaulting to empty strings, zero and false. Every accessor is
 * virtual so a subclass such as ConnectionProxy can redirect storage. Clone reads through those
 * virtual getters.
 */
using System;
namespace CbfsInterop {
public class ConnectionRecord
{
private string name = (string)"";
private long size = (long)(0);
private bool isEnabled = (bool)(false);
private string connectionId = (string)"";
private string address = (string)"";
private int port = (int)(0);
private string userName = (string)"";
private int timeout = (int)(0);
private int retryCount = (int)(0);

public virtual string GetName() { return name; }
public virtual void SetName(string value) { name = value; }
public virtual long GetSize() { return size; }
public virtual void SetSize(long value) { size = value; }
public virtual bool GetIsEnabled() { return isEnabled; }
public virtual void SetIsEnabled(bool value) { isEnabled = value; }
public virtual string GetConnectionId() { return connectionId; }
public virtual void SetConnectionId(string value) { connectionId = value; }
public virtual string GetAddress() { return address; }
public virtual void SetAddress(string value) { address = value; }
public virtual int GetPort() { return port; }
public virtual void SetPort(int value) { port = value; }
public virtual string GetUserName() { return userName; }
public virtual void SetUserName(string value) { userName = value; }
public virtual int GetTimeout() { return timeout; }
public virtual void SetTimeout(int value) { timeout = value; }
public virtual int GetRetryCount() { return retryCount; }
public virtual void SetRetryCount(int value) { retryCount = value; }
/// <summary>
/// Always returns a base ConnectionRecord, so cloning a subclass snapshots its current values into
/// a detached record that no longer forwards anywhere. Getters run in field order, and any one that
/// throws aborts the clone.
/// </summary>
public virtual Object Clone()
{
ConnectionRecord o = new ConnectionRecord();
o.SetName(this.GetName());
o.SetSize(this.GetSize());
o.SetIsEnabled(this.GetIsEnabled());
o.SetConnectionId(this.GetConnectionId());
o.SetAddress(this.GetAddress());
o.SetPort(this.GetPort());
o.SetUserName(this.GetUserName());
o.SetTimeout(this.GetTimeout());
o.SetRetryCount(this.GetRetryCount());
return o;
}
/// <summary>
/// Null in this class; subclasses may override it.
/// </summary>
public virtual string GetOwner()
{ return null; }
}
}
