/*
 * Presents an NfsClient's connections as a non-generic IDictionary keyed by numeric connection
 * ids. Keys come from the space-separated NFSConnectionList config value. Values and the indexer
 * build a fresh ConnectionProxy per call rather than caching records. Count and Add use the
 * client's integer setting, which is separate from that list; most other members throw
 * FuseException 702.
 */
using System;
using System.Collections;
namespace CbfsInterop {
internal class ConnectionDictionary : IDictionary, ICollection, IEnumerable
{
private NfsClient client;

internal ConnectionDictionary(NfsClient nfsClient)
{
client = nfsClient;
}
public 	bool IsFixedSize
 { get { return false; } }
public 	bool IsReadOnly
 { get { return false; } }
public 	ICollection Keys
 { get { 
ArrayList keys = new ArrayList();
string[] entries = client.GetConfig(@"NFSConnectionList").Split(' ');
for (int i = 0; i < entries.Length; i++)
{
// Empty pieces from repeated or edge spaces are dropped.
if (entries[i].Length > 0)
{
keys.Add(entries[i]);
}
}

return keys; 
} }
public 	ICollection Values
 { get { 
ArrayList values = new ArrayList();
ArrayList keys = (ArrayList)(Keys);

for (int i = 0; i < keys.Count; i++)
{
	
// A key that is not an integer makes Int32.Parse throw FormatException.
ConnectionProxy value = new ConnectionProxy(client, Int32.Parse((string)keys[i]));
values.Add(value);


}

return values; 
} }
public 	Object this[Object key]
 { 
get {
 // No existence check: any integer key yields a proxy.
 return new ConnectionProxy(client, Int32.Parse((string)key)); 
} 
set { throw new FuseException(702, "Not implemented."); }
 }
/// <summary>
/// Ignores key and value and only raises the client's integer setting, which Count reads, by one.
/// </summary>
public void Add(Object key, Object value)
{
int count = client.GetIntegerSetting();
client.SetIntegerSetting(count + 1);
}
public void Clear()
{ throw new FuseException(702, "Not implemented."); }
public bool Contains(Object key)
{ throw new FuseException(702, "Not implemented."); }
public IDictionaryEnumerator GetEnumerator()
{ throw new FuseException(702, "Not implemented."); }
public void Remove(Object key)
{ throw new FuseException(702, "Not implemented."); }
public 	int Count
 { get { return client.GetIntegerSetting(); } }
public 	bool IsSynchronized
 { get { throw new FuseException(702, "Not implemented."); } }
public 	Object SyncRoot
 { get { throw new FuseException(702, "Not implemented."); } }
public void CopyTo(Array array, int index)
{ throw new FuseException(702, "Not implemented."); }
IEnumerator IEnumerable.GetEnumerator()
{ throw new Exception("The method or operation is not implemented."); }
}
}
