using Newtonsoft.Json;

namespace NemoFramework.Utils.Json
{
    /// <summary>
    /// JSON工具
    /// </summary>
    public static class JsonUtil
    {
        /// <summary>
        /// Maps a JSON text onto a model, field or property by key name.
        /// </summary>
        public static T ToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
