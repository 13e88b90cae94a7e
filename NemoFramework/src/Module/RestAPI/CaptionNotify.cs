namespace NemoFramework.Module.RestAPI
{
    /// <summary>
    /// 字幕推送
    /// </summary>
    public class CaptionNotify
    {
        /// <summary>
        /// "push" shows the caption; any other action removes it.
        /// </summary>
        public string action;
        public string content;
        /// <summary>
        /// "top", "bottom", else centred.
        /// </summary>
        public string location;
        /// <summary>
        /// Above 0 the caption scrolls.
        /// </summary>
        public int scroll;
        public int fontSize;
        /// <summary>
        /// Colours as "#RRGGBB"; the background's transparency is 0 (opaque) to 100.
        /// </summary>
        public string fontColor;
        public string backgroundColor;
        public int backgroundTransparency;
    }
}
