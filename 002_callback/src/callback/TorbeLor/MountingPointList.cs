using System;
using System.Collections;
using System.Collections.Generic;

namespace callback.TorbeLor {
  /// <summary>
  /// A mounting point of the virtual drive, read live from the component's settings.
  /// </summary>
  public class MountingPoint {
    private CbfsInterop.ItemRecord record;

    internal MountingPoint(CbfsInterop.ItemRecord record) {
      this.record = record;
    }

    public long AuthenticationId { get { return record.GetId(); } }
    public int Flags { get { return record.GetVersion(); } }
    public string Name { get { return record.GetLabel(); } }
  }

  /// <summary>
  /// The mounting points of the virtual drive: a view over the component's list, built on every
  /// read of CBFS.MountingPoints. Points are added and removed with AddMountingPoint and
  /// RemoveMountingPoint.
  /// </summary>
  public class MountingPointList : IEnumerable<MountingPoint> {
    private IList items;

    internal MountingPointList(IList items, bool readOnly) {
      this.items = items;
    }

    public int Count { get { return items.Count; } }
    public MountingPoint this[int index] {
      get { return new MountingPoint((CbfsInterop.ItemRecord)items[index]); }
    }

    public IEnumerator<MountingPoint> GetEnumerator() {
      foreach (CbfsInterop.ItemRecord record in items)
        yield return new MountingPoint(record);
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }
  }
}
