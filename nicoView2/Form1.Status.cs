/*
 * Handles the main form's end-of-broadcast path, status refresh, comment-input window and
 * per-broadcast chat windows. CloseCast saves the chat, stamps the end time once, can queue the
 * next broadcast, and always raises the disconnect event on a pool thread. The status refreshes
 * and the reconnect check run on pool threads, and each is guarded by its own named mutex so that
 * a second request is dropped rather than queued. The comment-input control chatwindow1 moves
 * between the split container's lower panel and a floating form, and Setting.InComWindow records
 * which one holds it. A broadcast's chats can be moved from the main grid into a separate window
 * and moved back when that window closes. The same handlers also fill the owner notification
 * templates and edit the NG lists.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.IO.Compression;
using System.Threading;
using System.Linq;
using System.Collections.Generic;
using nicoView2.sub;
using nicoView2.data;
using valrodexPlugin2;
using GartaRex;
using UserInfo = GartaRex.UserInfo;
using System.Drawing.Drawing2D;

namespace nicoView2
{
    public partial class Form1 : Form, IPluginHost ,ICommnetAgent
    {
        #region public plugin I/F
        /// <summary>
        /// Marks the broadcast disconnected and saves its chat unless archive is 1. The end time
        /// and the next-cast scheduling are handled only on the first close. The disconnect event
        /// is raised on every call, including repeated calls for a broadcast that is already
        /// closed.
        /// </summary>
        public void CloseCast(broadcast cast)
        {
            cast.SetDisconnect = true;
            if (cast.archive != 1)
                saveChat(cast, false);

            // An ended_time of 0 means the broadcast is not closed yet. So the end stamp is
            // written and a next broadcast is scheduled at most once per broadcast, even if
            // CloseCast is called again.
            if (cast.ended_time == 0)
            {
                cast.ended_time = Utility.DateTimeToUnixTime(DateTime.Now);
                // A next broadcast is started only when AutoNextCast is on, the broadcast is the
                // user's own (is_owner 1), and the program is not closing.
                if (AutoNextCast && cast.is_owner == 1 &&
                    (!Program.formclosing))
                {
                    try
                    {
                        // The wait and the start run on a pool thread so the caller is not blocked
                        // for waku_Delay seconds. For example, a delay of 10 sleeps 10000 ms
                        // before startBroadcast. The outer try covers only the queuing call, so
                        // errors from startBroadcast must be caught inside the work item.
                        ThreadPool.QueueUserWorkItem((dummy) =>
                        {
                            ShowStatusMessage("次枠取得開始まで" + Setting.waku_Delay.ToString() +  "秒お待ちください");
                            Thread.Sleep(Setting.waku_Delay * 1000);
                            try
                            {
                                // Passes the closing broadcast's accountList_User so the next
                                // broadcast starts under the same account list.
                                startBroadcast(false, null, cast.accountList_User);
                            }
                            catch (ValrodexException ex)
                            {
                                ShowFaitalMessage(ex.Message);
                            }
                        });
                    }
                    catch (ValrodexException ex)
                    {
                        ShowFaitalMessage(ex.Message);
                    }
                }
            }
                // Raised asynchronously with the broadcast's socket and message thread, so event
                // handlers never run on the caller's thread.
                ThreadPool.QueueUserWorkItem((obj) =>
                {
                    OnDisconnectedServer(new ConnectStreamEventArgs(cast.nicoWebSocket, cast.ms_thread));
                });
        }
        #endregion

        /// <summary>
        /// Fills a template by plain substring replacement, one token at a time in the order shown.
        /// "$now" is replaced after "$nowHour", "$nowMinute" and "$nowSecond" so the longer tokens
        /// are consumed first. In the reverse order, "$nowHour" would become the full date text
        /// followed by "Hour". Hour and minute values are not zero-padded; 9:05 gives "9" and "5".
        /// </summary>
        private string NotifyMessageTemplate(broadcast cast, string  template)
        {
            StringBuilder text = new StringBuilder(template);
            text.Replace("$endHour", Utility.UnixTimeToDateTime(cast.end_time).Hour.ToString());
            text.Replace("$endMinute", Utility.UnixTimeToDateTime(cast.end_time).Minute.ToString());
            text.Replace("$nowHour", DateTime.Now.Hour.ToString());
            text.Replace("$nowMinute", DateTime.Now.Minute.ToString());
            text.Replace("$nowSecond", DateTime.Now.Second.ToString());
            text.Replace("$now", DateTime.Now.ToString());
            text.Replace("$version", ApplicationVersion);
            text.Replace("$CommunityName", cast.CommunityName);
            text.Replace("$CommunityId", cast.Coid);
            text.Replace("$title", cast.title);
            return text.ToString();
        }

        /// <summary>
        /// Runs Last1Notify on a pool thread after DispInfoLast1Min_delay seconds. A delay of 5
        /// posts the notice about 5 s after the call, without blocking the caller.
        /// </summary>
        private void Last1NotifyQueue(broadcast cast)
        {
            ThreadPool.QueueUserWorkItem((dummy) =>
            {
                Thread.Sleep(Setting.DispInfoLast1Min_delay * 1000);
                Last1Notify(cast);
            });


        }
        /// <summary>
        /// Posts an owner comment with the current comment and viewer counts. If ranking is
        /// enabled, it then posts a ranking title and up to five ranked viewers. When watch_count
        /// is 0, nothing at all is posted.
        /// </summary>
        private void Last1Notify(broadcast cast)
        {
            StringBuilder text = new StringBuilder(Setting.DispInfoLast1Min_owner_template);
            if (cast.watch_count == 0) {
                return;
            }

            text.Replace("$comment", cast.commentCount.ToString());
            text.Replace("$watch", cast.watch_count.ToString());
            PostOwnerComment(text.ToString(),"");

            // With ranking off, only the summary comment is posted.
            if (Setting.DispInfoLast1Min_rank == false)
            { 
                return;
            }

            //現在ランキング
            StringBuilder rankTitle = new StringBuilder(Setting.DispInfoLast1Min_rank_title);
            rankTitle.Replace("$liveid", cast.liveid);
            rankTitle.Replace("$livename", cast.title);
            // In this custom format, h is the unpadded 12-hour hour and m the unpadded minute; the
            // other characters are copied literally. 14:07 therefore becomes "2じ7ふん".
            rankTitle.Replace("$time", DateTime.Now.ToString("hじmふん"));
            PostOwnerComment(rankTitle.ToString(), Setting.DispInfoLast1Min_rank_cmd);

            // Without a member list the title is still posted, but no ranking lines follow it.
            var mem = getCommunityMember(cast.Coid,false);
            if (mem == null)
            {
                return;
            }
            // Only members whose CurLive is this broadcast are ranked, highest curCount first.
            // OrderByDescending is stable, so tied members keep the order of the member list.
            var users = mem.Cast<UserInfo>()
                .Where(c => c.CurLive == cast.liveid)
                .OrderByDescending(c => c.curCount);
            // cnt serves as the 1-based rank. Each viewer gets two detail comments, and the loop
            // stops after the fifth viewer, so at most ten detail lines are posted.
            int cnt = 0;
            foreach (var item in users)
            {
                cnt++;;
                PostOwnerComment(DispCastInfoDetail(Setting.DispInfoLast1Min_rank_detail1, cnt, item), Setting.DispInfoLast1Min_rank_cmd);
                PostOwnerComment(DispCastInfoDetail(Setting.DispInfoLast1Min_rank_detail2, cnt, item), Setting.DispInfoLast1Min_rank_cmd);
                if (cnt >= 5)
                {
                    break;
                }
            }
        }
        /// <summary>
        /// Fills one ranking line. A null user gets the fixed placeholder name for both name
        /// tokens, "-" for the total count, "0" for the current count and an empty last message.
        /// </summary>
        private string DispCastInfoDetail(string template, int rank, UserInfo ui)
        {
            var text = new StringBuilder(template);
            if (ui == null)
            {
                text.Replace("$nickname", "ななしさん");
                text.Replace("$profname", "ななしさん");
                text.Replace("$totalcount","-");
            }
            else
            {
                text.Replace("$nickname", ui.CharaName);
                text.Replace("$profname", ui.DisplayName);
                text.Replace("$totalcount", ui.Commentcount.ToString());
            }
            text.Replace("$rank", rank.ToString());
            text.Replace("$count", ui == null ? "0" : ui.curCount.ToString());
            text.Replace("$lastmsg", ui == null ? "" : ui.LastMessage);
            return text.ToString();
        }

        /// <summary>
        /// Checks the connections from a pool or timer callback, and skips the check while the
        /// network is reported unavailable. The named mutex with a zero timeout makes a call return
        /// immediately if another holder already owns it. As a result checks never overlap, and a
        /// check that arrives during a running one is dropped.
        /// </summary>
        private void ReConnectProc(object state)
        {
            if (IsNetworkAvailable == false)
            {
                return;
            }
            using (Mutex mmux = new Mutex(false, "ReconnectProc"))
            {
                if (mmux.WaitOne(0, false) == false)
                {
                    return;
                }
                try
                {
                    // Any exception from the check is swallowed, so the callback itself never
                    // throws. The finally block still releases the mutex.
                    connectionTable.checkConnection(false);
                }
                catch
                {
                }
                finally
                {
                    mmux.ReleaseMutex();
                }
            }
        }
        /// <summary>
        /// Decides whether auto extension may run now, for a notice lead of yokoku minutes. The
        /// checks run in order: the feature is on, the broadcast is the user's own, the length cap
        /// is not reached, the end time falls within the lead, and the end time is not stale.
        /// </summary>
        private bool checkCanExtend(broadcast cast, int yokoku)
        {
            if (Setting.AutoExtend_use == false)
            {
                return false;
            }
            if (cast.is_owner != 1)
            {
                return false;
            }
            if (cast.is_owner == 1 || cast.CommunityLevel >= Const.CommumityLevelFree || cast.provider_type == "channel")
            {
                // Under this branch, an end time at or past 345 minutes after the start blocks
                // extension. For example, a broadcast that starts at 20:00 and ends at 01:45 is
                // exactly 345 minutes long and returns false.
                if (cast.end_time >= Utility.DateTimeToUnixTime(Utility.UnixTimeToDateTime(cast.start_time).AddMinutes(345)))
                {
                    return false;
                }
            }
            else if (cast.CommunityLevel >= Const.CommumityLevelFree1)
            {
                // Broadcasts at the Free1 level are capped at 45 minutes after the start instead.
                if (cast.end_time >= Utility.DateTimeToUnixTime(Utility.UnixTimeToDateTime(cast.start_time).AddMinutes(45)))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            // Extension waits until the end time is less than yokoku minutes, minus 2 seconds,
            // away. With yokoku 3 at 12:00:00, the end must come before 12:02:58.
            if (cast.end_time >= Utility.DateTimeToUnixTime(DateTime.Now.AddMinutes(yokoku).AddSeconds(-2)))
            {
                return false;
            }
            // An end time more than 3 minutes in the past counts as stale. It is pushed 30 minutes
            // later and false is returned, so the next call compares against the shifted value.
            if (cast.end_time < Utility.DateTimeToUnixTime(DateTime.Now.AddMinutes(-3)))
            {
                cast.end_time = Utility.DateTimeToUnixTime(Utility.UnixTimeToDateTime(cast.end_time).AddMinutes(30)); 
                return false;
            }
            return true;
        }

        /// <summary>
        /// The status fetch blocks, so it runs on a pool thread. Concurrent requests are dropped
        /// inside GetPlayerStatusThread.
        /// </summary>
        private void updatePlayerStatus(broadcast cast)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(GetPlayerStatusThread), cast);
        }
        /// <summary>
        /// Refreshes a broadcast from the player status and notifies listeners when it is the
        /// current broadcast. GetAwaiter().GetResult() keeps the whole body on one thread. That
        /// matters because a mutex is owned by the thread that acquired it, and ReleaseMutex must
        /// run on that same thread.
        /// </summary>
        private void GetPlayerStatusThread(Object state)
        {
            using (Mutex mmux = new Mutex(false, "GetPlayerStatusThread"))
            {
                // A zero wait means that a refresh requested while another is running is dropped
                // rather than queued, and the drop is logged.
                if (mmux.WaitOne(0, false) == false)
                {
                    Utility.printDebug("GetPlayerStatusThread cancel");
                    return;
                }
                try
                {
                    Utility.printDebug("GetPlayerStatusThread");

                    var cast = (broadcast)state;

                    if (cast == null)
                    { 
                        return;
                    }

                    var ret = Utility.GetPlayerStatus(cast.liveid, false).GetAwaiter().GetResult();

                    if (ret != null) { 
                        // Only the "onAir" and "ok" statuses are applied; any other response
                        // leaves the broadcast unchanged.
                        if (ret.status == "onAir" || ret.status == "ok")
                        {
                            // The old start time is kept so that a change made by update can be
                            // reported to the user.
                            var chstart_time = cast.start_time;
                            // A full update happens only when the response belongs to the same
                            // message thread. Otherwise only the end time is copied, and all other
                            // fields keep their values.
                            if (cast.ms_thread == ret.ms_thread)
                            {
                                cast.update(ret);

                                if (chstart_time != cast.start_time)
                                {
                                    ShowStatusMessage("放送開始時間が更新されました");
                                }
                            }
                            else
                            {
                                Utility.printDebug("GetPlayerStatusThread:cast.update_endtime");
                                cast.end_time = ret.end_time;
                            }
                            //ContentStatus通知
                            if (cast == CurrentCast)
                            {
                                Utility.printDebug("GetPlayerStatusThread:OnReceiveContentStatus");
                                // The content-status event is raised on another pool thread so
                                // that listeners cannot hold the mutex. The cast info flag passed
                                // next is true only when the community name is known and does not
                                // contain the in-progress marker "取得中".
                                ThreadPool.QueueUserWorkItem((obj) =>
                                {
                                    OnReceiveContentStatus(new ReceiveContentStatusEventArgs(cast));
                                });
                                connectionTable.UpdateCastInfo(cast, cast.CommunityName != null && (cast.CommunityName.Contains("取得中") == false));
                        
                            }
                        }
                    }
                }
                finally
                {
                    mmux.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Same pattern as updatePlayerStatus, but the only follow-up is a time update.
        /// </summary>
        private void updatePlayerStatusTime(broadcast cast)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(GetPlayerStatusTimeThread), cast);
        }
        /// <summary>
        /// Uses its own mutex name, so it can run alongside a full status refresh, while two time
        /// refreshes cannot overlap. It merges the status the same way, then only calls
        /// changeBroadcastTime for the current broadcast.
        /// </summary>
        private void GetPlayerStatusTimeThread(Object state)
        {
            using (Mutex mmux = new Mutex(false, "GetPlayerStatusTimeThread"))
            {
                if (mmux.WaitOne(0, false) == false)
                {
                    Utility.printDebug("GetPlayerStatusThread cancel");
                    return;
                }
                try
                {
                    Utility.printDebug("GetPlayerStatusTimeThread"); 
                
                    var cast = (broadcast)state;
                    if (cast == null)
                    {
                        return;
                    }

                    var ret = Utility.GetPlayerStatus(cast.liveid, false).GetAwaiter().GetResult();
                    if (ret != null) {
                        if (ret.status == "onAir" || ret.status == "ok")
                        {
                            if (cast.ms_thread == ret.ms_thread)
                            {
                                cast.update(ret);
                            }
                            else
                            {
                                Utility.printDebug("GetPlayerStatusThread:cast.update_endtime");
                                cast.end_time = ret.end_time;
                            }

                            if (cast == CurrentCast)
                            {
                                changeBroadcastTime(cast);
                            }
                        }
                    }
                }
                finally
                {
                    mmux.ReleaseMutex();
                }
            }
        }


        #region form

        /// <summary>
        /// Saves the height of the docked comment panel as the container height minus the splitter
        /// distance; a 600-pixel container with the splitter at 450 saves 150. Nothing is saved
        /// before initialization finishes, while chatGridView1.windowMove is set, or while the
        /// input panel is hidden.
        /// </summary>
        private void Main_splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (_initializeFinished == false)
            {
                return;
            }
            if (chatGridView1.windowMove == false && chatwindow1.Visible)
            {
                Setting.comment_height = Main_splitContainer.Height - Main_splitContainer.SplitterDistance;
                chatGridView1.Invalidate();
            }
        }

        private void extButton_Click(object sender, EventArgs e)
        {
            openCommentWindow();
        }

        private void fontChanger_Click(object sender, EventArgs e)
        {
            // The dialog opens with the current comment font. Cancel leaves both the setting and
            // the control unchanged.
            using (FontDialog fDialog = new FontDialog())
            {
                fDialog.Font = chatwindow1.comment_font;
                fDialog.ShowEffects = true;
                fDialog.ShowColor = false;
                fDialog.ShowApply = false;
                fDialog.ScriptsOnly = false;
                if (fDialog.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                Setting.comment_font = fDialog.Font;
                chatwindow1.comment_font = fDialog.Font;
            }

        }
        /// <summary>
        /// Brings the comment-input UI in line with the menu check, and stores the state in
        /// chatwindow_autoOpen. When checked, posting is enabled only if a current broadcast allows
        /// comments, and the input is shown in the existing floating window, in the docked panel,
        /// or in a newly created floating window. When unchecked, whichever container is in use is
        /// hidden.
        /// </summary>
        private void DispCommentWindow()
        {
            if (コメント入力CToolStripMenuItem.Checked)
            {
                Setting.chatwindow_autoOpen = true;
                var current = connectionTable.CurrentCast;
                if (current == null || (current.CanPostComment == false))
                {
                    chatwindow1._chatpanel.Enabled = false;
                }
                else
                {
                    chatwindow1._chatpanel.Enabled = true;
                }

                chatwindow1.Visible = true;
                if (CommentWindow != null)
                {
                    CommentWindow.Visible = true;
                }
                else if (Setting.InComWindow == true)
                {
                    Main_splitContainer.Panel2Collapsed = false;
                    // The saved height is restored only when the container is taller than it; a
                    // height of 600 with a saved 150 gives SplitterDistance 450. The catch absorbs
                    // the setter's exception when the value breaks the panels' minimum sizes.
                    if (Main_splitContainer.Height > Setting.comment_height)
                    {
                        try
                        {
                            Main_splitContainer.SplitterDistance = Main_splitContainer.Height - Setting.comment_height;
                        }
                        catch { }
                    }
                }
                else
                {
                    openCommentWindow();
                }

                chatwindow1.FrmSendMessage.Select();
                chatGridView1.GotoNewMessage();
            }
            else
            {
                Setting.chatwindow_autoOpen = false;
                if (CommentWindow != null)
                {
                    CommentWindow.Visible = false;
                }
                else
                {
                    Main_splitContainer.Panel2Collapsed = true;
                }
                chatwindow1.Visible = false;
            }
            chatGridView1.Refresh();
        }

        /// <summary>
        /// Toggles chatwindow1 between a floating tool window and the lower panel. Adding the
        /// control to the new form takes it out of the panel, because a control has only one
        /// parent. The reverse path moves it back and unhooks the closing handler before Close, so
        /// the handler, which cancels user closes, cannot block this close. It then clears
        /// CommentWindow.
        /// </summary>
        private void openCommentWindow()
        {
            if (CommentWindow == null)
            {
                CommentWindow = new Form();
                // The title-bar wrapper takes the main form's border color and style so the
                // floating window matches it.
                BarCommentWindow = new cls.TitleBarOverrideForm(CommentWindow);

                CommentWindow.BackColor = BackColor;
                CommentWindow.ForeColor = this.ForeColor;
                CommentWindow.Icon = this.Icon;
                BarCommentWindow.BorderColor = myForm.BorderColor;
                BarCommentWindow.newStyle = myForm.newStyle;
                if (CurrentCast != null)
                {
                    CommentWindow.Text = string.Format("{0}", CurrentCast.title);
                }
                else
                {
                    CommentWindow.Text = "コメント入力";
                }
                CommentWindow.ShowIcon = false;
                // The minimum height is the input's minimum height plus 50. The width is set to
                // the input's minimum width plus 20.
                CommentWindow.MinimumSize = new System.Drawing.Size(0, chatwindow1.MinimumSize.Height + 50);
                CommentWindow.Size = chatwindow1.MinimumSize;
                CommentWindow.Width = chatwindow1.MinimumSize.Width + 20;
                // Mono does not hold a window that is not shown yet to its MinimumSize.
                CommentWindow.Height = Math.Max(CommentWindow.Height, CommentWindow.MinimumSize.Height);

                CommentWindow.MaximizeBox = false;
                CommentWindow.MinimizeBox = false;
                CommentWindow.FormClosing += CommentWindow_FormClosing;
                CommentWindow.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                CommentWindow.Controls.Add(chatwindow1);
                Main_splitContainer.Panel2Collapsed = true;
                CommentWindow.Show(this);
                Setting.InComWindow = false;

                chatGridView1.Invalidate();
            }
            else
            {
                Main_splitContainer.Panel2.Controls.Add(chatwindow1);
                Main_splitContainer.Panel2Collapsed = false;
                CommentWindow.FormClosing -= CommentWindow_FormClosing;
                Setting.InComWindow = true;
                CommentWindow.Close();
                CommentWindow = null;
            }

        }

        /// <summary>
        /// A user close does not dispose the floating window. The close is cancelled, the menu is
        /// unchecked, and DispCommentWindow hides the window, so the same window can be shown again
        /// later.
        /// </summary>
        private void CommentWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                コメント入力CToolStripMenuItem.Checked = false;
                e.Cancel = true;
                DispCommentWindow();
            }

        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            broadcast cast = connectionTable.CurrentCast;
            if (cast == null)
            {
                return;
            }
            openChatWindow(cast);
        }
        /// <summary>
        /// Moves a broadcast's chats into a window of their own. An existing window is shown again,
        /// or brought to the front if it is already visible. Otherwise the chats are copied into a
        /// new grid and removed from the main grid, so each chat appears in one place only. The
        /// grid is named "chatGridView1" because both this path and the closing handler look it up
        /// by that name.
        /// </summary>
        private void openChatWindow(broadcast cast)
        { 
           
            if (cast.MessageFrm != null)
            {
                if (cast.MessageFrm.Visible == false)
                {
                    cast.MessageFrm.Show(this);
                    var gridView = (ChatGridView)cast.MessageFrm.Controls["chatGridView1"];
                    gridView.GotoNewMessage();
                }
                else
                {
                    cast.MessageFrm.BringToFront();
                }
                return;
            }
            cast.MessageFrm = new Form();
            ChatGridView chatGridWindow = new ChatGridView();
            chatGridWindow.DisplayCastInfoPanel = false;
            chatGridWindow.userDAO = userDAO;
            chatGridWindow.host = this;
            chatGridWindow.styleSetting = styles;
            chatGridWindow.Setting1 = Setting;
            chatGridWindow.messageSetting = MsgSetting;
            chatGridWindow.AddRange(chatGridView1.getChats(cast.ms_thread).ToArray());


            chatGridView1.RemoveThread(cast.ms_thread);

            chatGridWindow.Name = "chatGridView1";
            chatGridWindow.Dock = DockStyle.Fill;
            chatGridWindow.SetFilter(cast, false);

            // The view settings file is per room. The closing handler builds the same path to save
            // the settings back.
            var conf = Setting.ConfigPath + "\\viewconf" + cast.Room.ToString() + ".xml";
            cast.MessageFrm.Text = cast.ToString() + " " + cast.room_label + "-" + cast.room_seetno;
            cast.MessageFrm.Icon = Icon;


            chatGridWindow.DoubleClick += new DoubleClickUserEventHandler(chatGridView1_DoubleClick);
            chatGridWindow.ContextMenuStrip = ChatRightClickMenu;
            chatGridWindow.changeWrap();
            Utility.DoInvoke(() =>
            {
                cast.MessageFrm.Controls.Add(chatGridWindow);
            }, this);
            cast.MessageFrm.FormClosing += new FormClosingEventHandler(MessageFrm_FormClosing);
            // The grid's saved view settings load only after the window is shown; then the grid
            // scrolls to the newest chat.
            Utility.DoInvoke(() =>
            {
                cast.MessageFrm.Show(this);
                chatGridWindow.LoadSetting(conf);
                chatGridWindow.GotoNewMessage();
                chatGridWindow.Refresh();
            }, this);

        }

        /// <summary>
        /// On a user close, asks whether to go back to the main view; windows titled with "保存ログ"
        /// also get Cancel. Yes saves the view settings, moves the chats back, restores the filter
        /// and re-adds the connection if it is missing. Cancel saves the settings and deletes the
        /// broadcast from the connection table. No keeps the window open. Yes and Cancel clear
        /// MessageFrm, so the next open builds a fresh window. Closes not made by the user pass
        /// through untouched.
        /// </summary>
        private void MessageFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form frm = (Form)sender;
            if (e.CloseReason == CloseReason.UserClosing)
            {
                bool logviewer = false;
                if (frm.Text.Contains("保存ログ"))
                {
                    logviewer = true;
                }
                DialogResult dr = MessageBox.Show(this, "このウインドウを閉じて元の表示に戻りますか？" + (logviewer ? "\nキャンセルでウインドウ消します" : ""), "ご確認", logviewer ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    ChatGridView gridView = (ChatGridView)frm.Controls["chatGridView1"];
                    gridView.ClearQueue();
                    gridView.DoubleClick -= new DoubleClickUserEventHandler(chatGridView1_DoubleClick);
                    // The broadcast is taken from the first thread in the grid's filter, which
                    // openChatWindow set to this broadcast.
                    var ms_thread = gridView.FilterThreads[0].ms_thread;
                    var cast = gridView.FilterThreads[0];
                    var conf = Setting.ConfigPath + "\\viewconf" + cast.Room.ToString() + ".xml";
                    gridView.SaveSetting(conf);
                    chatGridView1.AddRange(gridView.getChats(ms_thread).ToArray());
                    chatGridView1.GotoNewMessage();
                    chatGridView1.SetFilter(cast, false);
                    Utility.DoInvoke(() =>
                    {
                        if (connectionTable.getConnection(cast.liveid, true) == null)
                        {
                            connectionTable.AddConnection(cast);
                        }
                    }, this);

                    cast.MessageFrm = null;
                }
                else if (dr == DialogResult.Cancel)
                {
                    ChatGridView gridView = (ChatGridView)frm.Controls["chatGridView1"];

                    gridView.DoubleClick -= new DoubleClickUserEventHandler(chatGridView1_DoubleClick);
                    var cast = gridView.FilterThreads[0];
                    var conf = Setting.ConfigPath + "\\viewconf" + cast.Room.ToString() + ".xml";
                    gridView.SaveSetting(conf);
                    connectionTable.Deletecast(cast);

                    cast.MessageFrm = null;


                }
                else
                {
                    e.Cancel = true;
                }


            }
        }

        /// <summary>
        /// Enter in the URL box runs text that starts with "/" as a tool command; any other
        /// non-empty text resets _connectLiveSaver and connects with the selected account.
        /// Shift+F10 opens the URL context menu at the centre of the box.
        /// </summary>
        private void Url_ComboBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                if (!string.IsNullOrEmpty(Url_ComboBox.Text))
                {
                    if (Url_ComboBox.Text.StartsWith("/"))
                    {
                        toolCommand(Url_ComboBox.Text);
                    }
                    else
                    {
                        _connectLiveSaver = DateTime.MinValue;
                        ConnectLivestream(Url_ComboBox.Text, (string)アカウントselect.SelectedItem);
                    }
                }
                
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.F10 && e.Shift)
            {
                UrlcontextMenu.Show(Url_ComboBox.Control, Url_ComboBox.Width / 2, Url_ComboBox.Height / 2);
                e.Handled = true;
            }
        }
        #endregion
        /// <summary>
        /// Splits the command on spaces. A second token is parsed as the premium value; it stays 1
        /// when there is no second token, when there are more than two tokens, or when the token is
        /// not a number. Commands match by prefix: "/owner 2" starts an owner debug session with
        /// premium 2, and "/bsp" starts bsp mode with 1. Unknown commands do nothing.
        /// </summary>
        private void toolCommand(string cmd)
        {
            var cmds = cmd.Split(' ');
            int p = 1;
            try
            {
                if (cmds.Length == 2)
                {
                    p = int.Parse(cmds[1]);
                }
            }catch
            {
            }
            if (cmd.StartsWith("/owner"))
            {
                StartDebugMode(true, false, p);
            }
            else if (cmd.StartsWith("/bsp"))
            {
                StartDebugMode(false, true, p);
            }
            else if (cmd.StartsWith("/normal"))
            {
                StartDebugMode(false, false, p);
            }
        }
        private void StartDebugMode(bool isowner, bool bsp , int premium)
        {
            // The debug thread id is "ts" followed by the current Unix seconds, so two sessions
            // started in the same second get the same id.
            var ms_thread = "ts" + Utility.DateTimeToUnixTime(DateTime.Now);

            connectionTable.connectDebug(ms_thread, "", selfID, isowner, bsp, premium);

        }


        private void バージョン情報AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (AboutBox frm = new AboutBox(OAuth2.serverBalancer.getStatictics()))
            {
                frm.ShowDialog(this);
            }
        }

        private void 保存SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            broadcast cast = connectionTable.CurrentCast;
            if (cast == null)
            {
                return;
            }
            saveChat(cast, true);
        }

        private void 設定フォルダーを開くFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utility.openExploler(Setting.ConfigPath, true);
        }

        private void 終了XToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void reservedStatus_Click(object sender, EventArgs e)
        {
            // The button label decides what a click toggles. A label containing "自動" toggles auto
            // extension; any other label toggles auto next-cast. The call below passes manual
            // true, so the change is announced.
            if (reservedStatusBtn.Text.Contains("自動"))
            {
                Setting.AutoExtend_use = !Setting.AutoExtend_use;
            }
            else
            {
                AutoNextCast = !AutoNextCast;
            }
            reservedStatus_set(true);
        }
        /// <summary>
        /// Rebuilds the status button for the current broadcast; the label stays empty unless that
        /// broadcast is the user's own. An extendable broadcast shows the reserved and
        /// auto-extension state; otherwise the next-cast state is shown. A manual change is added
        /// as a local chat line, a remote one is posted as an owner comment, and both are spoken
        /// through AddTalk.
        /// </summary>
        private void reservedStatus_set(bool manual , bool remote=false)
        {
            var cast = CurrentCast;
            reservedStatusBtn.Text = "";
            if (cast != null)
            {
                if (cast.is_owner == 1)
                { 
                    if (isExtendable(cast))
                    {
                        if (manual || remote)
                        {
                            var comm = string.Format("自動延長を{0}効にしました", Setting.AutoExtend_use ? "有" : "無");
                            if (remote == false)
                            {
                                AddChat(new chat(0, comm, cast));
                            }
                            else
                            {
                                PostOwnerComment(comm, "");
                            }
                            AddTalk(comm);
                        }
                        // The label text and visibility are set through DoInvoke.
                        Utility.DoInvoke(() =>
                        {
                            reservedStatusBtn.Text = string.Format("{0}/自動延長{1}", cast.is_reserved == 1 ? "予約" : "", Setting.AutoExtend_use ? "On" : "Off");
                            reservedStatusBtn.Visible = true;
                        }, this);

                    }
                    else
                    {
                        if (manual || remote)
                        {
                            var comm = string.Format("次枠予約を{0}効にしました", AutoNextCast ? "有" : "無");
                            if (remote == false)
                            {
                                AddChat(new chat(0, comm, cast));
                            }
                            else { 
                                PostOwnerComment(comm, "");
                            }
                            AddTalk(comm);
                        }
                        Utility.DoInvoke(() =>
                        {
                            reservedStatusBtn.Text = string.Format("次枠予約{0}", AutoNextCast ? "On" : "Off");
                            reservedStatusBtn.Visible = true;
                        }, this);
                    }
                }
            }
        }
        /// <summary>
        /// Returns false for a known non-premium account; when nicoCastPage is null, the account
        /// check is skipped. Otherwise returns true while the end time is under 345 minutes after
        /// the start; a broadcast from 19:00 to 00:30 (330 minutes) returns true.
        /// </summary>
        private bool isExtendable(broadcast cast)
        {
            if (cast.nicoCastPage != null && cast.nicoCastPage.user.accountType != "premium")
            {
                return false;
            }
            if (cast.end_time < Utility.DateTimeToUnixTime(Utility.UnixTimeToDateTime(cast.start_time).AddMinutes(345)))
            { 
                return true;
            }
            return false;
        }
        private void コメントCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A checked item means logs are saved, so the stored setting is the inverse of the
            // check.
            コメントCToolStripMenuItem.Checked = !コメントCToolStripMenuItem.Checked;
            Setting.NoLogSave = !コメントCToolStripMenuItem.Checked;
        }

        private void ユーザ情報ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ユーザ情報ToolStripMenuItem.Checked = !ユーザ情報ToolStripMenuItem.Checked;
            // The same inverse mapping applies to saving user info.
            Setting.NoUserInfoSave = !ユーザ情報ToolStripMenuItem.Checked;
        }

        private void プラグインを入手ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenLink("https://plugins.example/");
        }

        private void 公式Wikiを開くWToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenLink("https://wiki.example/");
        }
        private void 不具合報告をするRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenLink("https://wiki.example/bug-report/");
        }

        /// <summary>
        /// Finds the chat under the context menu through the strip's SourceControl. After the user
        /// confirms, it registers the user ID as a partial-match NG entry and saves the
        /// broadcaster's NG list. Any exception, including a failed cast when the menu comes from
        /// another control, is swallowed.
        /// </summary>
        private void iDをNGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var selected = ((ChatGridView)((ContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl).GetSelectedChat();
                if (selected == null)
                {
                    return;
                }
                if (selected.cast.NGManager == null)
                {
                    return;
                }
                if (MessageBox.Show(this, string.Format("ID:{0}をNGに追加してもいいですか？", selected.UserId), "確認", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
                selected.cast.NGManager.RegisterNgClient(new NGClient[] { new NGClient(NGClient.TYPE.ユーザーID, NGClient.OPTION.部分一致, selected.UserId) });
                SaveBroadcasterNg(selected.cast);
                ShowStatusMessage("ID:" + selected.UserId + "をNGに追加しました");
            }
            catch
            {
            }
        }

        private void コマンドをNGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var selected = ((ChatGridView)((ContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl).GetSelectedChat();
                if (selected == null)
                {
                    return;
                }
                if (selected.cast.NGManager == null)
                {
                    return;
                }
                // Prefills the editor with the chat's command text, or with "big" when the chat
                // has none.
                if (string.IsNullOrEmpty(selected.Mail) == false)
                {
                    DispNGSetting(selected.Mail, NGClient.TYPE.コマンド);
                }
                else
                {
                    DispNGSetting("big", NGClient.TYPE.コマンド);
                }
            }
            catch
            {
            }
        }
        private void 単語をNGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var selected = ((ChatGridView)((ContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl).GetSelectedChat();
                if (selected == null)
                {
                    return;
                }
                if (selected.cast.NGManager == null)
                {
                    return;
                }
                // Prefills the editor with the chat's message as an NG comment entry.
                DispNGSetting(selected.Message, NGClient.TYPE.コメント);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Edits the current broadcast's NG list, which is hidden when there is no broadcast or NG
        /// manager, together with the global comment checker. On OK, the broadcast's list is
        /// replaced wholesale (cleared, then registered) and saved. The checker is updated and
        /// written to nglist.xml in the config folder, and the editor's settings are copied back.
        /// It uses connectionTable.CurrentCast, not the broadcast of the clicked chat.
        /// </summary>
        private void DispNGSetting(string source, NGClient.TYPE typ)
        {
            var cast = connectionTable.CurrentCast;
            NGClient[] lst = null;
            using (NGmanagerFrm frm = new NGmanagerFrm())
            {
                frm.Icon = Icon;
                frm.setCommentCheckListData(commmentChecker);

                if (cast != null && cast.NGManager != null)
                {
                    frm.bufferedDataGridView1.Visible = true;
                    lst = cast.NGManager.NgClients;
                    frm.setListData(lst, source, typ);
                }
                else
                {
                    frm.bufferedDataGridView1.Visible = false;
                }
                frm.setSetting(this.Setting);
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    if (cast != null && cast.NGManager != null)
                    {
                        
                        lst = frm.getListData();
                        cast.NGManager.Clear();
                        cast.NGManager.RegisterNgClient(lst);
                        SaveBroadcasterNg(cast);
                    }
                    frm.updateCommentCheckListData(commmentChecker);
                    commmentChecker.saveList(Setting.ConfigPath + @"\nglist.xml");
                    frm.getSetting(this.Setting);
                }
            }
        }

    }
}
