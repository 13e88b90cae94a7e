/*
 * View model for the in-call window. Construction registers it in the locator and starts a
 * one-second call timer, which formats the elapsed time and raises checkEvent in normal window
 * mode. It shows the incoming-call frame after a successful caller lookup and forwards answer,
 * reject and password to the shared service. It also opens the meeting chat window and tracks the
 * current layout page. It pushes page state to the view's turning-page buttons, creating them on
 * first use.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using NemoClient.Util;
using NemoClient.View;
using NemoClient.View.MiniWindow;
using NemoClient.View.PopupWindows;
using NemoClient.ViewModel.Data;
using NemoClient.ViewModel.Data.Interface;
using NemoFramework.Module.RestAPI;
using NemoFramework.Service;
using UICommons.Base;
using WinXYSDK;

namespace NemoClient.ViewModel
{
    public class CallSessionViewModel : BaseCallViewModel<ICallSessionView>
    {
        /// <summary>
        /// 视频网格的等分数：一行1到4个格子的公倍数
        /// </summary>
        public const int CommonMultiple = 12;

        /// <summary>
        /// 通话计时器每秒触发一次（仅普通窗口模式）
        /// </summary>
        public event Action checkEvent;

        /// <summary>
        /// The interval is also what each tick adds to the call duration.
        /// </summary>
        private readonly DispatcherTimer inCallTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
        private TimeSpan inCallDuration;
        /// <summary>
        /// Matches the tick format, so the display reads zeros before the first tick.
        /// </summary>
        private string inCallTime = "00:00:00";
        private Visibility incomingCallFrameVisibility = Visibility.Collapsed;
        private IncomingCallPage mIncomingCallPage;
        private bool incomingCallReject;
        /// <summary>
        /// Makes ShowLayoutPage call InitTurningPageButton only once.
        /// </summary>
        private bool turningPageButtonInited;
        /// <summary>
        /// Zero-based index of the shown page. It is not clamped in this class.
        /// </summary>
        private int layoutPage;
        private int audioVolume;

        public CallToolBarModel CallToolBarModel { get; } = new CallToolBarModel();
        public bool IsOnholdState { get; set; }
        public VoteQuizStatus HostInteractionStatus { get; set; }
        public CallUrlInfoResponse IncomingCallInfo { get; private set; }

        /// <summary>
        /// 布局的页数，由布局更新
        /// </summary>
        public int LayoutPageCount { get; set; } = 1;

        public CallSessionViewModel(ICallSessionView view) : base(view)
        {
            // Overwrites whatever session view model the locator held before.
            NemoClient.Locator.ViewModelLocator.Instance.CallSessionVM = this;
            inCallTimer.Tick += InCallTimer_Tick;
            inCallTimer.Start();
        }

        public string InCallTime
        {
            get { return inCallTime; }
            private set { inCallTime = value; OnPropertyChanged(); }
        }

        public Visibility IncomingCallFrameVisibility
        {
            get { return incomingCallFrameVisibility; }
            private set { incomingCallFrameVisibility = value; OnPropertyChanged(); }
        }

        public int AudioVolume
        {
            get { return audioVolume; }
            private set { audioVolume = value; OnPropertyChanged(); }
        }

        private void InCallTimer_Tick(object sender, EventArgs e)
        {
            // Duration is the sum of ticks, so time stops adding up after StopInCallTimer while
            // the value is kept.
            inCallDuration += inCallTimer.Interval;
            // The "hh" format shows only the hours part of the TimeSpan, so 25 hours reads as
            // 01:00:00.
            InCallTime = inCallDuration.ToString(@"hh\:mm\:ss");
            // In mini window mode the time still updates, but checkEvent is skipped.
            if (WindowShowMode == WindowMode.NormalWindow)
            {
                checkEvent?.Invoke();
            }
        }

        /// <summary>
        /// 停止计时，保留时长
        /// </summary>
        public void StopInCallTimer()
        {
            inCallTimer.Stop();
        }

        /// <summary>
        /// 本地摄像头画面放到小窗中
        /// </summary>
        public void MiniWindowElementChanged()
        {
            MiniCallSessionWindow miniWindow = WindowHelper.FindWindow<MiniCallSessionWindow>();
            VideoHWND element = NemoServiceFactory.getNemoService().getVideoElement4Camera(VideoCaptureOrdinalManaged.VideoCaptureOrdinal_LOCAL) as VideoHWND;
            // Reparents the local camera video element to the mini window's native handle, so the
            // mini window must already be open.
            element.SetParent(new WindowInteropHelper(miniWindow).Handle);
        }

        #region 呼入
        public void OnCalleePwdValidatePageShow(CalleePwdValidatePage page)
        {
            // The password page binds to this view model.
            page.DataContext = this;
        }

        /// <summary>
        /// 密码页输入的密码交给SDK
        /// </summary>
        public void ValidateCalleePwd(string password)
        {
            NemoServiceFactory.getNemoService().sendCalleePassword(password);
        }

        public void OnIncomingCallPageShow(IncomingCallPage page)
        {
            // Kept so later caller lookups can update the page already on screen. It starts with
            // whatever IncomingCallInfo holds, which is null before any lookup.
            mIncomingCallPage = page;
            page.SetCallerInfo(IncomingCallInfo);
        }

        /// <summary>
        /// 呼叫方信息查询成功且不是正在显示的呼叫方时，显示呼入页
        /// </summary>
        public void OnIncomingCallUrlInfo(CallUrlInfoResponse info, RestAPIResults result)
        {
            // Failed lookups are dropped, and so is a repeat of the number already shown in the
            // visible frame. Once the frame is collapsed, the same number shows it again.
            if (result != RestAPIResults.Success
                || (IncomingCallFrameVisibility == Visibility.Visible && IncomingCallInfo?.number == info.number))
            {
                return;
            }
            IncomingCallInfo = info;
            // The page may not be shown yet. In that case it receives the info in
            // OnIncomingCallPageShow.
            mIncomingCallPage?.SetCallerInfo(info);
            IncomingCallFrameVisibility = Visibility.Visible;
        }

        public void AcceptIncomingCall()
        {
            NemoServiceFactory.getNemoService().answerCall();
            IncomingCallFrameVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 设为true时拒接呼入
        /// </summary>
        public bool IncomingCallReject
        {
            get { return incomingCallReject; }
            // Setting false only stores the value. Every assignment of true calls rejectCall
            // again.
            set
            {
                incomingCallReject = value;
                if (value)
                {
                    NemoServiceFactory.getNemoService().rejectCall();
                    IncomingCallFrameVisibility = Visibility.Collapsed;
                }
            }
        }
        #endregion

        /// <summary>
        /// 打开会议聊天窗口，消息计为已读
        /// </summary>
        public void OpenMeetingChatWindow(bool isButtonClicked)
        {
            // A new chat window is made when there is none or the old one is no longer alive. It
            // is owned by the call window.
            if (view.mMeetingChatWindow == null || !view.mMeetingChatWindow.IsAlive)
            {
                view.mMeetingChatWindow = new MeetingChatWindow { Owner = view as Window };
            }
            view.mMeetingChatWindow.Show();
            // 用户点击打开时激活聊天窗口
            if (isButtonClicked)
            {
                view.mMeetingChatWindow.Activate();
            }
            // The unread count is reset after the window is shown, and then the view updates the
            // chat window state.
            view.MsgCount = 0;
            view.HandleMeetChatMsgWinState();
        }

        public void onCallEventReport(CallEventReportInfoManaged info)
        {
            AppUIState.getIntance().popupNotify(info.message, view as Window, 400, 6000, null, 14, 0.8, false);
        }

        public void UpdateLayoutAudioVolume()
        {
            // Goes through the property setter, so bound views get PropertyChanged.
            AudioVolume = NemoServiceFactory.getNemoService().getAudioVolume();
        }

        public void ReminderMe()
        {
            view.ShowReminderBar();
        }

        #region 翻页
        public void InitClearLayout()
        {
            // Also creates the turning-page buttons on the first call.
            ShowLayoutPage(0);
        }

        public void MTurningPageNextBtn_NextBtnClicked(object sender, EventArgs e)
        {
            // No bounds check here. The flags sent from ShowLayoutPage tell the view when next or
            // back apply.
            ShowLayoutPage(layoutPage + 1);
        }

        public void MTurningPageBackBtn_BackBtnClicked(object sender, EventArgs e)
        {
            ShowLayoutPage(layoutPage - 1);
        }

        public void MTurningPageBackBtn_HomeBtnClicked(object sender, EventArgs e)
        {
            ShowLayoutPage(0);
        }

        private void ShowLayoutPage(int page)
        {
            layoutPage = page;
            if (!turningPageButtonInited)
            {
                view.InitTurningPageButton();
                turningPageButtonInited = true;
            }
            // 回到首页按钮在第三页起显示
            view.UpdateTurningPageButtonStatus(layoutPage > 0, layoutPage < LayoutPageCount - 1, layoutPage > 1,
                String.Format("{0}/{1}", layoutPage + 1, LayoutPageCount));
        }
        #endregion
    }
}
