using System;

namespace callback.TorbeLor
{
	/// <summary>
	/// One process access rule: the process (by file name or id), whether its child processes are
	/// covered, and the access it is denied or granted. It reads through to the component.
	/// </summary>
	public class ProcessAccessRule
	{
		private CbfsInterop.RangeRecord record;

		internal ProcessAccessRule(CbfsInterop.RangeRecord record)
		{
			this.record = record;
		}

		public int DesiredAccess
		{
			get { return record.GetStart(); }
		}

		public bool IncludeChildren
		{
			get { return record.GetIsLocked(); }
		}

		public int ProcessId
		{
			get { return record.GetCount(); }
		}

		public string ProcessName
		{
			get { return record.GetTag(); }
		}
	}
}
