/*
 * Starts the application: Main turns command-line switches into static fields of Program, fills in
 * a default configuration folder and file name, may warn about running elevated, and in debug mode
 * reattaches to the parent console. It may first run a velriVo.Form1 window, then, unless
 * Appliupdate is true, runs the main Form1 either directly or guarded by a named mutex. When the
 * mutex is already held, this process instead contacts the running instance over an IPC remoting
 * channel and forwards a live id or an owner comment. StyleSetting holds color names for theming
 * with defaults from its constructor, and ErrorLogging appends a limited number of exception
 * reports to a text file.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using velriVo;
using nicoviewLink;
using System.Drawing;

namespace nicoView2
{
    /// <summary>
    /// IsUserAnAdmin reports whether the process runs elevated, AttachConsole binds this GUI
    /// process to an existing console, and FreeConsole detaches it again.
    /// </summary>
    public class Win32
    {
        [DllImport("shell32.dll")]
        public static extern bool IsUserAnAdmin();

        [DllImport("kernel32.dll")]
        public static extern bool AttachConsole(uint dwProcessId);

        [DllImport("kernel32.dll")]
        public static extern bool FreeConsole();
    }

    /// <summary>
    /// Every color is stored as a name string rather than a Color, so it persists as plain text;
    /// the DisplayName attributes supply the labels shown for each property.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(PropertyDisplayConverter))]
    public class StyleSetting
    {
        /// <summary>
        /// [NonSerialized] only affects binary serialization, so a binary round trip leaves this
        /// field false.
        /// </summary>
        [NonSerialized]
        public bool enable;
        [System.ComponentModel.DisplayName("フォーム文字")]
        public string Color_form_fore { get; set; }
        [System.ComponentModel.DisplayName("フォーム背景")]
        public string Color_form_back { get; set; }

        [System.ComponentModel.DisplayName("toolメニューコンテナ背景top")]
        public string Color_toolmenuContTop_back { get; set; }
        [System.ComponentModel.DisplayName("toolメニューコンテナ背景bottom")]
        public string Color_toolmenuContBot_back { get; set; }
        [System.ComponentModel.DisplayName("toolメニューパネル")]
        public string Color_toolmenuContPanel_back { get; set; }
        [System.ComponentModel.DisplayName("toolメニュー背景")]
        public string Color_toolmenu_back { get; set; }
        [System.ComponentModel.DisplayName("toolメニュー文字")]
        public string Color_toolmenu_fore { get; set; }

        [System.ComponentModel.DisplayName("statusStrip")]
        public string Color_statusStrip_back { get; set; }
        [System.ComponentModel.DisplayName("statusStrip")]
        public string Color_statusStrip_fore { get; set; }

        [System.ComponentModel.DisplayName("メニュー背景")]
        public string Color_menu_back { get; set; }
        [System.ComponentModel.DisplayName("メニュー文字")]
        public string Color_menu_fore { get; set; }

        [System.ComponentModel.DisplayName("情報パネル背景")]
        public string Color_info_back { get; set; }
        [System.ComponentModel.DisplayName("情報パネルラベル")]
        public string Color_infolabel_fore { get; set; }
        [System.ComponentModel.DisplayName("情報パネル文字")]
        public string Color_info_fore { get; set; }

        [System.ComponentModel.DisplayName("チャットウインドウ背景")]
        public string Color_chat_back { get; set; }
        [System.ComponentModel.DisplayName("チャットウインドウ文字")]
        public string Color_chat_fore { get; set; }
        [System.ComponentModel.DisplayName("チャットウインドウテキストエリア")]
        public string Color_chattext_back { get; set; }

        [System.ComponentModel.DisplayName("FaitalMessage")]
        public string Color_Faital { get; set; }
        [System.ComponentModel.DisplayName("StatusMessage")]
        public string Color_Status { get; set; }
        [System.ComponentModel.DisplayName("Linked")]
        public string Color_Linked { get; set; }
        [System.ComponentModel.DisplayName("ActiveLink")]
        public string Color_ActiveLink { get; set; }
        [System.ComponentModel.DisplayName("放送情報")]
        public string Color_CastInfo { get; set; }

        /// <summary>
        /// DefaultValue tells serializers and designers what counts as the default; it assigns
        /// nothing, and the constructor leaves this property null.
        /// </summary>
        [System.ComponentModel.DisplayName("ボーダー")]
        [System.ComponentModel.DefaultValue("Transparent")]
        public string Color_Border { get; set; }

        /// <summary>
        /// Backgrounds default to the system Control color's name (Window for the chat text area)
        /// and text to "black", while the error and active-link entries use "red" and the broadcast
        /// info uses "lightgreen".
        /// </summary>
        public StyleSetting()
        {
            Color_form_fore = "black";
            Color_form_back = SystemColors.Control.Name;

            Color_toolmenuContTop_back = SystemColors.Control.Name;
            Color_toolmenuContBot_back = SystemColors.Control.Name;
            Color_toolmenuContPanel_back = SystemColors.Control.Name;
            Color_toolmenu_back = SystemColors.Control.Name;
            Color_toolmenu_fore = "black";

            Color_statusStrip_back = SystemColors.Control.Name;
            Color_statusStrip_fore = "black";

            Color_menu_back = SystemColors.Control.Name;
            Color_menu_fore = "black";

            Color_info_back = SystemColors.Control.Name;
            Color_infolabel_fore = "black";
            Color_info_fore = "black";

            Color_chat_back = SystemColors.Control.Name;
            Color_chat_fore = "black";
            Color_chattext_back = SystemColors.Window.Name;

            Color_Faital = "red";
            Color_Status = "black";
            Color_Linked = "black";
            Color_ActiveLink = "red";

            Color_CastInfo = "lightgreen";
        }

    }

    static class Program
    {
        /// <summary>
        /// Stays -1 unless a valid /selectmode switch supplies a number.
        /// </summary>
        public static int select_mode = -1;
        public static bool singleInstance = true;
        public static string Current_lid;
        public static bool debugmode = false;
        public static bool sysstyle = false;
        public static bool acceptAdmin = false;
        public static bool Appliupdate = false;
        public static bool formclosing = false;
        public static bool messenger = false;
        public const string _AppName = "NicoView3";
        public static string ConfigFileName;
        public static string ConfigPath;
        public static bool parmConfigPath = false;
        /// <summary>
        /// Decremented on each logged error while it is zero or above, so at most six reports are
        /// written (the check passes at 5, 4, 3, 2, 1 and 0).
        /// </summary>
        private static int error_limit_count = 5;
        public static string error_report = "errorlog.txt";
        public static velriVo.ValrodexList _newer = null;

        /// <summary>
        /// Only the extension decides, case-sensitively: "config.bin" counts as old, while the
        /// default "config.xml" and "CONFIG.BIN" do not.
        /// </summary>
        public static bool isOldConfig()
        {
            return (Path.GetExtension(ConfigFileName) == ".bin");
        }
        [STAThread]
        static void Main(string[] args)
        {
            // Arguments shorter than six characters are skipped entirely, so a five-character id
            // such as lv123 is never picked up. Every remaining argument is tested against all
            // switches and the id pattern, with switch names compared in lower case.
            foreach (string arg in args)
            {
                if (!(string.IsNullOrEmpty(arg)) && arg.Length >= 6)
                {
                    Console.WriteLine(arg);

                    if (arg.ToLower() == "/acceptadmin")
                        acceptAdmin = true;

                    if (arg.ToLower() == "/multi")
                        singleInstance = false;

                    if (arg.ToLower() == "/debug")
                        debugmode = true;

                    if (arg.ToLower() == "/sendmessage")
                        messenger = true;

                    if (arg.ToLower() == "/style")
                        sysstyle = true;

                    // Substring(8) skips the seven-character switch plus one separator, so
                    // "/config=my.xml" yields "my.xml"; at least one character must follow the
                    // separator.
                    if (arg.Length > 8 && arg.Substring(0, 7).ToLower() == "/config")
                    {
                        if (arg.Length > 8)
                        {
                            ConfigFileName = arg.Substring(8);
                        }
                        else
                        {
                            throw new Exception("/configパラメータエラー");
                        }
                    }

                    // The same scheme with a five-character switch: "/path=D:\conf" yields
                    // "D:\conf", and parmConfigPath records that the folder came from the command
                    // line.
                    if (arg.Length > 6 && arg.Substring(0, 5).ToLower() == "/path")
                    {
                        if (arg.Length > 6)
                        {
                            ConfigPath = arg.Substring(6);
                            parmConfigPath = true;
                        }
                        else
                        {
                            throw new Exception("/pathパラメータエラー");
                        }
                    }

                    // Substring(12) drops the eleven-character switch and one separator, so
                    // "/selectmode:2" sets select_mode to 2. A bare "/selectmode" fails the length
                    // test and is ignored, while "/selectmode:" or "/selectmode:x" throws.
                    if (arg.Length > 11 && arg.Substring(0, 11).ToLower() == "/selectmode")
                    {
                        if (arg.Length > 12)
                        {
                            int md;
                            if (int.TryParse(arg.Substring(12), out md))
                            {
                                select_mode = md;
                            }
                            else
                            {
                                throw new Exception("/selectmodeパラメータエラー");
                            }
                        }
                        else
                        {
                            throw new Exception("/selectmodeパラメータエラー");
                        }
                    }
                    // lv, co or ch followed by digits, in any case and anywhere in the argument,
                    // becomes Current_lid, and the last matching argument wins. Only the prefix
                    // and digits are kept, so "watch/lv12345?ref=x" gives "lv12345", and a switch
                    // value such as "/config=co1.xml" also sets it to "co1".
                    Match m = Regex.Match(arg, @"(lv|co|ch)\d+", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (m.Success)
                    {
                        Current_lid = m.Value;                        
                    }
                }
            }

            // Without /path, the folder sits under the user's local application data, in a fixed
            // subfolder followed by the application name and "conf".
            if (string.IsNullOrEmpty(ConfigPath))
            {
                ConfigPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "co278640", Program._AppName, "conf");
            }

            if (string.IsNullOrEmpty(ConfigFileName))
            {
                ConfigFileName = "config.xml";
            }

            // The prompt appears only when allowadmin.txt is absent from the working directory,
            // the process is elevated, /acceptadmin was not given and the OS check does not return
            // "XP". Yes creates the file so later starts skip the prompt, No continues for this
            // start only, and Cancel exits before any window opens.
            if (File.Exists("allowadmin.txt") == false && Win32.IsUserAnAdmin() == true)
            {
                if (Program.acceptAdmin == false && GartaRex.Utility.GetOS() != "XP")
                {
                    DialogResult res = MessageBox.Show("管理者権限での実行は不具合の元になりますので、了解の上ご使用ください。起動をやめるときはキャンセルしてください\n" +
                        "意識的に設定で管理者として実行させている場合は「はい」、よくわからないけど、起動したいときは「いいえ」をクリックしてください。", "警告", MessageBoxButtons.YesNoCancel);
                    if (res == DialogResult.Cancel)
                    {
                        return;
                    }
                    else if (res == DialogResult.Yes)
                    {
                        File.CreateText("allowadmin.txt");
                    }
                }
            }

            if (debugmode == true)
            {
                // (uint)-1 asks AttachConsole for the parent process's console. Output then goes
                // through a Shift_JIS writer with AutoFlush, so Japanese text reaches that console
                // at once; with no parent console, nothing is redirected.
                if (Win32.AttachConsole(unchecked((uint)-1)))
                {
                    Console.SetOut(new System.IO.StreamWriter(Console.OpenStandardOutput(), Encoding.GetEncoding("Shift_JIS")) { AutoFlush = true });
                    Console.WriteLine("コンソールからアンコちゃんを起動します\n");
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The velriVo window runs as its own message loop only on a supported OS and only for
            // a plain start: no live id, no /debug and no /sendmessage. It is skipped if it was
            // disposed during construction, and Main continues below once it closes.
            if (GartaRex.Utility.IsSupportOS() && String.IsNullOrEmpty(Current_lid) && debugmode == false  && messenger == false)
            {
                velriVo.Form1 newform = new velriVo.Form1();
                if (!newform.IsDisposed)
                {
                    Application.Run(newform);
                }
            }

            // When Appliupdate is true, Main returns without showing the main window.
            if (Appliupdate == false)
            {
                if (singleInstance == true)
                {


                    // The mutex name is the product name, so all instances share it. WaitOne(0)
                    // tests ownership without blocking, and the first instance keeps it for the
                    // whole of Form1's message loop.
                    System.Threading.Mutex mutex = new System.Threading.Mutex(false, Application.ProductName);

                    if (mutex.WaitOne(0, false))
                    {
                        //アプリケーションの二重起動チェック
                        Application.Run(new Form1(args));
                    }
                    else
                    {
                        Console.WriteLine("既にアンコちゃんがいます\n");
                        try
                        {
                            RemoteObject remote;
                            // リモートオブジェクトを呼び出すための設定
                            ChannelServices.RegisterChannel(new IpcClientChannel(), true);
                            RemotingConfiguration.RegisterWellKnownClientType(
                                typeof(RemoteObject), "ipc://" + Application.ProductName + "/Program");
                            Debug.WriteLine("uri " + "ipc://" + Application.ProductName + "/Program");

                            // リモートオブジェクトの呼び出し
                            remote = new RemoteObject();
                            Debug.WriteLine("Pass 1");
                            // メソッドを呼ぶ
                            if (messenger && args.Length == 4)
                            {
                                remote.RemotePostOwnerComment(args[1], args[2], args[3]);
                            }
                            else
                            {
                                string form_args = "";
                                foreach (string arg in args)
                                {
                                    form_args = form_args + arg + Environment.NewLine;
                                }
                                // With a live id, the running instance is asked to open it;
                                // otherwise connectLive receives an empty string.
                                if (!(string.IsNullOrEmpty(Current_lid)))
                                {
                                    Console.WriteLine(Current_lid + "を開くようにアンコちゃんに指示しています\n");
                                    remote.connectLive(Current_lid);
                                }
                                else
                                {

                                    remote.connectLive("");

                                }
                            }
                            Debug.WriteLine("Pass 2");
                        }
                        catch
                        {
                            MessageBox.Show("既にアンコちゃんが起動していますが、起動しているアンコちゃんと通信できません。", "エラーが発生しました");
                        }
                    }
                    // Runs after Form1 closes or after the client path finishes, releasing this
                    // process's handle.
                    mutex.Close();                    
                }
                else
                {
                    // /multi bypasses the mutex, so several instances can run and no IPC contact
                    // is attempted.
                    Application.Run(new Form1(args));
                }
            }

        }

        /// <summary>
        /// Each accepted call appends one block, an environment report followed by the exception
        /// report, to errorlog.txt in the working directory. Exceptions while writing are swallowed
        /// so that logging cannot throw from an error path.
        /// </summary>
        public static void ErrorLogging(Exception ex)
        {
            if (error_limit_count >= 0)
            {
                error_limit_count--;
                try
                {
                    var builder = new StringBuilder();
                    builder.AppendLine(Utility.MakeEnvironmentReport());
                    builder.AppendLine(Utility.MakeExceptionReport(ex));

                    using (var stream = new StreamWriter(error_report, append: true))
                    {
                        stream.WriteLine(builder.ToString());
                    }
                }
                catch { }
            }
        }
    }
}
