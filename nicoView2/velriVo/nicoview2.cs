/*
 * Gathers small helpers used across the client: a version record, static web and UI utilities, a
 * remotable event relay, a double-buffered list view and a serializable token shape. The version
 * record reads four version numbers either from an executable's file version or from an installer
 * link in a feed item, and packs them into one number through ToLong so that records from either
 * source can be compared. The web helpers carry the caller's cookie container and report failure
 * through an empty string, a result code or an exception, depending on the method. The remotable
 * object keeps no state beyond its event subscribers, and each of its public methods only raises
 * one event.
 */
using Microsoft.VisualBasic;
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Text.RegularExpressions;
using Trinet.Core.IO.Ntfs;
using System.Text;
using System.Security.Principal;
using System.Windows.Forms;
using System.Data;

namespace velriVo
{
    /// <summary>
    /// Version record that adds major, minor, build and revision numbers to a feed item; link,
    /// title and description used below are inherited members.
    /// </summary>
    public class ValrodexList : rssRecord
        {
            /// <summary>
			/// 上からメジャー
			/// </summary>
			public int version_major {get;set;}

            /// <summary>
			/// 上からマイナー
			/// </summary>
			public int version_minor {get;set;}

            /// <summary>
			/// ビルド
			/// </summary>
			public int version_build { get;set; }

            /// <summary>
			/// リビジョン
			/// </summary>
			public int version_revision {get;set;}

            /// <summary>
            /// Takes the version of the executable that sits in the same folder as the running
            /// assembly; if that file is absent, all four numbers stay 0. With AllowRel false the
            /// revision is forced to 0 so that only three parts count in comparisons.
            /// </summary>
            public ValrodexList(bool AllowRel = false)
            {
                // Location is the full path of the loaded assembly, so only its directory is kept
                // and the executable name is joined onto it.
                string exepath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "nicoview2.exe");
                if (File.Exists(exepath))
                {
                    FileVersionInfo info = FileVersionInfo.GetVersionInfo(exepath);
                    version_major = info.FileMajorPart;
                    version_minor = info.FileMinorPart;
                    version_build = info.FileBuildPart;
                    if (AllowRel)
                    {
                        version_revision = info.FilePrivatePart;
                    }
                    else
                    {
                        version_revision = 0;
                    }
                }
            }

            /// <summary>
            /// Takes the version from the installer file name in the item's link, so a record can
            /// be built for each available download and compared with the local one.
            /// </summary>
            public ValrodexList(System.Xml.XmlNode node, bool AllowRel = false) : base(node)
            {
                // Groups 1 to 3 hold the three required numbers and group 5 the optional fourth
                // one after an underscore. For example, a name carrying 2_3_4_5 before setup.zip
                // gives 2.3.4, plus revision 5 when AllowRel is true. With 2_3_4 alone, group 5 is
                // empty and the revision stays 0. If the link does not match, all four numbers
                // stay 0.
                Match m = Regex.Match(link, "NicoViewer(\\d+)_(\\d+)_(\\d+)(|_(\\d+))setup.zip", RegexOptions.Singleline);
                if (m.Success)
                {
                    if (m.Groups[0] != null)
                    {
                        version_major = int.Parse(m.Groups[1].Value);
                    }
                    if (m.Groups[1] != null)
                    {
                        version_minor = int.Parse(m.Groups[2].Value);
                    }
                    if (m.Groups[2] != null)
                    {
                        version_build = int.Parse(m.Groups[3].Value);
                    }

                    // Reset first so the revision is 0 whenever AllowRel is false or the fourth
                    // number is missing.
                    version_revision = 0;
                    if (AllowRel && m.Groups[5] != null)
                    {
                        if (string.IsNullOrEmpty(m.Groups[5].Value))
                        {
                            version_revision = 0;
                        }
                        else
                        {
                            version_revision = int.Parse(m.Groups[5].Value);
                        }
                    }
                    // Writes the parsed version beside the item title to the console for tracing.
                    System.Console.WriteLine("{0} {1}.{2}.{3}.{4}", title,version_major , version_minor , version_build , version_revision);
                }
            }

