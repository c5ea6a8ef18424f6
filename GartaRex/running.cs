using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace GartaRex
{
    /// <summary>
    /// Progress window: shows a title and a message while a piece of work runs on a worker thread.
    /// Show returns only when the work is done, so callers read its results right after Show; the
    /// work reaches the window thread through Invoke while the window is up.
    /// </summary>
    public class running : Form
    {
        public delegate void running_method();

        private readonly ProgressPosition _position;
        private running_method _work;
        private Exception _error;

        public running(string title, string msg, ProgressPosition position, Icon icon = null)
        {
            _position = position;
            Text = title;
            if (icon != null) Icon = icon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(320, 80);
            Controls.Add(new Label { Text = msg, Location = new Point(12, 12), Size = new Size(296, 30) });
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Location = new Point(12, 48), Size = new Size(296, 18) });
        }

        /// <summary>Runs work on a worker thread and shows this window over owner until it ends; an exception of the work is thrown here.</summary>
        public void Show(IWin32Window owner, running_method work)
        {
            _work = work;
            Shown += running_Shown;
            ShowDialog(owner);
            Dispose();
            if (_error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(_error).Throw();
        }

        private void running_Shown(object sender, EventArgs e)
        {
            new Thread(() =>
            {
                try { _work(); }
                catch (Exception ex) { _error = ex; }
                BeginInvoke(new MethodInvoker(Close));
            }) { IsBackground = true }.Start();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The window is placed by the setting, within the owner's bounds, or the screen's when there is no owner.
            var area = Owner != null ? Owner.Bounds : Screen.PrimaryScreen.WorkingArea;
            int left = area.Left, top = area.Top, right = area.Right - Width, bottom = area.Bottom - Height;
            switch (_position)
            {
                case ProgressPosition.TopLeft: Location = new Point(left, top); break;
                case ProgressPosition.TopRight: Location = new Point(right, top); break;
                case ProgressPosition.BottomLeft: Location = new Point(left, bottom); break;
                case ProgressPosition.BottomRight: Location = new Point(right, bottom); break;
                default: Location = new Point((left + right) / 2, (top + bottom) / 2); break;
            }
            base.OnLoad(e);
        }
    }
}
