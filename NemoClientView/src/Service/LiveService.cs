using NemoFramework.Base;

namespace NemoClient.Service
{
    public class LiveService : BaseService<LiveService>
    {
        /// <summary>
        /// "start" for the host who started the live, "view" for a viewer.
        /// </summary>
        public string LiveAction { get; set; } = "view";
    }
}
