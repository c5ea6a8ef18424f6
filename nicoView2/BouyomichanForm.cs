using System;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using GartaRex;
using valrodexPlugin2;

namespace nicoView2
{
    /// <summary>
    /// Reads aloud through the speech program "棒読みちゃん", which runs outside this program and
    /// takes text over a local TCP port. The host's VoiceTalk lines (AddTalk, owner notices, plug-ins)
    /// are always sent; received comments are sent when "コメントを読み上げる" is on. The window holds
    /// the settings, kept in bouyomi.xml in the host's data folder.
    /// </summary>
    public class BouyomichanForm : Form
    {
        /// <summary>The settings of the speech connection.</summary>
        public class BouyomiConfig
        {
            public bool enabled = true;
            public bool readComment = true;
            public string server = "127.0.0.1";
            public int port = 50001;
            public int voice = 0;
        }

        public IPluginHost host { get; set; }
        private DateTime _lastFailure = DateTime.MinValue;
        public BouyomiConfig config { get; private set; } = new BouyomiConfig();

        private readonly CheckBox enabledBox = new CheckBox { Text = "棒読みちゃんで読み上げる", AutoSize = true };
        private readonly CheckBox readCommentBox = new CheckBox { Text = "コメントを読み上げる", AutoSize = true };
        private readonly ComboBox voiceBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
        private readonly TextBox serverBox = new TextBox { Width = 160 };
        private readonly NumericUpDown portBox = new NumericUpDown { Minimum = 1, Maximum = 65535, Width = 80 };

        public BouyomichanForm()
        {
            Text = "棒読みちゃん";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 200);
            voiceBox.Items.Add("既定");
            voiceBox.Items.AddRange(Const.bouyomi_voice_list);
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
            panel.Controls.Add(enabledBox);
            panel.Controls.Add(readCommentBox);
            panel.Controls.Add(new Label { Text = "声", AutoSize = true });
            panel.Controls.Add(voiceBox);
            panel.Controls.Add(new Label { Text = "アドレス / ポート", AutoSize = true });
            panel.Controls.Add(serverBox);
            panel.Controls.Add(portBox);
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += (s, e) =>
            {
                config.enabled = enabledBox.Checked;
                config.readComment = readCommentBox.Checked;
                config.voice = Math.Max(0, voiceBox.SelectedIndex);
                config.server = serverBox.Text;
                config.port = (int)portBox.Value;
                SaveConfig();
                Hide();
            };
            Controls.Add(panel);
            Controls.Add(ok);
        }

        private string ConfigFile
        {
            get { return Path.Combine(host.ApplicationDataFolder, "bouyomi.xml"); }
        }

        /// <summary>Reads the settings and starts listening to the host.</summary>
        public void pluginInitialize()
        {
            try
            {
                if (File.Exists(ConfigFile))
                {
                    using (var st = File.OpenRead(ConfigFile))
                    {
                        config = (BouyomiConfig)new XmlSerializer(typeof(BouyomiConfig)).Deserialize(st);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.printDebug("bouyomi.xml {0}", ex.Message);
            }
            host.VoiceTalk += host_VoiceTalk;
            host.ReceiveChat += host_ReceiveChat;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                enabledBox.Checked = config.enabled;
                readCommentBox.Checked = config.readComment;
                voiceBox.SelectedIndex = Math.Min(config.voice, voiceBox.Items.Count - 1);
                serverBox.Text = config.server;
                portBox.Value = Math.Max(portBox.Minimum, Math.Min(portBox.Maximum, config.port));
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The window is the settings of a part that stays in use, so closing only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        private void SaveConfig()
        {
            try
            {
                using (var st = File.Create(ConfigFile))
                {
                    new XmlSerializer(typeof(BouyomiConfig)).Serialize(st, config);
                }
            }
            catch (Exception ex)
            {
                Utility.printDebug("bouyomi.xml {0}", ex.Message);
            }
        }

        private void host_VoiceTalk(object sender, VoiceTalkEventArgs e)
        {
            Talk(e.message, e.Voice, e.Volume, e.Tone, e.Speed);
        }

        private void host_ReceiveChat(object sender, ReceiveChatEventArgs e)
        {
            var c = e.Chat;
            if (!config.readComment || c == null || string.IsNullOrEmpty(c.Message)) return;
            // Commands, NG comments and replayed logs are not read.
            if (c.Message.StartsWith("/") || c.FilteredReason != Filteringtype.None) return;
            if (c.cast != null && c.cast.LogGetting) return;
            // With "新規ユーザは読み上げない" only users marked for reading (force bit 1) are read.
            var setting = (host as Form1)?.Setting;
            if (setting != null && setting.bouyomiDefaultOff && (c.userinfo == null || (c.userinfo.force & 1) == 0)) return;
            Talk(c.Message, 0, -1, -1, -1);
        }

        /// <summary>
        /// Sends one text: command 1, speed, tone, volume, voice (16 bit each; -1 and 0 mean the
        /// program's own setting), encoding 0 (UTF-8), the byte length (32 bit) and the text.
        /// </summary>
        public void Talk(string text, int voice, int volume, int tone, int speed)
        {
            if (!config.enabled || string.IsNullOrEmpty(text)) return;
            // After a failed connection the program is taken as not running for a while.
            if (_lastFailure > DateTime.Now.AddSeconds(-10)) return;
            if (voice == 0) voice = config.voice;
            byte[] body = Encoding.UTF8.GetBytes(text);
            try
            {
                using (var client = new TcpClient(config.server, config.port))
                using (var w = new BinaryWriter(client.GetStream()))
                {
                    w.Write((short)1);
                    w.Write((short)speed);
                    w.Write((short)tone);
                    w.Write((short)volume);
                    w.Write((short)voice);
                    w.Write((byte)0);
                    w.Write(body.Length);
                    w.Write(body);
                }
            }
            catch (Exception ex)
            {
                // The speech program is not running: nothing is read.
                _lastFailure = DateTime.Now;
                Utility.printDebug("棒読みちゃん {0}", ex.Message);
            }
        }
    }
}
