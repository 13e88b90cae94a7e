/*
 * Caller information. number is compared to skip repeat incoming-call notices.
 */
namespace NemoFramework.Module.RestAPI
{
    /// <summary>
    /// 呼入方信息
    /// </summary>
    public class CallUrlInfoResponse
    {
        public string displayName;
        public string number;
    }
}
