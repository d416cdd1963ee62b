using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using cbf220X;

namespace callback.CydaVik
{
public partial class Cbfilter : System.ComponentModel.Component, IFilterEvents
{
	private App.RecordLists.FilterHandle obj;
	private OnAfterCanFileBeDeletedHandler onAfterCanFileBeDeleted;
	private OnAfterCleanupFileHandler onAfterCleanupFile;
	private OnAfterCloseEnumerationHandler onAfterCloseEnumeration;
	private OnAfterCloseFileHandler onAfterCloseFile;
	private OnAfterCreateFileHandler onAfterCreateFile;
	private OnAfterCreateHardLinkHandler onAfterCreateHardLink;
	private OnAfterDeleteFileHandler onAfterDeleteFile;
	private OnAfterDeleteReparsePointHandler onAfterDeleteReparsePoint;
	private OnAfterEnumerateDirectoryHandler onAfterEnumerateDirectory;
	private OnAfterFilterAttachToVolumeHandler onAfterFilterAttachToVolume;
	private OnAfterFilterDetachFromVolumeHandler onAfterFilterDetachFromVolume;
	private OnAfterFsctlHandler onAfterFsctl;
	private OnAfterGetFileSecurityHandler onAfterGetFileSecurity;
	private OnAfterGetFileSizesHandler onAfterGetFileSizes;
	private OnAfterGetReparsePointHandler onAfterGetReparsePoint;
	private OnAfterIoctlHandler onAfterIoctl;
	private OnAfterLockHandler onAfterLock;
	private OnAfterOpenFileHandler onAfterOpenFile;
	private OnAfterQueryEaHandler onAfterQueryEa;
	private OnAfterQueryFileInfoHandler onAfterQueryFileInfo;
	private OnAfterReadFileHandler onAfterReadFile;
	private OnAfterRenameOrMoveFileHandler onAfterRenameOrMoveFile;
	private OnAfterSetAllocationSizeHandler onAfterSetAllocationSize;
	private OnAfterSetEaHandler onAfterSetEa;
	private OnAfterSetFileAttributesHandler onAfterSetFileAttributes;
	private OnAfterSetFileInfoHandler onAfterSetFileInfo;
	private OnAfterSetFileSecurityHandler onAfterSetFileSecurity;
	private OnAfterSetFileSizeHandler onAfterSetFileSize;
	private OnAfterSetReparsePointHandler onAfterSetReparsePoint;
	private OnAfterUnlockAllHandler onAfterUnlockAll;
	private OnAfterUnlockAllByKeyHandler onAfterUnlockAllByKey;
	private OnAfterUnlockSingleHandler onAfterUnlockSingle;
	private OnAfterWriteFileHandler onAfterWriteFile;
	private OnBeforeCanFileBeDeletedHandler onBeforeCanFileBeDeleted;
	private OnBeforeCleanupFileHandler onBeforeCleanupFile;
	private OnBeforeCloseFileHandler onBeforeCloseFile;
	private OnBeforeCreateFileHandler onBeforeCreateFile;
	private OnBeforeCreateHardLinkHandler onBeforeCreateHardLink;
	private OnBeforeDeleteFileHandler onBeforeDeleteFile;
	private OnBeforeDeleteReparsePointHandler onBeforeDeleteReparsePoint;
	private OnBeforeEnumerateDirectoryHandler onBeforeEnumerateDirectory;
	private OnBeforeFilterAttachToVolumeHandler onBeforeFilterAttachToVolume;
	private OnBeforeFsctlHandler onBeforeFsctl;
	private OnBeforeGetFileSecurityHandler onBeforeGetFileSecurity;
	private OnBeforeGetReparsePointHandler onBeforeGetReparsePoint;
	private OnBeforeIoctlHandler onBeforeIoctl;
	private OnBeforeLockHandler onBeforeLock;
	private OnBeforeOpenFileHandler onBeforeOpenFile;
	private OnBeforeQueryEaHandler onBeforeQueryEa;
	private OnBeforeQueryFileInfoHandler onBeforeQueryFileInfo;
	private OnBeforeReadFileHandler onBeforeReadFile;
	private OnBeforeRenameOrMoveFileHandler onBeforeRenameOrMoveFile;
	private OnBeforeSetAllocationSizeHandler onBeforeSetAllocationSize;
	private OnBeforeSetEaHandler onBeforeSetEa;
	private OnBeforeSetFileAttributesHandler onBeforeSetFileAttributes;
	private OnBeforeSetFileInfoHandler onBeforeSetFileInfo;
	private OnBeforeSetFileSecurityHandler onBeforeSetFileSecurity;
	private OnBeforeSetFileSizeHandler onBeforeSetFileSize;
	private OnBeforeSetReparsePointHandler onBeforeSetReparsePoint;
	private OnBeforeUnlockAllHandler onBeforeUnlockAll;
	private OnBeforeUnlockAllByKeyHandler onBeforeUnlockAllByKey;
	private OnBeforeUnlockSingleHandler onBeforeUnlockSingle;
	private OnBeforeWriteFileHandler onBeforeWriteFile;
	private OnCleanupContextHandler onCleanupContext;
	private OnErrorHandler onError;
	private OnFilterStartHandler onFilterStart;
	private OnFilterStopHandler onFilterStop;
	private OnNotifyCanFileBeDeletedHandler onNotifyCanFileBeDeleted;
	private OnNotifyCleanupFileHandler onNotifyCleanupFile;
	private OnNotifyCloseFileHandler onNotifyCloseFile;
	private OnNotifyCreateFileHandler onNotifyCreateFile;
	private OnNotifyCreateHardLinkHandler onNotifyCreateHardLink;
	private OnNotifyDeleteFileHandler onNotifyDeleteFile;
	private OnNotifyDeleteReparsePointHandler onNotifyDeleteReparsePoint;
	private OnNotifyEnumerateDirectoryHandler onNotifyEnumerateDirectory;
	private OnNotifyFilterAttachToVolumeHandler onNotifyFilterAttachToVolume;
	private OnNotifyFilterDetachFromVolumeHandler onNotifyFilterDetachFromVolume;
	private OnNotifyFsctlHandler onNotifyFsctl;
	private OnNotifyGetFileSecurityHandler onNotifyGetFileSecurity;
	private OnNotifyGetFileSizesHandler onNotifyGetFileSizes;
	private OnNotifyGetReparsePointHandler onNotifyGetReparsePoint;
	private OnNotifyIoctlHandler onNotifyIoctl;
	private OnNotifyLockHandler onNotifyLock;
	private OnNotifyOpenFileHandler onNotifyOpenFile;
	private OnNotifyQueryEaHandler onNotifyQueryEa;
	private OnNotifyQueryFileInfoHandler onNotifyQueryFileInfo;
	private OnNotifyReadFileHandler onNotifyReadFile;
	private OnNotifyRenameOrMoveFileHandler onNotifyRenameOrMoveFile;
	private OnNotifySetAllocationSizeHandler onNotifySetAllocationSize;
	private OnNotifySetEaHandler onNotifySetEa;
	private OnNotifySetFileAttributesHandler onNotifySetFileAttributes;
	private OnNotifySetFileInfoHandler onNotifySetFileInfo;
	private OnNotifySetFileSecurityHandler onNotifySetFileSecurity;
	private OnNotifySetFileSizeHandler onNotifySetFileSize;
	private OnNotifySetReparsePointHandler onNotifySetReparsePoint;
	private OnNotifyUnlockAllHandler onNotifyUnlockAll;
	private OnNotifyUnlockAllByKeyHandler onNotifyUnlockAllByKey;
	private OnNotifyUnlockSingleHandler onNotifyUnlockSingle;
	private OnNotifyWriteFileHandler onNotifyWriteFile;
	private OnReparseFileNameHandler onReparseFileName;
	private OnReparseWithTagHandler onReparseWithTag;
	private OnWorkerThreadCreationHandler onWorkerThreadCreation;
	private OnWorkerThreadTerminationHandler onWorkerThreadTermination;
	private CbfilterAfterCanFileBeDeletedEventArgsPool cbfilterAfterCanFileBeDeletedEventArgsPool = new CbfilterAfterCanFileBeDeletedEventArgsPool();
	private CbfilterAfterCleanupFileEventArgsPool cbfilterAfterCleanupFileEventArgsPool = new CbfilterAfterCleanupFileEventArgsPool();
	private CbfilterAfterCloseEnumerationEventArgsPool cbfilterAfterCloseEnumerationEventArgsPool = new CbfilterAfterCloseEnumerationEventArgsPool();
	private CbfilterAfterCloseFileEventArgsPool cbfilterAfterCloseFileEventArgsPool = new CbfilterAfterCloseFileEventArgsPool();
	private CbfilterAfterCreateFileEventArgsPool cbfilterAfterCreateFileEventArgsPool = new CbfilterAfterCreateFileEventArgsPool();
	private CbfilterAfterCreateHardLinkEventArgsPool cbfilterAfterCreateHardLinkEventArgsPool = new CbfilterAfterCreateHardLinkEventArgsPool();
	private CbfilterAfterDeleteFileEventArgsPool cbfilterAfterDeleteFileEventArgsPool = new CbfilterAfterDeleteFileEventArgsPool();
	private CbfilterAfterDeleteReparsePointEventArgsPool cbfilterAfterDeleteReparsePointEventArgsPool = new CbfilterAfterDeleteReparsePointEventArgsPool();
	private CbfilterAfterEnumerateDirectoryEventArgsPool cbfilterAfterEnumerateDirectoryEventArgsPool = new CbfilterAfterEnumerateDirectoryEventArgsPool();
	private CbfilterAfterFilterAttachToVolumeEventArgsPool cbfilterAfterFilterAttachToVolumeEventArgsPool = new CbfilterAfterFilterAttachToVolumeEventArgsPool();
	private CbfilterAfterFilterDetachFromVolumeEventArgsPool cbfilterAfterFilterDetachFromVolumeEventArgsPool = new CbfilterAfterFilterDetachFromVolumeEventArgsPool();
	private CbfilterAfterFsctlEventArgsPool cbfilterAfterFsctlEventArgsPool = new CbfilterAfterFsctlEventArgsPool();
	private CbfilterAfterGetFileSecurityEventArgsPool cbfilterAfterGetFileSecurityEventArgsPool = new CbfilterAfterGetFileSecurityEventArgsPool();
	private CbfilterAfterGetFileSizesEventArgsPool cbfilterAfterGetFileSizesEventArgsPool = new CbfilterAfterGetFileSizesEventArgsPool();
	private CbfilterAfterGetReparsePointEventArgsPool cbfilterAfterGetReparsePointEventArgsPool = new CbfilterAfterGetReparsePointEventArgsPool();
	private CbfilterAfterIoctlEventArgsPool cbfilterAfterIoctlEventArgsPool = new CbfilterAfterIoctlEventArgsPool();
	private CbfilterAfterLockEventArgsPool cbfilterAfterLockEventArgsPool = new CbfilterAfterLockEventArgsPool();
	private CbfilterAfterOpenFileEventArgsPool cbfilterAfterOpenFileEventArgsPool = new CbfilterAfterOpenFileEventArgsPool();
	private CbfilterAfterQueryEaEventArgsPool cbfilterAfterQueryEaEventArgsPool = new CbfilterAfterQueryEaEventArgsPool();
	private CbfilterAfterQueryFileInfoEventArgsPool cbfilterAfterQueryFileInfoEventArgsPool = new CbfilterAfterQueryFileInfoEventArgsPool();
	private CbfilterAfterReadFileEventArgsPool cbfilterAfterReadFileEventArgsPool = new CbfilterAfterReadFileEventArgsPool();
	private CbfilterAfterRenameOrMoveFileEventArgsPool cbfilterAfterRenameOrMoveFileEventArgsPool = new CbfilterAfterRenameOrMoveFileEventArgsPool();
	private CbfilterAfterSetAllocationSizeEventArgsPool cbfilterAfterSetAllocationSizeEventArgsPool = new CbfilterAfterSetAllocationSizeEventArgsPool();
	private CbfilterAfterSetEaEventArgsPool cbfilterAfterSetEaEventArgsPool = new CbfilterAfterSetEaEventArgsPool();
	private CbfilterAfterSetFileAttributesEventArgsPool cbfilterAfterSetFileAttributesEventArgsPool = new CbfilterAfterSetFileAttributesEventArgsPool();
	private CbfilterAfterSetFileInfoEventArgsPool cbfilterAfterSetFileInfoEventArgsPool = new CbfilterAfterSetFileInfoEventArgsPool();
	private CbfilterAfterSetFileSecurityEventArgsPool cbfilterAfterSetFileSecurityEventArgsPool = new CbfilterAfterSetFileSecurityEventArgsPool();
	private CbfilterAfterSetFileSizeEventArgsPool cbfilterAfterSetFileSizeEventArgsPool = new CbfilterAfterSetFileSizeEventArgsPool();
	private CbfilterAfterSetReparsePointEventArgsPool cbfilterAfterSetReparsePointEventArgsPool = new CbfilterAfterSetReparsePointEventArgsPool();
	private CbfilterAfterUnlockAllEventArgsPool cbfilterAfterUnlockAllEventArgsPool = new CbfilterAfterUnlockAllEventArgsPool();
	private CbfilterAfterUnlockAllByKeyEventArgsPool cbfilterAfterUnlockAllByKeyEventArgsPool = new CbfilterAfterUnlockAllByKeyEventArgsPool();
	private CbfilterAfterUnlockSingleEventArgsPool cbfilterAfterUnlockSingleEventArgsPool = new CbfilterAfterUnlockSingleEventArgsPool();
	private CbfilterAfterWriteFileEventArgsPool cbfilterAfterWriteFileEventArgsPool = new CbfilterAfterWriteFileEventArgsPool();
	private CbfilterBeforeCanFileBeDeletedEventArgsPool cbfilterBeforeCanFileBeDeletedEventArgsPool = new CbfilterBeforeCanFileBeDeletedEventArgsPool();
	private CbfilterBeforeCleanupFileEventArgsPool cbfilterBeforeCleanupFileEventArgsPool = new CbfilterBeforeCleanupFileEventArgsPool();
	private CbfilterBeforeCloseFileEventArgsPool cbfilterBeforeCloseFileEventArgsPool = new CbfilterBeforeCloseFileEventArgsPool();
	private CbfilterBeforeCreateFileEventArgsPool cbfilterBeforeCreateFileEventArgsPool = new CbfilterBeforeCreateFileEventArgsPool();
	private CbfilterBeforeCreateHardLinkEventArgsPool cbfilterBeforeCreateHardLinkEventArgsPool = new CbfilterBeforeCreateHardLinkEventArgsPool();
	private CbfilterBeforeDeleteFileEventArgsPool cbfilterBeforeDeleteFileEventArgsPool = new CbfilterBeforeDeleteFileEventArgsPool();
	private CbfilterBeforeDeleteReparsePointEventArgsPool cbfilterBeforeDeleteReparsePointEventArgsPool = new CbfilterBeforeDeleteReparsePointEventArgsPool();
	private CbfilterBeforeEnumerateDirectoryEventArgsPool cbfilterBeforeEnumerateDirectoryEventArgsPool = new CbfilterBeforeEnumerateDirectoryEventArgsPool();
	private CbfilterBeforeFilterAttachToVolumeEventArgsPool cbfilterBeforeFilterAttachToVolumeEventArgsPool = new CbfilterBeforeFilterAttachToVolumeEventArgsPool();
	private CbfilterBeforeFsctlEventArgsPool cbfilterBeforeFsctlEventArgsPool = new CbfilterBeforeFsctlEventArgsPool();
	private CbfilterBeforeGetFileSecurityEventArgsPool cbfilterBeforeGetFileSecurityEventArgsPool = new CbfilterBeforeGetFileSecurityEventArgsPool();
	private CbfilterBeforeGetReparsePointEventArgsPool cbfilterBeforeGetReparsePointEventArgsPool = new CbfilterBeforeGetReparsePointEventArgsPool();
	private CbfilterBeforeIoctlEventArgsPool cbfilterBeforeIoctlEventArgsPool = new CbfilterBeforeIoctlEventArgsPool();
	private CbfilterBeforeLockEventArgsPool cbfilterBeforeLockEventArgsPool = new CbfilterBeforeLockEventArgsPool();
	private CbfilterBeforeOpenFileEventArgsPool cbfilterBeforeOpenFileEventArgsPool = new CbfilterBeforeOpenFileEventArgsPool();
	private CbfilterBeforeQueryEaEventArgsPool cbfilterBeforeQueryEaEventArgsPool = new CbfilterBeforeQueryEaEventArgsPool();
	private CbfilterBeforeQueryFileInfoEventArgsPool cbfilterBeforeQueryFileInfoEventArgsPool = new CbfilterBeforeQueryFileInfoEventArgsPool();
	private CbfilterBeforeReadFileEventArgsPool cbfilterBeforeReadFileEventArgsPool = new CbfilterBeforeReadFileEventArgsPool();
	private CbfilterBeforeRenameOrMoveFileEventArgsPool cbfilterBeforeRenameOrMoveFileEventArgsPool = new CbfilterBeforeRenameOrMoveFileEventArgsPool();
	private CbfilterBeforeSetAllocationSizeEventArgsPool cbfilterBeforeSetAllocationSizeEventArgsPool = new CbfilterBeforeSetAllocationSizeEventArgsPool();
	private CbfilterBeforeSetEaEventArgsPool cbfilterBeforeSetEaEventArgsPool = new CbfilterBeforeSetEaEventArgsPool();
	private CbfilterBeforeSetFileAttributesEventArgsPool cbfilterBeforeSetFileAttributesEventArgsPool = new CbfilterBeforeSetFileAttributesEventArgsPool();
	private CbfilterBeforeSetFileInfoEventArgsPool cbfilterBeforeSetFileInfoEventArgsPool = new CbfilterBeforeSetFileInfoEventArgsPool();
	private CbfilterBeforeSetFileSecurityEventArgsPool cbfilterBeforeSetFileSecurityEventArgsPool = new CbfilterBeforeSetFileSecurityEventArgsPool();
	private CbfilterBeforeSetFileSizeEventArgsPool cbfilterBeforeSetFileSizeEventArgsPool = new CbfilterBeforeSetFileSizeEventArgsPool();
	private CbfilterBeforeSetReparsePointEventArgsPool cbfilterBeforeSetReparsePointEventArgsPool = new CbfilterBeforeSetReparsePointEventArgsPool();
	private CbfilterBeforeUnlockAllEventArgsPool cbfilterBeforeUnlockAllEventArgsPool = new CbfilterBeforeUnlockAllEventArgsPool();
	private CbfilterBeforeUnlockAllByKeyEventArgsPool cbfilterBeforeUnlockAllByKeyEventArgsPool = new CbfilterBeforeUnlockAllByKeyEventArgsPool();
	private CbfilterBeforeUnlockSingleEventArgsPool cbfilterBeforeUnlockSingleEventArgsPool = new CbfilterBeforeUnlockSingleEventArgsPool();
	private CbfilterBeforeWriteFileEventArgsPool cbfilterBeforeWriteFileEventArgsPool = new CbfilterBeforeWriteFileEventArgsPool();
	private CbfilterCleanupContextEventArgsPool cbfilterCleanupContextEventArgsPool = new CbfilterCleanupContextEventArgsPool();
	private CbfilterErrorEventArgsPool cbfilterErrorEventArgsPool = new CbfilterErrorEventArgsPool();
	private CbfilterFilterStartEventArgsPool cbfilterFilterStartEventArgsPool = new CbfilterFilterStartEventArgsPool();
	private CbfilterFilterStopEventArgsPool cbfilterFilterStopEventArgsPool = new CbfilterFilterStopEventArgsPool();
	private CbfilterNotifyCanFileBeDeletedEventArgsPool cbfilterNotifyCanFileBeDeletedEventArgsPool = new CbfilterNotifyCanFileBeDeletedEventArgsPool();
	private CbfilterNotifyCleanupFileEventArgsPool cbfilterNotifyCleanupFileEventArgsPool = new CbfilterNotifyCleanupFileEventArgsPool();
	private CbfilterNotifyCloseFileEventArgsPool cbfilterNotifyCloseFileEventArgsPool = new CbfilterNotifyCloseFileEventArgsPool();
	private CbfilterNotifyCreateFileEventArgsPool cbfilterNotifyCreateFileEventArgsPool = new CbfilterNotifyCreateFileEventArgsPool();
	private CbfilterNotifyCreateHardLinkEventArgsPool cbfilterNotifyCreateHardLinkEventArgsPool = new CbfilterNotifyCreateHardLinkEventArgsPool();
	private CbfilterNotifyDeleteFileEventArgsPool cbfilterNotifyDeleteFileEventArgsPool = new CbfilterNotifyDeleteFileEventArgsPool();
	private CbfilterNotifyDeleteReparsePointEventArgsPool cbfilterNotifyDeleteReparsePointEventArgsPool = new CbfilterNotifyDeleteReparsePointEventArgsPool();
	private CbfilterNotifyEnumerateDirectoryEventArgsPool cbfilterNotifyEnumerateDirectoryEventArgsPool = new CbfilterNotifyEnumerateDirectoryEventArgsPool();
	private CbfilterNotifyFilterAttachToVolumeEventArgsPool cbfilterNotifyFilterAttachToVolumeEventArgsPool = new CbfilterNotifyFilterAttachToVolumeEventArgsPool();
	private CbfilterNotifyFilterDetachFromVolumeEventArgsPool cbfilterNotifyFilterDetachFromVolumeEventArgsPool = new CbfilterNotifyFilterDetachFromVolumeEventArgsPool();
	private CbfilterNotifyFsctlEventArgsPool cbfilterNotifyFsctlEventArgsPool = new CbfilterNotifyFsctlEventArgsPool();
	private CbfilterNotifyGetFileSecurityEventArgsPool cbfilterNotifyGetFileSecurityEventArgsPool = new CbfilterNotifyGetFileSecurityEventArgsPool();
	private CbfilterNotifyGetFileSizesEventArgsPool cbfilterNotifyGetFileSizesEventArgsPool = new CbfilterNotifyGetFileSizesEventArgsPool();
	private CbfilterNotifyGetReparsePointEventArgsPool cbfilterNotifyGetReparsePointEventArgsPool = new CbfilterNotifyGetReparsePointEventArgsPool();
	private CbfilterNotifyIoctlEventArgsPool cbfilterNotifyIoctlEventArgsPool = new CbfilterNotifyIoctlEventArgsPool();
	private CbfilterNotifyLockEventArgsPool cbfilterNotifyLockEventArgsPool = new CbfilterNotifyLockEventArgsPool();
	private CbfilterNotifyOpenFileEventArgsPool cbfilterNotifyOpenFileEventArgsPool = new CbfilterNotifyOpenFileEventArgsPool();
	private CbfilterNotifyQueryEaEventArgsPool cbfilterNotifyQueryEaEventArgsPool = new CbfilterNotifyQueryEaEventArgsPool();
	private CbfilterNotifyQueryFileInfoEventArgsPool cbfilterNotifyQueryFileInfoEventArgsPool = new CbfilterNotifyQueryFileInfoEventArgsPool();
	private CbfilterNotifyReadFileEventArgsPool cbfilterNotifyReadFileEventArgsPool = new CbfilterNotifyReadFileEventArgsPool();
	private CbfilterNotifyRenameOrMoveFileEventArgsPool cbfilterNotifyRenameOrMoveFileEventArgsPool = new CbfilterNotifyRenameOrMoveFileEventArgsPool();
	private CbfilterNotifySetAllocationSizeEventArgsPool cbfilterNotifySetAllocationSizeEventArgsPool = new CbfilterNotifySetAllocationSizeEventArgsPool();
	private CbfilterNotifySetEaEventArgsPool cbfilterNotifySetEaEventArgsPool = new CbfilterNotifySetEaEventArgsPool();
	private CbfilterNotifySetFileAttributesEventArgsPool cbfilterNotifySetFileAttributesEventArgsPool = new CbfilterNotifySetFileAttributesEventArgsPool();
	private CbfilterNotifySetFileInfoEventArgsPool cbfilterNotifySetFileInfoEventArgsPool = new CbfilterNotifySetFileInfoEventArgsPool();
	private CbfilterNotifySetFileSecurityEventArgsPool cbfilterNotifySetFileSecurityEventArgsPool = new CbfilterNotifySetFileSecurityEventArgsPool();
	private CbfilterNotifySetFileSizeEventArgsPool cbfilterNotifySetFileSizeEventArgsPool = new CbfilterNotifySetFileSizeEventArgsPool();
	private CbfilterNotifySetReparsePointEventArgsPool cbfilterNotifySetReparsePointEventArgsPool = new CbfilterNotifySetReparsePointEventArgsPool();
	private CbfilterNotifyUnlockAllEventArgsPool cbfilterNotifyUnlockAllEventArgsPool = new CbfilterNotifyUnlockAllEventArgsPool();
	private CbfilterNotifyUnlockAllByKeyEventArgsPool cbfilterNotifyUnlockAllByKeyEventArgsPool = new CbfilterNotifyUnlockAllByKeyEventArgsPool();
	private CbfilterNotifyUnlockSingleEventArgsPool cbfilterNotifyUnlockSingleEventArgsPool = new CbfilterNotifyUnlockSingleEventArgsPool();
	private CbfilterNotifyWriteFileEventArgsPool cbfilterNotifyWriteFileEventArgsPool = new CbfilterNotifyWriteFileEventArgsPool();
	private CbfilterReparseFileNameEventArgsPool cbfilterReparseFileNameEventArgsPool = new CbfilterReparseFileNameEventArgsPool();
	private CbfilterReparseWithTagEventArgsPool cbfilterReparseWithTagEventArgsPool = new CbfilterReparseWithTagEventArgsPool();
	private CbfilterWorkerThreadCreationEventArgsPool cbfilterWorkerThreadCreationEventArgsPool = new CbfilterWorkerThreadCreationEventArgsPool();
	private CbfilterWorkerThreadTerminationEventArgsPool cbfilterWorkerThreadTerminationEventArgsPool = new CbfilterWorkerThreadTerminationEventArgsPool();

