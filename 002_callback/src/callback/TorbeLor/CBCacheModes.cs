/*
 * Four cache mode options, numbered 0 through 3.
 */
using CbfsInterop;
using App.SystemUtilities;
using callback.TorbeLor;

#pragma warning disable 1591

namespace callback.TorbeLor
{
	public enum CBCacheModes
	{
		cmNormal = 0,

		cmShadow = 1,

		cmPassthrough = 2,

		cmMirror = 3,
	}
}
