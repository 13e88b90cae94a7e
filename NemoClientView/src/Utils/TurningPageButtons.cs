/*
 * Two overlay windows for paging through the video layout. The next button sits at the top right
 * of the toolbar border, with a page tip under it. The back and home buttons sit at the left
 * middle of the owner window. Both windows only raise events and show state pushed into them, so
 * the page number is kept and changed by whoever handles the events.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NemoClient.View.Utils
{
    /// <summary>
    /// 下一页按钮，在工具栏右上方，附带页码提示
    /// </summary>
    public class TurningPageNextBtn : OverlayWindow
    {
        /// <summary>
        /// Shown under the next button and filled through SetTipNumber, for example "2/3".
        /// </summary>
        private readonly TextBlock mTipNumber = new TextBlock { Foreground = Brushes.White, HorizontalAlignment = HorizontalAlignment.Center };

        public event EventHandler NextBtnClicked;

        public TurningPageNextBtn(Window owner, FrameworkElement toolbarBorder) : base(owner)
        {
            Button nextBtn = new Button { Content = "›", FontSize = 24 };
            // The sender is the overlay window, not the inner Button.
            nextBtn.Click += (s, e) => NextBtnClicked?.Invoke(this, e);
            Content = new StackPanel { Children = { nextBtn, mTipNumber } };
            SetPosition(-48, -88, 40, 80, HorizontalAlignment.Right, VerticalAlignment.Top, toolbarBorder);
        }

        public void SetTipNumber(string text)
        {
            mTipNumber.Text = text;
        }
    }

    /// <summary>
    /// 上一页按钮和回到首页按钮，在窗口左侧中间
    /// </summary>
    public class TurningPageBackBtn : OverlayWindow
    {
        /// <summary>
        /// Kept as a field so SetBackFirstPageVisible can toggle it after construction.
        /// </summary>
        private readonly Button mHomeBtn = new Button { Content = "«", FontSize = 24 };

        public event EventHandler BackBtnClicked;
        public event EventHandler HomeBtnClicked;

        public TurningPageBackBtn(Window owner) : base(owner)
        {
            Button backBtn = new Button { Content = "‹", FontSize = 24 };
            backBtn.Click += (s, e) => BackBtnClicked?.Invoke(this, e);
            mHomeBtn.Click += (s, e) => HomeBtnClicked?.Invoke(this, e);
            Content = new StackPanel { Children = { backBtn, mHomeBtn } };
            SetPosition(8, 0, 40, 80, HorizontalAlignment.Left, VerticalAlignment.Center, null);
        }

        public void SetBackFirstPageVisible(bool visible)
        {
            // Collapsed also drops the button from the StackPanel layout, so only the back button
            // takes up space.
            mHomeBtn.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
