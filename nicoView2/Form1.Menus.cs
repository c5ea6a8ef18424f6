/*
 * Handles the main window's menu, toolbar and connection-table events: comment search in the live
 * grid or the database, network and post-result notices, tag and 1Get notices, the plugin and
 * shortcut menus, and the settings and frame-taking dialogs. Shortcut keys travel from the menu
 * tree into the settings dialog's list (ExpandMenuItem), out to an XML file (SaveShortcut) and
 * back onto the menu items (LoadShortcut through SettingExpandMenuItem), so those methods share
 * the list's column order and the XML element names. Handlers that can run off the UI thread
 * re-enter through Invoke before they touch controls, and listener notifications are pushed onto
 * the thread pool. Several menu toggles write straight into Setting as they flip.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Media;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using GartaRex;
using valrodexPlugin2;
using nicoView2.cls;
using nicoView2.data;
using nicoView2.sub;
using System.Data.SQLite;

namespace nicoView2
{
    public partial class Form1 : System.Windows.Forms.Form, IPluginHost, ICommnetAgent
    {
        /// <summary>
        /// Enter in the search box starts a fresh search; the handler is called directly with null
        /// arguments, which newSearch_Click never reads.
        /// </summary>
        private void findText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                // Marking the key handled keeps the text box from doing its own Return processing
                // after the search starts.
                e.Handled = true;
                newSearch_Click(this, null);
            }
        }

        /// <summary>
        /// A user close only hides the find window and cancels the close, so the same _findForm
        /// instance, its text and its result list stay alive for the next search; other close
        /// reasons, such as the application exiting, let it close.
        /// </summary>
        private void _findForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                _findForm.Visible = false;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Continues a search in the grid of the current broadcast, which is the grid on its
        /// separate message window when it has one, otherwise the main window's chatGridView1.
        /// </summary>
        private void nextSearch_Click(object sender, EventArgs e)
        {
            var cp = CurrentCast;

            if (cp == null)
            {
                return;
            }
            ChatGridView cGrid = null;
            if (cp.MessageFrm != null)
            {
                cGrid = (ChatGridView)cp.MessageFrm.Controls["chatGridView1"];
            }
            else
            {
                cGrid = chatGridView1;
            }

            // An empty search text is passed here with both flags true, whereas newSearch_Click
            // passes the typed text with the last flag false; a false return is reported as having
            // searched to the end.
            if (!cGrid.findChat("",true,true))
            {
                ShowFaitalMessage("最後まで検索が終了しました");
                System.Media.SystemSounds.Exclamation.Play();
            }
        }

        /// <summary>
        /// Runs a new search, either over past logs in the database when pastSearch is checked, or
        /// over the current broadcast's grid; an empty search text does nothing in both modes.
        /// </summary>
        private void newSearch_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_findForm.findText.Text))
            {
                return;
            }
            //DBから検索
            if (_findForm.pastSearch.Checked)
            {
                //1文字検索は長いので警告を出す
                if (_findForm_warn && _findForm.findText.Text.Length == 1)
                {
                    DialogResult dr = MessageBox.Show(this, "検索文字数が短すぎるので検索時間が非常にかかることもあります。\n今回だけ継続するなら、はい、検索を続行、次回起動まで以降の警告をしないでいいえ、中止はキャンセルを選んでください", "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dr == DialogResult.Cancel)
                    {
                        return;
                    }
                    if (dr == DialogResult.No)
                    {
                        _findForm_warn = false;
                    }
                }

                // Old results are cleared before the query, so a search that finds nothing leaves
                // the list empty rather than showing the previous hits.
                _findForm.clearChats();
                {
                    // The database query runs inside the running dialog's delegate, so the
                    // progress window stays up for as long as SearchChat takes; results and the
                    // status text are handed to the find form from there.
                    var f = new GartaRex.running("ログの読み込み", "データベースアクセス中。しばらくお待ちください。", this.Setting.progressPosition, null);
                    f.Show(this,
                    (running.running_method)delegate
                    {
                        var result = clsDatabase.SearchChat(_findForm.findText.Text);

                        if (result.Count() > 0)
                        {
                            ShowStatusMessage($"{_findForm.findText.Text}は{result.Count}件ありました");
                            _findForm.addNewChats(result.ToList());
                        }
                        else
                        {
                            ShowStatusMessage($"{_findForm.findText.Text}は0件でした");
                        }
                    });
                }
                // The database branch ends here, so the live-grid search below runs only when
                // pastSearch is unchecked.
                return;
            }

            var cp = CurrentCast;

            if (cp == null)
            {
                return;
            }
            ChatGridView cGrid = null;
            if (cp.MessageFrm != null)
            {
                cGrid = (ChatGridView)cp.MessageFrm.Controls["chatGridView1"];
            }
            else
            {
                cGrid = chatGridView1;
            }

            // A failed first search leaves nextSearch as it was; only a successful one enables it,
            // so "next" is normally offered only after something has been found.
            if (!cGrid.findChat(_findForm.findText.Text, true, false))
            {
                ShowFaitalMessage("検索対象がありません");
                System.Media.SystemSounds.Exclamation.Play();
                return;
            }
            _findForm.nextSearch.Enabled = true;
        }

        private void connectionTable_ReceivedCommunityInfo(object sender, ReceiveContentStatusEventArgs e)
        {
            OnReceiveContentStatus(e);
        }

        /// <summary>
        /// The handle-change notice always reaches the status bar, and is also added to the chat
        /// list as a number-0 line for the current broadcast when showHandleChange is set.
        /// </summary>
        private void userGrid1_SendRegistHandle(object sender, NotifyMessageEventArgs e)
        {
            if (this.Setting.showHandleChange){
                AddChat(new chat(0, e.Message, CurrentCast));
            }
            ShowStatusMessage(e.Message);
        }

        /// <summary>
        /// When tag_cast is on and the current broadcast is the user's own (is_owner == 1), a
        /// template is filled and posted as an owner comment under assistName.
        /// </summary>
        private void Form1_TagAdd(object sender, TagAddEvenArgs e)
        {
            var cp = this.CurrentCast;

            ShowStatusMessage($"{e.tags}が追加されました");
            if (this.Setting.tag_cast)
            {
                if (cp != null)
                {
                    if (cp.is_owner == 1)
                    {
                        StringBuilder v = new StringBuilder(this.Setting.tag_cast_template);
                        try
                        {
                            // $count becomes the number of space-separated pieces minus one; for
                            // Alltags "a b c" Split gives 3 pieces, so "2" is written.
                            string[] s=e.Alltags.Split(' ');
                            v.Replace("$count", (s.Length-1).ToString());

                        }catch{ }
                        // The two replacements have separate catches, so a failure while counting
                        // still lets the $tags replacement and the post go ahead.
                        try
                        {
                            v.Replace("$tags", e.tags);
                            this.PostOwnerComment(v.ToString(), "",this.Setting.assistName);
                        }catch{ }
                    }
                }
            }
        }

        /// <summary>
        /// The 1Get status line is shown only for a non-anonymous chat that is its broadcast's
        /// first comment (commentCount == 1); listeners are notified for every chat.
        /// </summary>
        private void userGrid1_Send1getNotify(object sender, ReceiveChatEventArgs e)
        {

            if (e.Chat.Anonymity==false&&e.Chat.cast.commentCount==1)
            {
                ShowStatusMessage($"{e.Chat.userinfo.CharaName}さん{e.Chat.userinfo.count1Get}回目の1Get");
            }

            // OnReceiveChat1 runs on a thread-pool thread, so slow listeners do not hold up this
            // handler, but they must not touch controls directly.
            ThreadPool.QueueUserWorkItem((o) =>
            {
                OnReceiveChat1(new ReceiveChatEventArgs(e.Chat));
            }
            );
        }

        /// <summary>
        /// DispLoginSetup is marshalled onto the form's thread through DoInvoke; the user is then
        /// asked to retry, since the operation that hit the login error is not repeated here.
        /// </summary>
        private void connectionTable_NotloginError(object sender, EventArgs e)
        {
            Utility.DoInvoke(new MethodInvoker(delegate { DispLoginSetup(); }), this);
            ShowStatusMessage("もう一度実行してください");
        }

        private void chatGridView1_AlertConfigure(object sender, CommuninyInfoEventArgs e)
        {
            OnAlertConfig(e);
        }

        /// <summary>
        /// NetworkChange raises this event on a background thread, so the handler re-invokes itself
        /// on the UI thread and returns; any failure of Invoke, for example on a closing form, is
        /// swallowed and the change is dropped.
        /// </summary>
        private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged), new object[] { sender, e });
                }
                catch
                {

                }
                return;
            }
            // The flag is stored on the form and pushed to connectionTable before it reconnects or
            // closes, so the table sees the new state when checkConnection or closeConnection
            // runs.
            if (e.IsAvailable)
            {
                IsNetworkAvailable = true;
                ShowStatusMessage("ネットワークが有効になりました");
                connectionTable.setIsNetworkAvailable(IsNetworkAvailable);
                this.connectionTable.checkConnection(true);
            }
            else
            {
                IsNetworkAvailable = false;
                ShowStatusMessage("ネットワークが無効になりました");
               connectionTable.setIsNetworkAvailable(IsNetworkAvailable);
                this.connectionTable.closeConnection();
            }
        }
        /// <summary>
        /// Delegate types used only so TextSet and TextErrSet can pass themselves to Invoke with
        /// their two arguments.
        /// </summary>
        public delegate void TextSetDelegate(TextBox txt, string s);
        public delegate void TextSetErr_Delegate(TextBox txt, string s);
        /// <summary>
        /// Writes text into a comment box on the UI thread, puts the caret at the end and tags the
        /// box "0", while TextErrSet tags it "1"; the tag is how the two kinds of text are told
        /// apart.
        /// </summary>
        private void TextSet(TextBox txt, string s)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new TextSetDelegate(TextSet), new object[] { txt, s });

                }
                catch
                {

                }
                return;
            }
            // Only this method guards against a null box; TextErrSet writes to its box unchecked.
            if (txt == null)
            {
                return;
            }
            txt.Text = s;
            txt.SelectionStart = txt.Text.Length;
            txt.Tag = "0";
            // Pumps pending window messages so the new text is painted right away, even while the
            // caller is still busy on the UI thread.
            GartaRex.Utility.ProcessMessage(this);
        }

        private void TextErrSet(TextBox txt, string s)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new TextSetErr_Delegate(TextErrSet), new object[] { txt, s });
                }
                catch
                {

                }
                return;
            }
            txt.Text = s;
            txt.SelectionStart = txt.Text.Length;
            txt.Tag = "1";
        }

        /// <summary>
        /// A post result with a text box attached either clears the box (status 0) or reports the
        /// error and puts the rejected comment back into it; status 1 is a rapid-post or busy
        /// rejection, 8 is too long, and any other code is shown as a number, e.g. "エラーコード=5".
        /// </summary>
        private void connectionTable_ReceivedResult(object sender, ChatResultReceivedEventArgs e)
        {
            if (e.ChatResult.textbox != null)
            {
                if (e.ChatResult.Status == 0)
                {
                    TextSet(e.ChatResult.textbox, "");
                }
                else
                {

                    string s = "";
                    switch (e.ChatResult.Status)
                    {
                        case 1:
                            s = "連続してコメント投稿か、混み合っています";
                            break;
                        case 8:
                            s = "長さが超過しています";
                            break;
                        default:
                            s = "エラーコード=" + e.ChatResult.Status.ToString();
                            break;
                    }
                    ShowStatusMessage($"{s}:{e.ChatResult.Comment}");
                    // The comment is copied out before the box is cleared and refilled, and the
                    // refill is what leaves the caret at the end of the restored text.
                    string coment = e.ChatResult.Comment;
                    TextSet(e.ChatResult.textbox, "");
                    TextSet(e.ChatResult.textbox, coment);
                }
            }
            // Listeners get every result, with or without a text box, on a thread-pool thread.
            ThreadPool.QueueUserWorkItem((o) =>
           {
               OnChatResultReceived(e);
           });
            
            return;
        }

        /// <summary>
        /// Connects to the address in the URL box with the selected account; with an empty box it
        /// asks the web API which programme that account has on air and connects to it only when
        /// the reply status is "200" and a programId is present.
        /// </summary>
        private async void toolStripButton1_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.Url_ComboBox.Text))
            {
                this.ConnectLivestream(this.Url_ComboBox.Text, (string)this.アカウントselect.SelectedItem);
            }else{
                var ou =await GartaRex.nicoWebAPI.GetNiconamaOnairsUserInfo(this.accountManage.GetAccountSelected((string)this.アカウントselect.SelectedItem).session);
                if (ou != null)
                {
                    if (ou.meta.status == "200")
                    {
                        if (!string.IsNullOrWhiteSpace(ou.data.programId))
                        {
                            this.ConnectLivestream(ou.data.programId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks a menu item recursively and adds one row per leaf item that has an owner, with
        /// columns: owner text, item text, Ctrl, Shift and Alt check marks, key code, plugin flag
        /// and an empty column; SaveShortcut reads these columns by index, so their order must not
        /// change.
        /// </summary>
        private void ExpandMenuItem(ListView lv, object menu, bool pluginFlag)
        {
            // Exact type-name matching means separators and any other kind of item are skipped.
            if (menu.GetType().Name == "ToolStripMenuItem")
            {
                if (((ToolStripMenuItem)menu).HasDropDownItems)
                {
                    // The view-item settings submenu and everything under it are left out of the
                    // list.
                    if (((ToolStripMenuItem)menu).Text == "ビューの項目設定(&V)") { return; }

                    // Once the plugin-settings submenu is entered, every item beneath it inherits
                    // pluginFlag = true, so those rows are greyed and later left out of the saved
                    // file.
                    if (pluginFlag || ((ToolStripMenuItem)menu).Text == "プラグイン設定(&P)")
                    {
                        pluginFlag = true;
                    }
                    foreach (var ll in ((ToolStripMenuItem)menu).DropDownItems)
                    {
                        ExpandMenuItem(lv, ll, pluginFlag);

                    }
                }
                else
                {
                    ToolStripMenuItem t = (ToolStripMenuItem)menu;
                    if (t.OwnerItem != null)
                    {
                        ListViewItem l = new ListViewItem(t.OwnerItem.Text);
                        l.Tag = t;
                        l.SubItems.Add(t.Text);
                        if ((t.ShortcutKeys & Keys.Control) == Keys.Control)
                        {
                            l.SubItems.Add("✔");
                        }
                        else
                        {
                            l.SubItems.Add("");
                        }
                        if ((t.ShortcutKeys & Keys.Shift) == Keys.Shift)
                        {
                            l.SubItems.Add("✔");
                        }
                        else
                        {
                            l.SubItems.Add("");
                        }
                        if ((t.ShortcutKeys & Keys.Alt) == Keys.Alt)
                        {
                            l.SubItems.Add("✔");
                        }
                        else
                        {
                            l.SubItems.Add("");
                        }
                        // Only the key part of ShortcutKeys is kept, so Ctrl+Shift+S gives "S"
                        // with the modifiers in their own columns, and an item with no shortcut
                        // gives "None".
                        l.SubItems.Add((t.ShortcutKeys & Keys.KeyCode).ToString());
                        if (pluginFlag == true)
                        {
                            l.BackColor = Color.LightGray;
                            l.SubItems.Add("True");
                        }
                        else
                        {
                            l.SubItems.Add("False");
                        }
                        l.SubItems.Add("");
                        lv.Items.Add(l);

                    }
                }
            }
        }

        /// <summary>
        /// Writes every non-plugin row to an XML file under root/shortchutlist, one list element
        /// per row, keyed by the menu item's Name; the element name is spelled exactly as
        /// SettingExpandMenuItem reads it.
        /// </summary>
        public void SaveShortcut(string fname,ListView lv)
        {
            try
            {
                XElement xdoc = new XElement("root");
                var lists=new XElement("shortchutlist");
                foreach (ListViewItem item in lv.Items)
                {
                    // Column 6 holds the plugin flag written by ExpandMenuItem, so rows from the
                    // plugin-settings submenu are never saved.
                    if (item.SubItems[6].Text != "True")
                    {
                        // Booleans passed to XElement are written as lowercase "true"/"false",
                        // which is the form SettingExpandMenuItem compares against; Tag must be
                        // the ToolStripMenuItem that ExpandMenuItem stored.
                        lists.Add(new XElement("list", new XElement("name", ((ToolStripMenuItem)item.Tag).Name),new XElement("ctrl",item.SubItems[2].Text== "✔"),new XElement("shift",item.SubItems[3].Text== "✔"),new XElement("alt",item.SubItems[4].Text== "✔"),new XElement("key",item.SubItems[5].Text)));
                    }
                }
                xdoc.Add(lists);
                // A failed write is only logged, so the caller goes on to reload whatever file is
                // already there.
                try
                {
                    xdoc.Save(fname);

                }
                catch
                {
                    Utility.printDebug(fname+"の書き込みで失敗");
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Mirrors ExpandMenuItem's walk, with the same skipped submenu and plugin inheritance, but
        /// applies a saved shortcut to each leaf whose Name matches an entry in the XML.
        /// </summary>
        private void SettingExpandMenuItem(XElement xdoc, object menu, bool pluginFlag)
        {
            KeysConverter kc = new KeysConverter();

            if (menu.GetType().Name == "ToolStripMenuItem")
            {
                if (((ToolStripMenuItem)menu).HasDropDownItems)
                {
                    if (((ToolStripMenuItem)menu).Text == "ビューの項目設定(&V)") { return; }

                    if (pluginFlag || ((ToolStripMenuItem)menu).Text == "プラグイン設定(&P)")
                    {
                        pluginFlag = true;
                    }
                    foreach (var ll in ((ToolStripMenuItem)menu).DropDownItems)
                    {
                        SettingExpandMenuItem(xdoc, ll, pluginFlag);

                    }
                }
                else
                {
                    if (pluginFlag==false)
                    {
                        ToolStripMenuItem t = (ToolStripMenuItem)menu;
                        foreach (var v in xdoc.Element("shortchutlist").Elements("list"))
                        {
                            try
                            {
                                // Entries whose key is "None" are passed over, so the item keeps
                                // whatever ShortcutKeys it already has; the first matching entry
                                // wins and ends the search for that item.
                                if (v.Element("key").Value != "None" && v.Element("name").Value == t.Name)
                                {
                                    bool ctrl = v.Element("ctrl").Value == "true";
                                    bool shift = v.Element("shift").Value == "true";
                                    bool alt = v.Element("alt").Value == "true";
                                    // For ctrl "true", shift "false", alt "false" and key "F",
                                    // KeysConverter yields Keys.F and the modifiers below make it
                                    // Keys.F | Keys.Control.
                                    Keys k = (Keys)kc.ConvertFromString(v.Element("key").Value);
                                    if (ctrl)
                                    {
                                        k = k | Keys.Control;
                                    }
                                    if (shift)
                                    {
                                        k = k | Keys.Shift;
                                    }
                                    if (alt)
                                    {
                                        k = k | Keys.Alt;
                                    }

                                    t.ShortcutKeys = k;
                                    return;
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Applies a saved shortcut file to the whole menu bar except the top-level plugin menu; a
        /// missing file does nothing, and a file that cannot be loaded or lacks the shortchutlist
        /// element is silently ignored.
        /// </summary>
        public void LoadShortcut(string fname)
        {

            KeysConverter kc = new KeysConverter();

            if (File.Exists(fname ))
            {
                try{
                    XElement xdoc = XElement.Load(fname);
                    foreach (ToolStripMenuItem menu in this.menuStrip1.Items)
                    {
                        if(menu.Text=="プラグイン(&P)"){continue;}
                        SettingExpandMenuItem(xdoc, menu, false);

                    }
                }catch{}
            }
        }
        /// <summary>
        /// Looks up a field by name on the form's runtime type, public or not, and returns its
        /// value, or null when no such field exists; DeclaredOnly means fields declared on base
        /// classes are not found.
        /// </summary>
        public static object FindControlByFieldName(System.Windows.Forms.Form frm, string name)
        {
            System.Reflection.FieldInfo fieldInfo = frm.GetType().GetField(name,
             System.Reflection.BindingFlags.NonPublic |
             System.Reflection.BindingFlags.Instance |
             System.Reflection.BindingFlags.Public |
             System.Reflection.BindingFlags.DeclaredOnly);
            if (fieldInfo == null)
                return null;
            return fieldInfo.GetValue(frm);
        }
        /// <summary>
        /// Opens the settings dialog; on anything but OK the snapshots taken below are restored and
        /// the menus, styles and components are rebuilt, while on OK the dialog's state is saved
        /// and then reapplied to the main window.
        /// </summary>
        private void 表示設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var frm = new SettingColor(this, this.Setting, _ext_tools))
            {
                frm.Icon = this.Icon;
                frm.isConnecting = CurrentCast != null;
                frm.shortcutlist.Items.Clear();
                // The shortcut list, message rows and caster info are filled on this window's thread
                // once ShowDialog runs, so the dialog can appear before they are populated.
                BeginInvoke((MethodInvoker)(() =>
                {
                    foreach (ToolStripMenuItem menu in this.menuStrip1.Items)
                    {
                        if (menu.Text == "プラグイン(&P)") { continue; }
                        ExpandMenuItem(frm.shortcutlist, menu, false);
                    }

                    this.MsgSetting.LoadRows(frm.message_setting.Rows);

                    _castinfo = chatGridView1.getCastInfo();
                    frm.load_castinfo(_castinfo);
                }));
                frm.OrgChatSize = chatGridView1.Size;
                // These handlers are wired to this dialog instance only, and the finally block
                // removes them whether the dialog ends with OK, cancel or an exception; removing
                // with new delegates works because delegates compare by target and method.
                frm.btnWrite.Click += new System.EventHandler(btnWrite_Click);
                frm.btlLoad.Click += new System.EventHandler(btlLoad_Click);
                frm.Button12.Click += new System.EventHandler(Button12_Click);
                // The dialog changes these at once (the style choice, the notice messages, the tools it
                // edits, the auto-colour sliders); キャンセル puts them back.
                bool styleList = Setting.style_list;
                // The notices are copied field by field and the tools cloned, so edits the dialog
                // makes to the live objects do not reach these snapshots.
                var notices = Setting.NoticeMessages.Select(c => new NoticeMessage { name = c.name, command = c.command, message = c.message, enable = c.enable }).ToList();
                var tools = _ext_tools.items.Select(c => c.Clone()).ToArray();
                try
                {
                    if (frm.ShowDialog(this) != DialogResult.OK)
                    {
                        Setting.style_list = styleList;
                        Setting.NoticeMessages = notices;
                        _ext_tools.items = tools;
                        remakeMenu();
                        loadStyleSettings(false);
                        ComponentInit();
                        return;
                    }
                }
                finally
                {
                    frm.btnWrite.Click -= new System.EventHandler(btnWrite_Click);
                    frm.btlLoad.Click -= new System.EventHandler(btlLoad_Click);
                    frm.Button12.Click -= new System.EventHandler(Button12_Click);
                }

                //saveSetting
                frm.save_setting();
                _castinfo = frm.save_castinfo();
               chatGridView1.setCastInfo(_castinfo);
                chatGridView1.SaveInfoSetting(Setting.ConfigPath + @"\casterInfo.xml",_castinfo);
                if (Setting.chat_font != null)
                {
                   chatGridView1.ChatFont = Setting.chat_font;
                }
                if (Setting.style_list == true)
                {
                    styles.enable = true;
                }


                MsgSetting.SaveRows(frm.message_setting.Rows, Path.Combine(Setting.ConfigPath, "message.xml"));

                loadStyleSettings(false);


                myForm.newStyle = Setting.newStyle;
                myForm.redraw();

                // Menus are rebuilt before the shortcut file is written from the dialog's list and
                // read back, so the saved keys land on the menu items as they stand after the
                // rebuild.
                remakeMenu();
                this.SaveShortcut(Setting.ConfigPath + "\\shortcut.xml", frm.shortcutlist);
                this.LoadShortcut(Setting.ConfigPath + "\\shortcut.xml");
                ComponentInit();
            }
        }

        /// <summary>
        /// Asks to extend the current broadcast and reports success or failure as a number-0 chat
        /// line; with no current broadcast nothing happens.
        /// </summary>
        private void freeextendBtn_Click(object sender, EventArgs e)
        {
            var broad = CurrentCast;

            if (broad != null)
            {
                string result = "";
                if (FreeExtend(broad.liveid))
                {
                    result = "成功しました";
                }
                else
                {
                    result = "成功しませんでした";
                }
                AddChat(new chat(0, $"放送の延長に{result}", broad));
            }
        }




        private void btlLoad_Click(object sender, EventArgs e)
        {
            loadStyleSettings(false);
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            saveStyleSettings();
        }

        /// <summary>
        /// Flips the check mark, stores it in Setting and applies it to TopMost at once.
        /// </summary>
        private void 常に手前に表示toolStripMenuItem_Click(object sender, EventArgs e)
        {
            常に手前に表示toolStripMenuItem.Checked = !常に手前に表示toolStripMenuItem.Checked;

            Setting.dispTop = 常に手前に表示toolStripMenuItem.Checked;
            this.TopMost = Setting.dispTop;
        }

        private void HTMLタグは表示しないtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            HTMLタグは表示しないtoolStripMenuItem.Checked = !HTMLタグは表示しないtoolStripMenuItem.Checked;

            Setting.chat_hidehtml = HTMLタグは表示しないtoolStripMenuItem.Checked;
        }



        /// <summary>
        /// Name fetching and thumbnail fetching are kept opposite to each other, and the "don't
        /// fetch from profile" item is unchecked and re-enabled so it can be chosen again.
        /// </summary>
        private void 名前を取得NToolStripMenuItem_Click(object sender, EventArgs e)
        {
            名前を取得NToolStripMenuItem.Checked = !名前を取得NToolStripMenuItem.Checked;
            Setting.NameAutoGet = 名前を取得NToolStripMenuItem.Checked;
            サムネイルTToolStripMenuItem.Checked = !名前を取得NToolStripMenuItem.Checked;
            Setting.ThumbAutoGet = サムネイルTToolStripMenuItem.Checked;
            プロフィールから取得しないToolStripMenuItem.Checked = false;
            プロフィールから取得しないToolStripMenuItem.Enabled = true;

        }

        /// <summary>
        /// Same pairing as the name item: turning thumbnails on turns names off and the other way
        /// round.
        /// </summary>
        private void サムネイルToolStripMenuItem_Click(object sender, EventArgs e)
        {
            サムネイルTToolStripMenuItem.Checked = !サムネイルTToolStripMenuItem.Checked;

            Setting.ThumbAutoGet = サムネイルTToolStripMenuItem.Checked;

            名前を取得NToolStripMenuItem.Checked = !サムネイルTToolStripMenuItem.Checked;
            Setting.NameAutoGet = 名前を取得NToolStripMenuItem.Checked;
            プロフィールから取得しないToolStripMenuItem.Checked = false;
            プロフィールから取得しないToolStripMenuItem.Enabled = true;

        }

        /// <summary>
        /// Turns both fetch modes off and disables itself, so it stays greyed out until one of the
        /// other two items is clicked.
        /// </summary>
        private void プロフィールから取得しないToolStripMenuItem_Click(object sender, EventArgs e)
        {
            サムネイルTToolStripMenuItem.Checked = false;
            Setting.ThumbAutoGet = サムネイルTToolStripMenuItem.Checked;
            名前を取得NToolStripMenuItem.Checked = false;
            Setting.NameAutoGet = 名前を取得NToolStripMenuItem.Checked;
            プロフィールから取得しないToolStripMenuItem.Checked = true;
            プロフィールから取得しないToolStripMenuItem.Enabled = false;
        }


        /// <summary>
        /// The wrap setting is stored first, then both the main grid and the connection table are
        /// told to re-wrap.
        /// </summary>
        private void 複数行コメントをすべて表示toolStripMenuItem_Click(object sender, EventArgs e)
        {
            複数行コメントをすべて表示toolStripMenuItem.Checked = !複数行コメントをすべて表示toolStripMenuItem.Checked;

            Setting.wrapLine = 複数行コメントをすべて表示toolStripMenuItem.Checked;

            chatGridView1.changeWrap();
            connectionTable.changeWrap();
        }

        private void コメント入力CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            コメント入力CToolStripMenuItem.Checked = !コメント入力CToolStripMenuItem.Checked;
            DispCommentWindow();
        }

        /// <summary>
        /// Rebuilds the plugin menu each time it opens: the first three fixed items are kept and
        /// everything after them is removed, then one item per named plugin is added, placed in
        /// group submenus when grouping is on and any excluded-plugin entry has a group.
        /// </summary>
        private void PluginToolStripMenuItem_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When plugins are in use (usePlugin != -1) but not yet loaded, the menu is left as it
            // was last built and a message is shown.
            if (Setting.usePlugin != -1)
            {
                if (_pluginsLoaded == false)
                {
                    ShowFaitalMessage("プラグインの初期化がおわっておりません");
                    return;
                }
            }

            int i = 0;
            while (PluginToolStripMenuItem.Items.Count > 3)
            {
                PluginToolStripMenuItem.Items.RemoveAt(3);
            }

            if (plugins == null) { return; }
            i = 0;

            bool hasGrouped=false;
            bool hasUngrouped=false;
            foreach (PluginSelector ps in Setting.ExcludePlugins)
            {
                if (!string.IsNullOrEmpty(ps.group))
                {
                    hasGrouped = true;
                }
                else
                {
                    hasUngrouped = true;
                }
            }
            // A "未分類" group is made only when grouping is on and the list has both grouped and
            // ungrouped entries; its Tag of -1 makes the first plugin counted into it get index 0.
            if (hasGrouped && Setting.PluginGroup && hasUngrouped)
            {
                ToolStripMenuItem ts= new ToolStripMenuItem("未分類");
                ts.Name="未分類";
                ts.Tag=-1;
                PluginToolStripMenuItem.Items.Add(ts);
            }
            foreach (IPlugin ii in plugins)
            {
                ToolStripMenuItem ts = null;
                if (ii != null)
                {

                    if (ii.Name != "")
                    {
                        if (hasGrouped && Setting.PluginGroup)
                        {
                            foreach (PluginSelector ps in Setting.ExcludePlugins)
                            {
                                // A plugin is matched to its group by its ToString() value;
                                // plugins with no match keep ts null and are added to the top
                                // level.
                                if(ps.classname==ii.ToString())
                                {
                                    var key=string.IsNullOrEmpty(ps.group)?"未分類":ps.group;
                                    // A new group is inserted at position 3 with Tag 0, and each
                                    // further plugin found for an existing group raises its Tag by
                                    // one; i takes that Tag and is used as the accelerator letter.
                                    int q=PluginToolStripMenuItem.Items.IndexOfKey(key);
                                    if (q<0)
                                    {
                                        ts = new ToolStripMenuItem(key);
                                        ts.Name=key;
                                        ts.Tag=0;
                                        i = (int)ts.Tag;
                                        PluginToolStripMenuItem.Items.Insert(3,ts);
                                    }
                                    else
                                    {
                                        //nullじゃあないのでキャストできるはず、、、
                                        if (PluginToolStripMenuItem.Items[q].GetType().Name == "ToolStripMenuItem")
                                        {
                                            ts = (ToolStripMenuItem)PluginToolStripMenuItem.Items[q];
                                            ts.Tag=(int)ts.Tag+1;
                                            i = (int)ts.Tag;
                                        }
                                    }
                                    break;
                                }

                            }
                        }




                        // The accelerator is 65 + i as a character, so i = 0 gives "(&A)" and i =
                        // 2 gives "(&C)"; top-level plugins advance i after each item, grouped
                        // ones use their group's count.
                        ToolStripMenuItem m = new ToolStripMenuItem(ii.Name + "(&" + ((char)(65 + i)).ToString() + ")", null, new EventHandler(menuPlugin_click));
                        m.Tag = ii;
                        m.ToolTipText = ii.Description;
                        if (ts == null)
                        {
                            PluginToolStripMenuItem.Items.Add(m);
                            i++;
                        }
                        else
                        {
                            ts.DropDownItems.Add(m);
                        }
                    }
                }
            }
            //降順にソート
            if (hasGrouped )
            {
            List<ToolStripItem> group_enabled_list=new List<ToolStripItem>();
            foreach(ToolStripItem ts in PluginToolStripMenuItem.Items)
            {
                if(ts.MergeIndex>2 && ts.Text!="未分類")
                {
                    group_enabled_list.Add(ts);
                }
            }

            foreach (var v in group_enabled_list.OrderByDescending(c => c.Text))
            {
                PluginToolStripMenuItem.Items.Insert(3, v);
           }
            }
        }

        /// <summary>
        /// Runs the plugin stored in the clicked item's Tag; a MissingMethodException is treated as
        /// a plugin built for a different host version and offers to copy the message and stack to
        /// the clipboard, while any other exception goes to the application's thread-exception
        /// handler.
        /// </summary>
        private void menuPlugin_click(object sender, EventArgs e)
        {
            IPlugin p = (IPlugin)((ToolStripMenuItem)sender).Tag;
            try
            {
                p.Run();
            }
            catch (System.MissingMethodException ex)
            {
                if (MessageBox.Show(this,
                    $"正しいのにこのエラーが表示される場合は下記をエラー報告お願いします\n{ex.Message}\nはいを選ぶとクリップボードにコピーされます",
                     "プラグインのバージョンが本体と合っていません。",
                     MessageBoxButtons.YesNo
                    ) == DialogResult.Yes)
                {
                    Clipboard.SetText($"Message:{ex.Message}\nStack:{ex.StackTrace}");
                }
            }
            catch (Exception ex)
            {
                Application_ThreadException(this, new ThreadExceptionEventArgs(ex));
            }

        }

        /// <summary>
        /// Checks whether the selected account already has a programme on air: Yes connects to it,
        /// No stops it and goes on to the frame settings, Cancel goes on to the settings without
        /// stopping anything; with no account nothing is shown.
        /// </summary>
        private async void 枠取り自動延長WToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AccountManage.AccountList_user useracc = accountManage.GetAccountSelected((string)this.アカウントselect.SelectedItem);
            if (useracc == null)
            {
                MessageBox.Show("利用できるアカウントがないため表示できません", "エラー", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            var ou = await GartaRex.nicoWebAPI.GetNiconamaOnairsUserInfo(useracc.session);
            if (ou != null && ou.meta.status == "200" && !string.IsNullOrWhiteSpace(ou.data.programId))
            {
                var cres=MessageBox.Show(this,"現在開始している放送枠がありますが接続しますか？\n[いいえ]を選ぶと現在の枠を終了させて枠取り設定画面を表示します。\n[キャンセル]を選ぶと何もしないで枠取り設定画面を表示します","ご確認",MessageBoxButtons.YesNoCancel);
                if (cres==DialogResult.Yes)
                {
                ConnectLivestream(ou.data.programId);
                    return;
                }
                else if (cres == DialogResult.No)
                {
                    this.wakumng.User=useracc;
                    this.wakumng.PressStopButton(ou.data.programId);
                }
            }
            this.wakumng.User = useracc;
            // Only Cancel leaves the dialog unsaved; every other result saves its settings, resets
            // the reserved status and stores AutoNextCast, and only Yes goes on to start a
            // broadcast.
            using (var f = new FrmMaster { Icon = Icon, host = this, setting = Setting, waku =this.wakumng })
            {
                f.SettingSet();
                f.AutonextCast.Checked = AutoNextCast;
                var result = f.ShowDialog(this);
                if (result == DialogResult.Cancel)
                {
                    return;
                }

                f.SettingSave();
                this.reservedStatus_set(false,false);
                AutoNextCast = f.AutonextCast.Checked;
                if (result == DialogResult.Yes)
                {
                    // A title using $count needs a saved profile from the list; waku_selindex of
                    // -1 means none was picked, so the user can back out before the broadcast
                    // starts.
                    if (Setting.waku_selindex == -1 && !string.IsNullOrEmpty(Setting.waku_cast_title) && Setting.waku_cast_title.Contains("$count"))
                    {
                        if (MessageBox.Show(this, "枠取り設定で、一覧に保存されていないので、枠数カウント機能は使えません。\n枠取りを続行しますか？", "確認", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    // Only ValrodexException is caught and shown; other exceptions from
                    // startBroadcast propagate out of this async void handler.
                    try
                    {
                        startBroadcast(true, f.profile, useracc);
                    }
                    catch (GartaRex.ValrodexException ex)
                    {
                        ShowFaitalMessage(ex.Message);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Wired to the settings dialog's Button12; uses connectionTable.CurrentCast rather than
        /// the form's CurrentCast and runs Last1Notify only when a broadcast is selected and
        /// comments can be posted to it.
        /// </summary>
        private void Button12_Click(object sender, EventArgs e)
        {
            var cp = connectionTable.CurrentCast;

            if (cp == null)
            {
                ShowFaitalMessage("放送中でないか、運営コメント権限がありません");
                return;
            }

            if (!cp.CanPostComment)
            {
                ShowFaitalMessage("放送中でないか、運営コメント権限がありません");
                return;
            }
            Last1Notify(cp);
        }




    }
}
