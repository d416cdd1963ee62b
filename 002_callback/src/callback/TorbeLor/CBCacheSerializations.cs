/*
 * Five cache serialization options, with integer values fixed explicitly from 0 to 4.
 */
using CbfsInterop;
using App.SystemUtilities;
using callback.TorbeLor;

#pragma warning disable 1591

namespace callback.TorbeLor
{
	public enum CBCacheSerializations
	{
		smNone = 0,

		smGlobal = 1,

		smPerFileAllOperations = 2,

		smPerFileReadingWritingConcurrent = 3,

		smPerFileReadingConcurrent = 4,
	}
}
