/*
 * Base dialog window that takes the caller's view model as DataContext and a title, with fixed
 * width, content-sized height, no taskbar entry and centring on its owner; the subclasses only
 * supply their titles.
 */
using System.ComponentModel;
using System.Windows;

namespace NemoClient.View.PopupWindows
{
    /// <summary>
    /// 以调用方的视图模型为DataContext的弹窗
    /// </summary>
    public class ViewModelWindow : Window
    {
        public ViewModelWindow(INotifyPropertyChanged viewModel, string title)
        {
            DataContext = viewModel;
            Title = title;
            Width = 360;
            SizeToContent = SizeToContent.Height;
            ShowInTaskbar = false;
            // Centring needs Owner to be set before the window is shown.
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
    }

    public class TranslateLanguageSelectWindow : ViewModelWindow
    {
        public TranslateLanguageSelectWindow(INotifyPropertyChanged viewModel) : base(viewModel, "Translation language")
        {
        }
    }

    public class TranslatorNotifyWindow : ViewModelWindow
    {
        public TranslatorNotifyWindow(INotifyPropertyChanged viewModel) : base(viewModel, "Translation")
        {
        }
    }

    public class TranlatorChannelPopWin : ViewModelWindow
    {
        public TranlatorChannelPopWin(INotifyPropertyChanged viewModel) : base(viewModel, "Translation channel")
        {
        }

        /// <summary>
        /// Lets the owner be assigned after construction, before showing, so centring on the owner
        /// still applies.
        /// </summary>
        public void SetOwner(Window owner)
        {
            Owner = owner;
        }
    }

    public class AiFaceDetectSettingWin : ViewModelWindow
    {
        public AiFaceDetectSettingWin(INotifyPropertyChanged viewModel) : base(viewModel, "Face detection")
        {
        }
    }

    public class InviteCallWindow : ViewModelWindow
    {
        public InviteCallWindow(INotifyPropertyChanged viewModel) : base(viewModel, "Invite")
        {
        }
    }

    /// <summary>
    /// 申请发言，DataContext由打开者设置
    /// </summary>
    public class RequestSpeakWindow : ViewModelWindow
    {
        /// <summary>
        /// Passes null, so DataContext stays empty until whoever opens the window sets it.
        /// </summary>
        public RequestSpeakWindow() : base(null, "Request to speak")
        {
        }
    }
}
