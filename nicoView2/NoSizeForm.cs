using System.Windows.Forms;

namespace nicoView2
{
    /// <summary>
    /// The small window the tool bar floats in: it takes the size of what it holds, cannot be
    /// resized, maximised or minimised, and has no taskbar button of its own.
    /// </summary>
    public class NoSizeForm : Form
    {
        public NoSizeForm()
        {
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
        }
    }
}
