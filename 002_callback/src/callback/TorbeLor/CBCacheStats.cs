using System;
using CbfsInterop;

namespace callback.TorbeLor {
	/// <summary>
	/// The cache statistics that CBCache.Stats returns. It keeps no values of its own: every read goes
	/// to the record it was made from, which reads the native object when it is called.
	/// </summary>
	public class CBCacheStats {
		private StatRecord record;

		internal CBCacheStats(StatRecord record) {
			this.record = record;
		}

		public long Size {
			get {
				return record.GetSize();
			}
		}

		public string Label {
			get {
				return record.GetLabel();
			}
		}

		public int Flags {
			get {
				return record.GetFlags();
			}
		}

		public long CreatedTicks {
			get {
				return record.GetCreatedTicks();
			}
		}

		public long ModifiedTicks {
			get {
				return record.GetModifiedTicks();
			}
		}

		public long AccessedTicks {
			get {
				return record.GetAccessedTicks();
			}
		}
	}
}
