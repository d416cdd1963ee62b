/*
 * Four file cache options, with explicit integer values 0 through 3.
 */
using CbfsInterop;
using App.SystemUtilities;
using callback.TorbeLor;

#pragma warning disable 1591

namespace callback.TorbeLor
{
	public enum CBFSFileCaches
	{
		fcNone = 0,

		fcSystem = 1,

		fcInternalKernelMode = 2,

		fcInternalUserMode = 3,
	}
}
