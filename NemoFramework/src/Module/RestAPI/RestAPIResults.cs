/*
 * Outcome of a REST request. Only Success lets incoming-call info through.
 */
namespace NemoFramework.Module.RestAPI
{
    /// <summary>
    /// REST请求结果
    /// </summary>
    public enum RestAPIResults
    {
        Success,
        Failure
    }
}
