/*
 * Borderless, transparent, non-activating notification owned by a window; it lays out its message
 * with an optional icon, places itself over the owner at top, centre or bottom once loaded, and
 * closes after the given time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace NemoClient.View.PopupWindows.Dialog
{
    public enum ToastLocation
    {
        Top,
        Center,
        Bottom
    }

    /// <summary>
    /// 显示在owner上、定时关闭的提示窗
    /// </summary>
    public class Toast : Window
    {
        /// <summary>
        /// Gap in device-independent units kept between the toast and the owner's top or bottom
        /// edge.
        /// </summary>
        private const double EdgeMargin = 60;

        public Toast(Window owner, string message, ToastLocation location, int milliseconds, double width = 250,
            double fontSize = 14, double opacity = 0.8, ImageSource icon = null, double iconSize = 0)
        {
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            Background = Brushes.Transparent;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            ShowActivated = false;
            Owner = owner;
            Width = width;
            SizeToContent = SizeToContent.Height;
            Opacity = opacity;

            DockPanel panel = new DockPanel();
            if (icon != null)
            {
                panel.Children.Add(new Image { Source = icon, Width = iconSize, Height = iconSize, Margin = new Thickness(0, 0, 8, 0) });
            }
            panel.Children.Add(new TextBlock { Text = message, FontSize = fontSize, Foreground = Brushes.White, TextWrapping = TextWrapping.Wrap, VerticalAlignment = VerticalAlignment.Center });
            Content = new Border { Background = Brushes.Black, CornerRadius = new CornerRadius(4), Padding = new Thickness(12, 8, 12, 8), Child = panel };

            DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(milliseconds) };
            timer.Tick += (s, e) =>
            {
                // Stops the timer before closing so the tick cannot fire again.
                timer.Stop();
                Close();
            };
            Loaded += (s, e) =>
            {
                // Done in Loaded because ActualWidth and ActualHeight are only known after layout;
                // e.g. owner Left 100 and width 800 with a 250-wide toast gives Left 375, and
                // Bottom with owner Top 0, height 600 and a 40-high toast gives Top 500.
                Left = owner.Left + (owner.ActualWidth - ActualWidth) / 2;
                Top = location == ToastLocation.Top ? owner.Top + EdgeMargin
                    : location == ToastLocation.Bottom ? owner.Top + owner.ActualHeight - ActualHeight - EdgeMargin
                    : owner.Top + (owner.ActualHeight - ActualHeight) / 2;
                // The countdown starts only once the toast is placed, so the display time counts
                // from showing.
                timer.Start();
            };
        }
    }
}
