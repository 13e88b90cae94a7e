/*
 * Applies a pushed caption's size and colours to an OutlinedText and its VideoLabel: size scales
 * with window width and line count, and colours fall back to defaults when unset.
 */
using System.Windows.Controls;
using System.Windows.Media;
using NemoFramework.Module.RestAPI;

namespace NemoClient.View.Utils
{
    /// <summary>
    /// 按推送的字幕样式设置字号和颜色
    /// </summary>
    public static class CaptionUtil
    {
        /// <summary>
        /// 字号以窗口最小宽度为基准
        /// </summary>
        private const double BaseWindowWidth = 854;
        private const double DefaultFontSize = 24;
        private const int MaxFullSizeLines = 3;

        public static int GetSplitCount(CaptionNotify caption)
        {
            // Counts lines split on the newline character, e.g. two lines give 2 and empty content
            // gives 1.
            return caption.content.Split('\n').Length;
        }

        /// <summary>
        /// 字号随窗口宽度缩放；超过三行的字幕按行数缩小，保持三行的高度
        /// </summary>
        public static void UpdateCaptionFontSize(double width, CaptionNotify caption, OutlinedText text, int lines)
        {
            // A size of 0 or less uses 24; e.g. width 1708 gives 24*1708/854 = 48, and with 6
            // lines that becomes 48*3/6 = 24, the height three lines would take.
            double size = (caption.fontSize > 0 ? caption.fontSize : DefaultFontSize) * width / BaseWindowWidth;
            text.FontSize = lines > MaxFullSizeLines ? size * MaxFullSizeLines / lines : size;
        }

        /// <summary>
        /// 滚动字幕整条着色，静态字幕只在文字下着色
        /// </summary>
        public static void UpdateCaptionBackground(CaptionNotify caption, OutlinedText text, VideoLabel label)
        {
            // Opacity comes from transparency in percent, e.g. 40 gives 0.6; scrolling captions
            // colour the whole label grid, static ones only the text's own rectangle.
            Brush background = ToBrush(caption.backgroundColor, (100 - caption.backgroundTransparency) / 100.0, Brushes.Transparent);
            ((Grid)label.Content).Background = caption.scroll > 0 ? background : Brushes.Transparent;
            text.Background = caption.scroll > 0 ? null : background;
            text.InvalidateVisual();
        }

        public static void UpdateCaptionForeground(CaptionNotify caption, OutlinedText text)
        {
            text.Fill = ToBrush(caption.fontColor, 1, Brushes.White);
            text.InvalidateVisual();
        }

        private static Brush ToBrush(string color, double opacity, Brush unset)
        {
            if (string.IsNullOrEmpty(color))
            {
                return unset;
            }
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(color)) { Opacity = opacity };
        }
    }
}
