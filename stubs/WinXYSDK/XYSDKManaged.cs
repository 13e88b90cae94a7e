// Stand-in for the native video-call SDK: keeps the call's state in memory and answers from it.
using System;
using System.Collections.Generic;
using System.Text;

namespace WinXYSDK
{
    public class XYSDKManaged
    {
        private readonly Dictionary<VideoCaptureOrdinalManaged, VideoHWND> videoElements = new Dictionary<VideoCaptureOrdinalManaged, VideoHWND>();
        private readonly List<DateTime> aeDumpMarks = new List<DateTime>();
        private DateTime connectedTime;

        public CallStateManaged CallState { get; private set; } = CallStateManaged.Ringing;
        public bool AEDumpEnabled { get; private set; }
        /// <summary>
        /// What the far-end camera reported; None until it reports.
        /// </summary>
        public FeccCapabilityManaged FarEndCameraCapability { get; private set; }
        public List<FeccActionManaged> SentFeccActions { get; } = new List<FeccActionManaged>();
        public string CalleePassword { get; private set; }
        /// <summary>
        /// Playback volume, 0 to 100, as the audio engine reports it.
        /// </summary>
        public int AudioVolume { get; set; } = 50;

        /// <summary>
        /// One native window per capture ordinal, made on the first ask.
        /// </summary>
        public object getVideoElement(VideoCaptureOrdinalManaged ordinal)
        {
            if (!videoElements.TryGetValue(ordinal, out VideoHWND element))
            {
                element = new VideoHWND(new IntPtr(0x1000 + videoElements.Count));
                videoElements[ordinal] = element;
            }
            return element;
        }

        public void answerCall()
        {
            CallState = CallStateManaged.Connected;
            connectedTime = DateTime.Now;
        }

        public void rejectCall()
        {
            CallState = CallStateManaged.Rejected;
        }

        public void enableAEDump(bool enable)
        {
            AEDumpEnabled = enable;
        }

        /// <summary>
        /// Marks the running dump; nothing is marked while no dump runs.
        /// </summary>
        public void markAEDump()
        {
            if (AEDumpEnabled)
            {
                aeDumpMarks.Add(DateTime.Now);
            }
        }

        public void onFarEndCameraCapability(FeccCapabilityManaged capability)
        {
            FarEndCameraCapability = capability;
        }

        /// <summary>
        /// Sends a far-end camera command; false when the far-end camera can't do it.
        /// </summary>
        public bool feccControl(FeccActionManaged action)
        {
            FeccCapabilityManaged needs = action >= FeccActionManaged.ZoomIn ? FeccCapabilityManaged.Zoom : FeccCapabilityManaged.Turn;
            if (!FarEndCameraCapability.HasFlag(needs))
            {
                return false;
            }
            SentFeccActions.Add(action);
            return true;
        }

        public void sendCalleePassword(string password)
        {
            CalleePassword = password;
        }

        public string getCallStatistics()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("State: " + CallState);
            if (CallState == CallStateManaged.Connected)
            {
                sb.AppendLine("Duration: " + (DateTime.Now - connectedTime).ToString(@"hh\:mm\:ss"));
            }
            sb.AppendLine("Audio volume: " + AudioVolume);
            sb.AppendLine("Video windows: " + videoElements.Count);
            sb.AppendLine("Far-end camera: " + FarEndCameraCapability);
            sb.Append("AE dump: " + (AEDumpEnabled ? "on, " + aeDumpMarks.Count + " marks" : "off"));
            return sb.ToString();
        }
    }
}
