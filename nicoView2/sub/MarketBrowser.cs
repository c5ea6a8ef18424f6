using System.Drawing;
using System.Windows.Forms;

namespace nicoView2.sub
{
    /// <summary>
    /// 放送詳細・市場の窓 (ChatGridView.dispCastText が中身を書く)。閉じても隠すだけで使い回す
    /// </summary>
    public class MarketBrowser : Form
    {
        public Panel CMpanel;
        public WebBrowser webBrowser1;

        public MarketBrowser()
        {
            this.CMpanel = new Panel();
            this.webBrowser1 = new WebBrowser();
            this.CMpanel.Dock = DockStyle.Bottom;
            this.CMpanel.Height = 60;
            this.webBrowser1.Dock = DockStyle.Fill;
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.CMpanel);
            this.ClientSize = new Size(480, 420);
            this.ShowInTaskbar = false;
            // The position is left to whoever shows the form.
            this.StartPosition = FormStartPosition.Manual;
            this.FormClosing += (s, e) =>
            {
                // Only a close by the user becomes a hide. Other reasons, such as the application
                // exiting or Windows shutting down, close and dispose the form.
                if (e.CloseReason != CloseReason.UserClosing) return;
                e.Cancel = true;
                this.Hide();
            };
        }
    }
}
