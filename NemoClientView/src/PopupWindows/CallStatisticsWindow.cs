/*
 * Window sized to its text, which is reloaded from the Nemo service on every activation, so
 * bringing it to the front shows current statistics.
 */
using System.Windows;
using System.Windows.Controls;
using NemoFramework.Service;

namespace NemoClient.View.PopupWindows
{
    /// <summary>
    /// 通话统计：显示SDK上报的数据，每次激活时刷新
    /// </summary>
    public class CallStatisticsWindow : Window
    {
        public CallStatisticsWindow()
        {
            Title = "Call statistics";
            SizeToContent = SizeToContent.WidthAndHeight;
            TextBlock statistics = new TextBlock { Margin = new Thickness(12) };
            Content = statistics;
            Activated += (s, e) => statistics.Text = NemoServiceFactory.getNemoService().getCallStatistics();
        }
    }
}
