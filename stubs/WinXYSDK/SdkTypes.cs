// Stand-in for the native video-call SDK: the managed types that the client reads.
using System;

namespace WinXYSDK
{
    public enum VideoCaptureOrdinalManaged
    {
        VideoCaptureOrdinal_LOCAL
    }

    public class MediaDevInfoManaged
    {
        public string devFriendlyName;
    }

    /// <summary>
    /// 通话事件上报
    /// </summary>
    public class CallEventReportInfoManaged
    {
        public string eventType;
        public string message;
    }

    /// <summary>
    /// 远端摄像头能力
    /// </summary>
    [Flags]
    public enum FeccCapabilityManaged
    {
        None = 0,
        Turn = 1,
        Zoom = 2
    }

    public enum FeccActionManaged
    {
        TurnLeft,
        TurnRight,
        TurnUp,
        TurnDown,
        ZoomIn,
        ZoomOut
    }

    public enum CallStateManaged
    {
        Ringing,
        Connected,
        Rejected
    }

    /// <summary>
    /// A native video window's handle and the handle of the window it is drawn into.
    /// </summary>
    public class VideoHWND
    {
        public IntPtr hwnd { get; }
        public IntPtr parentHwnd { get; private set; }

        public VideoHWND(IntPtr hwnd)
        {
            this.hwnd = hwnd;
        }

        public void SetParent(IntPtr parent)
        {
            parentHwnd = parent;
        }

        public void ResetParent()
        {
            parentHwnd = IntPtr.Zero;
        }
    }
}
