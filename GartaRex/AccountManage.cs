using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace GartaRex
{
    /// <summary>
    /// The accounts the program connects with, kept in an XML file: each has a name, its session and the browser
    /// profile its cookie came from. default_user names the account used without asking.
    /// </summary>
    public class AccountManage
    {
        public class CookieSourceInfo
        {
            public string browserName { get; set; }
            public string profileId { get; set; }
            public string profileName { get; set; }
        }
        public class AccountList_user
        {
            public string name { get; set; }
            public string userid { get; set; }
            public string session { get; set; }
            /// <summary>the account's colour as a decimal ARGB value</summary>
            public string backcolor { get; set; }
            public CookieSourceInfo cookieSourceInfo { get; set; } = new CookieSourceInfo();
        }
        public class AccountList
        {
            public string default_user { get; set; }
            public List<AccountList_user> users { get; set; } = new List<AccountList_user>();
        }

        private readonly string _path;
        public AccountList accountList { get; private set; }

        public AccountManage(string path)
        {
            _path = path;
            accountList = new AccountList();
            if (File.Exists(path))
            {
                using (var st = File.OpenRead(path))
                {
                    accountList = (AccountList)new XmlSerializer(typeof(AccountList)).Deserialize(st);
                }
            }
        }

        public void Save()
        {
            using (var st = File.Create(_path))
            {
                new XmlSerializer(typeof(AccountList)).Serialize(st, accountList);
            }
        }

        /// <summary>The account of that name, or null.</summary>
        public AccountList_user GetAccountSelected(string name)
        {
            return accountList.users.FirstOrDefault(u => u.name == name);
        }

        /// <summary>The account of that name; an empty name gives the default account, or the first one.</summary>
        public AccountList_user GetAccount(string name)
        {
            if (string.IsNullOrEmpty(name)) name = accountList.default_user;
            return GetAccountSelected(name) ?? accountList.users.FirstOrDefault();
        }

        /// <summary>Asks which account to connect with, then hands the broadcast and the account to connect.</summary>
        public void SelectAccount(IWin32Window owner, string liveid, Action<string, AccountList_user> connect)
        {
            if (accountList.users.Count <= 1)
            {
                connect(liveid, GetAccount(""));
                return;
            }
            using (var frm = new Form { Text = "アカウント選択", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, Width = 300, Height = 240 })
            {
                var list = new ListBox { Dock = DockStyle.Fill };
                list.Items.AddRange(accountList.users.Select(u => u.name).ToArray());
                list.SelectedIndex = 0;
                list.DoubleClick += (s, e) => frm.DialogResult = DialogResult.OK;
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                frm.Controls.Add(list);
                frm.Controls.Add(ok);
                frm.AcceptButton = ok;
                if (frm.ShowDialog(owner) == DialogResult.OK)
                {
                    connect(liveid, GetAccountSelected((string)list.SelectedItem));
                }
            }
        }
    }
}
