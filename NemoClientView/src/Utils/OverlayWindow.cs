using System;
using System.Windows;
using System.Windows.Media;

namespace NemoClient.View.Utils
{
    /// <summary>
    /// 覆盖在通话窗口上的无边框透明小窗：视频由SDK画在原生窗口中，会盖住WPF内容，
    /// 所以标签、提醒、翻页按钮都放在属于通话窗口的小窗里
    /// </summary>
    public class OverlayWindow : Window
    {
        private FrameworkElement mRelativeTo;
        private double mX;
        private double mY;
        private double mWidth;
        private double mHeight;
        private HorizontalAlignment mHAlign = HorizontalAlignment.Left;
        private VerticalAlignment mVAlign = VerticalAlignment.Top;

        public OverlayWindow(Window owner)
        {
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            Background = Brushes.Transparent;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            ShowActivated = false;
            Owner = owner;
            // 跟随父窗口移动和缩放，关闭后不再跟随
            owner.LocationChanged += Owner_LayoutChanged;
            owner.SizeChanged += Owner_LayoutChanged;
            Closed += (s, e) =>
            {
                owner.LocationChanged -= Owner_LayoutChanged;
                owner.SizeChanged -= Owner_LayoutChanged;
            };
            IsVisibleChanged += (s, e) => UpdatePosition();
        }

        private void Owner_LayoutChanged(object sender, EventArgs e)
        {
            UpdatePosition();
        }

        /// <summary>
        /// The element the position is taken from when none is given.
        /// </summary>
        protected virtual FrameworkElement DefaultRelativeTo => Owner;

        /// <summary>
        /// Left/Top alignment counts x, y from the element's left/top edge, Right/Bottom from its right/bottom
        /// edge (so a negative offset moves inside), Center from the centred place. A size of 0 takes the
        /// element's size.
        /// </summary>
        public void SetPosition(int x, int y, int width, int height, HorizontalAlignment hAlign, VerticalAlignment vAlign, FrameworkElement relativeTo)
        {
            mX = x;
            mY = y;
            mHAlign = hAlign;
            mVAlign = vAlign;
            SetSize(width, height, relativeTo);
        }

        public void SetSize(int width, int height, FrameworkElement relativeTo)
        {
            mWidth = width;
            mHeight = height;
            mRelativeTo = relativeTo ?? DefaultRelativeTo;
            UpdatePosition();
        }

        /// <summary>
        /// 父窗口全屏时浮层置顶，不被全屏窗口盖住
        /// </summary>
        public void SetParentFullScreenState(bool parentIsInFullScreen)
        {
            Topmost = parentIsInFullScreen;
        }

        public void UpdatePosition()
        {
            FrameworkElement target = mRelativeTo ?? DefaultRelativeTo;
            PresentationSource source = PresentationSource.FromVisual(target);
            if (source == null)
            {
                return;
            }
            Point origin = source.CompositionTarget.TransformFromDevice.Transform(target.PointToScreen(new Point(0, 0)));
            Width = mWidth > 0 ? mWidth : target.ActualWidth;
            Height = GetOverlayHeight(Width, mHeight > 0 ? mHeight : target.ActualHeight);
            Left = origin.X + mX + Align((int)mHAlign, target.ActualWidth, Width);
            Top = origin.Y + mY + Align((int)mVAlign, target.ActualHeight, Height);
        }

        /// <summary>
        /// The height the overlay takes for the given width and asked height.
        /// </summary>
        protected virtual double GetOverlayHeight(double width, double height)
        {
            return height;
        }

        // 0: Left/Top, 1: Center, 2: Right/Bottom
        private static double Align(int alignment, double space, double size)
        {
            return alignment == 1 ? (space - size) / 2 : alignment == 2 ? space : 0;
        }
    }
}
