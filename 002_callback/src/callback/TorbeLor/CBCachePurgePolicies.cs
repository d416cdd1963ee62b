/*
 * Four cache purge policy options, numbered 0 through 3.
 */
using CbfsInterop;
using App.SystemUtilities;
using callback.TorbeLor;

#pragma warning disable 1591

namespace callback.TorbeLor
{
	public enum CBCachePurgePolicies
	{
		ppNone = 0,

		ppFileClose = 1,

		ppCacheClose = 2,

		ppTime = 3,
	}
}
