/*
 * Shows chat comments in a grid whose cells and row heights are worked out on request from the
 * _chats list, not stored in the grid. The CellValueNeeded handler turns each (row, column) pair
 * into display text or an image. The RowHeightInfoNeeded handler sizes each row and caches the
 * height on the chat. Both go through getChat, which reverses row order when AddMode is on;
 * GotoNewMessage relies on the same ordering to pick its scroll target. ChangeNickname edits
 * entries in both _chats and _chatsAll. A header click opens a dialog that edits a column's header
 * text and alignment.
 */
using GartaRex;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace nicoView2
{
    public partial class ChatGridView : UserControl
    {
        /// <summary>
        /// Sets NickName on every entry whose UserId matches, in _chats and then in _chatsAll.
        /// IconPath is replaced only when iconUrl differs from the empty string. A null iconUrl is
        /// not equal to "", so it overwrites IconPath with null. The two lists are scanned
        /// independently, so an entry found in both is visited twice.
        /// </summary>
        public void ChangeNickname(string userid, string Nickname, string iconUrl)
        {
            bufferedDataGridView1.SuspendLayout();
            for (int a = 0; a < _chats.Count; a++)
            {
                if (_chats[a].UserId == userid)
                {
                    _chats[a].NickName = Nickname;
                    if (iconUrl != "")
                    {
                        _chats[a].IconPath = iconUrl;
                    }
                }
            }

            bufferedDataGridView1.ResumeLayout();
            // The second list is walked after ResumeLayout, so only the _chats loop runs inside
            // the suspended layout.
            for (int a = 0; a < _chatsAll.Count; a++)
            {
                if (_chatsAll[a].UserId == userid)
                {
                    _chatsAll[a].NickName = Nickname;
                    if (iconUrl != "")
                    {
                        _chatsAll[a].IconPath = iconUrl;
                    }
                }
            }
        }

        /// <summary>
        /// こめを得る
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private chat getChat(int index)
        {
            int n;
            // With AddMode the list is read back to front, so the newest entry sits at row 0. For
            // example, with Count 10, index 0 gives 9 and index 9 gives 0. There is no bounds
            // check here; both callers reject indexes outside 0..Count-1 before calling.
            if (_setting.AddMode)
            {
                n = _chats.Count - index - 1;
            }
            else
            {
                // Without AddMode, rows map straight onto list positions.
                n = index;

            }
            return _chats[n];

        }


        // テキスト折り返し
        public void changeWrap()
        {
            // Only the nickname and message columns are affected. Turning wrapping off sets NotSet
            // rather than False, so those columns fall back to whatever wrap mode they inherit
            // from the grid's style chain.
            if (_setting.wrapLine)
            {
                bufferedDataGridView1.Columns["nickname_DataGridViewTextBoxColumn"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                bufferedDataGridView1.Columns["Message_DataGridViewTextBoxColumn"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            }
            else
            {
                bufferedDataGridView1.Columns["nickname_DataGridViewTextBoxColumn"].DefaultCellStyle.WrapMode = DataGridViewTriState.NotSet;
                bufferedDataGridView1.Columns["Message_DataGridViewTextBoxColumn"].DefaultCellStyle.WrapMode = DataGridViewTriState.NotSet;
            }
        }

        /// <summary>
        /// セルの値が真に必要とされるとき発生
        /// </summary>
        private void bufferedDataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Only column 6 fills str and breaks out of the switch. Every other case returns, so
            // the HTML stripping and the final assignment at the end apply to message text only.
            string str = "";
            // number out of range;
            if (e.RowIndex < 0 || _chats.Count <= e.RowIndex) return;

            // Goes through getChat so that the cell shows the same entry that RowHeightInfoNeeded
            // measured for this row.
            chat _chat = getChat(e.RowIndex);
            // When chat_dispunei is off, a message starting with "/" is shown through a new chat
            // built from it and the name/value pairs from messageSetting. If that constructor
            // throws, the original entry is kept. The copy is local and the list is not changed,
            // so this conversion is repeated on every cell request for the row.
            if (_setting.chat_dispunei == false)
            {
                if (_chat.Message.StartsWith("/"))
                {
                    chat _chat_before = _chat;

                    try
                    {
                        _chat = new chat(_chat, messageSetting.getNameValues());
                    }
                    catch
                    {
                        _chat = _chat_before;
                    }
                }
            }
            // Cases are keyed by the column's index in the Columns collection, not by its name, so
            // adding or removing designer columns shifts this mapping.
            switch (e.ColumnIndex)
            {

                case 0: //"date": //1
                    e.Value = _chat.Date.ToLongTimeString();
                    return;
                case 1:  //"No": //2
                    // A number of 0 is shown as an empty cell rather than "0".
                    if (_chat.No == 0)
                        e.Value = "";
                    else
                        e.Value = _chat.No;
                    return;
                // "Vpos
                case 2:
                    // Whenever the chat has a cast, the elapsed time is the chat's Unix time minus
                    // cast.start_time, times 100. For example, 90 seconds after the start gives
                    // 9000. The stored Vpos is used only when cast is null.
                    if (_chat.cast != null && _chat.cast.room_label != "保存ログ")
                    {
                        e.Value = Utility.VposToTimeString((Utility.DateTimeToUnixTime(_chat.Date) - _chat.cast.start_time) * 100);
                    }
                    else
                    {
                        if (_chat.cast == null)
                        {
                            e.Value = Utility.VposToTimeString(_chat.Vpos);
                        }
                        else
                        {
                            e.Value = Utility.VposToTimeString((Utility.DateTimeToUnixTime(_chat.Date) - _chat.cast.start_time) * 100);
                        }
                    }
                    return;
                case 3:
                    // In DispNG mode, a chat filtered for any reason other than None or NotNicocas
                    // gets no icon. The same test blanks the name, message and profile-name
                    // columns.
                    if (_setting.ngAction == NgAction.DispNG && _chat.cast != null && _chat.cast.NGManager != null && _chat.FilteredReason != Filteringtype.None && _chat.FilteredReason != Filteringtype.NotNicocas)
                        return;


                    // When userinfo exists and the cell is still empty, only an already loaded
                    // userinfo.icon is shown; nothing is fetched here. URLs that contain "blank"
                    // are skipped.
                    if (_chat.userinfo != null && e.Value == null)
                    {
                        if (!string.IsNullOrEmpty(_chat.userinfo.IconUrl) && !_chat.userinfo.IconUrl.Contains("blank"))
                        {
                            try
                            {
                                if (_chat.userinfo.icon != null)
                                {
                                    e.Value = _chat.userinfo.icon;
                                }
                            }
                            catch { }

                        }
                    }
                    else if (!string.IsNullOrEmpty(_chat.IconPath) && !(_chat.IconPath.Contains("blank")))
                    {
                        // Reached when userinfo is null or the cell already has a value. The icon
                        // is loaded from the cache by user id and IconPath, then scaled to a
                        // square the width of the column.
                        Image _thumbnail = null;
                        try
                        {
                            int size = bufferedDataGridView1.Columns[e.ColumnIndex].Width;
                            _thumbnail = Utility.createThumbnail(Utility.checkCache(_chat.UserId, _chat.IconPath, _setting.IconCachePath), size, size);

                            if (_thumbnail != null)
                            {
                                Utility.SwapImage(e, _thumbnail);
                                // The scaled thumbnail is kept on userinfo, when there is one, so
                                // later requests can reuse it. Any exception is swallowed and
                                // leaves the cell empty.
                                if (_chat.userinfo != null)
                                    _chat.userinfo.icon = _thumbnail;

                            }
                        }
                        catch { }
                    }
                    else if (!string.IsNullOrEmpty(_chat.Mail) && _chat.Mail.Contains("back"))
                    {

                        try
                        {
                            // For Mail containing "back": a caster with no userinfo gets the
                            // broadcaster icon shown in castinfo_icon; otherwise the cached
                            // userinfo.icon is used if it has been loaded.
                            if (_chat.userinfo == null)
                            {
                                if (_chat.IsCaster)
                                {
                                    Utility.SwapImage(e, castinfo_icon.Image);
                                }
                            }
                            else
                            {
                                if (_chat.userinfo.icon != null)
                                    Utility.SwapImage(e, _chat.userinfo.icon);
                            }
                        }
                        catch { }
                    }


                    return;
                case 4:
                    if (_setting.ngAction == NgAction.DispNG && _chat.cast != null && _chat.cast.NGManager != null && _chat.FilteredReason != Filteringtype.None && _chat.FilteredReason != Filteringtype.NotNicocas)
                    {
                        // Same DispNG filter test as the icon column; here the name is masked with
                        // "*NG*".
                        e.Value = "*NG*";
                        return;
                    }

                    // An explicit Name, or a Mail containing "back", takes priority over every
                    // other name source.
                    if ((_chat.Mail != null && _chat.Mail.Contains("back")) || !string.IsNullOrEmpty(_chat.Name))
                    {
                        e.Value = _chat.Name;


                        // While auto-get of names or thumbnails is on and the icon is still
                        // missing, addImageGetter is called on each request for this cell, not
                        // just the first. A userinfo with a null IconUrl still qualifies; one
                        // whose IconUrl contains "blank" does not.
                        if (_chat.userinfo != null && (_setting.NameAutoGet || _setting.ThumbAutoGet) && _chat.userinfo.icon == null)
                        {

                            if (_chat.userinfo != null &&
                                (_chat.userinfo.IconUrl == null || !_chat.userinfo.IconUrl.Contains("blank")))
                                addImageGetter(_chat.cast, _chat.userinfo);
                        }

                    }
                    else
                        if (_chat.userinfo == null)
                    {
                        // Without userinfo, NickName is shown. If it is empty, UserId is shown
                        // when dispUserid is set, and otherwise the cell stays empty.
                        if (string.IsNullOrEmpty(_chat.NickName))
                        {
                            if (_setting.dispUserid)
                                e.Value = _chat.UserId;
                        }
                        else
                            e.Value = _chat.NickName;
                    }
                    else
                    {

                        // Anonymous chats never trigger fetching. For the rest, a missing icon
                        // takes priority. If the icon is present, a fetch is still queued when
                        // NameAutoGet is on and DisplayName is empty or begins with 取得待.
                        if (!_chat.Anonymity)
                        {
                            if ((_setting.NameAutoGet || _setting.ThumbAutoGet)
                            && (_chat.userinfo.icon == null) && (_chat.userinfo.IconUrl == null || !_chat.userinfo.IconUrl.Contains("blank")))
                            {
                                addImageGetter(_chat.cast, _chat.userinfo);
                            }
                            else if (_setting.NameAutoGet && (string.IsNullOrEmpty(_chat.userinfo.DisplayName) || _chat.userinfo.DisplayName.StartsWith("取得待")))
                                addImageGetter(_chat.cast, _chat.userinfo);
                        }

                        // With no CharaName, UserId is shown if dispUserid is set. When
                        // AnonymouseAutoName is on and DisplayName is non-empty, DisplayName
                        // replaces it, so DisplayName wins over UserId.
                        if (string.IsNullOrEmpty(_chat.userinfo.CharaName))
                        {
                            if (_setting.dispUserid)
                                e.Value = _chat.UserId;


                            if (_setting.AnonymouseAutoName && !string.IsNullOrEmpty(_chat.userinfo.DisplayName))
                                e.Value = _chat.userinfo.DisplayName;
                        }
                        else
                            if (_chat.Anonymity && _setting.addName184 != "なし")
                        {
                            // An anonymous chat gets the addName184 text appended unless the
                            // setting is "なし". For example, CharaName "A" with "(184)" shows
                            // "A(184)".
                            e.Value = string.Format("{0}{1}", _chat.userinfo.CharaName, _setting.addName184);
                        }
                        else
                            e.Value = _chat.userinfo.CharaName;


                        if (_setting.listenCastCheck && _chat.userinfo.ListenCast > 0)
                        {
                            // The null-conditional means a cell with no name yet ends up holding
                            // only the suffix.
                            e.Value = e.Value?.ToString() + _setting.listenCastCheckDisp;
                        }
                    }
                    return;
                case 5:
                    if (!string.IsNullOrEmpty(_chat.FilterSource))
                        e.Value = _chat.FilterSource;
                    return;
                case 6:
                    if (_setting.ngAction == NgAction.DispNG && _chat.cast != null && _chat.cast.NGManager != null && _chat.FilteredReason != Filteringtype.None && _chat.FilteredReason != Filteringtype.NotNicocas)
                    {
                        e.Value = "*NG*";
                        return;
                    }

                    //Message
                    if (string.IsNullOrEmpty(_chat.Message))
                        str = "";
                    else
                    {

                        // Ordinary viewer comments are cut to limitCommentLen characters plus "
                        // ...". For example, a limit of 5 turns "abcdefgh" into "abcde ...".
                        // Caster, BSP, Emotion and Comment_notify messages are never truncated.
                        if (!_chat.IsCaster && !_chat.IsBSP && _chat.Premium != (int)Chat_premium.Emotion && _chat.Premium !=
                            (int)Chat_premium.Comment_notify)
                            str = _chat.Message.Length > _setting.limitCommentLen ? (_chat.Message).Substring(0, _setting.limitCommentLen) + " ..." : _chat.Message;
                        else
                        {
                            // Those special messages are shown raw when chat_dispunei is on;
                            // otherwise every "/perm" in them is removed.
                            if (_setting.chat_dispunei)
                                str = _chat.Message;
                            else
                                str = _chat.Message.Replace("/perm", "");
                        }
                    }
                    // The cell's Tag keeps the chat that was displayed. When the "/" conversion
                    // above succeeded, that is the converted copy, not the list entry.
                    bufferedDataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = _chat;
                    // Leaves the switch so that the HTML stripping and the assignment of str at
                    // the end take effect.
                    break;
                case 7: //"mail"; //8
                    e.Value = _chat.Mail;
                    return;
                case 8: //"thread"; //9 
                    e.Value = _chat.Thread;
                    return;
                case 9: //"premium"; //10
                    // The premium code is turned into a label from settings by GetPremiumString.
                    e.Value = GetPremiumString(_chat.Premium);
                    return;
                case 10: //"name"; //11
                    if (_setting.ngAction == NgAction.DispNG && _chat.cast != null && _chat.cast.NGManager != null && _chat.FilteredReason != Filteringtype.None && _chat.FilteredReason != Filteringtype.NotNicocas)
                    {
                        e.Value = "*NG*";
                        return;
                    }
                    // With dispProfileName on, the userinfo's DisplayName is preferred, falling
                    // back to UserId. With it off, the chat's own ProfName is shown, falling back
                    // to UserId.
                    if (_setting.dispProfileName)
                    {
                        if (_chat.userinfo == null)
                        {
                            if (string.IsNullOrEmpty(_chat.ProfName))
                            {
                                e.Value = _chat.UserId;
                            }
                            else
                            {
                                e.Value = _chat.NickName;
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(_chat.userinfo.DisplayName))
                            {
                                e.Value = _chat.UserId;
                            }
                            else
                                e.Value = _chat.userinfo.DisplayName;
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(_chat.ProfName))
                        {
                            e.Value = _chat.UserId;
                        }
                        else
                        {
                            e.Value = _chat.ProfName;
                        }
                    }
                    return;
                case 11:
                    // A comment count of 0 leaves the cell empty.
                    if (_chat.commentCount != 0)
                        e.Value = _chat.commentCount;
                    return;
                case 12:
                    // Only a user's first comment (count 1) shows the chat_first marker from
                    // settings.
                    if (_chat.commentCount == 1)
                        e.Value = _setting.chat_first;
                    return;
                case 13:
                    if (_chat.cast != null)
                    {
                        //コミュか得る
                        _chat.cast.provider_type.Equals(Const.provider_type_community);
                    }
                    return;
                case 14:
                    //"国名"

                    if (_setting.localeDisp == 0)
                        e.Value = _chat.locale;
                    else
                    {
                        if (!string.IsNullOrEmpty(_chat.locale))
                        {
                            // A two-character locale is looked up as is. Longer values drop their
                            // first three characters, so "ja-jp" is looked up as "jp".
                            countrycode cc = Utility.getCountryName(_chat.locale.Length == 2 ? _chat.locale : _chat.locale.Substring(3));
                            if (cc != null)
                            {

                                // localeDisp 1 shows the Japanese country name and 2 the English
                                // one; any other non-zero value leaves the cell empty. An unknown
                                // code falls back to the raw locale.
                                switch (_setting.localeDisp)
                                {
                                    case 1:
                                        e.Value = cc.name_japanes;
                                        break;
                                    case 2:
                                        e.Value = cc.name;
                                        break;
                                }
                            }
                            else
                                e.Value = _chat.locale;
                        }

                    }
                    return;
                case 15:
                    //memo1_DataGridViewTextBoxColumn
                    if (_chat.userinfo != null)
                        e.Value = _chat.userinfo.memo1;
                    return;
                case 16:
                    //memo2_DataGridViewTextBoxColumn
                    if (_chat.userinfo != null)
                        e.Value = _chat.userinfo.memo2;
                    return;
                case 17:
                    //memo3_DataGridViewTextBoxColumn
                    if (_chat.userinfo != null)
                        e.Value = _chat.userinfo.memo3;
                    return;
                case 18:
                    //dateUsec_DataGridViewTextBoxColumn
                    if (_chat.date_usec != 0)
                        e.Value = _chat.date_usec;
                    return;
                case 19:
                    //score_DataGridViewTextBoxColumn
                    if (_chat.score != 0)
                    {
                        string scoreLabel = "";
                        // The first threshold the score is at or below picks the label: 多, 中, 少,
                        // 微. This order assumes NGlevel4 ≤ NGlevel3 ≤ NGlevel2 ≤ NGlevel1. A
                        // non-zero score above NGlevel1 yields an empty string.
                        if (_chat.score <= Const.NGlevel4)
                            scoreLabel = string.Format("多{0}", _chat.score);
                        else if (_chat.score <= Const.NGlevel3)
                            scoreLabel = string.Format("中{0}", _chat.score);
                        else if (_chat.score <= Const.NGlevel2)
                            scoreLabel = string.Format("少{0}", _chat.score);
                        else if (_chat.score <= Const.NGlevel1)
                            scoreLabel = string.Format("微{0}", _chat.score);
                        e.Value = scoreLabel;
                    }
                    return;
                case 20:
                    //Inform_textBox
                    if (e.Value == null)
                    {
                        // The information strip is a 180×18 bitmap with 18-pixel-wide slots filled
                        // from left to right. x moves on by 18 only when an icon is actually
                        // drawn, so ten icons fill it. The strip is built only when the cell has
                        // no value yet.
                        Bitmap bmp = new Bitmap(180, 18);


                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            int x = 0, y = 0;


                            //国旗表示
                            if (!string.IsNullOrEmpty(_chat.locale) && !_chat.locale.Contains("jp") && !_chat.IsBSP)
                            {
                                countrycode cc = Utility.getCountryName(_chat.locale.Length == 2 ? _chat.locale : _chat.locale.Substring(3));

                                if (cc != null)
                                {
                                    Image img = Utility.checkCache(cc.code, cc.flagpath, _setting.IconCachePath, true);

                                    if (img != null)
                                    {

                                        // A flag shorter than 18 pixels is centred vertically. For
                                        // example, height 12 gives y = (18 − 12) / 2 = 3. A taller
                                        // flag is drawn at y 0.
                                        int margin = 18 - img.Height;

                                        g.DrawImage(img, x, margin > 0 ? (18 - img.Height) / 2 : y);
                                        x = x + 18;
                                    }
                                }
                            }

                            if (_chat.commentCount == 1 && info_syoken != null)
                            {
                                g.DrawImage(info_syoken, x, y);
                                x = x + 18;
                            }

                            // This first premium switch chooses the account-type icon.
                            // Comment_premium and Unknow also match the device switch below, so
                            // those chats get two icons from these switches.
                            switch ((Chat_premium)_chat.Premium)
                            {
                                case 0:
                                    if (info_ippan != null)
                                    {
                                        g.DrawImage(info_ippan, x, y);
                                        x = x + 18;
                                    }
                                    break;
                                case Chat_premium.Comment_premium:
                                case Chat_premium.NicoAd:
                                case Chat_premium.Unknow:
                                    if (info_premium != null)
                                    {
                                        g.DrawImage(info_premium, x, y);
                                        x = x + 18;
                                    }
                                    break;
                                case Chat_premium.System:
                                    if (info_system != null)
                                    {
                                        g.DrawImage(info_system, x, y);
                                        x = x + 18;
                                    }
                                    break;
                                case Chat_premium.Owner:
                                    if (info_owner != null)
                                    {
                                        g.DrawImage(info_owner, x, y);
                                        x = x + 18;
                                    }
                                    break;
                            }

                            if (_chat.IsBSP)
                            {
                                if (info_BSP != null)
                                {
                                    g.DrawImage(info_BSP, x, y);
                                    x = x + 18;
                                }
                            }

                            // The anonymous mark is not shown on the caster's own comments.
                            if (_chat.Anonymity && !_chat.IsCaster)
                            {
                                if (info_184 != null)
                                {
                                    g.DrawImage(info_184, x, y);
                                    x = x + 18;
                                }
                            }

                            switch ((Chat_premium)_chat.Premium)
                            {
                                case Chat_premium.Iphone:
                                case Chat_premium.Unknow:

                                    if (info_iphone != null)
                                    {
                                        g.DrawImage(info_iphone, x, y);
                                        x = x + 18;
                                    }
                                    break;
                                case Chat_premium.Ipod:
                                case Chat_premium.Comment_premium:
                                    if (info_ipod != null)
                                    {
                                        g.DrawImage(info_ipod, x, y);
                                        x = x + 18;
                                    }
                                    break;
                            }
                            // Carrier icons are mutually exclusive, and docomo is checked first.
                            // "docomo" and "softbank" match anywhere in Mail. "au" must be a whole
                            // space-separated token, so words that merely contain "au" do not
                            // match.
                            if (!string.IsNullOrEmpty(_chat.Mail))
                            {

                                try
                                {
                                    if (_chat.Mail.Contains("docomo"))
                                    {
                                        if (info_docomo != null)
                                        {
                                            g.DrawImage(info_docomo, x, y);
                                            x = x + 18;
                                        }
                                    }
                                    else if (_chat.Mail.Contains("softbank"))
                                    {
                                        if (info_softbank != null)
                                        {
                                            g.DrawImage(info_softbank, x, y);
                                            x = x + 18;
                                        }
                                    }
                                    else if (_chat.Mail.Split(' ').Contains("au"))
                                    {
                                        if (info_kddi != null)
                                        {
                                            g.DrawImage(info_kddi, x, y);
                                            x = x + 18;
                                        }
                                    }
                                }
                                catch { }
                            }

                            //メンバーのコメントかマークを表示
                            if (_chat.cast != null && _chat.cast.is_owner == 1)
                            {
                                if (_chat.userinfo != null)
                                {
                                    if (_chat.userinfo.isMember)
                                    {
                                        if (info_member != null)
                                        {
                                            g.DrawImage(info_member, x, y);
                                            x = x + 18;
                                        }
                                    }
                                }
                            }
                        }


                        e.Value = bmp;
                    }
                    return;
            }
            // Only message text from Owner or System chats has HTML tags removed, and only when
            // chat_hidehtml is on.
            if ((_chat.Premium == (int)Chat_premium.Owner || _chat.Premium == (int)Chat_premium.System))
            {
                if (_setting.chat_hidehtml && !string.IsNullOrEmpty(str))
                {
                    //HTML表示を無効化 暫定対処
                    str = Utility._htmlTagRemover.Replace(str, "");
                }
            }
            e.Value = str;
        }

        // プレミアムを得る
        private string GetPremiumString(int premium)
        {
            // Negative codes show "-". Codes past the end of chat_premium show the bare number;
            // for example, with a four-entry table, 5 gives "5".
            if (premium < 0)
            {
                return "-";
            }
            if (premium > _setting.chat_premium.Length - 1) { return premium.ToString(); }
            return _setting.chat_premium[premium];
        }

        /// <summary>
        /// 最新コメに移動
        /// </summary>
        public void GotoNewMessage()
        {
            // A negative FirstDisplayedScrollingRowIndex means no row is displayed yet, so there
            // is nothing to scroll.
            if (bufferedDataGridView1.FirstDisplayedScrollingRowIndex < 0) return;
            if (bufferedDataGridView1.RowCount != 0)
            {
                //追加書き込み
                if (_setting.AddMode)
                {
                    // In AddMode the newest comment is row 0, as getChat maps it, so the grid
                    // scrolls to the top.
                    bufferedDataGridView1.FirstDisplayedScrollingRowIndex = 0;
                    return;
                }

                if (_chats.Count > 0)
                {
                    // Otherwise the newest comment is the last row. The target comes from
                    // _chats.Count, which matches the grid's rows only while RowCount follows that
                    // list.
                    bufferedDataGridView1.FirstDisplayedScrollingRowIndex = _chats.Count - 1;
                }
            }
        }

        /// <summary>
        /// ヘッダーがクリをされたとき
        /// </summary>
        private void bufferedDataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            DataGridViewColumn dataGridViewColumn = bufferedDataGridView1.Columns[e.ColumnIndex];

            // A fresh dialog is filled from the clicked column's current header text and
            // alignments. Its choices are written back only when it closes with something other
            // than Cancel.
            nicoView2.sub.colHeaderForm colHeaderForm = new nicoView2.sub.colHeaderForm();

            //InformationのカラムのときはAlignment操作を無効にする
            if (dataGridViewColumn.Name == "Inform_textBox")
            {
                // For the information column the four cell-alignment radios are disabled and right
                // alignment is preselected. The current alignment checked below may still change
                // which radio is selected.
                colHeaderForm.RadioButton3.Enabled = false;
                colHeaderForm.RadioButton1.Enabled = false;
                colHeaderForm.RadioButton2.Enabled = false;
                colHeaderForm.RadioButton4.Enabled = false;
                colHeaderForm.RadioButton2.Checked = true;
            }
            //その設定値を表示する
            colHeaderForm.TextBox1.Text = dataGridViewColumn.HeaderText;

            if (dataGridViewColumn.DefaultCellStyle.Alignment == DataGridViewContentAlignment.NotSet)
            { colHeaderForm.RadioButton3.Checked = true; }
            else if (dataGridViewColumn.DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleLeft)
            { colHeaderForm.RadioButton1.Checked = true; }
            else if (dataGridViewColumn.DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight)
            { colHeaderForm.RadioButton2.Checked = true; }
            else if (dataGridViewColumn.DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleCenter)
            { colHeaderForm.RadioButton4.Checked = true; }

            //Headeralignment
            if (dataGridViewColumn.HeaderCell.Style.Alignment == DataGridViewContentAlignment.NotSet)
            { colHeaderForm.header_notset.Checked = true; }
            else if (dataGridViewColumn.HeaderCell.Style.Alignment == DataGridViewContentAlignment.MiddleLeft)
            { colHeaderForm.header_left.Checked = true; }
            else if (dataGridViewColumn.HeaderCell.Style.Alignment == DataGridViewContentAlignment.MiddleRight)
            { colHeaderForm.header_right.Checked = true; }
            else if (dataGridViewColumn.HeaderCell.Style.Alignment == DataGridViewContentAlignment.MiddleCenter)
            { colHeaderForm.header_center.Checked = true; }



            //キャンセル押したら
            if (colHeaderForm.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }


            //値を書き込む
            dataGridViewColumn.HeaderText = colHeaderForm.TextBox1.Text;


            // Each checked option is applied in turn, so if several were checked the last one
            // wins. If none is checked, the existing alignment stays.
            if (colHeaderForm.RadioButton1.Checked) dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            if (colHeaderForm.RadioButton2.Checked) dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            if (colHeaderForm.RadioButton3.Checked) dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
            if (colHeaderForm.RadioButton4.Checked) dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            if (colHeaderForm.header_left.Checked) dataGridViewColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            if (colHeaderForm.header_right.Checked) dataGridViewColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            if (colHeaderForm.header_notset.Checked) dataGridViewColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            if (colHeaderForm.header_center.Checked) dataGridViewColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            return;

        }

        // 秒監視スレッド
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Polls about once per millisecond until cancellation is requested, copying the
            // current clock second into the second field each time it changes. Sleep(1) keeps the
            // loop from spinning the CPU, and any exception is ignored so the loop keeps running.
            while (!backgroundWorker1.CancellationPending)
            {
                System.Threading.Thread.Sleep(1);

                try
                {
                    //秒が経過したら
                    if (second != DateTime.Now.Second)
                    {
                        //変更があったら
                        second = DateTime.Now.Second;
                    }
                }
                catch
                {

                }

            }

        }

        /// <summary>
        /// 高さ自動調節
        /// </summary>
        private void bufferedDataGridView1_RowHeightInfoNeeded(object sender, DataGridViewRowHeightInfoNeededEventArgs e)
        {

            // number out of range;
            if (e.RowIndex < 0 || _chats.Count <= e.RowIndex) return;
            // Uses the same range check and getChat mapping as CellValueNeeded, so each height
            // belongs to the chat shown in that row.
            chat _chat = getChat(e.RowIndex);

            // The height is cached in TextHeight. Once it is non-zero it is returned directly, and
            // later changes to the settings no longer affect this chat's row here.
            if (_chat.TextHeight == 0)
            {
                if (_setting.fitMaximumHeight)
                {
                    // With fitMaximumHeight and a visible thumbnail column, the row is a
                    // square-icon height: column width plus wrapLineSpace. If the column is
                    // hidden, the preferred-height path below is used instead.
                    DataGridViewColumn dataGridViewColumn = bufferedDataGridView1.Columns["thum_ImageColumn"];
                    if (dataGridViewColumn.Visible)
                        _chat.TextHeight = dataGridViewColumn.Width + _setting.wrapLineSpace;

                }


                // Measures the row's preferred height over all cells except the header, then adds
                // wrapLineSpace.
                if (_chat.TextHeight == 0)
                {
                    //最大表示行に自動調節
                    _chat.TextHeight = bufferedDataGridView1.Rows[e.RowIndex].GetPreferredHeight(e.RowIndex, DataGridViewAutoSizeRowMode.AllCellsExceptHeader, true) + _setting.wrapLineSpace;
                }
                // Without fitMaximumHeight, a non-zero wrapLineCount caps the height at (font
                // height + wrapLineSpace) × wrapLineCount. For example, font 12, space 2 and count
                // 3 give a cap of 42.
                if (!_setting.fitMaximumHeight && _setting.wrapLineCount != 0)
                {
                    //行間取得
                    if (_chat.TextHeight > ((bufferedDataGridView1.Font.Height) + _setting.wrapLineSpace) * _setting.wrapLineCount)
                        _chat.TextHeight = ((bufferedDataGridView1.Font.Height) + _setting.wrapLineSpace) * _setting.wrapLineCount;
                }
            }
            e.Height = _chat.TextHeight;

        }


    }
}
