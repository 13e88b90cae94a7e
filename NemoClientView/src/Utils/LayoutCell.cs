/*
 * Keeps one static TipPopWin describing the video grid and its division count; it is null until
 * InitTipPopWin runs, and each call replaces it.
 */
using System.Windows.Controls;

namespace NemoClient.View.Utils
{
    /// <summary>
    /// 视频网格上的提示所用的区域：网格及其等分数
    /// </summary>
    public class TipPopWin
    {
        public Grid VideoGrid;
        public int Multiple;
    }

    public class LayoutCell
    {
        public static TipPopWin TipPopWin { get; private set; }

        public static void InitTipPopWin(Grid grid, int multiple)
        {
            TipPopWin = new TipPopWin { VideoGrid = grid, Multiple = multiple };
        }
    }
}
