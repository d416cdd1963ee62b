using System;
using System.Collections;

namespace callback.CydaVik
{
	/// <summary>
	///	The CbfilterBeforeFilterAttachToVolumeEventArgs type provides information for the callback event 'BeforeFilterAttachToVolume'.
	/// </summary>
	public class CbfilterBeforeFilterAttachToVolumeEventArgs : EventArgs
	{
		/// <summary>
		///	VolumeName: The name of the attached volume's device.
		/// </summary>
		public string VolumeName { get { return _VolumeName; } }
		internal string Charset = null;
		internal string _VolumeName = null;

		/// <summary>
		///	SkipVolume: Set to 'true', if the volume should not be filtered, or to false otherwise. The default is false.
		/// </summary>
		public bool SkipVolume { get { return _SkipVolume; } set { _SkipVolume = value; } }
		/// <summary>
		/// The default is false, so the volume is filtered unless the handler opts out.
		/// </summary>
		internal bool _SkipVolume = false;

		/// <summary>
		///	ResultCode: A return value from the event.
		/// </summary>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		internal int _ResultCode = 0;
	}

	/// <summary>
	/// Bounded stack of reusable BeforeFilterAttachToVolume argument objects. Every access locks
	/// the private list.
	/// </summary>
	internal sealed class CbfilterBeforeFilterAttachToVolumeEventArgsPool
	{
		private ArrayList items;
		/// <summary>
		/// The initial 4 is always replaced by the constructor.
		/// </summary>
		private int maxPoolItems = 4;

		public CbfilterBeforeFilterAttachToVolumeEventArgsPool()
		{
			// The cap is twice the processor count. For example, 4 processors keep at most 8
			// objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterBeforeFilterAttachToVolumeEventArgs Take()
		{
			lock (items)
			{
				// An empty pool allocates a new object.
				if (items.Count > 0)
				{
					// Last in, first out, popped from the end of the list.
					CbfilterBeforeFilterAttachToVolumeEventArgs retObj = (CbfilterBeforeFilterAttachToVolumeEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return retObj;
				}
				else
					return new CbfilterBeforeFilterAttachToVolumeEventArgs();
			}
		}

		public void Return(CbfilterBeforeFilterAttachToVolumeEventArgs obj)
		{
			lock (items)
			{
				// Objects above the cap are dropped. SkipVolume is not reset, so a reused object
				// keeps the previous handler's choice until it is reassigned.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}
