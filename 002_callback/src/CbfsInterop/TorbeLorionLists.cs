using System;
using System.Collections;
namespace CbfsInterop {
/// <summary>
/// List view over one indexed group of TorbeLorion settings; it stores no items itself, and every
/// read goes through to the core. Count is the group's count setting; each item is a record proxy
/// bound to its index.
/// </summary>
internal abstract class SettingListView : IList, ICollection, IEnumerable
{
protected TorbeLorion core;

internal SettingListView(TorbeLorion core)
{
this.core = core;
}
protected abstract int ReadCount();
protected abstract void WriteCount(int value);
protected abstract object ItemAt(int index);

public bool IsFixedSize
 { get { return false; } }
public bool IsReadOnly
 { get { return false; } }
public object this[int index]
 {
get { return ItemAt(index); }
set { throw new FuseException(702, "Not implemented."); }
 }
/// <summary>
/// Only grows the stored count; the value is not written, so the new slot holds whatever the core
/// has at that index. Returns the index of the new slot.
/// </summary>
public int Add(object value)
{
int count = ReadCount();
WriteCount(count + 1);
return count;
}
public void Clear()
{ WriteCount(0); }
public bool Contains(object value)
{ throw new FuseException(702, "Not implemented."); }
public int IndexOf(object value)
{ throw new FuseException(702, "Not implemented."); }
public void Insert(int index, object value)
{ throw new FuseException(702, "Not implemented."); }
public void Remove(object value)
{ throw new FuseException(702, "Not implemented."); }
public void RemoveAt(int index)
{ throw new FuseException(702, "Not implemented."); }
public int Count
 { get { return ReadCount(); } }
public bool IsSynchronized
 { get { return false; } }
public object SyncRoot
 { get { throw new FuseException(702, "Not implemented."); } }
public void CopyTo(Array array, int index)
{ throw new FuseException(702, "Not implemented."); }
/// <summary>
/// Count is read on every step, so adding or clearing during a loop changes how far it runs.
/// </summary>
public IEnumerator GetEnumerator()
{
for (int i = 0; i < ReadCount(); i++)
yield return ItemAt(i);
}
}

/// <summary>Processes denied access (settings 1 to 5): RangeRecord items.</summary>
internal class ConnectionSettings : SettingListView
{
internal ConnectionSettings(TorbeLorion core) : base(core) { }
protected override int ReadCount() { return core.ReadSetting1Int(); }
protected override void WriteCount(int value) { core.WriteSetting1Int(value); }
protected override object ItemAt(int index) { return new DeniedProcessProxy(core, index); }
}

/// <summary>Processes granted access (settings 6 to 10): RangeRecord items.</summary>
internal class FileOperations : SettingListView
{
internal FileOperations(TorbeLorion core) : base(core) { }
protected override int ReadCount() { return core.ReadSetting6Int(); }
protected override void WriteCount(int value) { core.WriteSetting6Int(value); }
protected override object ItemAt(int index) { return new GrantedProcessProxy(core, index); }
}

/// <summary>Mounting points (settings 21 to 24): ItemRecord items.</summary>
internal class DirectoryOperations : SettingListView
{
internal DirectoryOperations(TorbeLorion core) : base(core) { }
protected override int ReadCount() { return core.ReadSetting21Int(); }
protected override void WriteCount(int value) { core.WriteSetting21Int(value); }
protected override object ItemAt(int index) { return new MountingPointProxy(core, index); }
}

/// <summary>Open files of the current snapshot (settings 27 to 31): FlagRecord items.</summary>
internal class SecurityOperations : SettingListView
{
internal SecurityOperations(TorbeLorion core) : base(core) { }
protected override int ReadCount() { return core.ReadSetting27Int(); }
protected override void WriteCount(int value) { core.WriteSetting27Int(value); }
protected override object ItemAt(int index) { return new OpenFileProxy(core, index); }
}
}
