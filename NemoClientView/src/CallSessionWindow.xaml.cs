/*
 * Code-behind for the WPF in-call window that implements ICallSessionView. The constructor builds
 * a CallSessionViewModel and makes it the DataContext. On Loaded the window centres itself, then
 * builds the video grid, reminder bar, session layout and chat preview in a fixed order. It owns a
 * set of auxiliary windows: far-end camera control, mini window, live web overlay, turning-page
 * buttons, caption label, translator, chat, request-speak and group tips. Each sits in a field and
 * is rebuilt when WindowHelper.CheckWindowExist or IsLoaded reports it gone. Captions flow through
 * OnCaptionNotify, which keeps the last pushed notice in PreviousCapNotify so later calls can
 * replay it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NemoClient.Controls;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using NemoClient.ViewModel;
using System.Windows.Interop;
using NemoClient.Service;
using NemoFramework.Base;
using WinXYSDK;
using NemoClient.ViewModel.Data;
using System.Drawing;
using NemoClient.Utility;
using Res = NemoClient.View.Utils.Res;
using NemoClient.Util;
using System.Diagnostics;
using NemoClient.View.PopupWindows.Dialog;
using NemoFramework.Module.RestAPI;
using NemoFramework.Service;
using NemoClient.ViewModel.Call;
using System.Reflection;
using NemoClient.View.MiniWindow;
using NemoClient.View.Utils;
using NemoClient.View.CallWindows;
using UICommons.Base;
using NemoClient.View.PopupWindows;
using NemoClient.ViewModel.Data.Interface;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using log4net;


namespace NemoClient.View
{
    /// <summary>
    /// CallSessionWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CallSessionWindow : BaseCallWindow, ICallSessionView
    {
        /// <summary>
        /// Hides the inherited Log with a logger named for this window; the `new` modifier marks
        /// the hiding.
        /// </summary>
        private static readonly new ILog Log = LogManager.GetLogger("CallSessionWindow");
        /// <summary>
        /// The MsgCount value recorded when HandleMeetChatMsgWinState last decided to show the
        /// preview, or last saw no messages; the preview opens only when MsgCount differs from it.
        /// </summary>
        private int preMsgCount = 0;

        /// <summary>
        /// Keyed overlay labels; UpdateCaptionPosition locks on this dictionary while it
        /// repositions every non-null entry.
        /// </summary>
        private Dictionary<String, VideoLabel> mVideoLabList = new Dictionary<String, VideoLabel>();
        /// <summary>
        /// Overlay label that holds the caption text; OnCaptionNotify creates it when
        /// CheckWindowExist reports it gone, and CloseCaption closes it and sets it to null.
        /// </summary>
        private VideoLabel mCaptionVideoLabel;
        /// <summary>
        /// Pixel width given to the live column in NemoLive mode; UpdateFeccWindowPosition
        /// subtracts the live column's width when placing the camera-control window.
        /// </summary>
        public static readonly int ColumnNemoLiveWidth = 380;
        /// <summary>
        /// The last notice whose action was "push". OnCaptionNotify clears it at the start of each
        /// call and stores it again only for a push, so replays show the latest pushed caption.
        /// </summary>
        private NemoFramework.Module.RestAPI.CaptionNotify PreviousCapNotify;
        /// <summary>
        /// Created in InitConferenceReminder during root_Loaded. Most reminder overrides
        /// dereference it directly, so they must not run before the window has loaded; only
        /// ClearAllReminder and HideToolBar use a null-conditional call.
        /// </summary>
        private ConferenceReminder mConferenceReminder;

        /// <summary>
        /// Five-second timer that closes the meeting-info popup unless the cursor is over it; it is
        /// created on the first hover and then reused.
        /// </summary>
        private DispatcherTimer timer;
        /// <summary>
        /// Cached password-validation page; the same instance is navigated to each time its frame
        /// becomes visible.
        /// </summary>
        private CalleePwdValidatePage mCalleePwdValidatePage;
        /// <summary>
        /// Cached incoming-call page, reused each time its frame becomes visible so its result
        /// handler is attached only once.
        /// </summary>
        private IncomingCallPage mIncomingCallPage;
        /// <summary>
        /// Holds the most recently opened face-detect settings window; CloseAiFaceDecSettingWin
        /// closes only this instance.
        /// </summary>
        private PopupWindows.AiFaceDetectSettingWin aiFaceDetectSettingWin;

        public CallSessionWindow()
        {
            // The view model is created and assigned as DataContext before InitializeComponent, so
            // XAML bindings resolve against it as soon as they are built.
            viewModel = new CallSessionViewModel(this);
            this.DataContext = viewModel;
            InitializeComponent();
        }

        private void InitConferenceReminder()
        {
            // 会议提醒
            mConferenceReminder = new ConferenceReminder(this);
            // Places the reminder as a 288 by 144 box at the top-left with no anchor element. It
            // is hidden at once, so it stays invisible until ShowReminderBar is called.
            mConferenceReminder?.SetPosition(0, 0, 288, 144, HorizontalAlignment.Left, VerticalAlignment.Top, null);
            mConferenceReminder?.Hide();
        }

        /// <summary>
        /// 客户端切换为激活图片时，关闭小窗,关闭附属窗口
        /// </summary>
        public void CloseAttachedWindow()
        {
            // Each close also clears its field, so the next Open call for any of these translator
            // windows builds a fresh instance.
            CloseTransLatorNotifyWin();
            CloseTranlatorPopWin();
            CloseTransLanguageSelectWin();
        }

        private CallSessionViewModel viewModel = null;
        private FeccOpWindow FECCWindow = null;
        /// <summary>
        /// The mini call window. CreateSmallwindow reuses it while it still exists and otherwise
        /// builds a new one bound to the same view model.
        /// </summary>
        public MiniCallSessionWindow miniWindow = null;

        /// <summary>
        /// Language-selection window; it is closed and rebuilt on every open.
        /// </summary>
        public TranslateLanguageSelectWindow mTransLanguageSelectWin = null;
        private TranslatorNotifyWindow mTransLatorNotifyWin = null;
        private TranlatorChannelPopWin mTranlatorPopWin = null;

        /// <summary>
        /// Chooses the window layout from the call session mode. NemoLive uses the default width, a
        /// 90-pixel drop-call column and a 380-pixel live column. It shows End Live when
        /// LiveService reports the action "start" and Quit Live otherwise, and it hides the
        /// drop-call and record-forbidden buttons. Any other mode uses the minimum width, removes
        /// the grid column at index 1 and tries to hide the toolbar. It runs once, from
        /// root_Loaded, after InitConferenceReminder.
        /// </summary>
        private void InitCallSessionInfo()
        {
            if (CallService.GetService().CallSessionMode == UICallSessionMode.NemoLive)
            {
                this.Width = Res.GetDimension("defaultCallSessionWindowWidth");
                this.MinWidth = Res.GetDimension("defaultCallSessionWindowWidth");
                //工具栏区变化
                toolBarDropCallColumn.Width = new GridLength(90);
                UpdateLiveSize(ColumnNemoLiveWidth);
                if (LiveService.GetService().LiveAction.Equals("start"))
                {
                    EndLiveBtn.Visibility = Visibility.Visible;
                    QuitLiveBtn.Visibility = Visibility.Collapsed;
                }
                else
                {
                    EndLiveBtn.Visibility = Visibility.Collapsed;
                    QuitLiveBtn.Visibility = Visibility.Visible;
                }
                DropCallBtn.Visibility = Visibility.Collapsed;
                StartRecordForbiddenBtn.Visibility = Visibility.Collapsed;                
            }
            else
            {
                this.Width = Res.GetDimension("minCallSessionWindowWidth");
                this.MinWidth = Res.GetDimension("minCallSessionWindowWidth");
                // RemoveAt shifts every later column down by one index, so this removal is meant
                // to happen once per window.
                RemoveCallGridColumn(1);
                HideToolBar();
            }
        }

        /// <summary>
        /// Hides the call toolbar unless configuration forces it to stay visible in calls.
        /// Visibility.Hidden keeps the toolbar's layout slot, so the video area does not resize.
        /// The reminder bar is hidden along with it; the null-conditional call lets this run even
        /// before the reminder exists.
        /// </summary>
        public void HideToolBar()
        {
            Log.Info(String.Format("--HideToolBar-- EnableShowToolbarIncall{0}", NemoClient.Service.ConfigService.GetService().EnableShowToolbarIncall)
                 + String.Format(";CallToolBarBorder visibility:{0}", CallToolBarBorder.Visibility));

            // 强制显示工具栏
            if (NemoClient.Service.ConfigService.GetService().EnableShowToolbarIncall)
                return;
            CallToolBarBorder.Visibility = Visibility.Hidden;
            mConferenceReminder?.HideReminderBar();
        }

        public void ShowToolBar()
        {
            CallToolBarBorder.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Asks the shared call-session view model to clear its layout; nothing happens if the
        /// locator has no such view model. CloseCallWindow calls this before closing.
        /// </summary>
        public void InitClearLayout() {
            NemoClient.Locator.ViewModelLocator.Instance.CallSessionVM?.InitClearLayout();
        }

        /// <summary>
        /// Puts the given element into the local preview cell, replacing whatever child it held
        /// before.
        /// </summary>
        public override void SetOutCallBorderChild(FrameworkElement element) {
            LocalPreviewCell.Child = element;
        }

        public void SetWindowEnableStatus(bool isEnable)
        {
            this.IsEnabled = isEnable;
        }

        /// <summary>
        /// Returns true exactly when the toolbar model shows the close-camera button as Visible.
        /// </summary>
        public bool GetCameraStatus()
        {
            return NemoClient.Locator.ViewModelLocator.Instance.CallSessionVM.CallToolBarModel.CloseCameraVisible == Visibility.Visible;
        }

        public void OnCallEventReport(CallEventReportInfoManaged info)
        {
            NemoClient.Locator.ViewModelLocator.Instance.CallSessionVM.onCallEventReport(info);
        }

        public void UpdateLayoutAudioValume()
        {
            NemoClient.Locator.ViewModelLocator.Instance.CallSessionVM.UpdateLayoutAudioVolume();
        }

        /// <summary>
        /// A right-button double-click on the call timer opens the statistics window; single clicks
        /// are ignored.
        /// </summary>
        private void IncallTime_MouseRightDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                AppUIState.getIntance().ShowStatisticsWindow();
            }
        }

        /// <summary>
        /// A left-button double-click on the call timer turns on audio-engine dumping, places a
        /// marker through AudioService and shows the AEDumperMark resource text as a popup over
        /// this window. Marking the event handled stops the double-click from also reaching other
        /// handlers on the route.
        /// </summary>
        private void IncallTime_MouseLeftDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                AudioService.GetService().IsAEDump = true;
                AudioService.GetService().MarkAEDumper();
                String msg = (String)Application.Current.FindResource("AEDumperMark");
                AppUIState.getIntance().popupNotify(msg, this, 250, 6000, null, 14, 0.8, false, false);
                e.Handled = true;
            }
        }

        #region feccOp
        //feccOp
        public void OpenFeccWindow()
        {
            // Reuses the camera-control window only while it is still loaded; a closed window
            // reports IsLoaded false, so it is rebuilt. The Closed handler is attached once per
            // instance and re-enables this window whenever that instance closes.
            if (FECCWindow == null || !FECCWindow.IsLoaded)
            {
                FECCWindow = new FeccOpWindow();
                FECCWindow.Closed += (s, e) =>
                {
                    SetWindowEnableStatus(true);
                };
            }
            FECCWindow.Owner = this;
            UpdateFeccWindowPosition();
            // The camera-control window stays on top only while the AI call layout is on, matching
            // the invite window below.
            FECCWindow.Topmost = AiService.GetService().IsCallLayoutAiOn;
            // The window's capability state is refreshed before it is shown, every time it is
            // opened.
            FECCWindow.updatePidDevCapability();
            FECCWindow.Show();
        }

        /// <summary>
        /// Clearing the field after Close makes the next OpenFeccWindow build a new instance
        /// instead of checking a closed one.
        /// </summary>
        public void CloseFeccWindow()
        {
            FECCWindow?.Close();
            FECCWindow = null;
        }

        public void UpdatePidDevCapability()
        {
            FECCWindow?.updatePidDevCapability();
        }

        /// <summary>
        /// Docks the camera-control window against the right edge, 20 pixels inside the live
        /// column, and centres it vertically. For example, take Left 100, Width 1200, control width
        /// 200 and a 380-pixel live column: Left = 100 + 1200 - 20 - 200 - 380 = 700. With Top 50,
        /// Height 700 and control height 300: Top = 50 + (700 - 300) / 2 = 250. It does nothing
        /// when no control window exists.
        /// </summary>
        public void UpdateFeccWindowPosition()
        {
            if (FECCWindow == null)
            {
                return;
            }

            FECCWindow.Left = this.Left + this.Width - 20 - FECCWindow.Width - ColumnNemoLive.Width.Value;
            FECCWindow.Top = this.Top + (this.Height - FECCWindow.Height) / 2;
        }

        #endregion

        #region winFormEvent
        void Window_Unloaded(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Response to the Window to initial to minimize
        /// </summary>
        /// <param name="sourceInitializedEventArgs"></param>
        protected override void OnSourceInitialized(EventArgs sourceInitializedEventArgs)
        {
            mResizer = new WindowResizer(this);
            base.OnSourceInitialized(sourceInitializedEventArgs);

            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            if (source != null)
            {
                source.AddHook(new HwndSourceHook(WndProc));
            }
        }

        /// <summary>
        /// Passes the normal/compact state to the title toolbar. On returning to normal it replays
        /// the last pushed caption and puts the reminder on top again, which needs the reminder
        /// created in root_Loaded.
        /// </summary>
        public override void UpdateWindowToolbarState(bool isNormalState)
        {
            WindowToolBar.IsNormalState = isNormalState;

            if (isNormalState)
            {
                OnCaptionNotify(PreviousCapNotify);
                mConferenceReminder.Topmost = true;
            }
        }

        /// <summary>
        /// 响应Window大小
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <param name="handled"></param>
        /// <returns></returns>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case 70:
                case 71:
                default:
                    break;
            }

            handled = false;

            return IntPtr.Zero;
        }
        private void VolumeSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }

        void root_Closed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every window-state change goes through WindowStateUpdated.
        /// </summary>
        void root_StateChanged(object sender, EventArgs e)
        {
            WindowStateUpdated();
        }

        /// <summary>
        /// When the window is restored or maximized, the toolbar is re-enabled, and in mini-window
        /// mode the mini window is told to exit. That assumes miniWindow was created by
        /// CreateSmallwindow. In the minimized state this method only logs, under the
        /// sharing-related condition.
        /// </summary>
        private void WindowStateUpdated()
        {
            Log.Debug($"WindowStateUpdated:{this.WindowState}");
            if (WindowState == WindowState.Normal || WindowState == WindowState.Maximized)
            {
                SetbActiveUCToolBar(true);

                if (ViewModel.BaseCallViewModel<ICallSessionView>.WindowShowMode == WindowMode.MiniWindow)
                {
                    miniWindow.ExitSmallWindow();
                }
            }
            else if (WindowState == WindowState.Minimized)
            {
                if (!ConfigService.GetService().LocalSetting.hideMiniWindowInSharing || !ViewModel.MainViewModel.GetInstance().SharingLocalContent)
                {
                    Log.Debug($"WindowStateUpdated:{this.WindowState}");
                }
            }
        }


        /// <summary>
        /// Order matters here. The video grid is built first. The reminder is created before
        /// InitCallSessionInfo, so that its non-live branch can hide the reminder through
        /// HideToolBar. The chat preview is created last, and opening the More popup re-evaluates
        /// whether the preview should show, which hides it while the menu is open.
        /// </summary>
        void root_Loaded(object sender, RoutedEventArgs e)
        {
            viewModel.checkEvent += HideMiniWindow;
            viewModel.checkEvent += this.HandleMeetChatMsgWinState;

            // Centres an 854 by 566 box in the work area. For a 1920 by 1040 work area, Left =
            // (1920 - 854) / 2 = 533 and Top = (1040 - 566) / 2 = 237.
            this.Left = (SystemParameters.WorkArea.Width - 854) / 2;
            this.Top = (SystemParameters.WorkArea.Height - 566) / 2;
            // Only later Show calls use this, so the window is not activated when it is shown
            // again.
            this.ShowActivated = false;
            InitVideoGrid();
            InitConferenceReminder();
            InitCallSessionInfo();
            InitChatMsgWin();
            pop_more.Opened += (s, a) =>
            {
                HandleMeetChatMsgWinState();
            };
        }

        /// <summary>
        /// Rebuilds the video grid as CommonMultiple rows by CommonMultiple columns. Default row
        /// and column definitions are star-sized, so the cells are equal and layouts can place
        /// tiles by spans of these cells. The shared tip popup is then set up against the same grid
        /// and count.
        /// </summary>
        private void InitVideoGrid()
        {
            LayoutVideoGrid.RowDefinitions.Clear();
            LayoutVideoGrid.ColumnDefinitions.Clear();
            LayoutVideoGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            LayoutVideoGrid.VerticalAlignment = VerticalAlignment.Stretch;
            for (int iColumn = 0; iColumn < CallSessionViewModel.CommonMultiple; ++iColumn)
            {
                ColumnDefinition tmpColumnDef = new ColumnDefinition();
                LayoutVideoGrid.ColumnDefinitions.Add(tmpColumnDef);

                RowDefinition tmpRowDef = new RowDefinition();
                LayoutVideoGrid.RowDefinitions.Add(tmpRowDef);
            }

            NemoClient.View.Utils.LayoutCell.InitTipPopWin(LayoutVideoGrid, CallSessionViewModel.CommonMultiple);
        }

        /// <summary>
        /// 创建小窗，
        /// defaultHolding： true,默认已拿起； false，已放下
        /// </summary>
        /// <param name="wps"></param>
        public override void CreateSmallwindow(NemoClient.ViewModel.WindowPositionStatus wps, bool defaultHolding = false)
        {
            if (!WindowHelper.CheckWindowExist(miniWindow))
            {
                miniWindow = new MiniCallSessionWindow(viewModel);
            }

            miniWindow.Top = wps.Top;
            miniWindow.Left = wps.Left;
            miniWindow.Topmost = wps.Topmost;
            miniWindow.ShowInTaskbar = false;
            miniWindow.Holding = defaultHolding;

            miniWindow.Show();

            viewModel.MiniWindowElementChanged();
        }

        /// <summary>
        /// Attached to the view model's checkEvent in root_Loaded, so each raise of that event
        /// hides the mini window if one exists.
        /// </summary>
        public void HideMiniWindow()
        {
            miniWindow?.Hide();
        }
        public void ShowMiniWindow()
        {
            miniWindow?.Show();
        }
        public void CloseMiniWindow()
        {
            miniWindow?.Close();
        }

        /// <summary>
        /// Forwards camera and microphone changes to the mini window when one exists, so its
        /// buttons match the main toolbar.
        /// </summary>
        public void MiniCallWindowCameraStateChanged()
        {
            miniWindow?.UpdateCameraStateChanged();
        }

        public void MiniCallWindowMicStateChanged()
        {
            miniWindow?.UpdateMuteStateChange();
        }
        /// <summary>
        /// BFCP关闭本地打开屏幕共享的时候是把小窗OWNER置为NULL， 所以此处SDK检测的时候，获取的小窗是空的，所以此处特殊处理下判空，如果是空直接走下边代码 ValsaZa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void root_Closing(object sender, CancelEventArgs e)
        {
            VideoHWND localVideoHWND = NemoFramework.Service.NemoServiceFactory.getNemoService()?.getVideoElement4Camera(VideoCaptureOrdinalManaged.VideoCaptureOrdinal_LOCAL) as VideoHWND;
            localVideoHWND?.ResetParent();

            miniWindow?.Close();
        }

        /// <summary>
        /// A double-click on the title border runs the maximize command if it can execute;
        /// otherwise it runs the restore command if that can execute. CanExecute therefore decides
        /// which way the window toggles.
        /// </summary>
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                if (viewModel.BtnMainMaximize_Click.CanExecute(null))
                {
                    viewModel.BtnMainMaximize_Click.Execute(null);
                }
                else
                {
                    if (viewModel.BtnMainNormal_Click.CanExecute(null))
                    {
                        viewModel.BtnMainNormal_Click.Execute(null);
                    }
                }
            }
        }


        /// <summary>
        /// Every mouse move over the window is passed to the view model.
        /// </summary>
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            viewModel.WindowMouseMove();
        }
        #endregion

        #region btnEvent

        /// <summary>
        /// Handling the double-click at the tunnelling preview stage also stops the bubbling
        /// MouseDown. Double-clicking a button therefore does not reach handlers further up, such
        /// as the title border's maximize toggle.
        /// </summary>
        private void Button_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                e.Handled = true;
            }
        }

        private void openAnnoOp(object sender, RoutedEventArgs e)
        {

        }
        public void SetPasswordBoxFocus()
        {
        }
        /// <summary>
        /// Delegates to the view model from the locator, not to the window's own viewModel field.
        /// </summary>
        public void ReminderMe()
        {
            NemoClient.Locator.ViewModelLocator.Instance.CallSessionVM.ReminderMe();
        }

        private void root_Activated(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Double-clicking the network-state button opens the call statistics window, and the event
        /// is marked handled.
        /// </summary>
        private void netState_Btn_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            AppUIState.getIntance().OpenCallStatisticWindow();
            e.Handled = true;
        }

        /// <summary>
        /// Copies the meeting number shown in the info popup to the clipboard, then shows the
        /// CloudMeetNumberCopied resource text as a success popup anchored to the call session
        /// window.
        /// </summary>
        private void copynumber_btn_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.Clear();
            Clipboard.SetDataObject(cloudMeetNumber_run.Text);
            AppUIState.getIntance().popupNotify((String)Application.Current.FindResource("CloudMeetNumberCopied"), AppUIState.getIntance().CallSessionWindow, 250, 6000, null, 14, 0.8, false, true, "infoSuccessIcon", 27);
        }

        /// <summary>
        /// Same flow as the number copy, using the meeting link text and the joinMeetUrlCopied
        /// resource.
        /// </summary>
        private void copyLink_btn_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.Clear();
            Clipboard.SetDataObject(meetingLink_run.Text);
            AppUIState.getIntance().popupNotify((String)Application.Current.FindResource("joinMeetUrlCopied"), AppUIState.getIntance().CallSessionWindow, 250, 6000, null, 14, 0.8, false, true, "infoSuccessIcon", 27);
        }

        /// <summary>
        /// Opens the meeting-info popup on hover, if it is not open already.
        /// </summary>
        private void mettingLinkInfo_pop_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!mettingLinkInfo_pop.IsOpen)
            {
                mettingLinkInfo_pop.IsOpen = true;
            }

        }

        /// <summary>
        /// Keeps the popup open while the cursor is over either the popup or the meetingInfo
        /// element. Moving from the trigger onto the popup therefore does not close it.
        /// </summary>
        private void mettingLinkInfo_pop_MouseLeave(object sender, MouseEventArgs e)
        {
            if (mettingLinkInfo_pop.IsMouseOver || meetingInfo.IsMouseOver)
            {
                return;
            }
            else
            {
                if (mettingLinkInfo_pop.IsOpen)
                {
                    mettingLinkInfo_pop.IsOpen = false;
                }
            }
        }
        /// <summary>
        /// Creates the timer on first use with its Tick handler attached once, and starts it only
        /// if it is not already running. Repeated hovers therefore never stack handlers or restart
        /// the interval.
        /// </summary>
        private void StartShowMeetinfoTimer()
        {
            if (timer == null)
            {
                timer = new DispatcherTimer()
                {
                    Interval = TimeSpan.FromMilliseconds(5000)
                };

                timer.Tick += Timer_Tick;
            }

            if (!timer.IsEnabled)
            {
                timer.Start();
            }
        }
        /// <summary>
        /// Runs every five seconds while the timer is enabled and does not stop the timer itself.
        /// Each tick closes the popup unless the cursor is over it.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            if (mettingLinkInfo_pop.IsMouseOver)
            {
                return;
            }
            else
            {
                mettingLinkInfo_pop.IsOpen = false;
            }
        }

        /// <summary>
        /// Hovering the meeting info starts the auto-close timer and then opens the popup.
        /// </summary>
        private void meetingInfo_MouseEnter(object sender, MouseEventArgs e)
        {
            StartShowMeetinfoTimer();
            mettingLinkInfo_pop_MouseEnter(sender, e);
        }

        /// <summary>
        /// Leaving the meeting info stops the timer first, then applies the same leave rule as the
        /// popup.
        /// </summary>
        private void meetingInfo_MouseLeave(object sender, MouseEventArgs e)
        {
            timer?.Stop();
            mettingLinkInfo_pop_MouseLeave(sender, e);
        }
        #endregion
        #region LiveWeb

        /// <summary>
        /// Browser overlay placed over NemoLiveBorder; rebuilt by ShowLiveWeb whenever
        /// CheckWindowExist reports it gone.
        /// </summary>
        private WebBrowserOverlay mLiveWeb;

        public void InitLiveWeb()
        {
            mLiveWeb = new WebBrowserOverlay(NemoLiveBorder);
        }

        /// <summary>
        /// The URL is assigned only when one is given. A call with no URL shows the overlay again
        /// with whatever page it already has.
        /// </summary>
        public void ShowLiveWeb(String url = null)
        {
            // 判断窗体是否存在
            if (!WindowHelper.CheckWindowExist(mLiveWeb))
            {
                InitLiveWeb();
            }

            if (!String.IsNullOrEmpty(url) && mLiveWeb != null)
            {
                mLiveWeb.Url = url;
            }

            mLiveWeb?.Show();
        }

        /// <summary>
        /// Sets the live column to a fixed pixel width; UpdateFeccWindowPosition reads this width.
        /// </summary>
        public void UpdateLiveSize(double width)
        {
            ColumnNemoLive.Width = new GridLength(width);
        }

        public void HideLiveWeb()
        {
            mLiveWeb?.Hide();
        }

        /// <summary>
        /// Disposes the inner browser before closing the overlay. The field keeps its reference, so
        /// ShowLiveWeb and CheckLiveWebExist rely on CheckWindowExist to see that it is gone.
        /// </summary>
        public void CloseLiveWeb()
        {
            mLiveWeb?._wb.Dispose();
            mLiveWeb?.Close();
        }

        public void  UpdateLiveTitle(String title)
        {
            NemoLiveTitle.Text = title;
        }

        public bool CheckLiveWebExist()
        {
            return WindowHelper.CheckWindowExist(mLiveWeb);
        }

        /// <summary>
        /// Finds the non-public instance method UpdatePosition on Popup by reflection and invokes
        /// it on the More popup, so the popup is placed again relative to its target. If the lookup
        /// returns null, nothing is invoked.
        /// </summary>
        public void UpdateMorePopupLocation()
        {
            MethodInfo mi = typeof(Popup).GetMethod("UpdatePosition", BindingFlags.NonPublic | BindingFlags.Instance);
            mi?.Invoke(pop_more, null);
        }
        #endregion
        #region TurningPageButton
        private TurningPageNextBtn mTurningPageNextBtn;
        private TurningPageBackBtn mTurningPageBackBtn;
        /// <summary>
        /// Removes the CallGrid column at the given index. List.RemoveAt rules apply: later columns
        /// shift down, and an index past the end throws ArgumentOutOfRangeException.
        /// </summary>
        public void RemoveCallGridColumn(int index)
        {
            CallGrid.ColumnDefinitions.RemoveAt(index);
        }
        /// <summary>
        /// Creates both page buttons and routes their next, back and home clicks to the view model.
        /// It must run before UpdateTurningPageButtonStatus, which dereferences both buttons.
        /// </summary>
        public void InitTurningPageButton()
        {
            mTurningPageNextBtn = new TurningPageNextBtn(this, CallToolBarBorder);
            mTurningPageBackBtn = new TurningPageBackBtn(this);
            mTurningPageNextBtn.NextBtnClicked += viewModel.MTurningPageNextBtn_NextBtnClicked;
            mTurningPageBackBtn.BackBtnClicked += viewModel.MTurningPageBackBtn_BackBtnClicked;
            mTurningPageBackBtn.HomeBtnClicked += viewModel.MTurningPageBackBtn_HomeBtnClicked;
        }

        /// <summary>
        /// right controls the next button's visibility and left controls the back button's.
        /// nextText becomes the next button's tip number, and backVisible sets whether the
        /// back-to-first-page control shows.
        /// </summary>
        public void UpdateTurningPageButtonStatus(bool left, bool right, bool backVisible, string nextText = "")
        {
            if (mTurningPageNextBtn != null)
            {
                mTurningPageNextBtn.Visibility = right ? Visibility.Visible : Visibility.Collapsed;
            }
            if (mTurningPageNextBtn != null)
            {
                mTurningPageBackBtn.Visibility = left ? Visibility.Visible : Visibility.Collapsed;
            }
            mTurningPageNextBtn.SetTipNumber(nextText);
            mTurningPageBackBtn.SetBackFirstPageVisible(backVisible);
        }
        /// <summary>
        /// For each existing button: reposition it, set Topmost, activate it, then clear Topmost.
        /// This lifts the button above other windows once without leaving it always on top.
        /// </summary>
        public void UpdateTurningPageButton()
        {
            if (mTurningPageBackBtn != null)
            {
                mTurningPageBackBtn.UpdatePosition();
                mTurningPageBackBtn.Topmost = true;
                mTurningPageBackBtn.Activate();
                mTurningPageBackBtn.Topmost = false;
            }

            if (mTurningPageNextBtn != null)
            {
                mTurningPageNextBtn.UpdatePosition();
                mTurningPageNextBtn.Topmost = true;
                mTurningPageNextBtn.Activate();
                mTurningPageNextBtn.Topmost = false;
            }
        }
        #endregion
        #region InfoPage

        /// <summary>
        /// Visibility-changed handlers fire on both show and hide; this one acts only when the
        /// frame becomes visible. It then navigates to the cached page and hands that page to the
        /// view model.
        /// </summary>
        private void CalleePwdValidateFrame_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (CalleePwdValidateFrame.Visibility == System.Windows.Visibility.Visible)
            {
                if (mCalleePwdValidatePage == null)
                {
                    mCalleePwdValidatePage = new CalleePwdValidatePage();
                }
                CalleePwdValidateFrame.NavigationService.Navigate(mCalleePwdValidatePage);
                viewModel.OnCalleePwdValidatePageShow(mCalleePwdValidatePage);
            }
        }

        /// <summary>
        /// Same show-only pattern as the password frame, using the cached incoming-call page.
        /// </summary>
        private void IncomingCallFrame_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IncomingCallFrame.Visibility == System.Windows.Visibility.Visible)
            {
                if (mIncomingCallPage == null)
                {
                    mIncomingCallPage = new IncomingCallPage();
                    // The result handler is added once, when the page is made, so each answer
                    // raises HandleIncomingCallResult once however often the page is shown.
                    mIncomingCallPage.CallResultEvent += HandleIncomingCallResult;
                }

                IncomingCallFrame.NavigationService.Navigate(mIncomingCallPage);
                viewModel.OnIncomingCallPageShow(mIncomingCallPage);
            }
        }
        #endregion

        #region ConferenceReminder
        /// <summary>
        /// The reminder operations forward to the reminder created in root_Loaded. These four
        /// dereference it directly.
        /// </summary>
        public override void ShowReminderBar()
        {
            mConferenceReminder.ShowReminderBar();
        }

        public override void HideReminderBar()
        {
            mConferenceReminder.HideReminderBar();
        }

        public override void AddReminderInfo(string info)
        {
            mConferenceReminder.AddConference(info);
        }

        public override void LeaveReminderInfo(string info)
        {
            mConferenceReminder.LeaveConference(info);
        }

        /// <summary>
        /// Re-places the reminder, for example after the window moves.
        /// </summary>
        public override void UpdateReminderPosition()
        {
            mConferenceReminder.UpdatePosition();
        }

        /// <summary>
        /// The only reminder operation guarded for null, so it can be called at any time, as
        /// NotifyJoinGroup does.
        /// </summary>
        public override void ClearAllReminder()
        {
            mConferenceReminder?.ClearAllReminder();
        }

        #endregion

        /// <summary>
        /// 关闭会议窗口
        /// </summary>
        public override void CloseCallWindow()
        {
            // The view model clears its layout while the window still exists; Close then raises
            // root_Closing, which closes the mini window.
            InitClearLayout();
            Close();
        }

        #region resizeWindow

        /// <summary>
        /// Created in OnSourceInitialized; the edge handlers below use it to resize this borderless
        /// window.
        /// </summary>
        public WindowResizer mResizer;

        /// <summary>
        /// 鼠标拖动改变主窗口大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Rectangle_OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (WindowState != WindowState.Maximized)
            {
                mResizer.resizeWindow(e.Source);
            }
        }

        /// <summary>
        /// Shows the resize cursor on an edge, or the normal cursor while the window is maximized.
        /// </summary>
        private void Rectangle_OnMouseEnter(object sender, MouseEventArgs e)
        {
            if (WindowState != WindowState.Maximized)
            {
                mResizer.displayResizeCursor(e.Source);
            }
            else
            {
                mResizer.resetCursor();
            }
        }

        /// <summary>
        /// Leaving a resize edge resets the cursor and replays the last pushed caption. The
        /// IsLoaded check keeps this from building a caption label owned by a window that has not
        /// loaded yet.
        /// </summary>
        private void Rectangle_OnMouseLeave(object sender, MouseEventArgs e)
        {
            mResizer.resetCursor();
            if (IsLoaded)
            {
                OnCaptionNotify(PreviousCapNotify);
            }
        }

        /// <summary>
        /// 共享结束的时候重新发送字幕
        /// </summary>
        public void ShowPreviousCaptionNotify()
        {
            OnCaptionNotify(PreviousCapNotify);
        }

        /// <summary>
        /// 字幕相关 
        /// </summary>
        /// <param name="caption"></param>
        public void OnCaptionNotify(NemoFramework.Module.RestAPI.CaptionNotify caption)
        {
            // 判断窗体是否存在，直接判断mCaptionVideoLabel会有bug
            if (!WindowHelper.CheckWindowExist(mCaptionVideoLabel))
            {
                mCaptionVideoLabel = new VideoLabel(LayoutCell.TipPopWin, this);
                mCaptionVideoLabel.SetPosition(0, 0, 0, 0, HorizontalAlignment.Center, VerticalAlignment.Center, null);
            }
            
            // Cleared first, so any notice that is not a valid push also discards the copy kept
            // for replay.
            PreviousCapNotify = null;
            if (caption == null || caption.action == null || caption.action.Length <= 0 || caption.content == null ||
                caption.content.Length <= 0)
            {
                CloseCaption();
                return;
            }
            log.Info("---caption---: cation: " + caption.action + ", content: " + caption.content + ", location: " +
                         caption.location + ", scroll: " + caption.scroll);
            if (caption.action.Equals("push"))
            {
                // Stored before the on-hold check, so a caption pushed during hold can be replayed
                // afterwards through UpdateWindowToolbarState or ShowPreviousCaptionNotify.
                PreviousCapNotify = caption;
                if (viewModel.IsOnholdState)
                {
                    CloseCaption();
                    return;
                }
                OutlinedText captioContent = null;
                if (mCaptionVideoLabel != null)
                {
                    // 判断是否显示了字幕
                    if (((Grid)mCaptionVideoLabel.Content).Children.Count > 0)
                    {
                        // If the first child is not an OutlinedText, the cast yields null and the
                        // code falls through to building a new caption.
                        captioContent = ((Grid)mCaptionVideoLabel.Content).Children[0] as OutlinedText;
                        if (captioContent != null)
                        {
                            log.Info("captioContent !=NULL,return");

                            // 内容相同，更新字号
                            if (captioContent.action == caption.action && captioContent.location == caption.location && captioContent.scroll == caption.scroll)
                            {
                                captioContent.Text = caption.content;
                                captioContent.SetOutlinedText(caption.action, caption.content, caption.location, caption.scroll);
                                CaptionUtil.UpdateCaptionFontSize(Width, caption, captioContent, CaptionUtil.GetSplitCount(caption));
                                CaptionUtil.UpdateCaptionBackground(caption, captioContent, mCaptionVideoLabel);
                                CaptionUtil.UpdateCaptionForeground(caption, captioContent);
                                // 宽度发生变化则更改大小
                                if (mCaptionVideoLabel.ActualWidth != CallGrid?.ActualWidth)
                                {
                                    mCaptionVideoLabel?.SetSize((int)CallGrid?.ActualWidth, (int)captioContent.MaxTextHeight, CallGrid);
                                    if (caption.scroll > 0)
                                    {
                                        // Passing null first removes the running margin animation
                                        // before the new one starts.
                                        captioContent?.BeginAnimation(FrameworkElement.MarginProperty, null);
                                        ThicknessAnimation ta = new ThicknessAnimation();
                                        ta.From = new Thickness(mCaptionVideoLabel.ActualWidth, 0, 0, 0);
                                        ta.To = new Thickness(-captioContent.MinWidth, 0, 0, 0);
                                        ta.RepeatBehavior = RepeatBehavior.Forever;
                                        // Duration grows with the travel distance, so the speed
                                        // stays at 900 pixels per 30 seconds, which is 30 pixels
                                        // per second. For example, a label 1200 wide with text
                                        // MinWidth 600 gives (1200 + 600) / 900 * 30 = 60 seconds
                                        // per pass.
                                        double t = (Math.Abs(mCaptionVideoLabel.ActualWidth + captioContent.MinWidth) / 900.0) * 30; // 此处根据需求，按照以往的30S/900&ActualWidth（WIDTH变化），进行了微调
                                        ta.Duration = new Duration(TimeSpan.FromSeconds(t));
                                        Timeline.SetDesiredFrameRate(ta, 50);
                                        captioContent?.BeginAnimation(FrameworkElement.MarginProperty, ta);
                                    }
                                }
                                // The updated caption is shown only in the normal window mode and
                                // hidden otherwise.
                                if (ViewModel.BaseCallViewModel<ICallView>.WindowShowMode == WindowMode.NormalWindow)
                                {
                                    mCaptionVideoLabel.Show();
                                }
                                else
                                {
                                    mCaptionVideoLabel.Hide();
                                }
                                return;
                            }
                        }
                    }
                }
                else
                {
                    mCaptionVideoLabel = new VideoLabel(LayoutCell.TipPopWin, this);
                }
                // The new text starts collapsed. It becomes visible only after its size, position
                // and any animation are set further down.
                captioContent = new OutlinedText();
                captioContent.SetOutlinedText(caption.action, caption.content, caption.location, caption.scroll);
                captioContent.Visibility = Visibility.Collapsed;
                int LinesCount = CaptionUtil.GetSplitCount(caption);
                captioContent.Text = caption.content;
                captioContent.Font = new System.Windows.Media.FontFamily("Microsoft YaHei Bold");
                CaptionUtil.UpdateCaptionFontSize(Width, caption, captioContent, LinesCount);
                CaptionUtil.UpdateCaptionBackground(caption, captioContent, mCaptionVideoLabel);
                CaptionUtil.UpdateCaptionForeground(caption, captioContent);
                log.Info(String.Format("captioContent.MaxTextWidth:{0},And this.Width:{1}",
                     captioContent.MaxTextWidth, this.Width));
                captioContent.Bold = true;
                captioContent.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                captioContent.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                //# 3860        调整滚动字幕的位置到最左端
                captioContent.HorizontalAlignment = caption.scroll > 0 ? System.Windows.HorizontalAlignment.Left : System.Windows.HorizontalAlignment.Center;
                mCaptionVideoLabel.Background = System.Windows.Media.Brushes.Transparent;
                mCaptionVideoLabel.Opacity = 1.0;
                mCaptionVideoLabel.SetChild(captioContent);
                
                if (!string.IsNullOrEmpty(captioContent.Text))
                {
                    mCaptionVideoLabel.Show();
                }
                else
                {
                    mCaptionVideoLabel.Hide();
                }
                // Top and centre use a zero offset. Bottom uses a negative offset equal to the
                // text height together with bottom alignment. Each option spans the full width of
                // CallGrid with the text's height.
                if (caption.location == "top")
                {
                    mCaptionVideoLabel?.SetPosition(0, 0, (int)CallGrid?.ActualWidth, (int)captioContent.MaxTextHeight, HorizontalAlignment.Center, VerticalAlignment.Top, CallGrid);
                }
                else if (caption.location == "bottom")
                {
                    mCaptionVideoLabel?.SetPosition(0, -(int)captioContent.MaxTextHeight, (int)CallGrid?.ActualWidth, (int)captioContent.MaxTextHeight, HorizontalAlignment.Center, VerticalAlignment.Bottom, CallGrid);
                }
                else
                {
                    mCaptionVideoLabel?.SetPosition(0, 0, (int)CallGrid?.ActualWidth, (int)captioContent.MaxTextHeight, HorizontalAlignment.Center, VerticalAlignment.Center, CallGrid);
                }
                log.Info($"OnCaptionNotify");


                try
                {
                    {
                        log.Info($"OnCaptionNotifyBeginInvoke ");
                        // Scrolling text moves from the label's right edge (left margin equal to
                        // the label width) to fully off the left (negative MinWidth), repeating
                        // forever. It uses the same speed rule as the update path but asks for 60
                        // frames per second instead of 50.
                        if (caption.scroll > 0)
                        {
                            captioContent.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            mCaptionVideoLabel.Left = this.Left;
                            ThicknessAnimation ta = new ThicknessAnimation();
                            ta.From = new Thickness(mCaptionVideoLabel.ActualWidth, 0, 0, 0);
                            ta.To = new Thickness(-captioContent.MinWidth, 0, 0, 0);
                            ta.RepeatBehavior = RepeatBehavior.Forever;
                            double t = (Math.Abs(mCaptionVideoLabel.ActualWidth + captioContent.MinWidth) / 900.0) * 30; // 此处根据需求，按照以往的30S/900&ActualWidth（WIDTH变化），进行了微调
                            ta.Duration = new Duration(TimeSpan.FromSeconds(t));
                            Timeline.SetDesiredFrameRate(ta, 60);
                            captioContent?.BeginAnimation(FrameworkElement.MarginProperty, ta);
                        }
                        else
                        {
                            // Static text stops any scroll and wraps at 80% of the owner window's
                            // width; an owner 1000 wide gives a 800-pixel text width.
                            mCaptionVideoLabel?.EndThicknessScroll();
                            captioContent.MaxTextWidth = mCaptionVideoLabel.Owner.Width * 0.8;
                            captioContent.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        }
                        captioContent.Visibility = Visibility.Visible;
                        mCaptionVideoLabel?.SetParentFullScreenState(IsFullScreen);
                        mCaptionVideoLabel?.UpdatePosition();
                        // The label is visible only in the normal window mode and collapsed
                        // otherwise, matching the update path.
                        mCaptionVideoLabel.Visibility = (ViewModel.BaseCallViewModel<ICallView>.WindowShowMode == WindowMode.NormalWindow) ? Visibility.Visible : Visibility.Collapsed;
                        log.Info("mCaptionVideoLabel " + mCaptionVideoLabel.Visibility.ToString() + ",WindowShowMode:" + ViewModel.BaseCallViewModel<ICallView>.WindowShowMode.ToString());
                    }
                }
                catch (Exception ex)
                {
                    log.Error($"Error in Dispatcher.begininvoke,error is: {ex}");
                }
            }
            else
            {
                PreviousCapNotify = null;
                CloseCaption();
            }
        }

        /// <summary>
        /// 全屏退出的时候，更新覆盖在通话上的内容的位置
        /// </summary>
        public void UpdateCaptionPosition(bool parentIsInFullScreen)
        {
            log.Debug("UpdateLabelPosition");

            Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(() =>
            {
                lock (mVideoLabList)
                {
                    log.Debug("UpdateLabelPosition0");
                    if (mCaptionVideoLabel != null)
                    {
                        mCaptionVideoLabel.SetParentFullScreenState(parentIsInFullScreen);
                        mCaptionVideoLabel.UpdatePosition();
                    }
                    foreach (KeyValuePair<string, VideoLabel> videoLabel in mVideoLabList)
                    {
                        if (videoLabel.Value != null)
                        {
                            videoLabel.Value.SetParentFullScreenState(parentIsInFullScreen);
                            videoLabel.Value.UpdatePosition();
                        }
                    }
                    if (mTurningPageBackBtn != null)
                    {
                        mTurningPageBackBtn.SetParentFullScreenState(parentIsInFullScreen);
                    }
                    if (mTurningPageNextBtn != null)
                    {
                        mTurningPageNextBtn.SetParentFullScreenState(parentIsInFullScreen);
                    }
                }
            }));
        }

        /// <summary>
        /// Hides the caption but keeps the label, unlike CloseCaption, which closes it and clears
        /// the field so the next push builds a new one.
        /// </summary>
        public void HideCaption()
        {
            mCaptionVideoLabel?.Hide();
        }

        public void CloseCaption()
        {
            if (mCaptionVideoLabel != null)
            {
                mCaptionVideoLabel.Close();
                mCaptionVideoLabel = null;
            }
        }
        #endregion



        #region TransLatorPopWin
        /// <summary>
        /// The existing window is closed and its field cleared before the existence check. Any
        /// earlier window, possibly bound to another view model, is gone before the one for the
        /// given view model is shown.
        /// </summary>
        public void OpenTransLanguageSelectWin(INotifyPropertyChanged viewModel)
        {
            log.Info($"OpenTransLanguageSelectWin");

            // 先关闭小窗
            CloseTransLanguageSelectWin();
            // 判断窗体是否存在
            if (!WindowHelper.CheckWindowExist(mTransLanguageSelectWin))
            {
                mTransLanguageSelectWin = new TranslateLanguageSelectWindow(viewModel);
            }

            mTransLanguageSelectWin.Owner = this;
            mTransLanguageSelectWin.Show();
        }

        public void CloseTransLanguageSelectWin()
        {
            log.Info($"CloseTransLanguageSelectWin");

            mTransLanguageSelectWin?.Close();
            mTransLanguageSelectWin = null;
        }

        /// <summary>
        /// An existing notify window is reused as it is. In that case the passed view model is not
        /// applied, and the window keeps the one it was built with.
        /// </summary>
        public void OpenTransLatorNotifyWin(INotifyPropertyChanged viewModel)
        {
            log.Info($"OpenTransLatorNotifyWin");
            // 判断窗体是否存在
            if (!WindowHelper.CheckWindowExist(mTransLatorNotifyWin))
            {
                mTransLatorNotifyWin = new TranslatorNotifyWindow(viewModel);
            }

            mTransLatorNotifyWin.Owner = this;
            mTransLatorNotifyWin.Show();
        }

        public void CloseTransLatorNotifyWin()
        {
            log.Info($"CloseTransLatorNotifyWin");

            mTransLatorNotifyWin?.Close();
            mTransLatorNotifyWin = null;
        }

        /// <summary>
        /// Same reuse rule as the notify window. Ownership goes through the window's own SetOwner
        /// method instead of the Owner property.
        /// </summary>
        public void OpenTranlatorPopWin(INotifyPropertyChanged viewModel)
        {
            log.Info($"OpenTranlatorPopWin");

            // 判断窗体是否存在
            if (!WindowHelper.CheckWindowExist(mTranlatorPopWin))
            {
                mTranlatorPopWin = new TranlatorChannelPopWin(viewModel);
            }
            mTranlatorPopWin.SetOwner(this);
            mTranlatorPopWin.Show();
        }

        public void CloseTranlatorPopWin()
        {
            log.Info($"CloseTranlatorPopWin");

            mTranlatorPopWin?.Close();
            mTranlatorPopWin = null;
        }
        #endregion

        /// <summary>
        /// Scans every application window for an instance of the settings type, whoever opened it.
        /// A new window is made and stored only when none is found, so repeated calls never stack
        /// settings windows.
        /// </summary>
        public void OpenAiFaceDecSettingWin(INotifyPropertyChanged viewmodel)
        {
            // 保证只能打开一个窗口
            bool hasFaceDetectSettingWin = false;
            for(int i = 0; i < Application.Current.Windows.Count; i++)
            {
                if (Application.Current.Windows[i] is AiFaceDetectSettingWin)
                {
                    hasFaceDetectSettingWin = true;
                    break;
                }
            }
            if (!hasFaceDetectSettingWin)
            {
                aiFaceDetectSettingWin = new AiFaceDetectSettingWin(viewmodel);
                aiFaceDetectSettingWin.Owner = this;
                aiFaceDetectSettingWin.Show();
            }
        }

        /// <summary>
        /// Closes only the instance stored by OpenAiFaceDecSettingWin; CloseNonCallWindow closes
        /// every instance of the type.
        /// </summary>
        public void CloseAiFaceDecSettingWin()
        {
            aiFaceDetectSettingWin?.Close();
        }

        /// <summary>
        /// Builds a new, untracked invite window on each call; it stays on top only while the AI
        /// call layout is on.
        /// </summary>
        public void OpenInviteCallWindow(INotifyPropertyChanged viewModel)
        {
            log.Info($"OpenInviteCallWindow");
            InviteCallWindow window = new InviteCallWindow(viewModel);
            window.Owner = this;
            window.Topmost = AiService.GetService().IsCallLayoutAiOn;
            window.Show();
        }

        /// <summary>
        /// Small chat-message preview anchored near the toolbar; HandleMeetChatMsgWinState decides
        /// when it shows.
        /// </summary>
        private MettingChatMsgWindow mChatMsgWin = null;
        /// <summary>
        /// Rebuilds the preview when it is missing or no longer loaded, then shows it.
        /// </summary>
        public override void OpenMeetChatMsgWindow()
        {
            if (mChatMsgWin == null || !mChatMsgWin.IsLoaded)
            {
                InitChatMsgWin();
            }
            mChatMsgWin.Show();
        }
        /// <summary>
        /// Each call builds a new preview and replaces the field. Clicking the preview opens the
        /// full meeting chat, with isButtonClicked set to true.
        /// </summary>
        public void InitChatMsgWin()
        {
            mChatMsgWin = new MettingChatMsgWindow(this, CallToolBarBorder, viewModel?.CallToolBarModel);
            mChatMsgWin.OnMouseLeftButtonDown += () =>
            {
                viewModel?.OpenMeetingChatWindow(isButtonClicked: true);
            };

        }
        public override void HideMeetChatMsgWindow()
        {
            mChatMsgWin?.Hide();
        }

        /// <summary>
        /// Both properties are null when no meeting chat window exists. A lifted comparison of null
        /// with an enum value is false, so the checks below then simply do not apply.
        /// </summary>
        private WindowState? MeetChatWinWindowState => mMeetingChatWindow?.WindowState;
        private Visibility? MeetChatWinVisibility => mMeetingChatWindow?.Visibility;

        /// <summary>
        /// Decides whether to show the chat preview. The preview is blocked if this window is
        /// minimized, the chat window is minimized or open and alive, the More menu is open, or the
        /// meeting manager window exists. It is also blocked when there are no messages or the
        /// count has not changed. Otherwise the count is recorded and the preview shown. For
        /// example, with a stored count of 2, MsgCount 3 and no blockers, the preview shows and the
        /// stored count becomes 3. A later call with the count still 3 hides it.
        /// </summary>
        public override void HandleMeetChatMsgWinState()
        {
            bool? conditionToShow = null;
            var logString = $"pop_more_open:{pop_more.IsOpen} MsgCount:{MsgCount} ToolBarvisi:{CallToolBarBorder.Visibility}"
                            + $" WindowState:{WindowState} MeetChatWinVisibility:{MeetChatWinVisibility} MeetChatWinWindowState:{MeetChatWinWindowState}";

            // 窗口最小化
            if (this.WindowState == WindowState.Minimized)
            {
                conditionToShow = false;
            }

            // 聊天窗口最小化
            if (MeetChatWinWindowState == WindowState.Minimized)
            {
                conditionToShow = false;
            }
            // 聊天窗口显示
            if (MeetChatWinWindowState == WindowState.Normal && MeetChatWinVisibility == Visibility.Visible && mMeetingChatWindow?.IsAlive == true)
            {
                conditionToShow = false;
            }
            // 更多菜单弹出
            if (pop_more.IsOpen)
            {
                conditionToShow = false;
            }

            // 参会人列表弹出
            if (WindowHelper.FindWindow<MeetingManagerWindow>() != null)
            {
                conditionToShow = false;
            }

            // 无消息
            if (MsgCount <= 0)
            {
                // With no messages, the stored count is reset, so the first new message will
                // differ from it.
                preMsgCount = MsgCount;
                conditionToShow = false;
            }
            // An unchanged count blocks the preview even with no other blockers. A count rise that
            // was blocked stays unrecorded, so a later unblocked call can still show it.
            if (preMsgCount == MsgCount)
            {
                conditionToShow = false;
            }
            else if (conditionToShow == null)
            {
                preMsgCount = MsgCount;
                conditionToShow = true;
            }


            if (conditionToShow == true)
            {
                Debug.WriteLine(logString + " -> OpenMeetChatMsgWindow");
                OpenMeetChatMsgWindow();
            }
            else
            {
                Debug.WriteLine(logString + " -> HideMeetChatMsgWindow");
                HideMeetChatMsgWindow();
            }
        }
        /// <summary>
        /// 关闭所有子窗口: T3843 会议结束后要直接退出会议，不能弹出评分界面
        /// 评分界面当前是一个Dialog，同时有一个参会人管理界面，这个评分界面是参会人管理界面的子窗口
        /// </summary>
        public override void CloseAllChildrenWindow(Func<Window, bool> CheckAvoidCloseOwnedWin = null)
        {
            base.CloseAllChildrenWindow(CheckAvoidCloseOwnedWin);

            if (WindowHelper.CheckWindowExist(mMeetingManagerWindow) &&
                CheckAvoidCloseOwnedWin?.Invoke(mMeetingManagerWindow) != true)
            {
                CloseMeetingManagerWindow();
            }

            CloseGroupConferenceWindow();
        }

        /// <summary>
        /// RFlink目前规格只支持PSTN+H323入会，关于音视频设备切换时的提示JoinMeetWin已处理，这里针对通话窗口是Active的时候处理，给出提示
        /// </summary>
        /// <param name="devInfo"></param>
        public void onAudioInDevChanged(MediaDevInfoManaged devInfo)
        {
            Window showWin = this;
            if (mMeetingManagerWindow != null && !mMeetingManagerWindow.IsClosed && !IsActive)
            {
                showWin = mMeetingManagerWindow;
            }

            AppUIState.getIntance().popupNotify(Res.GetString("audioInDefaultDevHasChanged")
                + devInfo.devFriendlyName, showWin, 400, 6000, null, 14, 0.8, false);
        }

        /// <summary>
        /// Same anchor rule as the audio-input notice, using the output-device resource text.
        /// </summary>
        public void onAudioOutDevChanged(MediaDevInfoManaged devInfo)
        {
            Window showWin = this;
            if (mMeetingManagerWindow != null && !mMeetingManagerWindow.IsClosed && !IsActive)
            {
                showWin = mMeetingManagerWindow;
            }
            AppUIState.getIntance().popupNotify(Res.GetString("audioOutDefaultDevHasChanged")
                + devInfo.devFriendlyName, showWin, 400, 6000, null, 14, 0.8, false);
        }

        #region Request Speak
        private PopupWindows.RequestSpeakWindow mRequestSpeakWindow;
        /// <summary>
        /// Posted to the dispatcher. The popup is created once, shares this window's DataContext
        /// and is centred on the call session window. Its Closed handler clears the field, so the
        /// next call builds a new one. An inactive popup is shown; an active one only has
        /// ShowActivated set.
        /// </summary>
        public void ActionRequestDetail()
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // 申请发言弹窗
                if (mRequestSpeakWindow == null)
                {
                    mRequestSpeakWindow = new PopupWindows.RequestSpeakWindow();
                    mRequestSpeakWindow.DataContext = this.DataContext;
                    mRequestSpeakWindow.Owner = AppUIState.getIntance().CallSessionWindow;
                    mRequestSpeakWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    mRequestSpeakWindow.Closed += (sender, e) =>
                    {
                        mRequestSpeakWindow = null;
                    };
                }
                // 如果弹出窗口没有获得焦点，则显示。
                if (!mRequestSpeakWindow.IsActive)
                {
                    mRequestSpeakWindow.Show();
                }
                else
                {
                    mRequestSpeakWindow.ShowActivated = true;
                }
            }));
        }
        /// <summary>
        /// Hides the popup but keeps the instance, so the next ActionRequestDetail shows the same
        /// window.
        /// </summary>
        public void HideRequestDetail()
        {
            if (mRequestSpeakWindow != null && mRequestSpeakWindow.IsVisible)
            {
                mRequestSpeakWindow.Hide();
            }
        }
        #endregion

        #region 呼入Direct会议相关

        /// <summary>
        /// 呼叫方身份验证成功后
        /// 1.重复处理，重复处理的逻辑已经放在viewmodel中处理
        /// </summary>
        /// <param name="info"></param>
        /// <param name="result"></param>
        public void HandleIncomingCallurlInfo(CallUrlInfoResponse info, RestAPIResults result)
        {
            viewModel?.OnIncomingCallUrlInfo(info, result);
        }

        /// <summary>
        /// Only Answer accepts the call; every other result sets the reject flag on the view model.
        /// </summary>
        public void HandleIncomingCallResult(IncomingCallResult result)
        {
            if (result == IncomingCallResult.Answer)
            {
                viewModel?.AcceptIncomingCall();
            }
            else
            {
                viewModel.IncomingCallReject = true;
            }
        }

        #endregion

        #region 关闭弹窗

        /// <summary>
        /// Closes the group tip last stored by OpenGroupInfoWindow, if any.
        /// </summary>
        public void CloseGroupConferenceWindow()
        {
            GroupConferenceWindow?.Close();
        }

        /// <summary>
        /// Posted to the dispatcher. It closes child windows except those the predicate keeps.
        /// While the call is not on hold, toasts stay open, and so does the meeting manager for an
        /// owner or host. Shared vote and quiz windows stay in either case. When onHoldState is
        /// true, toasts and the meeting manager close too, and the call timer stops. In every case
        /// the vote hint dialog closes, the host interaction status resets and all face-detect
        /// settings windows close.
        /// </summary>
        public void CloseNonCallWindow(bool onHoldState = false)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                CloseAllChildrenWindow(win =>
                {
                    // 共享投票和问卷窗口不跟随关闭
                    bool avoidCloseOwned = CheckIfAvoidCloseOwnedWinow(win);
                    // 会议中Dialog提示不关闭，除非是结束会议场景；
                    bool avoidDialogClose = win is Toast && (!onHoldState);
                    // 会议中 会议管理者/主持人 不关闭参会人管理窗口 
                    bool avoidMeetMgrClose = !onHoldState 
                        && CallService.GetService().IsMeetingOwnerOrHost 
                        && win is MeetingManagerWindow;
                    return avoidCloseOwned || avoidDialogClose || avoidMeetMgrClose;
                });

                DialogManager.GetManager.CloseVoteHintDialog();
                // 消除对麦克风权限提示的方法
                viewModel.HostInteractionStatus = VoteQuizStatus.HOST_INTERACTION_NULL;
                // 会议过程中无法打开AI小助手观察 所以把小助手关闭 
                for (int i = 0; i < Application.Current.Windows.Count; i++)
                {
                    Window window = Application.Current.Windows[i];
                    if (window is AiFaceDetectSettingWin)
                    {
                        window.Close();
                    }
                }
                // 通话结束的时候不动时长  只停止计时器
                if (onHoldState)
                {
                    viewModel.StopInCallTimer();
                }
            }));
        }
        #endregion

        #region 加入分组会议通知

        /// <summary>
        /// Closes non-call windows without the on-hold flag, so toasts and a host's meeting manager
        /// stay open. It also clears reminders, then decodes the base64 room name and wraps it in
        /// double quotes for the message. A name decoding to Room A appears as "Room A" inside the
        /// YouHaveJoininGroupdiscuss text, shown as a toast at the top.
        /// </summary>
        public void NotifyJoinGroup(string base64Name)
        {
            CloseNonCallWindow();
            ClearAllReminder();
            string roomName = "\"" + AppUtils.Base64ToString(base64Name) + "\"";
            string message = string.Format(NemoClient.View.Utils.Res.GetString("YouHaveJoininGroupdiscuss"), roomName);
            ShowToast(message, NemoClient.View.PopupWindows.Dialog.ToastLocation.Top, 3000);
        }

        /// <summary>
        /// The last group tip opened; the next open and CloseAllChildrenWindow close it.
        /// </summary>
        private Window GroupConferenceWindow = null;

        /// <summary>
        /// Posted to the dispatcher, it closes any previous tip before making a new one. The tip is
        /// owned by this window when the window exists and is centred on the screen otherwise. It
        /// is stored so later calls can close it.
        /// </summary>
        public void OpenGroupInfoWindow(INotifyPropertyChanged viewModel, Action action = null)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                CloseGroupConferenceWindow();
                var Tip = new GroupConferenceTip(action, viewModel);

                if (WindowHelper.CheckWindowExist(this))
                {
                    Tip.Owner = this;
                }
                else
                {
                    Tip.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                }
                GroupConferenceWindow = Tip;
                Tip.Show();
            }));
        }

        #endregion
    }
}
