/*
 * Four string fields with no logic; any field left unset stays null.
 */
namespace NemoFramework.Module.RestAPI
{
    /// <summary>
    /// curversion返回值单个
    /// </summary>
    public class CurCameraVersionInfo
    {
        public string devname;
        public string devtype;
        public string versioninfo;
        public string device_model;
    }
}
