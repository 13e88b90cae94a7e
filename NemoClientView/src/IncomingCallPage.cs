/*
 * Incoming-call page that shows the caller's display name and number, filled in through
 * SetCallerInfo, and reports the user's choice through CallResultEvent as Answer or Reject.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NemoClient.ViewModel.Call;
using NemoFramework.Module.RestAPI;

namespace NemoClient.View
{
    /// <summary>
    /// 呼入页：呼叫方信息，接听和拒接
    /// </summary>
    public class IncomingCallPage : Page
    {
        private readonly TextBlock mDisplayName = new TextBlock { FontSize = 20, HorizontalAlignment = HorizontalAlignment.Center };
        private readonly TextBlock mNumber = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center };

        /// <summary>
        /// Raised once per button click; with no subscriber a click does nothing.
        /// </summary>
        public event Action<IncomingCallResult> CallResultEvent;

        public IncomingCallPage()
        {
            Button answerBtn = new Button { Content = "Answer", Margin = new Thickness(8) };
            Button rejectBtn = new Button { Content = "Reject", Margin = new Thickness(8) };
            // Each button maps to one IncomingCallResult value; the page itself does not close or
            // change its own state after a click.
            answerBtn.Click += (s, e) => CallResultEvent?.Invoke(IncomingCallResult.Answer);
            rejectBtn.Click += (s, e) => CallResultEvent?.Invoke(IncomingCallResult.Reject);
            Content = new StackPanel
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Children = { mDisplayName, mNumber, new StackPanel { Orientation = Orientation.Horizontal, Children = { answerBtn, rejectBtn } } }
            };
        }

        public void SetCallerInfo(CallUrlInfoResponse info)
        {
            // Replaces both lines on every call, so the same page can show the next caller.
            mDisplayName.Text = info.displayName;
            mNumber.Text = info.number;
        }
    }
}
