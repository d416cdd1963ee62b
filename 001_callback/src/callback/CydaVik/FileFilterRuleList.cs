using System.Collections;
using System.Collections.Generic;
using CbfFilter;

namespace callback.CydaVik {
	/// <summary>
	/// The core side of a filter or passthrough rule list: the count and the nine fields of each rule,
	/// in property order (1 int, 2 long, 3 string, 4 long, 5 long, 6 string, 7 long, 8 long, 9 long).
	/// A core's rule-list helper implements it over its own property ids.
	/// </summary>
	internal interface IFileRuleListHelper {
		int GetCount();
		int GetInt(int index);
		void SetInt(int index, int value);
		long GetLong(int field, int index);
		void SetLong(int field, int index, long value);
		string GetString(int field, int index);
		void SetString(int field, int index, string value);
	}

	/// <summary>
	/// List view over the core's filter rules; it stores no rules itself, and every read goes through
	/// to the core.
	/// </summary>
	public class FileFilterRuleList : IEnumerable<FileFilterRule> {
		private IFileRuleListHelper _helper;
		internal FileFilterRuleList(IFileRuleListHelper helper, bool live) {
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
		public FileFilterRule this[int index] {
			get {
				return new FileFilterRule(_helper, index);
			}
		}
		public IEnumerator<FileFilterRule> GetEnumerator() {
			for (int i = 0; i < Count; i ++) yield return this[i];
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}

	/// <summary>
	/// Live view of one filter rule: every getter and setter goes straight to the core.
	/// </summary>
	public class FileFilterRule : LargeRecord {
		private IFileRuleListHelper _helper;
		private int _index;
		internal FileFilterRule(IFileRuleListHelper helper, int index) {
			_helper = helper;
			_index = index;
		}
		public override int GetKind() { return _helper.GetInt(_index); }
		public override void SetKind(int value) { _helper.SetInt(_index, value); }
		public override long GetOffset() { return _helper.GetLong(2, _index); }
		public override void SetOffset(long value) { _helper.SetLong(2, _index, value); }
		public override string GetTitle() { return _helper.GetString(3, _index); }
		public override void SetTitle(string value) { _helper.SetString(3, _index, value); }
		public override long GetLength() { return _helper.GetLong(4, _index); }
		public override void SetLength(long value) { _helper.SetLong(4, _index, value); }
		public override long GetCapacity() { return _helper.GetLong(5, _index); }
		public override void SetCapacity(long value) { _helper.SetLong(5, _index, value); }
		public override string GetPath() { return _helper.GetString(6, _index); }
		public override void SetPath(string value) { _helper.SetString(6, _index, value); }
		public override long GetPosition() { return _helper.GetLong(7, _index); }
		public override void SetPosition(long value) { _helper.SetLong(7, _index, value); }
		public override long GetSize() { return _helper.GetLong(8, _index); }
		public override void SetSize(long value) { _helper.SetLong(8, _index, value); }
		public override long GetStamp() { return _helper.GetLong(9, _index); }
		public override void SetStamp(long value) { _helper.SetLong(9, _index, value); }
	}
}
