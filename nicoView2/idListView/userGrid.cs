/*
 * Keeps one grid row per user id, filled from two sources: comments passed to DispUserList, and a
 * community's stored users read through UserDAO by loadUser. Both sources go through findRow,
 * which returns the existing row for the id or appends a new one. Each comment also goes to
 * notify1get, which raises Send1getNotify at most once per thread and comment number, tracked in
 * _notified. EditUserDialog edits a user's handle and colours with the nested userEditForm, then
 * saves them and updates matching rows. LoadSetting has to run before SaveSetting, since it
 * records the path SaveSetting writes to.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using GartaRex;
using nicoView2.data;
using valrodexPlugin2;

namespace nicoView2.idListView
{
    /// <summary>
    /// リスナー一覧。コメントしたユーザーと、コミュに保存してあるユーザーを1行ずつ並べる。
    /// 渡されたコメントがそのユーザーの放送での初コメならSend1getNotifyで知らせる
    /// </summary>
    public class userGrid : UserControl
    {
        private UserDAO _userDAO;
        private IPluginHost _host;
        /// <summary>
        /// Set by LoadSetting even when the file does not exist yet, so the first SaveSetting
        /// creates it; while it is null, SaveSetting writes nothing.
        /// </summary>
        private string _settingPath;
        /// <summary>
        /// Keys are the thread and comment number joined with a colon. resetList leaves this set as
        /// it is, so a comment shown again after a clear is not announced twice.
        /// </summary>
        private HashSet<string> _notified = new HashSet<string>();

        public event Send1GetNotifyEventHandler Send1getNotify;
        public event SendRegistHandleEventHandler SendRegistHandle;

        private BufferedDataGridView dataGridView1;
        private DataGridViewTextBoxColumn userid_Column;
        private DataGridViewTextBoxColumn name_Column;
        private DataGridViewTextBoxColumn displayName_Column;
        private DataGridViewTextBoxColumn curCount_Column;
        private DataGridViewTextBoxColumn count_Column;
        private DataGridViewTextBoxColumn lastMessage_Column;
        private DataGridViewTextBoxColumn community_Column;

        public userGrid(UserDAO userDAO, IPluginHost host)
        {
            _userDAO = userDAO;
            _host = host;
            InitializeComponent();
        }

        /// <summary>
        /// 列幅と順序を読む。SaveSettingで同じファイルに書く
        /// </summary>
        public void LoadSetting(string fname)
        {
            _settingPath = fname;
            if (!File.Exists(fname)) return;
            // Entries are applied in ascending saved index; saved columns whose name no longer
            // exists in the grid are skipped.
            foreach (XElement col in XElement.Load(fname).Elements("column").OrderBy(c => (int)c.Attribute("index")))
            {
                string name = (string)col.Attribute("name");
                if (dataGridView1.Columns[name] == null) continue;
                dataGridView1.setColStatus(name, (int)col.Attribute("width"), (int)col.Attribute("index"), (bool)col.Attribute("visible"));
            }
        }

        public void SaveSetting()
        {
            if (string.IsNullOrEmpty(_settingPath)) return;
            // Writes every column, hidden ones included, and replaces the whole file.
            new XElement("userGrid", dataGridView1.Columns.Cast<DataGridViewColumn>().Select(c =>
                new XElement("column", new XAttribute("name", c.Name), new XAttribute("width", c.Width),
                    new XAttribute("index", c.DisplayIndex), new XAttribute("visible", c.Visible)))).Save(_settingPath);
        }

        public void resetList()
        {
            dataGridView1.Rows.Clear();
        }

        /// <summary>
        /// コメントしたユーザーを一覧に出す
        /// </summary>
        public void DispUserList(chat[] chats)
        {
            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the call, so the rows are updated
                // before this method returns.
                Invoke(new MethodInvoker(() => DispUserList(chats)));
                return;
            }
            foreach (chat c in chats)
            {
                if (string.IsNullOrEmpty(c.UserId)) continue;
                // findRow matches on user id alone, so the community id counts only when the row
                // is first made. A user seen in two communities shares one row, which shows the
                // first community.
                DataGridViewRow row = findRow(c.UserId, c.userinfo == null ? null : c.userinfo.coid);
                row.Cells[name_Column.Index].Value = c.userinfo == null ? c.NickName : c.userinfo.CharaName;
                row.Cells[displayName_Column.Index].Value = c.userinfo == null ? c.ProfName : c.userinfo.DisplayName;
                // Each comment overwrites this cell, so it shows the count carried by that user's
                // latest comment.
                row.Cells[curCount_Column.Index].Value = c.commentCount;
                row.Cells[lastMessage_Column.Index].Value = c.Message;
                if (c.userinfo != null)
                {
                    row.Cells[count_Column.Index].Value = c.userinfo.Commentcount;
                    // A stored colour of 0 (transparent, which both Color.Empty and
                    // Color.FromArgb(0) give) becomes Color.Empty, so the row uses the grid's
                    // default back colour.
                    row.DefaultCellStyle.BackColor = c.userinfo.backColor.ToArgb() == 0 ? Color.Empty : c.userinfo.backColor;
                }
                notify1get(c);
            }
        }

        /// <summary>
        /// コミュに保存してあるユーザーのうち、time(unix時間)までに更新されたものを一覧に出す
        /// </summary>
        /// <param name="clear">先に一覧を空にする</param>
        public void loadUser(string coid, int time, bool clear)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => loadUser(coid, time, clear)));
                return;
            }
            if (clear) resetList();
            DateTime limit = Utility.UnixTimeToDateTime(time);
            // Only users last updated at or before the limit are listed, and only their names are
            // set; the count cells stay as they were.
            foreach (GartaRex.UserInfo u in _userDAO.GetUsers(coid).Where(u => u.LastUpdate <= limit))
            {
                DataGridViewRow row = findRow(u.userid, coid);
                row.Cells[name_Column.Index].Value = u.CharaName;
                row.Cells[displayName_Column.Index].Value = u.DisplayName;
            }
        }

        /// <summary>
        /// コテハンと色を変える。変えたらコメント欄を描き直し、保存して知らせる
        /// </summary>
        /// <param name="toko">コテハンの候補(空なら今のコテハン)</param>
        public void EditUserDialog(ChatGridView grid, GartaRex.UserInfo user, string toko)
        {
            using (var frm = new userEditForm(user, string.IsNullOrEmpty(toko) ? user.CharaName : toko))
            {
                // Cancel returns before anything on the user changes.
                if (frm.ShowDialog(_host.Win32WindowOwner) != DialogResult.OK) return;
                // Compared before CharaName is overwritten; a change of colour alone sends no
                // notice.
                bool renamed = frm.nickname.Text != user.CharaName;
                user.CharaName = frm.nickname.Text;
                // Each Tag holds either the Color the form was given or the one last picked, so
                // the unboxing cast matches.
                user.foreColor = (Color)frm.foreColor.Tag;
                user.backColor = (Color)frm.backColor.Tag;
                // ORs in the Owner flag and keeps the other flags.
                user.status |= UserStatus.Owner;
                user.LastUpdate = DateTime.Now;
                // A user without a community id is changed in memory only.
                if (!string.IsNullOrEmpty(user.coid)) _userDAO.SaveUser(user);
                grid.Refresh();
                // Rows are matched by id, so the handle shown in this list follows the edit at
                // once.
                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    if ((string)r.Cells[userid_Column.Index].Value == user.userid) r.Cells[name_Column.Index].Value = user.CharaName;
                }
                if (renamed)
                {
                    SendRegistHandle?.Invoke(this, new NotifyMessageEventArgs(string.Format("{0}さんのコテハンを「{1}」にしました", user.userid, user.CharaName)));
                }
            }
        }

        private DataGridViewRow findRow(string userid, string coid)
        {
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if ((string)r.Cells[userid_Column.Index].Value == userid) return r;
            }
            DataGridViewRow row = dataGridView1.Rows[dataGridView1.Rows.Add()];
            row.Cells[userid_Column.Index].Value = userid;
            row.Cells[community_Column.Index].Value = coid;
            return row;
        }

        // 放送で初めてのコメント(1Get含む)を一度だけ知らせる。ログの読み込みは知らせない
        private void notify1get(chat c)
        {
            // A commentCount of 1 marks the user's first comment in the broadcast. A comment with
            // no user info or no broadcast is never announced.
            if (c.commentCount != 1 || c.userinfo == null || c.cast == null || c.cast.LogGetting) return;
            // HashSet.Add returns false for a key already present, so a comment passed in again
            // (key "T:5" twice, for example) is announced only once.
            if (!_notified.Add(c.Thread + ":" + c.No)) return;
            // Only comment number 1 of the thread adds to count1Get; later first comments are
            // announced without adding to it.
            if (c.No == 1) c.userinfo.count1Get++;
            Send1getNotify?.Invoke(this, new ReceiveChatEventArgs(c));
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new GartaRex.BufferedDataGridView();
            this.userid_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.name_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.displayName_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.curCount_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.count_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lastMessage_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.community_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.userid_Column,
            this.name_Column,
            this.displayName_Column,
            this.curCount_Column,
            this.count_Column,
            this.lastMessage_Column,
            this.community_Column});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(560, 360);
            this.dataGridView1.TabIndex = 0;
            // 
            // userid_Column
            // 
            this.userid_Column.HeaderText = "ID";
            this.userid_Column.Name = "userid_Column";
            this.userid_Column.ReadOnly = true;
            this.userid_Column.Width = 90;
            // 
            // name_Column
            // 
            this.name_Column.HeaderText = "コテハン";
            this.name_Column.Name = "name_Column";
            this.name_Column.ReadOnly = true;
            // 
            // displayName_Column
            // 
            this.displayName_Column.HeaderText = "プロフィール名";
            this.displayName_Column.Name = "displayName_Column";
            this.displayName_Column.ReadOnly = true;
            // 
            // curCount_Column
            // 
            this.curCount_Column.HeaderText = "今回";
            this.curCount_Column.Name = "curCount_Column";
            this.curCount_Column.ReadOnly = true;
            this.curCount_Column.Width = 50;
            // 
            // count_Column
            // 
            this.count_Column.HeaderText = "合計";
            this.count_Column.Name = "count_Column";
            this.count_Column.ReadOnly = true;
            this.count_Column.Width = 50;
            // 
            // lastMessage_Column
            // 
            this.lastMessage_Column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.lastMessage_Column.HeaderText = "最後のコメント";
            this.lastMessage_Column.Name = "lastMessage_Column";
            this.lastMessage_Column.ReadOnly = true;
            // 
            // community_Column
            // 
            this.community_Column.HeaderText = "コミュ";
            this.community_Column.Name = "community_Column";
            this.community_Column.ReadOnly = true;
            this.community_Column.Visible = false;
            // 
            // userGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Name = "userGrid";
            this.Size = new System.Drawing.Size(560, 360);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// コテハンと文字色・背景色の編集
        /// </summary>
        private class userEditForm : Form
        {
            /// <summary>
            /// Public so that EditUserDialog can read the entered handle, and the colours held in
            /// the buttons' Tag, after the dialog closes.
            /// </summary>
            public TextBox nickname = new TextBox();
            public Button foreColor = new Button();
            public Button backColor = new Button();

            public userEditForm(GartaRex.UserInfo user, string name)
            {
                // Setting DialogResult on each button makes a click close the dialog with that
                // result.
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(110, 100), Size = new Size(75, 23) };
                var cancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Location = new Point(191, 100), Size = new Size(75, 23) };
                nickname.Text = name;
                nickname.Location = new Point(80, 36);
                nickname.Size = new Size(186, 19);
                foreColor.Text = "文字色";
                foreColor.Tag = user.foreColor;
                foreColor.Location = new Point(80, 64);
                backColor.Text = "背景色";
                backColor.Tag = user.backColor;
                backColor.Location = new Point(180, 64);
                foreach (var bt in new[] { foreColor, backColor })
                {
                    bt.Size = new Size(86, 23);
                    // A colour with alpha 0 leaves the button's default look while the Tag still
                    // holds it, so pressing OK without picking writes the same colour back.
                    if (((Color)bt.Tag).A != 0) bt.BackColor = (Color)bt.Tag;
                    bt.Click += (s, e) =>
                    {
                        using (var cd = new ColorDialog { Color = (Color)((Button)s).Tag })
                        {
                            // Cancelling the colour dialog keeps the previous Tag.
                            if (cd.ShowDialog(this) != DialogResult.OK) return;
                            ((Button)s).Tag = cd.Color;
                            ((Button)s).BackColor = cd.Color;
                        }
                    };
                }
                Controls.AddRange(new Control[] {
                    new Label { Text = "ID", Location = new Point(12, 12), AutoSize = true },
                    new Label { Text = user.userid, Location = new Point(80, 12), AutoSize = true },
                    new Label { Text = "コテハン", Location = new Point(12, 39), AutoSize = true },
                    nickname, foreColor, backColor, ok, cancel });
                AcceptButton = ok;
                CancelButton = cancel;
                ClientSize = new Size(278, 135);
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = false;
                MinimizeBox = false;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterParent;
                Text = "ユーザー情報の編集";
            }
        }
    }
}
