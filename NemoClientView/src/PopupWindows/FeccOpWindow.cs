/*
 * Far-end camera control panel: a 3x3 grid of buttons, each sending one camera action to the Nemo
 * service, with updatePidDevCapability enabling buttons according to what the far end supports.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NemoFramework.Service;
using WinXYSDK;

namespace NemoClient.View.PopupWindows
{
    /// <summary>
    /// 远端摄像头控制：转动和变焦
    /// </summary>
    public class FeccOpWindow : Window
    {
        // 3x3按钮布局，null为空位
        private static readonly FeccActionManaged?[] Layout =
        {
            FeccActionManaged.ZoomIn, FeccActionManaged.TurnUp, FeccActionManaged.ZoomOut,
            FeccActionManaged.TurnLeft, null, FeccActionManaged.TurnRight,
            null, FeccActionManaged.TurnDown, null
        };
        /// <summary>
        /// Parallel to Layout by index, so both arrays must keep nine entries in the same order.
        /// </summary>
        private static readonly string[] Labels = { "+", "▲", "−", "◀", "", "▶", "", "▼", "" };

        private readonly Dictionary<FeccActionManaged, Button> mButtons = new Dictionary<FeccActionManaged, Button>();

        public FeccOpWindow()
        {
            Title = "Camera control";
            Width = 200;
            Height = 200;
            WindowStyle = WindowStyle.ToolWindow;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            UniformGrid grid = new UniformGrid { Columns = 3 };
            // UniformGrid fills row by row, so index i lands at row i/3, column i%3; empty slots
            // get a blank Border so later buttons keep their places.
            for (int i = 0; i < Layout.Length; i++)
            {
                FeccActionManaged? action = Layout[i];
                if (action == null)
                {
                    grid.Children.Add(new Border());
                    continue;
                }
                Button button = new Button { Content = Labels[i], Margin = new Thickness(4) };
                // action is declared inside the loop, so each handler captures its own value.
                button.Click += (s, e) => NemoServiceFactory.getNemoService().feccControl(action.Value);
                mButtons[action.Value] = button;
                grid.Children.Add(button);
            }
            Content = grid;
        }

        /// <summary>
        /// 只启用远端摄像头支持的操作
        /// </summary>
        public void updatePidDevCapability()
        {
            FeccCapabilityManaged capability = NemoServiceFactory.getNemoService().getFeccCapability();
            foreach (KeyValuePair<FeccActionManaged, Button> pair in mButtons)
            {
                bool isZoom = pair.Key == FeccActionManaged.ZoomIn || pair.Key == FeccActionManaged.ZoomOut;
                // Zoom buttons follow the Zoom flag and all others the Turn flag; e.g. a
                // capability with only Turn enables the four arrows and disables + and −.
                pair.Value.IsEnabled = capability.HasFlag(isZoom ? FeccCapabilityManaged.Zoom : FeccCapabilityManaged.Turn);
            }
        }
    }
}
