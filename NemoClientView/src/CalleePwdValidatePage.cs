/*
 * Builds a centred page with a password box and an OK button that passes the entered password to
 * the view model's ValidateCalleePwd.
 */
using System.Windows;
using System.Windows.Controls;
using NemoClient.ViewModel;

namespace NemoClient.View
{
    /// <summary>
    /// 被叫入会密码输入页
    /// </summary>
    public class CalleePwdValidatePage : Page
    {
        public CalleePwdValidatePage()
        {
            PasswordBox pwdBox = new PasswordBox { Width = 200, Margin = new Thickness(0, 8, 0, 8) };
            Button okBtn = new Button { Content = "OK", IsDefault = true };
            // Expects DataContext to be a CallSessionViewModel; IsDefault lets the Enter key
            // trigger the same click.
            okBtn.Click += (s, e) => ((CallSessionViewModel)DataContext).ValidateCalleePwd(pwdBox.Password);
            Content = new StackPanel
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Children = { new TextBlock { Text = "Meeting password" }, pwdBox, okBtn }
            };
        }
    }
}
