namespace callback.TorbeLor
{
using System;
using System.Threading;
using System.ComponentModel;
using System.Runtime.InteropServices;
using CbfsInterop;
#pragma warning disable CS0108

/// <summary>
///   The component functions as a standalone NFSv3 server.
/// </summary>
/// <remarks>
///   <para><b>Event-Driven Server</b></para>
///   <para>The server accepts incoming connections and fires a number of events. You can handle these events synchronously or asynchronously to dynamically control the service.</para>
///   <para>The server also maintains a number of filesystem operations, like creating files and directories, reading and writing data, setting permissions, and so on.</para>
/// </remarks>
[DefaultEvent("OnWrite")]
[LicenseProvider(typeof(callback.TorbeLor.NFSExtraValues))]
public partial class NFS : System.ComponentModel.Component, IFileSystemEvents
{

    private NfsClient obj;
    private object syncObj;
    
    private License lob;

    private static bool? USE_UTF8;

    private SynchronizationContext invoker;

    /// <summary>
    ///   Creates an instance of the component with default properties.
    /// </summary>
    public NFS() : this(null, null)
    {
    }
    
    /// <summary>
    ///   Creates an instance of the component with default properties and a runtime license key for deployment.
    /// </summary>
    /// <param name="rtk">A runtime license key</param>
    public NFS(string rtk) : this(null, rtk)
    {
    }

    /// <summary>
    ///   Creates an instance of the component in a specified container.
    /// </summary>
    /// <param name="container">A container for the component. It allows the component to be added to the container on construction.</param>
    public NFS(System.ComponentModel.IContainer container) : this(container, null)
    {
    }

    /// <summary>
    ///   Creates an instance of the component in a specified container with a runtime license key for deployment.
    /// </summary>
    /// <param name="container">A container for the component. It allows the component to be added to the container on construction.</param>
    /// <param name="rtk">A runtime license key</param>
    public NFS(IContainer container, string rtk)
    {
      // The component is added to the container before the native object exists. A container that
      // inspects the component while it is being added sees obj still unset.
      if (container != null) {
        container.Add(this);
      }

      // A FuseException during setup is rethrown as the component's error.
      try {
        // The same syncObj is shared with NfsClient and with InvokeEvent's lock, so both
        // synchronise on one monitor.
        syncObj = new object();
        obj = new NfsClient(this, syncObj, rtk);
        obj.SetProviderName("TorbeLor");
        obj.SetOptions("9749");
        // The default port is 2049, which must stay in step with the DefaultValue(2049) on
        // LocalPort so the designer does not serialise the default.
        obj.SetIntSlot13(2049);
      }
      
      catch (FuseException ex) {
        throw new TorbeLorException(ex, "NFS");
      }
    }
    /// <summary>
    ///   Shows information about the component.
    /// </summary>
    /// <remarks>
    ///   Right-click this field in the Properties window to view information about the component or to visit the product's home page.
    /// </remarks>
    [ParenthesizePropertyName(true)]
    [Description("Information about the component. Click to visit the product web page.")]
    [DefaultValue("CBFS Connect 2026 - www.vendor.example")]
    public string About {
      get {
        // The getter ignores any stored value and always returns this fixed string. The setter is
        // empty so designers can serialise the property without error.
        return "CBFS Connect 2026 [Build 9749]";
      }
      set {
      }
    }

    #region Runtime Licensing

    /// <summary>
    ///   Sets a run-time license key and initializes the component with it.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     This property is used to supply a run-time license to a deployed application. The default value is an empty string.
    ///     Set it from your code before setting anything else.
    ///   </para>
    ///   <para>
    ///     At design-time, use instead the standard <i>.licx</i> technique.
    ///   </para>
    /// </remarks>
    [DefaultValue("")]
    [Category("NFS")]
    [Description("Runtime license key (derived automatically from the development license).")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public string RuntimeLicense {
      get {
        // A null setting is returned as an empty string, which matches the DefaultValue("") on
        // this property.
        return obj.GetStringSetting() ?? "";
      }
      set {
        // Set this before any other member, since the key takes effect when it is applied to the
        // native object.
        obj.SetStringSetting(value);
      }
    }

    #endregion


    #region Lifecycle

    /// <summary>
    /// lob is cleared after disposal, so a second Dispose call skips it. obj is not cleared, so a
    /// repeated Dispose reaches obj.Dispose again.
    /// </summary>
    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }

      if (obj != null) {
        obj.Dispose();
      }
    }

