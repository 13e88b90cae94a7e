/*
 * Overlay listing join and leave reminders, prefixed + and -, keeping at most five with the oldest
 * dropped first. Adding does not show the bar; callers call ShowReminderBar, which shows only when
 * something is listed, and ClearAllReminder empties and hides it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NemoClient.View.Utils
{
    /// <summary>
    /// 入会/离会提醒，保留最近几条
    /// </summary>
    public class ConferenceReminder : OverlayWindow
    {
        private const int MaxReminderCount = 5;
        private readonly StackPanel mReminderPanel = new StackPanel();

        public ConferenceReminder(Window owner) : base(owner)
        {
            Content = new Border
            {
                Background = new SolidColorBrush(Color.FromArgb(0x99, 0, 0, 0)),
                Padding = new Thickness(8),
                Child = mReminderPanel
            };
        }

        /// <summary>
        /// 有提醒时显示
        /// </summary>
        public void ShowReminderBar()
        {
            // An empty list keeps the bar hidden rather than showing an empty box.
            if (mReminderPanel.Children.Count > 0)
            {
                Show();
            }
        }

        public void HideReminderBar()
        {
            Hide();
        }

        public void AddConference(string info)
        {
            AddReminder("+ " + info);
        }

        public void LeaveConference(string info)
        {
            AddReminder("- " + info);
        }

        public void ClearAllReminder()
        {
            mReminderPanel.Children.Clear();
            Hide();
        }

        private void AddReminder(string reminder)
        {
            // At five entries the first child, the oldest, is removed before adding, e.g. a sixth
            // reminder drops the first one.
            if (mReminderPanel.Children.Count == MaxReminderCount)
            {
                mReminderPanel.Children.RemoveAt(0);
            }
            mReminderPanel.Children.Add(new TextBlock { Text = reminder, Foreground = Brushes.White, TextTrimming = TextTrimming.CharacterEllipsis });
        }
    }
}
