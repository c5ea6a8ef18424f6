using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using GartaRex;
using nicoView2.data;
using valrodexPlugin2;

namespace nicoView2.sub
{
    /// <summary>
    /// ユーザーのコメント一覧 (コメント欄のアイコン・名前をダブルクリック)。
    /// 今の放送のコメントと、データベースにあるそのコミュでの過去のコメントを並べる。
    /// 行をダブルクリックするとその放送のログを開く
    /// </summary>
    public class UserInfo : Form
    {
        private IPluginHost _host;
        private UserDAO _userDAO;
        private string _settingPath;
        private HashSet<string> _listed = new HashSet<string>();

        public event EventHandler<LogViewEventArgs> eOpenLive;
        public AppSetting Setting;
        public GartaRex.UserInfo user;
        public string _thread;
        public string _live;

        private GroupBox groupBox1;
        public PictureBox PictureBox1;
        private Label label1;
        public TextBox UserID;
        private Label label2;
        public TextBox nickname;
        private Label label3;
        public Label commentCount;
        private Label label4;
        private Label community;
        public Button openProfile;
        public Button EditButton;
        private BufferedListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;

        public UserInfo(IPluginHost host, UserDAO userDAO)
        {
            _host = host;
            _userDAO = userDAO;
            InitializeComponent();
        }

        /// <summary>
        /// 一覧の列幅と窓の大きさを読む。閉じるときに同じファイルへ書く
        /// </summary>
        public void LoadSetting(string fname)
        {
            _settingPath = fname;
            if (Setting != null && Setting.chat_font != null) listView1.Font = Setting.chat_font;
            if (!File.Exists(fname)) return;
            XElement xml = XElement.Load(fname);
            Width = (int)xml.Attribute("width");
            Height = (int)xml.Attribute("height");
            var widths = xml.Elements("column").Select(c => (int)c.Attribute("width")).ToArray();
            for (int i = 0; i < widths.Length && i < listView1.Columns.Count; i++)
            {
                listView1.Columns[i].Width = widths[i];
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (string.IsNullOrEmpty(_settingPath)) return;
            try
            {
                new XElement("userInfo", new XAttribute("width", Width), new XAttribute("height", Height),
                    listView1.Columns.Cast<ColumnHeader>().Select(c => new XElement("column", new XAttribute("width", c.Width))))
                    .Save(_settingPath);
            }
            catch (Exception ex)
            {
                Utility.printDebug("userInfo: {0}", ex.Message);
            }
        }

        /// <summary>
        /// コメントを並べる。表示前なら呼んだスレッドのまま、表示後は画面のスレッドで
        /// </summary>
        public void AddRange(chat[] chats)
        {
            if (IsHandleCreated && InvokeRequired)
            {
                Invoke(new MethodInvoker(() => AddRange(chats)));
                return;
            }
            lock (_listed)
            {
                listView1.BeginUpdate();
                foreach (chat c in chats)
                {
                    // 今の放送とデータベースの両方にあるコメントは一度だけ
                    if (!_listed.Add(c.Thread + ":" + c.No)) continue;
                    var item = new ListViewItem(new string[] { c.Date.ToString("yyyy/MM/dd HH:mm:ss"), c.lid, c.No.ToString(), c.Message });
                    item.Tag = c;
                    listView1.Items.Add(item);
                }
                listView1.EndUpdate();
            }
        }

        public void Add(chat c)
        {
            AddRange(new chat[] { c });
            commentCount.Text = (int.TryParse(commentCount.Text, out int n) ? n + 1 : 1).ToString();
            GotoNewMessage();
        }

        /// <summary>
        /// コミュ名と、このユーザーがコミュで過去にしたコメントをデータベースから読む
        /// </summary>
        public void LoadCommuniy()
        {
            if (user == null || string.IsNullOrEmpty(user.coid)) return;
            string name = _userDAO == null ? null : _userDAO.GetCommunityName(user.coid);
            community.Text = string.IsNullOrEmpty(name) ? user.coid : string.Format("{0}({1})", name, user.coid);
            AddRange(clsDatabase.LoadChatByUser(user.userid, user.coid, _thread).ToArray());
        }

        public void GotoNewMessage()
        {
            if (listView1.Items.Count == 0) return;
            listView1.EnsureVisible(listView1.Items.Count - 1);
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0) return;
            chat c = (chat)listView1.SelectedItems[0].Tag;
            eOpenLive?.Invoke(this, new LogViewEventArgs(c.Thread, c.lid, c.No));
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.UserID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.nickname = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.commentCount = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.community = new System.Windows.Forms.Label();
            this.openProfile = new System.Windows.Forms.Button();
            this.EditButton = new System.Windows.Forms.Button();
            this.listView1 = new GartaRex.BufferedListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.PictureBox1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.UserID);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.nickname);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.commentCount);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.community);
            this.groupBox1.Controls.Add(this.openProfile);
            this.groupBox1.Controls.Add(this.EditButton);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(484, 92);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ユーザー";
            // 
            // PictureBox1
            // 
            this.PictureBox1.Location = new System.Drawing.Point(8, 18);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new System.Drawing.Size(64, 64);
            this.PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureBox1.TabIndex = 0;
            this.PictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(80, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "ID";
            // 
            // UserID
            // 
            this.UserID.Location = new System.Drawing.Point(150, 18);
            this.UserID.Name = "UserID";
            this.UserID.ReadOnly = true;
            this.UserID.Size = new System.Drawing.Size(160, 19);
            this.UserID.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(80, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "コテハン";
            // 
            // nickname
            // 
            this.nickname.Location = new System.Drawing.Point(150, 41);
            this.nickname.Name = "nickname";
            this.nickname.ReadOnly = true;
            this.nickname.Size = new System.Drawing.Size(160, 19);
            this.nickname.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(320, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "コメント数";
            // 
            // commentCount
            // 
            this.commentCount.AutoSize = true;
            this.commentCount.Location = new System.Drawing.Point(380, 21);
            this.commentCount.Name = "commentCount";
            this.commentCount.Size = new System.Drawing.Size(11, 12);
            this.commentCount.TabIndex = 6;
            this.commentCount.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(80, 67);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "コミュ";
            // 
            // community
            // 
            this.community.AutoSize = true;
            this.community.Location = new System.Drawing.Point(150, 67);
            this.community.Name = "community";
            this.community.Size = new System.Drawing.Size(0, 12);
            this.community.TabIndex = 8;
            // 
            // openProfile
            // 
            this.openProfile.Location = new System.Drawing.Point(320, 41);
            this.openProfile.Name = "openProfile";
            this.openProfile.Size = new System.Drawing.Size(75, 23);
            this.openProfile.TabIndex = 9;
            this.openProfile.Text = "プロフィール";
            this.openProfile.UseVisualStyleBackColor = true;
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(401, 41);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(75, 23);
            this.EditButton.TabIndex = 10;
            this.EditButton.Text = "編集";
            this.EditButton.UseVisualStyleBackColor = true;
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 92);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(484, 269);
            this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "日時";
            this.columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "放送";
            this.columnHeader2.Width = 80;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "No";
            this.columnHeader3.Width = 50;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "コメント";
            this.columnHeader4.Width = 220;
            // 
            // UserInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 361);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.groupBox1);
            this.Name = "UserInfo";
            this.ShowInTaskbar = false;
            this.Text = "ユーザー情報";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
