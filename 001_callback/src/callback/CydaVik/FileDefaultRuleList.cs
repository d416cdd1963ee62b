using System.Collections;
using System.Collections.Generic;
using App.RecordLists;
using CbfFilter;

namespace callback.CydaVik {
	/// <summary>
	/// List view over the core's default rules; it stores no rules itself, and every read goes through
	/// to the core.
	/// </summary>
	public class FileDefaultRuleList : IEnumerable<FileDefaultRule> {
		private FilterDefaultRules _helper;
		internal FileDefaultRuleList(FilterDefaultRules helper, bool live) {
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
		public FileDefaultRule this[int index] {
			get {
				return new FileDefaultRule(_helper, index);
			}
		}
		public IEnumerator<FileDefaultRule> GetEnumerator() {
			for (int i = 0; i < Count; i ++) yield return this[i];
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}

	/// <summary>
	/// Live view of one default rule (access flags and mask): every getter and setter goes straight
	/// to the core.
	/// </summary>
	public class FileDefaultRule : IntStringRecord {
		private FilterDefaultRules _helper;
		private int _index;
		internal FileDefaultRule(FilterDefaultRules helper, int index) {
			_helper = helper;
			_index = index;
		}
		public override int GetValue() { return _helper.GetInt(_index); }
		public override void SetValue(int value) { _helper.SetInt(_index, value); }
		public override string GetText() { return _helper.GetString(_index); }
		public override void SetText(string value) { _helper.SetString(_index, value); }
	}
}
