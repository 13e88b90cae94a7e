/*
 * Abstract base for call windows: derived windows supply toolbar, reminder, small-window and chat
 * behaviour, while the base closes owned child windows, enables the title-bar toolbar, closes the
 * participant manager and shows toasts over itself. CloseAllChildrenWindow takes a keep-predicate,
 * and CheckIfAvoidCloseOwnedWinow is one such predicate that spares vote and questionnaire
 * windows.
 */
using System;
using System.Linq;
using System.Windows;
using log4net;
using NemoClient.View.PopupWindows;
using NemoClient.View.PopupWindows.Dialog;
using NemoClient.View.Utils;
using NemoClient.ViewModel;

namespace NemoClient.View.CallWindows
{
    /// <summary>
    /// 通话窗口基类
    /// </summary>
    public abstract class BaseCallWindow : Window
    {
        /// <summary>
        /// Shared logger named after the base type; the instance field below is named after the
        /// runtime type, so its messages show the derived class.
        /// </summary>
        protected static readonly ILog Log = LogManager.GetLogger(typeof(BaseCallWindow));
        protected readonly ILog log;

        public BaseCallWindow()
        {
            log = LogManager.GetLogger(GetType());
        }

        /// <summary>
        /// 未读聊天消息数
        /// </summary>
        public int MsgCount { get; set; }

        public MeetingChatWindow mMeetingChatWindow { get; set; }
        public MeetingManagerWindow mMeetingManagerWindow;

        /// <summary>
        /// 无边框窗口最大化即铺满屏幕
        /// </summary>
        public bool IsFullScreen => WindowState == WindowState.Maximized;

        public abstract void SetOutCallBorderChild(FrameworkElement element);
        public abstract void UpdateWindowToolbarState(bool isNormalState);
        public abstract void CreateSmallwindow(WindowPositionStatus wps, bool defaultHolding = false);
        public abstract void ShowReminderBar();
        public abstract void HideReminderBar();
        public abstract void AddReminderInfo(string info);
        public abstract void LeaveReminderInfo(string info);
        public abstract void UpdateReminderPosition();
        public abstract void ClearAllReminder();
        public abstract void CloseCallWindow();
        public abstract void OpenMeetChatMsgWindow();
        public abstract void HideMeetChatMsgWindow();
        public abstract void HandleMeetChatMsgWinState();

        /// <summary>
        /// 关闭附属窗口，CheckAvoidCloseOwnedWin 返回true的保留；覆盖在视频上的浮层属于窗口本身，不关闭
        /// </summary>
        public virtual void CloseAllChildrenWindow(Func<Window, bool> CheckAvoidCloseOwnedWin = null)
        {
            // Copies OwnedWindows into a list first, so closing windows during the loop does not
            // change the sequence being enumerated.
            foreach (Window win in OwnedWindows.Cast<Window>().ToList())
            {
                // Overlays always stay; any other window closes when the predicate is null or
                // returns false, because only an explicit true keeps it.
                if (!(win is OverlayWindow) && CheckAvoidCloseOwnedWin?.Invoke(win) != true)
                {
                    win.Close();
                }
            }
        }

        /// <summary>
        /// 启用或停用标题栏工具栏
        /// </summary>
        public void SetbActiveUCToolBar(bool bActive)
        {
            // Looks the toolbar up by name in the window's name scope; a window without an element
            // named WindowToolBar is left unchanged.
            if (FindName("WindowToolBar") is UIElement ucToolBar)
            {
                ucToolBar.IsEnabled = bActive;
            }
        }

        public void CloseMeetingManagerWindow()
        {
            mMeetingManagerWindow?.Close();
            // Cleared after closing so the next open creates a fresh window instead of reusing a
            // closed one.
            mMeetingManagerWindow = null;
        }

        public void ShowToast(string message, ToastLocation location, int milliseconds)
        {
            new Toast(this, message, location, milliseconds).Show();
        }

        /// <summary>
        /// 共享的投票和问卷窗口不跟随关闭
        /// </summary>
        public bool CheckIfAvoidCloseOwnedWinow(Window win)
        {
            string name = win.GetType().Name;
            return name.Contains("Vote") || name.Contains("Questionnaire");
        }
    }
}
