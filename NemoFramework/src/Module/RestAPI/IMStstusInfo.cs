/*
 * Two string fields with no logic; unset ones stay null.
 */
namespace NemoFramework.Module.RestAPI
{
    /// <summary>
    /// IM状态返回值
    /// </summary>
    public  class IMStstusInfo
    {
        public string imStatus;
        public string meetingId;

    }
}
