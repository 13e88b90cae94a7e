/*
 * Overlay that shows a single child, such as a caption, inside a clipping grid. By default it is
 * positioned against the video grid of the given TipPopWin. Its height grows to fit the child's
 * wrapped text. EndThicknessScroll removes any margin animation from the child.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace NemoClient.View.Utils
{
    /// <summary>
    /// 视频上的标签（如字幕），默认以视频网格定位
    /// </summary>
    public class VideoLabel : OverlayWindow
    {
        private readonly TipPopWin mTipPopWin;
        /// <summary>
        /// ClipToBounds hides any part of the child moved outside the grid by a margin animation.
        /// </summary>
        private readonly Grid mGrid = new Grid { ClipToBounds = true };

        public VideoLabel(TipPopWin tipPopWin, Window owner) : base(owner)
        {
            mTipPopWin = tipPopWin;
            Content = mGrid;
        }

        protected override FrameworkElement DefaultRelativeTo => mTipPopWin.VideoGrid;

        public void SetChild(UIElement child)
        {
            // Clearing first keeps the grid at no more than one child.
            mGrid.Children.Clear();
            mGrid.Children.Add(child);
        }

        /// <summary>
        /// 停止滚动
        /// </summary>
        public void EndThicknessScroll()
        {
            foreach (FrameworkElement child in mGrid.Children)
            {
                // Passing null removes the running animation on Margin. Without it, the animated
                // value would keep overriding the zero margin set next.
                child.BeginAnimation(MarginProperty, null);
                child.Margin = new Thickness(0);
            }
        }

        /// <summary>
        /// Tall enough for the child at the label's width, so wrapped text is not cut.
        /// </summary>
        protected override double GetOverlayHeight(double width, double height)
        {
            foreach (UIElement child in mGrid.Children)
            {
                // Measuring with infinite height gives the full wrapped height. The incoming
                // height acts as a minimum: a 30-high request with a child needing 52 returns 52.
                child.Measure(new Size(width, double.PositiveInfinity));
                height = Math.Max(height, child.DesiredSize.Height);
            }
            return height;
        }
    }
}
