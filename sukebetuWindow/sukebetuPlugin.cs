using System;
using System.Drawing;
using valrodexPlugin2;

namespace sukebetuWindow
{
    /// <summary>
    /// The plug-in that shows the see-through comment window (log) and feeds it the comments the
    /// host receives while the window is open.
    /// </summary>
    public class sukebetuPlugin : IPlugin
    {
        private IPluginHost _host;
        private log _log;

        public string Name { get { return "透ける別ウインドウ"; } }

        public string Description { get { return "コメントを透ける別ウインドウに表示します"; } }

        public bool IsAlive { get { return _log != null && !_log.IsDisposed && _log.Visible; } }

        public IPluginHost host
        {
            get { return _host; }
            set
            {
                _host = value;
                _host.ReceiveChat += host_ReceiveChat;
            }
        }

        public void Run()
        {
            if (_log == null || _log.IsDisposed)
            {
                _log = new log();
                _log._host = _host;
                _log.ListForeColor1 = _log.ListBox1.ForeColor;
                _log.ListForeColor2 = Color.White;
                // The window has no close box: 閉じる of its menu closes it.
                _log.閉じるToolStripMenuItem.Click += (s, e) => _log.Close();
            }
            var cast = _host.CurrentCast;
            if (cast != null)
            {
                _log.cast_title = cast.title;
                _log.cast_start = GartaRex.Utility.UnixTimeToDateTime(cast.start_time);
            }
            if (_log.Visible) _log.Activate();
            else _log.Show(_host.Win32WindowOwner);
        }

        private void host_ReceiveChat(object sender, ReceiveChatEventArgs e)
        {
            var w = _log;
            if (w == null || w.IsDisposed || !w.IsHandleCreated || e.Chat == null) return;
            w.Add(new msglistcnf { chat = e.Chat, DisplayName = e.Chat.Message });
        }
    }
}
