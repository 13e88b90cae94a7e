/*
 * Window lookups over Application.Current.Windows.
 */
using System.Linq;
using System.Windows;

namespace UICommons.Base
{
    public static class WindowHelper
    {
        /// <summary>
        /// 窗体已创建且未关闭
        /// </summary>
        public static bool CheckWindowExist(Window window)
        {
            // Closed windows leave that collection, so this returns false after Close.
            return window != null && Application.Current.Windows.Cast<Window>().Contains(window);
        }

        /// <summary>
        /// 已打开的T类型窗体，没有则为null
        /// </summary>
        public static T FindWindow<T>() where T : Window
        {
            // Returns the first match in collection order.
            return Application.Current.Windows.OfType<T>().FirstOrDefault();
        }
    }
}
