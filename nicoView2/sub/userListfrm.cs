/*
 * Shows the listener grid built from the given UserDAO and plugin host. When the user closes the
 * window it is hidden rather than disposed, so the same grid instance can be shown again. The grid
 * saves its settings on every close attempt.
 */
using System.Windows.Forms;
using nicoView2.data;
using valrodexPlugin2;

namespace nicoView2.sub
{
    /// <summary>
    /// リスナー一覧の窓。閉じても隠すだけ(メニューでまた出す)
    /// </summary>
    public class userListfrm : Form
    {
        public idListView.userGrid userGrid1;

        public userListfrm(UserDAO userDAO, IPluginHost host)
        {
            this.userGrid1 = new idListView.userGrid(userDAO, host);
            this.SuspendLayout();
            this.userGrid1.Dock = DockStyle.Fill;
            this.userGrid1.Name = "userGrid1";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 360);
            this.Controls.Add(this.userGrid1);
            this.Name = "userListfrm";
            this.ShowInTaskbar = false;
            this.Text = "リスナー一覧";
            this.ResumeLayout(false);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            userGrid1.SaveSetting();
            // Closing for other reasons, such as the application exiting, goes ahead; only a close
            // by the user is cancelled and turned into hiding.
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            Hide();
        }
    }
}
