/*
 * Looks up application-wide WPF resources by key and casts them to double or string, so a missing
 * key or a value of another type throws.
 */
using System.Windows;

namespace NemoClient.View.Utils
{
    /// <summary>
    /// 应用程序资源
    /// </summary>
    public static class Res
    {
        public static double GetDimension(string key)
        {
            return (double)Application.Current.FindResource(key);
        }

        public static string GetString(string key)
        {
            return (string)Application.Current.FindResource(key);
        }
    }
}