            /// <summary>
            /// Same rule as the parameterless constructor, but for version information the caller
            /// has already loaded.
            /// </summary>
            public ValrodexList(FileVersionInfo info, bool AllowRel = false)
            {
                version_major = info.FileMajorPart;
                version_minor = info.FileMinorPart;
                version_build = info.FileBuildPart;
                if (AllowRel)
                {
                    version_revision = info.FilePrivatePart;
                }
                else
                {
                    version_revision = 0;
                }
            }

            /// <summary>
            /// Shows the inherited description, so a list control bound to these records displays
            /// that text.
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0}", description);
            }

            public long ToLong
            {
                get { return version_major * 1000000L + version_minor * 10000 + version_build * 100 + version_revision; }
            }

            public string version()
            {
                return string.Format("{0}.{1}.{2}.{3}", version_major, version_minor, version_build, version_revision);
            }
        }
}
namespace velriVo
{
/// <summary>
/// Static helpers for elevation icons on buttons, web requests and HTML entity decoding.
/// </summary>
public class UpdateUtility
    {
        private const int BCM_FIRST = 0x1600;
        /// <summary>
        /// Button control message that turns the elevation shield on a button on or off.
        /// </summary>
        private const int BCM_SETSHIELD = (BCM_FIRST + 0x000C); //Elevated button
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(HandleRef hWnd,
                                                 uint Msg,
                                                 IntPtr wParam,
                                                 IntPtr lParam);
     
        /// <summary>
        /// Adds a UAC shield icon to a system.windows.forms.button
        /// </summary>
        /// <param name="targetButton">The button to add the icon to</param>
        /// <param name="showShield">True to show the shield, false to hide it</param>
        public static void SetShieldIcon(Button targetButton, bool showShield)
        {
            if (targetButton == null)
            {
                throw new ArgumentNullException("targetButton");
            }
     
            // The shield message applies only to NT systems with major version 6 or later, so
            // older systems leave the button unchanged.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || Environment.OSVersion.Version.Major < 6)
            {
                return;
            }
     
            //Ensure FlatStyle is never set to FlatStyle.Standard or Popup as it never seems to work!
            targetButton.FlatStyle = FlatStyle.System;
            // Reading Handle forces the window to be created so the message has a target; an
            // lParam of 1 shows the shield and 0 hides it.
            SendMessage(new HandleRef(targetButton, targetButton.Handle), (uint)BCM_SETSHIELD, IntPtr.Zero, showShield ? new IntPtr(1) : IntPtr.Zero);
        }
     
        public static void SetShieldIcon(Button targetButton)
        {
            SetShieldIcon(targetButton, true);
        }

