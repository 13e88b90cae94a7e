using System.Windows;

namespace NemoClient.ViewModel.Data
{
    /// <summary>
    /// 通话工具栏状态
    /// </summary>
    public class CallToolBarModel
    {
        /// <summary>
        /// Visible while the camera is on.
        /// </summary>
        public Visibility CloseCameraVisible { get; set; } = Visibility.Visible;

        /// <summary>
        /// Visible while the microphone is on.
        /// </summary>
        public Visibility MuteVisible { get; set; } = Visibility.Visible;

        /// <summary>
        /// 最新聊天消息，新消息提示中显示
        /// </summary>
        public string NewChatMsg { get; set; }
    }

    public enum VoteQuizStatus
    {
        HOST_INTERACTION_NULL
    }
}
