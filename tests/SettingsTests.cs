/*
 * Checks that every AppSetting field survives a save and load of config.xml, that the settings
 * dialog shows an AppSetting and writes it back, and that the log viewer's comparer sorts
 * correctly. It also checks that the NG manager window returns both of its lists. NewConfigFolder
 * points Program's static ConfigPath at a new folder, and NewSetting fills defaults on top of it.
 * The round trip compares fields through Text, which turns fonts, notice messages, plugin
 * selectors and collections into comparable strings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GartaRex;
using nicoView2;
using nicoView2.sub;
using Xunit;

namespace Tests
{
    /// <summary>The settings (config.xml), the settings dialog and the sub-windows' helpers.</summary>
    public class SettingsTests
    {
        private static string NewConfigFolder()
        {
            // conf is nested in a unique folder, so the sibling data folder derived from it is
            // unique too.
            string conf = Path.Combine(Path.GetTempPath(), "nv2set" + Guid.NewGuid().ToString("N"), "conf");
            Directory.CreateDirectory(conf);
            // This static is shared by the whole process, so each test that calls this replaces
            // the last test's value.
            typeof(nicoView2.Form1).Assembly.GetType("nicoView2.Program").GetField("ConfigPath").SetValue(null, conf);
            return conf;
        }

        private static AppSetting NewSetting(string conf)
        {
            // ConfigPath is set before CheckDefault, and DataPath then comes out as the data
            // folder beside conf.
            var s = new AppSetting(1) { ConfigPath = conf };
            s.CheckDefault();
            return s;
        }

        [Fact]
        public void ConfigXmlKeepsEverySettingAcrossSaveAndLoad()
        {
            string conf = NewConfigFolder();
            var s = NewSetting(conf);
            Assert.Equal(Path.Combine(Path.GetDirectoryName(conf), "data"), s.DataPath);
            Assert.Equal(5, s.NoticeMessages.Count);
            // Each value is chosen to stress the file format: a color with alpha, a bold font, a
            // multi-line string with a trailing space, an array, a list entry, an enum, a float
            // and a plugin selector.
            s.color_NG = Color.FromArgb(128, 1, 2, 3);
            s.info_font = new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Bold);
            s.Owner_notify_Template = "1行目\r\n2行目 ";
            s.chat_premium = new[] { "0", "プレミアム" };
            s.NoticeMessages[2].message = "告知";
            s.NoticeMessages[2].enable = true;
            s.frmSize = new Size(640, 480);
            s.menustrip_dock = DockStyle.Bottom;
            s.wallImageluminance = 0.35f;
            s.progressPosition = ProgressPosition.TopRight;
            s.ExcludePlugins.Add(new PluginSelector { classname = "a.b", group = "g" });
            s.Save(conf, "config.xml");

            var t = new AppSetting(1);
            t.Load(conf, "config.xml");
            // ConfigPath is left out because the loaded copy t is never given one.
            foreach (FieldInfo f in typeof(AppSetting).GetFields().Where(c => c.Name != "ConfigPath"))
            {
                // Comparing through Text avoids reference equality on fonts, lists and arrays.
                Assert.True(Text(f.GetValue(s)) == Text(f.GetValue(t)), f.Name);
            }
        }

        private static string Text(object o)
        {
            // For example, a bold sans-serif font at 11 points becomes its name followed by
            // "11Bold".
            if (o is Font font) return font.Name + font.Size + font.Style;
            if (o is NoticeMessage n) return n.name + n.command + n.message + n.enable;
            if (o is PluginSelector p) return p.classname + p.group;
            // Strings are excluded because string is itself IEnumerable. Other collections join
            // their items' text with "|", so chat_premium becomes "0|プレミアム".
            if (o is System.Collections.IEnumerable e && !(o is string)) return string.Join("|", e.Cast<object>().Select(Text));
            return o == null ? "null" : o.ToString();
        }

        [Fact]
        public void SettingsDialogShowsAndWritesBackTheSettings()
        {
            string conf = NewConfigFolder();
            var s = NewSetting(conf);
            s.BroadCasterMode = true;
            s.color_unei = Color.Orange;
            s.nameRegistRule = "(@|＠)(.+)";
            s.comment1_community = new[] { "co1" };
            using (var frm = new SettingColor(null, s, new Ext_tools(null, s)))
            {
                frm.OrgChatSize = new Size(400, 300);
                frm.Show();
                Application.DoEvents();
                var grid = frm.Controls.Find("bufferedDataGridView1", true).OfType<BufferedDataGridView>().Single();
                // The dialog's grid must show 14 rows for these settings.
                Assert.Equal(14, grid.RowCount);
                var toggle = frm.Controls.Find("BroadCasterMode", true).OfType<ToggleSwitch>().Single();
                Assert.True(toggle.Checked);
                Assert.Equal("すべての機能がつかえます", frm.Controls.Find("BroadCasterMode_Label", true).Single().Text);
                // save_setting writes the controls back into s. The values asserted below must
                // come through that round trip unchanged.
                frm.save_setting();
                frm.Close();
            }
            Assert.Equal(Color.Orange, s.color_unei);
            Assert.Equal("(@|＠)(.+)", s.nameRegistRule);
            Assert.Equal(new[] { "co1" }, s.comment1_community);
            Assert.True(s.BroadCasterMode);
        }

        [Fact]
        public void LogViewerSortsByColumnModeAndFlipsOnTheSameColumn()
        {
            var c = new ListViewItemComparer
            {
                ColumnModes = new[] { ListViewItemComparer.ComparerMode.Id, ListViewItemComparer.ComparerMode.Integer },
                Order = SortOrder.Ascending,
            };
            var a = new ListViewItem(new[] { "lv9", "10" });
            var b = new ListViewItem(new[] { "lv10", "9" });
            // On the Integer column, 10 sorts after 9, unlike text order.
            c.Column = 1;
            Assert.True(c.Compare(a, b) > 0);
            c.Column = 0;
            // On the Id column, lv9 sorts before lv10, although as plain text "lv10" would come
            // first.
            Assert.True(c.Compare(a, b) < 0);
            // Setting the same column again flips Order to Descending and reverses the result.
            c.Column = 0;
            Assert.Equal(SortOrder.Descending, c.Order);
            Assert.True(c.Compare(a, b) > 0);
        }

        [Fact]
        public void NgManagerWindowHandsBackBothLists()
        {
            var checker = new CommentCheck();
            checker.list.Add(new NGClient(NGClient.TYPE.コメント, NGClient.OPTION.部分一致, "abc"));
            var s = NewSetting(NewConfigFolder());
            using (var frm = new NGmanagerFrm())
            {
                frm.setCommentCheckListData(checker);
                // The entries and "big" come back in that order, and "big" gets the type passed
                // in, コマンド.
                frm.setListData(new[] { new NGClient(NGClient.TYPE.ユーザーID, NGClient.OPTION.部分一致, "123") }, "big", NGClient.TYPE.コマンド);
                frm.setSetting(s);
                var list = frm.getListData();
                Assert.Equal(new[] { "123", "big" }, list.Select(x => x.source).ToArray());
                Assert.Equal(NGClient.TYPE.コマンド, list[1].type);
                frm.updateCommentCheckListData(checker);
                // The checker still holds only its own entry.
                Assert.Equal("abc", checker.list.Single().source);
                frm.getSetting(s);
                Assert.True(s.useNG);
            }
        }
    }
}
