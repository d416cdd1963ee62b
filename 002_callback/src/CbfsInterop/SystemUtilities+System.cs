/*
 * Interop contracts and small shared helpers. The CbfsInterop namespace declares cache, file
 * system and Windows filter event interfaces whose Fire methods all take the same cparam, param
 * and cbparam arguments. It pairs them with callback delegates that put pObj and event_id before
 * those three arguments and return an int, and adds dialog enums, a log sink, a data source and a
 * describable-object interface. App.SystemUtilities adds array and list helpers, a runner guarded
 * by double-checked locking, and PlatformDetector, which classifies the running OS once in its
 * static constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace CbfsInterop
{
/// <summary>
/// Each Fire method takes cparam with a pointer param and a pointer cbparam. The raw pointer
/// parameters are why every member is marked unsafe.
/// </summary>
internal interface ICacheEvents
{
	unsafe void FireBeforeFlush(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireBeforePurge(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireEndCleanup(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireError(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireLog(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireProgress(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireReadData(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireStartCleanup(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireStatus(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireWriteData(int cparam, IntPtr* param, int* cbparam);
}
/// <summary>
/// Takes the same three arguments as the Fire methods, preceded by pObj and event_id, and returns
/// an int.
/// </summary>
internal unsafe delegate int CacheEventCallback(IntPtr pObj, int event_id, int cparam, IntPtr* param, int* cbparam);
/// <summary>
/// Uses the same uniform signature as ICacheEvents, with one Fire member per event name.
/// </summary>
internal interface IFileSystemEvents
{
	unsafe void FireAccess(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireChmod(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireChown(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireClose(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireCommit(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireConnected(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireConnectionRequest(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireCreateLink(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireDisconnected(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireError(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireGetAttr(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireLock(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireLog(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireLookup(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireMkDir(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireOpen(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireRead(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireReadDir(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireReadLink(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireRename(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireRmDir(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireTruncate(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireUnlink(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireUnlock(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireUTime(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireWrite(int cparam, IntPtr* param, int* cbparam);
}
/// <summary>
/// WriteData takes a slice of buffer given by offset and count, while ReadData returns a whole
/// array.
/// </summary>
internal interface IDataSource
{
	void WriteData(byte[] buffer, int offset, int count);
	byte[] ReadData();
	long GetDataLength();
}
/// <summary>
/// Follows the same Fire signature as the other event interfaces, with one member per event name.
/// </summary>
internal interface IWindowsFilterEvents
{
	unsafe void FireCanFileBeDeleted(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireCleanupFile(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireCloseDirectoryEnumeration(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireCloseFile(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireCloseHardLinksEnumeration(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireCloseNamedStreamsEnumeration(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireCloseQuotasEnumeration(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireCreateFile(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireCreateHardLink(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireDeleteFile(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireDeleteObjectId(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireDeleteReparsePoint(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireECP(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireEjected(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireEnumerateDirectory(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireEnumerateHardLinks(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireEnumerateNamedStreams(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireError(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireFlushFile(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireFsctl(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireGetDefaultQuotaInfo(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireGetFileInfo(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireGetFileNameByFileId(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireGetFileSecurity(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireGetObjectId(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireGetReparsePoint(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireGetVolumeId(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireGetVolumeLabel(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireGetVolumeSize(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireIoctl(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireIsDirectoryEmpty(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireLockFile(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireMount(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireOffloadReadFile(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireOffloadWriteFile(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireOpenFile(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireQueryAllocatedRanges(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireQueryCompressionInfo(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireQueryEa(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireQueryQuotas(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireReadFile(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireRenameOrMoveFile(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireSetAllocationSize(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireSetDefaultQuotaInfo(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireSetEa(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireSetFileAttributes(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireSetFileSecurity(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireSetFileSize(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireSetObjectId(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireSetQuotas(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireSetReparsePoint(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireSetValidDataLength(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireSetVolumeLabel(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireUnlockFile(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireUnmount(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireWorkerThreadCreation(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireWorkerThreadTermination(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireWriteFile(int cparam, IntPtr* param, int* cbparam);
	unsafe void FireZeroizeFileRange(int cparam, IntPtr* param, int* cbparam);
}
/// <summary>
/// Has the same signature as CacheEventCallback. Separate delegate types keep one callback kind
/// from being passed where another is expected, and the same holds for the two delegates further
/// down.
/// </summary>
internal unsafe delegate int FileSystemEventCallback(IntPtr pObj, int event_id, int cparam, IntPtr* param, int* cbparam);
/// <summary>
/// Explicit values fix the integer for each result, so conversions to and from int stay the same if
/// members are reordered.
/// </summary>
public enum DialogResult
{
	None = 0,
	OK = 1,
	Cancel = 2,
	Abort = 3,
	Retry = 4,
	Ignore = 5,
	Yes = 6,
	No = 7,
}
public interface ILogSink   
{   
    void LogMessage(int level, string message);   
    void ReportCode(int code);   
}   
/// <summary>
/// Maps one object to another, and the delegate places no limit on either type.
/// </summary>
internal delegate object ValueProvider(object o);
internal unsafe delegate int WindowsFilterEventCallback(IntPtr pObj, int event_id, int cparam, IntPtr* param, int* cbparam);
internal unsafe delegate int GenericEventCallback(IntPtr pObj, int event_id, int cparam, IntPtr* param, int* cbparam);
public enum DialogButtons
{
	OK = 0,
	OKCancel = 1,
	AbortRetryIgnore = 2,
	YesNoCancel = 3,
	YesNo = 4,
	RetryCancel = 5,
}
public interface IDescribable
{
	string[] GetDescriptiveProps();
	bool GetShouldSerialize();
}
}

namespace App.SystemUtilities
{
#pragma warning restore 1591

internal class ArrayHelpers {
	/// <summary>
	/// Two null arrays count as equal, but one null does not. Elements are compared with
	/// Object.Equals, so null elements match each other and each type's Equals override applies.
	/// </summary>
	public static bool ArrayEquals<T>(T[] me, T[] other) {
		if (me == null && other == null) return true;
		if (me == null || other == null) return false;
		if (me.Length != other.Length) return false;
		for (int x = 0; x < me.Length; x++) if (!Object.Equals(me[x], other[x])) return false;
		return true;
	}
	public static void Fill<T>(T[] arr, T init_val) {
		for (int i = 0; i< arr.Length; i++) arr[i] = init_val;
	}
	/// <summary>
	/// end is exclusive and is not checked against arr.Length. FillRange(a, 2, 5, x) sets indices 2
	/// to 4, and an end past the array throws IndexOutOfRangeException.
	/// </summary>
	internal static void FillRange<T>(T[] arr, int start, int end, T init_val) {
	 for (int i = start; i< end; i++) arr[i] = init_val;
	}
	/// <summary>
	/// An empty list gives default(T), which cannot be told apart from a stored default element.
	/// </summary>
	public static T LastElement<T>(IList<T> list) {
		return list.Count > 0 ? list[list.Count - 1] : default(T);
	}
	public static object LastItemOrNull(System.Collections.IList list) {
		return list.Count > 0 ? list[list.Count - 1] : null;
	}
}

internal class ListSorter {
	public static void SortList<T>(IList<T> list, IComparer<T> comparer) {
		if (list == null || list.Count <= 1) return;
		// A List<T> is sorted in place. List.Sort is not stable, so equal elements may change
		// order.
		if (list is List<T>) {
			((List<T>)list).Sort(comparer);
		}
		else {
			// Other lists are copied, sorted and written back through the indexer, so the list
			// must allow setting items.
			List<T> slist = new List<T>(list);
			slist.Sort(comparer);
			for (int i = 0; i < list.Count; i++) {
				list[i] = slist[i];
			}
		}
	}
}

internal static class ListExtensions{
	public static void RemoveRangeSafe<T>(this IList<T> list, int index, int count) {
		if(list is List<T>)
			(list as List<T>).RemoveRange(index, count);
		else {
			// Removes from the highest index down so that removals do not shift the indices still
			// to be removed. Index 1 with count 2 on five items removes item 2, then item 1.
			for(int i=index+count-1; i >=index && i >=0 && i < list.Count; i--) {
				list.RemoveAt(i);
			}
		}
	}
	public static void RemoveListRange<T>(List<T> list, int index, int count) {
		list.RemoveRange(index, count);
	}
}

public class OnceRunner
{
	private static object syncRoot = new Object();
	private static System.Reflection.MethodInfo exitMethod = null;
	private static volatile int initialized = 0;
	private static volatile int availability = 0;

	public static void RunOnce() {
		// Double-checked locking: the unlocked test skips the lock once initialized is nonzero,
		// and the repeated test inside the lock keeps two threads from both incrementing.
		if(exitMethod == null && initialized == 0) {
			lock(syncRoot) if(exitMethod == null && initialized == 0) {
				// The increment sits in a finally block, which a thread abort cannot interrupt on
				// runtimes that support aborts.
				try { } finally { System.Threading.Interlocked.Increment(ref initialized); }
			}
		}
		// On every call, exitMethod is invoked as a static method with no arguments whenever it is
		// set.
		if(exitMethod!=null) {
			exitMethod.Invoke(null, null);
		}
	}

	public static bool IsAvailable {
		get {
			// The first read moves availability from 0 to -1 under the lock, so later reads skip
			// the lock. The result is true only for a positive value.
			if(availability == 0) {
				lock(syncRoot) if(availability == 0) {
					try { } finally { if(availability == 0) System.Threading.Interlocked.Decrement(ref availability); }
				}
			}
			return availability > 0;
		}
	}
}

public static class PlatformDetector
{
	public enum PlatformKind
	{
		Windows,
		macOS,
		iOS,
		Android,
		Linux,
		NotSureLinuxOrAndroid
	}

	private static PlatformKind platform;
	private static bool isMacCatalyst;

	/// <summary>
	/// Runs once, before any member is first used. The checks run in order, and the first match
	/// sets platform.
	/// </summary>
	static PlatformDetector()
	{
		if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
			{ platform = PlatformKind.Windows; return; }
		else if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.OSX))
			{ platform = PlatformKind.macOS; return; }
		// isMacCatalyst is computed only when neither the Windows nor the OSX check matched, and
		// otherwise stays false.
		isMacCatalyst = OperatingSystem.IsMacCatalyst();
		if (OperatingSystem.IsAndroid()) { platform = PlatformKind.Android; return; }
		if (OperatingSystem.IsMacOS() || isMacCatalyst) { platform = PlatformKind.macOS; return; }
		if (OperatingSystem.IsIOS()) { platform = PlatformKind.iOS; return; }
		if (OperatingSystem.IsLinux()) { platform = PlatformKind.Linux; return; }
		// When no check matches, platform keeps its default value, the first enum member.
		return;
	}
	public static bool IsUnknownPlatform()
	{
		if (platform != PlatformKind.NotSureLinuxOrAndroid)
			return false;
		return true;
	}
	public static bool IsWindows()
	{
		return platform == PlatformKind.Windows;
	}
	public static bool IsMacOS()
	{
		return platform == PlatformKind.macOS;
	}
	public static bool IsMacCatalystPlatform()
	{
		return isMacCatalyst;
	}
	public static bool IsIOS()
	{
		return platform == PlatformKind.iOS;
	}
	public static bool IsAndroid()
	{
		return platform == PlatformKind.Android;
	}
	public static bool IsLinux()
	{
		return platform == PlatformKind.Linux;
	}
}
}
