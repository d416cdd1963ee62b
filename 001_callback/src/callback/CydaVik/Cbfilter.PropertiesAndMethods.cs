/*
 * Exposes a filter component's settings, rule lists and operations as public properties and
 * methods. Each one forwards the call to the inner obj and rethrows obj's FilterException as
 * CydaVikCbfilterException. The worker-thread-termination callback takes a pooled argument object
 * and fills its Charset. It then runs the registered handlers either inline or, when InvokeThrough
 * holds a context other than the calling thread's, by posting to that context and waiting for the
 * handler to finish. A handler exception caught on the calling thread is wrapped with code -1,
 * raised through the Error event and then stored in obj through SetEventError.
 */
using System;
using System.ComponentModel;
using System.Threading;

using cbf220X;

namespace callback.CydaVik {

  public partial class Cbfilter : Component, cbf220X.IFilterEvents {

    /// <summary>
    /// With no handler registered the method does no work, so the pool and obj.GetCharset are
    /// touched only while someone is listening.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public unsafe void FireWorkerThreadTermination(int cparam, IntPtr* param, int* cbparam) {
      if (onWorkerThreadTermination != null) { // if event is null, no need to create args and process, just return
        // The argument object comes from a pool rather than from new, so it can carry values from
        // an earlier firing. Charset is the one field assigned before each firing.
        CbfilterWorkerThreadTerminationEventArgs e = cbfilterWorkerThreadTerminationEventArgsPool.Take();
        // Charset is read from obj on every firing rather than cached, so a change in obj between
        // two terminations shows up in the next event.
        e.Charset = obj.GetCharset();
        try {
          // Posting is chosen only when an invoker is set and it is not Equal to the thread's
          // current context. Example: invoker holds a UI context and the event fires on a thread
          // whose SynchronizationContext.Current is null, so Equals returns false and the call is
          // posted. With no invoker, or when already on the invoker's context, the handler runs
          // inline.
          if ((invoker != null) && (!invoker.Equals(SynchronizationContext.Current))) {
            // InvokeEvent returns only after the posted handler has run, so the pool Return below
            // never recycles e while the handler is still using it. When the context runs the
            // callback on its own thread, a handler exception is raised there and does not reach
            // the catch below.
            InvokeEvent(onWorkerThreadTermination, e);
          } else onWorkerThreadTermination(this, e);
        }
        catch (Exception ex) {
          // The original exception is kept as the inner argument, and the message joins a fixed
          // prefix with the handler exception's Message. -1 is the code this method uses for any
          // handler failure.
          FilterException ce = new FilterException(ex, -1, 
            "An unhandled error occurred in the WorkerThreadTermination event handler: " + ex.Message);
          // The wrapped error is raised through the Error event first, then passed to obj.SetEventError, so
          // both see the same object.
          ReportEventError(ce);
          // SetEventError hands the wrapped error to obj. The failure is recorded there even when
          // no Error handler is attached or the Error handler itself throws, because
          // ReportEventError swallows its own exceptions.
          obj.SetEventError(ce);
        }
    // Return comes after both the handler call and the error reporting. Once returned, a later
    // Take can hand out this same object, so a handler should not keep a reference to e after it
    // returns.
    cbfilterWorkerThreadTerminationEventArgsPool.Return(e);
      }
    }

