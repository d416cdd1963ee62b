/*
 * Forwards each read and write of position, label, count, size, offset and limit straight to the
 * Backend given at construction, adding no checks, conversion or caching, so every value is only
 * as valid as the Backend makes it.
 */
#pragma warning disable 1591

namespace App.Adapters {
	internal class StateAdapter : DataAccessor {
		private Backend backend;
		/// <summary>
		/// The source is stored without a null check, so a null source makes each later accessor
		/// throw NullReferenceException.
		/// </summary>
		public StateAdapter(Backend source) {
			backend = source;
		}
		public override long ReadPosition() {
			return backend.GetPosition();
		}
		public override void WritePosition(long value) {
			backend.SetPosition(value);
		}
		public override string ReadLabel() {
			return backend.GetLabel();
		}
		public override void WriteLabel(string value) {
			backend.SetLabel(value);
		}
		public override int ReadCount() {
			return backend.GetCount();
		}
		public override void WriteCount(int value) {
			backend.SetCount(value);
		}
		public override long ReadSize() {
			return backend.GetSize();
		}
		/// <summary>
		/// A size is passed through unchanged, so a negative size reaches the Backend as is.
		/// </summary>
		public override void WriteSize(long value) {
			backend.SetSize(value);
		}
		public override long ReadOffset() {
			return backend.GetOffset();
		}
		public override void WriteOffset(long value) {
			backend.SetOffset(value);
		}
		public override long ReadLimit() {
			return backend.GetLimit();
		}
		public override void WriteLimit(long value) {
			backend.SetLimit(value);
		}
	}
}
