/*
 * Builds the broadcast-detail side of the chat grid: an HTML page of broadcast details and market
 * items for the `mb` window's browser, plus grid tooltips and comment search and selection over
 * `_chats`. It also stores and restores the order, visibility and font of the info panels as XML,
 * and applies colours from `_styleSetting`. Panel opening and hiding only set `_state` and start
 * `statusPanelTimer` at a chosen interval. Names and icons are fetched in the background:
 * `addImageGetter` fills `_thumbQueue` under a lock, and the `getImage` timer callback takes at
 * most one item per tick under a named mutex.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace nicoView2
{
    using System;
    using System.Collections.Concurrent;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;
    using valrodexPlugin2;
    using GartaRex;
    using nicoviewLink;

    /// <summary>
    /// リストビューだった頃の名残
    /// </summary>
    public partial class ChatGridView : UserControl
    {
        #region 放送詳細・購入画面
        /// <summary>
        /// 放送詳細と購入リンクを表示する
        /// 放送者側にはここから購入できるみたい
        /// </summary>
        /// <param name="newItems">新着</param>
        public void dispCastText(broadcast cast, ichibaItem[] newItems)
        {
            // Nothing is shown without a broadcast, and a null `newItems` becomes an empty array
            // so the later `Length` and `Contains` calls on it always work.
            if (cast == null) return;
            if (newItems == null) newItems = new ichibaItem[] { };
            // `mb` is the detail window reused for this page; until it exists there is nowhere to
            // draw, so the call is dropped.
            if (this.mb == null) return;//初期化前
            // If `checkScreenPosition` reports the window off every screen, it is moved to the
            // origin so the page opens where it can be seen.
            if (!Utility.checkScreenPosition(this.mb))
            {//画面外だったら戻す
                this.mb.Location = new Point(0, 0);
            }

            // The same window is reused for other content, so its `CMpanel` is hidden and its
            // title replaced before the page is loaded.
            this.mb.CMpanel.Visible = false;
            this.mb.Text = "放送詳細・市場";
            // The whole page is assembled as one string and handed to the browser through
            // `DocumentText` at the end.
            StringBuilder sb = new StringBuilder();
            // The head loads the market stylesheet and scripts so the item tags from
            // `getIchibaItemTag` render. The inline styles give the detail box a 200px scrolling
            // area, float the section labels and colour links for the dark body.
            sb.AppendLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">");
            sb.AppendLine("<html xmlns=\"http://www.w3.org/1999/xhtml\" xml:lang=\"ja\" lang=\"ja\">");
            sb.AppendLine("<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=uft-8\" />");
            sb.AppendLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"http://ichiba.nicovideo.jp/stylesheets/blogparts.css?rev=20120606\" media=\"screen,tv\" />");
            sb.AppendLine("<script src=\"http://ichiba.nicovideo.jp/javascripts/prototype.js?rev=20090406\" type=\"text/javascript\" charset=\"utf-8\"></script>");
            sb.AppendLine("<script src=\"http://ichiba.nicovideo.jp/javascripts/ichibaweb.js?rev=20111222\" type=\"text/javascript\" charset=\"utf-8\"></script>");
            sb.AppendLine("<style type=\"text/css\">");
            sb.AppendLine("<!--");
            sb.AppendLine(".scr { clear:both;");
            sb.AppendLine("  overflow: scroll;   /* スクロール表示 */ ");
            sb.AppendLine("  height: 200px;");
            sb.AppendLine("  background-color: white;");
            sb.AppendLine("  color: black;");
            sb.AppendLine("}");
            sb.AppendLine(".head { float:left; font-weight:bolder; font-size:12pt;  width:auto; }");
            sb.AppendLine(".asoc { float:left; color:#b0c4de; font-size:10pt }");
            sb.AppendLine("a:link { color:lightblue; }");
            sb.AppendLine("a:visited { color:gray; }");
            sb.AppendLine("a:hover { color:pink; }");
            sb.AppendLine("-->");
            sb.AppendLine("</style>");
            sb.AppendLine("</head><body style=\"background-color: #404040; color: #ffffff; padding: 0 0 0 0; \" >");
            //放送詳細
            sb.AppendFormat("<div class=\"head\">放送詳細</div>");
            sb.AppendLine("<div class=\"scr\">");
            // Master name, live id and title are HTML-encoded before going into the page, joined
            // as name/id-title above a rule.
            sb.AppendFormat("{0}/{1}-{2}<hr>", System.Net.WebUtility.HtmlEncode(cast.MasterName), System.Net.WebUtility.HtmlEncode(cast.liveid), System.Net.WebUtility.HtmlEncode(cast.title));
            sb.AppendLine(cast.stream_description);
            sb.AppendLine("</div>");
            //市場
            int count = 0;
            // The market section appears only when the broadcast itself lists items; new items
            // alone produce nothing.
            if ((cast.ichiba != null) && (cast.ichiba.Length > 0))
            {
                sb.AppendLine("<div class=\"head\">市場</div>　製品名をクリックで購入できます");
                sb.AppendLine("<table style=\"clear:both; background-color: #ffffff;\">");
                // New items come first in their own rows; with none, a single row is opened for
                // the registered items.
                if (0 < newItems.Length)
                {//新着市場品
                    sb.AppendLine("<tr >");
                    foreach (ichibaItem it in newItems)
                    {
                        sb.AppendLine("<td>");
                        sb.AppendLine(Utility.getIchibaItemTag(it.Code));
                        sb.AppendLine("</td>");
                        count++;
                        // After every fifth cell the row is closed and `count` restarts. For
                        // example, seven new items give five cells, a closing tag, then two more
                        // cells.
                        if (5 <= count)
                        {
                            sb.AppendLine("</tr>");
                            count = 0;
                        }
                    }
                    // Closes a partly filled row of new items.
                    if (count != 0) { sb.AppendLine("</tr>"); }
                }
                else
                {
                    sb.AppendLine("<tr>");
                }
                //登録市場品
                foreach (ichibaItem it in cast.ichiba)
                {
                    // Items already shown among the new ones are skipped so each appears once. The
                    // check uses the default equality of `ichibaItem` through LINQ `Contains`.
                    if (newItems.Contains(it)) continue;
                    sb.AppendLine("<td>");
                    sb.AppendLine(Utility.getIchibaItemTag(it.Code));
                    sb.AppendLine("</td>");
                    count++;
                    if (5 <= count)
                    {//５列表示だったら改行
                        sb.AppendLine("</tr>");
                        count = 0;
                    }
                }
                // Closes the last partly filled row, e.g. after three cells when `count` is 3.
                if (count != 0) { sb.AppendLine("</tr>"); }
                sb.AppendLine("</table>");
                // An impression-counter script and its noscript image follow the item table.
                sb.AppendLine("<script type=\"text/javascript\" src=\"http://www.assoc-amazon.jp/s/impression-counter?tag=niconicoitem-22&o=9\"></script>");
                sb.AppendLine("<noscript><img src=\"http://www.assoc-amazon.jp/s/noscript?tag=niconicoitem-22\" alt=\"\" /></noscript>");
            }
            sb.Append("</body></html>");
            // Assigning `DocumentText` replaces whatever page the browser showed before.
            this.mb.webBrowser1.DocumentText = sb.ToString();
            //表示＆フォーカス移動
            Utility.DoInvoke(new MethodInvoker(() =>
            {
                // The window is forced to the top; the first call shows it with this control as
                // owner, and later calls only activate it.
                this.mb.TopMost = true;
                if (!this.mb.Visible)
                {
                    this.mb.Show(this);
                }
                else
                {
                    this.mb.Activate();
                }
            }), this);
        }
        #endregion
        #region 放送者情報パネル
        /// <summary>
        /// Opens the info panel if it is hidden or hiding. With at least one filtered thread, it
        /// then raises `OnAlertConfigure` with the community id, master, community name, level,
        /// community-only flag and icon URL of the first thread.
        /// </summary>
        private void castinfo_icon_Click(object sender, EventArgs e)
        {
            if ((this._state == PanelState.Hiding) || (this._state == PanelState.Hidden)) this.ShowPanel();
            if (this.FilterThreads.Count != 0)
            {
                this.OnAlertConfigure(new CommuninyInfoEventArgs(this.FilterThreads[0].default_community, this.FilterThreads[0].MasterName, this.FilterThreads[0].CommunityName, this.FilterThreads[0].CommunityLevel, this.FilterThreads[0].CommunityOnly, this.FilterThreads[0].IconUrl));
            }
        }

        /// <summary>
        /// コメントのツールチップ表示
        /// </summary>
        private void bufferedDataGridView1_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // Tooltips are built only when enabled in settings. Rows outside `_chats`, including
            // header row -1, get none.
            if (!this._setting.CommentUseToolTip) return;
            if ((e.RowIndex < 0) || (this._chats.Count <= e.RowIndex)) return;
            chat item = this.getChat(e.RowIndex);
            string idText = "";
            string profName, charaName;
            StringBuilder sb = new StringBuilder();
            // Column 20 gets its own attribute tooltip and returns early, so the ID and message
            // text below are never added for it.
            if (e.ColumnIndex == 20)
            {//属性
                // Country lookup is skipped for empty locales, locales containing "jp" and BSP
                // comments. A two-letter locale is used as is; a longer one is cut from index 3,
                // e.g. "xx-yy" gives "yy".
                if (!string.IsNullOrEmpty(item.locale) && !item.locale.Contains("jp") && !item.IsBSP)
                {
                    countrycode country = Utility.getCountryName(item.locale.Length == 2 ? item.locale : item.locale.Substring(3));
                    if (country != null)
                    {
                        sb.AppendLine("国:" + country.name + "/" + country.name_japanes);
                    }
                }
                // A `commentCount` of exactly 1 marks the user's first comment.
                if (item.commentCount == 1)
                {
                    sb.AppendLine("初コメ");
                }
                // The two switches read `Premium` separately, so one value can add two lines. 9
                // gives premium and iPhone, 25 gives premium and iPod, 8 and 24 give only the
                // device, 0 gives general, and any other value adds nothing here.
                switch (item.Premium)
                {
                    case 0:
                        sb.AppendLine("一般");
                        break;
                    case 1:
                    case 9:
                    case 25:
                        sb.AppendLine("プレミアム");
                        break;
                }
                switch (item.Premium)
                {
                    case 8:
                    case 9:
                        sb.AppendLine("iPhone");
                        break;
                    case 24:
                    case 25:
                        sb.AppendLine("iPod");
                        break;
                }
                // The mail field is copied into the tooltip only when it contains one of the three
                // carrier substrings; all three branches add the same line.
                if (!string.IsNullOrEmpty(item.Mail))
                {//携帯
                    if (item.Mail.Contains("docomo"))
                    {
                        sb.AppendLine(item.Mail);
                    }
                    else if (item.Mail.Contains("softbank"))
                    {
                        sb.AppendLine(item.Mail);
                    }
                    else if (item.Mail.Contains("au"))
                    {
                        sb.AppendLine(item.Mail);
                    }
                }
                e.ToolTipText = sb.ToString();
                return;
            }
            // With `userinfo` the names come from it and its flags are listed. Without it, the
            // chat's own profile and nick names are used.
            if (item.userinfo != null)
            {
                profName = item.userinfo.DisplayName;
                charaName = item.userinfo.CharaName;
                // `status` and `force` are bit sets tested flag by flag, so several of these lines
                // can appear together.
                if ((item.userinfo.status & UserStatus.Owner) == UserStatus.Owner)
                {
                    sb.AppendLine("あなたが変更しました");
                }
                if ((item.userinfo.status & UserStatus.User) == UserStatus.User)
                {
                    sb.AppendLine("リスナーがコテハンを変更しました");
                }
                if ((item.userinfo.force & 1) == 1)
                {
                    sb.AppendLine("棒読み対象です");
                }
                if ((item.userinfo.force & 2) == 2)
                {
                    sb.AppendLine("運営コマンド代行できます");
                }
                // A negative NG score is explained unless the setting that turns off score
                // colouring is on.
                if (item.score < 0 && !this._setting.NoNGShareLevelColor)
                {
                    sb.AppendFormat("線がついているのはNGスコア識別機能です score={0}\n", item.score);
                }
                // Column 4 with stored handles shows only the newline-joined handle list. It
                // returns early, so the flag lines gathered in `sb` are dropped.
                if (e.ColumnIndex == 4 && item.userinfo.ListenCastHandle != null && item.userinfo.ListenCastHandle.Length != 0)
                {//コテハン一覧
                    foreach (string handle in item.userinfo.ListenCastHandle)
                    {
                        if (!string.IsNullOrEmpty(idText)) idText += "\n";
                        idText += handle;
                    }
                    e.ToolTipText = "コテ一覧\n" + idText;
                    return;
                }
            }
            else
            {
                profName = item.ProfName;
                charaName = item.NickName;
            }
            // Missing names become empty so the ID line formats without null gaps.
            if (profName == null) profName = "";
            if (charaName == null) charaName = "";
            // Anonymous comments leave out the profile name, since only the ID and handle apply.
            if (item.Anonymity)
            {
                idText = string.Format("ID:{0} コテハン:{1}", item.UserId, charaName);
            }
            else
            {
                idText = string.Format("ID:{0} プロフィール:{1} コテハン:{2}", item.UserId, profName, charaName);
            }
            string anchorText = "";
            // Anchor lookup runs for ordinary listener comments only. The message must start with
            // optional ">>" and digits, e.g. ">>12 hi" or "12 hi", both giving 12.
            if (!item.IsBSP && !item.IsCaster)
            {//アンカー先のコメント
                Match m = Regex.Match(item.Message, "^(>>|)(\\d+)(|>)", RegexOptions.Singleline);
                if (m.Success)
                {
                    try
                    {
                        int searchno;
                        // `\d` in .NET also matches full-width digits, so `StrConv` with `Narrow`
                        // converts them to ASCII before `int.TryParse`; "１２" becomes 12.
                        if (int.TryParse(Microsoft.VisualBasic.Strings.StrConv(m.Groups[2].Value, Microsoft.VisualBasic.VbStrConv.Narrow, 0), out searchno))
                        {
                            // Every chat with the anchored number is collected and the first one
                            // is quoted. Errors are written to the console, and the tooltip is
                            // then built without an anchor.
                            chat[] found = this._chats.AsParallel().Where(c => c.No == searchno).OrderByDescending(c => c.No).ToArray();
                            if (found.Length != 0)
                            {
                                anchorText = string.Format("no.{0} {1}:{2}\n↑\n", found[0].No, found[0].userinfo != null ? found[0].userinfo.CharaName : found[0].NickName, found[0].Message);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
            // Final layout: the anchored comment and arrow, the ID line, mail, message, then the
            // flag lines from `sb`.
            e.ToolTipText = string.Format("{4}{0}\n{1}\n{2}\n{3}", idText, item.Mail, item.Message, sb.ToString(), anchorText);
        }

        /// <summary>
        /// Opens the panel if needed. When the elapsed-time label reads "終了", clicking it sets the
        /// first thread's `ended_time` to 0.
        /// </summary>
        private void castinfo_pasttime_Click(object sender, EventArgs e)
        {
            if ((this._state == PanelState.Hiding) || (this._state == PanelState.Hidden)) this.ShowPanel();
            if (this.FilterThreads.Count == 0) return;
            if (this.castinfo_pasttime.Text == "終了")
            {
                this.FilterThreads[0].ended_time = 0;
            }
        }

        /// <summary>
        /// タグ一覧を表示する
        /// </summary>
        private void Label70_MouseEnter(object sender, EventArgs e)
        {
            // Needs a filtered thread with a non-empty tag string.
            if (this.FilterThreads.Count == 0) return;
            if (string.IsNullOrEmpty(this.FilterThreads[0].tags)) return;
            this.Label70.Text = "タグ";
            ContextMenuStrip menu = new ContextMenuStrip();
            // Tags are split on single spaces; empty pieces from doubled spaces are skipped.
            foreach (string tag in this.FilterThreads[0].tags.Split(new char[] { ' ' }))
            {
                if (!string.IsNullOrEmpty(tag))
                {
                    menu.Items.Add(tag);
                }
            }
            // The cursor's screen position is converted to this control's coordinates so the menu
            // opens under the mouse. The label keeps reading "タグ" until the mouse leaves.
            menu.Show(this, this.PointToClient(Cursor.Position));
        }

        private void Label70_MouseLeave(object sender, EventArgs e)
        {
            this.Label70.Text = "タイトル";
        }

        #endregion

        #region 検索
        /// <summary>
        /// リスト内のコメント検索
        /// </summary>
        /// <param name="thread">スレッド</param>
        /// <param name="no">コメント番号</param>
        /// <returns>検索成功したらチャット</returns>
        public chat searchChat(string thread, int no)
        {
            // The search runs only when `thread` matches the `ms_thread` of a filtered broadcast.
            // It returns the first chat in `_chats` with that number, otherwise null.
            bool exist = false;
            //現在表示しているスレッド中か確認
            foreach (broadcast cas in FilterThreads)
            {
                if (cas.ms_thread == thread)
                {
                    exist = true;
                    break;
                }
            }
            if (exist)
            {
                for (int i = 0; i < _chats.Count(); i++)
                {
                    if ((_chats[i].No == no))
                    {
                        return _chats[i];
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Selects a chat only if its thread is currently shown and it is found in `_chats`;
        /// otherwise it returns false.
        /// </summary>
        public bool selectChat(chat chat)
        {
            bool exist = false;
            int rownum = -1;
            //現在表示しているスレッド中か確認
            foreach (broadcast cas in FilterThreads)
            {
                if (cas.ms_thread == chat.Thread)
                {
                    exist = true;
                    break;
                }
            }
            if (exist)
            {
                rownum = _chats.IndexOf(chat);
                if (rownum < 0)
                {
                    return false;
                }
                // In `AddMode` the grid rows run opposite to `_chats`, so the index is mirrored.
                // With 10 chats, index 2 becomes row 7.
                if (_setting.AddMode) rownum = _chats.Count - rownum - 1;
                // The row is scrolled into view first, then the selection is cleared and set so
                // only this row stays selected.
                this.bufferedDataGridView1.FirstDisplayedScrollingRowIndex = rownum;
                // Mono keeps the row selected before, even with MultiSelect off
                this.bufferedDataGridView1.ClearSelection();
                this.bufferedDataGridView1.Rows[rownum].Selected = true;
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Returns false at once when only current comments are wanted but no broadcast is
        /// filtered.
        /// </summary>
        public bool findChat(string message, bool currentonly, bool next)
        {
            //放送してないのに現在表示
            if ((this.FilterThreads.Count == 0) & currentonly)
                return false;
            int searchpos;
            // "Next" resumes one past `_savepos` with the stored search text and ignores
            // `message`. A fresh search starts at 0 and stores `message`. For example, `_savepos`
            // 4 resumes at index 5.
            if (next)
            {//次を検索
                searchpos = this._savepos + 1;
            }
            else
            {//最初から検索
                searchpos = 0;
                this._savefindChat = message;
            }
            // Scans `_chats` in list order, not grid row order. `_savepos` is updated before
            // `selectChat`, so a match in a thread not shown returns false but a later "next"
            // still moves past it.
            for (int i = searchpos; i < _chats.Count; i++)
            {
                if (_chats[i].Message.Contains(this._savefindChat))
                {
                    this._saveThread = 0;
                    this._savepos = i;
                    return selectChat(_chats[i]);
                }
            }
            return false;
        }

        #region 色設定
        /// <summary>
        /// コントロールごとに色設定を反映
        /// </summary>
        public void setColor()
        {
            // Nothing is recoloured while the style setting is off. Each colour string goes
            // through `TryColor` before being applied.
            if (!this._styleSetting.enable) return;
            this.BackColor = Utility.TryColor(this._styleSetting.Color_form_back);
            this.ForeColor = Utility.TryColor(this._styleSetting.Color_form_fore);
            this.castInfoPanel.BackColor = Utility.TryColor(this._styleSetting.Color_info_back);
            this.castInfoPanel.Panel1.BackColor = Utility.TryColor(this._styleSetting.Color_info_back);
            this.castInfoPanel.Panel2.BackColor = Utility.TryColor(this._styleSetting.Color_info_back);
            this.castInfoPanel.ForeColor = Utility.TryColor(this._styleSetting.Color_info_fore);
            // The three link labels share one active-link colour and one normal link colour.
            this.castinfo_title.ActiveLinkColor = Utility.TryColor(this._styleSetting.Color_ActiveLink);
            this.castinfo_comuName.ActiveLinkColor = Utility.TryColor(this._styleSetting.Color_ActiveLink);
            this.castinfo_caster.ActiveLinkColor = Utility.TryColor(this._styleSetting.Color_ActiveLink);
            this.castinfo_title.LinkColor = Utility.TryColor(this._styleSetting.Color_Linked);
            this.castinfo_comuName.LinkColor = Utility.TryColor(this._styleSetting.Color_Linked);
            this.castinfo_caster.LinkColor = Utility.TryColor(this._styleSetting.Color_Linked);
            //情報パネル
            this.castinfo_info.ForeColor = Utility.TryColor(this._styleSetting.Color_Status);
            this.castinfo_info2.ForeColor = Utility.TryColor(this._styleSetting.Color_Status);
            this.castinfo_pasttime_Label.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_commentSpeed_Label.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_commentSpeed_Unit.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_ActiveUser_Label.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_ActiveUser_Unit.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.Label58.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_comment_Label.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_comment_Unit.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_commentPerMin_Label.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_commentPerMin_Unit.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_seet_Label.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_listener_Label.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_listener_Unit.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_listenerPerMin_Label.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_listenerPerMin_Unit.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.Label68.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.Label69.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.Label70.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_WatchCount_Unit.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_WatchCount_Label.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_CommentCount_Label.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_CommentCount_Unit.ForeColor = Utility.TryColor(this._styleSetting.Color_infolabel_fore);
            this.castinfo_ActiveUser.ForeColor = Utility.TryColor(this._styleSetting.Color_info_fore);
            this.castinfo_caster.ForeColor = Utility.TryColor(this._styleSetting.Color_info_fore);
            this.castinfo_comment.ForeColor = Utility.TryColor(this._styleSetting.Color_info_fore);
            this.castinfo_CommentCount.ForeColor = Utility.TryColor(this._styleSetting.Color_info_fore);
            this.castinfo_commentPerMin.ForeColor = Utility.TryColor(this._styleSetting.Color_info_fore);
            this.castinfo_commentSpeed.ForeColor = Utility.TryColor(this._styleSetting.Color_info_fore);
            this.castinfo_comuName.ForeColor = Utility.TryColor(this._styleSetting.Color_info_fore);
            this.castinfo_listener.ForeColor = Utility.TryColor(this._styleSetting.Color_info_fore);
            this.castinfo_listenerPerMin.ForeColor = Utility.TryColor(this._styleSetting.Color_info_fore);
            this.castinfo_pasttime.ForeColor = Utility.TryColor(this._styleSetting.Color_info_fore);
            this.castinfo_seet.ForeColor = Utility.TryColor(this._styleSetting.Color_info_fore);
            this.castinfo_start.ForeColor = Utility.TryColor(this._styleSetting.Color_info_fore);
            this.castinfo_title.ForeColor = Utility.TryColor(this._styleSetting.Color_info_fore);
            this.castinfo_WatchCount.ForeColor = Utility.TryColor(this._styleSetting.Color_info_fore);
        }
        #endregion
        #region 放送者情報変更
        /// <summary>
        /// パネルを初期の並び順にする
        /// </summary>
        public void resetCastInfo()
        {
            // The twelve panel names in this array set the default order.
            string[] pn = new string[] { "panel1", "panel2", "panel7", "panel10", "panel3", "panel5", "panel8", "panel11", "panel4", "panel6", "panel9", "panel12" };
            foreach (string name in pn)
            {
                // Each panel is made visible again before being placed.
                this.flowLayoutPanel1.Controls[name].Visible = true;
                Panel p = (Panel)this.flowLayoutPanel1.Controls[name];
                if (_setting.info_font != null)
                {//フォントにする (例外時が多い..)
                    foreach (Control c in this.flowLayoutPanel1.Controls[name].Controls)
                    {
                        // Only value labels get the custom font: exact `Label` type, with names
                        // containing neither "abel" nor "Unit". The "abel" test catches both
                        // "Label" and "label" names.
                        if (!c.Name.Contains("abel") && !c.Name.Contains("Unit") && c.GetType().Name == "Label")
                        {
                            ((Label)c).Font = _setting.info_font;
                        }
                    }
                }
                // Adding a control that is already in the collection moves it to the end. Doing
                // this in array order rebuilds the default sequence.
                this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel1.Controls[name]);
            }
        }
        /// <summary>
        /// 放送時情報の順序や表示非表示パネルからメモリ設定を取得する
        /// </summary>
        /// <returns></returns>
        public XElement getCastInfo()
        {
            // Writes one `panel` element per direct child of exact type `Panel`, in the current
            // collection order.
            XElement setTag = new XElement("castinfoLabel");
            int seq = 0;
            foreach (Control c in this.flowLayoutPanel1.Controls)
            {
                if (c.GetType() == typeof(Panel))
                {
                    Panel p = (Panel)c;
                    seq++;
                    // `seq` counts from 1, `visible` is written from the bool as "true" or
                    // "false", and the panel's `Tag` text becomes the element content, so each
                    // panel needs a `Tag`.
                    setTag.Add(new XElement("panel", new XAttribute("name", p.Name), new XAttribute("visible", p.Visible), new XAttribute("seq", seq), p.Tag.ToString()));
                }
            }
            return setTag;
        }

        /// <summary>
        /// The comment-count label's font stands in for the font of all info values.
        /// </summary>
        public Font castInfoFont
        {
            get { return this.castinfo_CommentCount.Font; }
        }
        /// <summary>
        /// 放送時情報のパネルの順序や非表示を設定する
        /// </summary>
        /// <param name="xmldoc">casterInfo.xmlで保存した順序や表示非表示情報</param>
        public void setCastInfo(XElement xmldoc)
        {
            // Elements are applied in document order and `seq` is not read; the order of the XML
            // alone decides placement. Panels missing from the XML stay ahead of the ones moved
            // here.
            foreach (XElement xe in xmldoc.Elements("panel"))
            {
                Panel p = (Panel)this.flowLayoutPanel1.Controls[xe.Attribute("name").Value];
                if (xe.Attribute("visible") != null)
                {
                    // Visibility changes only when the attribute exists, and only the exact text
                    // "true" makes a panel visible, matching what `getCastInfo` writes.
                    p.Visible = xe.Attribute("visible").Value == "true";
                }
                if (_setting.info_font != null)
                {//フォントにする (例外時が多い..)
                    foreach (Control c in this.flowLayoutPanel1.Controls[xe.Attribute("name").Value].Controls)
                    {
                        if (!c.Name.Contains("abel") && !c.Name.Contains("Unit") && c.GetType().Name == "Label")
                        {
                            ((Label)c).Font = _setting.info_font;
                        }
                    }
                }
                // Re-adding moves the panel to the end of the flow, so the saved order is rebuilt
                // one element at a time.
                this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel1.Controls[xe.Attribute("name").Value]);
            }
        }
        #endregion

        #region 内部処理
        //ユーザコメント一覧表示関連　--------------------------

        private void SplitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // A manual drag records the new split and clears `mousebtn`, so the next programmatic
            // move is treated as a restore.
            if (this.mousebtn)
            {//手動でスライドさせた
                this._splitterDistance = e.SplitX;
                this.mousebtn = false;
            }
            else
            {//水平にしたときは戻す
                // Other moves restore the remembered split unless the window is being moved. A
                // distance wider than the control is halved from the width, e.g. width 600 with
                // distance 800 gives 300.
                if (!windowMove)
                {
                    if (this._splitterDistance > this.Width) this._splitterDistance = this.Width / 2;//超えてたら止める
                    try
                    {
                        // Out-of-range distances make the setter throw; that exception is ignored
                        // so layout changes cannot break the control.
                        castInfoPanel.SplitterDistance = this._splitterDistance;
                    }
                    catch { }
                }
            }
        }

        void bufferedDataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            // With a wall image the whole grid is invalidated on scroll, so the background is
            // redrawn everywhere and not only in the scrolled strip.
            if (this.bufferedDataGridView1.wallImageEnable)
            {
                this.bufferedDataGridView1.Invalidate();
            }
        }

        private void ChatGridView_Load(object sender, EventArgs e)
        {
            string apPath;
            try
            {
                // The placeholder icon is loaded from the assembly folder on the thread pool. A
                // failure in getting the path is ignored.
                apPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                ThreadPool.QueueUserWorkItem(new WaitCallback((object obj) =>
                {
                    //サムネイル取得してみる
                    noImage = checkLoad(Path.Combine(apPath, "noimageicon.png"));
                }));
            }
            catch
            {
            }
            //サムネイル取得時間
            var tcb = new TimerCallback(getImage);
            // `getImage` first runs after 10 seconds and then every second.
            this.getImageTimer = new System.Threading.Timer(tcb, null, 10000, 1000);
        }

        /// <summary>
        /// グリッド上部を上げるメニュー変更
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The menu item's text is parsed as the minimum number of info lines, so non-numeric
            // text throws. The panel is then hidden through the timer at 10 ms steps.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            this._setting.MinCastInfoLines = int.Parse(item.Text);
            this._state = PanelState.Hiding;
            this.statusPanelTimer.Interval = 10;
            this.statusPanelTimer.Enabled = true;
        }


        //名前とかサムネ関連 ------------------------------------------

        /// <summary>
        /// 名前とかサムネ取得の格納キュー
        /// </summary>
        public void addImageGetter(GartaRex.broadcast c, UserInfo u)
        {
            // `ClearQueue` disables the grid, so requests stop being queued from then on.
            if (!this.bufferedDataGridView1.Enabled) return;
            //キューの中に同一・今読み込んでいるものがあったら追加しない
            if (this._thumbQueue.Contains(new nameGetterItem(c, u)))
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(u.userid))
            {//IDがなければ追加しない
                return;
            }
            // The queue is locked because `getImage` dequeues from a timer thread.
            lock (this._thumbQueue)
            { this._thumbQueue.Enqueue(new nameGetterItem(c, u)); }
            ShowInfo2($"名前取得 のこり{_thumbQueue.Count}人 +1");
        }
        /// <summary>
        /// 追加予定キューを空にする
        /// </summary>
        public void ClearQueue()
        {
            // Disabling the grid first stops `addImageGetter` from refilling the queue while it is
            // cleared.
            this.bufferedDataGridView1.Enabled = false;
            this._thumbQueue.Clear();
        }
        /// <summary>
        /// サムネとか名前取得
        /// </summary>
        void getImage(Object state)
        {
            if (this.FilterThreads.Count == 0) return;
            string lastId = "";
            // The mutex is named after the control. `WaitOne(0)` returns at once, so a tick that
            // comes while an earlier one is still working or sleeping simply skips.
            string mutexStr = "ImageGetter" + this.Name;
            if (this.dataMtx == null) this.dataMtx = new System.Threading.Mutex(false, mutexStr);
            // The thumbnail size is the thumbnail column's width, or 0 when there is no such
            // column.
            int iconSize=this.bufferedDataGridView1.Columns["thum_ImageColumn"] != null ?
                this.bufferedDataGridView1.Columns["thum_ImageColumn"].Width:0;
            // This returns before the `try`, so a mutex that was not acquired is never released.
            // Returns inside the `try` still release it in `finally`.
            if (!dataMtx.WaitOne(0, false)) return;
            try
            {
                //放送してないと抜ける
                if (this.FilterThreads.Count == 0) return;
                //Que無いと抜ける
                if (this._thumbQueue.Count == 0) return;
                nameGetterItem item = null;
                lock (this._thumbQueue)
                {
                    item = this._thumbQueue.Dequeue();
                }
                if (lastId != item.user.userid)
                {
                    lastId = item.user.userid;
                    // A fresh `UserInfo` with the user's id, the community and the live id
                    // receives the fetched data; the queued user object is updated from it
                    // afterwards.
                    UserInfo fetched = new UserInfo(item.user.userid, item.cast.default_community, item.cast.liveid);
                    // The remaining count adds one for the item being processed now.
                    ShowInfo2($"名前取得 のこり{_thumbQueue.Count + 1}人");
                    Utility.printDebug("サムネ取得あと{0} {1} {2}", _thumbQueue.Count, this.getImageCount, fetched.userid);
                    // A fetch happens only when the icon URL is missing, or when auto-naming is on
                    // and no display name is known.
                    if (string.IsNullOrEmpty(item.user.IconUrl) || (this._setting.NameAutoGet && string.IsNullOrEmpty(item.user.DisplayName)))
                    {//アイコンのURLがない
                        if (Utility.getMemberName(fetched))
                        {
                            if (this._setting.BroadCasterMode && item.cast.is_owner == 1)
                            {
                                // Membership is checked only in broadcaster mode for broadcasts
                                // this account owns.
                                Utility.check_isMember(fetched);
                            }
                            if (this._setting.NameAutoGet)
                            {
                                // The handle is replaced only for users marked `自動取得` or with
                                // status 0. Both end with `名前取得` set and `自動取得` cleared, and any
                                // other status keeps its handle.
                                if (item.user.status.HasFlag(UserStatus.自動取得))
                                {//まだ二回目名前取得
                                    item.user.status &= ~UserStatus.自動取得;
                                    item.user.status |= UserStatus.名前取得;
                                    item.user.CharaName = fetched.CharaName;
                                }
                                else if (item.user.status == 0)
                                {//初回なので名前設定、コメ同期して設定  
                                    item.user.status |= UserStatus.名前取得;
                                    item.user.CharaName = fetched.CharaName;
                                }
                            }
                            // Display name, icon URL and update time are refreshed after every
                            // successful fetch, even when the handle is kept.
                            item.user.DisplayName = fetched.CharaName;
                            item.user.IconUrl = fetched.IconUrl;
                            item.user.LastUpdate = DateTime.Now;
                        }
                        if (0 < this._thumbQueue.Count)
                        {
                            // A one-second pause between fetches while more are queued; the mutex
                            // stays held, so the ticks in between skip.
                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                    // Icons load only for a known URL that has no "blank" in it and only when no
                    // image is held yet.
                    if (!string.IsNullOrEmpty(item.user.IconUrl) && ((item.user.icon == null) && (!item.user.IconUrl.Contains("blank"))))
                    {
                        // If the cache lookup yields nothing, the URL is cleared. An empty URL
                        // makes the user qualify for a new fetch the next time it is queued.
                        item.user.icon = Utility.checkCache(item.user.userid, item.user.IconUrl, this._setting.IconCachePath, true);
                        if (item.user.icon != null)
                        {
                            // The image is scaled to a square of the column width, and the grid is
                            // repainted through `DoInvoke`.
                            item.user.icon = Utility.createThumbnail(item.user.icon, iconSize, iconSize);
                            Utility.DoInvoke(new MethodInvoker(() =>
                            {
                                this.bufferedDataGridView1.Refresh();
                            }), this);
                        }
                        else { item.user.IconUrl = ""; }
                    }
                    // `getImageCount` runs across ticks. Once it passes `userManage_queryCount`,
                    // the thread sleeps `userManage_queryTerm` seconds and the count resets. With
                    // limit 10 and term 5, the eleventh item waits 5 seconds.
                    this.getImageCount++;
                    if (this._thumbQueue.Count == 0) ShowInfo2("");
                    if (this._setting.userManage_queryCount < this.getImageCount)
                    {//サムネの取得回数制限が来たのでsleep
                        System.Threading.Thread.Sleep(this._setting.userManage_queryTerm * 1000);
                        this.getImageCount = 0;
                    }
                }
            }
            catch { }
            finally
            {
                // Exceptions above are swallowed, but the mutex is always released here on the
                // thread that took it.
                dataMtx.ReleaseMutex();
            }
        }


        public void refreshGrid()
        {
            this.bufferedDataGridView1.Refresh();
        }
        private void リセットToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Answering No leaves the order untouched. Yes resets the panels and saves the result.
            if (MessageBox.Show(this, "表示順、非表示設定のリセットをします。よろしいですか？", 
                "確認", MessageBoxButtons.YesNo) == DialogResult.No) return;
            this.resetCastInfo();
            this.SaveInfoSetting();
        }
        public void CellEdit()
        {
            // Switches to cell selection before `BeginEdit(false)`; false leaves the cell text
            // unselected when editing starts.
            this.bufferedDataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.bufferedDataGridView1.BeginEdit(false);
        }

        public void Attach()
        {
            // Docking stops the timer, marks the icon blue and clears `window_info`. The menu
            // check is synced only if that item exists.
            this._state = PanelState.Attach;
            this.statusPanelIcon.BackColor = System.Drawing.Color.Blue;
            this.statusPanelTimer.Enabled = false;
            this._setting.window_info = false;
            if (this.統計情報ToolStripMenuItem != null)
            {
                this.統計情報ToolStripMenuItem.Checked = this._setting.window_info;
            }
        }
        public void AutoHide()
        {
            // Auto-hide starts the timer at 3 seconds, while hiding and showing use 10 ms steps.
            // Each method only sets `_state` and starts `statusPanelTimer`.
            this._state = PanelState.AutoHide;
            this.statusPanelTimer.Interval = 3000;
            this.statusPanelTimer.Enabled = true;
        }
        public void HidePanel()
        {
            this._state = PanelState.Hiding;
            this.statusPanelTimer.Interval = 10;
            this.statusPanelTimer.Enabled = true;
        }
        public void ShowPanel()
        {
            this._state = PanelState.Showing;
            this.statusPanelTimer.Interval = 10;
            this.statusPanelTimer.Enabled = true;
        }
        public void Dettach()
        {
            // Undocking sets `_state` to `Show`, clears the icon colour and sets `window_info`;
            // the timer is left as it was.
            this._state = PanelState.Show;
            this.statusPanelIcon.BackColor = System.Drawing.Color.Transparent;
            this._setting.window_info = true;
        }

        private void castInfoPanel_Click(object sender, EventArgs e)
        {
            // Clicking the panel reopens it only while it is hiding or hidden.
            if ((this._state == PanelState.Hiding) || (this._state == PanelState.Hidden)) this.ShowPanel();
        }

        private void statusPanelIcon_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the icon starts auto-hide only from the fully shown state.
            if (this._state == PanelState.Show)
            {
                AutoHide();
            }
        }
        #endregion

    }

}