    /// <summary>
    ///  Releases all resources used by this class.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // Base disposal runs even if releasing the native object throws, so the container still
      // removes the component.
      try {
        MyDispose();
      }
      finally {
        base.Dispose(disposing);
      }
    }

    #endregion



    // Copies the C# DateTime value into a 64-bit Windows File Time (UTC) value
    private static long DateTimeToFileTime(DateTime dttm) {
      // Values before 1601 UTC cannot be expressed as a Windows file time, and ToFileTimeUtc
      // throws for them, so they are sent as 0 instead. A Local value is judged by its UTC year,
      // because the offset can move it across the limit. For example, 1601-01-01 00:30 Local at
      // UTC+1 is 1600-12-31 23:30 UTC, which returns 0. A Local value in 1600 that lands in 1601
      // UTC still converts.
      if (dttm.Kind == DateTimeKind.Local || dttm.Year < 1601) {
        // Only a Local value that falls at or after 1601 once converted to UTC gets past this
        // check. A Utc or Unspecified value from before 1601 always returns 0, and so does
        // default(DateTime), which is year 1.
        if ((dttm.Kind != DateTimeKind.Local) || (dttm.ToUniversalTime().Year < 1601)) {
          return 0;
        }
      }

      // An Unspecified value is treated as UTC here and is not shifted by the local offset.
      return dttm.ToFileTimeUtc();
    }

    /// <summary>
    /// Decides once per process how native strings are read and written. On non-Windows they are
    /// treated as UTF-8 (PtrToStringAnsi reads UTF-8 there on .NET 6), and on Windows as UTF-16.
    /// Two threads may race to fill the cache, but both compute the same value.
    /// </summary>
    private static bool useUTF8() {
      if (USE_UTF8 == null)
        USE_UTF8 = (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows));

      return USE_UTF8 == true;
    }


    /// <summary>
    ///   This event fires when a client verifies their access permissions for an object.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFS Connect component fires this event when a client verifies their access permissions to an object using the ACCESS RPC operation.
    ///   </para>
    ///   <para>
    ///     The server must handle this event to verify a user is allowed to perform the operations they are requesting to perform. For more information, please see RFC 1813.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client verifies their access permissions for an object.")]
    public event OnAccessHandler OnAccess;
    public delegate void OnAccessHandler(object sender, NFSAccessEventArgs e);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public unsafe void FireAccess(int cparam, IntPtr* param, int* cbparam) {
      if (OnAccess != null) {
        // Each slot of param has a fixed position for this event: 0 connection id, 1 path, 2
        // access mask, 3 supported mask, 4 result. Slots 2 to 4 are in/out.
        var args = nfsAccessEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        // The connection id arrives as a number and is exposed as its decimal string. For example,
        // 17 becomes "17".
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        // Native strings are read with the encoding chosen by useUTF8. The write-back paths
        // elsewhere pass the matching flag, 1 for UTF-8 and 2 otherwise.
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._Access = (int)(long)param[2];
        args._Supported = (int)(long)param[3];
        args._Result = (int)(long)param[4];

        try {
          // The handler is marshalled only when a context was captured and the current thread is
          // not already on it. Otherwise it runs inline on the native thread.
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnAccess, args);
          }
          else {
            OnAccess(this, args);
          }
        }
        catch (Exception e) {
          // Handler exceptions are never rethrown into native code. They are wrapped with code -1,
          // raised through OnError, and reported to obj.
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Access event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        // Output fields are copied back to the native slots even when the handler threw. In that
        // case the native side gets whatever the handler had set before failing, or the input
        // values if it set nothing.
        param[2] = (IntPtr)args._Access;
        param[3] = (IntPtr)args._Supported;
        param[4] = (IntPtr)args._Result;
        
        // The args go back to the pool only after every output is copied. A handler must not keep
        // a reference to e past its return, because the object is reused by later Access events.
        nfsAccessEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client attempts to modify the permission bits of an object.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFS Connect component fires this event when a client attempts to modify an object's mode attribute using the SETATTR RPC operation.
    ///   </para>
    ///   <para>
    ///     The server must handle this event to permit clients to set the mode attribute for their objects.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client attempts to modify the permission bits of an object.")]
    public event OnChmodHandler OnChmod;
    public delegate void OnChmodHandler(object sender, NFSChmodEventArgs e);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public unsafe void FireChmod(int cparam, IntPtr* param, int* cbparam) {
      if (OnChmod != null) {
        var args = nfsChmodEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._FileContext = new IntPtr(param[2]);
        args._Mode = (int)(long)param[3];
        args._OwnerId = (int)(long)param[4];
        args._Result = (int)(long)param[5];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnChmod, args);
          }
          else {
            OnChmod(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Chmod event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        // Only Result is an output for Chmod. Mode and OwnerId changes made by the handler are not
        // copied back.
        param[5] = (IntPtr)args._Result;
        
        nfsChmodEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client attempts to modify an object's owner attribute, group attribute, or both.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFS Connect component fires this event when a client attempts to modify an object's owner attribute, group attribute, or both using the SETATTR RPC operation.
    ///   </para>
    ///   <para>
    ///     The server must handle this event to permit clients to set an object's owner attribute or group attribute.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client attempts to modify an object's owner attribute, group attribute, or both.")]
    public event OnChownHandler OnChown;
    public delegate void OnChownHandler(object sender, NFSChownEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireChown(int cparam, IntPtr* param, int* cbparam) {
      if (OnChown != null) {
        var args = nfsChownEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._FileContext = new IntPtr(param[2]);
        // User and group arrive as strings, not numeric ids, and are read with the same encoding
        // as the path.
        args._User = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[3])) : Marshal.PtrToStringUni(new IntPtr(param[3]));
        args._Group = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[4])) : Marshal.PtrToStringUni(new IntPtr(param[4]));
        args._OwnerId = (int)(long)param[5];
        args._Result = (int)(long)param[6];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnChown, args);
          }
          else {
            OnChown(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Chown event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        // Only Result is copied back. User and Group are input only for this event.
        param[6] = (IntPtr)args._Result;
        
        nfsChownEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client requests the closure of a previously opened file.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFSv3 protocol does not define an operation for closing an open file, so the NFS Connect component handles this and fires this event instead.
    ///   </para>
    ///   <para>
    ///     This event fires when a connected client attempts to close a file that was previously returned from the OPEN operation.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client requests the closure of a previously opened file.")]
    public event OnCloseHandler OnClose;
    public delegate void OnCloseHandler(object sender, NFSCloseEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireClose(int cparam, IntPtr* param, int* cbparam) {
      if (OnClose != null) {
        var args = nfsCloseEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._OwnerId = (int)(long)param[2];
        // Slot 3 holds the context value itself, not a pointer to it.
        args._FileContext = (IntPtr)param[3];
        args._Result = (int)(long)param[4];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnClose, args);
          }
          else {
            OnClose(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Close event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        // FileContext is written back, so a handler can clear or replace the context while closing
        // the file.
        param[3] = (IntPtr)args._FileContext;
        param[4] = (IntPtr)args._Result;
        
        nfsCloseEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client attempts to flush any uncommitted file data from a previous Write operation to stable storage.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFS Connect component fires this event when a client attempts to flush any uncommitted file data from a previous Write operation to stable storage using the COMMIT RPC operation.
    ///   </para>
    ///   <para>
    ///     The server should handle this event to handle this operation and fulfill the request.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client attempts to flush any uncommitted file data from a previous Write operation to stable storage.")]
    public event OnCommitHandler OnCommit;
    public delegate void OnCommitHandler(object sender, NFSCommitEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireCommit(int cparam, IntPtr* param, int* cbparam) {
      if (OnCommit != null) {
        var args = nfsCommitEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._FileContext = new IntPtr(param[2]);
        // Offset is 64-bit and arrives through a pointer, while Count is passed directly in the
        // slot. Count is limited to int range here.
        args._Offset = Marshal.ReadInt64(new IntPtr(param[3]));
        args._Count = (int)(long)param[4];
        args._Result = (int)(long)param[5];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnCommit, args);
          }
          else {
            OnCommit(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Commit event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        // Only Result returns to the native side. Offset and Count are input only.
        param[5] = (IntPtr)args._Result;
        
        nfsCommitEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires immediately after a connection completes (or fails).
    /// </summary>
    [Description("This event fires immediately after a connection completes (or fails).")]
    public event OnConnectedHandler OnConnected;
    public delegate void OnConnectedHandler(object sender, NFSConnectedEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireConnected(int cparam, IntPtr* param, int* cbparam) {
      if (OnConnected != null) {
        var args = nfsConnectedEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        // StatusCode and Description are input only. The Connected and Disconnected events copy
        // nothing back.
        args._StatusCode = (int)(long)param[1];
        args._Description = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[2])) : Marshal.PtrToStringUni(new IntPtr(param[2]));

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnConnected, args);
          }
          else {
            OnConnected(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Connected event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        nfsConnectedEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a connection request comes from a remote host.
    /// </summary>
    /// <remarks>
    ///   The NFS Connect component fires this event for each connection request it receives.
    /// </remarks>
    [Description("This event fires when a connection request comes from a remote host.")]
    public event OnConnectionRequestHandler OnConnectionRequest;
    public delegate void OnConnectionRequestHandler(object sender, NFSConnectionRequestEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireConnectionRequest(int cparam, IntPtr* param, int* cbparam) {
      if (OnConnectionRequest != null) {
        var args = nfsConnectionRequestEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._Address = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[0])) : Marshal.PtrToStringUni(new IntPtr(param[0]));
        args._Port = (int)(long)param[1];
        args._Accept = (int)(long)param[2] != 0;

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnConnectionRequest, args);
          }
          else {
            OnConnectionRequest(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the ConnectionRequest event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        param[2] = (IntPtr)(args._Accept ? 1 : 0);
        
        nfsConnectionRequestEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client attempts to create a symbolic link or hard link.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFS Connect component fires this event when a client attempts to create a symbolic link or hard link using the SYMLINK or LINK RPC operations.
    ///   </para>
    ///   <para>
    ///     The server must handle this event to permit clients to create symlinks or links for their objects.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client attempts to create a symbolic link or hard link.")]
    public event OnCreateLinkHandler OnCreateLink;
    public delegate void OnCreateLinkHandler(object sender, NFSCreateLinkEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireCreateLink(int cparam, IntPtr* param, int* cbparam) {
      if (OnCreateLink != null) {
        var args = nfsCreateLinkEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._Name = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[2])) : Marshal.PtrToStringUni(new IntPtr(param[2]));
        // The link target arrives as raw bytes whose length is in cbparam[3].
        args._LinkTargetB = new byte[cbparam[3]];
        if (param[3] != IntPtr.Zero) Marshal.Copy(new IntPtr(param[3]), args._LinkTargetB, 0, cbparam[3]);
        args._LinkType = (int)(long)param[4];
        args._FileContext = new IntPtr(param[5]);
        args._Result = (int)(long)param[6];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnCreateLink, args);
          }
          else {
            OnCreateLink(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the CreateLink event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        param[5] = (IntPtr)args._FileContext;
        param[6] = (IntPtr)args._Result;
        
        nfsCreateLinkEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a connection is closed.
    /// </summary>
    [Description("This event fires when a connection is closed.")]
    public event OnDisconnectedHandler OnDisconnected;
    public delegate void OnDisconnectedHandler(object sender, NFSDisconnectedEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireDisconnected(int cparam, IntPtr* param, int* cbparam) {
      if (OnDisconnected != null) {
        var args = nfsDisconnectedEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._StatusCode = (int)(long)param[1];
        args._Description = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[2])) : Marshal.PtrToStringUni(new IntPtr(param[2]));

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnDisconnected, args);
          }
          else {
            OnDisconnected(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Disconnected event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        nfsDisconnectedEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires information about errors during data delivery.
    /// </summary>
    [Description("This event fires information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    public delegate void OnErrorHandler(object sender, NFSErrorEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireError(int cparam, IntPtr* param, int* cbparam) {
      if (OnError != null) {
        var args = nfsErrorEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._ErrorCode = (int)(long)param[1];
        args._Description = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[2])) : Marshal.PtrToStringUni(new IntPtr(param[2]));

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnError, args);
          }
          else {
            OnError(this, args);
          }
        }
        catch (Exception e) {
          // This is not passed to ReportEventError, because that would raise OnError again from
          // inside a failing OnError handler and could recurse. Here the exception is only
          // reported to obj.
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Error event handler: " + e.Message);
          obj.ReportError(ex);
        }

        nfsErrorEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client requests attributes for an object (such as the owner, group, or mode attributes).
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFS Connect component fires this event when a client requests an object's attributes using the GETATTR RPC operation.
    ///   </para>
    ///   <para>
    ///     The server must handle this event to send the requested attributes back to the client.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client requests attributes for an object (such as the owner, group, or mode attributes).")]
    public event OnGetAttrHandler OnGetAttr;
    public delegate void OnGetAttrHandler(object sender, NFSGetAttrEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireGetAttr(int cparam, IntPtr* param, int* cbparam) {
      if (OnGetAttr != null) {
        var args = nfsGetAttrEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._FileContext = new IntPtr(param[2]);
        // Slots 3, 8, 9, 10 and 11 point to 64-bit values, because an IntPtr slot is not wide
        // enough on 32-bit processes. They are read here and written back in place after the
        // handler.
        args._FileId = Marshal.ReadInt64(new IntPtr(param[3]));
        args._Mode = (int)(long)param[4];
        args._User = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[5])) : Marshal.PtrToStringUni(new IntPtr(param[5]));
        args._Group = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[6])) : Marshal.PtrToStringUni(new IntPtr(param[6]));
        args._LinkCount = (int)(long)param[7];
        args._Size = Marshal.ReadInt64(new IntPtr(param[8]));
        { long aTime_local = Marshal.ReadInt64(new IntPtr(param[9])); if (aTime_local < 0L) { aTime_local = 0L; } args._ATime = DateTime.FromFileTimeUtc(aTime_local); }
        { long mTime_local = Marshal.ReadInt64(new IntPtr(param[10])); if (mTime_local < 0L) { mTime_local = 0L; } args._MTime = DateTime.FromFileTimeUtc(mTime_local); }
        { long cTime_local = Marshal.ReadInt64(new IntPtr(param[11])); if (cTime_local < 0L) { cTime_local = 0L; } args._CTime = DateTime.FromFileTimeUtc(cTime_local); }
        // The NFS handle is exchanged as a string in the native encoding and can be replaced by
        // the handler.
        args._NFSHandle = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[12])) : Marshal.PtrToStringUni(new IntPtr(param[12]));
        args._Result = (int)(long)param[13];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnGetAttr, args);
          }
          else {
            OnGetAttr(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the GetAttr event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        // Every attribute is written back, including those the handler left alone, so unchanged
        // inputs are returned as they were.
        Marshal.WriteInt64(new IntPtr(param[3]), args._FileId);
        param[4] = (IntPtr)args._Mode;
        // Strings are returned through NfsClient.InvokeEvtStr. The last argument selects UTF-8 (1)
        // or UTF-16 (2) to match how they were read.
        NfsClient.InvokeEvtStr(param[5], 2, args._User, useUTF8() ? 1 : 2);
        NfsClient.InvokeEvtStr(param[6], 2, args._Group, useUTF8() ? 1 : 2);
        param[7] = (IntPtr)args._LinkCount;
        Marshal.WriteInt64(new IntPtr(param[8]), args._Size);
        // Times go through DateTimeToFileTime, so a handler that leaves a time at
        // default(DateTime), or sets any time before 1601 UTC, sends 0.
        Marshal.WriteInt64(new IntPtr(param[9]), DateTimeToFileTime(args._ATime));
        Marshal.WriteInt64(new IntPtr(param[10]), DateTimeToFileTime(args._MTime));
        Marshal.WriteInt64(new IntPtr(param[11]), DateTimeToFileTime(args._CTime));
        NfsClient.InvokeEvtStr(param[12], 2, args._NFSHandle, useUTF8() ? 1 : 2);
        // Result is written last, after all attribute slots, and is the status the native side
        // acts on.
        param[13] = (IntPtr)args._Result;
        
        nfsGetAttrEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client attempts to create or test a byte-range lock for a file.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFS Connect component fires this event when a client attempts to create or test a byte-range lock for a file using the LOCK RPC operation.
    ///   </para>
    ///   <para>
    ///     The server must handle this event to inform the client if they have acquired their requested lock or not.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client attempts to create or test a byte-range lock for a file.")]
    public event OnLockHandler OnLock;
    public delegate void OnLockHandler(object sender, NFSLockEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireLock(int cparam, IntPtr* param, int* cbparam) {
      if (OnLock != null) {
        var args = nfsLockEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._FileContext = new IntPtr(param[2]);
        args._LockType = (int)(long)param[3];
        args._LockOffset = Marshal.ReadInt64(new IntPtr(param[4]));
        args._LockLen = Marshal.ReadInt64(new IntPtr(param[5]));
        args._Test = (int)(long)param[6] != 0;
        args._OwnerId = (int)(long)param[7];
        args._Result = (int)(long)param[8];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnLock, args);
          }
          else {
            OnLock(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Lock event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        // LockOffset and LockLen go back through their pointers, so a handler can report a
        // conflicting range.
        Marshal.WriteInt64(new IntPtr(param[4]), args._LockOffset);
        Marshal.WriteInt64(new IntPtr(param[5]), args._LockLen);
        param[8] = (IntPtr)args._Result;
        
        nfsLockEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires once for each log message.
    /// </summary>
    [Description("This event fires once for each log message.")]
    public event OnLogHandler OnLog;
    public delegate void OnLogHandler(object sender, NFSLogEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireLog(int cparam, IntPtr* param, int* cbparam) {
      if (OnLog != null) {
        var args = nfsLogEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._LogLevel = (int)(long)param[1];
        args._Message = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[2])) : Marshal.PtrToStringUni(new IntPtr(param[2]));
        args._LogType = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[3])) : Marshal.PtrToStringUni(new IntPtr(param[3]));

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnLog, args);
          }
          else {
            OnLog(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Log event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        nfsLogEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when the component needs to determine the existence of an object in the current directory.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The server must handle this event to resolve the requested filename and respond to the client with the result.
    ///   </para>
    /// </remarks>
    [Description("This event fires when the component needs to determine the existence of an object in the current directory.")]
    public event OnLookupHandler OnLookup;
    public delegate void OnLookupHandler(object sender, NFSLookupEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireLookup(int cparam, IntPtr* param, int* cbparam) {
      if (OnLookup != null) {
        var args = nfsLookupEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        // Name and Path are separate inputs. Only Result is returned, so the handler cannot supply
        // attributes through this event.
        args._Name = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[2])) : Marshal.PtrToStringUni(new IntPtr(param[2]));
        args._Result = (int)(long)param[3];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnLookup, args);
          }
          else {
            OnLookup(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Lookup event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        param[3] = (IntPtr)args._Result;
        
        nfsLookupEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client attempts to create a new directory.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFS Connect component fires this event when a client attempts to create a new subdirectory in one of their directories using the MKDIR RPC operation.
    ///   </para>
    ///   <para>
    ///     The server must handle this event to process the request to create the directory using the requested attributes.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client attempts to create a new directory.")]
    public event OnMkDirHandler OnMkDir;
    public delegate void OnMkDirHandler(object sender, NFSMkDirEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireMkDir(int cparam, IntPtr* param, int* cbparam) {
      if (OnMkDir != null) {
        var args = nfsMkDirEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._Result = (int)(long)param[2];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnMkDir, args);
          }
          else {
            OnMkDir(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the MkDir event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        // MkDir passes only the path in and the result out. The shown slots carry no mode or
        // attributes.
        param[2] = (IntPtr)args._Result;
        
        nfsMkDirEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client attempts to create or open a file.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The server must handle this event to open or create the requested file and return a FileContext object.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client attempts to create or open a file.")]
    public event OnOpenHandler OnOpen;
    public delegate void OnOpenHandler(object sender, NFSOpenEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireOpen(int cparam, IntPtr* param, int* cbparam) {
      if (OnOpen != null) {
        var args = nfsOpenEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._ShareAccess = (int)(long)param[2];
        args._ShareDeny = (int)(long)param[3];
        args._CreateMode = (int)(long)param[4];
        args._OpenType = (int)(long)param[5];
        args._Downgrade = (int)(long)param[6] != 0;
        args._OwnerId = (int)(long)param[7];
        args._Size = Marshal.ReadInt64(new IntPtr(param[8]));
        { long aTime_local = Marshal.ReadInt64(new IntPtr(param[9])); if (aTime_local < 0L) { aTime_local = 0L; } args._ATime = DateTime.FromFileTimeUtc(aTime_local); }
        { long mTime_local = Marshal.ReadInt64(new IntPtr(param[10])); if (mTime_local < 0L) { mTime_local = 0L; } args._MTime = DateTime.FromFileTimeUtc(mTime_local); }
        args._User = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[11])) : Marshal.PtrToStringUni(new IntPtr(param[11]));
        args._Group = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[12])) : Marshal.PtrToStringUni(new IntPtr(param[12]));
        args._Mode = (int)(long)param[13];
        args._FileContext = new IntPtr(param[14]);
        args._Result = (int)(long)param[15];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnOpen, args);
          }
          else {
            OnOpen(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Open event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        Marshal.WriteInt64(new IntPtr(param[8]), args._Size);
        Marshal.WriteInt64(new IntPtr(param[9]), DateTimeToFileTime(args._ATime));
        Marshal.WriteInt64(new IntPtr(param[10]), DateTimeToFileTime(args._MTime));
        NfsClient.InvokeEvtStr(param[11], 2, args._User, useUTF8() ? 1 : 2);
        NfsClient.InvokeEvtStr(param[12], 2, args._Group, useUTF8() ? 1 : 2);
        param[13] = (IntPtr)args._Mode;
        // The context stored here is what later Read, Write and Close events receive.
        param[14] = (IntPtr)args._FileContext;
        param[15] = (IntPtr)args._Result;
        
        nfsOpenEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client attempts to read any part of a file.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFS Connect component fires this event when a client attempts to read any part of a file using the READ RPC operation.
    ///   </para>
    ///   <para>
    ///     The server must handle this event to populate the data buffer with file data and respond to the client with the requested information.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client attempts to read any part of a file.")]
    public event OnReadHandler OnRead;
    public delegate void OnReadHandler(object sender, NFSReadEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireRead(int cparam, IntPtr* param, int* cbparam) {
      if (OnRead != null) {
        var args = nfsReadEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._FileContext = new IntPtr(param[2]);
        // The handler fills BufferB, which is as long as the native buffer (cbparam[3] bytes).
        args._BufferB = new byte[cbparam[3]];
        args._Count = (int)(long)param[4];
        args._Offset = Marshal.ReadInt64(new IntPtr(param[5]));
        args._Eof = (int)(long)param[6] != 0;
        args._OwnerId = (int)(long)param[7];
        args._Result = (int)(long)param[8];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnRead, args);
          }
          else {
            OnRead(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Read event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        if (param[3] != IntPtr.Zero) Marshal.Copy(args._BufferB, 0, new IntPtr(param[3]), args._BufferB.Length);
        param[4] = (IntPtr)args._Count;
        param[6] = (IntPtr)(args._Eof ? 1 : 0);
        param[8] = (IntPtr)args._Result;
        
        nfsReadEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client attempts to list the contents of a directory.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFS Connect component fires this event when a client attempts to read a directory listing using the READDIR RPC operation.
    ///   </para>
    ///   <para>
    ///     The server must handle this event to populate the directory listing dependent on the output parameters of this event and employ the FillDir method to add entries to it.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client attempts to list the contents of a directory.")]
    public event OnReadDirHandler OnReadDir;
    public delegate void OnReadDirHandler(object sender, NFSReadDirEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireReadDir(int cparam, IntPtr* param, int* cbparam) {
      if (OnReadDir != null) {
        var args = nfsReadDirEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        // Here FileContext sits in slot 1, ahead of the path, unlike the other events where it
        // follows the path.
        args._FileContext = new IntPtr(param[1]);
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[2])) : Marshal.PtrToStringUni(new IntPtr(param[2]));
        // Cookie is input only. CookieVerf is in/out, so the handler can give a new verifier that
        // the client returns on its next request.
        args._Cookie = Marshal.ReadInt64(new IntPtr(param[3]));
        args._CookieVerf = Marshal.ReadInt64(new IntPtr(param[4]));
        // FillKey ties FillDir calls made during this event to this listing. It is input only and
        // must be passed unchanged to FillDir.
        args._FillKey = (int)(long)param[5];
        args._Result = (int)(long)param[6];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnReadDir, args);
          }
          else {
            OnReadDir(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the ReadDir event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        // FileContext is written back, so a context created while listing stays available for
        // later ReadDir calls.
        param[1] = (IntPtr)args._FileContext;
        Marshal.WriteInt64(new IntPtr(param[4]), args._CookieVerf);
        param[6] = (IntPtr)args._Result;
        
        nfsReadDirEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client attempts to read data associated with a symbolic link.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFS Connect component fires this event when a client attempts to read symbolic link contents using the READLINK RPC operation.
    ///   </para>
    ///   <para>
    ///     The server must handle this event to obtain the file system path of the link and return it in the output parameters of this event.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client attempts to read data associated with a symbolic link.")]
    public event OnReadLinkHandler OnReadLink;
    public delegate void OnReadLinkHandler(object sender, NFSReadLinkEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireReadLink(int cparam, IntPtr* param, int* cbparam) {
      if (OnReadLink != null) {
        var args = nfsReadLinkEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._FileContext = new IntPtr(param[2]);
        // The handler writes the link's path into BufferB, as long as the native buffer
        // (cbparam[3] bytes), and sets Count to its length.
        args._BufferB = new byte[cbparam[3]];
        args._Count = (int)(long)param[4];
        args._Offset = Marshal.ReadInt64(new IntPtr(param[5]));
        args._Eof = (int)(long)param[6] != 0;
        args._Result = (int)(long)param[7];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnReadLink, args);
          }
          else {
            OnReadLink(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the ReadLink event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        if (param[3] != IntPtr.Zero) Marshal.Copy(args._BufferB, 0, new IntPtr(param[3]), args._BufferB.Length);
        param[4] = (IntPtr)args._Count;
        param[6] = (IntPtr)(args._Eof ? 1 : 0);
        param[7] = (IntPtr)args._Result;
        
        nfsReadLinkEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client attempts to rename or move an object.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFS Connect component fires this event when a client attempts to rename or move an object using the RENAME RPC operation.
    ///   </para>
    ///   <para>
    ///     The server must handle this event to rename or move the object and report success or failure back to the client.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client attempts to rename or move an object.")]
    public event OnRenameHandler OnRename;
    public delegate void OnRenameHandler(object sender, NFSRenameEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireRename(int cparam, IntPtr* param, int* cbparam) {
      if (OnRename != null) {
        var args = nfsRenameEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        // OldPath and NewPath are both inputs. Only Result is returned.
        args._OldPath = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._NewPath = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[2])) : Marshal.PtrToStringUni(new IntPtr(param[2]));
        args._Result = (int)(long)param[3];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnRename, args);
          }
          else {
            OnRename(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Rename event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        param[3] = (IntPtr)args._Result;
        
        nfsRenameEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client attempts to remove a directory.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFS Connect component fires this event when a client attempts to remove a directory using the RMDIR RPC operation.
    ///   </para>
    ///   <para>
    ///     The server should handle this event to remove the requested directory, if the client has permission to do so.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client attempts to remove a directory.")]
    public event OnRmDirHandler OnRmDir;
    public delegate void OnRmDirHandler(object sender, NFSRmDirEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireRmDir(int cparam, IntPtr* param, int* cbparam) {
      if (OnRmDir != null) {
        var args = nfsRmDirEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._Result = (int)(long)param[2];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnRmDir, args);
          }
          else {
            OnRmDir(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the RmDir event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        param[2] = (IntPtr)args._Result;
        
        nfsRmDirEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client attempts to modify a file's size attribute.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFS Connect component fires this event when a client attempts to modify an object's size attribute using the SETATTR RPC operation.
    ///   </para>
    ///   <para>
    ///     The server must handle this event to permit clients to set the size attribute for their objects.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client attempts to modify a file's size attribute.")]
    public event OnTruncateHandler OnTruncate;
    public delegate void OnTruncateHandler(object sender, NFSTruncateEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireTruncate(int cparam, IntPtr* param, int* cbparam) {
      if (OnTruncate != null) {
        var args = nfsTruncateEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._FileContext = new IntPtr(param[2]);
        // Size is the requested new length, read from a 64-bit pointer. It is input only.
        args._Size = Marshal.ReadInt64(new IntPtr(param[3]));
        args._OwnerId = (int)(long)param[4];
        args._Result = (int)(long)param[5];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnTruncate, args);
          }
          else {
            OnTruncate(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Truncate event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        param[5] = (IntPtr)args._Result;
        
        nfsTruncateEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client attempts to unlink (or delete) a file.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFS Connect component fires this event when a client attempts to unlink an object using the REMOVE RPC operation.
    ///   </para>
    ///   <para>
    ///     The server should handle this event to remove the requested file, if the client has permission to do so.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client attempts to unlink (or delete) a file.")]
    public event OnUnlinkHandler OnUnlink;
    public delegate void OnUnlinkHandler(object sender, NFSUnlinkEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireUnlink(int cparam, IntPtr* param, int* cbparam) {
      if (OnUnlink != null) {
        var args = nfsUnlinkEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._Result = (int)(long)param[2];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnUnlink, args);
          }
          else {
            OnUnlink(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Unlink event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        param[2] = (IntPtr)args._Result;
        
        nfsUnlinkEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client attempts to release a lock.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///   The NFS Connect component fires this event when a client attempts to release a lock using the LOCK RPC operation.
    /// </para>
    ///   <para>
    ///   The server must handle this event to release the client's lock and respond with success or failure as appropriate.
    /// </para>
    /// </remarks>
    [Description("This event fires when a client attempts to release a lock.")]
    public event OnUnlockHandler OnUnlock;
    public delegate void OnUnlockHandler(object sender, NFSUnlockEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireUnlock(int cparam, IntPtr* param, int* cbparam) {
      if (OnUnlock != null) {
        var args = nfsUnlockEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._FileContext = new IntPtr(param[2]);
        // LockOffset and LockLen are 64-bit and arrive by pointer. LockType and OwnerId are passed
        // directly. Only Result is returned.
        args._LockType = (int)(long)param[3];
        args._LockOffset = Marshal.ReadInt64(new IntPtr(param[4]));
        args._LockLen = Marshal.ReadInt64(new IntPtr(param[5]));
        args._OwnerId = (int)(long)param[6];
        args._Result = (int)(long)param[7];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnUnlock, args);
          }
          else {
            OnUnlock(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Unlock event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        param[7] = (IntPtr)args._Result;
        
        nfsUnlockEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client attempts to change a file's last access time, last modification time, or both.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFS Connect component fires this event when a client attempts to modify an object's time attribute using the SETATTR RPC operation.
    ///   </para>
    ///   <para>
    ///     The server must handle this event to set the client's time attribute and respond with success or failure as appropriate.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client attempts to change a file's last access time, last modification time, or both.")]
    public event OnUTimeHandler OnUTime;
    public delegate void OnUTimeHandler(object sender, NFSUTimeEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireUTime(int cparam, IntPtr* param, int* cbparam) {
      if (OnUTime != null) {
        var args = nfsUTimeEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._FileContext = new IntPtr(param[2]);
        { long aTime_local = Marshal.ReadInt64(new IntPtr(param[3])); if (aTime_local < 0L) { aTime_local = 0L; } args._ATime = DateTime.FromFileTimeUtc(aTime_local); }
        { long mTime_local = Marshal.ReadInt64(new IntPtr(param[4])); if (mTime_local < 0L) { mTime_local = 0L; } args._MTime = DateTime.FromFileTimeUtc(mTime_local); }
        args._OwnerId = (int)(long)param[5];
        args._Result = (int)(long)param[6];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnUTime, args);
          }
          else {
            OnUTime(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the UTime event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        // Result is the only output slot for UTime.
        param[6] = (IntPtr)args._Result;
        
        nfsUTimeEventArgsPool.Return(args);
      }
    }

    /// <summary>
    ///   This event fires when a client attempts to write data to a file.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     The NFS Connect component fires this event when a client attempts to write data to an open file using the WRITE RPC operation.
    ///   </para>
    ///   <para>
    ///     The server must handle this event to store file data and send a success or error message back to the client.
    ///   </para>
    /// </remarks>
    [Description("This event fires when a client attempts to write data to a file.")]
    public event OnWriteHandler OnWrite;
    public delegate void OnWriteHandler(object sender, NFSWriteEventArgs e);

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public unsafe void FireWrite(int cparam, IntPtr* param, int* cbparam) {
      if (OnWrite != null) {
        var args = nfsWriteEventArgsPool.Take();
        args.Charset = obj.GetEncodingName();
        args._ConnectionId = ( (int)(long)param[0]).ToString() ?? "";
        args._Path = useUTF8() ? Marshal.PtrToStringAnsi(new IntPtr(param[1])) : Marshal.PtrToStringUni(new IntPtr(param[1]));
        args._FileContext = new IntPtr(param[2]);
        args._Offset = Marshal.ReadInt64(new IntPtr(param[3]));
        // The data to write arrives as raw bytes whose length is in cbparam[4].
        args._BufferB = new byte[cbparam[4]];
        if (param[4] != IntPtr.Zero) Marshal.Copy(new IntPtr(param[4]), args._BufferB, 0, cbparam[4]);
        args._Count = (int)(long)param[5];
        args._Stable = (int)(long)param[6];
        args._OwnerId = (int)(long)param[7];
        args._Result = (int)(long)param[8];

        try {
          if (invoker is not null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnWrite, args);
          }
          else {
            OnWrite(this, args);
          }
        }
        catch (Exception e) {
          FuseException ex = new FuseException(e, -1, "An unhandled error occurred in the Write event handler: " + e.Message);
          ReportEventError(ex);
          obj.ReportError(ex);
        }

        param[5] = (IntPtr)args._Count;
        param[6] = (IntPtr)args._Stable;
        param[8] = (IntPtr)args._Result;
        
        nfsWriteEventArgsPool.Return(args);
      }
    }


    /// <summary>
    /// Raises OnError directly for an exception thrown by another handler. It uses a fresh,
    /// unpooled args object, so a pooled instance already in use is not reused.
    /// </summary>
    private void ReportEventError(FuseException ce) {
      // Reads the delegate into a local once, so the null check and the call use the same snapshot
      // even if handlers are detached in between.
      var hasOnError = OnError;
      if (hasOnError != null) {
        NFSErrorEventArgs ev = new NFSErrorEventArgs();
        ev._ErrorCode = (int)ce.GetCode();
        ev._Description = ce.GetDescription();
        try {
          hasOnError(this, ev);
        } catch (Exception) {
          // The caller still stores the original error through SetEventError.
        }
      }
    }
    #region Dispatching

    /// <summary>
    /// There is one pool per event type. Each Fire method takes its args from these and returns
    /// them, so the args types must support reuse across calls.
    /// </summary>
    private NFSAccessEventArgsPool nfsAccessEventArgsPool = new NFSAccessEventArgsPool();
    private NFSChmodEventArgsPool nfsChmodEventArgsPool = new NFSChmodEventArgsPool();
    private NFSChownEventArgsPool nfsChownEventArgsPool = new NFSChownEventArgsPool();
    private NFSCloseEventArgsPool nfsCloseEventArgsPool = new NFSCloseEventArgsPool();
    private NFSCommitEventArgsPool nfsCommitEventArgsPool = new NFSCommitEventArgsPool();
    private NFSConnectedEventArgsPool nfsConnectedEventArgsPool = new NFSConnectedEventArgsPool();
    private NFSConnectionRequestEventArgsPool nfsConnectionRequestEventArgsPool = new NFSConnectionRequestEventArgsPool();
    private NFSCreateLinkEventArgsPool nfsCreateLinkEventArgsPool = new NFSCreateLinkEventArgsPool();
    private NFSDisconnectedEventArgsPool nfsDisconnectedEventArgsPool = new NFSDisconnectedEventArgsPool();
    private NFSErrorEventArgsPool nfsErrorEventArgsPool = new NFSErrorEventArgsPool();
    private NFSGetAttrEventArgsPool nfsGetAttrEventArgsPool = new NFSGetAttrEventArgsPool();
    private NFSLockEventArgsPool nfsLockEventArgsPool = new NFSLockEventArgsPool();
    private NFSLogEventArgsPool nfsLogEventArgsPool = new NFSLogEventArgsPool();
    private NFSLookupEventArgsPool nfsLookupEventArgsPool = new NFSLookupEventArgsPool();
    private NFSMkDirEventArgsPool nfsMkDirEventArgsPool = new NFSMkDirEventArgsPool();
    private NFSOpenEventArgsPool nfsOpenEventArgsPool = new NFSOpenEventArgsPool();
    private NFSReadEventArgsPool nfsReadEventArgsPool = new NFSReadEventArgsPool();
    private NFSReadDirEventArgsPool nfsReadDirEventArgsPool = new NFSReadDirEventArgsPool();
    private NFSReadLinkEventArgsPool nfsReadLinkEventArgsPool = new NFSReadLinkEventArgsPool();
    private NFSRenameEventArgsPool nfsRenameEventArgsPool = new NFSRenameEventArgsPool();
    private NFSRmDirEventArgsPool nfsRmDirEventArgsPool = new NFSRmDirEventArgsPool();
    private NFSTruncateEventArgsPool nfsTruncateEventArgsPool = new NFSTruncateEventArgsPool();
    private NFSUnlinkEventArgsPool nfsUnlinkEventArgsPool = new NFSUnlinkEventArgsPool();
    private NFSUnlockEventArgsPool nfsUnlockEventArgsPool = new NFSUnlockEventArgsPool();
    private NFSUTimeEventArgsPool nfsUTimeEventArgsPool = new NFSUTimeEventArgsPool();
    private NFSWriteEventArgsPool nfsWriteEventArgsPool = new NFSWriteEventArgsPool();
    /// <summary>
    /// Both accessors throw on this target, so reading or assigning this property always raises
    /// TorbeLorException.
    /// </summary>
    [DescriptionAttribute("If set to a valid Control, all event calls are synchronized through it.")]
    [DefaultValueAttribute(null)]
    [BrowsableAttribute(true)]
    public SynchronizationContext InvokeThrough {
      get {
        throw new TorbeLorException("InvokeThrough is not supported in net6.0", null, "NFS");
      }
      set {
        throw new TorbeLorException("InvokeThrough is not supported in net6.0", null, "NFS");
      }
    }

    /// <summary>
    /// Runs an event handler on the captured SynchronizationContext and blocks the native calling
    /// thread until it has finished. The caller copies output fields back right after this returns,
    /// so the handler must complete first.
    /// </summary>
    private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
      bool finished = false;
      
      // The lock is held while waiting, so only one marshalled event is in flight at a time.
      // NativeSyncHelper.Wait takes syncObj, the same object passed to NfsClient in the
      // constructor.
      lock(syncObj) {
        finished = false;

        // Post is asynchronous, so completion is signalled through the captured flag. The finally
        // block sets it even when the handler throws, so the wait loop cannot spin forever on a
        // handler exception.
        invoker.Post((_) => {
          try {
            onEventDelegate.DynamicInvoke( new object[] { this, onEventArgs } );
          }
          finally {
            finished = true;
          }
        }, null);

        // Polls every 10 ms rather than waiting indefinitely, so the flag set on the other thread
        // is picked up even with no pulse.
        while (!finished) 
          NativeSyncHelper.Wait(syncObj, 10);
      }
    }
    #endregion



    /// <summary>
    ///   This property includes a collection of connected clients.
    /// </summary>
    /// <remarks>
    ///   This property tracks all open connections maintained by the NFS Connect component.
    /// </remarks>
    [Category("NFS")]
    [Description("This property includes a collection of connected clients.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    public NFSConnectionMap Connections {
      get {
        try {
          // Each read returns a new map over the current router, so two reads give two separate
          // wrappers.
          return new NFSConnectionMap(obj.GetEventRouter());
        }
        catch (FuseException ex) {
          // Native FuseExceptions are rethrown as TorbeLorException tagged "NFS". Public
          // members follow this pattern throughout.
          throw new TorbeLorException(ex, "NFS");
        }
      }
    }

    /// <summary>
    ///   This property indicates whether the component is listening for incoming connections.
    /// </summary>
    /// <remarks>
    ///   The value of this property is True if the component is listening for an incoming connection. Otherwise, it is False.
    /// </remarks>
    [Category("NFS")]
    [Description("This property indicates whether the component is listening for incoming connections.")]
    [DefaultValue(false)]
    [ReadOnly(true)]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Listening {
      get {
        try {
          // This is read live from obj on each access rather than cached, so it reflects
          // StartListening and StopListening at once.
          return obj.GetBoolSlot11();
        }
        catch (FuseException ex) {
          throw new TorbeLorException(ex, "NFS");
        }
      }
    }

    /// <summary>
    ///   The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     Before the NFS Connect component begins to listen for connections, the LocalHost property can set to specify a local network interface.
    ///   </para>
    ///   <para>
    ///     This is useful if a system supports multiple adapters or IP protocols. The property may be set to either an IP address or a DNS name.
    ///   </para>
    ///   <para>
    ///     In most cases, the LocalHost property can be left in its default setting.
    ///   </para>
    /// </remarks>
    [Category("NFS")]
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string LocalHost {
      get {
        try {
          return obj.GetStringSlot12();
        }
        catch (FuseException ex) {
          throw new TorbeLorException(ex, "NFS");
        }
      }
      set {
        try {
          obj.SetStringSlot12(value);
        }
        catch (FuseException ex) {
          throw new TorbeLorException(ex, "NFS");
        }
      }
    }

    /// <summary>
    ///   The TCP port in the local host where the component listens.
    /// </summary>
    /// <remarks>
    ///   Before calling the StartListening method, the NFS Connect component can be configured to listen on a specific port. The LocalPort property can be set to any valid TCP port number.
    /// </remarks>
    [Category("NFS")]
    [Description("The TCP port in the local host where the component listens.")]
    [DefaultValue(2049)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int LocalPort {
      get {
        try {
          return obj.GetIntSlot13();
        }
        catch (FuseException ex) {
          throw new TorbeLorException(ex, "NFS");
        }
      }
      set {
        try {
          // This should be set before StartListening. The remarks say the port is taken when
          // listening starts.
          obj.SetIntSlot13(value);
        }
        catch (FuseException ex) {
          throw new TorbeLorException(ex, "NFS");
        }
      }
    }


    /// <summary>
    ///    Sets or retrieves a configuration setting.
    /// </summary>
    /// <param name="configurationString">A name-value pair that contains the configuration statements.</param>
    public string Config(string configurationString) {
      // "NodeID" is answered locally and is never passed to obj. The match is exact and
      // case-sensitive, so "nodeid" goes through to obj.Config.
      if(configurationString ==  "NodeID") {
        return MachineIdentity.GetNodeId();
      }
      try {
        return obj.Config(configurationString);
      }
      catch (FuseException ex) {
        throw new TorbeLorException(ex, "NFS");
      }
    }

    /// <summary>
    ///   Disconnects a client.
    /// </summary>
    /// <remarks>
    ///   This method disconnects a client with a given connection id.
    /// </remarks>
    /// <param name="connectionId">The Id of the connection to close.</param>
    public void Disconnect(string connectionId) {
      try {
        obj.Disconnect(connectionId);
      }
      catch (FuseException ex) {
        throw new TorbeLorException(ex, "NFS");
      }
    }

    
    /// <summary>
    ///   Processes events from the internal message queue.
    /// </summary>
    /// <remarks>
    ///   When called, this method will process all unread messages in the internal message queue.
    ///   This includes all event handling for the component.
    /// </remarks>
    public void DoEvents() {
      try {
        // Event handlers can run inside this call, on the calling thread.
        obj.DoEvents();
      }
      catch (FuseException ex) {
        throw new TorbeLorException(ex, "NFS");
      }
    }

    
    /// <summary>
    ///   Adds a file or directory to the in-progress directory read operation, such as in response to an OnReadDir event.
    /// </summary>
    /// <param name="connectionId">The ID of the connection.</param>
    /// <param name="name">The name of the file or directory.</param>
    /// <param name="fileId">The file's identifier number. This number should be unique for the file.</param>
    /// <param name="cookie">The cookie to be used to resume a search if the directory listing is very large.</param>
    /// <param name="mode">The mode of the file such as 744.</param>
    /// <param name="user">The user ID of the file's owner.</param>
    /// <param name="group">The group ID of the file's owner.</param>
    /// <param name="linkCount">The number of links for the file, typically 1.</param>
    /// <param name="size">The new size of the file.</param>
    /// <param name="ATime">The time of last access for the file.</param>
    /// <param name="MTime">The time of last modification for the file.</param>
    /// <param name="CTime">The time of file status change.</param>
    /// <param name="fillKey">The fill key to be passed into the response to the readdir operation.</param>
    /// <returns>Zero if the method fails or if no more data can be written in the packet, otherwise the new size of the packet.</returns>
    public int FillDir(string connectionId, string name, long fileId, long cookie, int mode, string user, string group, int linkCount, long size, DateTime ATime, DateTime MTime, DateTime CTime, int fillKey) {
      try {
        // Per the return value, 0 means the entry did not fit or the call failed. A handler
        // listing a large directory should stop adding entries at 0 and resume from the last
        // cookie.
        return obj.FillDir(connectionId, name, fileId, cookie, mode, user, group, linkCount, size, ATime, MTime, CTime, fillKey);
      }
      catch (FuseException ex) {
        throw new TorbeLorException(ex, "NFS");
      }
    }

    
    /// <summary>
    ///   Forces the component to shutdown all connections and stop listening.
    /// </summary>
    public void Shutdown() {
      try {
        // Shutdown closes all connections as well as the listener, while StopListening leaves
        // existing connections open.
        obj.Shutdown();
      }
      catch (FuseException ex) {
        throw new TorbeLorException(ex, "NFS");
      }
    }

    
    /// <summary>
    ///   Creates the listener socket and starts listening for new connections.
    /// </summary>
    public void StartListening() {
      try {
        obj.StartListening();
      }
      catch (FuseException ex) {
        throw new TorbeLorException(ex, "NFS");
      }
    }

    
    /// <summary>
    ///   Shuts down the listener socket and stops listening for new connections.
    /// </summary>
    public void StopListening() {
      try {
        obj.StopListening();
      }
      catch (FuseException ex) {
        throw new TorbeLorException(ex, "NFS");
      }
    }

    

  }

}
#pragma warning restore CS0108
