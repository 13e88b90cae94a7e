/*
 * Call-window view model bases. The non-generic base raises PropertyChanged and holds the static
 * window mode. The generic base keeps the view and exposes maximize and restore commands. It also
 * hides the toolbar once the mouse has been still for three seconds, restarting that countdown on
 * every WindowMouseMove.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using NemoClient.ViewModel.Data.Interface;

namespace NemoClient.ViewModel
{
    public enum WindowMode
    {
        NormalWindow,
        MiniWindow
    }

    public class WindowPositionStatus
    {
        public double Top;
        public double Left;
        public bool Topmost;
    }

    /// <summary>
    /// 通话窗口视图模型的公共部分；WindowShowMode 放在非泛型基类中，所有窗口共用一份
    /// </summary>
    public class BaseCallViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so every call view model reads and writes the same mode.
        /// </summary>
        public static WindowMode WindowShowMode { get; set; } = WindowMode.NormalWindow;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class BaseCallViewModel<TView> : BaseCallViewModel where TView : ICallView
    {
        /// <summary>
        /// 鼠标静止这么久后隐藏工具栏
        /// </summary>
        private static readonly TimeSpan ToolBarHideDelay = TimeSpan.FromSeconds(3);

        protected readonly TView view;
        /// <summary>
        /// DispatcherTimer ticks on the UI thread, so HideToolBar can touch the view directly.
        /// </summary>
        private readonly DispatcherTimer toolBarTimer = new DispatcherTimer { Interval = ToolBarHideDelay };

        public ICommand BtnMainMaximize_Click { get; }
        public ICommand BtnMainNormal_Click { get; }

        public BaseCallViewModel(TView view)
        {
            this.view = view;
            // The can-execute checks use the current state, so only one of the two commands is
            // enabled at a time. While the window is minimized, both are disabled.
            BtnMainMaximize_Click = new RelayCommand(() => SetWindowState(WindowState.Maximized), () => view.WindowState == WindowState.Normal);
            BtnMainNormal_Click = new RelayCommand(() => SetWindowState(WindowState.Normal), () => view.WindowState == WindowState.Maximized);
            toolBarTimer.Tick += (s, e) =>
            {
                // Stopping inside Tick makes the toolbar hide once per idle period rather than
                // every three seconds.
                toolBarTimer.Stop();
                view.HideToolBar();
            };
        }

        private void SetWindowState(WindowState state)
        {
            view.WindowState = state;
            // Tells the view whether it is now normal, so it can swap the maximize and restore
            // buttons.
            view.UpdateWindowToolbarState(state == WindowState.Normal);
        }

        /// <summary>
        /// 鼠标移动时显示工具栏，静止一段时间后隐藏
        /// </summary>
        public void WindowMouseMove()
        {
            view.ShowToolBar();
            // Stop then Start restarts the interval, so the hide comes three seconds after the
            // last move and not the first.
            toolBarTimer.Stop();
            toolBarTimer.Start();
        }
    }
}
