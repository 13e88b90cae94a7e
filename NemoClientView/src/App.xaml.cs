/*
 * At startup, configures basic log4net logging for the entry assembly, then creates the call
 * session window, registers it in AppUIState so other windows can find it, and shows it.
 */
using System.Reflection;
using System.Windows;
using log4net;
using log4net.Config;
using NemoClient.Util;
using NemoClient.View;

namespace NemoClient
{
    public partial class App : Application
    {
        private void App_Startup(object sender, StartupEventArgs e)
        {
            BasicConfigurator.Configure(LogManager.GetRepository(Assembly.GetEntryAssembly()));
            CallSessionWindow window = new CallSessionWindow();
            AppUIState.getIntance().CallSessionWindow = window;
            window.Show();
        }
    }
}
