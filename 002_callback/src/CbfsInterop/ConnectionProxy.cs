/*
 * A ConnectionRecord whose accessors read and write through to an NfsClient at a fixed connection
 * index. Nothing is stored locally, so every call sees the client's current values.
 * ConnectionDictionary creates one per lookup. The connection id has no client slot and throws
 * FuseException 702.
 */
using System;
namespace CbfsInterop {
internal class ConnectionProxy : ConnectionRecord
{
private NfsClient client;
/// <summary>
/// Fixed at construction; every slot call passes it unchanged.
/// </summary>
private int index = -1;

public ConnectionProxy(NfsClient client, int connectionId)
{
this.client = client;
index = connectionId;
}
override public string GetName()
 { 
return client.GetStringSlot2(index); 
}
override public void SetName(string value)
 { 
client.SetStringSlot2(index, value); 
}
override public long GetSize()
 { 
return client.GetInt64Slot3(index); 
}
override public void SetSize(long value)
 { 
client.SetInt64Slot3(index, value); 
}
override public bool GetIsEnabled()
 { 
return client.GetBoolSlot4(index); 
}
override public void SetIsEnabled(bool value)
 { 
client.SetBoolSlot4(index, value); 
}
/// <summary>
/// Both id accessors throw, so GetConnectionIdObject, EqualsConnectionId and the inherited Clone,
/// which all call GetConnectionId, throw as well.
/// </summary>
override public string GetConnectionId() { throw MissingField("[Connections]ConnectionId"); }
override public void SetConnectionId(string value) { throw MissingField("[Connections]ConnectionId"); }
override public string GetAddress()
 { 
return client.GetStringSlot6(index); 
}
override public void SetAddress(string value)
 { 
client.SetStringSlot6(index, value); 
}
override public int GetPort()
 { 
return client.GetIntSlot7(index); 
}
override public void SetPort(int value)
 { 
client.SetIntSlot7(index, value); 
}
override public string GetUserName()
 { 
return client.GetStringSlot8(index); 
}
override public void SetUserName(string value)
 { 
client.SetStringSlot8(index, value); 
}
override public int GetTimeout()
 { 
return client.GetIntSlot9(index); 
}
override public void SetTimeout(int value)
 { 
client.SetIntSlot9(index, value); 
}
override public int GetRetryCount()
 { 
return client.GetIntSlot10(index); 
}
override public void SetRetryCount(int value)
 { 
client.SetIntSlot10(index, value); 
}
public Object GetConnectionIdObject()
{ return GetConnectionId()
; }

public bool EqualsConnectionId(Object obj)
{ 
return GetConnectionId()
.Equals(obj); }

/// <summary>
/// Builds the exception without throwing it; callers throw it.
/// </summary>
static private FuseException MissingField(string fieldName)
{ return new FuseException(702, "Field "+fieldName+" does not exist in C++."); }
}
}
