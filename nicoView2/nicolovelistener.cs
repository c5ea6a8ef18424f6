using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GartaRex;
using valrodexPlugin2;

namespace nicoView2
{
    /// <summary>
    /// The link to an outside player ("にららP") that plays the broadcasts this program connects
    /// to. The player connects to a local TCP port; while one is connected (IsAlive) each broadcast
    /// the host connects to is handed to it as one line with its live id, and the host does not
    /// open the watch page in a browser (setting nicolive_play).
    /// </summary>
    public class nicolovelistener
    {
        public const int Port = 50082;

        private IPluginHost _host;
        private TcpListener _listener;
        private TcpClient _player;
        private StreamWriter _writer;

        public bool IsAlive
        {
            get
            {
                var p = _player;
                return p != null && p.Connected;
            }
        }

        public IPluginHost host
        {
            get { return _host; }
            set
            {
                if (_host != null) _host.ConnectedServer -= host_ConnectedServer;
                _host = value;
                if (_host == null) return;
                _host.ConnectedServer += host_ConnectedServer;
                Listen();
            }
        }

        private void Listen()
        {
            if (_listener != null) return;
            try
            {
                _listener = new TcpListener(IPAddress.Loopback, Port);
                _listener.Start();
            }
            catch (Exception ex)
            {
                // Another copy of the program has the port: this one works without the player.
                Utility.printDebug("nicolovelistener {0}", ex.Message);
                _listener = null;
                return;
            }
            new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        var client = _listener.AcceptTcpClient();
                        // The newest player replaces an earlier one.
                        _player?.Close();
                        _player = client;
                        _writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
                    }
                    catch
                    {
                        return;
                    }
                }
            }) { IsBackground = true, Name = "nicolovelistener" }.Start();
        }

        private void host_ConnectedServer(object sender, ReceiveContentStatusEventArgs e)
        {
            if (!IsAlive || e.Status == null) return;
            try
            {
                _writer.WriteLine(e.Status.liveid);
            }
            catch (Exception ex)
            {
                Utility.printDebug("nicolovelistener {0}", ex.Message);
                _player.Close();
            }
        }
    }
}
