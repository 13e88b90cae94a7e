/*
 * Process-wide holder of the vote hint dialog; closing it also clears the reference, so a later
 * close does nothing.
 */
using System.Windows;

namespace NemoClient.View.PopupWindows.Dialog
{
    public class DialogManager
    {
        public static DialogManager GetManager { get; } = new DialogManager();

        /// <summary>
        /// 投票提示框
        /// </summary>
        public Window VoteHintDialog { get; set; }

        public void CloseVoteHintDialog()
        {
            VoteHintDialog?.Close();
            VoteHintDialog = null;
        }
    }
}