        /// <summary>
        /// Performs a GET and returns the body read as UTF-8. On success rescode is left as the
        /// caller passed it. On timeout it becomes "timeout" and the result is empty. For other
        /// errors it becomes the HTTP status name when a response exists, else the failure status
        /// name, and an error response's body is still read and returned. Any other exception gives
        /// an empty string. defaultTimer is in milliseconds.
        /// </summary>
        public static string GetResponseText(string url, System.Net.CookieContainer cookies, int defaultTimer, ref string rescode)
        {
            System.Net.HttpWebResponse webres = null;
            StreamReader reader = null;
            try
            {
                var req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                // A null proxy sends the request directly instead of through the system proxy.
                req.Proxy = null;
                req.AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate;
                req.Timeout = defaultTimer;
                // The referer is built from the target's own host, always with the http scheme.
                req.Referer = "http://" + (new Uri(url)).Host;
                req.UserAgent = GartaRex.nicoWebAPI.GetAppliName();
                req.CookieContainer = cookies;
                try
                {
                    webres = (System.Net.HttpWebResponse)req.GetResponse();
                }
                catch (System.Net.WebException e)
                {
                    if (e.Status == System.Net.WebExceptionStatus.Timeout)
                    {
                        rescode = "timeout";
                        return "";
                    }

                    // Error responses such as 404 still carry a body, so it is kept and read like
                    // a success.
                    webres = (System.Net.HttpWebResponse)e.Response;
                    if (webres != null)
                    {
                        rescode = webres.StatusCode.ToString();
                    }
                    else
                    {
                        rescode = e.Status.ToString();
                    }
                }
                if (webres == null)
                {
                    return "";
                }
                reader = new StreamReader(webres.GetResponseStream(),System.Text.Encoding.UTF8);
                string retstr = reader.ReadToEnd();
                return retstr;
            }
            catch (Exception e)
            {
                // Only the inner exception is written, which is empty for exceptions that wrap
                // nothing.
                System.Console.WriteLine("GetResponseText " + e.InnerException);
                return "";
            }
            finally
            {
                if ((webres != null))
                {
                    webres.Close();
                }
                if ((reader != null))
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Sends data as a form-encoded POST and returns the reply body. The body is always encoded
        /// as UTF-8, while encoding governs only how the reply is read. A null data becomes an
        /// empty body. Unlike GetResponseText, failures are thrown to the caller rather than
        /// returned as an empty string.
        /// </summary>
        public static string PostData(string url, string data, System.Text.Encoding encoding, System.Net.CookieContainer cookies, string referer)
        {
            if (data == null)
            {
                data = "";
            }
            var postData = System.Text.Encoding.UTF8.GetBytes(data);
            System.Net.HttpWebResponse webres = null;
            StreamReader reader = null;
            try
            {
                var req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                req.Method = "POST";
                // Fixed 10 second timeout, regardless of any caller setting.
                req.Timeout = 10000;
                req.ContentType = "application/x-www-form-urlencoded";
                req.ContentLength = postData.Length;
                req.CookieContainer = cookies;
                req.Referer = referer;
                using (System.IO.Stream reqStream = req.GetRequestStream())
                {
                    reqStream.Write(postData, 0, postData.Length);
                }

                try
                {
                    webres = (System.Net.HttpWebResponse)req.GetResponse();
                    reader = new StreamReader(webres.GetResponseStream(),encoding);
                    return reader.ReadToEnd();
                }
                catch (System.Net.WebException e)
                {
                    // An HTTP error with a body is rethrown with the body's first line as its
                    // message and the original exception as inner, so callers can show the
                    // server's reason.
                    if (e.Response != null)
                    {
                        webres = (System.Net.HttpWebResponse)e.Response;
                        reader = new StreamReader(webres.GetResponseStream(),encoding);
                        throw new Exception(reader.ReadLine(), e); ;
                        
                    }
                    // Failures with no response, such as DNS errors or timeouts, pass through
                    // unchanged.
                    throw;
                }
            }
            finally
            {
                if ((webres != null))
                {
                    webres.Close();
                }
                if ((reader != null))
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Decodes HTML entities; null gives null.
        /// </summary>
        public static string HtmlDecode(string s)
        {
            if ((s == null))
            {
                return null;
            }
            // A string without an ampersand cannot contain an entity, so it is returned as is
            // without building a new one.
            if (s.IndexOf('&') < 0)
            {
                return s;
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            System.IO.TextWriter writer = new System.IO.StringWriter(sb);

            System.Web.HttpUtility.HtmlDecode(s, writer);

            return sb.ToString();
        }
    }
}
namespace RemoteTranceObject
{
    /// <summary>
    /// Object shared with other processes through remoting; each incoming call is turned into an
    /// event for local subscribers, and a call made while nobody is subscribed does nothing.
    /// </summary>
    public class ClassFileInfo:MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            System.Runtime.Remoting.Lifetime.ILease lease = (System.Runtime.Remoting.Lifetime.ILease)base.InitializeLifetimeService();
            // The initial lease time can only be changed while the lease is still initial; a zero
            // time means the lease never expires, so the object is not collected between remote
            // calls.
            if(lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
            {
                lease.InitialLeaseTime = System.TimeSpan.Zero;
            }
            return lease;

        }

        public delegate void RemoteOpenLiveHandler(RemoteOpenLiveEventArgs e);
        public event RemoteOpenLiveHandler OnRemoteOpenLive;
        /// <summary>
        /// Immutable arguments for the open request: the live id, its title and whether the caller
        /// is its owner.
        /// </summary>
        public class RemoteOpenLiveEventArgs : EventArgs
        {
            private string _liveid;
            public string liveid
            {
                get { return _liveid; }
            }
            private string _title;
            public string title
            {
                get { return _title; }
            }
            private bool _isOwner;
            public bool isOwner
            {
                get { return _isOwner; }
            }
            public RemoteOpenLiveEventArgs(string liveid,string title,bool isOwner)
            {
                _liveid = liveid;
                _title = title;
                _isOwner = isOwner;
            }
        }

        /// <summary>
        /// Raises OnRemoteOpenLive synchronously, so the remote caller waits until every handler
        /// has run.
        /// </summary>
        public void RemoteOpenLivePlugin(string liveid, string title,bool isowner)
        {
            if (OnRemoteOpenLive != null)
            {
                OnRemoteOpenLive(new RemoteOpenLiveEventArgs(liveid,title,isowner));
            }
        }

        public delegate void RemoteInitializeHandler(RemoteInitializeEventArgs e);
        public event RemoteInitializeHandler OnInitialize;
        /// <summary>
        /// Immutable start-up values handed to the plugin: session information, configuration path,
        /// plugin name and browser type.
        /// </summary>
        public class RemoteInitializeEventArgs : EventArgs
        {
            private string _sessionInfo;
            private string _configPath;
            private string _pluginName;
            private string _browsertype;
            
            public string sessionInfo
            {
                get { return _sessionInfo; }
            }
            public string configPath
            {
                get { return _configPath; }
            }
            public string pluginName
            {
                get { return _pluginName; }
            }
            public string browsertype
            {
                get { return _browsertype; }
            }
            public RemoteInitializeEventArgs(string sessionInfo,string configPath,string pluginName,string browsertype)
            {
                _sessionInfo = sessionInfo;
                _configPath = configPath;
                _pluginName = pluginName;
                _browsertype = browsertype;
            }
        }
        /// <summary>
        /// Raises OnInitialize with the four values exactly as received.
        /// </summary>
        public void RemoteInitialize(string SessionInfo,string configPath,string pluginName,string browsertype)
        {
            if (OnInitialize != null)
            { 
                OnInitialize(new RemoteInitializeEventArgs(SessionInfo, configPath, pluginName, browsertype));
            }
        }

        public delegate void RemoteCloseHandler(EventArgs e); //デリゲートの宣言
        public event RemoteCloseHandler OnClose;

        /// <summary>
        /// Raises OnClose with empty arguments so subscribers can shut the plugin down.
        /// </summary>
        public void RemoteClose()
        {
            if (OnClose != null)
            {
                OnClose(new EventArgs());
            }
        }
    }
}
namespace GartaRex
{
    /// <summary>
    /// List view that always draws with double buffering to cut flicker during updates.
    /// </summary>
    public class BufferedListView : ListView
    {
        /// <summary>
        /// The getter always returns true and the setter ignores its value, so nothing can switch
        /// buffering off.
        /// </summary>
        protected override bool DoubleBuffered
        {
            get { return true; }
            set
            {
            }
        }
    }
}

namespace ixnoRex
{
	using System.Runtime.Serialization;

	/// <summary>
	/// Data contract for an access-token reply; member names match the reply's field names, so a
	/// data-contract serializer fills them directly.
	/// </summary>
	[DataContract]
	public class AdmAccessToken
	{
	    [DataMember]
		public string access_token { get; set; }

		[DataMember]
		public string token_type { get; set; }

		/// <summary>
		/// Kept as a string, so callers must parse it before using it as a number of seconds.
		/// </summary>
		[DataMember]
		public string expires_in { get; set; }

		[DataMember]
		public string scope { get; set; }
	}
}
