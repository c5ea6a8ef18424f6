/*
 * Edits a list of broadcast profiles and a set of default values for automatic slot taking,
 * showing the selected profile's fields in the controls on the right. SettingSet needs setting,
 * waku and host assigned first: it loads profiles from wakutori.json (or the older wakutori.xml),
 * fetches communities and categories for waku.User, then copies setting values into the controls.
 * Choosing a list entry copies that profile into the controls. The add and update buttons validate
 * the controls, build a profile with buildProfile and put it into castList. SettingSave copies the
 * controls back into setting and writes every castList entry to wakutori.json, so list changes
 * persist only when SettingSave runs.
 */
using GartaRex;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using System.Xml.Linq;

using valrodexPlugin2;
using static nicoView2.OAuth2;
using static GartaRex.nicoWebAPI;

namespace nicoView2
{

    public partial class FrmMaster : Form
    {
        public FrmMaster()
        {
            InitializeComponent();
            // The designer caps count at 65536; this raises it to int.MaxValue - 1. That way
            // (int)count.Value - 1 always fits in an int, and a stored count plus one still fits
            // under Maximum after the wrap in SettingSet.
            count.Maximum = decimal.Parse("2147483646");
        }

        /// <summary>
        /// Persisted values that SettingSet reads into the controls and SettingSave writes back.
        /// </summary>
        public AppSetting setting { get; set; }

        /// <summary>
        /// Supplies the account used for every API call and the XML reader for legacy profile
        /// entries.
        /// </summary>
        public wakutoriCls waku { get; set; }

        /// <summary>
        /// Its ApplicationDataFolder is where wakutori.json and wakutori.xml are read and written.
        /// </summary>
        public IPluginHost host { get; set; }
        /// <summary>
        /// Last profile produced by the add/update handler, or built by Button56_Click when none
        /// exists yet.
        /// </summary>
        public BroadcastProfile profile { get; set; }

