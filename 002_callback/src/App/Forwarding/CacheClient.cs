#pragma warning disable 1591

namespace App.Forwarding
{
	using System;
	using System.IO;
	using System.Text;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using System.Threading;

	using cbc220__k;

	internal partial class CacheClient : IDisposable
	{
		private const string LibWindows = "torbelor22";
		private const string LibLinux = "libtorbelor.so.22.0";
		private const string LibGeneric = "torbelor";
		private const string LibMac = "libtorbelor.22.0.dylib";
		private const string LibInternal = "__Internal";
		/// <summary>
		/// The native surface is declared once per library name: Windows, Linux, generic, macOS and
		/// __Internal (statically linked). Several managed signatures share one native entry point,
		/// such as Get or Set, and differ only in how arguments and results are marshalled.
		/// </summary>
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Create", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr WinCreate(SinkCallback p0,IntPtr p1,String p2,int p3);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Destroy", CallingConvention = CallingConvention.StdCall)]
		private static extern int WinDestroy(IntPtr p0);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_CheckIndex", CallingConvention = CallingConvention.StdCall)]
		private static extern int WinCheckIndex(IntPtr p0,int p1,int p2);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int WinGetInt(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int WinGetCount(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int WinGetSmallInt(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr WinGetInt64(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool WinGetBool(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr WinGetString(IntPtr p0,int p1,int p2,int p3,long* p4);
		/// <summary>
		/// CharSet.Unicode on the handle getter does not affect the IntPtr result; the caller
		/// decodes the returned text as UTF-16.
		/// </summary>
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Get", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr WinGetHandle(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr WinGetBuffer(IntPtr p0,int p1,int p2,int* p3,long* p4);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetInt(IntPtr p0,int p1,int p2,int p3,int p4);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetCount(IntPtr p0,int p1,int p2,int p3,int p4);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetSize(IntPtr p0,int p1,int p2,int p3,int p4);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetObject(IntPtr p0,int p1,int p2,object p3,int p4);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetInt64(IntPtr p0,int p1,int p2,ref long p3,int p4);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetBool(IntPtr p0,int p1,int p2,bool p3,int p4);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetString(IntPtr p0,int p1,int p2,String p3,int p4);
		/// <summary>
		/// The Unicode setter marshals the string as UTF-16 and is used with the ids above 10000 on
		/// Windows.
		/// </summary>
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Set", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetUnicodeString(IntPtr p0,int p1,int p2,String p3,int p4);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetHandle(IntPtr p0,int p1,int p2,IntPtr p3,int p4);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_Do", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int WinInvokeMethod(IntPtr p0,int p1,int p2,IntPtr* p3,int* p4,long* p5);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_EvtStr", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr WinEventString(IntPtr p0,int p1,String p2,int p3);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr WinUnicodeEventString(IntPtr p0,int p1,String p2,int p3);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Create", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr LinuxCreate(SinkCallback p0,IntPtr p1,String p2,int p3);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Destroy", CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxDestroy(IntPtr p0);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_CheckIndex", CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxCheckIndex(IntPtr p0,int p1,int p2);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int LinuxGetInt(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int LinuxGetCount(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int LinuxGetSmallInt(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr LinuxGetInt64(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool LinuxGetBool(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr LinuxGetString(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Get", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr LinuxGetHandle(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr LinuxGetBuffer(IntPtr p0,int p1,int p2,int* p3,long* p4);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetInt(IntPtr p0,int p1,int p2,int p3,int p4);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetCount(IntPtr p0,int p1,int p2,int p3,int p4);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetSize(IntPtr p0,int p1,int p2,int p3,int p4);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetObject(IntPtr p0,int p1,int p2,object p3,int p4);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetInt64(IntPtr p0,int p1,int p2,ref long p3,int p4);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetBool(IntPtr p0,int p1,int p2,bool p3,int p4);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetString(IntPtr p0,int p1,int p2,String p3,int p4);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Set", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetUnicodeString(IntPtr p0,int p1,int p2,String p3,int p4);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetHandle(IntPtr p0,int p1,int p2,IntPtr p3,int p4);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_Do", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int LinuxInvokeMethod(IntPtr p0,int p1,int p2,IntPtr* p3,int* p4,long* p5);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_EvtStr", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr LinuxEventString(IntPtr p0,int p1,String p2,int p3);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr LinuxUnicodeEventString(IntPtr p0,int p1,String p2,int p3);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Create", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr GenericCreate(SinkCallback p0,IntPtr p1,String p2,int p3);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Destroy", CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericDestroy(IntPtr p0);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_CheckIndex", CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericCheckIndex(IntPtr p0,int p1,int p2);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GenericGetInt(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GenericGetCount(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GenericGetSmallInt(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr GenericGetInt64(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool GenericGetBool(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr GenericGetString(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Get", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr GenericGetHandle(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr GenericGetBuffer(IntPtr p0,int p1,int p2,int* p3,long* p4);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetInt(IntPtr p0,int p1,int p2,int p3,int p4);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetCount(IntPtr p0,int p1,int p2,int p3,int p4);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetSize(IntPtr p0,int p1,int p2,int p3,int p4);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetObject(IntPtr p0,int p1,int p2,object p3,int p4);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetInt64(IntPtr p0,int p1,int p2,ref long p3,int p4);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetBool(IntPtr p0,int p1,int p2,bool p3,int p4);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetString(IntPtr p0,int p1,int p2,String p3,int p4);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Set", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetUnicodeString(IntPtr p0,int p1,int p2,String p3,int p4);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetHandle(IntPtr p0,int p1,int p2,IntPtr p3,int p4);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_Do", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GenericInvokeMethod(IntPtr p0,int p1,int p2,IntPtr* p3,int* p4,long* p5);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_EvtStr", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr GenericEventString(IntPtr p0,int p1,String p2,int p3);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr GenericUnicodeEventString(IntPtr p0,int p1,String p2,int p3);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Create", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr MacCreate(SinkCallback p0,IntPtr p1,String p2,int p3);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Destroy", CallingConvention = CallingConvention.StdCall)]
		private static extern int MacDestroy(IntPtr p0);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_CheckIndex", CallingConvention = CallingConvention.StdCall)]
		private static extern int MacCheckIndex(IntPtr p0,int p1,int p2);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int MacGetInt(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int MacGetCount(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int MacGetSmallInt(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr MacGetInt64(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool MacGetBool(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr MacGetString(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Get", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr MacGetHandle(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr MacGetBuffer(IntPtr p0,int p1,int p2,int* p3,long* p4);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetInt(IntPtr p0,int p1,int p2,int p3,int p4);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetCount(IntPtr p0,int p1,int p2,int p3,int p4);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetSize(IntPtr p0,int p1,int p2,int p3,int p4);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetObject(IntPtr p0,int p1,int p2,object p3,int p4);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetInt64(IntPtr p0,int p1,int p2,ref long p3,int p4);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetBool(IntPtr p0,int p1,int p2,bool p3,int p4);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetString(IntPtr p0,int p1,int p2,String p3,int p4);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Set", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetUnicodeString(IntPtr p0,int p1,int p2,String p3,int p4);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetHandle(IntPtr p0,int p1,int p2,IntPtr p3,int p4);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_Do", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int MacInvokeMethod(IntPtr p0,int p1,int p2,IntPtr* p3,int* p4,long* p5);
		[DllImport(LibMac, EntryPoint = "TorbeLor_EvtStr", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr MacEventString(IntPtr p0,int p1,String p2,int p3);
		[DllImport(LibMac, EntryPoint = "TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr MacUnicodeEventString(IntPtr p0,int p1,String p2,int p3);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Create", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr InternalCreate(SinkCallback p0,IntPtr p1,String p2,int p3);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Destroy", CallingConvention = CallingConvention.StdCall)]
		private static extern int InternalDestroy(IntPtr p0);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_CheckIndex", CallingConvention = CallingConvention.StdCall)]
		private static extern int InternalCheckIndex(IntPtr p0,int p1,int p2);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int InternalGetInt(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int InternalGetCount(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int InternalGetSmallInt(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr InternalGetInt64(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool InternalGetBool(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr InternalGetString(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Get", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr InternalGetHandle(IntPtr p0,int p1,int p2,int p3,long* p4);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr InternalGetBuffer(IntPtr p0,int p1,int p2,int* p3,long* p4);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int InternalSetInt(IntPtr p0,int p1,int p2,int p3,int p4);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int InternalSetCount(IntPtr p0,int p1,int p2,int p3,int p4);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int InternalSetSize(IntPtr p0,int p1,int p2,int p3,int p4);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int InternalSetObject(IntPtr p0,int p1,int p2,object p3,int p4);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int InternalSetInt64(IntPtr p0,int p1,int p2,ref long p3,int p4);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int InternalSetBool(IntPtr p0,int p1,int p2,bool p3,int p4);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int InternalSetString(IntPtr p0,int p1,int p2,String p3,int p4);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Set", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int InternalSetUnicodeString(IntPtr p0,int p1,int p2,String p3,int p4);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall)]
		private static extern int InternalSetHandle(IntPtr p0,int p1,int p2,IntPtr p3,int p4);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_Do", CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int InternalInvokeMethod(IntPtr p0,int p1,int p2,IntPtr* p3,int* p4,long* p5);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_EvtStr", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr InternalEventString(IntPtr p0,int p1,String p2,int p3);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr InternalUnicodeEventString(IntPtr p0,int p1,String p2,int p3);
		/// <summary>
		/// The error functions are bound per library name, like the property functions.
		/// </summary>
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_GetLastErrorCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int WinGetLastErrorCode(IntPtr p0);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_GetLastError", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr WinGetLastError(IntPtr p0);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_SetLastErrorAndCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetLastErrorAndCode(IntPtr p0,int p1,String p2);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_GetEventErrorCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int WinGetEventErrorCode(IntPtr p0);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_GetEventError", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr WinGetEventError(IntPtr p0);
		[DllImport(LibWindows, EntryPoint = "TorbeLor_CBCache_SetEventErrorAndCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetEventErrorAndCode(IntPtr p0,int p1,String p2);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_GetLastErrorCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxGetLastErrorCode(IntPtr p0);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_GetLastError", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr LinuxGetLastError(IntPtr p0);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_SetLastErrorAndCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetLastErrorAndCode(IntPtr p0,int p1,String p2);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_GetEventErrorCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxGetEventErrorCode(IntPtr p0);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_GetEventError", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr LinuxGetEventError(IntPtr p0);
		[DllImport(LibLinux, EntryPoint = "TorbeLor_CBCache_SetEventErrorAndCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetEventErrorAndCode(IntPtr p0,int p1,String p2);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_GetLastErrorCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericGetLastErrorCode(IntPtr p0);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_GetLastError", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr GenericGetLastError(IntPtr p0);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_SetLastErrorAndCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetLastErrorAndCode(IntPtr p0,int p1,String p2);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_GetEventErrorCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericGetEventErrorCode(IntPtr p0);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_GetEventError", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr GenericGetEventError(IntPtr p0);
		[DllImport(LibGeneric, EntryPoint = "TorbeLor_CBCache_SetEventErrorAndCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetEventErrorAndCode(IntPtr p0,int p1,String p2);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_GetLastErrorCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int MacGetLastErrorCode(IntPtr p0);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_GetLastError", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr MacGetLastError(IntPtr p0);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_SetLastErrorAndCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetLastErrorAndCode(IntPtr p0,int p1,String p2);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_GetEventErrorCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int MacGetEventErrorCode(IntPtr p0);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_GetEventError", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr MacGetEventError(IntPtr p0);
		[DllImport(LibMac, EntryPoint = "TorbeLor_CBCache_SetEventErrorAndCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetEventErrorAndCode(IntPtr p0,int p1,String p2);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_GetLastErrorCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int InternalGetLastErrorCode(IntPtr p0);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_GetLastError", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr InternalGetLastError(IntPtr p0);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_SetLastErrorAndCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int InternalSetLastErrorAndCode(IntPtr p0,int p1,String p2);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_GetEventErrorCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int InternalGetEventErrorCode(IntPtr p0);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_GetEventError", CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr InternalGetEventError(IntPtr p0);
		[DllImport(LibInternal, EntryPoint = "TorbeLor_CBCache_SetEventErrorAndCode", CallingConvention = CallingConvention.StdCall)]
		private static extern int InternalSetEventErrorAndCode(IntPtr p0,int p1,String p2);
		public void SetComponentName(System.String name) {
			ComponentName = name;
		}
		public void SetRevision(System.String revision) {
			Revision = revision;
		}
		/// <summary>
		/// Routes an event-string request by option: 1 uses the ANSI import and 2 uses the Unicode
		/// import. Any other option is rejected with a ConnectorException coded -1.
		/// </summary>
		internal static IntPtr DispatchEventString(IntPtr eventString,int id,String value,int option) {
			switch (option)
            {
                case 1:
                    return EventString(eventString, id, value, option);
                case 2:
                    return UnicodeEventString(eventString, id, value, option);
                default:
                    throw new ConnectorException(-1, "Fatal error: invalid EvtStr option.");
            }
		}
		/// <summary>
		/// Converts a DateTime to a Windows file time. Returns 0 for UTC values earlier than year
		/// 1601, the file-time epoch, where ToFileTimeUtc would throw.
		/// </summary>
		private static long ToFileTime(System.DateTime time) {
			// Only UTC values, or values with year below 1601, reach the inner test. Other values
			// go straight to ToFileTimeUtc.
			if ((time.Kind == System.DateTimeKind.Utc) || (time.Year < 1601))
            {
                // A local or unspecified value earlier than 1601 is not caught here and goes on to
                // ToFileTimeUtc, which throws ArgumentOutOfRangeException for it.
                if ((time.Kind != System.DateTimeKind.Utc) || (time.ToUniversalTime().Year < 1601))
                {
                    return (0);
                }
            }
			return (time.ToFileTimeUtc());
		}
		private String GetLastErrorText(IntPtr handle) {
			// The native error text is copied into a managed string before the native buffer can
			// change. A zero pointer gives null, and Clone on null throws NullReferenceException.
			return ((String)Marshal.PtrToStringAnsi(GetLastError(handle)).Clone());
		}
		private int GetLastErrorCodeValue(IntPtr handle) {
			return (GetLastErrorCode(handle));
		}
		private String GetEventErrorText(IntPtr handle) {
			// Same conversion as the last-error text, but for the error a handler set during an
			// event.
			return ((String)Marshal.PtrToStringAnsi(GetEventError(handle)).Clone());
		}
		private int GetEventErrorCodeValue(IntPtr handle) {
			return (GetEventErrorCode(handle));
		}
		/// <summary>
		/// Passing null clears the pending event error (code 0, no message). Otherwise the
		/// exception's code and text are stored on the native object.
		/// </summary>
		public void SetEventError(ConnectorException error) {
            if (error == null)
            {
                SetEventErrorAndCode(_handle, 0, null);
            }
            else {
                SetEventErrorAndCode(_handle, error._Rl(), error._zJ());
            }
		}
		/// <summary>
		/// Reads the pending event error and, if there is one, clears it before throwing. That way
		/// the same error is not thrown twice.
		/// </summary>
		private void ThrowPendingEventError() {
            ConnectorException error = PeekEventError();
            if (error != null) {
                SetEventError(null);
                throw (error);
            }
		}
		/// <summary>
		/// Returns the pending event error without clearing it. Returns null when there is no
		/// native object or the code is 0.
		/// </summary>
		protected ConnectorException PeekEventError() {
            if (_handle == IntPtr.Zero) {
                return (null);
            }
            int code = GetEventErrorCodeValue(_handle);
            if (code != 0) {
                ConnectorException error = new ConnectorException(code, GetEventErrorText(_handle));
                return (error);
            }
            return (null);
		}
		public void SetEnabled(bool enabled) {
			_enabled = enabled;
		}
		/// <summary>
		/// Reports only the managed flag; the native object is not consulted.
		/// </summary>
		public bool IsEnabled() {
			return (_enabled);
		}
		/// <summary>
		/// Picks one set of native entry points per platform, creates the native object, then
		/// stores the key. The platform checks run in a fixed order and Windows is the fallback.
		/// Because the delegate fields are static, each new instance rebinds them for every
		/// instance in the process.
		/// </summary>
		public unsafe CacheClient(Object sink,Object owner,System.String key) {
			ComponentName = "TorbeLor";
            Revision = "0";
            _handle = IntPtr.Zero;
            // The callback delegate is kept in a field so the delegate passed to native code is
            // not collected while the native object can still call it.
            _callback = new SinkCallback(DispatchCallback);
            _enabled = true;
            _streams = new System.Collections.Generic.Dictionary<int, System.IO.Stream>();
            // Each branch binds all 29 delegates to imports from one library name. A branch that
            // misses a field leaves it null or still bound to another library.
            if (PlatformDetector._fP()) {
                CreateHandle = LinuxCreate;
                DestroyHandle = LinuxDestroy;
                CheckIndex = LinuxCheckIndex;
                GetInt = LinuxGetInt;
                GetCount = LinuxGetCount;
                GetSmallInt = LinuxGetSmallInt;
                GetInt64 = LinuxGetInt64;
                GetBool = LinuxGetBool;
                GetString = LinuxGetString;
				GetHandle = LinuxGetHandle;
				GetBuffer = LinuxGetBuffer;
				SetInt = LinuxSetInt;
				SetCount = LinuxSetCount;
				SetSize = LinuxSetSize;
				SetObject = LinuxSetObject;
				SetInt64 = LinuxSetInt64;
				SetBool = LinuxSetBool;
				SetString = LinuxSetString;
				SetUnicodeString = LinuxSetUnicodeString;
				SetHandle = LinuxSetHandle;
				InvokeMethod = LinuxInvokeMethod;
				EventString = LinuxEventString;
				UnicodeEventString = LinuxUnicodeEventString;
				GetLastErrorCode = LinuxGetLastErrorCode;
				GetLastError = LinuxGetLastError;
				SetLastErrorAndCode = LinuxSetLastErrorAndCode;
				GetEventErrorCode = LinuxGetEventErrorCode;
				GetEventError = LinuxGetEventError;
				SetEventErrorAndCode = LinuxSetEventErrorAndCode;
            }
            else if (PlatformDetector._tH()) {
				CreateHandle = GenericCreate;
				DestroyHandle = GenericDestroy;
				CheckIndex = GenericCheckIndex;
				GetInt = GenericGetInt;
				GetCount = GenericGetCount;
				GetSmallInt = GenericGetSmallInt;
				GetInt64 = GenericGetInt64;
				GetBool = GenericGetBool;
				GetString = GenericGetString;
				GetHandle = GenericGetHandle;
				GetBuffer = GenericGetBuffer;
				SetInt = GenericSetInt;
				SetCount = GenericSetCount;
				SetSize = GenericSetSize;
				SetObject = GenericSetObject;
				SetInt64 = GenericSetInt64;
				SetBool = GenericSetBool;
				SetString = GenericSetString;
				SetUnicodeString = GenericSetUnicodeString;
				SetHandle = GenericSetHandle;
				InvokeMethod = GenericInvokeMethod;
				EventString = GenericEventString;
				UnicodeEventString = GenericUnicodeEventString;
				GetLastErrorCode = GenericGetLastErrorCode;
				GetLastError = GenericGetLastError;
				SetLastErrorAndCode = GenericSetLastErrorAndCode;
				GetEventErrorCode = GenericGetEventErrorCode;
				GetEventError = GenericGetEventError;
				SetEventErrorAndCode = GenericSetEventErrorAndCode;
            }
            else if (PlatformDetector._5C()) {
				CreateHandle = MacCreate;
				DestroyHandle = MacDestroy;
				CheckIndex = MacCheckIndex;
				GetInt = MacGetInt;
				GetCount = MacGetCount;
				GetSmallInt = MacGetSmallInt;
				GetInt64 = MacGetInt64;
				GetBool = MacGetBool;
				GetString = MacGetString;
				GetHandle = MacGetHandle;
				GetBuffer = MacGetBuffer;
				SetInt = MacSetInt;
				SetCount = MacSetCount;
				SetSize = MacSetSize;
				SetObject = MacSetObject;
				SetInt64 = MacSetInt64;
				SetBool = MacSetBool;
				SetString = MacSetString;
				SetUnicodeString = MacSetUnicodeString;
				SetHandle = MacSetHandle;
				InvokeMethod = MacInvokeMethod;
				EventString = MacEventString;
				UnicodeEventString = MacUnicodeEventString;
				GetLastErrorCode = MacGetLastErrorCode;
				GetLastError = MacGetLastError;
				SetLastErrorAndCode = MacSetLastErrorAndCode;
				GetEventErrorCode = MacGetEventErrorCode;
				GetEventError = MacGetEventError;
				SetEventErrorAndCode = MacSetEventErrorAndCode;
            }
            else if (PlatformDetector._VI()) {
				CreateHandle = InternalCreate;
				DestroyHandle = InternalDestroy;
				CheckIndex = InternalCheckIndex;
				GetInt = InternalGetInt;
				GetCount = InternalGetCount;
				GetSmallInt = InternalGetSmallInt;
				GetInt64 = InternalGetInt64;
				GetBool = InternalGetBool;
				GetString = InternalGetString;
				GetHandle = InternalGetHandle;
				GetBuffer = InternalGetBuffer;
				SetInt = InternalSetInt;
				SetCount = InternalSetCount;
				SetSize = InternalSetSize;
				SetObject = InternalSetObject;
				SetInt64 = InternalSetInt64;
				SetBool = InternalSetBool;
				SetString = InternalSetString;
				SetUnicodeString = InternalSetUnicodeString;
				SetHandle = InternalSetHandle;
				InvokeMethod = InternalInvokeMethod;
				EventString = InternalEventString;
				UnicodeEventString = InternalUnicodeEventString;
				GetLastErrorCode = InternalGetLastErrorCode;
				GetLastError = InternalGetLastError;
				SetLastErrorAndCode = InternalSetLastErrorAndCode;
				GetEventErrorCode = InternalGetEventErrorCode;
				GetEventError = InternalGetEventError;
				SetEventErrorAndCode = InternalSetEventErrorAndCode;
            }
			else {
				CreateHandle = WinCreate;
				DestroyHandle = WinDestroy;
				CheckIndex = WinCheckIndex;
				GetInt = WinGetInt;
				GetCount = WinGetCount;
				GetSmallInt = WinGetSmallInt;
				GetInt64 = WinGetInt64;
				GetBool = WinGetBool;
				GetString = WinGetString;
				GetHandle = WinGetHandle;
				GetBuffer = WinGetBuffer;
				SetInt = WinSetInt;
				SetCount = WinSetCount;
				SetSize = WinSetSize;
				SetObject = WinSetObject;
				SetInt64 = WinSetInt64;
				SetBool = WinSetBool;
				SetString = WinSetString;
				SetUnicodeString = WinSetUnicodeString;
                SetHandle = WinSetHandle;
                InvokeMethod = WinInvokeMethod;
                EventString = WinEventString;
                UnicodeEventString = WinUnicodeEventString;
                GetLastErrorCode = WinGetLastErrorCode;
                GetLastError = WinGetLastError;
                SetLastErrorAndCode = WinSetLastErrorAndCode;
                GetEventErrorCode = WinGetEventErrorCode;
                GetEventError = WinGetEventError;
                SetEventErrorAndCode = WinSetEventErrorAndCode;
            }
            // The sink must be a CacheEventSink or the cast throws. This happens before the
            // GCHandle is allocated, so a bad sink leaves no handle behind.
            _sink = (CacheEventSink)sink;
            // A normal (not pinned) GCHandle keeps this instance reachable while native code holds
            // its context pointer. It is freed only through the disposal path, so a finalizer
            // cannot run while the handle exists.
            _gcHandle = GCHandle.Alloc(this);
			// The last argument is 0 on non-Windows platforms and 1 on Windows. It is chosen from
			// the runtime OS check, not from which delegate branch was taken.
			_handle = CreateHandle(_callback, GCHandle.ToIntPtr(_gcHandle), null, IsNonWindows() ? (0) : (1));
            // A zero handle means native creation failed. The GCHandle has already been allocated
            // at this point and stays allocated when this exception is thrown.
            if(_handle == IntPtr.Zero) {
                 throw new ConnectorException(-1, "Fatal error: cannot create internal object.");
            }
            // The key argument is stored in property 8007 right after creation, and its return
            // code is not checked.
            SetString(_handle, 8007, 0, key, 0);
            _accessor = new DelegatingAccessor(this);
        }
        private IntPtr _handle;
        private SinkCallback _callback;
        private bool _enabled;
        public delegate IntPtr CreateDelegate(SinkCallback pSink,IntPtr pContext,String lpOemKey,int opts);
        public delegate int DestroyDelegate(IntPtr pObj);
        public unsafe delegate int GetSmallIntDelegate(IntPtr pObj,int propid,int arridx,int iIgnore,long* pllIgnore);
        public delegate IntPtr UnicodeEventStringDelegate(IntPtr pEvtStr,int id,String pVal,int opt);
        public delegate int GetEventErrorCodeDelegate(IntPtr pObj);
        public delegate int SetLastErrorAndCodeDelegate(IntPtr pObj,int code,String message);
        public delegate int SetIntDelegate(IntPtr pObj,int propid,int arridx,int val,int cbVal);
        public delegate int SetInt64Delegate(IntPtr pObj,int propid,int arridx,ref long val,int cbVal);
        public delegate int SetEventErrorAndCodeDelegate(IntPtr pObj,int code,String message);
        public delegate int SetUnicodeStringDelegate(IntPtr pObj,int propid,int arridx,String val,int cbVal);
        public delegate int SetHandleDelegate(IntPtr pObj,int propid,int arridx,IntPtr val,int cbVal);
        public delegate IntPtr GetEventErrorDelegate(IntPtr pObj);
        public delegate int SetSizeDelegate(IntPtr pObj,int propid,int arridx,int val,int cbVal);
        public delegate int CheckIndexDelegate(IntPtr pObj,int propid,int arridx);
        public delegate int SetCountDelegate(IntPtr pObj,int propid,int arridx,int val,int cbVal);
        public delegate int GetLastErrorCodeDelegate(IntPtr pObj);
        public unsafe delegate bool GetBoolDelegate(IntPtr pObj,int propid,int arridx,int iIgnore,long* pllIgnore);
        public delegate IntPtr GetLastErrorDelegate(IntPtr pObj);
        public unsafe delegate int GetCountDelegate(IntPtr pObj,int propid,int arridx,int iIgnore,long* pllIgnore);
        public unsafe delegate IntPtr GetBufferDelegate(IntPtr pObj,int propid,int arridx,int* pcbVal,long* pllIgnore);
        public delegate int SetStringDelegate(IntPtr pObj,int propid,int arridx,String val,int cbVal);
        public unsafe delegate int GetIntDelegate(IntPtr pObj,int propid,int arridx,int iIgnore,long* pllIgnore);
        public unsafe delegate IntPtr GetStringDelegate(IntPtr pObj,int propid,int arridx,int iIgnore,long* pllIgnore);
        public unsafe delegate IntPtr GetHandleDelegate(IntPtr pObj,int propid,int arridx,int iIgnore,long* pllIgnore);
        public delegate int SetBoolDelegate(IntPtr pObj,int propid,int arridx,bool val,int cbVal);
        public unsafe delegate IntPtr GetInt64Delegate(IntPtr pObj,int propid,int arridx,int iIgnore,long* pllVal);
        public delegate int SetObjectDelegate(IntPtr pObj,int propid,int arridx,System.Object val,int cbVal);
        public unsafe delegate int InvokeMethodDelegate(IntPtr pObj,int methid,int cparam,IntPtr* param,int* cbparam,long* pllVal);
        public delegate IntPtr EventStringDelegate(IntPtr pEvtStr,int id,String pVal,int opt);
        private System.Runtime.InteropServices.GCHandle _gcHandle;
        private CacheEventSink _sink;
        /// <summary>
        /// The finalizer passes false so that disposal does not touch other managed objects, which
        /// may already have been finalized.
        /// </summary>
        ~CacheClient()
        {
            _Jh(false);
        }
/// <summary>
/// Probes whether the native library can be loaded by calling a setter on a zero handle. Only
/// DllNotFoundException counts as unavailable; any other exception still means the library was
/// found. It always probes the generic library name, whatever platform binding is active.
/// </summary>
private bool IsLibraryAvailable() {
        try {
        GenericSetString(IntPtr.Zero, 8007, 0, "", 0);
        }
        catch(DllNotFoundException) {
            return (false);
        }
        catch(Exception) {
        }
        return (true);
}
private bool _disposed;
private DelegatingAccessor _accessor;
public String ComponentName;
public String Revision;
/// <summary>
/// The delegates are static and are reassigned by every constructor call. All instances therefore
/// share the binding set by the most recent construction.
/// </summary>
public static CreateDelegate CreateHandle;
public static DestroyDelegate DestroyHandle;
public static CheckIndexDelegate CheckIndex;
public static GetIntDelegate GetInt;
public static GetCountDelegate GetCount;
public static GetSmallIntDelegate GetSmallInt;
public static GetInt64Delegate GetInt64;
public static GetBoolDelegate GetBool;
public static GetStringDelegate GetString;
public static GetHandleDelegate GetHandle;
public static GetBufferDelegate GetBuffer;
public static SetIntDelegate SetInt;
public static SetCountDelegate SetCount;
public static SetSizeDelegate SetSize;
public static SetObjectDelegate SetObject;
public static SetInt64Delegate SetInt64;
public static SetBoolDelegate SetBool;
public static SetStringDelegate SetString;
public static SetUnicodeStringDelegate SetUnicodeString;
public static SetHandleDelegate SetHandle;
public static InvokeMethodDelegate InvokeMethod;
public static EventStringDelegate EventString;
public static UnicodeEventStringDelegate UnicodeEventString;
public static GetLastErrorCodeDelegate GetLastErrorCode;
public static GetLastErrorDelegate GetLastError;
public static SetLastErrorAndCodeDelegate SetLastErrorAndCode;
public static GetEventErrorCodeDelegate GetEventErrorCode;
public static GetEventErrorDelegate GetEventError;
public static SetEventErrorAndCodeDelegate SetEventErrorAndCode;
        /// <summary>
        /// Disposes native resources and suppresses the finalizer so cleanup does not run twice.
        /// </summary>
        public void Dispose()
        {
            _Jh(true);
            GC.SuppressFinalize(this);
        }
/// <summary>
/// The handle points at a 32-bit id, and the stream is looked up by that id.
/// </summary>
internal Stream GetStreamByHandle(IntPtr handle) {
            return (GetStreamById(Marshal.ReadInt32(handle)));
        }
/// <summary>
/// Returns null for an unregistered id instead of throwing.
/// </summary>
internal Stream GetStreamById(int id) {
            Stream stream = null;
            _streams.TryGetValue(id, out stream);
            return (stream);
        }
private System.Collections.Generic.Dictionary<int, System.IO.Stream> _streams;
        /// <summary>
        /// The OS check is cached on first use. The cache is static, so every instance shares the
        /// same answer.
        /// </summary>
        private static bool IsNonWindows() {
            if (!_isNonWindows.HasValue) {
                _isNonWindows = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
            }
            return (_isNonWindows.Value);
        }
private static bool? _isNonWindows;
/// <summary>
/// Entry point the native library calls for every event and stream request. The context pointer is
/// the GCHandle made in the constructor, so it resolves back to this instance. The return value is
/// the pending event error code, which is how a handler's failure is reported back to native code.
/// </summary>
internal unsafe static int DispatchCallback(IntPtr context,int eventId,int paramCount,IntPtr* parameters,int* sizes) {
            CacheClient client;
            GCHandle handle;
            handle = GCHandle.FromIntPtr(context);
            client = (CacheClient)handle.Target;
            // If the instance has been collected or has no sink, the event is acknowledged with 0
            // and nothing is dispatched.
            if((client == null) || (client._sink == null)) {
                return (0);
            }
            // Affinity brackets the handler call so the runtime keeps the managed thread on the
            // current OS thread while native code waits on it. The matching EndThreadAffinity
            // runs on every path, and an exception becomes the event error.
            Thread.BeginThreadAffinity();
            try {
	        // Native event ids start at 1, so subtracting 1 maps id 1 to case 0 (FireBeforeFlush)
	        // up to id 10 (FireWriteData). Any other id falls through to the stream range.
	        switch(eventId - 1) {
                case 0:
                    client._sink.FireBeforeFlush(paramCount, parameters, sizes);
                    break;
                case 1:
                    client._sink.FireBeforePurge(paramCount, parameters, sizes);
                    break;
                case 2:
                    client._sink.FireEndCleanup(paramCount, parameters, sizes);
                    break;
                case 3:
                    client._sink.FireError(paramCount, parameters, sizes);
                    break;
                case 4:
                    client._sink.FireLog(paramCount, parameters, sizes);
                    break;
                case 5:
                    client._sink.FireProgress(paramCount, parameters, sizes);
                    break;
                case 6:
                    client._sink.FireReadData(paramCount, parameters, sizes);
                    break;
                case 7:
                    client._sink.FireStartCleanup(paramCount, parameters, sizes);
                    break;
                case 8:
                    client._sink.FireStatus(paramCount, parameters, sizes);
                    break;
                case 9:
                    client._sink.FireWriteData(paramCount, parameters, sizes);
                    break;
                default:
                {
                    // Stream requests use ids from 500 upward: 500 read, 501 write, 502 seek, 503
                    // flush, 504 close, 505 ignored, 506 length. Ids outside both ranges do
                    // nothing.
                    switch(eventId - 500) {
				    case 0:
					    // parameters[0] points at a 32-bit stream id that is looked up in
					    // _streams. An unknown id gives null, and every case here except close
					    // uses the result without a null check.
					    Stream readStream = client.GetStreamByHandle(parameters[0]);
		                // sizes[1] arrives as the capacity of the native buffer and leaves as the
		                // number of bytes actually read. For example, a 4096-byte buffer with 100
		                // bytes left gives Read 100, and sizes[1] becomes 100.
		                int cbOut = sizes[1];
                        byte[] bbOut = new byte[cbOut];
						cbOut = readStream.Read(bbOut, 0, cbOut);
						// The whole managed array is copied out, not just the bytes read. This
						// stays within bounds because the array length equals the capacity the
						// caller gave.
						Marshal.Copy(bbOut, 0, parameters[1], bbOut.Length);
						sizes[1] = cbOut;
					    break;
				    case 1:
					    Stream writeStream = client.GetStreamByHandle(parameters[0]);
                        int cbIn = sizes[1];
                        byte[] bbIn = new byte[cbIn];
						// The native buffer is copied into managed memory first, because
						// Stream.Write needs a byte array. sizes[1] is then set to the full count,
						// since Write has no partial result.
						Marshal.Copy(parameters[1], bbIn, 0, sizes[1]);
						writeStream.Write(bbIn, 0, cbIn);
						sizes[1] = cbIn;
					    break;
				    case 2:
					    Stream seekStream = client.GetStreamByHandle(parameters[0]);
					    // The seek offset is read as 64 bits from the slot in parameters[1], and
					    // the origin as a 32-bit value cast straight to SeekOrigin. The new
					    // position is written back to the same slot as a 64-bit value.
					    long llPos = Marshal.ReadInt64(parameters[1]);
					    SeekOrigin whence = (SeekOrigin)Marshal.ReadInt32(parameters[2]);
						Marshal.WriteInt64(parameters[1], seekStream.Seek(llPos, whence));
					    break;
				    case 3:
					    Stream flushStream = client.GetStreamByHandle(parameters[0]);
						flushStream.Flush();
					    break;
				    case 4:
					    Stream closeStream = client.GetStreamByHandle(parameters[0]);
					    // Close is the only stream case that tolerates a missing stream, so
					    // closing an id that is not registered does nothing.
					    if(closeStream != null) {
						    closeStream.Close();
						}
					    break;
				    case 5:
					    break;
				    case 6:
					    Stream lengthStream = client.GetStreamByHandle(parameters[0]);
					    long res = lengthStream.Length;
						// Like the seek result, the length is written back as a 64-bit value.
						Marshal.WriteInt64(parameters[1], res);
					    break;
			        }
			        break;
                }
	        }
            } catch (Exception ex) {
                client.SetEventError(ex as ConnectorException ?? new ConnectorException(-1, ex.Message));
            } finally {
                Thread.EndThreadAffinity();
            }
            // The value returned to native code is whatever event error is set on the handle after
            // the handler ran; 0 means success.
            int result = client.GetEventErrorCodeValue(client._handle);
            return (result);
        }
/// <summary>
/// Returns the body name of the native object's encoding, or null when there is no native object or
/// the code page is unknown. On non-Windows platforms a value of 0 from property 8000 becomes code
/// page 28591. Every exception from GetEncoding is swallowed.
/// </summary>
internal unsafe String GetEncodingName() {
            if(_handle == IntPtr.Zero) {
                return (null);
            }
            try {
                int rc = GetInt(_handle, 8000, 0, 0, null);
                if((rc == 0) && (IsNonWindows())) {
                    rc = 28591;
                }
                return (System.Text.Encoding.GetEncoding(rc).BodyName);
            }
            catch {
            }
            return (null);
        }
/// <summary>
/// The getter reads property 8001 and then checks the last-error code, because the string getter
/// returns no status of its own. A nonzero code is thrown as a ConnectorException carrying the
/// native text.
/// </summary>
internal unsafe String GetErrorMessage() {
            if(_handle == IntPtr.Zero) {
                return (null);
            }
            IntPtr value = GetString(_handle, 8001, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            // The string is converted as ANSI on every platform.
            System.String retval = (System.String)Marshal.PtrToStringAnsi(value);
            return (retval);
        }
/// <summary>
/// Ignored when there is no native object. A nonzero return from the setter is thrown together with
/// the native error text.
/// </summary>
internal void SetErrorMessage(System.String value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetString(_handle, 8001, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
/// <summary>
/// All property accessors below follow one rule. With no native object, a getter returns the
/// default (false, 0 or "") and a setter does nothing. Otherwise a getter checks the last-error
/// code after the call and a setter checks its return code, and any nonzero value is thrown as a
/// ConnectorException.
/// </summary>
internal unsafe bool ReadFlag1() {
            if(_handle == IntPtr.Zero) {
                return (false);
            }
            bool value = GetBool(_handle, 1, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteFlag1(bool value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetBool(_handle, 1, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe bool ReadFlag2() {
            if(_handle == IntPtr.Zero) {
                return (false);
            }
            bool value = GetBool(_handle, 2, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteFlag2(bool value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetBool(_handle, 2, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
/// <summary>
/// Text properties use two ids. On non-Windows the plain id is read and decoded as ANSI. On Windows
/// the id plus 10000 is read and decoded as UTF-16, so 3 becomes 10003.
/// </summary>
internal unsafe String ReadString3() {
            if(_handle == IntPtr.Zero) {
                return ("");
            }
            IntPtr data = IsNonWindows() ? GetString(_handle, 3, 0, 0, null) : GetHandle(_handle, 10003, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (IsNonWindows() ? Marshal.PtrToStringAnsi(data) : Marshal.PtrToStringUni(data));
        }
internal void WriteString3(System.String value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            // The write side picks the same id as the read side: the plain id as an ANSI string on
            // non-Windows, the id plus 10000 as a Unicode string on Windows.
            int code = IsNonWindows() ? SetString(_handle, 3, 0, value, 0) : SetUnicodeString(_handle, 10003, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe String ReadString4() {
            if(_handle == IntPtr.Zero) {
                return ("");
            }
            // Same id rule as property 3: 4 on non-Windows, 10004 on Windows.
            IntPtr data = IsNonWindows() ? GetString(_handle, 4, 0, 0, null) : GetHandle(_handle, 10004, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (IsNonWindows() ? Marshal.PtrToStringAnsi(data) : Marshal.PtrToStringUni(data));
        }
internal void WriteString4(System.String value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = IsNonWindows() ? SetString(_handle, 4, 0, value, 0) : SetUnicodeString(_handle, 10004, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe int ReadInt5() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            int value = GetInt(_handle, 5, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteInt5(int value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetInt(_handle, 5, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe bool ReadFlag6() {
            if(_handle == IntPtr.Zero) {
                return (false);
            }
            bool value = GetBool(_handle, 6, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteFlag6(bool value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetBool(_handle, 6, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe int ReadInt7() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            int value = GetInt(_handle, 7, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteInt7(int value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetInt(_handle, 7, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe int ReadInt8() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            int value = GetInt(_handle, 8, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteInt8(int value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetInt(_handle, 8, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe int ReadInt9() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            int value = GetInt(_handle, 9, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteInt9(int value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetInt(_handle, 9, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe int ReadInt10() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            // Property 10 is read through the count getter rather than the int getter. The setter
            // uses the matching count setter, and both pairs must stay matched.
            int value = GetCount(_handle, 10, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteInt10(int value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetCount(_handle, 10, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe bool ReadFlag11() {
            if(_handle == IntPtr.Zero) {
                return (false);
            }
            bool value = GetBool(_handle, 11, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteFlag11(bool value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetBool(_handle, 11, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
/// <summary>
/// 64-bit properties come back through the out pointer, not the return value. The return value is
/// ignored, and errors are detected only through the last-error code.
/// </summary>
internal unsafe long  ReadInt64_12() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            long value = 0;
            // value starts at 0, so a call that writes nothing still returns 0 unless an error
            // code is set.
            GetInt64(_handle, 12, 0, 0, &value);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        	return (value);
        }
internal void WriteInt64_12(long  value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            // The 64-bit value is passed by reference because the native setter takes a pointer to
            // it.
            int code = SetInt64(_handle, 12, 0, ref value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe int ReadInt13() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            // Count property: uses the count getter and setter, like property 10.
            int value = GetCount(_handle, 13, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteInt13(int value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetCount(_handle, 13, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe bool ReadFlag14() {
            if(_handle == IntPtr.Zero) {
                return (false);
            }
            bool value = GetBool(_handle, 14, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteFlag14(bool value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetBool(_handle, 14, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe int ReadInt15() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            int value = GetInt(_handle, 15, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteInt15(int value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetInt(_handle, 15, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe int ReadInt16() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            int value = GetInt(_handle, 16, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteInt16(int value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetInt(_handle, 16, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe int ReadInt17() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            // Count property, like 10 and 13.
            int value = GetCount(_handle, 17, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteInt17(int value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetCount(_handle, 17, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe int ReadInt18() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            int value = GetInt(_handle, 18, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteInt18(int value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetInt(_handle, 18, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe int ReadInt19() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            int value = GetInt(_handle, 19, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteInt19(int value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetInt(_handle, 19, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe int ReadInt20() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            int value = GetInt(_handle, 20, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteInt20(int value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetInt(_handle, 20, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe int ReadInt21() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            // Count property, like 10, 13 and 17.
            int value = GetCount(_handle, 21, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteInt21(int value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetCount(_handle, 21, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe long  ReadInt64_22() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            long value = 0;
            GetInt64(_handle, 22, 0, 0, &value);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        	return (value);
        }
internal void WriteInt64_22(long  value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetInt64(_handle, 22, 0, ref value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe String ReadString23() {
            if(_handle == IntPtr.Zero) {
                return ("");
            }
            // Same id rule: 23 on non-Windows, 10023 on Windows.
            IntPtr data = IsNonWindows() ? GetString(_handle, 23, 0, 0, null) : GetHandle(_handle, 10023, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (IsNonWindows() ? Marshal.PtrToStringAnsi(data) : Marshal.PtrToStringUni(data));
        }
internal void WriteString23(System.String value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = IsNonWindows() ? SetString(_handle, 23, 0, value, 0) : SetUnicodeString(_handle, 10023, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe int ReadInt24() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            int value = GetInt(_handle, 24, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteInt24(int value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetInt(_handle, 24, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe long  ReadInt64_25() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            long value = 0;
            GetInt64(_handle, 25, 0, 0, &value);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        	return (value);
        }
internal void WriteInt64_25(long  value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetInt64(_handle, 25, 0, ref value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe long  ReadInt64_26() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            long value = 0;
            GetInt64(_handle, 26, 0, 0, &value);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        	return (value);
        }
internal void WriteInt64_26(long  value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetInt64(_handle, 26, 0, ref value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe long  ReadInt64_27() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            long value = 0;
            GetInt64(_handle, 27, 0, 0, &value);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        	return (value);
        }
internal void WriteInt64_27(long  value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetInt64(_handle, 27, 0, ref value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe long  ReadInt64_28() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            long value = 0;
            GetInt64(_handle, 28, 0, 0, &value);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        	return (value);
        }
internal void WriteInt64_28(long  value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetInt64(_handle, 28, 0, ref value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe int ReadInt29() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            int value = GetInt(_handle, 29, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteInt29(int value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetInt(_handle, 29, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
internal unsafe int ReadInt30() {
            if(_handle == IntPtr.Zero) {
                return (0);
            }
            int value = GetInt(_handle, 30, 0, 0, null);
            int code = GetLastErrorCode(_handle);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
            return (value);
        }
internal void WriteInt30(int value) {
            if(_handle == IntPtr.Zero) {
                return;
            }
            int code = SetInt(_handle, 30, 0, value, 0);
            if(code != 0) {
                throw new ConnectorException(code, GetLastErrorText(_handle));
            }
        }
/// <summary>
/// The accessor created at the end of the constructor is the adapter returned here. SetEventAdapter
/// does not replace it.
/// </summary>
internal SnapshotRecord GetEventAdapter() {
            return (_accessor);
        }
internal void SetEventAdapter(SnapshotRecord adapter) {
        }
    }
}

#pragma warning restore 1591
