/*
 * Members of the call window that the view models use, so they drive the window without its
 * concrete class. BaseCallViewModel needs ICallView, and CallSessionViewModel needs the wider
 * ICallSessionView.
 */
using System.Windows;
using NemoClient.View.PopupWindows;

namespace NemoClient.ViewModel.Data.Interface
{
    /// <summary>
    /// 基础视图模型调用的通话窗口成员
    /// </summary>
    public interface ICallView
    {
        WindowState WindowState { get; set; }
        void UpdateWindowToolbarState(bool isNormalState);
        void ShowToolBar();
        void HideToolBar();
    }

    /// <summary>
    /// CallSessionViewModel 调用的通话窗口成员
    /// </summary>
    public interface ICallSessionView : ICallView
    {
        int MsgCount { get; set; }
        MeetingChatWindow mMeetingChatWindow { get; set; }
        void HandleMeetChatMsgWinState();
        void ShowReminderBar();
        void InitTurningPageButton();
        /// <summary>
        /// The flags enable back and next and show the home button. nextText is the page tip, empty
        /// by default.
        /// </summary>
        void UpdateTurningPageButtonStatus(bool left, bool right, bool backVisible, string nextText = "");
    }
}
