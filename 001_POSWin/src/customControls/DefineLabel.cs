using System.Windows.Forms;

namespace customControls.Controls
{
    /// <summary>
    /// 自定义标签
    /// </summary>
    public class DefineLabel : Label
    {
    }
}
