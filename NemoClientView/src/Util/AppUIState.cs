/*
 * Single shared instance holding the main call window, with helpers that show timed notifications
 * and the call statistics window over it.
 */
using System;
using System.Windows;
using System.Windows.Media;
using NemoClient.View.PopupWindows;
using NemoClient.View.PopupWindows.Dialog;
using UICommons.Base;

namespace NemoClient.Util
{
    /// <summary>
    /// 界面共享状态
    /// </summary>
    public class AppUIState
    {
        private static readonly AppUIState instance = new AppUIState();

        public static AppUIState getIntance()
        {
            return instance;
        }

        public Window CallSessionWindow { get; set; }

        /// <summary>
        /// 在owner中间弹出提示，milliseconds后自动关闭；showIcon时显示名为iconKey的图标
        /// </summary>
        public void popupNotify(string msg, Window owner, double width, int milliseconds, Action onClosed, double fontSize,
            double opacity, bool topmost, bool showIcon = false, string iconKey = null, double iconSize = 0)
        {
            // The icon is looked up as an application resource only when showIcon is set, so
            // iconKey must then name an ImageSource resource.
            ImageSource icon = showIcon ? (ImageSource)Application.Current.FindResource(iconKey) : null;
            Toast toast = new Toast(owner, msg, ToastLocation.Center, milliseconds, width, fontSize, opacity, icon, iconSize);
            toast.Topmost = topmost;
            if (onClosed != null)
            {
                // onClosed runs when the toast closes, which happens when its timer expires.
                toast.Closed += (s, e) => onClosed();
            }
            toast.Show();
        }

        /// <summary>
        /// 通话统计窗口
        /// </summary>
        public void ShowStatisticsWindow()
        {
            // Reuses a statistics window found by WindowHelper, otherwise creates one owned by
            // CallSessionWindow; Activate then triggers its refresh from the service.
            CallStatisticsWindow window = WindowHelper.FindWindow<CallStatisticsWindow>() ?? new CallStatisticsWindow { Owner = CallSessionWindow };
            window.Show();
            window.Activate();
        }

        public void OpenCallStatisticWindow()
        {
            ShowStatisticsWindow();
        }
    }
}
