using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using GartaRex;

namespace nicoView2
{
    /// <summary>
    /// One registered external tool (settings dialog, "外部ツールの登録"). It either runs a program
    /// or calls a URL (exePath), or posts its parameter as a normal comment (normCmd) or an owner
    /// command (uneiCmd). It is shown in the tool menu, as a tool bar button and/or in the comment
    /// menu, and can also run by itself when a broadcast starts, is extended, is switched to, or a
    /// comment arrives.
    /// </summary>
    public class ext_tool_item
    {
        public int no;
        public string title;
        public string description;
        public string exePath;
        public string IconPath;
        public string ExeParameter;
        public string webServiceMethod;
        public bool use_cmd;
        public bool disp_icon;
        public bool disp_menu;
        public bool disp_chatmenu;
        public bool OnStart;
        public bool OnExtended;
        public bool OnChange;
        public bool OnComment;
        public bool enabled;
        public bool normCmd;
        public bool uneiCmd;
        public bool webServiceResponse;

        public override string ToString()
        {
            return string.Format("{0}:{1}", no, title);
        }

        public ext_tool_item Clone()
        {
            return (ext_tool_item)MemberwiseClone();
        }

        /// <summary>The icon file, or else the program's own icon; null when there is neither.</summary>
        public Image GetIcon()
        {
            try
            {
                if (!string.IsNullOrEmpty(IconPath) && File.Exists(IconPath))
                {
                    return Image.FromFile(IconPath);
                }
                if (!string.IsNullOrEmpty(exePath) && File.Exists(exePath))
                {
                    return Icon.ExtractAssociatedIcon(exePath).ToBitmap();
                }
            }
            catch
            {
            }
            return null;
        }
    }

    /// <summary>
    /// The registered external tools. Load reads tools.xml; the list is written back to the same
    /// file whenever the settings dialog hands over a new one (items).
    /// </summary>
    public class Ext_tools
    {
        private readonly Form1 _host;
        private readonly AppSetting _setting;
        private string _path;
        private ext_tool_item[] _items = new ext_tool_item[0];

        public Ext_tools(Form1 host, AppSetting setting)
        {
            _host = host;
            _setting = setting;
        }

        public ext_tool_item[] items
        {
            get { return _items; }
            set
            {
                _items = value ?? new ext_tool_item[0];
                Save();
            }
        }

        public void Load(string path)
        {
            _path = path;
            if (!File.Exists(path)) return;
            try
            {
                using (var st = File.OpenRead(path))
                {
                    _items = (ext_tool_item[])new XmlSerializer(typeof(ext_tool_item[])).Deserialize(st);
                }
            }
            catch (Exception ex)
            {
                Utility.printDebug("{0}の読み込みで失敗 {1}", path, ex.Message);
            }
        }

        public void Save()
        {
            if (string.IsNullOrEmpty(_path)) return;
            try
            {
                using (var st = File.Create(_path))
                {
                    new XmlSerializer(typeof(ext_tool_item[])).Serialize(st, _items);
                }
            }
            catch (Exception ex)
            {
                Utility.printDebug("{0}の書き込みで失敗 {1}", _path, ex.Message);
            }
        }

        /// <summary>Runs every enabled tool whose timing matches.</summary>
        public void Fire(Func<ext_tool_item, bool> timing, broadcast cast, chat chat)
        {
            foreach (var item in _items.Where(c => c.enabled && timing(c)).ToArray())
            {
                Run(item, cast, chat);
            }
        }

        /// <summary>
        /// Runs one tool for a broadcast (and a comment, when started from one). The parameter and
        /// the URL take the same $ fields as the owner notices, plus $liveid, $userid, $no and $msg.
        /// </summary>
        public void Run(ext_tool_item item, broadcast cast, chat chat)
        {
            string param = _host.ToolText(item.ExeParameter ?? "", cast, chat);
            if (item.normCmd)
            {
                _host.PostComment(param, "");
                return;
            }
            if (item.uneiCmd)
            {
                _host.PostOwnerComment(param, "", _setting.assistName);
                return;
            }
            if (string.IsNullOrEmpty(item.exePath)) return;
            string exe = _host.ToolText(item.exePath, cast, chat);
            ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    if (Regex.IsMatch(exe, "^https?://", RegexOptions.IgnoreCase))
                    {
                        string res;
                        using (var wc = new WebClient { Encoding = Encoding.UTF8 })
                        {
                            wc.Headers[HttpRequestHeader.UserAgent] = nicoWebAPI.GetAppliName();
                            if (item.webServiceMethod == "POST")
                            {
                                wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                                res = wc.UploadString(Utility.ServiceUrl(exe), param);
                            }
                            else
                            {
                                var url = string.IsNullOrEmpty(param) ? exe : exe + (exe.Contains("?") ? "&" : "?") + param;
                                res = wc.DownloadString(Utility.ServiceUrl(url));
                            }
                        }
                        if (item.webServiceResponse)
                        {
                            Utility.DoInvoke(new MethodInvoker(() => ShowResponse(item.title, res)), _host);
                        }
                        return;
                    }
                    var psi = new ProcessStartInfo { FileName = exe, Arguments = param, UseShellExecute = true };
                    if (item.use_cmd)
                    {
                        // Started through the command interpreter of the system.
                        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                        {
                            psi.FileName = "cmd.exe";
                            psi.Arguments = "/c \"\"" + exe + "\" " + param + "\"";
                        }
                        else
                        {
                            psi.FileName = "/bin/sh";
                            psi.Arguments = "-c \"'" + exe + "' " + param.Replace("\"", "\\\"") + "\"";
                        }
                        psi.UseShellExecute = false;
                    }
                    Process.Start(psi);
                }
                catch (Exception ex)
                {
                    _host.ShowFaitalMessage(item.title + ":" + ex.Message);
                }
            });
        }

        private void ShowResponse(string title, string text)
        {
            var frm = new Form { Text = title, Size = new Size(480, 360), Icon = _host.Icon };
            frm.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = text });
            frm.Show(_host);
        }
    }
}
