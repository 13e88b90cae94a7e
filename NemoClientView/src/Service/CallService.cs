/*
 * Service holding the current call session mode, starting as Normal, and whether the user owns or
 * hosts the meeting.
 */
using NemoFramework.Base;

namespace NemoClient.Service
{
    public enum UICallSessionMode
    {
        Normal,
        NemoLive
    }

    public class CallService : BaseService<CallService>
    {
        public UICallSessionMode CallSessionMode { get; set; } = UICallSessionMode.Normal;

        /// <summary>
        /// 会议管理者或主持人
        /// </summary>
        public bool IsMeetingOwnerOrHost { get; set; }
    }
}