	private object syncObj;
	private SynchronizationContext invoker;

	#region Class Initialization and Termination

	public Cbfilter() : this(null, null) { }

	public Cbfilter(string rtk) : this(null, rtk) { }

	public Cbfilter(System.ComponentModel.IContainer container) : this(container, null) { }

	/// <summary>Component constructor.</summary>
	/// <param name="container">An IContainer to which this component should be added.</param>
	/// <param name="rtk">A run-time key to instantiate the control with.</param>
	public Cbfilter(System.ComponentModel.IContainer container, string rtk) {
		if (container != null) container.Add(this);
		try {
			syncObj = new object();
			obj = new App.RecordLists.FilterHandle(this, syncObj, rtk);
			obj.SetProductName("CydaVik");
			obj.SetConfigValue("8678");
			// The starting values mirror the DefaultValue attributes of the properties.
			obj.SetAltitude("");
			obj.SetFileFlushingBehavior(0);
			obj.SetFireVolumeEvents(0);
			obj.SetProcessCachedIORequests(false);
			obj.SetProcessFailedRequests(false);
			obj.SetSerializeEvents(0);
			obj.SetTag(0L);
		} catch (cbf220X.FilterException e) {
			throw new CydaVikCbfilterException(e);
		}
	}

	/// <summary>Runtime License setter.</summary>
	/// <remarks>The license to use at runtime.</remarks>
	[Browsable(false)]
	[Category("CBFilter")]
	[Description("Runtime license key (derived automatically from the development license).")]
	[DefaultValue("")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public string RuntimeLicense {
		get {
			// A null license from the core is shown as "" to match the designer's
			// DefaultValue.
			return obj.GetProp8001() ?? "";
		}
		set{
			// The value is passed through without validation in this wrapper.
			obj.SetProp8001(value);
		}
	}

	private void MyDispose() {
		if (obj != null) obj.Dispose();
	}

	protected override void Dispose(bool disposing) {
		try {
			this.MyDispose();
		} finally {
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Writes str into a native buffer without a terminator and returns the length written: bytes
	/// in UTF-8 mode, characters in UTF-16 mode.
	/// </summary>
	private unsafe int StringToSPTRBuf(String str, IntPtr dest, int destLen) {
		if (String.IsNullOrEmpty(str) || dest == IntPtr.Zero) return 0;

		else if (useUTF8()) {
			fixed (char* sptr = str) {
				return System.Text.Encoding.UTF8.GetBytes(sptr, str.Length, (byte*)dest, destLen);
			}
		}

		else {
			if (str.Length > destLen)
				throw new ArgumentException("Cannot marshal string, too large for destination buffer.");

			fixed(char* sptr = str) {
				System.Text.Encoding.Unicode.GetBytes(sptr, str.Length, (byte*)dest, destLen * 2);
				return str.Length;
			}
		}
	}

	private static long DateTimeToFileTime(DateTime dttm) {
		return (dttm.Kind == DateTimeKind.Local || dttm.Year < 1601) && (dttm.Kind != DateTimeKind.Local || dttm.ToUniversalTime().Year < 1601) ?
			0 : dttm.ToFileTimeUtc();
	}

	/// <summary>
	/// Narrow strings off Windows, as the core uses; UTF-16 on Windows.
	/// </summary>
	private static bool? USE_UTF8;
	private bool useUTF8() {
		if (USE_UTF8 == null) {
			USE_UTF8 = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
		}
		return USE_UTF8.Value;
	}
	#endregion

	#region Public events

	[Description("This event fires after the OS marks a file or directory for deletion or removes such a mark.")]
	public event OnAfterCanFileBeDeletedHandler OnAfterCanFileBeDeleted
	{
		add { onAfterCanFileBeDeleted += value; }
		remove { onAfterCanFileBeDeleted -= value; }
	}

	/// <summary>
	/// <br>This event fires after the OS marks a file or directory for deletion or removes such a mark.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterCanFileBeDeleted(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterCanFileBeDeleted != null)
		{
			CbfilterAfterCanFileBeDeletedEventArgs e = cbfilterAfterCanFileBeDeletedEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._RequestType = (int) param[1];
			e._CanDelete = param[2] != IntPtr.Zero;
			e._Status = (int) param[3];
			e._FileContext = param[4];
			e._HandleContext = param[5];
			e._ResultCode = (int) param[6];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterCanFileBeDeleted, e);
				else
					onAfterCanFileBeDeleted(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterCanFileBeDeleted event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[3] = (IntPtr) e._Status;
			param[4] = e._FileContext;
			param[5] = e._HandleContext;
			param[6] = (IntPtr) e._ResultCode;
			cbfilterAfterCanFileBeDeletedEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a file or directory handle is closed.")]
	public event OnAfterCleanupFileHandler OnAfterCleanupFile
	{
		add { onAfterCleanupFile += value; }
		remove { onAfterCleanupFile -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file or directory handle is closed.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterCleanupFile(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterCleanupFile != null)
		{
			CbfilterAfterCleanupFileEventArgs e = cbfilterAfterCleanupFileEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._FileContext = param[1];
			e._HandleContext = param[2];
			e._ResultCode = (int) param[3];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterCleanupFile, e);
				else
					onAfterCleanupFile(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterCleanupFile event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[1] = e._FileContext;
			param[2] = e._HandleContext;
			param[3] = (IntPtr) e._ResultCode;
			cbfilterAfterCleanupFileEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a directory enumeration is closed.")]
	public event OnAfterCloseEnumerationHandler OnAfterCloseEnumeration
	{
		add { onAfterCloseEnumeration += value; }
		remove { onAfterCloseEnumeration -= value; }
	}

	/// <summary>
	/// <br>This event fires after a directory enumeration is closed.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterCloseEnumeration(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterCloseEnumeration != null)
		{
			CbfilterAfterCloseEnumerationEventArgs e = cbfilterAfterCloseEnumerationEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._DirectoryName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._DirectoryContext = param[1];
			e._HandleContext = param[2];
			e._EnumerationContext = param[3];
			e._ResultCode = (int) param[4];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterCloseEnumeration, e);
				else
					onAfterCloseEnumeration(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterCloseEnumeration event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[4] = (IntPtr) e._ResultCode;
			cbfilterAfterCloseEnumerationEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a file or directory is closed.")]
	public event OnAfterCloseFileHandler OnAfterCloseFile
	{
		add { onAfterCloseFile += value; }
		remove { onAfterCloseFile -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file or directory is closed.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterCloseFile(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterCloseFile != null)
		{
			CbfilterAfterCloseFileEventArgs e = cbfilterAfterCloseFileEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._FileContext = param[1];
			e._HandleContext = param[2];
			e._ResultCode = (int) param[3];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterCloseFile, e);
				else
					onAfterCloseFile(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterCloseFile event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[1] = e._FileContext;
			param[2] = e._HandleContext;
			param[3] = (IntPtr) e._ResultCode;
			cbfilterAfterCloseFileEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a file or directory is created.")]
	public event OnAfterCreateFileHandler OnAfterCreateFile
	{
		add { onAfterCreateFile += value; }
		remove { onAfterCreateFile -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file or directory is created.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterCreateFile(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterCreateFile != null)
		{
			CbfilterAfterCreateFileEventArgs e = cbfilterAfterCreateFileEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._ExistingAttributes = (int) param[1];
			e._Isolate = param[2] != IntPtr.Zero;
			e._BackendFileName = useUTF8() ? Marshal.PtrToStringAnsi(param[3]) : Marshal.PtrToStringUni(param[3]);
			e._DesiredAccess = (int) param[4];
			e._Attributes = (int) param[5];
			e._ShareMode = (int) param[6];
			e._Options = (int) param[7];
			e._CreateDisposition = (int) param[8];
			e._SecurityDescriptor = (long) param[9] == 0 ? IntPtr.Zero : new IntPtr((long) param[9]);
			e._Length = (int) param[10];
			e._Status = (int) param[11];
			e._FileContext = param[12];
			e._HandleContext = param[13];
			e._ResultCode = (int) param[14];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterCreateFile, e);
				else
					onAfterCreateFile(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterCreateFile event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[11] = (IntPtr) e._Status;
			param[12] = e._FileContext;
			param[13] = e._HandleContext;
			param[14] = (IntPtr) e._ResultCode;
			cbfilterAfterCreateFileEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a hard link is created.")]
	public event OnAfterCreateHardLinkHandler OnAfterCreateHardLink
	{
		add { onAfterCreateHardLink += value; }
		remove { onAfterCreateHardLink -= value; }
	}

	/// <summary>
	/// <br>This event fires after a hard link is created.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterCreateHardLink(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterCreateHardLink != null)
		{
			CbfilterAfterCreateHardLinkEventArgs e = cbfilterAfterCreateHardLinkEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._LinkName = useUTF8() ? Marshal.PtrToStringAnsi(param[1]) : Marshal.PtrToStringUni(param[1]);
			e._Status = (int) param[2];
			e._FileContext = param[3];
			e._HandleContext = param[4];
			e._ResultCode = (int) param[5];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterCreateHardLink, e);
				else
					onAfterCreateHardLink(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterCreateHardLink event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[2] = (IntPtr) e._Status;
			param[3] = e._FileContext;
			param[4] = e._HandleContext;
			param[5] = (IntPtr) e._ResultCode;
			cbfilterAfterCreateHardLinkEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a file or directory is deleted.")]
	public event OnAfterDeleteFileHandler OnAfterDeleteFile
	{
		add { onAfterDeleteFile += value; }
		remove { onAfterDeleteFile -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file or directory is deleted.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterDeleteFile(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterDeleteFile != null)
		{
			CbfilterAfterDeleteFileEventArgs e = cbfilterAfterDeleteFileEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._RequestType = (int) param[1];
			e._FileContext = param[2];
			e._HandleContext = param[3];
			e._ResultCode = (int) param[4];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterDeleteFile, e);
				else
					onAfterDeleteFile(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterDeleteFile event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[2] = e._FileContext;
			param[3] = e._HandleContext;
			param[4] = (IntPtr) e._ResultCode;
			cbfilterAfterDeleteFileEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a reparse point is deleted from a file or directory.")]
	public event OnAfterDeleteReparsePointHandler OnAfterDeleteReparsePoint
	{
		add { onAfterDeleteReparsePoint += value; }
		remove { onAfterDeleteReparsePoint -= value; }
	}

	/// <summary>
	/// <br>This event fires after a reparse point is deleted from a file or directory.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterDeleteReparsePoint(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterDeleteReparsePoint != null)
		{
			CbfilterAfterDeleteReparsePointEventArgs e = cbfilterAfterDeleteReparsePointEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._ReparseBuffer = (long) param[1] == 0 ? IntPtr.Zero : new IntPtr((long) param[1]);
			e._BufferLength = (int) param[2];
			e._Status = (int) param[3];
			e._FileContext = param[4];
			e._HandleContext = param[5];
			e._ResultCode = (int) param[6];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterDeleteReparsePoint, e);
				else
					onAfterDeleteReparsePoint(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterDeleteReparsePoint event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[3] = (IntPtr) e._Status;
			param[4] = e._FileContext;
			param[5] = e._HandleContext;
			param[6] = (IntPtr) e._ResultCode;
			cbfilterAfterDeleteReparsePointEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a directory entry is returned during directory enumeration.")]
	public event OnAfterEnumerateDirectoryHandler OnAfterEnumerateDirectory
	{
		add { onAfterEnumerateDirectory += value; }
		remove { onAfterEnumerateDirectory -= value; }
	}

	/// <summary>
	/// <br>This event fires after a directory entry is returned during directory enumeration.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterEnumerateDirectory(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterEnumerateDirectory != null)
		{
			CbfilterAfterEnumerateDirectoryEventArgs e = cbfilterAfterEnumerateDirectoryEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._DirectoryName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._Flags = (int) param[1];
			e._Index = (int) param[2];
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[3]) : Marshal.PtrToStringUni(param[3]);
			long _tCreationTime = Marshal.ReadInt64(param[4]); if (_tCreationTime < 0) _tCreationTime = 0;
			e._CreationTime = DateTime.FromFileTimeUtc(_tCreationTime);
			long _tLastAccessTime = Marshal.ReadInt64(param[5]); if (_tLastAccessTime < 0) _tLastAccessTime = 0;
			e._LastAccessTime = DateTime.FromFileTimeUtc(_tLastAccessTime);
			long _tLastWriteTime = Marshal.ReadInt64(param[6]); if (_tLastWriteTime < 0) _tLastWriteTime = 0;
			e._LastWriteTime = DateTime.FromFileTimeUtc(_tLastWriteTime);
			long _tChangeTime = Marshal.ReadInt64(param[7]); if (_tChangeTime < 0) _tChangeTime = 0;
			e._ChangeTime = DateTime.FromFileTimeUtc(_tChangeTime);
			e._Size = Marshal.ReadInt64(param[8]);
			e._AllocationSize = Marshal.ReadInt64(param[9]);
			e._FileId = Marshal.ReadInt64(param[10]);
			e._Attributes = (int) param[11];
			e._Status = (int) param[12];
			e._DirectoryContext = param[13];
			e._HandleContext = param[14];
			e._EnumerationContext = param[15];
			e._ProcessRequest = param[16] != IntPtr.Zero;
			e._ResultCode = (int) param[17];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterEnumerateDirectory, e);
				else
					onAfterEnumerateDirectory(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterEnumerateDirectory event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			cbparam[3] = StringToSPTRBuf(e._FileName, param[3], cbparam[3]);
			Marshal.WriteInt64(param[4], DateTimeToFileTime(e._CreationTime));
			Marshal.WriteInt64(param[5], DateTimeToFileTime(e._LastAccessTime));
			Marshal.WriteInt64(param[6], DateTimeToFileTime(e._LastWriteTime));
			Marshal.WriteInt64(param[7], DateTimeToFileTime(e._ChangeTime));
			Marshal.WriteInt64(param[8], e._Size);
			Marshal.WriteInt64(param[9], e._AllocationSize);
			Marshal.WriteInt64(param[10], e._FileId);
			param[11] = (IntPtr) e._Attributes;
			param[12] = (IntPtr) e._Status;
			param[13] = e._DirectoryContext;
			param[14] = e._HandleContext;
			param[15] = e._EnumerationContext;
			param[16] = e._ProcessRequest ? new IntPtr(1) : IntPtr.Zero;
			param[17] = (IntPtr) e._ResultCode;
			cbfilterAfterEnumerateDirectoryEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after the filter attaches to a newly mounted filesystem volume.")]
	public event OnAfterFilterAttachToVolumeHandler OnAfterFilterAttachToVolume
	{
		add { onAfterFilterAttachToVolume += value; }
		remove { onAfterFilterAttachToVolume -= value; }
	}

	/// <summary>
	/// <br>This event fires after the filter attaches to a newly mounted filesystem volume.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterFilterAttachToVolume(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterFilterAttachToVolume != null)
		{
			CbfilterAfterFilterAttachToVolumeEventArgs e = cbfilterAfterFilterAttachToVolumeEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._VolumeName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._ResultCode = (int) param[1];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterFilterAttachToVolume, e);
				else
					onAfterFilterAttachToVolume(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterFilterAttachToVolume event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[1] = (IntPtr) e._ResultCode;
			cbfilterAfterFilterAttachToVolumeEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after the filter detaches from a filesystem volume.")]
	public event OnAfterFilterDetachFromVolumeHandler OnAfterFilterDetachFromVolume
	{
		add { onAfterFilterDetachFromVolume += value; }
		remove { onAfterFilterDetachFromVolume -= value; }
	}

	/// <summary>
	/// <br>This event fires after the filter detaches from a filesystem volume.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterFilterDetachFromVolume(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterFilterDetachFromVolume != null)
		{
			CbfilterAfterFilterDetachFromVolumeEventArgs e = cbfilterAfterFilterDetachFromVolumeEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._VolumeName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._ResultCode = (int) param[1];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterFilterDetachFromVolume, e);
				else
					onAfterFilterDetachFromVolume(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterFilterDetachFromVolume event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[1] = (IntPtr) e._ResultCode;
			cbfilterAfterFilterDetachFromVolumeEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after an IRP_MJ_FILE_SYSTEM_CONTROL request is processed.")]
	public event OnAfterFsctlHandler OnAfterFsctl
	{
		add { onAfterFsctl += value; }
		remove { onAfterFsctl -= value; }
	}

	/// <summary>
	/// <br>This event fires after an IRP_MJ_FILE_SYSTEM_CONTROL request is processed.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterFsctl(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterFsctl != null)
		{
			CbfilterAfterFsctlEventArgs e = cbfilterAfterFsctlEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._FsControlCode = (int) param[1];
			e._InBuffer = (long) param[2] == 0 ? IntPtr.Zero : new IntPtr((long) param[2]);
			e._InBufferLength = (int) param[3];
			e._InBufferValidBytes = (int) param[4];
			e._OutBuffer = (long) param[5] == 0 ? IntPtr.Zero : new IntPtr((long) param[5]);
			e._OutBufferLength = (int) param[6];
			e._OutBufferValidBytes = (int) param[7];
			e._Status = (int) param[8];
			e._FileContext = param[9];
			e._HandleContext = param[10];
			e._ResultCode = (int) param[11];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterFsctl, e);
				else
					onAfterFsctl(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterFsctl event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[7] = (IntPtr) e._OutBufferValidBytes;
			param[8] = (IntPtr) e._Status;
			param[9] = e._FileContext;
			param[10] = e._HandleContext;
			param[11] = (IntPtr) e._ResultCode;
			cbfilterAfterFsctlEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a file or directory's security attributes are retrieved.")]
	public event OnAfterGetFileSecurityHandler OnAfterGetFileSecurity
	{
		add { onAfterGetFileSecurity += value; }
		remove { onAfterGetFileSecurity -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file or directory's security attributes are retrieved.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterGetFileSecurity(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterGetFileSecurity != null)
		{
			CbfilterAfterGetFileSecurityEventArgs e = cbfilterAfterGetFileSecurityEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._SecurityInformation = (int) param[1];
			e._SecurityDescriptor = (long) param[2] == 0 ? IntPtr.Zero : new IntPtr((long) param[2]);
			e._Length = (int) param[3];
			e._LengthNeeded = (int) param[4];
			e._Status = (int) param[5];
			e._FileContext = param[6];
			e._HandleContext = param[7];
			e._ResultCode = (int) param[8];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterGetFileSecurity, e);
				else
					onAfterGetFileSecurity(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterGetFileSecurity event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[4] = (IntPtr) e._LengthNeeded;
			param[5] = (IntPtr) e._Status;
			param[6] = e._FileContext;
			param[7] = e._HandleContext;
			param[8] = (IntPtr) e._ResultCode;
			cbfilterAfterGetFileSecurityEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a file's size information is retrieved.")]
	public event OnAfterGetFileSizesHandler OnAfterGetFileSizes
	{
		add { onAfterGetFileSizes += value; }
		remove { onAfterGetFileSizes -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file's size information is retrieved.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterGetFileSizes(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterGetFileSizes != null)
		{
			CbfilterAfterGetFileSizesEventArgs e = cbfilterAfterGetFileSizesEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._Size = Marshal.ReadInt64(param[1]);
			e._AllocationSize = Marshal.ReadInt64(param[2]);
			e._Status = (int) param[3];
			e._FileContext = param[4];
			e._HandleContext = param[5];
			e._ResultCode = (int) param[6];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterGetFileSizes, e);
				else
					onAfterGetFileSizes(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterGetFileSizes event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			Marshal.WriteInt64(param[1], e._Size);
			Marshal.WriteInt64(param[2], e._AllocationSize);
			param[3] = (IntPtr) e._Status;
			param[4] = e._FileContext;
			param[5] = e._HandleContext;
			param[6] = (IntPtr) e._ResultCode;
			cbfilterAfterGetFileSizesEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a file or directory's reparse point information is retrieved.")]
	public event OnAfterGetReparsePointHandler OnAfterGetReparsePoint
	{
		add { onAfterGetReparsePoint += value; }
		remove { onAfterGetReparsePoint -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file or directory's reparse point information is retrieved.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterGetReparsePoint(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterGetReparsePoint != null)
		{
			CbfilterAfterGetReparsePointEventArgs e = cbfilterAfterGetReparsePointEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._ReparseBuffer = (long) param[1] == 0 ? IntPtr.Zero : new IntPtr((long) param[1]);
			e._BufferLength = (int) param[2];
			e._DataLength = (int) param[3];
			e._LengthNeeded = (int) param[4];
			e._Status = (int) param[5];
			e._FileContext = param[6];
			e._HandleContext = param[7];
			e._ResultCode = (int) param[8];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterGetReparsePoint, e);
				else
					onAfterGetReparsePoint(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterGetReparsePoint event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[3] = (IntPtr) e._DataLength;
			param[4] = (IntPtr) e._LengthNeeded;
			param[5] = (IntPtr) e._Status;
			param[6] = e._FileContext;
			param[7] = e._HandleContext;
			param[8] = (IntPtr) e._ResultCode;
			cbfilterAfterGetReparsePointEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after an IRP_MJ_DEVICE_CONTROL request is processed.")]
	public event OnAfterIoctlHandler OnAfterIoctl
	{
		add { onAfterIoctl += value; }
		remove { onAfterIoctl -= value; }
	}

	/// <summary>
	/// <br>This event fires after an IRP_MJ_DEVICE_CONTROL request is processed.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterIoctl(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterIoctl != null)
		{
			CbfilterAfterIoctlEventArgs e = cbfilterAfterIoctlEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._IoControlCode = (int) param[1];
			e._InBuffer = (long) param[2] == 0 ? IntPtr.Zero : new IntPtr((long) param[2]);
			e._InBufferLength = (int) param[3];
			e._InBufferValidBytes = (int) param[4];
			e._OutBuffer = (long) param[5] == 0 ? IntPtr.Zero : new IntPtr((long) param[5]);
			e._OutBufferLength = (int) param[6];
			e._OutBufferValidBytes = (int) param[7];
			e._Status = (int) param[8];
			e._FileContext = param[9];
			e._HandleContext = param[10];
			e._ResultCode = (int) param[11];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterIoctl, e);
				else
					onAfterIoctl(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterIoctl event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[7] = (IntPtr) e._OutBufferValidBytes;
			param[8] = (IntPtr) e._Status;
			param[9] = e._FileContext;
			param[10] = e._HandleContext;
			param[11] = (IntPtr) e._ResultCode;
			cbfilterAfterIoctlEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a range of bytes in a file is locked.")]
	public event OnAfterLockHandler OnAfterLock
	{
		add { onAfterLock += value; }
		remove { onAfterLock -= value; }
	}

	/// <summary>
	/// <br>This event fires after a range of bytes in a file is locked.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterLock(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterLock != null)
		{
			CbfilterAfterLockEventArgs e = cbfilterAfterLockEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._Offset = Marshal.ReadInt64(param[1]);
			e._Length = Marshal.ReadInt64(param[2]);
			e._Key = Marshal.ReadInt64(param[3]);
			e._FailImmediately = param[4] != IntPtr.Zero;
			e._ExclusiveLock = param[5] != IntPtr.Zero;
			e._Status = (int) param[6];
			e._FileContext = param[7];
			e._HandleContext = param[8];
			e._ResultCode = (int) param[9];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterLock, e);
				else
					onAfterLock(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterLock event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[6] = (IntPtr) e._Status;
			param[7] = e._FileContext;
			param[8] = e._HandleContext;
			param[9] = (IntPtr) e._ResultCode;
			cbfilterAfterLockEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a file or directory is opened.")]
	public event OnAfterOpenFileHandler OnAfterOpenFile
	{
		add { onAfterOpenFile += value; }
		remove { onAfterOpenFile -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file or directory is opened.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterOpenFile(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterOpenFile != null)
		{
			CbfilterAfterOpenFileEventArgs e = cbfilterAfterOpenFileEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._ExistingAttributes = (int) param[1];
			e._Isolate = param[2] != IntPtr.Zero;
			e._BackendFileName = useUTF8() ? Marshal.PtrToStringAnsi(param[3]) : Marshal.PtrToStringUni(param[3]);
			e._DesiredAccess = (int) param[4];
			e._Attributes = (int) param[5];
			e._ShareMode = (int) param[6];
			e._Options = (int) param[7];
			e._CreateDisposition = (int) param[8];
			e._SecurityDescriptor = (long) param[9] == 0 ? IntPtr.Zero : new IntPtr((long) param[9]);
			e._Length = (int) param[10];
			e._Status = (int) param[11];
			e._FileContext = param[12];
			e._HandleContext = param[13];
			e._ResultCode = (int) param[14];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterOpenFile, e);
				else
					onAfterOpenFile(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterOpenFile event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[11] = (IntPtr) e._Status;
			param[12] = e._FileContext;
			param[13] = e._HandleContext;
			param[14] = (IntPtr) e._ResultCode;
			cbfilterAfterOpenFileEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after information about extended attributes of a file is retrieved.")]
	public event OnAfterQueryEaHandler OnAfterQueryEa
	{
		add { onAfterQueryEa += value; }
		remove { onAfterQueryEa -= value; }
	}

	/// <summary>
	/// <br>This event fires after information about extended attributes of a file is retrieved.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterQueryEa(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterQueryEa != null)
		{
			CbfilterAfterQueryEaEventArgs e = cbfilterAfterQueryEaEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._Buffer = (long) param[1] == 0 ? IntPtr.Zero : new IntPtr((long) param[1]);
			e._BufferLength = (int) param[2];
			e._ReturnSingleEntry = param[3] != IntPtr.Zero;
			e._EaList = (long) param[4] == 0 ? IntPtr.Zero : new IntPtr((long) param[4]);
			e._EaListLength = (int) param[5];
			e._EaIndex = (int) param[6];
			e._RestartScan = param[7] != IntPtr.Zero;
			e._LengthReturned = (int) param[8];
			e._Status = (int) param[9];
			e._FileContext = param[10];
			e._HandleContext = param[11];
			e._ResultCode = (int) param[12];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterQueryEa, e);
				else
					onAfterQueryEa(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterQueryEa event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[8] = (IntPtr) e._LengthReturned;
			param[9] = (IntPtr) e._Status;
			param[10] = e._FileContext;
			param[11] = e._HandleContext;
			param[12] = (IntPtr) e._ResultCode;
			cbfilterAfterQueryEaEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after information about a file or directory is retrieved.")]
	public event OnAfterQueryFileInfoHandler OnAfterQueryFileInfo
	{
		add { onAfterQueryFileInfo += value; }
		remove { onAfterQueryFileInfo -= value; }
	}

	/// <summary>
	/// <br>This event fires after information about a file or directory is retrieved.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterQueryFileInfo(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterQueryFileInfo != null)
		{
			CbfilterAfterQueryFileInfoEventArgs e = cbfilterAfterQueryFileInfoEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._FileInformationClass = (int) param[1];
			e._Buffer = (long) param[2] == 0 ? IntPtr.Zero : new IntPtr((long) param[2]);
			e._BufferLength = (int) param[3];
			e._ValidBytes = (int) param[4];
			e._Status = (int) param[5];
			e._FileContext = param[6];
			e._HandleContext = param[7];
			e._ResultCode = (int) param[8];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterQueryFileInfo, e);
				else
					onAfterQueryFileInfo(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterQueryFileInfo event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			param[4] = (IntPtr) e._ValidBytes;
			param[5] = (IntPtr) e._Status;
			param[6] = e._FileContext;
			param[7] = e._HandleContext;
			param[8] = (IntPtr) e._ResultCode;
			cbfilterAfterQueryFileInfoEventArgsPool.Return(e);
			return;
		}
	}

	#endregion
}
}
