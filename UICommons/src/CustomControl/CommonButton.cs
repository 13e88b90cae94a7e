using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace UICommons.CustomControl
{
    /// <summary>
    /// 工具栏通用按钮
    /// </summary>
    public class CommonButton : Button
    {
    }

    /// <summary>
    /// 工具栏通用开关按钮
    /// </summary>
    public class CommonToggle : ToggleButton
    {
    }
}
