/*
 * This partial class of a chat grid control handles how the comment grid and the broadcast status
 * panel look and respond. Cell formatting picks each cell's colours and font from the chat's kind,
 * user record, filter state and settings, and row post-painting then draws frames over finished
 * rows. Double-clicks on a row open links, a per-user message window or a column event. The user
 * message windows stay in _userInfoWindow, so addUserMessage can add new chats to any window that
 * is open. A timer refreshes the status panel from the first entry in FilterThreads, and the panel
 * icon steps through the panel states.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using GartaRex;
using nicoView2.data;
using nicoView2.idListView;
using valrodexPlugin2;

namespace nicoView2
{
  public partial class ChatGridView : UserControl
  {
    #region 行描画関連
    /// <summary>
    /// Runs for every cell each time it is painted, so it must stay cheap. It first sets defaults,
    /// then returns early for rows that have no chat behind them. After that it chooses colours in
    /// priority order: chats with Premium -20, "back" mail commands, Premium 2, system, caster,
    /// then ordinary users. The NG colour and the wall colour fallback are applied after that, and
    /// per-column tweaks come last so they can override the row colours.
    /// </summary>
    private void bufferedDataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      // This is the default colour for every cell, including header rows and rows past the end of
      // _chats that return at the guard below.
      e.CellStyle.ForeColor = System.Drawing.Color.Cornsilk;
      // Mono paints an image cell without an image as a missing image, whatever its NullValue says.
      if (e.Value == null && bufferedDataGridView1.Columns[e.ColumnIndex] is DataGridViewImageColumn) e.Value = blankImage;
      if (bufferedDataGridView1.wallImageEnable)
      {
        // With a wall image on, a transparent background lets the image show through. Later
        // branches may still set a solid user or alternation colour.
        e.CellStyle.BackColor = Color.Transparent;
      }
      // Stops here when the grid asks about a row index with no matching entry in _chats, because
      // getChat must not be called for it.
      if (e.RowIndex < 0 || _chats.Count <= e.RowIndex) return;
      var row = bufferedDataGridView1.Rows[e.RowIndex];
      var m = getChat(e.RowIndex);

      //（黒背景を避けるため？）選択されて入る場合は文字色逆転
      e.CellStyle.SelectionBackColor = _setting.color_chatrev;
      e.CellStyle.SelectionForeColor = _setting.color_chatrevChar;

      // For this Premium value, equal fore and back colours fall back to the normal text colour on
      // a transparent background, so the text does not become invisible.
      if (m.Premium == -20)
      { //運営色
        if (m.ForeColor == m.BackColor)
        {
          e.CellStyle.ForeColor = _setting.color_normal;
          e.CellStyle.BackColor = System.Drawing.Color.Transparent;
        }
        else
        {
          e.CellStyle.ForeColor = System.Drawing.Color.FromArgb(m.ForeColor);
          // OR-ing in 0xFF000000 forces full alpha. For example, a BackColor of 0x00FF00 becomes
          // 0xFF00FF00, an opaque green, instead of a fully transparent one.
          e.CellStyle.BackColor = System.Drawing.Color.FromArgb(unchecked((int)0xFF000000) | m.BackColor);
        }
      }
      else if (!string.IsNullOrEmpty(m.Mail) && m.Mail.Contains("back"))
      {//BSP
      }
      else
      {
        if (m.Premium == 2)
        { //運営特製
          e.CellStyle.BackColor = _setting.color_unei;
          e.CellStyle.ForeColor = _setting.color_uneiChar;
        }
        else if (m.Premium == (int)Chat_premium.System)
        { //システム
          e.CellStyle.BackColor = _setting.color_system;
          e.CellStyle.ForeColor = _setting.color_systemChar;
        }
        else if (m.IsCaster)
        { //生主
          e.CellStyle.BackColor = _setting.color_master;
          e.CellStyle.ForeColor = _setting.color_masterChar;
        }
        else
        {
          // A locale that is set and does not contain "jp" gets the foreigner colour, unless the
          // chat is marked IsBSP.
          if (!string.IsNullOrEmpty(m.locale) && !m.locale.Contains("jp") && !m.IsBSP)
          {
            e.CellStyle.ForeColor = _setting.color_forigner;
          }
          else
          {
            //色は普通
            e.CellStyle.ForeColor = _setting.color_normal;
            //違う色で表示しないと叩かれるんだよ・・・文字色チェックは外側の色のみチェックして色弄りはシカトだぜ
            if ((e.CellStyle.ForeColor.ToArgb() & 0xFFFFFF) == (_setting.wallBackColor.ToArgb() & 0xFFFFFF))
            {
              // XOR with 0xFFFFFF flips the RGB bits and keeps alpha. A white wall of 0xFFFFFFFF
              // gives 0xFF000000, which is black text.
              e.CellStyle.ForeColor = Color.FromArgb(_setting.wallBackColor.ToArgb() ^ 0xFFFFFF);
            }
          }
          // User name colouring applies to the whole row only when chat colours are off, name
          // colouring is on and the name-only mode is off. In name-only mode the colouring is done
          // per column in case 4/10 below.
          if (_setting.color_NoUsechatColor && _setting.Color_NameColor && !(_setting.Color_NameColor_only) && m.userinfo != null)
          {
            if (_setting.useUsrTexColor)
            {
              // A per-user text colour whose ARGB value is 0 is treated as unset, and the colour
              // chosen above is kept.
              if (m.userinfo.foreColor.ToArgb() != 0)
              {
                e.CellStyle.ForeColor = m.userinfo.foreColor;
              }
              //背景と文字色が同じなら既定の文字色にする
              if (e.CellStyle.ForeColor.ToArgb() == (_setting.wallBackColor.ToArgb() & 0xFFFFFF))
              {
                e.CellStyle.ForeColor = _setting.color_chat_f;
              }
            }
            else
            {
              // The User flag is tested before Owner, so a user record with both flags gets the
              // user colour.
              if ((m.userinfo.status & UserStatus.User) > 0)
              {
                e.CellStyle.ForeColor = _setting.color_NameColor_user;
              }
              else if ((m.userinfo.status & UserStatus.Owner) > 0)
              {
                e.CellStyle.ForeColor = _setting.color_NameColor_master;
              }
            }
          }
          //背景
          if (m.userinfo != null)
          {

            // Without an active wall image the row gets a solid background: the wall colour, then
            // the alternation colour on even rows (0, 2, 4…), then the user's own back colour,
            // which wins if it is set.
            if (bufferedDataGridView1.backImage == null || !bufferedDataGridView1.wallImageEnable)
            {
              e.CellStyle.BackColor = _setting.wallBackColor;
              if (_setting != null && _setting.useAlternationRowColor && (e.RowIndex % 2) == 0)
              {
                e.CellStyle.BackColor = _setting.color_AlternationRow;
              }
              //ユーザーテキストカラー
              if (m.userinfo.backColor != System.Drawing.Color.Transparent && m.userinfo.backColor.ToArgb() != System.Drawing.Color.Empty.ToArgb())
              {
                e.CellStyle.BackColor = m.userinfo.backColor;
              }
            }
            else
            {
              //ユーザーテキストカラー
              if (m.userinfo.backColor != System.Drawing.Color.Empty &&
                  m.userinfo.backColor != System.Drawing.Color.Transparent)
              {
                // With a wall image the background stays transparent unless the user has a colour
                // or the alternation colour applies.
                e.CellStyle.BackColor = m.userinfo.backColor;
              }
              else if (_setting != null && _setting.useAlternationRowColor && (e.RowIndex % 2) == 0)
              {
                e.CellStyle.BackColor = _setting.color_AlternationRow;
              }
            }
            //ボールドは放送者にのみ適用
            FontStyle fs = e.CellStyle.Font.Style;
            // Bold is added only for community members in broadcaster mode, and only when the
            // chat's cast has is_owner equal to 1.
            if (_setting.userManage_comumember && m.userinfo.isMember && (m.cast.is_owner == 1) && _setting.BroadCasterMode)
            {
              fs |= FontStyle.Bold;
            }
            // A new Font object is built on every call, keeping the style chosen above on the
            // grid's base font.
            e.CellStyle.Font = new Font(bufferedDataGridView1.Font, fs);

          }
          else
          {
            //背景
            if (_setting != null && _setting.useAlternationRowColor && (e.RowIndex % 2) == 0)
            {
              e.CellStyle.BackColor = _setting.color_AlternationRow;
            }
          }
        }
      }
      //フィルターされてるね
      if (m.cast != null && m.cast.NGManager != null && m.FilteredReason != Filteringtype.None && m.FilteredReason != Filteringtype.FilteringResult)
      {
        // Filtered chats get the NG colour after all earlier choices, except when the reason is
        // None or FilteringResult.
        e.CellStyle.ForeColor = _setting.color_NG;
      }
      //wb互換のあまりの色用
      if (!bufferedDataGridView1.wallImageEnable)
      {
        // With no wall image there is nothing behind a transparent cell, so any background still
        // transparent is replaced with the wall colour.
        if (e.CellStyle.BackColor == Color.Transparent || e.CellStyle.BackColor.ToArgb() == Color.Transparent.ToArgb())
        {
          e.CellStyle.BackColor = _setting.wallBackColor;
        }
      }
      //カラム別色変更
      switch (e.ColumnIndex)
      {
        case 2:
          var name = e.Value.ToString();
          var size = TextRenderer.MeasureText(name, e.CellStyle.Font);
          if (bufferedDataGridView1.Columns[e.ColumnIndex].Width <= size.Width && name.Length > 5)
          {
            // Keeps only the last five characters when the name is too wide for the column. For
            // example, "abcdefgh" becomes "..defgh". Names of five characters or fewer are never
            // shortened.
            e.Value = string.Format("..{0}", name.Substring(name.Length - 5));
          }
          break;
        case 1:
        case 13:
          if (e.ColumnIndex == 1 && m.No > 0)
          {
            // Same rule for the comment number, but keeping two digits: 12345 in a narrow column
            // shows as "..45". A number of 0 or less is left as it is.
            string no = m.No.ToString();
            size = TextRenderer.MeasureText(no, e.CellStyle.Font);
            if (bufferedDataGridView1.Columns[e.ColumnIndex].Width <= size.Width && no.Length > 2)
            {
              e.Value = string.Format("..{0}", no.Substring(no.Length - 2));
            }
          }
          //放送研色は一部
          if (m.cast == null || _setting.color_chat_Nouse) break;
          if (!m.cast.provider_type.Equals(Const.provider_type_community))
          {
            break;
          }
          if (m.standing == "*")
          {
            break;
          }
          try
          {
            if (m.cast.accountList_User != null && !string.IsNullOrWhiteSpace(m.cast.accountList_User.backcolor))
            {
              // The account's backcolor is parsed as a decimal Int32 ARGB value. A string that
              // will not parse lands in the empty catch, and the colour set earlier is kept.
              e.CellStyle.BackColor = Color.FromArgb(Int32.Parse(m.cast.accountList_User.backcolor));
            }
            else if (m.cast.Room == roomLevel.Arena)
            {
              e.CellStyle.BackColor = _setting.color_chat_arena;
            }
          }
          catch { }
          break;
        case 4:
        case 10:
          // Columns 4 and 10 get the name colour and font only in name-only mode. The font family
          // comes from the setting when it differs from defaultFont, and the current point size is
          // kept.
          if (_setting.Color_NameColor && _setting.Color_NameColor_only && m.userinfo != null)
          {
            var fb = e.CellStyle.Font.Bold;
            if ((m.userinfo.status & UserStatus.User) > 0)
            {
              if (_setting.Color_NameColor_user_font != null && !_setting.Color_NameColor_user_font.Equals(defaultFont))
                e.CellStyle.Font = new Font(_setting.Color_NameColor_user_font.FontFamily, e.CellStyle.Font.SizeInPoints);
              else
                e.CellStyle.Font = bufferedDataGridView1.Font;
              e.CellStyle.ForeColor = _setting.color_NameColor_user;
            }
            else if ((m.userinfo.status & UserStatus.Owner) > 0)
            {
              if (_setting.Color_NameColor_master_font != null && !_setting.Color_NameColor_master_font.Equals(defaultFont))
                e.CellStyle.Font = new Font(_setting.Color_NameColor_master_font.FontFamily, e.CellStyle.Font.SizeInPoints);
              else
                e.CellStyle.Font = bufferedDataGridView1.Font;
              e.CellStyle.ForeColor = _setting.color_NameColor_master;
            }
            // Swapping the font can drop bold set earlier, for example the broadcaster-mode bold,
            // so bold is put back when the original font had it.
            if (fb && !e.CellStyle.Font.Bold)
            {
              FontStyle fsb = e.CellStyle.Font.Style;
              fsb |= FontStyle.Bold;
              
              e.CellStyle.Font = new Font(e.CellStyle.Font, fsb);
            }
          }
          break;
        case 6:
          {//投稿色
            // The command is read from the row's mail cell, not from m.Mail. Chat colours turned
            // off, an empty mail or a "back" command leave the message colour unchanged.
            if (_setting.color_NoUsechatColor || row.Cells["mail_DataGridViewTextBoxColumn"].Value == null) break;
            var mail = row.Cells["mail_DataGridViewTextBoxColumn"].Value.ToString();
            if (string.IsNullOrEmpty(mail)) break;
            if (mail.Contains("chukei"))
            {
              // A "chukei" command takes the chat's own ForeColor instead of a colour parsed from
              // the command.
              e.CellStyle.ForeColor = System.Drawing.Color.FromArgb(m.ForeColor);
              break;
            }
            if (mail.Contains("back")) break;
            // CMD2COLOR pulls a colour name out of the mail command, and TryColor turns it into a
            // Color. An empty result leaves the colour unchanged.
            var cmdColor = Utility.CMD2COLOR(mail);
            if (string.IsNullOrEmpty(cmdColor)) break;
            e.CellStyle.ForeColor = Utility.TryColor(cmdColor);
          }
          break;
        default:
          break;
      }
    }
    #endregion
    /// <summary>
    /// Looks in _chats first and falls back to _chatsAll only when the thread has no chats there.
    /// The result is a lazy parallel query, sorted by No, that is evaluated again each time it is
    /// enumerated. The empty list is returned only when neither source has the thread.
    /// </summary>
    public IEnumerable<chat> getChats(string thread)
    {
      var r = _chats.AsParallel().Where(c => c.Thread == thread).OrderBy(c => c.No);
      if (r.Count() == 0)
      {
        r = _chatsAll.AsParallel().Where(c => c.Thread == thread).OrderBy(c => c.No);
        if (r.Count() == 0)
        {
          return new List<chat>();
        }

      }
      return r;
    }
    /// <summary>
    /// Skips chats whose No is 0 and returns the lowest-numbered chat of the thread from _chats
    /// only, or null when there is none.
    /// </summary>
    public chat getFirstChat(string thread)
    {
      var query = _chats.AsParallel().Where(c => c.Thread == thread && c.No != 0).OrderBy(c => c.No);
      if (query.Count() == 0) return null;

      return query.First();
    }
    /// <summary>
    /// Unlike getChats, the fallback to _chatsAll is returned even when it is empty, so callers
    /// always get a sequence and never null.
    /// </summary>
    public IEnumerable<chat> getChatsByUser(string userid)
    {
      //コメント数が多くなるとパフォーマンス悪いね・・・
      var r = _chats.AsParallel().Where(c => c.UserId == userid).OrderBy(c => c.No);
      if (r.Count() == 0)
      {
        return _chatsAll.AsParallel().Where(c => c.UserId == userid).OrderBy(c => c.No);
      }
      return r;
    }

    #region ユーザーメッセージ横断参照
    /// <summary>
    /// The column under the cursor is found by hit-testing the current mouse position, not from the
    /// event arguments. Column 6 tries link handling first, columns 3, 4 and 10 open the user's
    /// message window, and other columns raise the DoubleClickUser event.
    /// </summary>
    private void BufferedDataGridView1_DoubleClick(object sender, EventArgs e)
    {
      chat chat = GetSelectedChat();
      BufferedDataGridView grid = (BufferedDataGridView)sender;
      Point point = grid.PointToClient(Cursor.Position);
      DataGridView.HitTestInfo hti = grid.HitTest(point.X, point.Y);
      if (chat == null) return;

      if (hti.ColumnIndex == 6) //メッセージカラム
      {
        // A message starting with "/info 8" opens the ranking page in the current account's
        // browser profile and goes no further.
        if (chat.Message.Length > 7 && chat.Message.StartsWith("/info 8"))
        {
          var ls = _host.CurrentCast.accountList_User;
          _host.OpenLink("http://live.nicovideo.jp/ranking", ls.cookieSourceInfo.browserName, ls.cookieSourceInfo.profileId);
          return;
        }
        var message = chat.Message;
        // HTML tags are stripped before looking for a URL. A URL that expands successfully
        // replaces the message, so IDs hidden behind short links can still be matched below.
        var uri = Utility.getUrl(Utility._htmlTagRemover.Replace(message, ""));

        if (uri != null)
        {
          if (uri.StartsWith("http://mcaf.ee/"))
          {
            var murl = Utility.URLexpand_mcafee(uri);
            if (murl != null) message = murl;
          }
          else
          {
            var xurl = Utility.getExpandUrl(uri);
            if (xurl != null) message = xurl;
          }
        }

        // Only the first match counts. Group 2 is the prefix and group 1 the whole ID, both
        // lowercased. For example, "see CO1234" gives type "co" and id "co1234".
        var m = System.Text.RegularExpressions.Regex.Match(message, @"((lv|co|ch|sm|nm|ze|so)\d+)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
        if (m.Success)
        {
          var type = m.Groups[2].Value.ToLower();
          var id = m.Groups[1].Value.ToLower();
          var ls = _host.CurrentCast.accountList_User;
          switch (type)
          {
            case "co":
              _host.OpenLink("http://com.nicovideo.jp/community/" + id, ls.cookieSourceInfo.browserName, ls.cookieSourceInfo.profileId);
              return;
            case "ch":
              _host.OpenLink("http://ch.nicovideo.jp/channel/" + id, ls.cookieSourceInfo.browserName, ls.cookieSourceInfo.profileId);
              return;
            case "sm":
            case "nm":
            case "ze":
            case "so":
            case "lv":
              openMovieLink(id);
              return;
            default:
              break;
          }
        }


      }
      if (hti.ColumnIndex == 3 || hti.ColumnIndex == 4 || hti.ColumnIndex == 10)
      {
        ListUserMessage(chat.userinfo);
        return;
      }
      //カラムダブルクリック
      if (bufferedDataGridView1.Columns.Count > hti.ColumnIndex && hti.ColumnIndex > 0)
      {
        OnDoubleClick(new DoubleClickUserEventArgs(chat, bufferedDataGridView1.Columns[hti.ColumnIndex].Name));
      }
    }
    public void openMovieLink(string id)
    {
      MessageBox.Show("ごめんなさい、いまはこの機能は使えません");
      return;
    }
    /// <summary>
    /// Opening the window for a user who already has one closes that window instead, so calling
    /// this twice works as a toggle. With yourpost set, the window lists the current user's own
    /// posts under the label "あなた".
    /// </summary>
    public void ListUserMessage(UserInfo user, bool yourpost = false)
    {
      if (user == null && !yourpost) return;
      int commentcnt = 0;
      //既にあるなら消してしまえ
      foreach (var winf in _userInfoWindow)
      {
        if ((winf.UserID.Text == user.userid && !yourpost) || (winf.UserID.Text == "あなた" && yourpost))
        {
          // Returning right away matters: closing fires userList_FormClosing, which removes this
          // window from _userInfoWindow, so the loop must not go on over the changed collection.
          winf.Close();
          winf.Dispose();
          return;
        }
      }
      var userList = new sub.UserInfo(_host, userDAO);
      userList.eOpenLive += userList_eOpenLive;
      userList.Setting = _setting;
      userList.LoadSetting(_setting.AppDataPath + @"\userListView.xml");
      userList.FormClosing += userList_FormClosing;
      userList.EditButton.Click += EditButton_Click;
      userList.openProfile.Click += openProfile_Click;
      if (yourpost)
      {
        userList.UserID.Text = "あなた";
        userList.openProfile.Tag = user.userid;
      }
      else
      {
        userList.UserID.Text = user.userid;
        // IDs that fail Check184 get a disabled profile button, but the ID is still stored in its
        // Tag.
        if (Utility.Check184(user.userid))
        {
          userList.openProfile.Enabled = false;
        }
        else
        {
          userList.openProfile.Enabled = true;
        }
        userList.openProfile.Tag = user.userid;
      }
      userList.PictureBox1.Image = Utility.checkCache(user.userid, user.IconUrl, _setting.IconCachePath, true);
      userList.nickname.Text = user.CharaName;
      var frm = new running("ログの読み込み", "データベースアクセス中。しばらくお待ちください。", _setting.progressPosition);

      userList.user = user;
      //非同期でデータに投げ込み
      var t = new Task(() =>
      {
        chat[] c;
        if (yourpost)
        {
          c = _chats.AsParallel().Where(m => m.yourpost).OrderByDescending(m => m.No).ToArray();
        }
        else
        {
          c = getChatsByUser(user.userid).ToArray();
        }
        if (c != null && c.Length > 0)
        {
          // c[0] sets the thread and live ID. For own posts the order is descending, so this is
          // the newest chat; for a user's chats the order is ascending, so it is the oldest.
          userList._thread = c[0].Thread;
          userList._live = c[0].lid;
          commentcnt = c.Length;
          userList.AddRange(c);
        }

      });
      t.Start();
      //非同期見守りながらblock
      frm.Show(_host.Win32WindowOwner, () => { userList.LoadCommuniy(); });
      t.Wait();
      // commentcnt is written inside the task, so it can only be read after t.Wait.
      userList.commentCount.Text = commentcnt.ToString();
      userList.Show(_host.Win32WindowOwner);
      userList.GotoNewMessage();
      _userInfoWindow.Add(userList);
    }
    private void userList_eOpenLive(object sender, sub.LogViewEventArgs e)
    {
      OnOpenLive(e.TargetThread, e.TargetID, e.No);
    }
    private void openProfile_Click(object sender, EventArgs e)
    {
      var bt = (Button)sender;
      var ls = _host.CurrentCast.accountList_User;
      _host.OpenLink("http://www.nicovideo.jp/user/" + (string)bt.Tag, ls.cookieSourceInfo.browserName, ls.cookieSourceInfo.profileId);
    }
    private void EditButton_Click(object sender, EventArgs e)
    {
      var userInfo = (sub.UserInfo)((GroupBox)((Button)sender).Parent).Parent;
      _host.EditUserProfile(userInfo.user);
    }
    private void userList_FormClosing(object sender, FormClosingEventArgs e)
    {
      _userInfoWindow.Remove((sub.UserInfo)sender);
    }
    /// <summary>
    /// A chat goes to the "あなた" window when it is the user's own post, and to the window of its
    /// author. The method returns after the first window whose user matches.
    /// </summary>
    private void addUserMessage(chat chat)
    {
      foreach (var userInfo in _userInfoWindow)
      {
        if (userInfo.UserID.Text == "あなた" && chat.yourpost)
        {
          userInfo.Add(chat);
        }
        if (userInfo.UserID.Text == chat.UserId)
        {
          userInfo.Add(chat);
          return;
        }
      }
    }
    #endregion

    #region フィルタースレッドからの情報表示
    /// <summary>
    /// The checks run in a fixed order: no thread, ended broadcast, saved log, no network, then
    /// disconnect. Each one returns early, so only a live, connected broadcast reaches the counters
    /// below.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
      //セットもしてないのにもかかわらずタイマーが回るのを修正
      if (FilterThreads.Count == 0) return;
      //放送終了してるかどうかの問題
      if (FilterThreads[0].ended_time != 0)
      {
        if (castinfo_pasttime.Text != "終了")
          castinfo_pasttime.Text = "終了";
        return;
      }
      else if (FilterThreads[0].room_label == "保存ログ")
      {
        castinfo_pasttime.Text = "";
        return;
      }
      if (!IsNetworkAvailable)
      {
        castinfo_pasttime.Text = "障害中";
        return;
      }

      if (FilterThreads[0].SetDisconnect) return;
      // The time is in hundredths of a second: 90 seconds after start_time, with a timefix of 0,
      // gives 9000. A result of zero or less leaves the elapsed label unchanged.
      int vpos = (Utility.DateTimeToUnixTime(DateTime.Now) - FilterThreads[0].start_time + FilterThreads[0].timefix) * 100;
      if (vpos > 0)
        castinfo_pasttime.Text = Utility.VposToTimeString(vpos);
      // In lite mode the counters are skipped. Otherwise each label is only updated when its panel
      // is visible.
      if (!_setting.liteMode)
      {
        if (panel2.Visible) castinfo_comment.Text = FilterThreads[0].commentCount.ToString();
        if (panel7.Visible) castinfo_listener.Text = _host.countCommentMember(FilterThreads[0].liveid).ToString();
        if (panel11.Visible) castinfo_ActiveUser.Text = _host.ActiveUserCount.ToString();
        if (panel8.Visible) castinfo_listenerPerMin.Text = _host.ActiveUserCount1min.ToString();
        if (panel5.Visible) castinfo_commentPerMin.Text = _host.CommentPer1Min.ToString();
        if (panel6.Visible) castinfo_WatchCount.Text = FilterThreads[0].watch_count.ToString();
        if (panel9.Visible) castinfo_CommentCount.Text = FilterThreads[0].commentCount.ToString();
        // A debug broadcast has no account, and an account may have no browser.
        if (panel3.Visible) castinfo_seet.Text = FilterThreads[0].accountList_User?.name;
        if (panel4.Visible) castinfo_info.Text = $"{FilterThreads[0].accountList_User?.cookieSourceInfo?.browserName}({FilterThreads[0].accountList_User?.cookieSourceInfo?.profileName})";
        if (panel10.Visible)
        {
          try
          {
            // vpos and 6000 are both integers, so this divides in whole minutes before the
            // conversion to double. A value of 5999 (just under a minute) gives 0, and no speed is
            // shown.
            double elapsedMinutes = vpos / 6000;
            if ((int)elapsedMinutes != 0)
            {
              castinfo_commentSpeed.Text = (FilterThreads[0].commentCount / elapsedMinutes).ToString("0.00");
            }
          }
          catch
          {
            castinfo_commentSpeed.Text = "";
          }
        }
      }
      // The label shows start and end as short local times separated by "～".
      castinfo_start.Text = Utility.UnixTimeToDateTime(FilterThreads[0].start_time).ToShortTimeString() + "～" + Utility.UnixTimeToDateTime(FilterThreads[0].end_time).ToShortTimeString();
      castInfoPanel.Refresh();

    }
    #endregion

    #region 背景色帰る機能（投稿色機能つきゆうぃどす）
    /// <summary>
    /// Draws over each finished row. Rows whose mail contains "back" get a 3-pixel frame in the
    /// command's colour, white when none is found, and the optional dispBSPComment text in bold
    /// underline. Own posts get a dotted frame inset by 2 pixels, which also applies to Premium 2
    /// and system rows.
    /// </summary>
    private void bufferedDataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
    {
      //チャットないならパスだぜ
      if (e.RowIndex >= 0 && _chats.Count > e.RowIndex)
      {
        var row = bufferedDataGridView1.Rows[e.RowIndex];
        var chat = getChat(e.RowIndex);
        if (chat.Premium != 2 && chat.Premium != (int)Chat_premium.System)
          if (row.Cells["mail_DataGridViewTextBoxColumn"].Value != null)
          {
            var mail = row.Cells["mail_DataGridViewTextBoxColumn"].Value.ToString();
            //非プレミアム/システム
            if (!string.IsNullOrEmpty(mail) && mail.Contains("back"))
            {
              try
              {
                var frameColor = Utility.CMD2COLOR(mail);
                if (string.IsNullOrEmpty(frameColor))
                {
                  frameColor = "white";
                }
                var p = new Pen(Utility.TryColor(frameColor));
                var solid = new SolidBrush(Utility.TryColor(frameColor));
                p.Width = 3;
                p.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
                e.Graphics.DrawRectangle(p
                  , e.RowBounds.X + 1, e.RowBounds.Y + 1
                  , e.RowBounds.Width - 4, e.RowBounds.Height - 4
                  );
                if (!string.IsNullOrEmpty(_setting.dispBSPComment))
                  e.Graphics.DrawString(_setting.dispBSPComment
                                      , new Font(bufferedDataGridView1.Font, FontStyle.Bold | FontStyle.Underline)
                                      , solid, e.RowBounds
                                      );
              }
              catch { }
            }
          }
        if (chat.cast != null && chat.yourpost)
        {
          var inset = 2;
          var p = new Pen(_setting.mypostColor, inset);
          p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
          p.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
          e.Graphics.DrawRectangle(p
            , e.RowBounds.X + inset, e.RowBounds.Y + inset
            , e.RowBounds.Width - (inset * 2), e.RowBounds.Height - (inset * 2)
            );
        }
      }
    }
    #endregion

    #region パネル表示
    /// <summary>
    /// Steps through the panel states: Show or AutoHide go to Attach, Attach goes to Dettach, and
    /// Dettach goes back to ShowPanel. Other states, such as Hiding, do nothing here.
    /// </summary>
    private void statusPanelIcon_Click(object sender, EventArgs e)
    {
      Utility.printDebug(_state.ToString());
      if (_state == PanelState.Show || _state == PanelState.AutoHide)
      {
        //タイマー表示中-> フルパネル インデックスはフル
        Attach();
      }
      else if (_state == PanelState.Attach)
      {
        //フルパネル -> 最小化
        Dettach();
      }
      else if (_state == PanelState.Dettach)
      {
        //初期状態 -> タイマーパネル
        ShowPanel();

      }
    }
    /// <summary>
    /// Only acts when the panel is not attached. It enlarges the panel and icon, moves the rank
    /// label, switches the icon image to index 1 and then starts AutoHide.
    /// </summary>
    public void ShowFull()
    {
      if (_state != PanelState.Attach)
      {
        castInfoPanel.Height = 75;
        castinfo_icon.Size = new System.Drawing.Size(70, 70);
        chikuran.Location = new System.Drawing.Point(5, 56);
        moveActiveUser();
        statusPanelIcon.ImageIndex = 1;
        AutoHide();
      }
    }

    /// <summary>
    /// Calls from other threads are passed to the UI thread through Invoke, and any failure there
    /// is swallowed. A null info clears the label.
    /// </summary>
    public void DispChikuran(chikuwainfo info)
    {
      if (this.InvokeRequired)
      {
        try
        {
          this.Invoke(new DispChikurandelegate(DispChikuran), new object[] { info });
        }
        catch { }
        return;
      }
      if (info == null)
      {
        chikuran.Text = "";
        return;
      }
      chikuran.Text = string.Format("{0}位({1})", info.rank, DateTime.Now.ToShortTimeString());
      toolTip1.SetToolTip(chikuran, string.Format("アクティブ {0}", info.activeCount.ToString()));
    }

    /// <summary>
    /// Uses the same Invoke pattern as DispChikuran, so worker threads can set the info label.
    /// </summary>
    public void DispCastInfo(string msg)
    {
      if (this.InvokeRequired)
      {
        try
        {
          this.Invoke(new DispCastInfodelegate(DispCastInfo), new object[] { msg });
        }
        catch { }
        return;
      }
      castinfo_info.Text = msg;
    }
    #endregion

    private void SplitContainer1_MouseDown(object sender, MouseEventArgs e)
    {
      mousebtn = true;
    }

    private void SplitContainer1_MouseUp(object sender, MouseEventArgs e)
    {
    }

    /// <summary>
    /// Opens the panel first if it is hidden or detached, then opens the community page for the
    /// first thread's Coid. Nothing is opened when FilterThreads is empty.
    /// </summary>
    private void castinfo_comuName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      if ((_state == PanelState.Hiding || _state == PanelState.Dettach))
      {
        ShowPanel();
      }
      if (FilterThreads.Count == 0) return;

      var ls = FilterThreads[0].accountList_User;
      _host.OpenLink("https://com.nicovideo.jp/community/" + FilterThreads[0].Coid, ls.cookieSourceInfo.browserName, ls.cookieSourceInfo.profileId);
    }

    private void castinfo_caster_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      if ((_state == PanelState.Hiding || _state == PanelState.Dettach))
      {
        ShowPanel();
      }
      if (FilterThreads.Count == 0) return;
      // The caster's user record is looked up by owner ID and community. No window opens when the
      // lookup returns null.
      var userm = _host.getUserInfo(FilterThreads[0].owner_id, FilterThreads[0].Coid);
      if (userm == null) return;
      ListUserMessage(userm);
    }

    private void castinfo_title_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      if (FilterThreads.Count == 0) return;
      var ls = FilterThreads[0].accountList_User;
      // Opens the watch page of the first thread's live ID in that thread's account browser
      // profile.
      _host.OpenLink("http://live.nicovideo.jp/watch/" + FilterThreads[0].liveid, ls.cookieSourceInfo.browserName, ls.cookieSourceInfo.profileId);
    }

  }
}
