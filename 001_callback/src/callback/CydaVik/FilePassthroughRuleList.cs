using System.Collections;
using System.Collections.Generic;
using CbfFilter;

namespace callback.CydaVik {
	/// <summary>
	/// List view over the core's passthrough rules; it stores no rules itself, and every read goes
	/// through to the core.
	/// </summary>
	public class FilePassthroughRuleList : IEnumerable<FilePassthroughRule> {
		private IFileRuleListHelper _helper;
		internal FilePassthroughRuleList(IFileRuleListHelper helper, bool live) {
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
		public FilePassthroughRule this[int index] {
			get {
				return new FilePassthroughRule(_helper, index);
			}
		}
		public IEnumerator<FilePassthroughRule> GetEnumerator() {
			for (int i = 0; i < Count; i ++) yield return this[i];
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}

	/// <summary>
	/// Live view of one passthrough rule: every getter and setter goes straight to the core.
	/// </summary>
	public class FilePassthroughRule : ExtendedRecord {
		private IFileRuleListHelper _helper;
		private int _index;
		internal FilePassthroughRule(IFileRuleListHelper helper, int index) {
			_helper = helper;
			_index = index;
		}
		public override int GetPriority() { return _helper.GetInt(_index); }
		public override void SetPriority(int value) { _helper.SetInt(_index, value); }
		public override long GetStart() { return _helper.GetLong(2, _index); }
		public override void SetStart(long value) { _helper.SetLong(2, _index, value); }
		public override string GetName() { return _helper.GetString(3, _index); }
		public override void SetName(string value) { _helper.SetString(3, _index, value); }
		public override long GetEnd() { return _helper.GetLong(4, _index); }
		public override void SetEnd(long value) { _helper.SetLong(4, _index, value); }
		public override long GetWeight() { return _helper.GetLong(5, _index); }
		public override void SetWeight(long value) { _helper.SetLong(5, _index, value); }
		public override string GetTag() { return _helper.GetString(6, _index); }
		public override void SetTag(string value) { _helper.SetString(6, _index, value); }
		public override long GetRank() { return _helper.GetLong(7, _index); }
		public override void SetRank(long value) { _helper.SetLong(7, _index, value); }
		public override long GetExtent() { return _helper.GetLong(8, _index); }
		public override void SetExtent(long value) { _helper.SetLong(8, _index, value); }
		public override long GetMark() { return _helper.GetLong(9, _index); }
		public override void SetMark(long value) { _helper.SetLong(9, _index, value); }
	}
}
