using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GartaRex;
using GartaRex.WebSocket;
using nicoView2;
using valrodexPlugin2;
using Xunit;

namespace Tests
{
    /// <summary>The main window, made as Program.Main makes it, with a fresh settings folder.</summary>
    public class ProgramTests
    {
        private static readonly string Base = Environment.GetEnvironmentVariable("STUB_BASE") ?? "http://127.0.0.1:5080";

        internal static bool PumpUntil(Func<bool> done, int seconds = 15)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>Posts to the thread that made the control.</summary>
        private sealed class ThreadContext : System.Threading.SynchronizationContext
        {
            private readonly Control _marshal;
            public ThreadContext(Control marshal) { _marshal = marshal; }
            public override void Post(System.Threading.SendOrPostCallback d, object state) { _marshal.BeginInvoke(d, state); }
            public override void Send(System.Threading.SendOrPostCallback d, object state) { _marshal.Invoke(d, state); }
        }

        /// <summary>
        /// Runs the window on a thread of its own, as Program.Main does. Mono posts every
        /// WindowsFormsSynchronizationContext to one control made on the first thread that used WinForms, which in
        /// a test run may be another test's thread; so this thread gets a context that posts to itself, as the
        /// program's single UI thread has.
        /// </summary>
        internal static void OnUiThread(Action body)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo error = null;
            var t = new System.Threading.Thread(() =>
            {
                WindowsFormsSynchronizationContext.AutoInstall = false;
                try
                {
                    var marshal = new Control();
                    marshal.CreateControl();
                    System.Threading.SynchronizationContext.SetSynchronizationContext(new ThreadContext(marshal));
                    body();
                }
                catch (Exception ex) { error = System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex); }
                finally { WindowsFormsSynchronizationContext.AutoInstall = true; }
            });
            t.SetApartmentState(System.Threading.ApartmentState.STA);
            t.Start();
            t.Join();
            error?.Throw();
        }

        /// <summary>A fresh settings folder whose one account, "u", is that user.</summary>
        internal static string NewSettingsFolder(string userid)
        {
            string dir = Path.Combine(Path.GetTempPath(), "nv2test" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "account.conf"), "<AccountList><default_user>u</default_user><users><AccountList_user><name>u</name><userid>" + userid + "</userid><session>user_session_" + userid + "_t</session></AccountList_user></users></AccountList>");
            return dir;
        }

        /// <summary>The main window as Program.Main makes it, on the settings folder dir, with the program's arguments.</summary>
        internal static nicoView2.Form1 MainWindowIn(string dir, params string[] args)
        {
            Utility.ServiceBase = Base;
            var program = typeof(nicoView2.Form1).Assembly.GetType("nicoView2.Program");
            program.GetField("ConfigPath").SetValue(null, dir);
            program.GetField("ConfigFileName").SetValue(null, "config.xml");
            program.GetField("parmConfigPath").SetValue(null, true);
            return new nicoView2.Form1(args);
        }

        /// <summary>The main window as Program.Main makes it, with a fresh settings folder whose one account, "u", is that user.</summary>
        internal static nicoView2.Form1 NewMainWindow(string userid)
        {
            return MainWindowIn(NewSettingsFolder(userid));
        }

        /// <summary>Another viewer of the broadcast, connected through the stand-in and ready to post.</summary>
        internal static NicoWebSocket Viewer(string lv, string userid)
        {
            string session = "user_session_" + userid + "_t";
            var cast = new broadcast(System.Threading.Tasks.Task.Run(() => nicoWebAPI.getNiconamaPage(lv, session)).Result);
            cast.wsurl = cast.nicoCastPage.site.relive.webSocketUrl;
            cast.accountList_User = new AccountManage.AccountList_user { userid = userid, session = session };
            var poster = new NicoWebSocket();
            bool connected = false;
            poster.ConnectServer += (s, e) => connected = true;
            poster.Connect(cast);
            Assert.True(PumpUntil(() => connected), "viewer connected");
            return poster;
        }

        [Fact]
        public void MainWindowShowsCommentsOfAConnectedBroadcast()
        {
            OnUiThread(MainWindowShowsComments);
        }

        private static void MainWindowShowsComments()
        {
            var frm = NewMainWindow("31");
            frm.Show();
            try
            {
                Assert.NotNull(frm.Controls.Find("chatGridView1", true).OfType<ChatGridView>().FirstOrDefault());
                var cm = (clsConnectionManager)typeof(nicoView2.Form1).GetField("connectionTable", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                IPluginHost host = frm;
                string lv = "lv" + new Random().Next(100000, 999999);
                frm.ConnectLivestream(lv, "u");
                Assert.True(PumpUntil(() => host.CurrentCast != null && host.CurrentCast.liveid == lv && cm.CurrentCast != null), "connected");

                // a second viewer posts; the comment reaches the window's grid
                var poster = Viewer(lv, "32");
                poster.PostComment("こんにちは", "");
                Assert.True(PumpUntil(() => host.Chats.Any(c => c.Message == "こんにちは" && c.UserId == "32")), "comment shown");
                poster.Close();
            }
            finally
            {
                frm.Close();
            }
        }
    }
}
