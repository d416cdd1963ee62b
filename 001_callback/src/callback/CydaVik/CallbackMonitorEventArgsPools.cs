/*
 * Keeps small per-type stacks of reusable event-argument objects so that not every notification
 * needs a new allocation. Each pool class has the same shape. Take pops the most recently returned
 * object, or constructs a fresh one when the stack is empty. Return pushes an object back unless
 * the stack already holds its cap, and otherwise drops it. Both methods lock the same private
 * list, so several threads can share one pool. Neither path clears an object's fields.
 */
using System;
using System.Collections;

namespace callback.CydaVik
{
    #region Pool for CbmonitorNotifySetFileSizeEventArgs
    /// <summary>
    /// The cap depends on the machine. With 8 processors, up to 16 objects are kept, and any
    /// further returns are discarded.
    /// </summary>
    internal sealed class CbmonitorNotifySetFileSizeEventArgsPool {
		private ArrayList items;
		/// <summary>
		/// The constructor always overwrites this initial 4 with ProcessorCount * 2, so the 4 never
		/// stays in effect.
		/// </summary>
		private int maxPoolItems = 4;
		public CbmonitorNotifySetFileSizeEventArgsPool() {
			this.maxPoolItems = Environment.ProcessorCount * 2;
			// Presetting the list capacity to the cap means pushes up to the cap do not need to
			// regrow the list.
			items = new ArrayList(this.maxPoolItems);
		}

