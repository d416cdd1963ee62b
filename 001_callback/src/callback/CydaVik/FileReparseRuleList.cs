using System.Collections;
using System.Collections.Generic;
using App.RecordLists;
using CbfFilter;

namespace callback.CydaVik {
	/// <summary>
	/// List view over the core's reparse rules; it stores no rules itself, and every read goes through
	/// to the core.
	/// </summary>
	public class FileReparseRuleList : IEnumerable<FileReparseRule> {
		private FilterReparseRules _helper;
		internal FileReparseRuleList(FilterReparseRules helper, bool live) {
			_helper = helper;
		}
		public int Count {
			get {
				return _helper.GetCount();
			}
		}
		/// <summary>
		/// Each access builds a new rule bound to this index; the index is not range-checked here.
		/// </summary>
		public FileReparseRule this[int index] {
			get {
				return new FileReparseRule(_helper, index);
			}
		}
		public IEnumerator<FileReparseRule> GetEnumerator() {
			for (int i = 0; i < Count; i ++) yield return this[i];
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}

	/// <summary>
	/// Live view of one reparse rule (mask and reparse mask): every getter and setter goes straight
	/// to the core.
	/// </summary>
	public class FileReparseRule : NamePairRecord {
		private FilterReparseRules _helper;
		private int _index;
		internal FileReparseRule(FilterReparseRules helper, int index) {
			_helper = helper;
			_index = index;
		}
		public override string GetPrimary() { return _helper.GetString(1, _index); }
		public override void SetPrimary(string value) { _helper.SetString(1, _index, value); }
		public override string GetSecondary() { return _helper.GetString(2, _index); }
		public override void SetSecondary(string value) { _helper.SetString(2, _index, value); }
	}
}
