/*
 * Five cache flush policy options, numbered 0 through 4.
 */
using CbfsInterop;
using App.SystemUtilities;
using callback.TorbeLor;

#pragma warning disable 1591

namespace callback.TorbeLor
{
	public enum CBCacheFlushPolicies
	{
		fpNone = 0,

		fpSize = 1,

		fpTime = 2,

		fpSizeOrTime = 3,

		fpSizeAndTime = 4,
	}
}
