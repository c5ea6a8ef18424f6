using System;
using System.Drawing;
using System.Windows.Forms;

namespace nicoView2
{
    /// <summary>
    /// Asks for one shortcut key: the Ctrl, Shift and Alt boxes and the key, which is taken by
    /// pressing it in the key box. OK keeps it, クリア (Ignore) removes the shortcut, キャンセル
    /// leaves it unchanged.
    /// </summary>
    public class shortcutSetting : Form
    {
        public CheckBox cb_ctrl;
        public CheckBox cb_shift;
        public CheckBox cb_alt;
        public TextBox text_key;

        public shortcutSetting()
        {
            cb_ctrl = new CheckBox { Text = "Ctrl", Location = new Point(12, 12), AutoSize = true };
            cb_shift = new CheckBox { Text = "Shift", Location = new Point(72, 12), AutoSize = true };
            cb_alt = new CheckBox { Text = "Alt", Location = new Point(138, 12), AutoSize = true };
            text_key = new TextBox { Location = new Point(192, 10), Size = new Size(100, 19), ReadOnly = true, BackColor = SystemColors.Window };
            text_key.KeyDown += text_key_KeyDown;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(56, 44), Size = new Size(75, 23) };
            Button clear = new Button { Text = "クリア", DialogResult = DialogResult.Ignore, Location = new Point(137, 44), Size = new Size(75, 23) };
            Button cancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Location = new Point(218, 44), Size = new Size(75, 23) };
            Controls.AddRange(new Control[] { cb_ctrl, cb_shift, cb_alt, text_key, ok, clear, cancel });
            CancelButton = cancel;
            Text = "ショートカットキー";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(305, 79);
        }

        /// <summary>
        /// The pressed key becomes the key name (as Keys names it, e.g. "A" or "F5") and its
        /// modifiers set the three boxes; a modifier pressed alone changes nothing.
        /// </summary>
        private void text_key_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
            if (e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.Menu) return;
            cb_ctrl.Checked = e.Control;
            cb_shift.Checked = e.Shift;
            cb_alt.Checked = e.Alt;
            text_key.Text = e.KeyCode.ToString();
        }
    }
}
