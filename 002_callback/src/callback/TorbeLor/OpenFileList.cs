using System;
using System.Collections;
using System.Collections.Generic;

namespace callback.TorbeLor {
  /// <summary>
  /// A file of the virtual drive that was open when the snapshot was taken
  /// (CreateOpenedFilesSnapshot), read live from the component's settings.
  /// </summary>
  public class OpenFile {
    private CbfsInterop.FlagRecord record;

    internal OpenFile(CbfsInterop.FlagRecord record) {
      this.record = record;
    }

    public bool HandleClosed { get { return record.GetIsActive(); } }
    public string Name { get { return record.GetTitle(); } }
    public int ProcessId { get { return record.GetPriority(); } }
    public string ProcessName { get { return record.GetDescription(); } }
  }

  /// <summary>
  /// The open files of the current snapshot: a view over the component's list, built on every read
  /// of CBFS.OpenFiles.
  /// </summary>
  public class OpenFileList : IEnumerable<OpenFile> {
    private IList items;

    internal OpenFileList(IList items, bool readOnly) {
      this.items = items;
    }

    public int Count { get { return items.Count; } }
    public OpenFile this[int index] {
      get { return new OpenFile((CbfsInterop.FlagRecord)items[index]); }
    }

    public IEnumerator<OpenFile> GetEnumerator() {
      foreach (CbfsInterop.FlagRecord record in items)
        yield return new OpenFile(record);
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }
  }
}
