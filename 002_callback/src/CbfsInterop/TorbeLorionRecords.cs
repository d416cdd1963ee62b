using System;
namespace CbfsInterop {
/// <summary>
/// Reads and writes each field of a denied-process rule straight through the core at the rule's
/// index (settings 2 to 5), so no values are cached in the base record.
/// </summary>
internal class DeniedProcessProxy : RangeRecord
{
private TorbeLorion core;
private int index = -1;

public DeniedProcessProxy(TorbeLorion core, int index)
{
this.core = core;
this.index = index;
}
override public int GetStart() { return core.ReadSetting2Int(index); }
override public void SetStart(int value) { core.WriteSetting2Int(index, value); }
override public bool GetIsLocked() { return core.ReadSetting3Bool(index); }
override public void SetIsLocked(bool value) { core.WriteSetting3Bool(index, value); }
override public int GetCount() { return core.ReadSetting4Int(index); }
override public void SetCount(int value) { core.WriteSetting4Int(index, value); }
override public string GetTag() { return core.ReadSetting5String(index); }
override public void SetTag(string value) { core.WriteSetting5String(index, value); }
}

/// <summary>
/// The same for a granted-process rule (settings 7 to 10).
/// </summary>
internal class GrantedProcessProxy : RangeRecord
{
private TorbeLorion core;
private int index = -1;

public GrantedProcessProxy(TorbeLorion core, int index)
{
this.core = core;
this.index = index;
}
override public int GetStart() { return core.ReadSetting7Int(index); }
override public void SetStart(int value) { core.WriteSetting7Int(index, value); }
override public bool GetIsLocked() { return core.ReadSetting8Bool(index); }
override public void SetIsLocked(bool value) { core.WriteSetting8Bool(index, value); }
override public int GetCount() { return core.ReadSetting9Int(index); }
override public void SetCount(int value) { core.WriteSetting9Int(index, value); }
override public string GetTag() { return core.ReadSetting10String(index); }
override public void SetTag(string value) { core.WriteSetting10String(index, value); }
}

/// <summary>
/// A mounting point (settings 22 to 24): authentication id, flags and name.
/// </summary>
internal class MountingPointProxy : ItemRecord
{
private TorbeLorion core;
private int index = -1;

public MountingPointProxy(TorbeLorion core, int index)
{
this.core = core;
this.index = index;
}
override public long GetId() { return core.ReadSetting22Int64(index); }
override public void SetId(long value) { core.WriteSetting22Int64(index, value); }
override public int GetVersion() { return core.ReadSetting23Int(index); }
override public void SetVersion(int value) { core.WriteSetting23Int(index, value); }
override public string GetLabel() { return core.ReadSetting24String(index); }
override public void SetLabel(string value) { core.WriteSetting24String(index, value); }
}

/// <summary>
/// An open file of the snapshot (settings 28 to 31): handle closed, name, process id and process
/// name.
/// </summary>
internal class OpenFileProxy : FlagRecord
{
private TorbeLorion core;
private int index = -1;

public OpenFileProxy(TorbeLorion core, int index)
{
this.core = core;
this.index = index;
}
override public bool GetIsActive() { return core.ReadSetting28Bool(index); }
override public void SetIsActive(bool value) { core.WriteSetting28Bool(index, value); }
override public string GetTitle() { return core.ReadSetting29String(index); }
override public void SetTitle(string value) { core.WriteSetting29String(index, value); }
override public int GetPriority() { return core.ReadSetting30Int(index); }
override public void SetPriority(int value) { core.WriteSetting30Int(index, value); }
override public string GetDescription() { return core.ReadSetting31String(index); }
override public void SetDescription(string value) { core.WriteSetting31String(index, value); }
}
}
