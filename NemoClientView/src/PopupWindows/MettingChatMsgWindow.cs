/*
 * Overlay that shows the latest chat message from the toolbar model and raises
 * OnMouseLeftButtonDown on a left click so the owner can open chat.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NemoClient.View.Utils;
using NemoClient.ViewModel.Data;

namespace NemoClient.View.PopupWindows
{
    /// <summary>
    /// 工具栏上方的新消息提示，点击打开聊天
    /// </summary>
    public class MettingChatMsgWindow : OverlayWindow
    {
        /// <summary>
        /// Declared with new because the name matches UIElement's OnMouseLeftButtonDown method.
        /// </summary>
        public new event Action OnMouseLeftButtonDown;

        public MettingChatMsgWindow(Window owner, FrameworkElement toolbarBorder, CallToolBarModel callToolBarModel) : base(owner)
        {
            TextBlock msgText = new TextBlock { Foreground = Brushes.White, TextTrimming = TextTrimming.CharacterEllipsis, VerticalAlignment = VerticalAlignment.Center };
            Content = new Border { Background = new SolidColorBrush(Color.FromArgb(0xCC, 0, 0, 0)), CornerRadius = new CornerRadius(4), Padding = new Thickness(8, 4, 8, 4), Child = msgText, Cursor = Cursors.Hand };
            // The text is reread on each visibility change, so showing the window displays the
            // current message; a null model leaves it empty.
            IsVisibleChanged += (s, e) => msgText.Text = callToolBarModel?.NewChatMsg;
            MouseLeftButtonDown += (s, e) => OnMouseLeftButtonDown?.Invoke();
            SetPosition(0, -40, 240, 32, HorizontalAlignment.Center, VerticalAlignment.Top, toolbarBorder);
        }
    }
}
