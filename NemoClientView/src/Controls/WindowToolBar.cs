/*
 * Title-bar control with two buttons bound to view-model commands; IsNormalState decides which one
 * of the two is visible.
 */
using System.Windows;
using System.Windows.Controls;

namespace NemoClient.Controls
{
    /// <summary>
    /// 标题栏按钮：普通状态显示最大化，否则显示还原，绑定视图模型的命令
    /// </summary>
    public class WindowToolBar : UserControl
    {
        private readonly Button mMaximizeBtn = new Button { Content = "□", Width = 32 };
        private readonly Button mNormalBtn = new Button { Content = "❐", Width = 32 };
        private bool isNormalState;

        public WindowToolBar()
        {
            // Bindings are by path on the inherited DataContext, so the view model must expose
            // commands under these exact names.
            mMaximizeBtn.SetBinding(Button.CommandProperty, "BtnMainMaximize_Click");
            mNormalBtn.SetBinding(Button.CommandProperty, "BtnMainNormal_Click");
            Content = new StackPanel { Orientation = Orientation.Horizontal, Children = { mMaximizeBtn, mNormalBtn } };
            // Starts in normal state, so only the maximize button is visible until a caller
            // changes it.
            IsNormalState = true;
        }

        public bool IsNormalState
        {
            get { return isNormalState; }
            set
            {
                isNormalState = value;
                mMaximizeBtn.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                mNormalBtn.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            }
        }
    }
}
