using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace nicoView2.cls
{
    /// <summary>
    /// Colours the title bar of a form (setting "タイトルバーを背景色にあわせる"): with newStyle the caption
    /// takes the form's BackColor and ForeColor and the frame takes BorderColor (Transparent keeps the
    /// system's); without it the system colours stay. The colours are handed to the desktop window
    /// manager (DWM) and are set again when the form's window is created or its colours change.
    /// Systems whose window manager has no caption colours keep their own title bar.
    /// </summary>
    public class TitleBarOverrideForm
    {
        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

        private const int DWMWA_BORDER_COLOR = 34;
        private const int DWMWA_CAPTION_COLOR = 35;
        private const int DWMWA_TEXT_COLOR = 36;
        private const int DWMWA_COLOR_DEFAULT = unchecked((int)0xFFFFFFFF);

        private readonly Form _form;

        public Color BorderColor { get; set; } = Color.Transparent;
        public bool newStyle { get; set; }

        public TitleBarOverrideForm(Form form)
        {
            _form = form;
            _form.HandleCreated += (s, e) => redraw();
            _form.BackColorChanged += (s, e) => redraw();
            _form.ForeColorChanged += (s, e) => redraw();
        }

        /// <summary>Applies newStyle and the colours to the form's title bar and frame.</summary>
        public void redraw()
        {
            if (!_form.IsHandleCreated || Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }
            SetColor(DWMWA_CAPTION_COLOR, newStyle ? _form.BackColor : Color.Empty);
            SetColor(DWMWA_TEXT_COLOR, newStyle ? _form.ForeColor : Color.Empty);
            SetColor(DWMWA_BORDER_COLOR, newStyle && BorderColor.A != 0 ? BorderColor : Color.Empty);
        }

        private void SetColor(int attr, Color color)
        {
            // COLORREF is 0x00BBGGRR; Color.Empty asks for the system's colour.
            int value = color.IsEmpty ? DWMWA_COLOR_DEFAULT : ColorTranslator.ToWin32(color);
            try
            {
                DwmSetWindowAttribute(_form.Handle, attr, ref value, sizeof(int));
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }
        }
    }
}
