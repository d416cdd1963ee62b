using System;
namespace callback.CydaVik {

  public partial class Cbfilter : System.ComponentModel.Component, cbf220X.oX {
    /// <summary>
    /// Handler types for the filter component. Each takes the sender and its own Cbfilter
    /// event-args type, so a handler written for one event cannot be attached to another.
    /// </summary>
    public delegate void OnReparseFileNameHandler(object sender, CbfilterReparseFileNameEventArgs e);
    public delegate void OnNotifyFsctlHandler(object sender, CbfilterNotifyFsctlEventArgs e);
    public delegate void OnNotifyIoctlHandler(object sender, CbfilterNotifyIoctlEventArgs e);
    public delegate void OnWorkerThreadTerminationHandler(object sender, CbfilterWorkerThreadTerminationEventArgs e);
    public delegate void OnWorkerThreadCreationHandler(object sender, CbfilterWorkerThreadCreationEventArgs e);
    public delegate void OnReparseWithTagHandler(object sender, CbfilterReparseWithTagEventArgs e);
    public delegate void OnNotifyGetReparsePointHandler(object sender, CbfilterNotifyGetReparsePointEventArgs e);
    public delegate void OnNotifySetReparsePointHandler(object sender, CbfilterNotifySetReparsePointEventArgs e);
    public delegate void OnNotifyUnlockAllHandler(object sender, CbfilterNotifyUnlockAllEventArgs e);
    public delegate void OnNotifyUnlockAllByKeyHandler(object sender, CbfilterNotifyUnlockAllByKeyEventArgs e);
    public delegate void OnNotifyUnlockSingleHandler(object sender, CbfilterNotifyUnlockSingleEventArgs e);
    public delegate void OnNotifyCreateFileHandler(object sender, CbfilterNotifyCreateFileEventArgs e);
    public delegate void OnNotifyCreateHardLinkHandler(object sender, CbfilterNotifyCreateHardLinkEventArgs e);
    public delegate void OnNotifyFilterAttachToVolumeHandler(object sender, CbfilterNotifyFilterAttachToVolumeEventArgs e);
    public delegate void OnNotifyFilterDetachFromVolumeHandler(object sender, CbfilterNotifyFilterDetachFromVolumeEventArgs e);
    public delegate void OnNotifyWriteFileHandler(object sender, CbfilterNotifyWriteFileEventArgs e);
    public delegate void OnNotifyReadFileHandler(object sender, CbfilterNotifyReadFileEventArgs e);
    public delegate void OnNotifyDeleteFileHandler(object sender, CbfilterNotifyDeleteFileEventArgs e);
    public delegate void OnNotifyDeleteReparsePointHandler(object sender, CbfilterNotifyDeleteReparsePointEventArgs e);
    public delegate void OnNotifyQueryFileInfoHandler(object sender, CbfilterNotifyQueryFileInfoEventArgs e);
    public delegate void OnNotifySetFileInfoHandler(object sender, CbfilterNotifySetFileInfoEventArgs e);
    public delegate void OnNotifySetFileSizeHandler(object sender, CbfilterNotifySetFileSizeEventArgs e);
    public delegate void OnNotifySetAllocationSizeHandler(object sender, CbfilterNotifySetAllocationSizeEventArgs e);
    public delegate void OnNotifySetFileAttributesHandler(object sender, CbfilterNotifySetFileAttributesEventArgs e);
    public delegate void OnNotifyEnumerateDirectoryHandler(object sender, CbfilterNotifyEnumerateDirectoryEventArgs e);
    public delegate void OnNotifyQueryEaHandler(object sender, CbfilterNotifyQueryEaEventArgs e);
    public delegate void OnNotifySetEaHandler(object sender, CbfilterNotifySetEaEventArgs e);
    public delegate void OnNotifyGetFileSecurityHandler(object sender, CbfilterNotifyGetFileSecurityEventArgs e);
    public delegate void OnNotifySetFileSecurityHandler(object sender, CbfilterNotifySetFileSecurityEventArgs e);
    public delegate void OnNotifyGetFileSizesHandler(object sender, CbfilterNotifyGetFileSizesEventArgs e);
    public delegate void OnNotifyOpenFileHandler(object sender, CbfilterNotifyOpenFileEventArgs e);
    public delegate void OnNotifyCloseFileHandler(object sender, CbfilterNotifyCloseFileEventArgs e);
    public delegate void OnNotifyLockHandler(object sender, CbfilterNotifyLockEventArgs e);
    public delegate void OnNotifyRenameOrMoveFileHandler(object sender, CbfilterNotifyRenameOrMoveFileEventArgs e);
  }
}
