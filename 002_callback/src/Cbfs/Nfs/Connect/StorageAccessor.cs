/*
 * Gives AccessorBase callers get and set access to six values: position, name, flags, offset,
 * limit and capacity. Each override forwards straight to one numbered read or write method on the
 * NativeCache handed to the constructor. The class keeps no copies, so every get returns whatever
 * the cache currently holds.
 */
namespace Cbfs.Nfs.Connect {
  internal class StorageAccessor : AccessorBase {
    /// <summary>
    /// The cache is stored without a null check, so a null value fails only on the first get or
    /// set.
    /// </summary>
    public StorageAccessor(NativeCache value) {
      nativeCache = value;
    }

    public override long GetPosition() {
      return nativeCache.ReadInt64Property22();
    }
       
    public override void SetPosition(long value) {
      nativeCache.WriteInt64Property22(value);
    }
       
    public override string GetName() {
      return nativeCache.ReadStringProperty23();
    }
       
    public override void SetName(string value) {
      nativeCache.WriteStringProperty23(value);
    }
       
    public override int GetFlags() {
      return nativeCache.ReadIntProperty24();
    }
       
    public override void SetFlags(int value) {
      nativeCache.WriteIntProperty24(value);
    }
       
    public override long GetOffset() {
      return nativeCache.ReadInt64Property25();
    }
       
    public override void SetOffset(long value) {
      nativeCache.WriteInt64Property25(value);
    }
       
    public override long GetLimit() {
      return nativeCache.ReadInt64Property26();
    }
       
    public override void SetLimit(long value) {
      nativeCache.WriteInt64Property26(value);
    }
       
    public override long GetCapacity() {
      return nativeCache.ReadInt64Property27();
    }
       
    public override void SetCapacity(long value) {
      nativeCache.WriteInt64Property27(value);
    }

    /// <summary>
    /// This is the only state, and every override reads and writes through it.
    /// </summary>
    private NativeCache nativeCache;    
  }
}
