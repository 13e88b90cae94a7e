/*
 * Holds one string field, finsh, with no logic; defaults to null.
 */
namespace NemoFramework.Module.RestAPI
{
    /// <summary>
    /// 升级完成
    /// </summary>
    public class UploadUpgradeFile 
    {
        public string finsh;
    }
}
