using System;
using System.Collections;
using System.Collections.Generic;

namespace callback.TorbeLor
{
	/// <summary>
	/// The process access rules of a component (AccessDeniedProcesses, AccessGrantedProcesses). It
	/// is a live view over the core's rule list, whose items are RangeRecord records; rules are
	/// added and removed through the component's Add/Remove...Process methods.
	/// </summary>
	public class ProcessAccessRuleList : IEnumerable<ProcessAccessRule>
	{
		private IList list;

		internal ProcessAccessRuleList(IList list, bool readOnly)
		{
			this.list = list;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public ProcessAccessRule this[int index]
		{
			get { return new ProcessAccessRule((CbfsInterop.RangeRecord)list[index]); }
		}

		public IEnumerator<ProcessAccessRule> GetEnumerator()
		{
			for (int i = 0; i < list.Count; i++)
				yield return this[i];
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
