/*
 * Service holding in-call display settings; LocalSetting is created once with the service, and
 * afterwards only its fields change.
 */
using NemoFramework.Base;

namespace NemoClient.Service
{
    public class LocalSetting
    {
        /// <summary>
        /// 共享时不显示小窗
        /// </summary>
        public bool hideMiniWindowInSharing;
    }

    public class ConfigService : BaseService<ConfigService>
    {
        /// <summary>
        /// 通话中始终显示工具栏
        /// </summary>
        public bool EnableShowToolbarIncall { get; set; }

        public LocalSetting LocalSetting { get; } = new LocalSetting();
    }
}