    /// <summary>
    /// Raises the Error event synchronously on the calling thread without going through
    /// InvokeThrough. It builds a fresh args object rather than taking a pooled one.
    /// </summary>
    private void ReportEventError(FilterException ce) {
      // With no Error handler attached nothing is built, and the error is left for the caller's
      // SetEventError.
      if (onError != null) {
        CbfilterErrorEventArgs e = new CbfilterErrorEventArgs();
        // Code and description are copied from the same exception object that the caller then
        // passes to SetEventError, so the Error handler and obj see matching values.
        e._ErrorCode = ce.GetCode();
        e._Description = ce.GetDescription();
        try {
          // Any exception from an Error handler is swallowed, so reporting cannot throw out of
          // FireWorkerThreadTermination's catch block and skip SetEventError and the pool Return.
          onError(this, e);
        } catch (Exception) {
          // The caller still stores the original error through SetEventError.
        }
      }
    }
        /// <summary>
        /// Holds the SynchronizationContext that handlers are posted to. Null, the default, makes
        /// handlers run on whatever thread fires the event. The field is read at each firing, so
        /// changing it while the filter runs affects the next event.
        /// </summary>
        [DefaultValue(null)]
    [Browsable(true)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    public SynchronizationContext InvokeThrough {
      set {
        invoker = value;
      }
      get {
        return invoker;
      }
    }
    
    /// <summary>
    /// Posts the delegate to invoker and blocks the firing thread until the callback has finished.
    /// The call goes through DynamicInvoke with a two-element array of this and the args object, so
    /// the delegate must accept a sender plus that args type. A handler exception reaches the
    /// context wrapped in TargetInvocationException.
    /// </summary>
    private void InvokeEvent(Delegate onEventDelegate, Object onEventArgs) {
      // The object locked here is the same one handed to NativeSyncHelper.Wait in the polling loop
      // below.
      lock (syncObj) {
       // finished is captured by the lambda. It is the only signal from the context's thread back
       // to the waiting loop, which re-checks it after each NativeSyncHelper.Wait call with 10 as
       // the wait argument.
       bool finished = false;
       // Post does not wait for the callback. The state argument is null because the delegate and
       // its args reach the lambda through the closure.
       invoker.Post((object state) => {
            // Invoke delegate
            try {
              onEventDelegate.DynamicInvoke(new Object[] { this, onEventArgs});
            } finally {
              // Setting finished in finally ends the wait loop even when the handler throws, so
              // the firing thread does not keep polling after a failed handler.
              finished = true;
            }
         }, null);
        while (!finished) NativeSyncHelper.Wait(syncObj, 10);
      }
    }

    /// <summary>
    /// There is no setter, and the ReadOnly and hidden-serialization attributes keep designers from
    /// editing or saving the value. Each read queries obj afresh.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [Category("CBFilter")]
    [Description("This property notes whether the component is active and processing requests.")]
    [DefaultValue(false)]
    [ReadOnly(true)]
    public bool Active {
      // Every property and method below forwards to obj and converts its internal FilterException
      // into the public CydaVikCbfilterException. Callers therefore only ever see the public
      // exception type from these members.
      get {
        try {
          return obj.GetActive();
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
    }

    /// <summary>
    /// Both accessors go straight to obj with no local copy. A read returns whatever obj currently
    /// holds, and a value obj rejects surfaces at once from the setter as CydaVikCbfilterException.
    /// </summary>
    [Category("CBFilter")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("This property specifies the altitude the component's system driver should use .")]
    [DefaultValue("")]
    public string Altitude {
      get {
        try {
          return obj.GetAltitude();
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
      set {
        try {
          obj.SetAltitude(value);
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
    }

    [Category("CBFilter")]
    [Description("This property includes the collection of default rules.")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public FileDefaultRuleList DefaultRules {
      // Each read builds a new FileDefaultRuleList around the list from obj, so two reads return
      // two different wrapper objects. Compare their contents, not their references.
      get {
        try {
          return new FileDefaultRuleList(obj.GetDefaultRules(), true);
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
    }

    /// <summary>
    /// The int is passed through unchanged with no range check here, so checking the value is left
    /// to obj.
    /// </summary>
    [Category("CBFilter")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("This property specifies the file flushing and closing behavior that the component's system driver should enforce.")]
    [DefaultValue(0)]
    public int FileFlushingBehavior {
      get {
        try {
          return obj.GetFileFlushingBehavior();
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
      set {
        try {
          obj.SetFileFlushingBehavior(value);
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
    }

    [Category("CBFilter")]
    [Description("This property includes a collection of filter rules.")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public FileFilterRuleList FilterRules {
      // As with DefaultRules, each read returns a fresh wrapper. There is no setter: filter rules
      // change through AddFilterRule, AddFilterRuleEx, DeleteFilterRule and DeleteAllFilterRules.
      get {
        try {
          return new FileFilterRuleList(obj.GetFilterRules(), true);
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
    }

    /// <summary>
    /// Like FileFlushingBehavior, the int reaches obj unchanged, and obj's value is returned as is.
    /// </summary>
    [Category("CBFilter")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("This property specifies the events that should be fired when a filesystem volume is mounted to or unmounted from the system.")]
    [DefaultValue(0)]
    public int FireVolumeEvents {
      get {
        try {
          return obj.GetFireVolumeEvents();
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
      set {
        try {
          obj.SetFireVolumeEvents(value);
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
    }

    [Category("CBFilter")]
    [Description("This property includes a collection of passthrough rules.")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public FilePassthroughRuleList PassthroughRules {
      // Each read returns a fresh wrapper. Passthrough rules change only through the
      // AddPassthroughRule, DeletePassthroughRule and DeleteAllPassthroughRules methods.
      get {
        try {
          return new FilePassthroughRuleList(obj.GetPassthroughRules(), true);
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
    }

    [Category("CBFilter")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("This property specifies whether cached file read/write requests should be processed.")]
    [DefaultValue(false)]
    public bool ProcessCachedIORequests {
      // A plain bool forwarded in both directions. Nothing is stored in this class, so obj is the
      // single place the setting lives.
      get {
        try {
          return obj.GetProcessCachedIORequests();
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
      set {
        try {
          obj.SetProcessCachedIORequests(value);
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
    }

    [Category("CBFilter")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("This property specifies whether failed requests should be processed.")]
    [DefaultValue(false)]
    public bool ProcessFailedRequests {
      get {
        try {
          return obj.GetProcessFailedRequests();
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
      set {
        try {
          obj.SetProcessFailedRequests(value);
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
    }

    [Category("CBFilter")]
    [Description("This property includes a collection of reparse rules.")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public FileReparseRuleList ReparseRules {
      // Each read returns a fresh wrapper. Reparse rules change through AddReparseRule,
      // DeleteReparseRule and DeleteAllReparseRules.
      get {
        try {
          return new FileReparseRuleList(obj.GetReparseRules(), true);
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
    }

    [Category("CBFilter")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("Whether events should be fired on a single worker thread, or many.")]
    [DefaultValue(CbfilterSerializeEvents.seOnMultipleThreads)]
    public CbfilterSerializeEvents SerializeEvents {
      get {
        try {
          // The int from obj is cast to the enum without validation, so a number with no named
          // member still comes back as a CbfilterSerializeEvents value.
          return (CbfilterSerializeEvents) obj.GetSerializeEvents();
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
      set {
        try {
          // The cast back to int passes any enum value to obj, named or not. Obj is the only place
          // a bad value can be rejected.
          obj.SetSerializeEvents((int) value);
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
    }

    [Category("CBFilter")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("This property stores application-defined data specific to a particular instance of the component.")]
    [DefaultValue(0L)]
    public long Tag {
      // Tag lives in obj rather than in a field of this class, so it goes through the same
      // exception conversion as every other property.
      get {
        try {
          return obj.GetTag();
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
      set {
        try {
          obj.SetTag(value);
        }
        catch (FilterException e) {
          throw (new CydaVikCbfilterException(e)); 
        }
      }
    }

    /* Methods */

    public bool AddBytesToWriteBuffer(int extraBytes) {
      // The bool from obj is returned as is. extraBytes is not checked here, so zero or negative
      // counts go to obj unchanged.
      try {
        return obj.AddBytesToWriteBuffer(extraBytes);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    /// <summary>
    /// DeleteDefaultRule takes the same mask, accessFlags and productGUID, so removing a rule means
    /// passing the same values it was added with.
    /// </summary>
    public bool AddDefaultRule(string mask, int accessFlags, string productGUID) {
      try {
        return obj.AddDefaultRule(mask, accessFlags, productGUID);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    /// <summary>
    /// DeleteFilterRule takes these same four arguments, so a rule is removed by repeating the
    /// values used to add it.
    /// </summary>
    public bool AddFilterRule(string mask, int accessFlags, long controlFlags, long notifyFlags) {
      try {
        return obj.AddFilterRule(mask, accessFlags, controlFlags, notifyFlags);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    /// <summary>
    /// The Ex form adds an extended-attribute name, a minSize to maxSize range, and included and
    /// excluded attribute masks. All nine values reach obj unchanged.
    /// </summary>
    public bool AddFilterRuleEx(string mask, string eaName, int accessFlags, long controlFlags, long notifyFlags, long minSize, long maxSize, long includedAttributes, long excludedAttributes) {
      try {
        return obj.AddFilterRuleEx(mask, eaName, accessFlags, controlFlags, notifyFlags, minSize, maxSize, includedAttributes, excludedAttributes);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    /// <summary>
    /// Mirrors AddFilterRule's argument list. DeletePassthroughRule takes the same four values.
    /// </summary>
    public bool AddPassthroughRule(string mask, int accessFlags, long controlFlags, long notifyFlags) {
      try {
        return obj.AddPassthroughRule(mask, accessFlags, controlFlags, notifyFlags);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    /// <summary>
    /// Same nine-argument shape as AddFilterRuleEx, sent to obj's passthrough list instead.
    /// </summary>
    public bool AddPassthroughRuleEx(string mask, string eaName, int accessFlags, long controlFlags, long notifyFlags, long minSize, long maxSize, long includedAttributes, long excludedAttributes) {
      try {
        return obj.AddPassthroughRuleEx(mask, eaName, accessFlags, controlFlags, notifyFlags, minSize, maxSize, includedAttributes, excludedAttributes);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    /// <summary>
    /// GetReparseRuleByMask and DeleteReparseRule look a rule up by mask and productGUID only.
    /// Adding the same mask and productGUID twice with a different reparseMask leaves those lookups
    /// to obj's handling of duplicates.
    /// </summary>
    public bool AddReparseRule(string mask, string reparseMask, string productGUID, int flags) {
      try {
        return obj.AddReparseRule(mask, reparseMask, productGUID, flags);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    /// <summary>
    /// Closes what CreateDefaultRulesSnapshot opened. This class keeps no record of whether a
    /// snapshot is open, so the calls must be paired in order by the caller.
    /// </summary>
    public void CloseDefaultRulesSnapshot() {
      try {
        obj.CloseDefaultRulesSnapshot();
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    /// <summary>
    /// Counterpart of CreateReparseRulesSnapshot, with the same rule: this class does not track
    /// whether a snapshot is open.
    /// </summary>
    public void CloseReparseRulesSnapshot() {
      try {
        obj.CloseReparseRulesSnapshot();
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    /// <summary>
    /// The configuration string goes in and the result string comes out unchanged. Nothing is
    /// parsed here.
    /// </summary>
    public string Config(string configurationString) {
      try {
        return obj.Config(configurationString);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public void CreateDefaultRulesSnapshot(string productGUID) {
      try {
        obj.CreateDefaultRulesSnapshot(productGUID);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    /// <summary>
    /// The long returned is the handle value that SetFileInformationDirect and SetFileSizeDirect
    /// take as fileHandle.
    /// </summary>
    public long CreateFileDirect(string fileName, bool synchronize, int desiredAccess, int shareMode, int creationDisposition, int flagsAndAttributes, bool closeImmediately) {
      try {
        return obj.CreateFileDirect(fileName, synchronize, desiredAccess, shareMode, creationDisposition, flagsAndAttributes, closeImmediately);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public CydaVikStream CreateFileDirectAsStream(string fileName, bool synchronize, int desiredAccess, int shareMode, int creationDisposition, int flagsAndAttributes, ref long handle) {
      try {
        // obj's stream is wrapped in a new CydaVikStream. handle is passed by ref, so the caller's
        // variable receives the value obj writes.
        return new CydaVikStream(obj.CreateFileDirectAsStream(fileName, synchronize, desiredAccess, shareMode, creationDisposition, flagsAndAttributes, ref handle));
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public void CreateReparseRulesSnapshot(string productGUID) {
      try {
        obj.CreateReparseRulesSnapshot(productGUID);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    /// <summary>
    /// Returns a long handle like CreateFileDirect. All five arguments reach obj unchanged.
    /// </summary>
    public long CreateVirtualFile(string fileName, int desiredAccess, int shareMode, int creationDisposition, int flagsAndAttributes) {
      try {
        return obj.CreateVirtualFile(fileName, desiredAccess, shareMode, creationDisposition, flagsAndAttributes);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public bool DeleteAllFilterRules() {
      try {
        return obj.DeleteAllFilterRules();
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public bool DeleteAllPassthroughRules() {
      try {
        return obj.DeleteAllPassthroughRules();
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    /// <summary>
    /// Of the delete-all methods here, this is the only one that takes a productGUID.
    /// DeleteAllFilterRules and DeleteAllPassthroughRules take no arguments.
    /// </summary>
    public bool DeleteAllReparseRules(string productGUID) {
      try {
        return obj.DeleteAllReparseRules(productGUID);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public bool DeleteDefaultRule(string mask, int accessFlags, string productGUID) {
      try {
        return obj.DeleteDefaultRule(mask, accessFlags, productGUID);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public bool DeleteFilterRule(string mask, int accessFlags, long controlFlags, long notifyFlags) {
      try {
        return obj.DeleteFilterRule(mask, accessFlags, controlFlags, notifyFlags);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public bool DeletePassthroughRule(string mask, int accessFlags, long controlFlags, long notifyFlags) {
      try {
        return obj.DeletePassthroughRule(mask, accessFlags, controlFlags, notifyFlags);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public bool DeleteReparseRule(string mask, string productGUID) {
      try {
        return obj.DeleteReparseRule(mask, productGUID);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    /// <summary>
    /// Matching, including how caseSensitive is applied, is done entirely by obj. This wrapper only
    /// converts the exception type.
    /// </summary>
    public bool FileMatchesMask(string mask, string fileName, bool caseSensitive) {
      try {
        return obj.FileMatchesMask(mask, fileName, caseSensitive);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    /// <summary>
    /// Status and version are looked up by productGUID, the same identifier passed to Initialize
    /// and Install.
    /// </summary>
    public int GetDriverStatus(string productGUID) {
      try {
        return obj.GetDriverStatus(productGUID);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public long GetDriverVersion(string productGUID) {
      try {
        return obj.GetDriverVersion(productGUID);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    /// <summary>
    /// This getter and the ones after it take no arguments, so each returned value depends only on
    /// obj's state at the moment of the call.
    /// </summary>
    public string GetEventFilename() {
      try {
        return obj.GetEventFilename();
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public int GetHandleCreatorProcessId() {
      try {
        return obj.GetHandleCreatorProcessId();
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public string GetHandleCreatorProcessName() {
      try {
        return obj.GetHandleCreatorProcessName();
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public int GetHandleCreatorThreadId() {
      try {
        return obj.GetHandleCreatorThreadId();
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public long GetHandleCreatorToken() {
      try {
        return obj.GetHandleCreatorToken();
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    /// <summary>
    /// The DateTime from obj is returned without any time-zone conversion.
    /// </summary>
    public DateTime GetOperationTime() {
      try {
        return obj.GetOperationTime();
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public int GetOriginatorProcessId() {
      try {
        return obj.GetOriginatorProcessId();
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public string GetOriginatorProcessName() {
      try {
        return obj.GetOriginatorProcessName();
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public int GetOriginatorThreadId() {
      try {
        return obj.GetOriginatorThreadId();
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public long GetOriginatorToken() {
      try {
        return obj.GetOriginatorToken();
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public void GetRemoteAccessInformation(ref string shareName, IntPtr clientSocketAddressBuffer, ref int clientSocketAddressBufferSize) {
      try {
        // shareName and the buffer size are passed by ref so obj can write back to the caller's
        // variables. The buffer is a raw IntPtr, so the caller supplies that memory and states its
        // size in clientSocketAddressBufferSize.
        obj.GetRemoteAccessInformation(ref shareName, clientSocketAddressBuffer, ref clientSocketAddressBufferSize);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public string GetReparseRuleByMask(string mask, string productGUID) {
      try {
        return obj.GetReparseRuleByMask(mask, productGUID);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public string GetVolumeGUID() {
      try {
        return obj.GetVolumeGUID();
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public void Initialize(string productGUID) {
      try {
        // Returns nothing, so a failed initialization is reported only by the
        // CydaVikCbfilterException thrown here.
        obj.Initialize(productGUID);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    /// <summary>
    /// The result is the bool returned by obj. Failures reported as FilterException are rethrown as
    /// CydaVikCbfilterException rather than returned as false.
    /// </summary>
    public bool Install(string cabFileName, string productGUID, string pathToInstall, string altitude, int flags) {
      try {
        return obj.Install(cabFileName, productGUID, pathToInstall, altitude, flags);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public bool IsFileFiltered(string fileName) {
      try {
        // The answer comes wholly from obj and its current rules, so it can change after any Add
        // or Delete rule call.
        return obj.IsFileFiltered(fileName);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public int NtStatusToWin32Error(int status) {
      try {
        // Example: an NTSTATUS error value has its high bit set, so it arrives here as a negative
        // int and is handed to obj unchanged.
        return obj.NtStatusToWin32Error(status);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public bool ResetTimeout(int timeout) {
      try {
        return obj.ResetTimeout(timeout);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public void SetFileInformationDirect(long fileHandle, int informationClass, byte[] fileInformation) {
      try {
        // The byte array is passed as is. Its layout must suit informationClass, which is not
        // checked here.
        obj.SetFileInformationDirect(fileHandle, informationClass, fileInformation);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public bool SetFileSizeDirect(long fileHandle, long size) {
      try {
        return obj.SetFileSizeDirect(fileHandle, size);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public bool ShutdownSystem(string shutdownPrompt, int timeout, bool forceCloseApps, bool reboot) {
      try {
        return obj.ShutdownSystem(shutdownPrompt, timeout, forceCloseApps, reboot);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public void StartFilter(int timeout) {
      try {
        // The timeout is forwarded unchanged. Failure to start shows up only as
        // CydaVikCbfilterException, since the method returns nothing.
        obj.StartFilter(timeout);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public void StopFilter(bool reserved) {
      try {
        // The reserved flag is forwarded unchanged to obj.
        obj.StopFilter(reserved);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public bool SuspendDefaultRules(string productGUID) {
      try {
        return obj.SuspendDefaultRules(productGUID);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public void SuspendFileEvents() {
      try {
        // Returns nothing; errors surface only as the converted exception.
        obj.SuspendFileEvents();
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public bool ToggleProcessProtection(bool enabled) {
      try {
        return obj.ToggleProcessProtection(enabled);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }

    public bool Uninstall(string cabFileName, string productGUID, string installedPath, int flags) {
      try {
        // Takes installedPath where Install takes pathToInstall, and has no altitude argument.
        return obj.Uninstall(cabFileName, productGUID, installedPath, flags);
      }
      catch (FilterException e) {
        throw (new CydaVikCbfilterException(e)); 
      }
    }
    #region Delegates and Event Args

    /// <summary>
    /// Every handler delegate in this region has the same shape, a sender plus one event-specific
    /// args class. That matches the two-element array InvokeEvent passes to DynamicInvoke.
    /// </summary>
    public delegate void OnAfterCanFileBeDeletedHandler(Object sender, CbfilterAfterCanFileBeDeletedEventArgs e);

    public delegate void OnAfterCleanupFileHandler(Object sender, CbfilterAfterCleanupFileEventArgs e);

    public delegate void OnAfterCloseEnumerationHandler(Object sender, CbfilterAfterCloseEnumerationEventArgs e);

    public delegate void OnAfterCloseFileHandler(Object sender, CbfilterAfterCloseFileEventArgs e);

    public delegate void OnAfterCreateFileHandler(Object sender, CbfilterAfterCreateFileEventArgs e);

    public delegate void OnAfterCreateHardLinkHandler(Object sender, CbfilterAfterCreateHardLinkEventArgs e);

    public delegate void OnAfterDeleteFileHandler(Object sender, CbfilterAfterDeleteFileEventArgs e);

    public delegate void OnAfterDeleteReparsePointHandler(Object sender, CbfilterAfterDeleteReparsePointEventArgs e);

    public delegate void OnAfterEnumerateDirectoryHandler(Object sender, CbfilterAfterEnumerateDirectoryEventArgs e);

    public delegate void OnAfterFilterAttachToVolumeHandler(Object sender, CbfilterAfterFilterAttachToVolumeEventArgs e);

    public delegate void OnAfterFilterDetachFromVolumeHandler(Object sender, CbfilterAfterFilterDetachFromVolumeEventArgs e);

    public delegate void OnAfterFsctlHandler(Object sender, CbfilterAfterFsctlEventArgs e);

    public delegate void OnAfterGetFileSecurityHandler(Object sender, CbfilterAfterGetFileSecurityEventArgs e);

    public delegate void OnAfterGetFileSizesHandler(Object sender, CbfilterAfterGetFileSizesEventArgs e);

    public delegate void OnAfterGetReparsePointHandler(Object sender, CbfilterAfterGetReparsePointEventArgs e);

    public delegate void OnAfterIoctlHandler(Object sender, CbfilterAfterIoctlEventArgs e);

    public delegate void OnAfterLockHandler(Object sender, CbfilterAfterLockEventArgs e);

    public delegate void OnAfterOpenFileHandler(Object sender, CbfilterAfterOpenFileEventArgs e);

    public delegate void OnAfterQueryEaHandler(Object sender, CbfilterAfterQueryEaEventArgs e);

    public delegate void OnAfterQueryFileInfoHandler(Object sender, CbfilterAfterQueryFileInfoEventArgs e);

    public delegate void OnAfterReadFileHandler(Object sender, CbfilterAfterReadFileEventArgs e);

    public delegate void OnAfterRenameOrMoveFileHandler(Object sender, CbfilterAfterRenameOrMoveFileEventArgs e);

    public delegate void OnAfterSetAllocationSizeHandler(Object sender, CbfilterAfterSetAllocationSizeEventArgs e);

    public delegate void OnAfterSetEaHandler(Object sender, CbfilterAfterSetEaEventArgs e);

    public delegate void OnAfterSetFileAttributesHandler(Object sender, CbfilterAfterSetFileAttributesEventArgs e);

    public delegate void OnAfterSetFileInfoHandler(Object sender, CbfilterAfterSetFileInfoEventArgs e);

    public delegate void OnAfterSetFileSecurityHandler(Object sender, CbfilterAfterSetFileSecurityEventArgs e);

    public delegate void OnAfterSetFileSizeHandler(Object sender, CbfilterAfterSetFileSizeEventArgs e);

    public delegate void OnAfterSetReparsePointHandler(Object sender, CbfilterAfterSetReparsePointEventArgs e);

    public delegate void OnAfterUnlockAllByKeyHandler(Object sender, CbfilterAfterUnlockAllByKeyEventArgs e);

    public delegate void OnAfterUnlockAllHandler(Object sender, CbfilterAfterUnlockAllEventArgs e);

    public delegate void OnAfterUnlockSingleHandler(Object sender, CbfilterAfterUnlockSingleEventArgs e);

    public delegate void OnAfterWriteFileHandler(Object sender, CbfilterAfterWriteFileEventArgs e);

    public delegate void OnBeforeCanFileBeDeletedHandler(Object sender, CbfilterBeforeCanFileBeDeletedEventArgs e);

    public delegate void OnBeforeCleanupFileHandler(Object sender, CbfilterBeforeCleanupFileEventArgs e);

    public delegate void OnBeforeCloseFileHandler(Object sender, CbfilterBeforeCloseFileEventArgs e);

    public delegate void OnBeforeCreateFileHandler(Object sender, CbfilterBeforeCreateFileEventArgs e);

    public delegate void OnBeforeCreateHardLinkHandler(Object sender, CbfilterBeforeCreateHardLinkEventArgs e);

    public delegate void OnBeforeDeleteFileHandler(Object sender, CbfilterBeforeDeleteFileEventArgs e);

    public delegate void OnBeforeDeleteReparsePointHandler(Object sender, CbfilterBeforeDeleteReparsePointEventArgs e);

    public delegate void OnBeforeEnumerateDirectoryHandler(Object sender, CbfilterBeforeEnumerateDirectoryEventArgs e);

    public delegate void OnBeforeFilterAttachToVolumeHandler(Object sender, CbfilterBeforeFilterAttachToVolumeEventArgs e);

    public delegate void OnBeforeFsctlHandler(Object sender, CbfilterBeforeFsctlEventArgs e);

    public delegate void OnBeforeGetFileSecurityHandler(Object sender, CbfilterBeforeGetFileSecurityEventArgs e);

    public delegate void OnBeforeGetReparsePointHandler(Object sender, CbfilterBeforeGetReparsePointEventArgs e);

    public delegate void OnBeforeIoctlHandler(Object sender, CbfilterBeforeIoctlEventArgs e);

    public delegate void OnBeforeLockHandler(Object sender, CbfilterBeforeLockEventArgs e);

    public delegate void OnBeforeOpenFileHandler(Object sender, CbfilterBeforeOpenFileEventArgs e);

    public delegate void OnBeforeQueryEaHandler(Object sender, CbfilterBeforeQueryEaEventArgs e);

    public delegate void OnBeforeQueryFileInfoHandler(Object sender, CbfilterBeforeQueryFileInfoEventArgs e);

    public delegate void OnBeforeReadFileHandler(Object sender, CbfilterBeforeReadFileEventArgs e);

    public delegate void OnBeforeRenameOrMoveFileHandler(Object sender, CbfilterBeforeRenameOrMoveFileEventArgs e);

    public delegate void OnBeforeSetAllocationSizeHandler(Object sender, CbfilterBeforeSetAllocationSizeEventArgs e);

    public delegate void OnBeforeSetEaHandler(Object sender, CbfilterBeforeSetEaEventArgs e);

    public delegate void OnBeforeSetFileAttributesHandler(Object sender, CbfilterBeforeSetFileAttributesEventArgs e);

    public delegate void OnBeforeSetFileInfoHandler(Object sender, CbfilterBeforeSetFileInfoEventArgs e);

    public delegate void OnBeforeSetFileSecurityHandler(Object sender, CbfilterBeforeSetFileSecurityEventArgs e);

    public delegate void OnBeforeSetFileSizeHandler(Object sender, CbfilterBeforeSetFileSizeEventArgs e);

    public delegate void OnBeforeSetReparsePointHandler(Object sender, CbfilterBeforeSetReparsePointEventArgs e);

    public delegate void OnBeforeUnlockAllByKeyHandler(Object sender, CbfilterBeforeUnlockAllByKeyEventArgs e);

    public delegate void OnBeforeUnlockAllHandler(Object sender, CbfilterBeforeUnlockAllEventArgs e);

    public delegate void OnBeforeUnlockSingleHandler(Object sender, CbfilterBeforeUnlockSingleEventArgs e);

    public delegate void OnBeforeWriteFileHandler(Object sender, CbfilterBeforeWriteFileEventArgs e);

    public delegate void OnCleanupContextHandler(Object sender, CbfilterCleanupContextEventArgs e);

    /// <summary>
    /// Matches the call ReportEventError makes, a sender plus a CbfilterErrorEventArgs carrying the
    /// copied code and description.
    /// </summary>
    public delegate void OnErrorHandler(Object sender, CbfilterErrorEventArgs e);

    public delegate void OnFilterStartHandler(Object sender, CbfilterFilterStartEventArgs e);

    public delegate void OnFilterStopHandler(Object sender, CbfilterFilterStopEventArgs e);

    public delegate void OnNotifyCanFileBeDeletedHandler(Object sender, CbfilterNotifyCanFileBeDeletedEventArgs e);

    public delegate void OnNotifyCleanupFileHandler(Object sender, CbfilterNotifyCleanupFileEventArgs e);

    /// <summary>
    /// The event is backed by the onWorkerThreadTermination field. FireWorkerThreadTermination
    /// reads that field to decide whether to build arguments at all.
    /// </summary>
    [Description("Fires just before a worker thread is terminated.")]
    public event OnWorkerThreadTerminationHandler OnWorkerThreadTermination {
      // Adding combines handlers on the backing field. A handler added twice runs twice per
      // firing.
      add { onWorkerThreadTermination += value; }
      // Removing the last handler sets the field back to null, which makes
      // FireWorkerThreadTermination skip its work. Removing a handler that was never added leaves
      // the field unchanged.
      remove { onWorkerThreadTermination -= value; }
    }

    #endregion
  } // class Cbfilter

} // namespace callback.CydaVik
