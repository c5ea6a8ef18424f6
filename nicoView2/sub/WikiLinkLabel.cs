using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GartaRex;
using valrodexPlugin2;

namespace nicoView2.sub
{
    /// <summary>
    /// A "？" link to the help page named ContentTitle on the program's wiki (the wiki that the
    /// main window's 公式Wikiを開く menu opens). The page is opened through the main window's
    /// OpenLink, so the browser setting applies.
    /// </summary>
    public class WikiLinkLabel : LinkLabel
    {
        public const string WikiUrl = "https://wiki.example/";

        [DefaultValue("")]
        public string ContentTitle { get; set; } = "";

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            string url = WikiUrl + Uri.EscapeDataString(ContentTitle ?? "");
            IPluginHost host = Application.OpenForms.OfType<IPluginHost>().FirstOrDefault();
            if (host != null)
            {
                host.OpenLink(url, BrowserSelect.Default);
            }
            else
            {
                System.Diagnostics.Process.Start(url);
            }
        }
    }
}
