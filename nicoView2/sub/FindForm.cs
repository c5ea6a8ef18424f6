using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using GartaRex;
using nicoView2.data;

namespace nicoView2.sub
{
    /// <summary>
    /// The comment search window: the text to find, search and next buttons, the choice to search the
    /// stored log instead of the shown comments, and the list of comments the log search found. The
    /// main window hooks the buttons and the list's menu; SelectedChat is the found comment chosen.
    /// </summary>
    public class FindForm : Form
    {
        private readonly UserDAO _userDAO;
        private readonly cls.TitleBarOverrideForm _bar;
        private string _settingPath;

        public TextBox findText;
        public Button newSearch;
        public Button nextSearch;
        public CheckBox pastSearch;
        public ListView resultList;
        public ContextMenuStrip resultMenu;
        public ToolStripMenuItem この放送ログを開くToolStripMenuItem;
        public ToolStripMenuItem 別窓で放送ログを開くToolStripMenuItem;

        public FindForm(Form host, UserDAO userDAO)
        {
            _userDAO = userDAO;
            InitializeComponent();
            Icon = host.Icon;
            _bar = new cls.TitleBarOverrideForm(this);
        }

        public Color BorderColor { get => _bar.BorderColor; set => _bar.BorderColor = value; }
        public bool newStyle { get => _bar.newStyle; set => _bar.newStyle = value; }

        /// <summary>The found comment whose row is selected, or null.</summary>
        public chat SelectedChat => resultList.SelectedItems.Count == 0 ? null : (chat)resultList.SelectedItems[0].Tag;

        private void InitializeComponent()
        {
            findText = new TextBox { Dock = DockStyle.Fill };
            newSearch = new Button { Text = "検索", Dock = DockStyle.Right, Width = 60 };
            nextSearch = new Button { Text = "次へ", Dock = DockStyle.Right, Width = 60, Enabled = false };
            pastSearch = new CheckBox { Text = "過去ログから検索", Dock = DockStyle.Right, Width = 120 };
            var top = new Panel { Dock = DockStyle.Top, Height = 26 };
            top.Controls.AddRange(new Control[] { findText, pastSearch, newSearch, nextSearch });

            この放送ログを開くToolStripMenuItem = new ToolStripMenuItem("この放送ログを開く");
            別窓で放送ログを開くToolStripMenuItem = new ToolStripMenuItem("別窓で放送ログを開く");
            resultMenu = new ContextMenuStrip();
            resultMenu.Items.AddRange(new ToolStripItem[] { この放送ログを開くToolStripMenuItem, 別窓で放送ログを開くToolStripMenuItem });
            resultList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, ContextMenuStrip = resultMenu };
            resultList.Columns.Add("No", 50);
            resultList.Columns.Add("コメント", 260);
            resultList.Columns.Add("ユーザー", 100);
            resultList.Columns.Add("日時", 120);
            resultList.Columns.Add("放送ID", 90);

            Controls.Add(resultList);
            Controls.Add(top);
            Text = "検索";
            ClientSize = new Size(640, 320);
            ShowInTaskbar = false;
        }

        public void clearChats()
        {
            Utility.DoInvoke(new MethodInvoker(() => resultList.Items.Clear()), this);
        }

        /// <summary>Adds found comments to the list, named by their stored handle where there is one; any thread may call it.</summary>
        public void addNewChats(List<chat> chats)
        {
            var items = chats.Select(c => new ListViewItem(new[] {
                c.No.ToString(), c.Message, _userDAO.GetUser(c.UserId, c.cid)?.CharaName ?? c.UserId, c.Date.ToString(), c.lid }) { Tag = c }).ToArray();
            Utility.DoInvoke(new MethodInvoker(() => resultList.Items.AddRange(items)), this);
        }

        /// <summary>Reads the window's place, size and search choice saved at path, where they are saved again on closing.</summary>
        public void LoadSetting(string path)
        {
            _settingPath = path;
            if (!File.Exists(path)) return;
            try
            {
                var saved = XElement.Load(path);
                StartPosition = FormStartPosition.Manual;
                Bounds = new Rectangle((int)saved.Attribute("x"), (int)saved.Attribute("y"), (int)saved.Attribute("width"), (int)saved.Attribute("height"));
                pastSearch.Checked = (bool)saved.Attribute("pastSearch");
            }
            catch (Exception ex)
            {
                Utility.printDebug("FindForm.LoadSetting {0}", ex.Message);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (_settingPath == null) return;
            try
            {
                new XElement("findForm", new XAttribute("x", Left), new XAttribute("y", Top), new XAttribute("width", Width),
                    new XAttribute("height", Height), new XAttribute("pastSearch", pastSearch.Checked)).Save(_settingPath);
            }
            catch (Exception ex)
            {
                Utility.printDebug("FindForm.SaveSetting {0}", ex.Message);
            }
        }
    }
}
