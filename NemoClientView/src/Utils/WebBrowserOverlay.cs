/*
 * Overlay window that hosts a WebBrowser over a given element and is owned by that element's
 * window. Url reads the current source and sets it by navigating.
 */
using System.Windows;
using System.Windows.Controls;

namespace NemoClient.View.Utils
{
    /// <summary>
    /// 盖在直播栏上的网页
    /// </summary>
    public class WebBrowserOverlay : OverlayWindow
    {
        public readonly WebBrowser _wb = new WebBrowser();

        public WebBrowserOverlay(FrameworkElement placementTarget) : base(Window.GetWindow(placementTarget))
        {
            // 浏览器控件画不进透明窗口
            AllowsTransparency = false;
            Content = _wb;
            SetPosition(0, 0, 0, 0, HorizontalAlignment.Left, VerticalAlignment.Top, placementTarget);
        }

        public string Url
        {
            // Null until the browser has a Source.
            get { return _wb.Source?.ToString(); }
            set { _wb.Navigate(value); }
        }
    }
}
