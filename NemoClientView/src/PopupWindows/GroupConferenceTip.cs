/*
 * Confirmation dialog over a given view model: OK runs the supplied action, if any, and then
 * closes; Cancel runs nothing.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NemoClient.View.PopupWindows
{
    /// <summary>
    /// 分组讨论提示，确认时执行action
    /// </summary>
    public class GroupConferenceTip : ViewModelWindow
    {
        public GroupConferenceTip(Action action, INotifyPropertyChanged viewModel) : base(viewModel, "Group discussion")
        {
            Button confirmBtn = new Button { Content = "OK", IsDefault = true, Margin = new Thickness(8) };
            // IsCancel ties the Escape key to this button.
            Button cancelBtn = new Button { Content = "Cancel", IsCancel = true, Margin = new Thickness(8) };
            confirmBtn.Click += (s, e) =>
            {
                // The action runs before Close, so it executes while the window is still open.
                action?.Invoke();
                Close();
            };
            Content = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center, Children = { confirmBtn, cancelBtn } };
        }
    }
}
