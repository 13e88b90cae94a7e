/*
 * Resizes a borderless window from edge elements. It sends WM_SYSCOMMAND with SC_SIZE plus a
 * direction code looked up by the name of the element passed in. The same lookup picks the resize
 * cursor to show. resetCursor clears that cursor again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace NemoClient.View.Utils
{
    /// <summary>
    /// 拖动无边框窗口的边缘改变大小，方向取自边缘矩形的名字
    /// </summary>
    public class WindowResizer
    {
        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_SIZE = 0xF000;

        // 边缘名 -> (SC_SIZE方向, 光标)
        private static readonly Dictionary<string, (int direction, Cursor cursor)> Edges = new Dictionary<string, (int, Cursor)>
        {
            { "left", (1, Cursors.SizeWE) },
            { "right", (2, Cursors.SizeWE) },
            { "top", (3, Cursors.SizeNS) },
            { "topLeft", (4, Cursors.SizeNWSE) },
            { "topRight", (5, Cursors.SizeNESW) },
            { "bottom", (6, Cursors.SizeNS) },
            { "bottomLeft", (7, Cursors.SizeNESW) },
            { "bottomRight", (8, Cursors.SizeNWSE) }
        };

        private readonly Window mWindow;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public WindowResizer(Window window)
        {
            mWindow = window;
        }

        public void resizeWindow(object source)
        {
            // Names not in Edges are ignored. A source that is not a FrameworkElement throws
            // InvalidCastException.
            if (Edges.TryGetValue(((FrameworkElement)source).Name, out var edge))
            {
                // For an element named "bottomRight" this sends 0xF000 + 8 = 0xF008. The system
                // then runs its own resize loop from that edge.
                SendMessage(new WindowInteropHelper(mWindow).Handle, WM_SYSCOMMAND, (IntPtr)(SC_SIZE + edge.direction), IntPtr.Zero);
            }
        }

        public void displayResizeCursor(object source)
        {
            if (Edges.TryGetValue(((FrameworkElement)source).Name, out var edge))
            {
                mWindow.Cursor = edge.cursor;
            }
        }

        public void resetCursor()
        {
            // Null clears the window's own cursor, so the default or inherited cursor shows again.
            mWindow.Cursor = null;
        }
    }
}
