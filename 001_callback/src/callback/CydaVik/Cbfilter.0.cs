using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using cbf220X;

namespace callback.CydaVik
{
public partial class Cbfilter : System.ComponentModel.Component, oX
{
	private App.RecordLists.FilterHandle obj;
	private OnAfterCanFileBeDeletedHandler kv;
	private OnAfterCleanupFileHandler kw;
	private OnAfterCloseEnumerationHandler kx;
	private OnAfterCloseFileHandler ky;
	private OnAfterCreateFileHandler kz;
	private OnAfterCreateHardLinkHandler la;
	private OnAfterDeleteFileHandler lb;
	private OnAfterDeleteReparsePointHandler lc;
	private OnAfterEnumerateDirectoryHandler ld;
	private OnAfterFilterAttachToVolumeHandler le;
	private OnAfterFilterDetachFromVolumeHandler lf;
	private OnAfterFsctlHandler lg;
	private OnAfterGetFileSecurityHandler lh;
	private OnAfterGetFileSizesHandler li;
	private OnAfterGetReparsePointHandler lj;
	private OnAfterIoctlHandler lk;
	private OnAfterLockHandler ll;
	private OnAfterOpenFileHandler lm;
	private OnAfterQueryEaHandler ln;
	private OnAfterQueryFileInfoHandler lo;
	private OnAfterReadFileHandler ls;
	private OnAfterRenameOrMoveFileHandler lt;
	private OnAfterSetAllocationSizeHandler lu;
	private OnAfterSetEaHandler lv;
	private OnAfterSetFileAttributesHandler lw;
	private OnAfterSetFileInfoHandler lx;
	private OnAfterSetFileSecurityHandler ly;
	private OnAfterSetFileSizeHandler lz;
	private OnAfterSetReparsePointHandler mc;
	private OnAfterUnlockAllHandler md;
	private OnAfterUnlockAllByKeyHandler mf;
	private OnAfterUnlockSingleHandler mh;
	private OnAfterWriteFileHandler mi;
	private OnBeforeCanFileBeDeletedHandler mk;
	private OnBeforeCleanupFileHandler mq;
	private OnBeforeCloseFileHandler mr;
	private OnBeforeCreateFileHandler ms;
	private OnBeforeCreateHardLinkHandler mt;
	private OnBeforeDeleteFileHandler mu;
	private OnBeforeDeleteReparsePointHandler mw;
	private OnBeforeEnumerateDirectoryHandler mx;
	private OnBeforeFilterAttachToVolumeHandler my;
	private OnBeforeFsctlHandler mz;
	private OnBeforeGetFileSecurityHandler nb;
	private OnBeforeGetReparsePointHandler nf;
	private OnBeforeIoctlHandler nh;
	private OnBeforeLockHandler np;
	private OnBeforeOpenFileHandler ns;
	private OnBeforeQueryEaHandler nt;
	private OnBeforeQueryFileInfoHandler nu;
	private OnBeforeReadFileHandler nw;
	private OnBeforeRenameOrMoveFileHandler nx;
	private OnBeforeSetAllocationSizeHandler nz;
	private OnBeforeSetEaHandler ob;
	private OnBeforeSetFileAttributesHandler of;
	private OnBeforeSetFileInfoHandler oh;
	private OnBeforeSetFileSecurityHandler op;
	private OnBeforeSetFileSizeHandler os;
	private OnBeforeSetReparsePointHandler ot;
	private OnBeforeUnlockAllHandler ou;
	private OnBeforeUnlockAllByKeyHandler ow;
	private OnBeforeUnlockSingleHandler ox;
	private OnBeforeWriteFileHandler oz;
	private OnCleanupContextHandler pc;
	private OnErrorHandler pd;
	private OnFilterStartHandler pf;
	private OnFilterStopHandler ph;
	private OnNotifyCanFileBeDeletedHandler pi;
	private OnNotifyCleanupFileHandler pk;
	private OnNotifyCloseFileHandler pn;
	private OnNotifyCreateFileHandler po;
	private OnNotifyCreateHardLinkHandler pq;
	private OnNotifyDeleteFileHandler pr;
	private OnNotifyDeleteReparsePointHandler ps;
	private OnNotifyEnumerateDirectoryHandler pt;
	private OnNotifyFilterAttachToVolumeHandler pu;
	private OnNotifyFilterDetachFromVolumeHandler pw;
	private OnNotifyFsctlHandler px;
	private OnNotifyGetFileSecurityHandler py;
	private OnNotifyGetFileSizesHandler pz;
	private OnNotifyGetReparsePointHandler qa;
	private OnNotifyIoctlHandler qb;
	private OnNotifyLockHandler qe;
	private OnNotifyOpenFileHandler qf;
	private OnNotifyQueryEaHandler qi;
	private OnNotifyQueryFileInfoHandler qj;
	private OnNotifyReadFileHandler ql;
	private OnNotifyRenameOrMoveFileHandler qo;
	private OnNotifySetAllocationSizeHandler qp;
	private OnNotifySetEaHandler qt;
	private OnNotifySetFileAttributesHandler qu;
	private OnNotifySetFileInfoHandler qv;
	private OnNotifySetFileSecurityHandler qx;
	private OnNotifySetFileSizeHandler qy;
	private OnNotifySetReparsePointHandler rb;
	private OnNotifyUnlockAllHandler rg;
	private OnNotifyUnlockAllByKeyHandler rh;
	private OnNotifyUnlockSingleHandler rk;
	private OnNotifyWriteFileHandler rm;
	private OnReparseFileNameHandler ro;
	private OnReparseWithTagHandler rp;
	private OnWorkerThreadCreationHandler rq;
	private OnWorkerThreadTerminationHandler rs;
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
		} catch (cbf220X.oT e) {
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
		add { kv += value; }
		remove { kv -= value; }
	}

