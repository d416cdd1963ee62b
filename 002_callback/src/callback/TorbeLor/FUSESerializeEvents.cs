/*
 * Two event serialization options with fixed integer values 0 and 1.
 */
using CbfsInterop;
using App.SystemUtilities;
using callback.TorbeLor;

#pragma warning disable 1591

namespace callback.TorbeLor
{
	public enum FUSESerializeEvents
	{
		seOnMultipleThreads = 0,

		seOnOneWorkerThread = 1,
	}
}
