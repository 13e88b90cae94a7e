/*
 * Plain data holder with public fields and no logic; any field not set by whatever fills it keeps
 * its default of null or 0.
 */
namespace NemoFramework.Module.RestAPI
{
    /// <summary>
    /// 多个版本返回值
    /// </summary>
    public class CameraVersionResponse
    {
        public string platform;
        public string type;
        public int latestVersion;
        public int releaseTime;
        public string releaseNote;
        public string appUrl;
        public int minSupportVersion;

        /**
     * 版本
     */
        public string versionName;
        /**
         * 升级码
         */
        public int versionCode;
        //设备定义的文件版本
        public int devRevision;
        //包的md5
        public string md5;


    }
}
