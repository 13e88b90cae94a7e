/*
 * Popup whose native window is moved to the non-topmost band each time it opens, so it no longer
 * floats above other applications' windows.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace NemoClient.View
{
    /// <summary>
    /// 不置顶的Popup：打开后不盖在其他程序的窗口上
    /// </summary>
    public class PopupNonTopmost : Popup
    {
        private static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_NOACTIVATE = 0x0010;

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags);

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);
            if (PresentationSource.FromVisual(Child) is HwndSource source)
            {
                // The flags keep the current size and position and avoid activating it, so only
                // the Z-order band changes; nothing happens if the child has no HwndSource.
                SetWindowPos(source.Handle, HWND_NOTOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE);
            }
        }
    }
}
