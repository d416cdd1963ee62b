/*
 * Carries a create-hard-link request: the existing file name, the new link name and the handle
 * info are read-only inputs. The handler may set the file and handle contexts and reports a result
 * code. Objects are recycled through a locked pool capped at twice the processor count.
 */
using System;

namespace callback.TorbeLor {
	public class CBFSCreateHardLinkEventArgs : System.EventArgs {
		internal string Charset;

		internal string _FileName;
		public string FileName {
			get {
				return _FileName;
			}
		}

		internal string _LinkName;
		public string LinkName {
			get {
				return _LinkName;
			}
		}

		internal long _HandleInfo;
		public long HandleInfo {
			get {
				return _HandleInfo;
			}
		}

		internal IntPtr _FileContext = IntPtr.Zero;
		public IntPtr FileContext {
			get {
				return _FileContext;
			}
			set {
				_FileContext = value;
			}
		}

		internal IntPtr _HandleContext = IntPtr.Zero;
		public IntPtr HandleContext {
			get {
				return _HandleContext;
			}
			set {
				_HandleContext = value;
			}
		}

		internal int _ResultCode;
		public int ResultCode {
			get {
				return _ResultCode;
			}
			set {
				_ResultCode = value;
			}
		}
	}

	internal class CBFSCreateHardLinkEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;
		public CBFSCreateHardLinkEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}
		public CBFSCreateHardLinkEventArgs Take() {
			lock (items) {
			if (items.Count > 0) {
				CBFSCreateHardLinkEventArgs obj = (CBFSCreateHardLinkEventArgs)items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return obj;
			} else {
				return new CBFSCreateHardLinkEventArgs();
			}
			}
		}
		/// <summary>
		/// The size check and the add run inside one lock, so two concurrent returns cannot push
		/// the count past maxPoolItems.
		/// </summary>
		public void Return(CBFSCreateHardLinkEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}