		/// <summary>
		/// Takes from the end of the list, so the order is last-in, first-out, and RemoveAt on the
		/// last index shifts no other elements.
		/// </summary>
		public CbmonitorNotifySetFileSizeEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CbmonitorNotifySetFileSizeEventArgs result = (CbmonitorNotifySetFileSizeEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					// When the pool is empty, a new object is built instead of waiting, so Take
					// does not block on other callers beyond the lock.
					return new CbmonitorNotifySetFileSizeEventArgs();
                }
			}
		}
		/// <summary>
		/// When the pool is full, the object is not stored and is left to the garbage collector.
		/// Calls to Take and Return therefore need not balance.
		/// </summary>
		public void Return(CbmonitorNotifySetFileSizeEventArgs obj) {
			lock (items) {
				// The count check and the Add happen under one lock, so two threads cannot both
				// pass the check and push the pool past its cap.
				if (items.Count < maxPoolItems)
					items.Add(obj);
            }
		}
    }
    #endregion
    #region Pool for CbmonitorNotifySetReparsePointEventArgs
    internal sealed class CbmonitorNotifySetReparsePointEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;
		public CbmonitorNotifySetReparsePointEventArgsPool() {
			this.maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(this.maxPoolItems);
		}

		public CbmonitorNotifySetReparsePointEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CbmonitorNotifySetReparsePointEventArgs result = (CbmonitorNotifySetReparsePointEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbmonitorNotifySetReparsePointEventArgs();
                }
			}
		}
		/// <summary>
		/// A null argument passes the count check and is stored like any other item, so a later
		/// Take would hand back null.
		/// </summary>
		public void Return(CbmonitorNotifySetReparsePointEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
            }
		}
    }
    #endregion
    #region Pool for CbmonitorNotifyUnlockAllEventArgs
    internal sealed class CbmonitorNotifyUnlockAllEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;
		public CbmonitorNotifyUnlockAllEventArgsPool() {
			this.maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(this.maxPoolItems);
		}

		public CbmonitorNotifyUnlockAllEventArgs Take() {
			lock (items) {
				// Take does not reset the object. For example, one returned with ResultCode 5
				// comes back from Take still holding 5, along with its old FileName.
				if (items.Count > 0) {
					CbmonitorNotifyUnlockAllEventArgs result = (CbmonitorNotifyUnlockAllEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbmonitorNotifyUnlockAllEventArgs();
                }
			}
		}
		public void Return(CbmonitorNotifyUnlockAllEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
            }
		}
    }
    #endregion
    #region Pool for CbmonitorNotifyUnlockAllByKeyEventArgs
    internal sealed class CbmonitorNotifyUnlockAllByKeyEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;
		public CbmonitorNotifyUnlockAllByKeyEventArgsPool() {
			this.maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(this.maxPoolItems);
		}

		public CbmonitorNotifyUnlockAllByKeyEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CbmonitorNotifyUnlockAllByKeyEventArgs result = (CbmonitorNotifyUnlockAllByKeyEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbmonitorNotifyUnlockAllByKeyEventArgs();
                }
			}
		}
		/// <summary>
		/// Nothing stops the same instance from being returned twice. If that happens, two later
		/// Take calls would receive the same object.
		/// </summary>
		public void Return(CbmonitorNotifyUnlockAllByKeyEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
            }
		}
    }
    #endregion
    #region Pool for CbmonitorNotifyUnlockSingleEventArgs
    internal sealed class CbmonitorNotifyUnlockSingleEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;
		public CbmonitorNotifyUnlockSingleEventArgsPool() {
			this.maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(this.maxPoolItems);
		}

		/// <summary>
		/// This pool hands out the type with the most fields: Offset, Length and Key. All of them
		/// keep their previous values on reuse.
		/// </summary>
		public CbmonitorNotifyUnlockSingleEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CbmonitorNotifyUnlockSingleEventArgs result = (CbmonitorNotifyUnlockSingleEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbmonitorNotifyUnlockSingleEventArgs();
                }
			}
		}
		public void Return(CbmonitorNotifyUnlockSingleEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
            }
		}
    }
    #endregion
    #region Pool for CbmonitorNotifyWriteFileEventArgs
    internal sealed class CbmonitorNotifyWriteFileEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;
		public CbmonitorNotifyWriteFileEventArgsPool() {
			this.maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(this.maxPoolItems);
		}

		/// <summary>
		/// The write arguments are reused the same way, so BytesWritten and Position carry their
		/// last values until assembly code overwrites them.
		/// </summary>
		public CbmonitorNotifyWriteFileEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CbmonitorNotifyWriteFileEventArgs result = (CbmonitorNotifyWriteFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbmonitorNotifyWriteFileEventArgs();
                }
			}
		}
		public void Return(CbmonitorNotifyWriteFileEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
            }
		}
    }
    #endregion
    #region Pool for CbmonitorWorkerThreadCreationEventArgs
    internal sealed class CbmonitorWorkerThreadCreationEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;
		public CbmonitorWorkerThreadCreationEventArgsPool() {
			this.maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(this.maxPoolItems);
		}

		/// <summary>
		/// These objects hold only ResultCode, so the only stale value a reused instance can carry
		/// is the last result a handler set.
		/// </summary>
		public CbmonitorWorkerThreadCreationEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CbmonitorWorkerThreadCreationEventArgs result = (CbmonitorWorkerThreadCreationEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbmonitorWorkerThreadCreationEventArgs();
                }
			}
		}
		public void Return(CbmonitorWorkerThreadCreationEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
            }
		}
    }
    #endregion
    #region Pool for CbmonitorWorkerThreadTerminationEventArgs
    internal sealed class CbmonitorWorkerThreadTerminationEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;
		public CbmonitorWorkerThreadTerminationEventArgsPool() {
			this.maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(this.maxPoolItems);
		}

		/// <summary>
		/// The lock object is the private list itself, so no code outside the pool can take the
		/// same lock and hold up Take or Return.
		/// </summary>
		public CbmonitorWorkerThreadTerminationEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CbmonitorWorkerThreadTerminationEventArgs result = (CbmonitorWorkerThreadTerminationEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbmonitorWorkerThreadTerminationEventArgs();
                }
			}
		}
		/// <summary>
		/// The Return path is identical here, even though termination arguments hold no per-call
		/// values beyond Charset.
		/// </summary>
		public void Return(CbmonitorWorkerThreadTerminationEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
            }
		}
    }
    #endregion
}
