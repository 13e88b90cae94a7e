/*
 * Decodes Base64 text into bytes, then reads them as UTF-8 text.
 */
using System;
using System.Text;

namespace NemoClient.Utility
{
    public static class AppUtils
    {
        public static string Base64ToString(string base64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }
    }
}
