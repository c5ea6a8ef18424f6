/*
 * Moves this settings form's state in two directions. save_setting copies the form's controls into
 * _setting, and load_castinfo and save_castinfo move the castInfoList panel list to and from XML.
 * The colour preview grid shows fourteen sample entries from _chats, reached by row number through
 * getChat. The context-menu handlers change those entries in place, and save_setting reads them
 * back into _setting. The auto-colour controls write to the static Utility.autocolor_* fields as
 * they move, so ShowNextColor previews colours from Utility.GetNextColor before anything is saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;



using GartaRex;


namespace nicoView2
{
    public partial class SettingColor : Form
    {
        /// <summary>
        /// Copies every field in one pass from the controls and from the _chats sample entries into
        /// _setting. Colour edits made through the grid's context menu are held only in _chats
        /// until this runs.
        /// </summary>
        public void save_setting()
        {
            _setting.liteMode = liteMode.Checked;

            _setting.color_NoUsechatColor = color_NoUsechatColor.Checked;
            _setting.autocolor_HueInc_const = autocolor_HueInc_const.Value;
            _setting.autocolor_HueInc_r = autocolor_HueInc_r.Value;
            _setting.autocolor_Chroma_const = autocolor_Chroma_const.Value;
            _setting.autocolor_Chroma_r = autocolor_Chroma_r.Value;
            _setting.autocolor_Brightness_const = autocolor_Brightness_const.Value;
            _setting.autocolor_Brightness_r = autocolor_Brightness_r.Value;
            _setting.autocolor_newlistener = autocolor_newlistener.Checked;

            _setting.Color_NameColor = Color_NameColor.Checked;
            _setting.Color_NameColor_only = Color_NameColor_only.Checked;

            // Each sample entry gives a background colour, a text colour or both, depending on
            // what _setting keeps for it. For example, NG, 通常コメ and 自コメ give only forecolor, and
            // グリッド gives only backcolor.
            _setting.color_chatrev = _chats["反転時"].backcolor;
            _setting.color_chatrevChar = _chats["反転時"].forecolor;

            _setting.color_unei = _chats["運営"].backcolor;
            _setting.color_uneiChar = _chats["運営"].forecolor;

            _setting.color_master = _chats["主"].backcolor;
            _setting.color_masterChar = _chats["主"].forecolor;

            _setting.color_system = _chats["システム"].backcolor;
            _setting.color_systemChar = _chats["システム"].forecolor;

            _setting.color_NG = _chats["NG"].forecolor;

            _setting.color_grid = _chats["グリッド"].backcolor;

            _setting.color_normal = _chats["通常コメ"].forecolor;

            _setting.mypostColor = _chats["自コメ"].forecolor;

            _setting.color_NameColor_user = _chats["ユーザ変更"].forecolor;
            _setting.color_NameColor_master = _chats["主変更"].forecolor;

            // The two name-change samples also carry a font, which may be null if none was chosen
            // for them.
            _setting.Color_NameColor_user_font = _chats["ユーザ変更"].font;
            _setting.Color_NameColor_master_font = _chats["主変更"].font;

            _setting.color_forigner = _chats["海外"].forecolor;

            _setting.color_chat_b = _chats["入力エラー"].backcolor;
            _setting.color_chat_f = _chats["入力エラー"].forecolor;

            _setting.color_chat_arena = _chats["アリーナ"].backcolor;
            _setting.color_chat_arena_f = _chats["アリーナ"].forecolor;

            _setting.color_AlternationRow = _chats["通常コメ(奇数行)"].forecolor;
            _setting.useAlternationRowColor = useAlternationRowColor.Checked;

            // The font is stored on the fontset button itself by fontset_Click, so the button's
            // current Font is the chosen value.
            _setting.info_font = fontset.Font;

            _setting.style_list = optList.Checked;

            // Each selcolor item is text of the form "back/fore/label", split on '/'. The first
            // two parts become the style colour names. With no selection, the previous style_back
            // and style_fore are kept.
            if (selcolor.SelectedIndex != -1)
            {
                var items = selcolor.Items[selcolor.SelectedIndex].ToString().Split('/');

                _setting.style_back = items[0];
                _setting.style_fore = items[1];
            }


            _setting.fitMaximumHeight = fitMaximumHeight.Checked;
            // Several options are stored inverted, so NotUseWallImage is true when the
            // UseWallImage box is unchecked. The same inversion applies to color_chat_Nouse and
            // noUseHistry further down.
            _setting.NotUseWallImage = !UseWallImage.Checked;
            _setting.wallImage = wallImage.Text;

            // The layout is only replaced when an item is selected. String2Layout turns the
            // displayed item text back into a layout value.
            if (wallImageImageLayout.SelectedIndex >= 0)
                _setting.wallImageImageLayout = String2Layout(wallImageImageLayout.SelectedItem.ToString());


            _setting.wallImageluminance = (float)wallImageluminance.Value;
            _setting.wallBackColorFromImage = wallBackColorFromImage.Checked;
            _setting.wallBackColor = wallBackColor.BackColor;



            _setting.color_chat_Nouse = !color_chat_Nouse.Checked;
            _setting.useUsrTexColor = useUsrTexColor.Checked;

            _setting.savefont = savefont.Checked;


            // With no selection the border style falls back to Single. The layout and
            // progress-position combos behave differently: they keep the earlier value.
            if (cvCellBorderStyle.SelectedIndex == -1)
            {
                _setting.cvCellBorderStyle = DataGridViewCellBorderStyle.Single;
            }
            else
            {
                _setting.cvCellBorderStyle = _setting.getDataGridViewCellBorderStyle(cvCellBorderStyle.SelectedItem.ToString());
            }

            _setting.newStyle = newStyle.Checked;

            _setting.assistName = assistName.Text;

            _setting.useEndTimeListener = useEndTimeListener.Checked;

            if (progressPosition.SelectedIndex >= 0)
                _setting.progressPosition = String2progressPosition(progressPosition.SelectedItem.ToString());

            _setting.nicolive_play = nicolive_play.Checked;
            _setting.noUseHistry = !noUseHistry.Checked;
            _setting.MultiConnectNotUse = MultiConnectNotUse.Checked;
            _setting.MultiConnectNotUse = MultiConnectNotUse.Checked;
            _setting.DuplicateActive = DuplicateActive.Checked;
            _setting.NotUseQuickStartup = NotUseQuickStartup.Checked;
            _setting.ssblock = ssblock.Checked;
            _setting.dblclickEdit = dblclickEdit.Checked;
            _setting.BroadCasterMode = BroadCasterMode.Checked;

            _setting.AutoExtend_use = AutoExtend_use.Checked;
            _setting.AutoExtend_Notify = AutoExtend_Notify.Checked;
            _setting.AutoExtend_NotifyVoice = AutoExtend_NotifyVoice.Checked;
            _setting.AutoExtend_OK = AutoExtend_OK.Text;
            _setting.AutoExtend_OK_Disable = AutoExtend_OK_Disable.Checked;
            _setting.AutoExtend_NG = AutoExtend_NG.Text;

            _setting.remoteOffExtend = remoteOffExtend.Checked;
            _setting.remoteOffKeyword = remoteOffKeyword.Text;
            // The permission flags are rebuilt from zero on each save. Unchecked boxes therefore
            // clear a flag that an earlier save had set.
            _setting.remoteOffPermitUser = 0;
            if (remoteOffPermitUser_unei.Checked) _setting.remoteOffPermitUser |= nico.USER_TYPE.NICOUNI;

            _setting.Owner_notify = Owner_notify.Checked;
            _setting.Owner_notify_NoDispExtend = NoDispExtend.Checked;
            _setting.Owner_notify_Template = Owner_notifyTemplate.Text;
            _setting.Owner_notify_Template_perm = Owner_notifyTemplate_perm.Checked;
            _setting.Owner_notify_1min = Owner_notify_1min.Checked;
            _setting.Owner_notify_2min = Owner_notify_2min.Checked;
            _setting.Owner_notify_3min = Owner_notify_3min.Checked;
            _setting.Owner_notify_4min = Owner_notify_4min.Checked;
            _setting.Owner_notify_5min = Owner_notify_5min.Checked;
            _setting.Owner_notify_bouyomi = Owner_notifyVoice.Checked;

            _setting.Owner_notify_extended = Owner_notify_extended.Checked;
            _setting.Owner_notify_extended_template = Owner_notify_extended_template.Text;

            _setting.DispInfoLast1Min = DispInfoLast1Min.Checked;
            _setting.DispInfoLast1Min_owner_template = DispInfoLast1Min_owner_template.Text;

            _setting.DispInfoLast1Min_rank = DispInfoLast1Min_rank.Checked;
            _setting.DispInfoLast1Min_rank_cmd = DispInfoLast1Min_rank_cmd.Text;
            _setting.DispInfoLast1Min_rank_title = DispInfoLast1Min_rank_title.Text;
            _setting.DispInfoLast1Min_rank_detail1 = DispInfoLast1Min_rank_detail1.Text;
            _setting.DispInfoLast1Min_rank_detail2 = DispInfoLast1Min_rank_detail2.Text;
            _setting.DispInfoLast1Min_delay = DispInfoLast1Min_delay.Value;

            _setting.NoticeMessages_use = NoticeMessages_use.Checked;
            // The (int) casts drop any fractional part of the control values.
            _setting.NoticeMessages_term = (int)NoticeMessages_term.Value;
            _setting.NoticeMessages_index = NoticeMessages_index.SelectedIndex;
            _setting.NoticeMessages_multi = NoticeMessages_multi.Checked;

            _setting.use_chikuwa = use_chikuwa.Checked;
            _setting.chikuwa_interval = (int)chikuwa_interval.Value;
            _setting.chikuwa_unei = chikuwa_unei.Checked;
            _setting.chikuwa_template = chikuwa_template.Text;

            _setting.NG_listener = NG_listener.Checked;
            _setting.NG_listener_msg = NG_listener_msg.Text;

            _setting.NG_caster = NG_caster.Checked;
            _setting.NG_caster_msg = NG_caster_msg.Text;

            _setting.userManage_NoPreLoad = userManage_NoPreLoad.Checked;

            _setting.listenCastCheck = listenCastCheck.Checked;
            _setting.listenCastCheckDisp = listenCastCheckDisp.Text;

            _setting.showLastupdate = showLastupdate.Checked;

            _setting.userManage_comumember = userManage_comumember.Checked;

            _setting.addName184 = addName184.Text;

            _setting.nameRegist = nameRegist.Checked;
            _setting.nameColorRegist = nameColorRegist.Checked;

            _setting.nameRegistLength = (int)nameRegistLength.Value;

            _setting.nameRegistLock = nameRegistLock.Checked;
            _setting.AnonymouseAutoName = AnonymouseAutoName.Checked;
            _setting.AnonymouseAutoName_template = AnonymouseAutoName_template.Text;

            _setting.nameRegistlimit = (int)nameRegistlimit.Value;
            _setting.showHandleChange = showHandleChange.Checked;

            _setting.noUseNext = noUseNext.Checked;


            _setting.bouyomiDefaultOff = bouyomiDefaultOff.Checked;

            _setting.fitMaximumHeight = fitMaximumHeight.Checked;
            _setting.wrapLineCount = (int)wrapLineCount.Value;
            _setting.wrapLineSpace = (int)wrapLineSpace.Value;

            _setting.AddMode = AddMode.Checked;

            _setting.chat_first = chat_first.Text;
            _setting.chat_last1000 = chat_last1000.Checked;
            _setting.chat_lastAll = chat_lastAll.Checked;

            _setting.dispUserid = dispUserid.Checked;
            _setting.dispProfileName = dispProfileName.Checked;

            _setting.NoNGShareLevelColor = NoNGShareLevelColor.Checked;

            _setting.NGShareLineWitdh = (int)NGShareLineWitdh.Value;

            _setting.dispBSPComment = dispBSPComment.Text;

            _setting.LineFeedNG = LineFeedNG.Checked;

            _setting.CommentUseToolTip = CommentUseToolTip.Checked;

            _setting.limitCommentSec = (int)limitCommentSec.Value;
            _setting.limitCommentCount = (int)limitCommentCount.Value;
            _setting.limitCommentTime = (int)limitCommentTime.Value;
            _setting.limitCommentTimeNotify = limitCommentTimeNotify.Checked;


            _setting.useUrlShorter = useUrlShorter.Checked;

            _setting.localeDisp = localeDisp.SelectedIndex;

            _setting.limitCommentLen = (int)limitCommentLen.Value;


            _setting.comment1_get = comment1_get.Checked;
            _setting.comment1_getCommand = comment1_getCommand.Text;
            _setting.comment1_getMessage = comment1_getMessage.Text;

            // An empty list is stored as null, not as an empty array, so anything that reads
            // comment1_community must handle null.
            if (comment1_community.Items.Count > 0)
            {
                _setting.comment1_community = new string[comment1_community.Items.Count];
                comment1_community.Items.CopyTo(_setting.comment1_community, 0);
            }
            else
                _setting.comment1_community = null;

            _setting.comment1_Delay = (int)comment1_Delay.Value;

            _setting.useIchibaDetail = useIchibaDetail.Checked;

            // Rebuilds the external tool list from ext_no. Only items of type ext_tool_item are
            // kept; OfType skips any other item.
            _ext_tool.items = ext_no.Items.OfType<ext_tool_item>().ToArray();

            _setting.DataPath = DataPath.Text;
            _setting.PluginPath = PluginPath.Text;
            _setting.AppDataPath = AppDataPath.Text;
            _setting.IconCachePath = IconCachePath.Text;
            _setting.skinPath = skinPath.Text;

            _setting.useCustomPath = useCustomPath.Checked;


            // Each line of the text box becomes one array entry.
            _setting.chat_NoDispunei = chat_NoDispunei.Lines;

            // Turns the grid's (number, text) rows into a dense array indexed by the number. With
            // no rows, chat_premium keeps its previous value.
            if (chat_premium_gv.Rows.Count > 0)
            {
                // Sorting by column 0 puts the largest number in the last row. It also lets one
                // forward cursor, gridindex, meet the rows in key order. The cells must hold boxed
                // ints, or the casts below throw.
                chat_premium_gv.Sort(chat_premium_gv.Columns[0], ListSortDirection.Ascending);

                int limitvalue = (int)chat_premium_gv.Rows[chat_premium_gv.Rows.Count - 1].Cells[0].Value;

                int gridindex = 0;

                // The array is one longer than the largest key, so that key is a valid index.
                // Example: rows (0,"A") and (3,"B") give limitvalue 3 and a four-slot array.
                _setting.chat_premium = new string[limitvalue + 1];
                for (var i = 0; i <= limitvalue; i++)
                {
                    string value;

                    // A slot is taken from the grid only when the next unread row's key equals i.
                    // With rows (0,"A") and (3,"B"), slots 0 and 3 get "A" and "B".
                    if (gridindex < chat_premium_gv.Rows.Count && (int)chat_premium_gv.Rows[gridindex].Cells[0].Value == i)
                    {
                        value = (string)chat_premium_gv.Rows[gridindex].Cells[1].Value;

                        gridindex++;
                    }
                    else
                    {
                        // Gaps are filled with the index as text. In the example above, slots 1
                        // and 2 become "1" and "2".
                        value = i.ToString();
                    }

                    _setting.chat_premium[i] = value;
                }
            }


            _setting.nameRegistNG = nameRegistNG.Lines;

            _setting.nameRegistRule = nameRegistRule.Text;

            _setting.userManage_queryTerm = (int)userManage_queryTerm.Value;
            _setting.userManage_queryCount = (int)userManage_queryCount.Value;

            _setting.chat_dispunei = chat_dispunei.Checked;

            _setting.useCloudbackup = useCloudbackup.Checked;

            _setting.autoStart = autoStart.Checked;
            _setting.miniBackup = miniBackup.Checked;
            _setting.autoshutdown = autoshutdown.Checked;
            _setting.autoClose = autoClose.Checked;
            _setting.allBackup = allBackup.Checked;
            _setting.Backup1 = Backup1.Checked;
            _setting.Backup2 = Backup2.Checked;
            _setting.Backup3 = Backup3.Checked;
            _setting.Backup4 = Backup4.Checked;
            _setting.Backup5 = Backup5.Checked;
            _setting.withoutConf = withoutConf.Checked;
            _setting.withoutDb = withoutDb.Checked;
            _setting.withoutPlugin = withoutPlugin.Checked;
        }


        /// <summary>
        /// Replaces the whole castInfoList from the "panel" children of xmldoc. The work goes as a
        /// delegate to Utility.DoInvoke together with this form.
        /// </summary>
        public void load_castinfo(XElement xmldoc)
        {
            Utility.DoInvoke(() =>
            {
                castInfoList.Items.Clear();

                foreach (XElement item in xmldoc.Elements("panel"))
                {
                    // Each panel needs both a name and a visible attribute; Attribute returns null
                    // for a missing one, and reading .Value then throws. Visible is true only for
                    // the exact text "true", which is how save_castinfo writes a true bool. The
                    // seq attribute is not read, so the list order comes from the order of the
                    // elements.
                    CastInfoListItem cilitem = new CastInfoListItem(
                        item.Attribute("name").Value,
                        item.Value,
                        item.Attribute("visible").Value == "true"
                        );


                    castInfoList.Items.Add(cilitem);
                }
            }, this);
        }

        /// <summary>
        /// Writes the panels in the current list order. seq counts from 1, so the first panel gets
        /// seq="1".
        /// </summary>
        public XElement save_castinfo()
        {
            XElement root = new XElement("castinfoLabel");

            int seq = 0;
            foreach (CastInfoListItem item in castInfoList.Items)
            {
                seq++;
                root.Add(
                     new XElement("panel",
                             new XAttribute("name", item.name),
                             new XAttribute("visible", item.visible),
                             new XAttribute("seq", seq),
                             item.text
                    )
                );
            }


            return root;
        }



        /// <summary>
        /// Maps a preview-grid row to its sample entry in a fixed order of 0 to 13. Any other index
        /// returns null, and the two grid callbacks below return early in that case.
        /// </summary>
        private _chattest getChat(int index)
        {
            switch (index)
            {
                case 0: return _chats["反転時"];
                case 1: return _chats["運営"];
                case 2: return _chats["主"];
                case 3: return _chats["システム"];
                case 4: return _chats["NG"];
                case 5: return _chats["グリッド"];
                case 6: return _chats["通常コメ"];
                case 7: return _chats["自コメ"];
                case 8: return _chats["ユーザ変更"];
                case 9: return _chats["主変更"];
                case 10: return _chats["海外"];
                case 11: return _chats["入力エラー"];
                case 12: return _chats["アリーナ"];
                case 13: return _chats["通常コメ(奇数行)"];
                default: return null;
            }

        }

        /// <summary>
        /// The grid is filled on demand. Only column 0 gets a value: the sample's Message text.
        /// </summary>
        private void bufferedDataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            _chattest sample = getChat(e.RowIndex);

            if (sample == null) return;

            if (e.ColumnIndex == 0)
            {
                e.Value = sample.Message;
            }

        }

        /// <summary>
        /// The font is replaced only when the sample has one. Both colours are always applied, so a
        /// Transparent background set from the menu shows up in the preview.
        /// </summary>
        private void bufferedDataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            _chattest sample = getChat(e.RowIndex);

            if (sample == null) return;

            if (e.ColumnIndex == 0)
            {
                if (sample.font != null)
                    e.CellStyle.Font = sample.font;

                e.CellStyle.ForeColor = sample.forecolor;
                e.CellStyle.BackColor = sample.backcolor;
            }
        }


        /// <summary>
        /// Restores the auto-colour defaults.
        /// </summary>
        private void Button47_Click(System.Object sender, System.EventArgs e)
        {
            Init_color();
        }

        /// <summary>
        /// Only sets the six control values. The text boxes and the Utility fields are refreshed by
        /// AutoColor_Setting and by the Scroll handlers, not here.
        /// </summary>
        void Init_color()
        {
            autocolor_HueInc_const.Value = 120;
            autocolor_HueInc_r.Value = 50;

            autocolor_Chroma_const.Value = 50;
            autocolor_Chroma_r.Value = 18;

            autocolor_Brightness_const.Value = 82;
            autocolor_Brightness_r.Value = 25;
        }

        /// <summary>
        /// Shows the six auto-colour values and copies them into the Utility statics that
        /// GetNextColor uses. Hue values are shown as whole numbers. Chroma and brightness are
        /// divided by 100 and shown with two decimals, so 82 is shown as "0.82".
        /// </summary>
        void AutoColor_Setting()
        {
            TextBox1.Text = autocolor_HueInc_const.Value.ToString();
            TextBox2.Text = autocolor_HueInc_r.Value.ToString();
            TextBox3.Text = (autocolor_Chroma_const.Value / 100.0).ToString("0.00");
            TextBox4.Text = (autocolor_Chroma_r.Value / 100.0).ToString("0.00");
            TextBox5.Text = (autocolor_Brightness_const.Value / 100.0).ToString("0.00");
            TextBox6.Text = (autocolor_Brightness_r.Value / 100.0).ToString("0.00");

            Utility.autocolor_HueInc_const = autocolor_HueInc_const.Value;
            Utility.autocolor_HueInc_r = autocolor_HueInc_r.Value;
            Utility.autocolor_Chroma_const = autocolor_Chroma_const.Value;
            Utility.autocolor_Chroma_r = autocolor_Chroma_r.Value;
            Utility.autocolor_Brightness_const = autocolor_Brightness_const.Value;
            Utility.autocolor_Brightness_r = autocolor_Brightness_r.Value;
        }



        private void Button46_Click(System.Object sender, System.EventArgs e)
        {
            ShowNextColor();
        }

        /// <summary>
        /// Draws the most recent sample colours as equal strips across PictureBox5. Each call adds
        /// one new colour from Utility.GetNextColor.
        /// </summary>
        void ShowNextColor()
        {
            SolidBrush brush = new SolidBrush(Utility.GetNextColor());

            // Dequeues only when more than five brushes are held, so the queue never goes past
            // six, matching the six strips. Example: with 6 held, one is removed (5) and the new
            // one is added (6).
            if (5 < _samplebrushs.Count)
            {
                _samplebrushs.Dequeue();
            }

            _samplebrushs.Enqueue(brush);

            var g = PictureBox5.CreateGraphics();

            int index = 0;
            // Each strip is one sixth of the width, filled left to right from the oldest brush to
            // the newest.
            int width = PictureBox5.Width / 6;
            int height = PictureBox5.Height;


            foreach (SolidBrush item in _samplebrushs)
            {
                var r = new Rectangle(width * index, 0, width, height);
                g.FillRectangle(item, r);
                index++;
            }

            g.Dispose();
        }

        /// <summary>
        /// Edits the background colour of the selected sample in place; save_setting reads it
        /// later. Cancel leaves the sample unchanged.
        /// </summary>
        private void 色変更ToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            if (bufferedDataGridView1.SelectedRows.Count == 0) return;

            _chattest sample = getChat(bufferedDataGridView1.SelectedRows[0].Index);

            ColorDialog cldialog = new ColorDialog
            {
                Color = sample.backcolor,
                FullOpen = true
            };
            if (cldialog.ShowDialog(this) == DialogResult.Cancel)
                return;

            sample.backcolor = cldialog.Color;
        }


        /// <summary>
        /// Same pattern as the background handler, but for the sample's text colour.
        /// </summary>
        private void 文字色ToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            if (bufferedDataGridView1.SelectedRows.Count == 0) return;

            _chattest sample = getChat(bufferedDataGridView1.SelectedRows[0].Index);


            ColorDialog cldialog = new ColorDialog
            {
                Color = sample.forecolor,
                FullOpen = true
            };

            if (cldialog.ShowDialog(this) == DialogResult.Cancel)
                return;

            sample.forecolor = cldialog.Color;
        }



        /// <summary>
        /// Opens a FontDialog that starts from the current font. On confirm, the chosen font is
        /// stored on the fontset button and its name becomes the button text.
        /// </summary>
        private void fontset_Click(object sender, EventArgs e)
        {

            FontDialog font_dg = new FontDialog
            {
                Font = fontset.Font,
                ShowEffects = true,
                ShowColor = false,
                ShowApply = false,
                FixedPitchOnly = false,
                ScriptsOnly = false
            };

            if (font_dg.ShowDialog(this) == DialogResult.Cancel) return;

            fontset.Font = font_dg.Font;


            fontset.Text = fontset.Font.Name;
        }

        /// <summary>
        /// Each Scroll handler refreshes its own display box and Utility field straight away.
        /// ShowNextColor then picks up the new value without a save.
        /// </summary>
        private void autocolor_HueInc_const_Scroll(object sender, EventArgs e)
        {
            TextBox1.Text = autocolor_HueInc_const.Value.ToString();

            Utility.autocolor_HueInc_const = autocolor_HueInc_const.Value;
        }

        private void autocolor_HueInc_r_Scroll(object sender, EventArgs e)
        {
            TextBox2.Text = autocolor_HueInc_r.Value.ToString();

            Utility.autocolor_HueInc_r = autocolor_HueInc_r.Value;
        }

        /// <summary>
        /// Chroma and brightness are shown as hundredths, matching AutoColor_Setting.
        /// </summary>
        private void autocolor_Chroma_const_Scroll(object sender, EventArgs e)
        {
            TextBox3.Text = (autocolor_Chroma_const.Value / 100.0).ToString("0.00");

            Utility.autocolor_Chroma_const = autocolor_Chroma_const.Value;
        }

        private void autocolor_Chroma_r_Scroll(object sender, EventArgs e)
        {
            TextBox4.Text = (autocolor_Chroma_r.Value / 100.0).ToString("0.00");

            Utility.autocolor_Chroma_r = autocolor_Chroma_r.Value;
        }

        private void autocolor_Brightness_const_Scroll(object sender, EventArgs e)
        {
            TextBox5.Text = (autocolor_Brightness_const.Value / 100.0).ToString("0.00");

            Utility.autocolor_Brightness_const = autocolor_Brightness_const.Value;
        }

        private void autocolor_Brightness_r_Scroll(object sender, EventArgs e)
        {
            TextBox6.Text = (autocolor_Brightness_r.Value / 100.0).ToString("0.00");

            Utility.autocolor_Brightness_r = autocolor_Brightness_r.Value;

        }


        /// <summary>
        /// Shows only the menu items that fit the selected sample. All five are hidden first, then
        /// some are revealed from the sample's flags. When no row is selected, the method returns
        /// before this, so the items keep their visibility from the last opening.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (bufferedDataGridView1.SelectedRows.Count == 0) return;

            _chattest sample = getChat(bufferedDataGridView1.SelectedRows[0].Index);

            背景色を透明にするToolStripMenuItem.Visible = false;
            色変更ToolStripMenuItem.Visible = false;
            文字色ToolStripMenuItem.Visible = false;
            破線の色ToolStripMenuItem.Visible = false;
            フォントToolStripMenuItem.Visible = false;

            if (sample.fore_Enable)
            {
                // A fore-enabled sample whose Message contains "NG" but is not exactly "NG" gets
                // 破線の色ToolStripMenuItem instead of the text-colour item.
                if (sample.Message.Contains("NG") && !sample.Message.Equals("NG"))
                {
                    破線の色ToolStripMenuItem.Visible = true;
                }
                else
                {
                    文字色ToolStripMenuItem.Visible = true;
                }

                if (sample.Message.Contains("コテハンコメ"))
                {
                    フォントToolStripMenuItem.Visible = true;
                }

            }

            if (sample.back_Enable)
            {
                背景色を透明にするToolStripMenuItem.Visible = true;
                色変更ToolStripMenuItem.Visible = true;
            }

            // The グリッド sample can't be made transparent, and the colour item is relabelled for it.
            // Every other sample gets the background label back, because the text change lasts
            // between openings.
            if (sample.Message == "グリッド")
            {
                背景色を透明にするToolStripMenuItem.Visible = false;
                色変更ToolStripMenuItem.Text = "グリッド色";
            }
            else
            {
                色変更ToolStripMenuItem.Text = "背景色";
            }
        }

        /// <summary>
        /// Sets the selected sample's background to Color.Transparent. CellFormatting then paints
        /// it like any other colour.
        /// </summary>
        private void 背景色を透明にするToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bufferedDataGridView1.SelectedRows.Count == 0) return;

            getChat(bufferedDataGridView1.SelectedRows[0].Index).backcolor = Color.Transparent;
        }

        /// <summary>
        /// Owner-draws selcolor items, using the same "back/fore/label" text that save_setting
        /// splits. Color.FromName turns the first two parts into colours.
        /// </summary>
        private void selcolor_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index == -1) return;

            //背景を塗りつぶす
            e.Graphics.FillRectangle(new SolidBrush(Color.White), e.Bounds);


            //コンボボックスの取得
            ComboBox combo = (ComboBox)sender;
            string[] cellItem = combo.Items[e.Index].ToString().Split('/');


            Color colorback = Color.FromName(cellItem[0]);
            Color colorfore = Color.FromName(cellItem[1]);

            SolidBrush brushback = new SolidBrush(colorback);
            SolidBrush brushfore = new SolidBrush(colorfore);

            SolidBrush brushcombofore = new SolidBrush(e.ForeColor);

            //'四角を描く
            e.Graphics.FillRectangle(brushback, new Rectangle(e.Bounds.X + 5, e.Bounds.Y + 5, 10, 10));
            //'"a"の文字を描く
            e.Graphics.DrawString("a", e.Font, brushfore, e.Bounds.X + 5, e.Bounds.Y + 5);

            // The label is centred in a 20-pixel-high row. For example, a text height of 12 gives
            // a top offset of (20 - 12) / 2 = 4.
            SizeF textSize = e.Graphics.MeasureString(cellItem[2], e.Font);

            //アイテムの文字列を描画
            e.Graphics.DrawString(cellItem[2], e.Font, brushcombofore, e.Bounds.X + 25, (e.Bounds.Y + (20 - textSize.Height) / 2));

            //コンボボックスのアイテムが強調表示されている場合、四角を描く。
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // The selected item gets a fill of its own background colour at alpha 32, plus a
                // full outline in that colour.
                Rectangle rect = new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1,
                                                combo.Width - 2, combo.ItemHeight - 2);

                SolidBrush brushselect = new SolidBrush(Color.FromArgb(32, colorback.R, colorback.G, colorback.B));
                Pen penselect = new Pen(colorback);

                e.Graphics.FillRectangle(brushselect, rect);
                e.Graphics.DrawRectangle(penselect, rect);

                brushselect.Dispose();
                penselect.Dispose();
            }

            brushback.Dispose();
            brushfore.Dispose();
        }

        /// <summary>
        /// Also writes style_list into _setting right away, without waiting for save_setting.
        /// selcolor is usable only while the list style is on.
        /// </summary>
        private void optList_CheckedChanged(object sender, EventArgs e)
        {
            if (optList.Checked)
            {
                selcolor.Enabled = true;
                _setting.style_list = true;
            }
            else
            {
                selcolor.Enabled = false;
                _setting.style_list = false;
            }
        }

        /// <summary>
        /// Moves twelve named panels to the top of castInfoList in the fixed order below, and makes
        /// each one visible.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string[] order = new string[] { "panel1", "panel2", "panel7", "panel10", "panel3", "panel5", "panel8", "panel11", "panel4", "panel6", "panel9", "panel12" };

            int count = 0;

            foreach (string pname in order)
            {
                // The panel being placed is searched for. If it is found somewhere other than
                // position count, it is removed and reinserted at count, and the items between
                // shift down by one. Example: panel7 at index 5 with count 2 moves to index 2.
                for (int i = 0; i < castInfoList.Items.Count; i++)
                {
                    CastInfoListItem cilitem = (CastInfoListItem)castInfoList.Items[i];
                    if (cilitem.name == pname)
                    {
                        if (i == count)
                            break;

                        castInfoList.Items.Remove(cilitem);
                        castInfoList.Items.Insert(count, cilitem);

                        break;
                    }
                }

                // Whatever item sits at position count is marked visible, even when the named
                // panel was not found. This requires at least twelve items in the list. The item
                // is written back into its slot after the change.
                CastInfoListItem castpanel = (CastInfoListItem)castInfoList.Items[count];
                castpanel.visible = true;
                castInfoList.Items[count] = castpanel;

                count++;
            }
        }

        /// <summary>
        /// Color_NameColor can be used only while color_NoUsechatColor is checked, and the preview
        /// is repainted to match.
        /// </summary>
        private void color_NoUsechatColor_CheckedChanged(object sender, EventArgs e)
        {
            Color_NameColor.Enabled = color_NoUsechatColor.Checked;
            PaintPreView();
        }


        /// <summary>
        /// Starts from the current wallpaper path. Only an OK result updates the path and the
        /// preview.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {

            OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = "壁紙ファイル (*.gif;*.jpeg;*.jpg;*.bmp;*.wmf;*.png)|*.gif;*.jpeg;*.jpg;*.bmp;*.wmf;*.png",
                Title = "壁紙に指定するファイルを選択して下さい。",
                FileName = wallImage.Text
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                wallImage.Text = dialog.FileName;
                PaintPreView();
            }
        }

        /// <summary>
        /// The chosen colour is kept as the button's own BackColor, which save_setting reads as
        /// wallBackColor.
        /// </summary>
        private void wallBackColor_Click(object sender, EventArgs e)
        {

            ColorDialog cldialog = new ColorDialog
            {
                Color = wallBackColor.BackColor,
                FullOpen = true,
                AnyColor = true,
                SolidColorOnly = false
            };

            if (cldialog.ShowDialog(this) == DialogResult.OK)
            {
                wallBackColor.BackColor = cldialog.Color;
                PaintPreView();
            }
        }

        /// <summary>
        /// groupBox4 follows the UseWallImage box. While a wall image is in use, the colour button
        /// and label are enabled only when the colour is not taken from the image. When the image
        /// is off, they are turned back on. The preview is repainted in every case.
        /// </summary>
        private void UseWallImage_CheckedChanged(object sender, EventArgs e)
        {
            groupBox4.Enabled = UseWallImage.Checked;
            if (UseWallImage.Checked)
            {
                wallBackColor.Enabled = !wallBackColorFromImage.Checked;
                label4.Enabled = !wallBackColorFromImage.Checked;
            }
            else if (!wallBackColor.Enabled)
            { 
                wallBackColor.Enabled = true;
                label4.Enabled = true;
            }
        PaintPreView();
        }

        /// <summary>
        /// Has an effect only while a wall image is in use. The repaint sits inside that branch, so
        /// nothing is redrawn otherwise.
        /// </summary>
        private void wallBackColorFromImage_CheckedChanged(object sender, EventArgs e)
        {
            if (UseWallImage.Checked)
            {
                wallBackColor.Enabled = !wallBackColorFromImage.Checked;
                label4.Enabled = !wallBackColorFromImage.Checked;

        PaintPreView();
            }
        }

    }
}
