/*
 * This is a chat plugin that posts automatic replies: when replies are switched on, each comment
 * from one of the current live's channels is matched against user-written regex rules, and every
 * matching rule posts a reply built from a template. Setting host loads the rules and the on/off
 * flag from an XML file in the application data folder, then subscribes to chat and status events.
 * Run opens a grid form that edits the rules. Closing that form reads the rules back from the grid
 * and saves the file. Rule matching runs on thread-pool threads, which read convItemList,
 * _enableConv and enq while the UI thread may replace or change them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using valrodexPlugin2;
using GartaRex;
using autoResponse;
using Utility = autoResponse.Utility;

public class autoresponse : IPlugin
{
    public bool _questionnaire;
    /// <summary>
    /// The settings form. It stays null until Run creates it and becomes null again when it closes,
    /// so pool threads check it before writing to it.
    /// </summary>
    public conv enq = null;
    /// <summary>
    /// Broadcasts of the current live. A chat is answered only if its Thread equals one of their
    /// ms_thread values. The list is filled by status events, by Button1, or on the first chat if
    /// still null.
    /// </summary>
    private broadcast[] _channels;
    /// <summary>
    /// Rules in match order. ReadRules assigns a new list instead of changing this one, so a pool
    /// thread already looping over the old list keeps that list to the end.
    /// </summary>
    public List<convItem> convItemList = new List<convItem>();
    /// <summary>
    /// Gates every reply. It also drives IsAlive and the Name suffix, and it is saved as
    /// enableConv.
    /// </summary>
    private bool _enableConv = false;
    private IPluginHost _host;
    private bool disposedValue = false;

    public string Description
    {
        get
        {
            return "コメントに対して自動応答する機能を提供します";
        }
    }
    public string Name
    {
        get
        {
            var n = "簡易自動応答プラグイン 2.0.2.1";
            return n + " " + (IsAlive ? "(起動中)" : "");
        }
    }


    /// <summary>
    /// The form is built and its handlers attached only while enq is null. Later calls just show or
    /// activate the existing form.
    /// </summary>
    public void Run()
    {
        if ((enq == null))
        {
            enq = new conv();
            enq._host = _host;
            enq.Icon = _host.Win32WindowOwner.Icon;
            // The grid edits the rules the pool threads iterate. Mono's DataGridView loses what is typed into the new
            // row of a bound grid, so the grid holds its rows itself, each with its rule in Tag, and the rules are read
            // back from the rows once an edit has ended (Mono gives the new row's values only then).
            var grid = enq.DataGridView1;
            grid.DataSource = null;
            // This makes the wait column hold int values. ReadRules reads them with "as int?", so
            // a value stored as a string would become 0.
            enq.responseWaitTime_textbox.CellTemplate.ValueType = typeof(int);
            foreach (convItem i in convItemList)
            {
                // The column order is no-BSP flag, pattern, reply, wait. This order must match the
                // cell indexes in ReadRules. The Tag keeps the rule object, so edits update that
                // same object.
                grid.Rows[grid.Rows.Add(i.isNoBSP, i.rcvText, i.resText, i.responseWaitTime)].Tag = i;
            }
            // BeginInvoke defers ReadRules until the change event has returned, rather than
            // running it inside the event.
            grid.CellValueChanged += (s, e) => grid.BeginInvoke(new MethodInvoker(() => ReadRules(grid)));
            // The deleted row is already gone from Rows, so reading the rows again drops its rule.
            grid.UserDeletedRow += (s, e) => ReadRules(grid);
            enq.covnenable.Checked = _enableConv;
            if (_channels != null)
            {
                enq.Label1.Text = _channels.Length.ToString();
            }
            else
            {
                enq.Label1.Text = "0";
            }
            enq.covnenable.Click += covnenable_click;
            enq.FormClosing += conv_FormClosing;
            enq.Button1.Click += Button1_Click;
        }
        if ((enq.Visible))
        {
            enq.Activate();
        }
        else
        {
            enq.Show(_host.Win32WindowOwner);
        }
    }

    /// <summary>
    /// Refreshes the channel list for the current cast and shows how many there are. It does
    /// nothing when no cast is current.
    /// </summary>
    private void Button1_Click(object sender, EventArgs e)
    {
        if (_host.CurrentCast != null)
        {
            _channels = _host.getLiveList(_host.CurrentCast.liveid);
            enq.Label1.Text = _channels.Length.ToString();
        }
    }

    /// <summary>
    /// Rules are read before saving so the last grid edits reach the file. Nulling enq makes the
    /// next Run build a fresh form from convItemList.
    /// </summary>
    private void conv_FormClosing(object sender, FormClosingEventArgs e)
    {
        ReadRules(enq.DataGridView1);
        SaveEnqFile(_host.ApplicationDataFolder + "\\autoresponse_setting.xml");
        enq.Dispose();
        enq = null;
    }

    /// <summary>The rules of the grid's rows, in their order: each row's rule (its Tag) takes the row's values.</summary>
    private void ReadRules(DataGridView grid)
    {
        var rules = new List<convItem>();
        foreach (DataGridViewRow row in grid.Rows)
        {
            if (row.IsNewRow) continue;
            // A row added by the user gets a new convItem stored in its Tag. Existing rows reuse
            // their rule, so each object stays tied to its row.
            var item = (convItem)(row.Tag = row.Tag ?? new convItem());
            // Only a cell value of boolean true sets the flag. Null or false clears it.
            item.isNoBSP = Equals(row.Cells[0].Value, true);
            item.rcvText = row.Cells[1].Value as string;
            item.resText = row.Cells[2].Value as string;
            // A blank or non-int wait cell gives 0, which means no delay.
            item.responseWaitTime = row.Cells[3].Value as int? ?? 0;
            rules.Add(item);
        }
        convItemList = rules;
    }

    public void covnenable_click(object sender, EventArgs e)
    {
        if (((CheckBox)sender).Checked)
        {
            _enableConv = true;
        }
        else
        {
            _enableConv = false;
        }
    }

    /// <summary>
    /// Writes an Enq root with one Items element per rule, holding option (the rule's opt),
    /// rcvText, resText and wait, followed by enableConv. LoadEnqFile reads these same names.
    /// </summary>
    public void SaveEnqFile(string pFile)
    {
        XElement xdoc = new XElement("Enq", "");
        foreach (convItem i in convItemList)
        {
            xdoc.Add(new XElement("Items", new XElement("option", i.opt), new XElement("rcvText", i.rcvText), new XElement("resText", i.resText), new XElement("wait", i.responseWaitTime)));
        }
        xdoc.Add(new XElement("enableConv", _enableConv));
        xdoc.Save(pFile);
    }

    /// <summary>
    /// When the file does not exist, the current rules and flag stay as they are.
    /// </summary>
    public void LoadEnqFile(string pFile)
    {
        XElement xdoc;
        if (System.IO.File.Exists(pFile))
        {
            xdoc = XElement.Load(pFile);

            convItemList.Clear();
            foreach (XElement el in xdoc.Elements("Items"))
            {
                // A conversion error in one Items entry skips only that entry. The rest still
                // load.
                try
                {
                    int option;
                    if (el.Elements("option") == null)
                    {
                        option = 0;
                    }
                    else
                    {
                        option = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger((string)el.Element("option"));
                    }
                    int wait;
                    if (el.Elements("wait") == null)
                    {
                        wait = 0;
                    }
                    else
                    {
                        wait = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger((string)el.Element("wait"));
                    }
                    convItemList.Add(new convItem((string)el.Element("rcvText"), (string)el.Element("resText"), option, wait));
                }
                catch (Exception ex)
                {
                }
            }

            // The flag is read through Utility.SettingBool, with false passed as its default.
            _enableConv = Utility.SettingBool((string)xdoc.Element("enableConv"), false);
        }
    }




    #region " IDisposable Support "
    /// <summary>
    /// Only records that disposal happened. No resources are released here.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!this.disposedValue)
        {
        }
        this.disposedValue = true;
    }
    #endregion

    /// <summary>
    /// Each status event replaces the channel list with the broadcasts of that status's live id.
    /// </summary>
    private void _ReceiveContentStatus(object obj, ReceiveContentStatusEventArgs e)
    {
        _channels = _host.getLiveList(e.Status.liveid);
    }

    private void _ReceiveChat(object sender, ReceiveChatEventArgs e)
    {
        // The first chat after start-up, before any status event, fetches channels for the current
        // cast.
        if (_channels == null)
        {
            _channels = _host.getLiveList(_host.CurrentCast.liveid);
        }

        var fromListedThread = false;
        foreach (broadcast ch in _channels)
        {
            if (e.Chat.Thread == ch.ms_thread)
            {
                fromListedThread = true;
                break;
            }
        }
        if (fromListedThread)
        {
            try
            {
                // Each chat gets its own work item. The wait sleep therefore blocks only that
                // item, not the event source, and replies to different chats may interleave.
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(delegate
                    {
                        // Chats with Premium 3 are never answered.
                        if ((_enableConv & !(e.Chat.Premium == 3)))
                        {
                            // Rules are not stopped at the first hit: every rule that matches
                            // posts its own reply, in list order.
                            foreach (convItem i in convItemList)
                            {
                                if ((!string.IsNullOrEmpty(i.rcvText) & !string.IsNullOrEmpty(i.resText)))
                                {
                                    // Rules flagged isNoBSP skip chats whose Premium is 6 or 7.
                                    if (!((((e.Chat.Premium == 6) | (e.Chat.Premium == 7)) & (i.isNoBSP))))
                                    {
                                        try
                                        {
                                            // The pattern is wrapped in parentheses, so group 1 is
                                            // the whole match and the user's groups start at 2.
                                            // For example, pattern "hi (\w+)" on "hi bob" gives
                                            // $1; = "hi bob" and $2; = "bob". An invalid pattern
                                            // throws and is reported by the catch below.
                                            var match = System.Text.RegularExpressions.Regex.Match(Utility.TrimSpace(e.Chat.Message), "(" + i.rcvText + ")", System.Text.RegularExpressions.RegexOptions.Singleline);
                                            if (match.Success)
                                            {
                                                string reply = i.resText;
                                                // Only the first parenthesised part of the reply is
                                                // treated as a choice, and only when the reply
                                                // contains '|'. For example, "(yes|no) $nickname"
                                                // becomes "yes $nickname" or "no $nickname". Because
                                                // the match is lazy, it stops at the first ')'.
                                                if (i.resText.Contains("|"))
                                                {
                                                    string[] options;
                                                    var choiceMatch = System.Text.RegularExpressions.Regex.Match(i.resText, @"\((.+?)\)", System.Text.RegularExpressions.RegexOptions.Singleline);
                                                    if ((choiceMatch.Success))
                                                    {
                                                        var choices = choiceMatch.Groups[1].Value;
                                                        var choiceText = choiceMatch.Groups[0].Value;
                                                        options = choices.Split('|');

                                                        var randomNumber = new Random().Next(options.Length);
                                                        reply = reply.Replace(choiceText, options[randomNumber]);
                                                    }
                                                }
                                                if ((e.Chat.userinfo != null))
                                                {
                                                    reply = reply.Replace("$nickname", e.Chat.userinfo.CharaName);
                                                }
                                                if ((e.Chat.cast != null))
                                                {
                                                    reply = reply.Replace("$stand", e.Chat.cast.standing);
                                                }
                                                reply = reply.Replace("$no", e.Chat.No.ToString());
                                                reply = reply.Replace("$msg", e.Chat.Message);
                                                reply = reply.Replace("$time", Microsoft.VisualBasic.DateAndTime.Now.ToString("h時m分s秒"));
                                                reply = reply.Replace("$date", Microsoft.VisualBasic.DateAndTime.Now.ToString("yyyy年M月d日"));
                                                reply = reply.Replace("$version",_host.ApplicationName +" "+ _host.ApplicationVersion);
                                                // Because of the wrapping parentheses, a successful
                                                // match always has at least two groups. Each "$n;"
                                                // is replaced by group n.
                                                if (match.Groups.Count >= 2)
                                                {
                                                    var loopTo = (match.Groups.Count -1);
                                                    for (var cnt = 1; cnt <= loopTo; cnt++)
                                                    {
                                                        reply = reply.Replace("$" + cnt + ";", match.Groups[cnt].Value);
                                                    }
                                                }
                                                // The reply is handed to Utility.DoInvoke together
                                                // with the form instead of being set directly, since
                                                // this code runs on a pool thread.
                                                if (enq != null)
                                                {
                                                    Utility.DoInvoke(new System.Windows.Forms.MethodInvoker(delegate
                                                        {
                                                            enq.enqTitle.Text = reply;
                                                        }), enq);
                                                }
                                                // The reply is shown in the form even when posting
                                                // is not allowed. Only the post depends on
                                                // CanPostOwnerComment.
                                                if ((_host.CanPostOwnerComment))
                                                {
                                                    // The wait is in milliseconds: 1500 delays the post
                                                    // by 1.5 seconds. It also delays the remaining rules
                                                    // for this chat.
                                                    if (i.responseWaitTime > 0)
                                                    {
                                                        //レスポンスを待つ
                                                        System.Threading.Thread.Sleep(i.responseWaitTime);
                                                    }
                                                    _host.PostOwnerComment(reply, "", "");
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // The error line names the pattern of the rule that
                                            // failed.
                                            _host.AddChat(new chat(0, "簡易自動応答プラグイン:" + i.rcvText + "でエラーです", e.Chat.cast));
                                        }
                                    }
                                }
                            }
                        }
                    }));
            }
            catch (Exception ex)
            {
            }
        }
    }

    public IPluginHost host
    {
        get
        {
            return _host;
        }
        set
        {
            _host = value;
            // The settings are loaded before subscribing, so the first chat already sees the
            // loaded rules and flag.
            LoadEnqFile(_host.ApplicationDataFolder + "\\autoresponse_setting.xml");
            _host.ReceiveChat += _ReceiveChat;
            _host.ReceiveContentStatus += _ReceiveContentStatus;
        }
    }

    /// <summary>
    /// True exactly while automatic replies are enabled.
    /// </summary>
    public bool IsAlive
    {
        get
        {
            return _enableConv;
        }
    }
}
