/*
 * Service holding whether AI call layout is on.
 */
using NemoFramework.Base;

namespace NemoClient.Service
{
    public class AiService : BaseService<AiService>
    {
        /// <summary>
        /// AI通话布局
        /// </summary>
        public bool IsCallLayoutAiOn { get; set; }
    }
}
