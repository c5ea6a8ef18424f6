/*
 * Event handlers for the main window: the chat-grid and URL-box context menus, the tray icon and
 * window visibility, the floating toolbar, style loading and saving, a periodic timer, opening
 * logged broadcasts and assorted menu commands. Most handlers read or change the shared Setting
 * object and work through connectionTable, which tracks open broadcasts, and through the current
 * cast it exposes. Chat views are chosen per cast: a cast with its own MessageFrm uses the grid
 * named "chatGridView1" inside that form, and any other cast uses the main chatGridView1. Values
 * chosen when a menu opens, such as the URL stored in a menu item's Tag, are read back by the
 * matching click handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Resources;
using System.Security.Permissions;
using System.Security.Policy;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

using GartaRex;
using nicoView2.cls;
using nicoView2.data;
using nicoView2.sub;
using valrodexPlugin2;

using Utility = GartaRex.Utility;

namespace nicoView2
{
#pragma warning disable 612,618

    public partial class Form1 : Form, IPluginHost, ICommnetAgent
    {
        /// <summary>
        /// Runs each time the chat grid's right-click menu opens. Every item is first reset to
        /// hidden or disabled, so nothing from an earlier opening carries over, and is then enabled
        /// from the selected chat. The sender must be a ContextMenuStrip whose SourceControl is a
        /// ChatGridView, or the cast throws and is reported in the status bar.
        /// </summary>
        private void ChatRightClickMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            コテハン手動登録ToolStripMenuItem.Visible = false;
            iDをNGToolStripMenuItem.Enabled = false;
            コマンドをNGToolStripMenuItem.Enabled = false;
            単語をNGToolStripMenuItem.Enabled = false;
            uRLをコピーToolStripMenuItem.Visible = false;

            // With no current broadcast every item keeps its reset state, including the NG items
            // even when NG is switched on.
            if (this.CurrentCast != null)
            {
                try
                {
                    // When no chat is selected this is null, and only the NG items below can still
                    // be enabled.
                    var chat = ((ChatGridView)((System.Windows.Forms.ContextMenuStrip)sender).SourceControl).GetSelectedChat();
                    if (chat != null)
                    {
                        // The manual name-registration item appears only when automatic
                        // registration is off, the chat carries user info, the message is not a
                        // "/press" command, and the message matches the configured name rule.
                        if (!Setting.nameRegist && chat.userinfo != null && !chat.Message.StartsWith("/press"))
                        {
                            if (Regex.Match(chat.Message, Setting.nameRegistRule, RegexOptions.Compiled | RegexOptions.Singleline).Success)
                            {
                                コテハン手動登録ToolStripMenuItem.Visible = true;
                            }
                        }

                        // HTML tags are stripped before matching so that only the visible text is
                        // searched for a URL or content id.
                        var msg = Utility._htmlTagRemover.Replace(chat.Message, "");
                        // A full URL takes priority. Its first match is stored in the item's Tag,
                        // which uRLをコピーToolStripMenuItem_Click copies later.
                        var match = Regex.Match(msg, Const.pattern_url, RegexOptions.Compiled | RegexOptions.Singleline);
                        if (match.Success)
                        {
                            uRLをコピーToolStripMenuItem.Visible = true;
                            uRLをコピーToolStripMenuItem.Tag = match.Value;
                        }
                        else
                        {
                            // Fallback to a bare content id. Group 1 is the whole id and group 2
                            // its two-letter prefix. Because of IgnoreCase both are lowercased so
                            // the switch cases match. Example: "see CO123" gives mode "co" and id
                            // "co123", and Tag becomes the community page address for co123.
                            match = Regex.Match(msg, @"((lv|co|ch|sm|nm|ze|so)\d+)", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
                            if (match.Success)
                            {
                                uRLをコピーToolStripMenuItem.Visible = true;
                                var mode = match.Groups[2].Value.ToLower();
                                var id = match.Groups[1].Value.ToLower();
                                switch (mode)
                                {
                                    case "lv":
                                        // Only lv ids are built on Const.nicoVideoUrl. The other
                                        // prefixes use fixed hosts, and sm, nm, ze and so ids all
                                        // share the same watch address.
                                        uRLをコピーToolStripMenuItem.Tag = string.Format(Const.nicoVideoUrl + "/watch/{0}", id);
                                        break;
                                    case "co":
                                        uRLをコピーToolStripMenuItem.Tag = string.Format("https://com.nicovideo.jp/community/{0}", id);
                                        break;
                                    case "ch":
                                        uRLをコピーToolStripMenuItem.Tag = string.Format("https://ch.nicovideo.jp/channel/{0}", id);
                                        break;
                                    case "sm":
                                    case "nm":
                                    case "ze":
                                    case "so":
                                        uRLをコピーToolStripMenuItem.Tag = "https://www.nicovideo.jp/watch/" + id;
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An error while inspecting the chat is only shown in the status bar, and the
                    // NG items below are still enabled.
                    ShowStatusMessage("エラー:" + ex.Message);
                }
                // The NG items depend only on the NG setting and on a current cast existing, not
                // on whether a chat is selected.
                if (Setting.useNG)
                {
                    iDをNGToolStripMenuItem.Enabled = true;
                    コマンドをNGToolStripMenuItem.Enabled = true;
                    単語をNGToolStripMenuItem.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Records that the toolbar was docked into the bottom panel. The floating toolbar's
        /// FormClosing handler reads this flag to put it back in the same place.
        /// </summary>
        private void toolStripContainer1_BottomToolStripPanel_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e)
        {
            Setting.toolstrip_bottom = true;
        }

        /// <summary>
        /// Records that the toolbar was docked into the top panel. This is the counterpart of the
        /// bottom-panel handler above.
        /// </summary>
        private void toolStripContainer1_TopToolStripPanel_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e)
        {
            Setting.toolstrip_bottom = false;
        }

        /// <summary>
        /// Click handler for the items built in toolStripButton10_Click, whose Tag carries a
        /// LiveLogInfo. A broadcast that is already connected is only reported. Otherwise it is
        /// opened through Logviewfrm2_eOpenLive, with the last argument true when the log's Comment
        /// count is 0.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            LiveLogInfo li = (LiveLogInfo)item.Tag;
            if (connectionTable.getConnection(li.LiveId) != null)
            {
                ShowStatusMessage("既に開いています");
                return;
            }
            Logviewfrm2_eOpenLive(sender, new LogViewEventArgs2(li.thread, li.LiveId, li.Comment == 0) { });
            return;
        }

        /// <summary>
        /// Builds a fresh popup that copies the text and Tag of each past-week entry and shows it
        /// at the cursor. Nothing happens when that submenu is empty. New items are created because
        /// adding an existing ToolStripItem to another strip would take it out of its current menu.
        /// </summary>
        private void toolStripButton10_Click(object sender, EventArgs e)
        {
            if (過去一週間ToolStripMenuItem.DropDownItems.Count > 0)
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                foreach (ToolStripMenuItem item in 過去一週間ToolStripMenuItem.DropDownItems)
                {
                    var menuItem = new ToolStripMenuItem();
                    menuItem.Tag = item.Tag;
                    menuItem.Text = item.Text;
                    menuItem.Click += new EventHandler(this.item_Click);
                    menu.Items.Add(menuItem);
                }

                // Show(control, point) expects client coordinates of the control, so the screen
                // cursor position is converted first.
                menu.Show(this, this.PointToClient(System.Windows.Forms.Cursor.Position));
            }
        }
        private void toolStripButton12_Click(object sender, EventArgs e)
        {
        }

        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {
            ((ToolStripStatusLabel)sender).Text = "";
        }

        /// <summary>
        /// Opens a logged broadcast. Stored info is looked up first. Inside the progress dialog the
        /// broadcast is either reconnected and its chats replayed from the database, or an already
        /// open connection is used and the comment with number e.No is selected.
        /// </summary>
        void Logviewfrm_eOpenLive(object sender, LogViewEventArgs e)
        {
            var info = clsDatabase.GetLiveInfo(e.TargetID, e.TargetThread);
            if (info != null)
            {
                // The community name is not part of the stored live info, so it is filled in from
                // userDAO before the info is used.
                info.CommunityName = userDAO.GetCommunityName(info.CommunityId);
            }
            new running("ログよみこみ", "読み込み中。しばらくお待ちください。", Setting.progressPosition, ICON_banner).Show(this, () => {
                // Without a network connection the log is not opened, and a fatal message is shown
                // instead.
                if (!this.IsNetworkAvailable)
                {
                    ShowFaitalMessage("ネットワーク経由でのログは表示できませんでした");
                    return;
                }

                // The replay path runs only when stored info exists and connectLive succeeds. Any
                // other case falls through to the existing-connection lookup in the else branch.
                if (info != null && connectionTable.connectLive(info, false))
                {
                    // Loads the community's users, passing the broadcast date as Unix seconds.
                    ulistfrm.userGrid1.loadUser(info.CommunityId, Utility.DateTimeToUnixTime(info.Date), false);

                    var cast = connectionTable.getConnection(info.LiveId);
                    if (cast != null)
                    {
                        chatGridView1.SetFilter(cast);
                        ShowStatusMessage(cast.title + "の情報取得完了、コメントを読み込みます");

                        // The chats are materialised once so the same list is both processed below
                        // and added to the grid.
                        var loadChats = clsDatabase.LoadChat(cast).ToList();
                        foreach (var chat in loadChats)
                        {
                            // Each chat's cast is marked as fetching the log before ProcessChat
                            // handles it, with the second argument true for this replay.
                            chat.cast.LogGetting = true;
                            ProcessChat(chat, true);
                        }

                        // All replayed chats are added to the grid in one batch, after every one
                        // of them has been processed.
                        chatGridView1.AddRange(loadChats.ToArray());
                        // A number of 0 means there is no comment to jump to. Otherwise the chat
                        // is found by thread and number and selected on the UI thread through
                        // DoInvoke.
                        if (e.No != 0)
                        {
                            var sel = chatGridView1.searchChat(info.thread, e.No);
                            Utility.DoInvoke(() => {
                                chatGridView1.selectChat(sel);
                            }, this);
                        }
                    }
                }
                else
                {
                    // Fallback when the stored info is missing or the reconnect fails: use an
                    // already open connection for the target id, if there is one.
                    var cast = connectionTable.getConnection(e.TargetID, true);
                    if (cast != null)
                    {
                        ChatGridView chat = null;
                        if (cast.MessageFrm != null)
                        {
                            chat = (ChatGridView)cast.MessageFrm.Controls["chatGridView1"];
                        }
                        else
                        {
                            chat = chatGridView1;
                        }

                        // This search uses the connection's own ms_thread rather than a thread
                        // taken from stored info.
                        var sel = chat.searchChat(cast.ms_thread, e.No);
                        Utility.DoInvoke(() => {
                            chat.selectChat(sel);
                        }, this);
                    }
                }
            });
            // Shown once running.Show returns, whichever branch ran inside it.
            ShowStatusMessage("読み込み完了");
        }

        /// <summary>
        /// Marks Enter and Escape as handled so the combo box skips its default processing of those
        /// two keys.
        /// </summary>
        private void Url_ComboBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' || e.KeyChar == (char)Keys.Escape)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// When the window is minimized and hideTaskBar is set, its taskbar button is removed.
        /// VisibleWindow restores the button when the window is brought back to Normal.
        /// </summary>
        private void Form1_ClientSizeChanged(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                if (Setting.hideTaskBar)
                {
                    this.ShowInTaskbar = false;
                }
                return;
            }
        }

        private void ウインドウを非表示ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles visibility. contextMenuStrip1_Opening relabels this item to match the
            // current state.
            Visible = !Visible;
        }

        /// <summary>
        /// Toggles the floating toolbar. toolStripFrm being null means the toolbar is docked: the
        /// first click moves toolStrip1 into a new NoSizeForm, and a second click closes that form,
        /// whose FormClosing handler docks the toolbar again.
        /// </summary>
        private void toolStripLabel1_Click(object sender, EventArgs e)
        {
            if (toolStripFrm == null)
            {
                toolStripFrm = new NoSizeForm();
                toolStripFrm.Icon = this.Icon;
                toolStripFrm.AutoSize = true;
                toolStripFrm.AllowDrop = true;
                // The starting height matches the toolbar, and AutoSize then grows the form to fit
                // its contents.
                toolStripFrm.Height = this.toolStrip1.Height;
                toolStripFrm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                // Drag and drop reuses the main form's handlers, so dropping onto the floating
                // toolbar acts the same as dropping onto the main window.
                toolStripFrm.DragEnter += new DragEventHandler(Form1_DragEnter);
                toolStripFrm.DragDrop += new DragEventHandler(this.Form1_DragDrop);
                // Whenever the floating form is resized, the URL combo box is resized to fit it.
                toolStripFrm.Resize += (senderfrm, e3) => {
                    var frm = (System.Windows.Forms.Form)senderfrm;
                    UrlComboboxAdjuster(frm);
                };
                toolStripFrm.FormClosing += (senderfrm, e2) => {
                    // Docks the toolbar back into the panel recorded by the ControlAdded handlers.
                    // Adding it there fires those handlers again, which store the same value.
                    if (Setting.toolstrip_bottom)
                    {
                        toolStripContainer1.BottomToolStripPanel.Controls.Add(this.toolStrip1);
                    }
                    else
                    {
                        toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
                    }

                    chatGridView1.Refresh(); // サイズ調整のためポインター保持用のリロード

                    // Cleared so that the next toolbar-label click creates a new floating form
                    // instead of closing this one.
                    toolStripFrm = null;

                    // The combo box is resized again to fit the main form, which hosts the toolbar
                    // once more.
                    UrlComboboxAdjuster(this);
                };

                // A control has only one parent, so adding toolStrip1 here removes it from the
                // docked panel.
                toolStripFrm.Controls.Add(this.toolStrip1);
                chatGridView1.Refresh(); // サイズ調整のためポインター保持用のリロード
                toolStripFrm.Show(this);
            }
            else
            {
                toolStripFrm.Close();
            }
        }

        private void エラーレポート送信しないで自動的に再起動するToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The checked state is toggled and mirrored into Setting.NoUse_errorRepo.
            エラーレポート送信しないで自動的に再起動するToolStripMenuItem.Checked = !エラーレポート送信しないで自動的に再起動するToolStripMenuItem.Checked;
            Setting.NoUse_errorRepo = エラーレポート送信しないで自動的に再起動するToolStripMenuItem.Checked;
        }

        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            // A right click returns at once and leaves the tray icon's own menu to appear. A left
            // click toggles the window through VisibleWindow(true).
            if (e.Button == MouseButtons.Right)
            {
                return;
            }

            VisibleWindow(true);
        }

        private void VisibleWindow_invoke(bool both)
        {

        }

        /// <summary>
        /// Delegate used by VisibleWindow to marshal itself onto the UI thread.
        /// </summary>
        delegate void VisibleWindowDelegate(bool both);

        /// <summary>
        /// Can be called from any thread. Off the UI thread it re-invokes itself through Invoke,
        /// and any exception from Invoke is ignored. A window that is not Normal is restored and
        /// put back on the taskbar. A hidden window is shown and activated. A visible Normal window
        /// is hidden when both is true, otherwise only activated.
        /// </summary>
        private void VisibleWindow(bool both)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new VisibleWindowDelegate(VisibleWindow), new object[] { both });
                }
                catch
                {
                }
                return;
            }

            if (this.WindowState != FormWindowState.Normal)
            {
                this.WindowState = FormWindowState.Normal;
                this.ShowInTaskbar = true;
            }
            else
            {
                if (!this.Visible)
                {
                    this.Visible = true;
                    this.Activate();
                }
                else
                {
                    if (both)
                    {
                        this.Visible = false;
                        // Returning here skips the scroll below, because the window has just been
                        // hidden.
                        return;
                    }
                    else
                    {
                        this.Activate();
                    }
                }
            }

            // After the window is brought forward, the current cast's view scrolls to its newest
            // message. The grid is chosen as elsewhere: the cast's own message form if it has one,
            // else the main grid.
            var cast = CurrentCast;
            if (cast != null)
            {
                if (cast.MessageFrm != null)
                {
                    ((ChatGridView)cast.MessageFrm.Controls["chatGridView1"]).GotoNewMessage();
                }
                else
                {
                    chatGridView1.GotoNewMessage();
                }
            }

        }

        /// <summary>
        /// The tray menu's show/hide item is relabelled to reflect the window's current visibility
        /// each time the menu opens.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (this.Visible)
            {
                ウインドウを非表示ToolStripMenuItem.Text = "ウインドウを非表示";
            }
            else
            {
                ウインドウを非表示ToolStripMenuItem.Text = "ウインドウを表示";
            }
        }

        private void プラグイン管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The load handler stays attached only while the dialog is open and is detached before
            // the dialog is disposed. MakeList runs after plugins and setting are assigned, and
            // the list is saved only when the dialog returns OK.
            using (var frm_plugin = new pluginSetting())
            {
                frm_plugin.LoadPlugin += this.frm_plugin_LoadPlugin;
                frm_plugin.BackColor = this.BackColor;
                frm_plugin.ForeColor = this.ForeColor;
                frm_plugin.Icon = this.Icon;
                frm_plugin.plugins = this.plugins;
                frm_plugin.setting = this.Setting;
                frm_plugin.MakeList();
                if (frm_plugin.ShowDialog(this) == DialogResult.OK)
                {
                    frm_plugin.SaveList();
                };
                frm_plugin.LoadPlugin -= this.frm_plugin_LoadPlugin;
            }
        }

        private void frm_plugin_LoadPlugin(object sender, PluginLoadEventArgs e)
        {
            // A plugin loaded from the management dialog is appended to this host. The success
            // message appears only when AppendPlugin returns true.
            PluginSelector plugin = e.plugin;
            if (AppendPlugin(plugin))
            {
                ShowStatusMessage("ロードできました");
            }
        }

        private void すべてを終了ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ends every open connection through the connection table.
            connectionTable.DeleteAllCast(true);
        }

        /// <summary>
        /// Builds the colour style. When style_list is off, or kyousei forces it, style.xml is read
        /// from the config folder, or from the executable's folder when forced, and enabled.
        /// Otherwise a style is built from the two colour names in Setting. In both cases the
        /// result is applied to the form and both chat views.
        /// </summary>
        void loadStyleSettings(bool kyousei)
        {
            if (!Setting.style_list || kyousei)
            {
                string styleFilePath = Path.Combine(Setting.ConfigPath, "style.xml");
                if (kyousei)
                {
                    // When forced, the style.xml stored next to the running assembly is read
                    // instead of the user's copy.
                    styleFilePath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "style.xml");
                }
                // If the file is missing, styles keeps its current value. It may still be null
                // here, which is handled at the end of the method.
                if (System.IO.File.Exists(styleFilePath))
                {
                    //読み込む
                    FileStream fs = new System.IO.FileStream(styleFilePath, FileMode.Open, FileAccess.Read);
                    try
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(StyleSetting));
                        // A deserialization error is caught, and styles keeps its previous value.
                        styles = (StyleSetting)serializer.Deserialize(fs);
                        styles.enable = true;
                    }
                    catch
                    {
                        fs.Close();
                    }
                    finally
                    {
                        fs.Close();
                    }
                }
            }
            else
            {
                // Both colour names are required. If either is empty, styles is left unchanged.
                if (!string.IsNullOrEmpty(Setting.style_back) && !string.IsNullOrEmpty(Setting.style_fore))
                {
                    styles = new StyleSetting();
                    styles.Color_form_fore = Setting.style_fore;
                    styles.Color_form_back = Setting.style_back;
                    styles.Color_toolmenuContTop_back = Setting.style_back;
                    styles.Color_toolmenuContBot_back = Setting.style_back;
                    styles.Color_toolmenuContPanel_back = Setting.style_back;
                    styles.Color_toolmenu_back = Setting.style_back;
                    styles.Color_toolmenu_fore = Setting.style_fore;
                    styles.Color_menu_back = Setting.style_back;
                    styles.Color_menu_fore = Setting.style_fore;
                    styles.Color_info_back = Setting.style_back;
                    styles.Color_infolabel_fore = Setting.style_fore;
                    styles.Color_info_fore = Setting.style_fore;
                    styles.Color_chat_back = Setting.style_back;
                    styles.Color_chat_fore = Setting.style_fore;
                    // The chat text background is always the system Window colour, whatever
                    // colours were chosen.
                    styles.Color_chattext_back = System.Drawing.SystemColors.Window.Name;
                    styles.Color_statusStrip_back = Setting.style_back;
                    styles.Color_statusStrip_fore = Setting.style_fore;
                    //手抜きだし色数も少ないから無理やり決め打ちにする
                    if (styles.Color_statusStrip_back == "red")
                    {
                        // Colours are compared as exact strings. Example: style_back "red" makes
                        // the status strip back "red", so the fatal colour becomes "pink", while
                        // "Red" would not match.
                        styles.Color_Faital = "pink";
                    }
                    if (styles.Color_statusStrip_back == "black")
                    {
                        styles.Color_Status = "black";
                    }

                    // The same exact-string rule applies to the info back colour: "black" sets the
                    // linked colour and "lightgreen" sets the cast-info colour.
                    if (styles.Color_info_back == "black")
                    {
                        styles.Color_Linked = "lightgreen";
                    }
                    if (styles.Color_info_back == "lightgreen")
                    {
                        styles.Color_CastInfo = "lightred";
                    }

                    if (Setting.style_list)
                    {
                        styles.enable = true;
                    }
                }
            }

            // The default StyleSetting ensures that setColor and both grids never receive null.
            if (styles == null)
            {
                styles = new StyleSetting();
            }
            setColor();
            // Both chat views share this one StyleSetting instance, and each is assigned it before
            // its setColor call.
            chatGridView1.styleSetting = styles;
            chatGridView1.setColor();
            chatwindow1.styleSetting = styles;
            chatwindow1.setColor();
        }

        /// <summary>
        /// Saves the current style to style.xml in the config folder. An existing file is first
        /// renamed to "style" followed by a 14-digit year-to-second timestamp. If that rename
        /// fails, the method stops before writing, so the existing file stays as it was.
        /// </summary>
        void saveStyleSettings()
        {
            var stylePath = Path.Combine(Setting.ConfigPath, "style.xml");
            string filename = "";
            if (File.Exists(stylePath))
            {
                filename = Path.Combine(Setting.ConfigPath, string.Format("style{0}.xml", DateTime.Now.ToString("yyyyMMddHHmmss")));
                try
                {
                    File.Move(stylePath, filename);
                }
                catch
                {
                    MessageBox.Show(this, filename + "に変更できませんでした");
                    return;
                }
            }

            // FileMode.Create creates the file, or truncates a file of that name. The old one was
            // already moved aside above.
            var fs = new System.IO.FileStream(stylePath, System.IO.FileMode.Create);
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(StyleSetting));
                serializer.Serialize(fs, styles);
                fs.Close();
                // The message names the backup copy only when one was made, that is when filename
                // is not empty.
                MessageBox.Show(this, string.IsNullOrEmpty(filename) ? "保存しました" : filename + "にコピーを作成し、現在の設定を" + stylePath + "に保存しました");
            }
            catch (Exception ex)
            {
                // A serialization error is only written to debug output, and no message box is
                // shown.
                Utility.printDebug(ex.Message);
                fs.Close();
            }
        }

        /// <summary>
        /// 定期実行処理
        /// </summary>
        /// <param name="obj"></param>
        void mainControlTimer(object obj)
        {
            // Timer callback (object state, TimerCallback shape). The whole body is guarded, so an
            // exception is only printed and the timer keeps its schedule.
            try
            {
                if (connectionTable == null) { return; }
                // Runs at most once a minute. _reconnect holds the last run, and a tick less than
                // a minute later skips this block. If any broadcast is connecting and ssblock is
                // set, the screen saver is held off.
                if (_reconnect < DateTime.Now.AddMinutes(-1))
                {
                    if (connectionTable.getConnectingCasts().Count() > 0 && Setting.ssblock)
                    {
                        ssBlock.PreventScreenSaverFromStarting();
                    }
                    _reconnect = DateTime.Now;
                }

                var cast = connectionTable.CurrentCast;
                // Everything below needs a current broadcast that has not ended (ended_time 0).
                if (cast != null && cast.ended_time == 0)
                {
                    //設定した間隔が経過したら自動でちくわリクエスト

                    if (Setting.use_chikuwa && Setting.BroadCasterMode)
                    {
                        // In broadcaster mode with the chikuwa feature on, a request is queued on
                        // the thread pool every chikuwa_interval minutes. The timestamp is updated
                        // right after queueing, so the next request waits a full interval.
                        if (this._chikuwacheck < DateTime.Now.AddMinutes(-Setting.chikuwa_interval))
                        {
                            ThreadPool.QueueUserWorkItem(new WaitCallback(NotifyChikuwaProc), cast);
                            this._chikuwacheck = DateTime.Now;
                        }
                    }

                    //経過秒数を計算
                    int vpos = ((Utility.DateTimeToUnixTime(System.DateTime.Now) - cast.start_time) + cast.timefix) * 100;
                    // vpos, computed on the line above, is the time since start_time plus timefix,
                    // in hundredths of a second. Example: 90 s after start with timefix 0 gives
                    // 9000. The value below is only compared with _Second, so NotifyProc runs at
                    // most once per new value of this seconds counter.
                    UInt64 nsecond = (UInt64)DateTime.Now.ToBinary() / 10000000;

                    if (this._Second < nsecond)
                    {
                        // Notifications go only to the broadcast's owner (is_owner 1) while the
                        // broadcast has not ended.
                        if (cast.is_owner == 1 && cast.ended_time == 0)
                        {
                            NotifyProc(new NotifyState(cast, vpos));
                        }

                        this._Second = nsecond;
                    }
                }
            }
            catch (Exception ex)
            {
                // The debug text carries the name timer1_Tick, not this method's name.
                Utility.printDebug("timer1_Tick {0}", ex.Message);
            }
        }

        /// <summary>
        /// Copies the whole URL box text. Empty text leaves the clipboard as it was and only posts
        /// a status message. Clipboard errors are reported in the status bar.
        /// </summary>
        private void コピーCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var wk = Url_ComboBox.Text;
                if (string.IsNullOrEmpty(wk))
                {
                    ShowStatusMessage("空欄なので、クリップボードの内容は操作前と同じです");
                    return;
                }

                Clipboard.SetText(wk);
            }
            catch (Exception ex)
            {
                ShowStatusMessage("エラー:" + ex.Message);
            }
        }

        /// <summary>
        /// Copies only group 1 of the content-id pattern. When nothing matches, the clipboard is
        /// left unchanged and no message is shown.
        /// </summary>
        private void iDをコピーIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var wk = Url_ComboBox.Text;
                if (string.IsNullOrEmpty(wk))
                {
                    ShowStatusMessage("空欄なので、クリップボードの内容は操作前と同じです");
                    return;
                }

                var match = Regex.Match(wk, Const.pattern_nicoContentId, RegexOptions.Compiled | RegexOptions.Singleline);
                if (match.Success)
                {
                    Clipboard.SetText(match.Groups[1].Value);
                }
            }
            catch (Exception ex)
            {
                ShowStatusMessage("エラー:" + ex.Message);
            }
        }

        /// <summary>
        /// A full URL in the box is copied as it is. Otherwise a case-sensitive lv, co or ch id is
        /// turned into a watch address under Const.nicoVideoUrl for all three prefixes. Example:
        /// "co123" gives Const.nicoVideoUrl + "/watch/co123", while "CO123" matches nothing and
        /// copies nothing.
        /// </summary>
        private void uRLをコピーUToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var wk = Url_ComboBox.Text;
                if (string.IsNullOrEmpty(wk))
                {
                    ShowStatusMessage("空欄なので、クリップボードの内容は操作前と同じです");
                    return;
                }

                var match = Regex.Match(wk, Const.pattern_url, RegexOptions.Compiled | RegexOptions.Singleline);
                if (match.Success)
                {
                    Clipboard.SetText(match.Value);
                    return;
                }

                match = Regex.Match(wk, @"((lv|co|ch)\d+)", RegexOptions.Compiled | RegexOptions.Singleline);
                if (match.Success)
                {
                    Clipboard.SetText(Const.nicoVideoUrl + "/watch/" + match.Groups[1].Value);
                    return;
                }
            }
            catch (Exception ex)
            {
                ShowStatusMessage("エラー:" + ex.Message);
            }
        }


        private void 貼り付けPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Clipboard.ContainsText())
            {
                return;
            }
            // Replaces the whole box text with the clipboard text rather than inserting it at the
            // caret.
            Url_ComboBox.Text = Clipboard.GetText();

        }

        private void 貼り付けして接続OToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Clipboard.ContainsText())
            {
                return;
            }
            // The pasted text is passed to ConnectLivestream as it is, with no check of its own
            // here.
            Url_ComboBox.Text = Clipboard.GetText();

            ConnectLivestream(Url_ComboBox.Text);
        }

        /// <summary>
        /// Cut is copy followed by clearing the box. The box is cleared only if SetText succeeded,
        /// because an exception skips the clear.
        /// </summary>
        private void 切り取りTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var wk = Url_ComboBox.Text;
                if (string.IsNullOrEmpty(wk))
                {
                    ShowStatusMessage("空欄なので、クリップボードの内容は操作前と同じです");
                    return;
                }

                Clipboard.SetText(wk);
                Url_ComboBox.Text = "";
            }
            catch (Exception ex)
            {
                ShowStatusMessage("エラー:" + ex.Message);
            }
        }

        private void 全て選択AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Url_ComboBox.SelectAll();
        }

        /// <summary>
        /// Resets all items and then enables them from the box text and the clipboard. Copy and cut
        /// need non-empty text. ID and URL copy need a case-sensitive lv, co or ch id.
        /// </summary>
        private void UrlcontextMenu_Opening(object sender, CancelEventArgs e)
        {
            コピーCToolStripMenuItem.Enabled = false;
            iDをコピーIToolStripMenuItem.Enabled = false;
            uRLをコピーUToolStripMenuItem.Enabled = false;
            切り取りTToolStripMenuItem.Enabled = false;
            貼り付けして接続OToolStripMenuItem.Enabled = false;
            貼り付けPToolStripMenuItem.Enabled = false;

            try
            {
                var wk = Url_ComboBox.Text;
                if (!string.IsNullOrEmpty(wk))
                {
                    if (Regex.Match(wk, @"((lv|co|ch)\d+)", RegexOptions.Compiled | RegexOptions.Singleline).Success)
                    {
                        iDをコピーIToolStripMenuItem.Enabled = true;
                        uRLをコピーUToolStripMenuItem.Enabled = true;
                    }
                    コピーCToolStripMenuItem.Enabled = true;
                    切り取りTToolStripMenuItem.Enabled = true;
                }
                // The clipboard is read here on the UI thread. The paste items are enabled later,
                // when the worker posts back through DoInvoke, so they may become enabled after
                // the menu is already showing. Paste is enabled for any non-empty text, and
                // paste-and-connect only when the text matches the content-id pattern.
                if (Clipboard.ContainsText())
                {
                    wk = Clipboard.GetText();
                    ThreadPool.QueueUserWorkItem(new WaitCallback(obj =>
                    {
                        if (!string.IsNullOrEmpty(wk))
                        {
                            Utility.DoInvoke(() => {
                                if (Regex.Match(wk, Const.pattern_nicoContentId, RegexOptions.Compiled | RegexOptions.Singleline).Success)
                                {
                                    貼り付けして接続OToolStripMenuItem.Enabled = true;
                                }
                                貼り付けPToolStripMenuItem.Enabled = true;
                            }, this);
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                ShowStatusMessage("エラー:" + ex.Message);
            }
        }

        private void コメントは表示しないAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check toggles between NoDisp and all. Any other display level is replaced by one
            // of these two.
            コメントは表示しないAToolStripMenuItem.Checked = !コメントは表示しないAToolStripMenuItem.Checked;
            if (コメントは表示しないAToolStripMenuItem.Checked)
            {
                Setting.dispLevel = ChatDispLevel.NoDisp;
            }
            else
            {
                Setting.dispLevel = ChatDispLevel.all;
            }
        }

        private void Form1_ResizeBegin(object sender, EventArgs e)
        {
            // The grid is told that a resize or move drag is in progress. ResizeEnd clears the
            // flag.
            this.chatGridView1.windowMove = true;
        }

        private void Form1_ResizeEnd(object sender, EventArgs e)
        {
            this.chatGridView1.windowMove = false;
            try
            {
                // Keeps the bottom pane at comment_height pixels. Example: height 600 and
                // comment_height 120 give a distance of 480. Exceptions from setting the distance
                // are ignored.
                Main_splitContainer.SplitterDistance = Main_splitContainer.Height - Setting.comment_height;
            }
            catch
            {
                //解放済みのコントロールにアクセスすることがあったようなので・・
            }
            // Row heights are recalculated once the new size is final.
            this.chatGridView1.refreshGrid();       // グリッドの高さ計算
        }

        private void 最小化時にタスクバーに表示しないToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles hideTaskBar. ShowInTaskbar is set to true in both branches, and the button
            // is removed only by Form1_ClientSizeChanged when the window is minimized.
            最小化時にタスクバーに表示しないToolStripMenuItem.Checked = !最小化時にタスクバーに表示しないToolStripMenuItem.Checked;
            Setting.hideTaskBar = 最小化時にタスクバーに表示しないToolStripMenuItem.Checked;
            if (Setting.hideTaskBar)
            {
                this.ShowInTaskbar = true;
                return;
            }
            this.ShowInTaskbar = true;
        }

        private void 検索FToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The border and style settings are copied onto the find form on every click, whether
            // the click shows it or hides it.
            this._findForm.BorderColor = this.myForm.BorderColor;
            this._findForm.newStyle = this.myForm.newStyle;
            this._findForm.ForeColor = this.ForeColor;
            this._findForm.BackColor = this.BackColor;
            if (!this._findForm.Visible)
            {
                this._findForm.Show(this);
                return;
            }
            this._findForm.Visible = false;
        }

        private void コミュニティーページを開くLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var cast = connectionTable.CurrentCast;
                if (cast == null) { return; }

                // Opens the current broadcast's community page, using Coid and the browser chosen
                // for community pages.
                OpenLink("https://com.nicovideo.jp/community/" + cast.Coid, Setting.openBrowser_comupage);
            }
            catch (Exception ex)
            {
                ShowStatusMessage("エラー:" + ex.Message);
            }
        }

        /// <summary>
        /// An async void handler. Because the await sits inside the try, errors from
        /// ChangeLiveState are caught here and shown in the status bar. The broadcast is ended only
        /// after the user answers Yes.
        /// </summary>
        private async void 配信終了BToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            try
            {
                var cast = connectionTable.CurrentCast;
                if (cast == null) { return; }

                if (MessageBox.Show(this, "枠を強制的に終了いたします。よろしいですか？", "確認", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    await OAuth2.ChangeLiveState(this, cast.liveid, cast.accountList_User, "end");
                }

            }
            catch (Exception ex)
            {
                ShowStatusMessage("エラー:" + ex.Message);
            }
        }

        private void コテハン手動登録ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid is found through the menu item's owning ContextMenuStrip and its
                // SourceControl. This works only for the chat grid's menu.
                var grid = (ChatGridView)((System.Windows.Forms.ContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl;
                var chat = grid.GetSelectedChat();
                if (chat == null || chat.userinfo == null)
                {
                    ShowStatusMessage("ユーザ情報の変更は出来ません");
                    return;
                }
                var r = Regex.Match(chat.Message, Setting.nameRegistRule, RegexOptions.Compiled | RegexOptions.Singleline);
                string toko = "";
                if (r.Success)
                {
                    // The name is the last group of the name-rule match. Example: with a rule
                    // "@(.+)" and message "@abc", toko is "abc". It stays empty when the rule does
                    // not match.
                    toko = r.Groups[r.Groups.Count - 1].Value;
                }
                ulistfrm.userGrid1.EditUserDialog(grid, chat.userinfo, toko);
            }
            catch (Exception ex)
            {
                ShowStatusMessage("エラー:" + ex.Message);
            }
        }

        private void 時計TToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // One clock window at a time. It is created on first use, shown while hidden,
            // otherwise activated. Closing it clears the field so the next click creates a new
            // one.
            if (clock == null)
            {
                clock = new FormClock(this, this.Setting);
                clock.Icon = this.Icon;
                clock.FormClosing += this.clock_FormClosing;
            }
            if (!clock.Visible)
            {
                this.clock.Show(this);
                return;
            }

            clock.Activate();
        }

        private void clock_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The handler is detached before the field is cleared, so the closed form no longer
            // calls back into this one.
            clock.FormClosing -= this.clock_FormClosing;
            clock = null;
        }

        private void プラグイン管理情報をリセットRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "プラグインの分類情報等をリセットします。再起動後に有効になります。", "確認", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            // The excluded-plugin list is cleared only after the user confirms, and the prompt
            // says the change applies after a restart.
            Setting.ExcludePlugins.Clear();
        }

        private void プラグインフォルダーを開くPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the plugin folder in Explorer.
            Utility.openExploler(Setting.PluginPath, true);
        }

        private void アンコちゃんを終了ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes the main form through its normal closing path.
            this.Close();
        }

        private void プラグイン導入方法ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the plugin setup help page in the default browser.
            OpenLink("http://goo.gl/2qI8H", BrowserSelect.Default);
        }

        /// <summary>
        /// Copies the URL that ChatRightClickMenu_Opening stored in Tag. A null Tag does nothing,
        /// and an empty string only posts a status message.
        /// </summary>
        private void uRLをコピーToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (uRLをコピーToolStripMenuItem.Tag != null)
                {
                    var url = (string)uRLをコピーToolStripMenuItem.Tag;
                    if (string.IsNullOrEmpty(url))
                    {
                        ShowStatusMessage("空欄なので、クリップボードの内容は操作前と同じです");
                        return;
                    }

                    Clipboard.SetText(url);
                }
            }
            catch (Exception ex)
            {
                ShowStatusMessage("エラー:" + ex.Message);
            }

        }

        private void テキスト形式で保存TToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The text-format item passes 0 to saveFile.
            saveFile(0);
        }

        private void xML形式で保存XToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The XML-format item passes 1 to saveFile.
            saveFile(1);
        }
    }
}
