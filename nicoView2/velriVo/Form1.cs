using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace velriVo
{
    /// <summary>
    /// The updater window, shown on a plain start before the main window. It reads the release feed
    /// and compares its newest entry with this program's version; the revision counts only when
    /// allowRelVerup.txt is in the settings folder (the settings dialog's "いつも実施"). With nothing
    /// newer, or when the feed can't be read, the window closes by itself and the program starts. With
    /// a newer release it shows it: 更新する opens the release's download and ends the program
    /// (Program.Appliupdate) so that it can be replaced; 後で starts the program as it is.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>The release feed (RSS); the stand-in setting applies to it like to every service URL.</summary>
        private const string FeedUrl = "https://update.example/rss.xml";

        private ValrodexList _newer;

        public Form1()
        {
            InitializeComponent();
            this.Text = Application.ProductName + " の更新確認";
            UpdateUtility.SetShieldIcon(this.updateButton);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            ThreadPool.QueueUserWorkItem((o) =>
            {
                ValrodexList newer = FindNewer();
                try
                {
                    BeginInvoke(new Action<ValrodexList>(ShowResult), newer);
                }
                catch (InvalidOperationException)
                {
                    // The window was closed (後で) before the check finished.
                }
            });
        }

        /// <summary>The newest release of the feed when it is newer than this program, else null.</summary>
        private static ValrodexList FindNewer()
        {
            bool allowRel = File.Exists(Path.Combine(nicoView2.Program.ConfigPath, "allowRelVerup.txt"));
            var current = new ValrodexList(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location), allowRel);
            string rescode = "";
            string rss = UpdateUtility.GetResponseText(GartaRex.Utility.ServiceUrl(FeedUrl), null, 10000, ref rescode);
            // rescode is set only when the request failed; the text is then an error page.
            if (rescode != "" || string.IsNullOrEmpty(rss))
            {
                return null;
            }
            var doc = new XmlDocument();
            try
            {
                doc.LoadXml(rss);
            }
            catch (XmlException)
            {
                return null;
            }
            ValrodexList newest = null;
            foreach (XmlNode item in doc.SelectNodes("//item"))
            {
                var release = new ValrodexList(item, allowRel);
                if (release.ToLong > (newest ?? current).ToLong)
                {
                    newest = release;
                }
            }
            return newest;
        }

        private void ShowResult(ValrodexList newer)
        {
            if (newer == null)
            {
                Close();
                return;
            }
            _newer = newer;
            this.messageLabel.Text = string.Format("新しいバージョン {0} があります。(現在 {1})", newer.version(), Application.ProductVersion);
            this.descriptionBox.Text = UpdateUtility.HtmlDecode(newer.ToString());
            this.updateButton.Enabled = true;
        }

        /// <summary>
        /// The user chose to update: the program ends after this window (Program.Appliupdate) so that
        /// the setup can replace it. When the download can't be opened, its address is shown instead.
        /// </summary>
        private void updateButton_Click(object sender, EventArgs e)
        {
            nicoView2.Program._newer = _newer;
            nicoView2.Program.Appliupdate = true;
            try
            {
                Process.Start(new ProcessStartInfo(_newer.link) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "ダウンロードを開けませんでした。次のアドレスから入手してください。\n" + _newer.link + "\n" + ex.Message, "更新", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Close();
        }

        private void laterButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
