namespace nicoView2
{
    using GartaRex;
    using nicoView2.sub;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class SettingColor : Form
    {
        /// <summary>
        /// Copies every saved value from _setting into the controls. Unlike the combo boxes, _chats
        /// is not cleared first, so its fixed keys are added again on each call.
        /// </summary>
        public void load_setting()
        {
            // These lists are cleared before the names are added, so a repeat call does not
            // duplicate entries. They must be filled before the selection loops further down,
            // which match against these names.
            wallImageImageLayout.Items.Clear();
            wallImageImageLayout.Items.AddRange(Enum.GetNames(typeof(GartaRex.CustImageLayout)));
            progressPosition.Items.Clear();
            progressPosition.Items.AddRange(Enum.GetNames(typeof(GartaRex.ProgressPosition)));
            liteMode.Checked = this._setting.liteMode;
            color_NoUsechatColor.Checked = this._setting.color_NoUsechatColor;
            autocolor_HueInc_const.Value = this._setting.autocolor_HueInc_const;
            autocolor_HueInc_r.Value = this._setting.autocolor_HueInc_r;
            autocolor_Chroma_const.Value = this._setting.autocolor_Chroma_const;
            autocolor_Chroma_r.Value = this._setting.autocolor_Chroma_r;
            autocolor_Brightness_const.Value = this._setting.autocolor_Brightness_const;
            autocolor_Brightness_r.Value = this._setting.autocolor_Brightness_r;
            autocolor_newlistener.Checked = this._setting.autocolor_newlistener;
            Color_NameColor.Checked = this._setting.Color_NameColor;
            Color_NameColor_only.Checked = this._setting.Color_NameColor_only;
            // Each sample row starts from these built-in colours. The dictionary key is used for
            // the lookups below; the second text is only a label, and for ユーザ変更, 主変更 and 海外 it
            // differs from the key.
            this._chats.Add("反転時", new _chattest("反転時", msgtype.normal, true, true, Color.Aqua, Color.FromName("paleturquoise"), false, null));
            this._chats.Add("運営", new _chattest("運営", msgtype.unei, true, true, Color.Empty, Color.FromName("plum"), false, null));
            this._chats.Add("主", new _chattest("主", msgtype.nushi, true, true, Color.Empty, Color.FromName("slateblue"), false, null));
            this._chats.Add("システム", new _chattest("システム", msgtype.system, true, true, Color.Empty, Color.FromName("lavender"), false, null));
            this._chats.Add("NG", new _chattest("NG", msgtype.normal, true, false, Color.Empty, Color.DeepPink, false, null));
            this._chats.Add("グリッド", new _chattest("グリッド", msgtype.normal, false, true, Color.Empty, Color.Black, false, null));
            this._chats.Add("通常コメ", new _chattest("通常コメ", msgtype.normal, true, false, Color.Empty, Color.AntiqueWhite, false, null));
            this._chats.Add("自コメ", new _chattest("自コメ", msgtype.normal, true, false, Color.Empty, Color.AntiqueWhite, false, null));
            this._chats.Add("ユーザ変更", new _chattest("ユーザが変更したコテハンコメ", msgtype.normal, true, false, Color.Empty, Color.AntiqueWhite, true, null));
            this._chats.Add("主変更", new _chattest("主が変更したコテハンコメ", msgtype.normal, true, false, Color.Empty, Color.AntiqueWhite, true, null));
            this._chats.Add("海外", new _chattest("海外ユーザコメ", msgtype.normal, true, false, Color.Empty, Color.AntiqueWhite, false, null));
            this._chats.Add("入力エラー", new _chattest("入力エラー", msgtype.normal, true, true, Color.Empty, Color.AntiqueWhite, false, null));
            this._chats.Add("アリーナ", new _chattest("アリーナ", msgtype.normal, true, true, Color.Empty, Color.AntiqueWhite, false, null));
            this._chats.Add("通常コメ(奇数行)", new _chattest("通常コメ(奇数行)", msgtype.normal, true, false, Color.Empty, Color.AntiqueWhite, false, null));
            // A saved colour of Color.Empty means "keep the default above"; only a non-empty
            // colour replaces it. The same rule applies to each block that follows.
            if (this._setting.color_chatrev != Color.Empty)
            {
                this._chats["反転時"].backcolor = this._setting.color_chatrev;
            }
            if (this._setting.color_chatrevChar != Color.Empty)
            {
                this._chats["反転時"].forecolor = this._setting.color_chatrevChar;
            }
            if (this._setting.color_unei != Color.Empty)
            {
                this._chats["運営"].backcolor = this._setting.color_unei;
            }
            if (this._setting.color_uneiChar != Color.Empty)
            {
                this._chats["運営"].forecolor = this._setting.color_uneiChar;
            }
            if (this._setting.color_master != Color.Empty)
            {
                this._chats["主"].backcolor = this._setting.color_master;
            }
            if (this._setting.color_masterChar != Color.Empty)
            {
                this._chats["主"].forecolor = this._setting.color_masterChar;
            }
            if (this._setting.color_system != Color.Empty)
            {
                this._chats["システム"].backcolor = this._setting.color_system;
            }
            if (this._setting.color_systemChar != Color.Empty)
            {
                this._chats["システム"].forecolor = this._setting.color_systemChar;
            }
            if (this._setting.color_NG != Color.Empty)
            {
                this._chats["NG"].forecolor = this._setting.color_NG;
            }
            if (this._setting.color_grid != Color.Empty)
            {
                this._chats["グリッド"].backcolor = this._setting.color_grid;
            }
            if (this._setting.color_normal != Color.Empty)
            {
                this._chats["通常コメ"].forecolor = this._setting.color_normal;
            }
            if (this._setting.mypostColor != Color.Empty)
            {
                this._chats["自コメ"].forecolor = this._setting.mypostColor;
            }
            if (this._setting.color_NameColor_user != Color.Empty)
            {
                this._chats["ユーザ変更"].forecolor = this._setting.color_NameColor_user;
            }
            if (this._setting.color_NameColor_master != Color.Empty)
            {
                this._chats["主変更"].forecolor = this._setting.color_NameColor_master;
            }
            // For fonts, null plays the role of Color.Empty: no saved font keeps the row's
            // default.
            if (this._setting.Color_NameColor_user_font != null)
            {
                this._chats["ユーザ変更"].font = this._setting.Color_NameColor_user_font;
            }
            if (this._setting.Color_NameColor_master_font != null)
            {
                this._chats["主変更"].font = this._setting.Color_NameColor_master_font;
            }
            if (this._setting.color_forigner != Color.Empty)
            {
                this._chats["海外"].forecolor = this._setting.color_forigner;
            }
            if (this._setting.color_chat_b != Color.Empty)
            {
                this._chats["入力エラー"].backcolor = this._setting.color_chat_b;
            }
            if (this._setting.color_chat_f != Color.Empty)
            {
                this._chats["入力エラー"].forecolor = this._setting.color_chat_f;
            }
            if (this._setting.color_chat_arena != Color.Empty)
            {
                this._chats["アリーナ"].backcolor = this._setting.color_chat_arena;
            }
            if (this._setting.color_chat_arena_f != Color.Empty)
            {
                this._chats["アリーナ"].forecolor = this._setting.color_chat_arena_f;
            }
            if (this._setting.color_AlternationRow != Color.Empty)
            {
                this._chats["通常コメ(奇数行)"].forecolor = this._setting.color_AlternationRow;
            }
            useAlternationRowColor.Checked = this._setting.useAlternationRowColor;
            // The grid gets one row per _chats entry, so this is set only after every Add above.
            bufferedDataGridView1.RowCount = this._chats.Count;
            // With no saved font, the label shows the name of the font the control already has.
            if (this._setting.info_font != null)
            {
                this.fontset.Font = this._setting.info_font;
                this.fontset.Text = this._setting.info_font.Name;
            }
            else
            {
                this.fontset.Text = fontset.Font.Name;
            }
            // One of the two options is always checked here, depending on style_list.
            if (this._setting.style_list)
            {
                optList.Checked = true;
            }
            else
            {
                optFile.Checked = true;
            }
            // Each item is split at '/' and only the part before the first '/' is compared with
            // style_back. For example, an item "A/B" matches style_back "A". With no match, the
            // selection stays as it was.
            for (int i = 0; i < selcolor.Items.Count; i++)
            {
                if (selcolor.Items[i].ToString().Split(new[] { '/' })[0] == this._setting.style_back)
                {
                    selcolor.SelectedIndex = i;
                    break;
                }
            }
            // The checkbox is the inverse of the flag: it is checked when NotUseWallImage is
            // false.
            UseWallImage.Checked = (!this._setting.NotUseWallImage);
            wallImage.Text = this._setting.wallImage;
            // Matching uses enum names. Because the list was filled from Enum.GetNames, any
            // defined value finds its entry; an undefined value finds none and leaves the
            // selection unchanged.
            for (int i = 0; i < wallImageImageLayout.Items.Count; i++)
            {
                if (wallImageImageLayout.Items[i].ToString() == this._setting.wallImageImageLayout.ToString())
                {
                    wallImageImageLayout.SelectedIndex = i;
                    break;
                }
            }
            // A stored luminance outside 0..1 is shown as 1, not clamped to the nearer bound. For
            // example, 1.5 gives 1 and -0.2 also gives 1.
            if (this._setting.wallImageluminance > 1f || this._setting.wallImageluminance < 0f)
            {
                this.wallImageluminance.Value = 1m;
            }
            else
            {
                this.wallImageluminance.Value = (decimal)this._setting.wallImageluminance;
            }
            wallBackColorFromImage.Checked = this._setting.wallBackColorFromImage;
            this.wallBackColor.BackColor = this._setting.wallBackColor;
            // Inverted like UseWallImage: checked when color_chat_Nouse is false.
            color_chat_Nouse.Checked = (!this._setting.color_chat_Nouse);
            useUsrTexColor.Checked = this._setting.useUsrTexColor;
            this.savefont.Checked = this._setting.savefont;
            for (int i = 0; i < cvCellBorderStyle.Items.Count; i++)
            {
                // The explicit string cast requires every item in this list to be a string; any
                // other item type throws InvalidCastException.
                if ((string)cvCellBorderStyle.Items[i] == this._setting.cvCellBorderStyle.ToString())
                {
                    cvCellBorderStyle.SelectedIndex = i;
                    break;
                }
            }
            newStyle.Checked = this._setting.newStyle;
            this.assistName.Text = this._setting.assistName;
            this.useEndTimeListener.Checked = this._setting.useEndTimeListener;
            for (int i = 0; i < progressPosition.Items.Count; i++)
            {
                if (progressPosition.Items[i].ToString() == this._setting.progressPosition.ToString())
                {
                    progressPosition.SelectedIndex = i;
                    break;
                }
            }
            this.nicolive_play.Checked = this._setting.nicolive_play;
            // Inverted: checked when noUseHistry is false.
            this.noUseHistry.Checked = (!this._setting.noUseHistry);
            this.MultiConnectNotUse.Checked = this._setting.MultiConnectNotUse;
            this.DuplicateActive.Checked = this._setting.DuplicateActive;
            this.NotUseQuickStartup.Checked = this._setting.NotUseQuickStartup;
            this.ssblock.Checked = this._setting.ssblock;
            this.dblclickEdit.Checked = this._setting.dblclickEdit;
            this.BroadCasterMode.Checked = this._setting.BroadCasterMode;
            AutoExtend_use.Checked = this._setting.AutoExtend_use;
            AutoExtend_Notify.Checked = this._setting.AutoExtend_Notify;
            AutoExtend_NotifyVoice.Checked = this._setting.AutoExtend_NotifyVoice;
            AutoExtend_OK.Text = this._setting.AutoExtend_OK;
            AutoExtend_OK_Disable.Checked = this._setting.AutoExtend_OK_Disable;
            AutoExtend_NG.Text = this._setting.AutoExtend_NG;
            Owner_notify.Checked = this._setting.Owner_notify;
            NoDispExtend.Checked = this._setting.Owner_notify_NoDispExtend;
            Owner_notifyTemplate.Text = this._setting.Owner_notify_Template;
            Owner_notifyTemplate_perm.Checked = this._setting.Owner_notify_Template_perm;
            Owner_notify_1min.Checked = this._setting.Owner_notify_1min;
            Owner_notify_2min.Checked = this._setting.Owner_notify_2min;
            Owner_notify_3min.Checked = this._setting.Owner_notify_3min;
            Owner_notify_4min.Checked = this._setting.Owner_notify_4min;
            Owner_notify_5min.Checked = this._setting.Owner_notify_5min;
            this.remoteOffExtend.Checked = this._setting.remoteOffExtend;
            this.remoteOffKeyword.Text = this._setting.remoteOffKeyword;
            // Only bit value 2 of remoteOffPermitUser drives this checkbox. For example, 3 or 2
            // checks it, while 1 or 0 leaves it unchecked.
            this.remoteOffPermitUser_unei.Checked = ((this._setting.remoteOffPermitUser & 2) > 0);
            Owner_notifyVoice.Checked = this._setting.Owner_notify_bouyomi;
            Owner_notify_extended.Checked = this._setting.Owner_notify_extended;
            Owner_notify_extended_template.Text = this._setting.Owner_notify_extended_template;
            DispInfoLast1Min.Checked = this._setting.DispInfoLast1Min;
            DispInfoLast1Min_owner_template.Text = this._setting.DispInfoLast1Min_owner_template;
            DispInfoLast1Min_rank.Checked = this._setting.DispInfoLast1Min_rank;
            DispInfoLast1Min_rank_cmd.Text = this._setting.DispInfoLast1Min_rank_cmd;
            DispInfoLast1Min_rank_title.Text = this._setting.DispInfoLast1Min_rank_title;
            DispInfoLast1Min_rank_detail1.Text = this._setting.DispInfoLast1Min_rank_detail1;
            DispInfoLast1Min_rank_detail2.Text = this._setting.DispInfoLast1Min_rank_detail2;
            DispInfoLast1Min_delay.Value = this._setting.DispInfoLast1Min_delay;
            // The minute and second labels are derived from the delay. Delay 0 shows 1:00. Delay
            // 15 shows 0:45. Delay 55 shows 0:05, because "00" pads to two digits.
            DispInfoLast1Min_delay_min.Text = (DispInfoLast1Min_delay.Value == 0 ? "1" : "0");
            DispInfoLast1Min_delay_sec.Text = (DispInfoLast1Min_delay.Value != 0 ? (60 - DispInfoLast1Min_delay.Value).ToString("00") : "00");
            NoticeMessages_use.Checked = this._setting.NoticeMessages_use;
            // A NumericUpDown throws ArgumentOutOfRangeException when Value is set outside its
            // Minimum..Maximum. Saved values assigned directly, as here, must therefore fit the
            // control's range.
            NoticeMessages_term.Value = (decimal)this._setting.NoticeMessages_term;
            NoticeMessages_multi.Checked = this._setting.NoticeMessages_multi;
            // A SelectedIndex below -1 or at or beyond the item count throws, so the saved index
            // must lie within the list. The same applies to localeDisp.
            NoticeMessages_index.SelectedIndex = this._setting.NoticeMessages_index;
            use_chikuwa.Checked = this._setting.use_chikuwa;
            chikuwa_interval.Value = (decimal)this._setting.chikuwa_interval;
            chikuwa_unei.Checked = this._setting.chikuwa_unei;
            chikuwa_template.Text = this._setting.chikuwa_template;
            NG_listener.Checked = this._setting.NG_listener;
            NG_listener_msg.Text = this._setting.NG_listener_msg;
            NG_caster.Checked = this._setting.NG_caster;
            NG_caster_msg.Text = this._setting.NG_caster_msg;
            userManage_NoPreLoad.Checked = this._setting.userManage_NoPreLoad;
            listenCastCheck.Checked = this._setting.listenCastCheck;
            listenCastCheckDisp.Text = this._setting.listenCastCheckDisp;
            showLastupdate.Checked = this._setting.showLastupdate;
            userManage_comumember.Checked = this._setting.userManage_comumember;
            this.addName184.Text = this._setting.addName184;
            nameRegist.Checked = this._setting.nameRegist;
            nameColorRegist.Checked = this._setting.nameColorRegist;
            nameRegistLength.Value = (decimal)this._setting.nameRegistLength;
            nameRegistLock.Checked = this._setting.nameRegistLock;
            AnonymouseAutoName.Checked = this._setting.AnonymouseAutoName;
            AnonymouseAutoName_template.Text = this._setting.AnonymouseAutoName_template;
            // This value, and the two userManage_query values, go through Utility.setNumeric
            // instead of being assigned directly.
            nameRegistlimit.Value = Utility.setNumeric(nameRegistlimit, this._setting.nameRegistlimit);
            this.showHandleChange.Checked = this._setting.showHandleChange;
            this.noUseNext.Checked = this._setting.noUseNext;
            this.bouyomiDefaultOff.Checked = this._setting.bouyomiDefaultOff;
            fitMaximumHeight.Checked = this._setting.fitMaximumHeight;
            wrapLineCount.Value = (decimal)this._setting.wrapLineCount;
            wrapLineSpace.Value = (decimal)this._setting.wrapLineSpace;
            AddMode.Checked = this._setting.AddMode;
            chat_first.Text = this._setting.chat_first;
            chat_last1000.Checked = this._setting.chat_last1000;
            chat_lastAll.Checked = this._setting.chat_lastAll;
            dispUserid.Checked = this._setting.dispUserid;
            dispProfileName.Checked = this._setting.dispProfileName;
            NoNGShareLevelColor.Checked = this._setting.NoNGShareLevelColor;
            NGShareLineWitdh.Value = (decimal)this._setting.NGShareLineWitdh;
            chat_dispunei.Checked = this._setting.chat_dispunei;
            dispBSPComment.Text = this._setting.dispBSPComment;
            LineFeedNG.Checked = this._setting.LineFeedNG;
            CommentUseToolTip.Checked = this._setting.CommentUseToolTip;
            limitCommentSec.Value = (decimal)this._setting.limitCommentSec;
            limitCommentCount.Value = (decimal)this._setting.limitCommentCount;
            limitCommentTime.Value = (decimal)this._setting.limitCommentTime;
            limitCommentTimeNotify.Checked = this._setting.limitCommentTimeNotify;
            useUrlShorter.Checked = this._setting.useUrlShorter;
            localeDisp.SelectedIndex = this._setting.localeDisp;
            limitCommentLen.Value = (decimal)this._setting.limitCommentLen;
            comment1_get.Checked = this._setting.comment1_get;
            comment1_getCommand.Text = this._setting.comment1_getCommand;
            comment1_getMessage.Text = this._setting.comment1_getMessage;
            comment1_community.Items.Clear();
            // A null saved list simply leaves the box empty, because AddRange needs a non-null
            // array.
            if (this._setting.comment1_community != null)
            {
                comment1_community.Items.AddRange(this._setting.comment1_community);
            }
            comment1_Delay.Value = (decimal)this._setting.comment1_Delay;
            useIchibaDetail.Checked = this._setting.useIchibaDetail;
            ext_no.Items.Clear();
            ext_no.Items.AddRange(_ext_tool.items);
            // The first entry is selected only when one exists; setting SelectedIndex to 0 on an
            // empty list would throw.
            if (ext_no.Items.Count > 0) ext_no.SelectedIndex = 0;
            DataPath.Text = this._setting.DataPath;
            PluginPath.Text = this._setting.PluginPath;
            AppDataPath.Text = this._setting.AppDataPath;
            IconCachePath.Text = this._setting.IconCachePath;
            skinPath.Text = this._setting.skinPath;
            useCustomPath.Checked = this._setting.useCustomPath;
            chat_NoDispunei.Lines = this._setting.chat_NoDispunei;
            chat_premium_gv.Rows.Clear();
            int rowIndex = 0;
            // Rows are numbered from 0 in the first column in saved order. chat_premium must be
            // non-null for this loop to run.
            foreach (string usr in this._setting.chat_premium)
            {
                chat_premium_gv.Rows.Add(rowIndex, usr);
                rowIndex++;
            }
            nameRegistNG.Lines = this._setting.nameRegistNG;
            nameRegistRule.Text = this._setting.nameRegistRule;
            userManage_queryTerm.Value = Utility.setNumeric(userManage_queryTerm, this._setting.userManage_queryTerm);
            userManage_queryCount.Value = Utility.setNumeric(userManage_queryCount, this._setting.userManage_queryCount);
            chat_dispunei.Checked = this._setting.chat_dispunei;
            useCloudbackup.Checked = this._setting.useCloudbackup;
            autoStart.Checked = this._setting.autoStart;
            miniBackup.Checked = this._setting.miniBackup;
            autoshutdown.Checked = this._setting.autoshutdown;
            autoClose.Checked = this._setting.autoClose;
            allBackup.Checked = this._setting.allBackup;
            Backup1.Checked = this._setting.Backup1;
            Backup2.Checked = this._setting.Backup2;
            Backup3.Checked = this._setting.Backup3;
            Backup4.Checked = this._setting.Backup4;
            Backup5.Checked = this._setting.Backup5;
            withoutConf.Checked = this._setting.withoutConf;
            withoutDb.Checked = this._setting.withoutDb;
            withoutPlugin.Checked = this._setting.withoutPlugin;
            // These two calls run last, after every control holds its loaded value.
            this.switchBroadCaster();
            this.AutoColor_Setting();
        }
    }
}