	/// <summary>
	/// <br>This event fires after the OS marks a file or directory for deletion or removes such a mark.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterCanFileBeDeleted(int cparam, IntPtr* param, int* cbparam) 
	{
		if (kv != null)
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
					InvokeEvent(kv, e);
				else
					kv(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterCanFileBeDeleted event handler: " + ex.Message);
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
		add { kw += value; }
		remove { kw -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file or directory handle is closed.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterCleanupFile(int cparam, IntPtr* param, int* cbparam) 
	{
		if (kw != null)
		{
			CbfilterAfterCleanupFileEventArgs e = cbfilterAfterCleanupFileEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._FileContext = param[1];
			e._HandleContext = param[2];
			e._ResultCode = (int) param[3];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(kw, e);
				else
					kw(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterCleanupFile event handler: " + ex.Message);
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
		add { kx += value; }
		remove { kx -= value; }
	}

	/// <summary>
	/// <br>This event fires after a directory enumeration is closed.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterCloseEnumeration(int cparam, IntPtr* param, int* cbparam) 
	{
		if (kx != null)
		{
			CbfilterAfterCloseEnumerationEventArgs e = cbfilterAfterCloseEnumerationEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._DirectoryName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._DirectoryContext = param[1];
			e._HandleContext = param[2];
			e._EnumerationContext = param[3];
			e._ResultCode = (int) param[4];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(kx, e);
				else
					kx(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterCloseEnumeration event handler: " + ex.Message);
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
		add { ky += value; }
		remove { ky -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file or directory is closed.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterCloseFile(int cparam, IntPtr* param, int* cbparam) 
	{
		if (ky != null)
		{
			CbfilterAfterCloseFileEventArgs e = cbfilterAfterCloseFileEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._FileContext = param[1];
			e._HandleContext = param[2];
			e._ResultCode = (int) param[3];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(ky, e);
				else
					ky(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterCloseFile event handler: " + ex.Message);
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
		add { kz += value; }
		remove { kz -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file or directory is created.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterCreateFile(int cparam, IntPtr* param, int* cbparam) 
	{
		if (kz != null)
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
					InvokeEvent(kz, e);
				else
					kz(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterCreateFile event handler: " + ex.Message);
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
		add { la += value; }
		remove { la -= value; }
	}

	/// <summary>
	/// <br>This event fires after a hard link is created.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterCreateHardLink(int cparam, IntPtr* param, int* cbparam) 
	{
		if (la != null)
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
					InvokeEvent(la, e);
				else
					la(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterCreateHardLink event handler: " + ex.Message);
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
		add { lb += value; }
		remove { lb -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file or directory is deleted.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterDeleteFile(int cparam, IntPtr* param, int* cbparam) 
	{
		if (lb != null)
		{
			CbfilterAfterDeleteFileEventArgs e = cbfilterAfterDeleteFileEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._RequestType = (int) param[1];
			e._FileContext = param[2];
			e._HandleContext = param[3];
			e._ResultCode = (int) param[4];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(lb, e);
				else
					lb(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterDeleteFile event handler: " + ex.Message);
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
		add { lc += value; }
		remove { lc -= value; }
	}

	/// <summary>
	/// <br>This event fires after a reparse point is deleted from a file or directory.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterDeleteReparsePoint(int cparam, IntPtr* param, int* cbparam) 
	{
		if (lc != null)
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
					InvokeEvent(lc, e);
				else
					lc(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterDeleteReparsePoint event handler: " + ex.Message);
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
		add { ld += value; }
		remove { ld -= value; }
	}

	/// <summary>
	/// <br>This event fires after a directory entry is returned during directory enumeration.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterEnumerateDirectory(int cparam, IntPtr* param, int* cbparam) 
	{
		if (ld != null)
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
					InvokeEvent(ld, e);
				else
					ld(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterEnumerateDirectory event handler: " + ex.Message);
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
		add { le += value; }
		remove { le -= value; }
	}

	/// <summary>
	/// <br>This event fires after the filter attaches to a newly mounted filesystem volume.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterFilterAttachToVolume(int cparam, IntPtr* param, int* cbparam) 
	{
		if (le != null)
		{
			CbfilterAfterFilterAttachToVolumeEventArgs e = cbfilterAfterFilterAttachToVolumeEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._VolumeName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._ResultCode = (int) param[1];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(le, e);
				else
					le(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterFilterAttachToVolume event handler: " + ex.Message);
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
		add { lf += value; }
		remove { lf -= value; }
	}

	/// <summary>
	/// <br>This event fires after the filter detaches from a filesystem volume.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterFilterDetachFromVolume(int cparam, IntPtr* param, int* cbparam) 
	{
		if (lf != null)
		{
			CbfilterAfterFilterDetachFromVolumeEventArgs e = cbfilterAfterFilterDetachFromVolumeEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._VolumeName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._ResultCode = (int) param[1];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(lf, e);
				else
					lf(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterFilterDetachFromVolume event handler: " + ex.Message);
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
		add { lg += value; }
		remove { lg -= value; }
	}

	/// <summary>
	/// <br>This event fires after an IRP_MJ_FILE_SYSTEM_CONTROL request is processed.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterFsctl(int cparam, IntPtr* param, int* cbparam) 
	{
		if (lg != null)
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
					InvokeEvent(lg, e);
				else
					lg(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterFsctl event handler: " + ex.Message);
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
		add { lh += value; }
		remove { lh -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file or directory's security attributes are retrieved.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterGetFileSecurity(int cparam, IntPtr* param, int* cbparam) 
	{
		if (lh != null)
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
					InvokeEvent(lh, e);
				else
					lh(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterGetFileSecurity event handler: " + ex.Message);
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
		add { li += value; }
		remove { li -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file's size information is retrieved.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterGetFileSizes(int cparam, IntPtr* param, int* cbparam) 
	{
		if (li != null)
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
					InvokeEvent(li, e);
				else
					li(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterGetFileSizes event handler: " + ex.Message);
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
		add { lj += value; }
		remove { lj -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file or directory's reparse point information is retrieved.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterGetReparsePoint(int cparam, IntPtr* param, int* cbparam) 
	{
		if (lj != null)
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
					InvokeEvent(lj, e);
				else
					lj(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterGetReparsePoint event handler: " + ex.Message);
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
		add { lk += value; }
		remove { lk -= value; }
	}

	/// <summary>
	/// <br>This event fires after an IRP_MJ_DEVICE_CONTROL request is processed.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterIoctl(int cparam, IntPtr* param, int* cbparam) 
	{
		if (lk != null)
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
					InvokeEvent(lk, e);
				else
					lk(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterIoctl event handler: " + ex.Message);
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
		add { ll += value; }
		remove { ll -= value; }
	}

	/// <summary>
	/// <br>This event fires after a range of bytes in a file is locked.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterLock(int cparam, IntPtr* param, int* cbparam) 
	{
		if (ll != null)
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
					InvokeEvent(ll, e);
				else
					ll(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterLock event handler: " + ex.Message);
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
		add { lm += value; }
		remove { lm -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file or directory is opened.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterOpenFile(int cparam, IntPtr* param, int* cbparam) 
	{
		if (lm != null)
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
					InvokeEvent(lm, e);
				else
					lm(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterOpenFile event handler: " + ex.Message);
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
		add { ln += value; }
		remove { ln -= value; }
	}

	/// <summary>
	/// <br>This event fires after information about extended attributes of a file is retrieved.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterQueryEa(int cparam, IntPtr* param, int* cbparam) 
	{
		if (ln != null)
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
					InvokeEvent(ln, e);
				else
					ln(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterQueryEa event handler: " + ex.Message);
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
		add { lo += value; }
		remove { lo -= value; }
	}

	/// <summary>
	/// <br>This event fires after information about a file or directory is retrieved.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterQueryFileInfo(int cparam, IntPtr* param, int* cbparam) 
	{
		if (lo != null)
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
					InvokeEvent(lo, e);
				else
					lo(this, e);
			}catch(Exception ex) {
				cbf220X.oT ee = new cbf220X.oT(ex, -1, "An unhandled error occurred in the AfterQueryFileInfo event handler: " + ex.Message);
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
