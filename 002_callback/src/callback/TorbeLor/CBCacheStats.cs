using System;
using CbfsInterop;

namespace callback.TorbeLor {
	/// <summary>
	/// The cache statistics that CBCache.Stats returns, named as the Status event reports them. It keeps
	/// no values of its own: every read goes to the record it was made from, which reads the native
	/// object when it is called.
	/// </summary>
	public class CBCacheStats {
		private StatRecord record;

		internal CBCacheStats(StatRecord record) {
			this.record = record;
		}

		public long CacheSize {
			get {
				return record.GetSize();
			}
		}

		public string CurrentFileId {
			get {
				return record.GetLabel();
			}
		}

		public int CurrentOperation {
			get {
				return record.GetFlags();
			}
		}

		public long TotalData {
			get {
				return record.GetCreatedTicks();
			}
		}

		public long UnflushedData {
			get {
				return record.GetModifiedTicks();
			}
		}

		public long UnflushedFiles {
			get {
				return record.GetAccessedTicks();
			}
		}
	}
}
