/*
 * Borderless small call window that shows the bound call time plus camera and microphone state
 * read from the view model's toolbar model. Becoming visible marks the app as in mini-window mode
 * and, if Holding was set before showing, starts a drag; a double click returns to the main call
 * window through ExitSmallWindow. The Update methods must be called whenever camera or mute state
 * changes, since those texts are not bound.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NemoClient.Util;
using NemoClient.ViewModel;

namespace NemoClient.View.MiniWindow
{
    /// <summary>
    /// 通话小窗：通话时长、摄像头和麦克风状态，双击回到通话窗口
    /// </summary>
    public class MiniCallSessionWindow : Window
    {
        private readonly CallSessionViewModel mViewModel;
        private readonly TextBlock mCameraState = new TextBlock { Foreground = Brushes.White };
        private readonly TextBlock mMicState = new TextBlock { Foreground = Brushes.White };

        /// <summary>
        /// 拿起（跟随鼠标拖动）中；显示时已拿起则开始拖动
        /// </summary>
        public bool Holding { get; set; }

        public MiniCallSessionWindow(CallSessionViewModel viewModel)
        {
            mViewModel = viewModel;
            DataContext = viewModel;
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            Width = 240;
            Height = 160;
            Background = Brushes.Black;
            TextBlock time = new TextBlock { Foreground = Brushes.White };
            time.SetBinding(TextBlock.TextProperty, new Binding("InCallTime"));
            Content = new StackPanel { VerticalAlignment = VerticalAlignment.Bottom, Margin = new Thickness(8), Children = { time, mCameraState, mMicState } };
            UpdateCameraStateChanged();
            UpdateMuteStateChange();

            IsVisibleChanged += (s, e) =>
            {
                if (IsVisible)
                {
                    BaseCallViewModel.WindowShowMode = WindowMode.MiniWindow;
                    if (Holding)
                    {
                        // Deferred through the dispatcher so the drag begins after the show
                        // completes rather than inside the visibility change.
                        Dispatcher.BeginInvoke(new Action(Drag));
                    }
                }
            };
            MouseLeftButtonDown += (s, e) =>
            {
                if (e.ClickCount == 2)
                {
                    ExitSmallWindow();
                    return;
                }
                // A single click drags the window; a double click skips dragging and leaves mini
                // mode.
                Holding = true;
                Drag();
            };
        }

        private void Drag()
        {
            // DragMove is only started while the left button is still down; Holding is cleared
            // either way so a later show does not start another drag.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
            Holding = false;
        }

        /// <summary>
        /// 回到通话窗口
        /// </summary>
        public void ExitSmallWindow()
        {
            BaseCallViewModel.WindowShowMode = WindowMode.NormalWindow;
            Hide();
            // Relies on App having registered the main call window at startup; a minimized window
            // is restored before it is activated.
            Window callWindow = AppUIState.getIntance().CallSessionWindow;
            if (callWindow.WindowState == WindowState.Minimized)
            {
                callWindow.WindowState = WindowState.Normal;
            }
            callWindow.Activate();
        }

        public void UpdateCameraStateChanged()
        {
            mCameraState.Text = mViewModel.CallToolBarModel.CloseCameraVisible == Visibility.Visible ? "Camera on" : "Camera off";
        }

        public void UpdateMuteStateChange()
        {
            mMicState.Text = mViewModel.CallToolBarModel.MuteVisible == Visibility.Visible ? "Microphone on" : "Microphone off";
        }
    }
}
