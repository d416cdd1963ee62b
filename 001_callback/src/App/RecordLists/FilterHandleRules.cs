using System;
using callback.CydaVik;

namespace App.RecordLists {
	/// <summary>The filter core's default rules: the count is property 3, a rule's access flags 4 and mask 5.</summary>
	internal class FilterDefaultRules {
		private readonly FilterHandle core;

		public FilterDefaultRules(FilterHandle core) {
			this.core = core;
		}

		public int GetCount() => core.GetProp3();
		public int GetInt(int index) => core.GetProp4(index);
		public void SetInt(int index, int value) => core.SetProp4(index, value);
		public string GetString(int index) => core.GetProp5(index);
		public void SetString(int index, string value) => core.SetProp5(index, value);
	}

	/// <summary>The filter core's filter rules: the count is property 7, the nine fields of a rule are properties 8 to 16.</summary>
	internal class FilterFilterRules : IFileRuleListHelper {
		private readonly FilterHandle core;

		public FilterFilterRules(FilterHandle core) {
			this.core = core;
		}

		public int GetCount() => core.GetProp7();
		public int GetInt(int index) => core.GetProp8(index);
		public void SetInt(int index, int value) => core.SetProp8(index, value);

		public long GetLong(int field, int index) => field switch {
			2 => core.GetProp9(index),
			4 => core.GetProp11(index),
			5 => core.GetProp12(index),
			7 => core.GetProp14(index),
			8 => core.GetProp15(index),
			9 => core.GetProp16(index),
			_ => throw new ArgumentOutOfRangeException(nameof(field))
		};

		public void SetLong(int field, int index, long value) {
			switch (field) {
				case 2: core.SetProp9(index, value); break;
				case 4: core.SetProp11(index, value); break;
				case 5: core.SetProp12(index, value); break;
				case 7: core.SetProp14(index, value); break;
				case 8: core.SetProp15(index, value); break;
				case 9: core.SetProp16(index, value); break;
				default: throw new ArgumentOutOfRangeException(nameof(field));
			}
		}

		public string GetString(int field, int index) => field switch {
			3 => core.GetProp10(index),
			6 => core.GetProp13(index),
			_ => throw new ArgumentOutOfRangeException(nameof(field))
		};

		public void SetString(int field, int index, string value) {
			switch (field) {
				case 3: core.SetProp10(index, value); break;
				case 6: core.SetProp13(index, value); break;
				default: throw new ArgumentOutOfRangeException(nameof(field));
			}
		}
	}

	/// <summary>The filter core's passthrough rules: the count is property 19, the nine fields of a rule are properties 20 to 28.</summary>
	internal class FilterPassthroughRules : IFileRuleListHelper {
		private readonly FilterHandle core;

		public FilterPassthroughRules(FilterHandle core) {
			this.core = core;
		}

		public int GetCount() => core.GetProp19();
		public int GetInt(int index) => core.GetProp20(index);
		public void SetInt(int index, int value) => core.SetProp20(index, value);

		public long GetLong(int field, int index) => field switch {
			2 => core.GetProp21(index),
			4 => core.GetProp23(index),
			5 => core.GetProp24(index),
			7 => core.GetProp26(index),
			8 => core.GetProp27(index),
			9 => core.GetProp28(index),
			_ => throw new ArgumentOutOfRangeException(nameof(field))
		};

		public void SetLong(int field, int index, long value) {
			switch (field) {
				case 2: core.SetProp21(index, value); break;
				case 4: core.SetProp23(index, value); break;
				case 5: core.SetProp24(index, value); break;
				case 7: core.SetProp26(index, value); break;
				case 8: core.SetProp27(index, value); break;
				case 9: core.SetProp28(index, value); break;
				default: throw new ArgumentOutOfRangeException(nameof(field));
			}
		}

		public string GetString(int field, int index) => field switch {
			3 => core.GetProp22(index),
			6 => core.GetProp25(index),
			_ => throw new ArgumentOutOfRangeException(nameof(field))
		};

		public void SetString(int field, int index, string value) {
			switch (field) {
				case 3: core.SetProp22(index, value); break;
				case 6: core.SetProp25(index, value); break;
				default: throw new ArgumentOutOfRangeException(nameof(field));
			}
		}
	}

	/// <summary>The filter core's reparse rules: the count is property 31, a rule's mask 32 and reparse mask 33.</summary>
	internal class FilterReparseRules {
		private readonly FilterHandle core;

		public FilterReparseRules(FilterHandle core) {
			this.core = core;
		}

		public int GetCount() => core.GetProp31();

		public string GetString(int field, int index) => field switch {
			1 => core.GetProp32(index),
			2 => core.GetProp33(index),
			_ => throw new ArgumentOutOfRangeException(nameof(field))
		};

		public void SetString(int field, int index, string value) {
			switch (field) {
				case 1: core.SetProp32(index, value); break;
				case 2: core.SetProp33(index, value); break;
				default: throw new ArgumentOutOfRangeException(nameof(field));
			}
		}
	}
}