        /// <summary>
        /// async void, so callers cannot await it; the code after each await resumes on the UI
        /// thread. Selecting a saved castList entry below raises castList_SelectedIndexChanged,
        /// which fills every control from that profile. The later assignments from setting then
        /// overwrite most of them, leaving the label, optional categories and tag boxes showing the
        /// profile's values.
        /// </summary>
        public async void SettingSet()
        {
            LoadCastLists();
            // May return null, and the body is only used when meta.status is the string "200";
            // either failure leaves the community list as it was.
            NiconamaBroadcastable broadcastable = await OAuth2.GetBroadcastable(this, waku.User);//ニコ生のコミュを一気に持ってきて
            if (broadcastable is not null)
            {// 一応チェック
                if (broadcastable.meta.status == "200")
                {
                    // Appended without clearing first, whereas Button11_Click clears before
                    // re-adding.
                    default_community.Items.AddRange(broadcastable.data.ToArray());
                }
            }
            // Clearing first drops the designer's fixed category list, so a failed fetch leaves
            // both category lists empty.
            tags_main.Items.Clear();
            optionalCategories.Items.Clear();
            var prog = await OAuth2.GetProgramsCategories(waku.User);
            if (prog != null && prog.meta.status == "200")
            {
                tags_main.Items.AddRange(prog.data.categories.ToArray());
                optionalCategories.Items.AddRange(prog.data.optionalCategories.ToArray());
            }
            selectedAccount.Text = $"{waku.User.name} {waku.User.cookieSourceInfo.browserName}({waku.User.cookieSourceInfo.profileName})";
            // -1 means no entry was selected when last saved, and assigning -1 raises no
            // SelectedIndexChanged, so count has to be disabled here directly.
            if (setting.waku_selindex == -1)
            {  //－１だとindexchangedが起こらないので。
                count.Enabled = false;
            }
            else
            {
                count.Enabled = true;
            }
            // The bounds check covers a saved index that no longer exists, for example when the
            // file holds fewer profiles than before.
            if (castList.Items.Count > setting.waku_selindex && setting.waku_selindex != -1)
            {
                castList.SelectedIndex = setting.waku_selindex;
                // Profiles store one less than the displayed count: a stored 4 shows as 5.
                int countval = ((BroadcastProfile)castList.SelectedItem).count;
                // A stored value of 2147483646 or more wraps to 0 so the displayed value (countval
                // + 1) stays within count.Maximum.
                if (countval >= decimal.Parse("2147483646"))
                {
                    countval = 0;
                }
                count.Value = countval + 1;
            }
            else
            {
                count.Value = 1;
            }

            default_community.Text = setting.waku_default_community;
            // The list shows community names (DisplayMember comuName), so Text alone may not match
            // the saved value. Tag carries the saved value for SettingSave and buildProfile when
            // the user never picks an item.
            default_community.Tag = setting.waku_default_community;//不正な番号の場合があるのでcommunityはnameで持つ必要がありそう。
            tags_main.Text = setting.waku_tags_main;
            timeshift_enabled.Checked = setting.waku_timeshift_enabled;
            ad_enable.Checked = setting.waku_ad_enable;
            isAutoCommentFilterEnabled.Checked = setting.isAutoCommentFilterEnabled;
            isQuotable.Checked = setting.waku_isQuotable;
            community_only.Checked = setting.waku_community_only;
            autocast_kupa.Checked = setting.waku_autocast_kupa;
            cast_title.Text = setting.waku_cast_title;
            // Each stored break form becomes CRLF: "a<br/>b\r\nc" becomes "a\rb\rc" and then
            // "a\r\nb\r\nc". A bare "\n" is left as it is.
            if (!string.IsNullOrEmpty(setting.waku_description))
            {
                description.Text = setting.waku_description.Replace("<br />", "\r").Replace("<br/>", "\r").Replace("<br>", "\r").Replace("\r\n", "\r").Replace("\r", "\r\n");
            }

            // Changing Checked raises reuse_CheckedChanged, which enables or disables the six tag
            // boxes to match.
            NoReUse.Checked = setting.waku_NoReUse;
            livetaglockall.Checked = setting.waku_tags_lock;
            // NumericUpDown throws when Value is outside its Minimum..Maximum, so the saved delay
            // must be within 1 to 60.
            waku_Delay.Value = setting.waku_Delay;

            // Saved values drop the slash, so "384kbps288p" becomes "384kbps/288p" to match an
            // item; with no match the selection is left unchanged.
            for (int i = 0; i < max_quality.Items.Count; i++)
            {
                if (max_quality.Items[i].Equals(setting.waku_max_quality.Replace("bps", "bps/")))
                {
                    max_quality.SelectedIndex = i;
                    break;
                }
            }
        }
        /// <summary>
        /// Fallback reader for the older XML format, used by LoadCastLists only when wakutori.json
        /// does not exist. Once SettingSave writes the JSON file, this path is no longer taken.
        /// </summary>
        [Obsolete("廃止予定")]
        private void LoadCastList()
        {
            castList.Items.Clear();
            string dbPath = Path.Combine(host.ApplicationDataFolder, "wakutori.xml");
            if (!File.Exists(dbPath))
            {
                return;
            }
            try
            {
                //ファイルの読み込み
                XElement xml = XElement.Load(dbPath);
                // Each <item> element becomes one profile; any exception is swallowed, keeping the
                // entries added before the failure.
                foreach (XElement c in xml.Elements("item"))
                {
                    BroadcastProfile profile = waku.loadWakutoriConfig(c);
                    castList.Items.Add(profile);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deserializes the JSON profile list into castList in file order. A parse failure, or a
        /// null Profiles list, is logged with the path and leaves castList holding whatever was
        /// added before the exception.
        /// </summary>
        private void LoadCastLists()
        {
            string filepath = "";
            castList.Items.Clear();
            try
            {
                filepath = Path.Combine(host.ApplicationDataFolder, "wakutori.json");
                if (!File.Exists(filepath))
                {
                    LoadCastList();
                    return;
                }
                var s = File.ReadAllText(filepath);
                var serializer = new DataContractJsonSerializer(typeof(BroadcastProfiles));
                // Wraps the text's UTF-8 bytes in a read-only stream because the serializer reads
                // from a stream, not a string.
                using var st = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(s), false);
                var bps = (BroadcastProfiles)serializer.ReadObject(st);
                foreach (BroadcastProfile profile in bps.Profiles)
                {
                    castList.Items.Add(profile);
                }
            }
            catch (Exception e)
            {
                Utility.printDebug("LoadCastLists {0} {1}", filepath, e.Message);
            }
        }

        /// <summary>
        /// Writes castList in its current order, so moves made with the arrow buttons persist.
        /// Failures are only logged, so SettingSave still finishes updating setting.
        /// </summary>
        private void saveCastLists()
        {
            string filepath = System.IO.Path.Combine(this.host.ApplicationDataFolder, "wakutori.json");
            try
            {
                var bps = new BroadcastProfiles();
                bps.Profiles = new List<BroadcastProfile>();
                for (int i = 0; i < castList.Items.Count; i++)
                {
                    var profile = (BroadcastProfile)castList.Items[i];
                    bps.Profiles.Add(profile);
                }
                var serializer = new DataContractJsonSerializer(typeof(BroadcastProfiles));
                using var s = new MemoryStream();
                serializer.WriteObject(s, bps);
                // Encoding.UTF8 makes WriteAllText emit a byte order mark; ReadAllText in
                // LoadCastLists detects and strips it.
                System.IO.File.WriteAllText(filepath, System.Text.Encoding.UTF8.GetString(s.ToArray()), System.Text.Encoding.UTF8);
            }
            catch (Exception e)
            {
                Utility.printDebug("saveCastLists {0} {1}", filepath, e.Message);
            }
        }

        /// <summary>
        /// Copies the controls into setting and saves the list. The selected profile's count is
        /// updated before saveCastLists so the new count reaches the file.
        /// </summary>
        public void SettingSave()
        {
            setting.waku_selindex = castList.SelectedIndex;
            // The stored count is the displayed value minus one: showing 5 stores 4.
            if (castList.Items.Count > setting.waku_selindex && setting.waku_selindex != -1)
            {
                ((BroadcastProfile)castList.Items[setting.waku_selindex]).count = (int)count.Value - 1;
            }
            saveCastLists();

            // A null Tag means no item was chosen since the form opened, so a typed value starting
            // with "co" is kept. Otherwise Tag holds the chosen item's id, or the value SettingSet
            // restored.
            if (default_community.Text.StartsWith("co") && default_community.Tag == null)
            {//tagがnullのときは起動後起動せずリストから選んでいない時
                setting.waku_default_community = default_community.Text;
            }
            else
            {
                setting.waku_default_community = (string)default_community.Tag;
            }
            setting.waku_tags_main = tags_main.Text;
            setting.waku_timeshift_enabled = timeshift_enabled.Checked;
            setting.waku_ad_enable = ad_enable.Checked;
            setting.isAutoCommentFilterEnabled = isAutoCommentFilterEnabled.Checked;
            setting.waku_isQuotable = isQuotable.Checked;
            setting.waku_community_only = community_only.Checked;
            // Selected categories are copied in list order into a fresh array sized to the
            // selection; no selection gives an empty array.
            setting.waku_tags_optionalCategories = new string[optionalCategories.SelectedItems.Count];
            int i = 0;
            foreach (string o in optionalCategories.SelectedItems)
            {
                setting.waku_tags_optionalCategories[i] = o;
                i++;
            }
            setting.waku_autocast_kupa = autocast_kupa.Checked;

            setting.waku_cast_title = cast_title.Text;
            // CRLF is replaced before the single characters so it becomes one tag: "a\r\nb" gives
            // "a<br />b". Replacing "\n" first would give "a<br /><br />b".
            setting.waku_description = description.Text.Replace("\r\n", "<br />").Replace("\n", "<br />").Replace("\r", "<br />");

            setting.waku_NoReUse = NoReUse.Checked;
            setting.waku_tags_lock = livetaglockall.Checked;

            setting.waku_Delay = (int)waku_Delay.Value;

            setting.waku_high_quality = true;

            // Inverse of the mapping in SettingSet: "2Mbps/450p" is stored as "2Mbps450p".
            setting.waku_max_quality = max_quality.Text.Replace("/", "");
        }

        /// <summary>
        /// Refetches communities and categories, replaces the list contents and reselects the saved
        /// choices, because clearing Items drops the current selection.
        /// </summary>
        private async void Button11_Click(object sender, EventArgs e)
        {
            NiconamaBroadcastable broadcastable = await OAuth2.GetBroadcastable(this, waku.User);//ニコ生のコミュを一気に持ってきて
            if (broadcastable is not null)
            {// 一応チェック
                if (broadcastable.meta.status == "200")
                {
                    default_community.Items.Clear();
                    default_community.Items.AddRange(broadcastable.data.ToArray());
                    for (int i = 0; i < this.default_community.Items.Count; i++)
                    {
                        // Matches the remembered community value in Tag against each item's id.
                        if ((string)this.default_community.Tag == ((NiconamaBroadcastable_data)this.default_community.Items[i]).id)
                        {
                            // This raises default_community_SelectedIndexChanged, which writes the
                            // same id back into Tag.
                            this.default_community.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            tags_main.Items.Clear();
            optionalCategories.Items.Clear();
            ProgramsCategories prog = await OAuth2.GetProgramsCategories(waku.User);
            if (prog != null && prog.meta.status == "200")
            {
                tags_main.Items.AddRange(prog.data.categories.ToArray());
                for (int i = 0; i < this.tags_main.Items.Count; i++)
                {
                    // Restores the main category from setting, not from the control, since the
                    // control's selection was lost when Items was cleared.
                    if (setting.waku_tags_main == (string)tags_main.Items[i])
                    {
                        this.tags_main.SelectedIndex = i;
                        break;
                    }
                }
                optionalCategories.Items.AddRange(prog.data.optionalCategories.ToArray());
                for (int i = 0; i < this.optionalCategories.Items.Count; i++)
                {
                    string optcat = (string)optionalCategories.Items[i];
                    // With no saved category array, four older boolean settings decide which
                    // optional categories start selected.
                    if (setting.waku_tags_optionalCategories == null || setting.waku_tags_optionalCategories.Length == 0)
                    {
                        //過去の設定から
                        if (optcat == "凸待ち" && setting.waku_tags_totu)
                        {
                            optionalCategories.SetSelected(i, true);
                        }
                        else if (optcat == "顔出し" && setting.waku_tags_face)
                        {
                            optionalCategories.SetSelected(i, true);
                        }
                        else if (optcat == "クルーズ待ち" && setting.waku_tags_cruise)
                        {
                            optionalCategories.SetSelected(i, true);
                        }
                        else if (optcat == "みんなで遊ぶ" && setting.waku_tags_minna)
                        {
                            optionalCategories.SetSelected(i, true);
                        }
                    }
                    else if (setting.waku_tags_optionalCategories.Contains(optcat))
                    {
                        optionalCategories.SetSelected(i, true);
                    }
                }
            }

        }

        /// <summary>
        /// Tag keeps the chosen community's id, which SettingSave, buildProfile and the add/update
        /// check read instead of the display text.
        /// </summary>
        private void default_community_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.default_community.Tag = ((NiconamaBroadcastable_data)default_community.SelectedItem).id;
        }

        /// <summary>
        /// The six tag boxes and their lock boxes are editable only while NoReUse is checked.
        /// </summary>
        private void reuse_CheckedChanged(object sender, EventArgs e)
        {
            tags1.Enabled = NoReUse.Checked;
            tags1_lock.Enabled = NoReUse.Checked;
            tags2.Enabled = NoReUse.Checked;
            tags2_lock.Enabled = NoReUse.Checked;
            tags3.Enabled = NoReUse.Checked;
            tags3_lock.Enabled = NoReUse.Checked;
            tags4.Enabled = NoReUse.Checked;
            tags4_lock.Enabled = NoReUse.Checked;
            tags5.Enabled = NoReUse.Checked;
            tags5_lock.Enabled = NoReUse.Checked;
            tags6.Enabled = NoReUse.Checked;
            tags6_lock.Enabled = NoReUse.Checked;
        }

        /// <summary>
        /// Removes the selected profile after confirmation; the removal reaches the file only when
        /// SettingSave runs.
        /// </summary>
        private void button5_Click_1(object sender, EventArgs e)
        {//削除
            if (castList.SelectedIndex < 0)
            {
                return;
            }
            int selindex = castList.SelectedIndex;
            if (MessageBox.Show(((BroadcastProfile)castList.Items[selindex]).label + "を削除します。よろしいですか？", "ご確認",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            castList.Items.RemoveAt(selindex);
            // count only has meaning for a selected profile, so it is disabled when nothing is
            // selected after removal.
            if (castList.SelectedIndex == -1)
            {
                count.Enabled = false;
            }
            else
            {
                count.Enabled = true;
            }
        }

        /// <summary>
        /// Modal box owned by this form and titled as an error; used for every validation failure.
        /// </summary>
        private void ShowStatusMessage(string m)
        {
            MessageBox.Show(this, m, "エラー");
        }

        /// <summary>
        /// Case-insensitive under the current culture, so "Night" and "night" count as the same
        /// label.
        /// </summary>
        private bool checkCastList(string label)
        {
            for (int i = 0; i < castList.Items.Count; i++)
            {
                if (((BroadcastProfile)castList.Items[i]).label.Equals(label, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a new profile from the controls without validating them. update decides whether
        /// the displayed count is kept or reset.
        /// </summary>
        private BroadcastProfile buildProfile(bool update)
        {
            BroadcastProfile profile = new();
            string defaultcom;
            // Same community rule as SettingSave: typed "co" text is used only while Tag is null.
            if (default_community.Text.StartsWith("co") && default_community.Tag == null)
            {
                defaultcom = default_community.Text;
            }
            else
            {
                defaultcom = (string)default_community.Tag;
            }
            profile.label = Cast_label.Text;
            profile.community_only = community_only.Checked;
            profile.default_community = defaultcom;

            profile.optionalCategories = new string[optionalCategories.SelectedItems.Count];
            int i = 0;
            foreach (string o in optionalCategories.SelectedItems)
            {
                profile.optionalCategories[i] = o;
                i++;
            }
            profile.timeshift_enabled = timeshift_enabled.Checked;
            profile.ad_enable = ad_enable.Checked;
            profile.isAutoCommentFilterEnabled = isAutoCommentFilterEnabled.Checked;
            profile.isQuotable = isQuotable.Checked;
            profile.title = cast_title.Text;
            profile.Description = description.Text.Replace("\r\n", "<br />").Replace("\n", "<br />").Replace("\r", "<br />");
            profile.tag = tags_main.Text;
            profile.livetag.Clear();
            // Blank boxes are skipped, so the list is compacted: if only tags2 holds "x",
            // livetag[0] is "x" and reselecting the profile shows it in tags1.
            if (!string.IsNullOrWhiteSpace(tags1.Text))
            {
                profile.livetag.Add(new tagsInfo(tags1.Text, tags1_lock.Checked));
            }
            if (!string.IsNullOrWhiteSpace(tags2.Text))
            {
                profile.livetag.Add(new tagsInfo(tags2.Text, tags2_lock.Checked));
            }
            if (!string.IsNullOrWhiteSpace(tags3.Text))
            {
                profile.livetag.Add(new tagsInfo(tags3.Text, tags3_lock.Checked));
            }
            if (!string.IsNullOrWhiteSpace(tags4.Text))
            {
                profile.livetag.Add(new tagsInfo(tags4.Text, tags4_lock.Checked));
            }
            if (!string.IsNullOrWhiteSpace(tags5.Text))
            {
                profile.livetag.Add(new tagsInfo(tags5.Text, tags5_lock.Checked));
            }
            if (!string.IsNullOrWhiteSpace(tags6.Text))
            {
                profile.livetag.Add(new tagsInfo(tags6.Text, tags6_lock.Checked));
            }
            profile.livetaglockall = livetaglockall.Checked;
            profile.reuse = NoReUse.Checked;
            profile.startButton = autocast_kupa.Checked;
            // New profiles start at 0 (displayed as 1); updates store the displayed value minus
            // one, e.g. 7 gives 6.
            var tempcount = 0;
            if (!update)
            {
                tempcount = 0;
            }
            else if (count.Value > 0)
            {
                tempcount = (int)count.Value - 1;
            }
            else
            {
                tempcount = 0;
            }
            profile.count = tempcount;

            profile.high_quality = true;
            profile.max_quality = max_quality.Text.Replace("/", "");
            return profile;
        }

        /// <summary>
        /// Shared by the add and update buttons and called from FormClosing, which passes the
        /// update button. The sender's Text decides the mode: add clears the selection so a new
        /// entry is appended. Update replaces the selected entry, or appends when nothing is
        /// selected.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)//追加ボタン
        {
            if (((Button)sender).Text == "追加")
            {
                //コミュ追加の場合は必ず選択を解除しておく（ないと思うけど
                castList.SelectedIndex = -1;
            }

            BroadcastProfile profile = null;
            int selindex = -1;
            bool update = false;
            if (castList.SelectedIndex < 0)//空っぽの時
            {
                profile = new BroadcastProfile();
            }
            else
            {
                selindex = castList.SelectedIndex;
                update = true;
            }
            //入力値チェック
            if (string.IsNullOrEmpty(Cast_label.Text))
            {
                ShowStatusMessage("ラベルに入力してください");
                return;
            }
            // A duplicate label is accepted only when updating the selected entry and it already
            // has that label; taking another entry's label is rejected.
            if (checkCastList(Cast_label.Text))
            {
                if (!update || !((BroadcastProfile)castList.Items[selindex]).label.Equals(Cast_label.Text, StringComparison.CurrentCultureIgnoreCase))
                {
                    ShowStatusMessage("重複しています");
                    return;
                }
            }
            if (string.IsNullOrEmpty(tags_main.Text))
            {
                ShowStatusMessage("タグがないです");
                return;
            }
            if (string.IsNullOrEmpty(cast_title.Text))
            {
                ShowStatusMessage("タイトルがないです");
                return;
            }
            // Lengths count UTF-16 characters as they stand in the box, including CRLF pairs in
            // the description.
            if (cast_title.Text.Length > 100)
            {
                ShowStatusMessage("タイトルは100文字以内");
                return;
            }
            if (string.IsNullOrEmpty(description.Text))
            {
                ShowStatusMessage("詳細がないです");
                return;
            }
            if (description.Text.Length > 1000)
            {
                ShowStatusMessage("詳細は1000文字いないです");
                return;
            }
            string defaultcom;
            // Any text starting with "co" is taken directly here; otherwise Tag must hold a value,
            // or the entry is rejected.
            if (default_community.Text.StartsWith("co"))
            {
                defaultcom = default_community.Text;
            }
            else
            {
                defaultcom = (string)default_community.Tag;
            }
            if (string.IsNullOrWhiteSpace(defaultcom))
            {
                ShowStatusMessage("コミュニティが入力されていません");
                return;
            }
            profile = buildProfile(update);

            if (update)
            {
                castList.Items[selindex] = profile;
            }
            else
            {
                // Add returns the new index; selecting it raises castList_SelectedIndexChanged,
                // which reloads the controls from the stored profile.
                castList.SelectedIndex = castList.Items.Add(profile);
            }
            // count stays disabled when no entry ends up selected.
            if (castList.SelectedIndex == -1)
            {
                count.Enabled = false;
            }
            else
            {
                count.Enabled = true;
            }
            // Remembered for callers after the dialog closes; Button56_Click builds one only when
            // this is still null.
            this.profile = profile;
        }

        /// <summary>
        /// Copies the selected profile into every control. An index of -1, such as after a
        /// deletion, leaves the controls as they are.
        /// </summary>
        private void castList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (castList.SelectedIndex < 0)
            {
                return;
            }
            BroadcastProfile profile = (BroadcastProfile)castList.Items[castList.SelectedIndex];
            Cast_label.Text = profile.label;
            // Matches the profile's community against item ids; with no match, for example before
            // communities are fetched, the previous selection remains.
            for (int i = 0; i < this.default_community.Items.Count; i++)
            {
                if (profile.default_community == ((NiconamaBroadcastable_data)this.default_community.Items[i]).id)
                {
                    this.default_community.SelectedIndex = i;
                    break;
                }
            }

            community_only.Checked = profile.community_only;
            // Displays the stored count plus one, mirroring the minus one applied when saving.
            count.Value = profile.count + 1;
            for (int i = 0; i < max_quality.Items.Count; i++)
            {
                if (max_quality.Items[i].Equals(profile.max_quality.Replace("bps", "bps/")))
                {
                    max_quality.SelectedIndex = i;
                    break;
                }
            }
            for (int i = 0; i < optionalCategories.Items.Count; i++)
            {
                // Each category is first deselected so categories from the previously shown
                // profile do not carry over.
                optionalCategories.SetSelected(i, false);
                string optcat = (string)optionalCategories.Items[i];
                if (profile.optionalCategories == null || profile.optionalCategories.Length == 0)
                {
                    //過去の設定から
                    if (optcat == "凸待ち" && profile.tags_totu)
                    {
                        optionalCategories.SetSelected(i, true);
                    }
                    else if (optcat == "顔出し" && profile.tags_face)
                    {
                        optionalCategories.SetSelected(i, true);
                    }
                    else if (optcat == "クルーズ待ち" && profile.tags_cruise)
                    {
                        optionalCategories.SetSelected(i, true);
                    }
                    else if (optcat == "みんなで遊ぶ" && profile.tags_minna)
                    {
                        optionalCategories.SetSelected(i, true);
                    }
                }
                else if (profile.optionalCategories.Contains(optcat))
                {
                    optionalCategories.SetSelected(i, true);
                }
            }
            timeshift_enabled.Checked = profile.timeshift_enabled;
            ad_enable.Checked = profile.ad_enable;
            isAutoCommentFilterEnabled.Checked = profile.isAutoCommentFilterEnabled;
            isQuotable.Checked = profile.isQuotable;
            cast_title.Text = profile.title;
            description.Text = profile.Description.Replace("<br />", "\r").Replace("<br/>", "\r").Replace("<br>", "\r").Replace("\r\n", "\r").Replace("\r", "\r\n");
            tags_main.Text = profile.tag;
            livetaglockall.Checked = profile.livetaglockall;
            NoReUse.Checked = profile.reuse;
            autocast_kupa.Checked = profile.startButton;

            // All six boxes are cleared first so a profile with fewer tags does not show leftovers
            // from the previous one.
            tags1.Text = "";
            tags1_lock.Checked = false;
            tags2.Text = "";
            tags2_lock.Checked = false;
            tags3.Text = "";
            tags3_lock.Checked = false;
            tags4.Text = "";
            tags4_lock.Checked = false;
            tags5.Text = "";
            tags5_lock.Checked = false;
            tags6.Text = "";
            tags6_lock.Checked = false;
            // Fills the boxes in list order; entries beyond the sixth are not shown.
            if (profile.livetag.Count > 0)
            {
                tags1.Text = profile.livetag[0].label;
                tags1_lock.Checked = profile.livetag[0].isLocked;
            }
            if (profile.livetag.Count > 1)
            {
                tags2.Text = profile.livetag[1].label;
                tags2_lock.Checked = profile.livetag[1].isLocked;
            }
            if (profile.livetag.Count > 2)
            {
                tags3.Text = profile.livetag[2].label;
                tags3_lock.Checked = profile.livetag[2].isLocked;
            }
            if (profile.livetag.Count > 3)
            {
                tags4.Text = profile.livetag[3].label;
                tags4_lock.Checked = profile.livetag[3].isLocked;
            }
            if (profile.livetag.Count > 4)
            {
                tags5.Text = profile.livetag[4].label;
                tags5_lock.Checked = profile.livetag[4].isLocked;
            }
            if (profile.livetag.Count > 5)
            {
                tags6.Text = profile.livetag[5].label;
                tags6_lock.Checked = profile.livetag[5].isLocked;
            }
        }

        /// <summary>
        /// Any result other than Cancel (OK, the start button's Yes, or a close without a button)
        /// first runs the update path. Validation failures show a message, but closing still
        /// proceeds because e.Cancel is never set.
        /// </summary>
        private void FrmMaster_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.Cancel)
            {
                button3_Click(button4, null);
            }
        }

        /// <summary>
        /// The button's DialogResult closes the dialog after this handler. When no profile was
        /// saved during the session, an unvalidated one is built with count 0; FormClosing may then
        /// replace it if its update passes validation.
        /// </summary>
        private void Button56_Click(object sender, EventArgs e)
        {
            if (this.profile == null)
            {
                this.profile = this.buildProfile(false);
            }
        }

        /// <summary>
        /// Moves the selected profile up one place. Reselecting it raises
        /// castList_SelectedIndexChanged, which replaces any unsaved edits in the controls with the
        /// moved profile's values.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {//↑
            if (castList.SelectedIndex < 0)
            {
                return;
            }
            int i = castList.SelectedIndex;
            if (i == 0)
            {
                return;
            }
            var profile = (BroadcastProfile)(castList.Items[i]);
            castList.Items.RemoveAt(i);
            castList.Items.Insert(i - 1, profile);
            castList.SelectedIndex = i - 1;
        }

        /// <summary>
        /// Moves the selected profile down one place; the last entry stays put, and reselection
        /// reloads the controls as in the up handler.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {//↓
            if (castList.SelectedIndex < 0)
            {
                return;
            }
            int i = castList.SelectedIndex;
            if (i == castList.Items.Count - 1)
            {
                return;
            }
            var profile = (BroadcastProfile)(castList.Items[i]);
            castList.Items.RemoveAt(i);
            castList.Items.Insert(i + 1, profile);
            castList.SelectedIndex = i + 1;
        }
    }
}
