/*
 * Outcome of an incoming call: answered or rejected.
 */
namespace NemoClient.ViewModel.Call
{
    public enum IncomingCallResult
    {
        Answer,
        Reject
    }
}
