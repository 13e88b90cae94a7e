/*
 * Chat and participant windows that record their own closing, IsAlive turning false or IsClosed
 * turning true, so holders of a reference can tell whether it still refers to an open window.
 */
using System.Windows;

namespace NemoClient.View.PopupWindows
{
    /// <summary>
    /// 会议聊天窗口
    /// </summary>
    public class MeetingChatWindow : Window
    {
        public bool IsAlive { get; private set; } = true;

        public MeetingChatWindow()
        {
            Title = "Meeting chat";
            Width = 360;
            Height = 480;
            Closed += (s, e) => IsAlive = false;
        }
    }

    /// <summary>
    /// 参会人管理窗口
    /// </summary>
    public class MeetingManagerWindow : Window
    {
        public bool IsClosed { get; private set; }

        public MeetingManagerWindow()
        {
            Title = "Participants";
            Width = 360;
            Height = 480;
            Closed += (s, e) => IsClosed = true;
        }
    }
}
