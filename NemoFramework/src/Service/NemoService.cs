/*
 * Thin wrapper over a single SDK object. Each method forwards to one SDK call or property with no
 * extra logic, so results and failures are the SDK's own. NemoServiceFactory holds the one shared
 * instance.
 */
using WinXYSDK;

namespace NemoFramework.Service
{
    /// <summary>
    /// 对SDK的封装
    /// </summary>
    public class NemoService
    {
        /// <summary>
        /// Each NemoService makes its own SDK object. The factory keeps there being just one.
        /// </summary>
        private readonly XYSDKManaged sdk = new XYSDKManaged();

        /// <summary>
        /// Returned as object, so callers cast to the element type they expect.
        /// </summary>
        public object getVideoElement4Camera(VideoCaptureOrdinalManaged ordinal) => sdk.getVideoElement(ordinal);

        public void answerCall() => sdk.answerCall();

        public void rejectCall() => sdk.rejectCall();

        public bool isAEDumpEnabled() => sdk.AEDumpEnabled;

        public void enableAEDump(bool enable) => sdk.enableAEDump(enable);

        public void markAEDump() => sdk.markAEDump();

        public FeccCapabilityManaged getFeccCapability() => sdk.FarEndCameraCapability;

        public bool feccControl(FeccActionManaged action) => sdk.feccControl(action);

        public void sendCalleePassword(string password) => sdk.sendCalleePassword(password);

        public int getAudioVolume() => sdk.AudioVolume;

        public string getCallStatistics() => sdk.getCallStatistics();
    }
}
