/*
 * Drives the main window as a broadcaster against the HTTP server at Base: OnAir gives each test a
 * fresh user whose slot is started and connected, and the test then changes settings or calls
 * private members through reflection. Results are checked from outside, either on the site's pages
 * and APIs or through a second user's comment socket that Watch fills. The test server's /stub/
 * endpoints are posted to by Stub to cause events such as premium status, a slot's end or a
 * viewer's tag. PumpUntil keeps the UI thread working while a condition is awaited.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using GartaRex;
using GartaRex.WebSocket;
using valrodexPlugin2;
using Xunit;
using static Tests.ProgramTests;

namespace Tests
{
    /// <summary>
    /// The broadcaster's jobs of the main window: each test takes a slot on the stand-in as a new user, with the settings
    /// the slot dialog leaves, and a second user watches the new broadcast.
    /// </summary>
    public class BroadcasterTests
    {
        /// <summary>
        /// The STUB_BASE environment variable overrides the local default address.
        /// </summary>
        private static readonly string Base = Environment.GetEnvironmentVariable("STUB_BASE") ?? "http://127.0.0.1:5080";
        /// <summary>
        /// Public is included so Get and Call also reach public fields and methods. A name that
        /// matches nothing yields null and so a NullReferenceException.
        /// </summary>
        private const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        private static object Get(object o, string name) => o.GetType().GetField(name, Members).GetValue(o);
        private static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Members).Invoke(o, args);
        /// <summary>
        /// Task.Run starts the async call on the thread pool, so blocking on Result does not wait
        /// on the UI thread's own synchronization context. Failures surface as AggregateException.
        /// </summary>
        private static T Wait<T>(Func<Task<T>> f) => Task.Run(f).Result;

        private static void Stub(string path)
        {
            using (var client = new HttpClient())
            using (var res = Wait(() => client.PostAsync(Base + path, new StringContent(""))))
            {
                // The path is the failure message, so a failed stub call names its endpoint.
                Assert.True(res.IsSuccessStatusCode, path);
            }
        }

        /// <summary>Runs body with a shown main window of a new user that took a started slot and is connected to it.</summary>
        private static void OnAir(Action<nicoView2.Form1, dynamic, broadcast> body, bool premium = false)
        {
            OnUiThread(() =>
            {
                // Next's upper bound is exclusive, giving 100000 to 999998: a new six-digit user
                // for each test, also reused for the community id below.
                string n = new Random().Next(100000, 999999).ToString();
                if (premium) Stub("/stub/premium/" + n);
                var frm = NewMainWindow(n);
                frm.Show();
                try
                {
                    dynamic s = Get(frm, "Setting");
                    s.waku_tags_main = "政治";
                    // The first test expects the title "slot ", so $count is expanded here to
                    // nothing.
                    s.waku_cast_title = "slot $count";
                    s.waku_description = "about";
                    s.waku_default_community = "co" + n;
                    s.waku_autocast_kupa = true;
                    s.waku_Delay = 1;
                    IPluginHost host = frm;
                    // The account comes from the window's own accountManage with an empty key.
                    Call(frm, "startBroadcast", true, null, ((AccountManage)Get(frm, "accountManage")).GetAccount(""));
                    // Three conditions must all hold: a cast exists, this user owns it, and its
                    // message-server thread is known. Only then can body post or receive comments.
                    Assert.True(PumpUntil(() => host.CurrentCast != null && host.CurrentCast.is_owner == 1 && host.CurrentCast.ms_thread != null), "slot taken and connected");
                    body(frm, s, host.CurrentCast);
                }
                finally
                {
                    // Closing in finally also closes the window when body or an assert throws, so
                    // a failed test leaves no window behind.
                    frm.Close();
                }
            });
        }

        /// <summary>A viewer's comment socket, with the comments it receives.</summary>
        private static System.Collections.Concurrent.ConcurrentQueue<chat> Watch(broadcast cast, string userid)
        {
            // A ConcurrentQueue lets the event handler enqueue while PumpUntil enumerates a
            // snapshot of the queue.
            var seen = new System.Collections.Concurrent.ConcurrentQueue<chat>();
            var viewer = Viewer(cast.liveid, userid);
            viewer.ReceiveChat += (s, e) => seen.Enqueue(e.chat);
            return seen;
        }

        /// <summary>
        /// Owner comments are matched by Premium 3 by default; the BSP test passes 6.
        /// </summary>
        private static bool OwnerSaid(System.Collections.Concurrent.ConcurrentQueue<chat> seen, string text, int premium = 3)
        {
            return PumpUntil(() => seen.Any(c => c.Premium == premium && c.Message.Contains(text)));
        }

        [Fact]
        public void ASlotTakenWithTheDialogsSettingsIsABroadcastOthersWatch()
        {
            OnAir((frm, s, cast) =>
            {
                // The page is fetched with user 7's session, so isBroadcaster must be false, while
                // the supplier must still be the slot's owner.
                var page = Wait(() => nicoWebAPI.getNiconamaPage(cast.liveid, "user_session_7_t"));
                Assert.Equal("slot ", page.program.title);
                Assert.Equal("ON_AIR", page.program.status);
                Assert.False(page.user.isBroadcaster);
                Assert.Equal(cast.owner_id, page.program.supplier.programProviderId);
            });
        }

        [Fact]
        public void SlotDialogKeepsItsProfilesInWakutoriJson()
        {
            OnAir((frm, s, cast) =>
            {
                // The unique temporary folder means wakutori.json starts absent and only this
                // dialog writes it.
                string dir = Path.Combine(Path.GetTempPath(), "nv2waku" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                s.AppDataPath = dir;
                var waku = (nicoView2.wakutoriCls)Get(frm, "wakumng");
                waku.User = cast.accountList_User;
                using (var f = new nicoView2.FrmMaster { host = frm, setting = s, waku = waku })
                {
                    f.SettingSet();
                    f.Show();
                    var community = (ComboBox)Get(f, "default_community");
                    var category = (ComboBox)Get(f, "tags_main");
                    Assert.True(PumpUntil(() => category.Items.Count > 0 && community.Items.Count > 0), "communities and categories");
                    var label = (TextBox)Get(f, "Cast_label");
                    var list = (ListBox)Get(f, "castList");
                    community.SelectedIndex = 0;
                    category.SelectedIndex = 1;
                    ((TextBox)Get(f, "cast_title")).Text = "title";
                    ((TextBox)Get(f, "description")).Text = "text";
                    // Each pass adds a profile under the current label, giving first at index 0
                    // and second at index 1.
                    foreach (var l in new[] { "first", "second" })
                    {
                        label.Text = l;
                        ((Button)Get(f, "button3")).PerformClick();
                    }
                    list.SelectedIndex = 1;
                    ((Button)Get(f, "button7")).PerformClick();
                    f.SettingSave();
                }
                var saved = nicoView2.BroadcastProfiles.Load(Path.Combine(dir, "wakutori.json")).Profiles;
                // Selecting second and pressing button7 must leave it first, so button7 moves the
                // selected profile up.
                Assert.Equal(new[] { "second", "first" }, saved.Select(p => p.label));
                Assert.Equal(cast.Coid, saved[0].default_community);
                // Category index 1 chosen in the dialog must not replace the main setting's
                // category.
                Assert.Equal("政治", s.waku_tags_main);
            });
        }

        [Fact]
        public void ConnectingToTheRunningProgrammeAndEndingIt()
        {
            OnAir((frm, s, cast) =>
            {
                IPluginHost host = frm;
                // The handler is called directly, with a null sender, to drop the connection
                // without ending the broadcast.
                Call(frm, "すべてを終了ToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.True(PumpUntil(() => host.CurrentCast == null), "closed");
                Call(frm, "ConnectOnAir");
                Assert.True(PumpUntil(() => host.CurrentCast != null && host.CurrentCast.liveid == cast.liveid), "connected to the running programme");
                var waku = (nicoView2.wakutoriCls)Get(frm, "wakumng");
                waku.User = cast.accountList_User;
                waku.PressStopButton(cast.liveid);
                Assert.True(PumpUntil(() => host.CurrentCast.ended_time != 0), "ended");
                // A null answer means the user has no programme on air any more.
                Assert.Null(Wait(() => nicoWebAPI.GetNiconamaOnairsUserInfo(cast.accountList_User.session)));
            });
        }

        [Fact]
        public void WhenTheSlotEndsTheNextIsTakenAndConnected()
        {
            OnAir((frm, s, cast) =>
            {
                IPluginHost host = frm;
                // AutoNextCast is private, so it is set by reflection to make the window take the
                // next slot itself.
                frm.GetType().GetField("AutoNextCast", Members).SetValue(frm, true);
                // An earlier test's window that closed marked the program as closing.
                typeof(nicoView2.Form1).Assembly.GetType("nicoView2.Program").GetField("formclosing").SetValue(null, false);
                Stub("/stub/end/" + cast.liveid);
                // The new cast must differ from the ended one and be owned; the extra argument
                // gives this chain of calls a longer limit.
                Assert.True(PumpUntil(() => host.CurrentCast != null && host.CurrentCast.liveid != cast.liveid && host.CurrentCast.is_owner == 1, 30), "next slot connected");
            });
        }

        [Fact]
        public void FreeExtensionByHandMovesTheEndTime()
        {
            OnAir((frm, s, cast) =>
            {
                int end = cast.end_time;
                Assert.True(((ICommnetAgent)frm).CanFreeExtend(cast.liveid));
                Assert.True(((ICommnetAgent)frm).FreeExtend(cast.liveid));
                // 1800 seconds is the 30-minute extension added to the end time read before the
                // call.
                Assert.True(PumpUntil(() => cast.end_time == end + 1800), "new end time");
            });
        }

        /// <summary>NotifyProc at 29 minutes of a slot that ends within a minute: premium broadcasters extend it.</summary>
        [Fact]
        public void AutomaticExtensionInTheLastMinutesTellsTheViewers()
        {
            OnAir((frm, s, cast) =>
            {
                var seen = Watch(cast, "7");
                s.AutoExtend_use = true;
                s.AutoExtend_Notify = true;
                s.AutoExtend_OK = "延長しました";
                // The real end is kept because the 1800 seconds are expected on it, not on the
                // one-minute value set below.
                int end = cast.end_time;
                // Moving the end one minute ahead puts the slot in its last minute, the case the
                // extension handles.
                cast.end_time = Utility.DateTimeToUnixTime(DateTime.Now.AddMinutes(1));
                // With 6000 per minute, 29 * 6000 + 100 = 174100 is just past the 29-minute mark.
                Call(frm, "NotifyProc", NotifyState(cast, 29 * 6000 + 100));
                Assert.True(OwnerSaid(seen, "延長しました"), "extension announced");
                Assert.True(PumpUntil(() => cast.end_time == end + 1800), "new end time");
            }, true);
        }

        /// <summary>
        /// NotifyState is a private nested type of Form1, so it is built by reflection from the
        /// cast and the display time.
        /// </summary>
        private static object NotifyState(broadcast cast, int dsptime)
        {
            var t = typeof(nicoView2.Form1).GetNestedType("NotifyState", BindingFlags.NonPublic);
            return Activator.CreateInstance(t, cast, dsptime);
        }

        [Fact]
        public void OwnerWarningsNoticesAndLastMinuteStatisticsReachViewers()
        {
            OnAir((frm, s, cast) =>
            {
                var seen = Watch(cast, "7");
                s.Owner_notify = true;
                s.Owner_notify_3min = true;
                s.Owner_notify_Template = "残り$time分";
                s.NoticeMessages_use = true;
                s.NoticeMessages.Add(new nicoView2.NoticeMessage { message = "告知 $title", enable = true });
                // The index points at the notice just added, so it is the one posted.
                s.NoticeMessages_index = s.NoticeMessages.Count - 1;
                // 10 * 6000 + 100 = 60100 is just past 10 minutes, where only the notice is
                // expected.
                Call(frm, "NotifyProc", NotifyState(cast, 10 * 6000 + 100));
                Assert.True(OwnerSaid(seen, "告知 slot"), "notice");
                // Three minutes left makes $time in the warning template become 3.
                cast.end_time = Utility.DateTimeToUnixTime(DateTime.Now.AddMinutes(3));
                Call(frm, "NotifyProc", NotifyState(cast, 27 * 6000 + 100));
                Assert.True(OwnerSaid(seen, "残り3分"), "warning");
                Assert.True(OwnerSaid(seen, "/clear"), "cleared first");
                s.DispInfoLast1Min_owner_template = "コメ$comment 来場$watch";
                // With the rank off, the template needs only the comment and visitor counts.
                s.DispInfoLast1Min_rank = false;
                Call(frm, "Last1Notify", cast);
                Assert.True(OwnerSaid(seen, "来場"), "statistics");
            });
        }

        [Fact]
        public void RankingCheckAnnouncesTheRank()
        {
            OnAir((frm, s, cast) =>
            {
                var seen = Watch(cast, "7");
                s.chikuwa_unei = true;
                s.chikuwa_template = "順位$rank $title";
                Call(frm, "NotifyChikuwaProc", cast);
                Assert.True(OwnerSaid(seen, "slot "), "ranking");
                // The regular expression needs digits after 順位, so $rank must have become a
                // number.
                Assert.Contains(seen, c => System.Text.RegularExpressions.Regex.IsMatch(c.Message, @"順位\d+ slot"));
            });
        }

        [Fact]
        public void TagAddedByAViewerIsAnnounced()
        {
            OnAir((frm, s, cast) =>
            {
                var seen = Watch(cast, "7");
                s.tag_cast = true;
                s.tag_cast_template = "タグ$tags($count)";
                // The tag is escaped because it is non-ASCII text inside a query string.
                Stub("/stub/tag/" + cast.liveid + "?tag=" + Uri.EscapeDataString("雑談"));
                Assert.True(OwnerSaid(seen, "タグ雑談(1)"), "announced");
                Assert.Equal("雑談", cast.tags);
            });
        }

        [Fact]
        public void BroadcastersNgListGoesToTheSiteAndKeepsCommentsFromViewers()
        {
            OnAir((frm, s, cast) =>
            {
                cast.NGManager.addNg(NGClient.TYPE.コメント, "だめ");
                Call(frm, "SaveBroadcasterNg", cast);
                // The ?. and == true make a null answer count as not yet added, so polling goes
                // on.
                Assert.True(PumpUntil(() => Wait(() => nicoWebAPI.Get_unama_tool_v2_programs_ssng(cast.liveid))?.data.Any(d => d.type == "word" && d.body == "だめ") == true), "added");
                var seen = Watch(cast, "8");
                var poster = Viewer(cast.liveid, "9");
                // User 9 posts and user 8 only watches, so filtering is seen by a third party.
                poster.PostComment("だめな話", "");
                poster.PostComment("よい話", "");
                Assert.True(PumpUntil(() => seen.Any(c => c.Message == "よい話")), "shown");
                // The NG comment was posted before the allowed one, so its absence is checked once
                // the allowed one has arrived.
                Assert.DoesNotContain(seen, c => c.Message == "だめな話");
                cast.NGManager.Clear();
                Call(frm, "SaveBroadcasterNg", cast);
                // Saving an empty list must remove the word from the site, leaving a count of 0.
                Assert.True(PumpUntil(() => Wait(() => nicoWebAPI.Get_unama_tool_v2_programs_ssng(cast.liveid))?.data.Count == 0), "deleted");
            });
        }

        [Fact]
        public void OwnerAndBspCommentsReachViewers()
        {
            OnAir((frm, s, cast) =>
            {
                ICommnetAgent agent = frm;
                // Posting as BSP is awaited because the permission may not be known right after
                // connecting.
                Assert.True(PumpUntil(() => agent.CanPostBspComment), "BSP allowed for the owner");
                var seen = Watch(cast, "7");
                Assert.True(agent.PostOwnerComment("/perm 主です", "red", ""));
                Assert.True(OwnerSaid(seen, "/perm 主です"), "owner comment");
                agent.PostBspComment("BSPです", "blue", "名前");
                // The BSP comment must come back in press form, with colour, text and name, at
                // Premium 6.
                Assert.True(OwnerSaid(seen, "/press show blue BSPです @ 名前", 6), "BSP comment");
            });
        }

        /// <summary>The screen-saver block runs under X11 too, and the timer goes on to the owner's notices.</summary>
        [Fact]
        public void ScreenSaverBlockLetsTheTimerGoOn()
        {
            OnAir((frm, s, cast) =>
            {
                s.ssblock = true;
                var field = frm.GetType().GetField("_reconnect", Members);
                // MinValue as a starting point makes any write by the timer show as a recent time.
                field.SetValue(frm, DateTime.MinValue);
                // The cast to object passes one null argument; a bare null would be taken as the
                // whole argument array.
                Call(frm, "mainControlTimer", (object)null);
                Assert.True((DateTime)field.GetValue(frm) > DateTime.Now.AddMinutes(-1));
            });
        }
    }
}
