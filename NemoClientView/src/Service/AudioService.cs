/*
 * Service that forwards the audio-engine dump switch and dump markers to the Nemo service;
 * IsAEDump keeps no copy, so every get and set goes to the service.
 */
using NemoFramework.Base;
using NemoFramework.Service;

namespace NemoClient.Service
{
    public class AudioService : BaseService<AudioService>
    {
        /// <summary>
        /// 音频引擎dump开关
        /// </summary>
        public bool IsAEDump
        {
            get { return NemoServiceFactory.getNemoService().isAEDumpEnabled(); }
            set { NemoServiceFactory.getNemoService().enableAEDump(value); }
        }

        /// <summary>
        /// 在dump中打标记
        /// </summary>
        public void MarkAEDumper()
        {
            NemoServiceFactory.getNemoService().markAEDump();
        }
    }
}
