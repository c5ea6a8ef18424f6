using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace GartaRex
{
    /// <summary>
    /// Shared helpers of the library, the program and the plug-ins: XML reading, time conversion,
    /// text and colour helpers, HTTP requests and the icon cache. nicoView2.Utility and
    /// autoResponse.Utility derive from it, so the members are static.
    /// </summary>
    public class Utility
    {
        #region settings
        /// <summary>Base address of the stand-in service (appSettings key "ServiceBase"); empty means the real service.</summary>
        public static string ServiceBase = System.Configuration.ConfigurationManager.AppSettings["ServiceBase"] ?? "";

        /// <summary>Cookie header value sent to the site (set by the connection code).</summary>
        public static string pubcookie = "";

        /// <summary>X-niconico-session header value (set by the connection code).</summary>
        public static string userSession = "";

        /// <summary>When true, printDebug writes its messages.</summary>
        public static bool debugmode = false;

        /// <summary>Matches one HTML tag, so Replace(text, "") leaves the plain text.</summary>
        public static Regex _htmlTagRemover = new Regex("<[^>]*>", RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Maps https://HOST/PATH (or http) to ServiceBase/HOST/PATH when ServiceBase is set; other
        /// URLs, and every URL when it is empty, are returned unchanged.
        /// </summary>
        public static string ServiceUrl(string url)
        {
            if (string.IsNullOrEmpty(ServiceBase) || string.IsNullOrEmpty(url))
            {
                return url;
            }
            Match m = Regex.Match(url, "^https?://(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return m.Success ? ServiceBase.TrimEnd('/') + "/" + m.Groups[1].Value : url;
        }
        #endregion

        #region debug / UI thread
        public static void printDebug(string format, params object[] args)
        {
            if (!debugmode)
            {
                return;
            }
            // A message without arguments is written as is, so braces in it need no escaping.
            string msg = (args == null || args.Length == 0) ? format : string.Format(format, args);
            Debug.WriteLine(msg);
            Console.WriteLine(msg);
        }

        /// <summary>Runs m on the thread of owner: through Invoke when called from another thread.</summary>
        public static void DoInvoke(MethodInvoker m, Control owner)
        {
            if (owner != null && owner.InvokeRequired)
            {
                owner.Invoke(m);
            }
            else
            {
                m();
            }
        }

        /// <summary>Processes the pending window messages of the calling thread, if it runs a message loop.</summary>
        public static void ProcessMessage()
        {
            if (Application.MessageLoop)
            {
                Application.DoEvents();
            }
        }

        /// <summary>Processes the pending window messages on the thread of owner.</summary>
        public static void ProcessMessage(Control owner)
        {
            DoInvoke(Application.DoEvents, owner);
        }

        /// <summary>True when the form lies at least partly on one of the screens.</summary>
        public static bool checkScreenPosition(Form form)
        {
            foreach (Screen s in Screen.AllScreens)
            {
                if (s.WorkingArea.IntersectsWith(form.Bounds))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>The value clamped to the Minimum..Maximum range of the control.</summary>
        public static decimal setNumeric(NumericUpDown control, decimal value)
        {
            return Math.Max(control.Minimum, Math.Min(control.Maximum, value));
        }

        /// <summary>
        /// Opens the folder in the file manager; with create set, a missing folder is made first. Where no file
        /// manager can be started, the folder's path is shown instead.
        /// </summary>
        public static void openExploler(string path, bool create)
        {
            if (create && !Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            try
            {
                Process.Start(path);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                MessageBox.Show(path, "フォルダーを開けませんでした");
            }
        }
        #endregion

        #region XML
        /// <summary>The text of the first node the XPath selects, or null when there is none.</summary>
        public static string SelectString(XmlNode node, string xpath)
        {
            XmlNode n = node.SelectSingleNode(xpath);
            return n == null ? null : n.InnerText;
        }

        public static int SelectInt(XmlNode node, string xpath, int defaultValue)
        {
            int v;
            return int.TryParse(SelectString(node, xpath), out v) ? v : defaultValue;
        }

        /// <summary>
        /// A number is read as a Unix time and given as the site's (JST) clock time; other text is
        /// parsed as a date. Missing or unreadable values give defaultValue.
        /// </summary>
        public static DateTime SelectDateTime(XmlNode node, string xpath, DateTime defaultValue)
        {
            string s = SelectString(node, xpath);
            long serial;
            DateTime d;
            if (long.TryParse(s, out serial))
            {
                return UnixTimeToJST(serial);
            }
            return DateTime.TryParse(s, out d) ? d : defaultValue;
        }

        /// <summary>The element's value, or defaultValue when the element is missing.</summary>
        public static string getLinqStr(XElement element, string defaultValue)
        {
            return element == null ? defaultValue : element.Value;
        }

        /// <summary>Reads an object written with BinaryFormatter (the old config.bin).</summary>
        public static object Deserialize(string file)
        {
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                return new BinaryFormatter().Deserialize(fs);
            }
        }
        #endregion

        #region time
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly TimeSpan JSTOffset = TimeSpan.FromHours(9);

        /// <summary>Seconds since 1970-01-01 UTC; a local (or unspecified) time is converted to UTC first.</summary>
        public static int DateTimeToUnixTime(DateTime time)
        {
            return (int)(time.ToUniversalTime() - UnixEpoch).TotalSeconds;
        }

        /// <summary>The local time of a Unix time.</summary>
        public static DateTime UnixTimeToDateTime(long unixTime)
        {
            return UnixEpoch.AddSeconds(unixTime).ToLocalTime();
        }

        /// <summary>The JST (UTC+9) clock time of a Unix time.</summary>
        private static DateTime UnixTimeToJST(long unixTime)
        {
            return new DateTime((UnixEpoch.AddSeconds(unixTime) + JSTOffset).Ticks, DateTimeKind.Unspecified);
        }

        /// <summary>Converts a JST clock time to the local time of this machine (fixed offset, works on any OS).</summary>
        public static DateTime JSTtoLocal(DateTime jst)
        {
            return new DateTime(jst.Ticks, DateTimeKind.Utc).Subtract(JSTOffset).ToLocalTime();
        }

        /// <summary>
        /// A serial time of the site (its JST clock counted from the Unix epoch) as the program's
        /// serial for local times, the scale DateTimeToUnixTime gives.
        /// </summary>
        public static int serialTimeJSTtoLocal(int serial)
        {
            return DateTimeToUnixTime(JSTtoLocal(UnixTimeToJST(serial)));
        }

        /// <summary>A vpos (1/100 s) as m:ss, or h:mm:ss from one hour on.</summary>
        public static string VposToTimeString(int vpos)
        {
            int sec = Math.Abs(vpos) / 100;
            string sign = vpos < 0 ? "-" : "";
            if (sec >= 3600)
            {
                return string.Format("{0}{1}:{2:00}:{3:00}", sign, sec / 3600, sec / 60 % 60, sec % 60);
            }
            return string.Format("{0}{1:00}:{2:00}", sign, sec / 60, sec % 60);
        }

        public static string GetNowTime()
        {
            return DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
        }
        #endregion

        #region text
        /// <summary>Decodes the XML entities the site escapes in its texts; &amp;amp; is decoded last.</summary>
        public static string Unsanitizing(string s)
        {
            if (s == null)
            {
                return null;
            }
            return s.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&#39;", "'").Replace("&amp;", "&");
        }

        /// <summary>Escapes a text for use inside a JSON string literal (backslash, quote and line breaks).</summary>
        public static string Sanitizing(string s)
        {
            if (s == null)
            {
                return null;
            }
            return s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");
        }

        /// <summary>Removes the control characters that XML 1.0 does not allow (Const.xmlNgChars).</summary>
        public static string StripErrChar(string s)
        {
            return s == null ? null : Regex.Replace(s, Const.xmlNgChars, "");
        }

        /// <summary>Decodes HTML entities; null stays null.</summary>
        public static string HtmlDecode(string s)
        {
            return System.Web.HttpUtility.HtmlDecode(s);
        }

        /// <summary>Splits at white space (full-width too); a "quoted part" stays one item, without its quotes.</summary>
        public static string[] SplitByWhiteSpace(string s)
        {
            List<string> list = new List<string>();
            foreach (Match m in Regex.Matches(s ?? "", "\"([^\"]*)\"|(\\S+)"))
            {
                list.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
            }
            return list.ToArray();
        }

        /// <summary>True for an anonymous (184) user: the id is not a plain number.</summary>
        public static bool Check184(string userid)
        {
            return string.IsNullOrEmpty(userid) || !Regex.IsMatch(userid, "^\\d+$");
        }

        /// <summary>The first broadcast id in a URL or text (an lv number, or a co or ch id, whose watch page is its running broadcast), or null.</summary>
        public static string getLiveidFromString(string s)
        {
            Match m = Regex.Match(s ?? "", "(lv|co|ch)\\d+");
            return m.Success ? m.Value : null;
        }

        /// <summary>The first video id (sm/nm/so followed by digits, or a plain number) in a URL or text, or null.</summary>
        public static string GetVideoId(string s)
        {
            Match m = Regex.Match(s ?? "", "(sm|nm|so)\\d+|\\d+");
            return m.Success ? m.Value : null;
        }

        /// <summary>The first http(s) URL in the text, or null.</summary>
        public static string getUrl(string s)
        {
            Match m = Regex.Match(s ?? "", Const.pattern_url);
            return m.Success ? m.Value : null;
        }

        public static int tryInt(string s)
        {
            int v;
            return int.TryParse(s, out v) ? v : 0;
        }

        /// <summary>A key tied to this machine and user (hex SHA-256 of both names).</summary>
        public static string MakeKey()
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "\n" + Environment.UserName));
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }

        /// <summary>The country of a two-letter region code, or null for an unknown code.</summary>
        public static countrycode getCountryName(string code)
        {
            try
            {
                RegionInfo ri = new RegionInfo(code);
                // No flag image source is known, so flagpath stays null and checkCache only finds a
                // flag already in the cache folder.
                return new countrycode() { code = ri.TwoLetterISORegionName, name = ri.EnglishName, name_japanes = ri.DisplayName };
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>Windows version name ("2000", "XP", "Vista", "7", "8", "10"), or the platform name elsewhere.</summary>
        public static string GetOS()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform != PlatformID.Win32NT)
            {
                return os.Platform.ToString();
            }
            Version v = os.Version;
            if (v.Major == 5)
            {
                return v.Minor == 0 ? "2000" : "XP";
            }
            if (v.Major == 6)
            {
                return v.Minor == 0 ? "Vista" : v.Minor == 1 ? "7" : "8";
            }
            return v.Major.ToString();
        }

        /// <summary>False for Windows older than Vista; true for later Windows and for other systems (Mono).</summary>
        public static bool IsSupportOS()
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Platform != PlatformID.Win32NT || os.Version.Major >= 6;
        }

        public static bool GetConnectedState()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
        #endregion

        #region colour
        public static int autocolor_HueInc_const = 120;
        public static int autocolor_HueInc_r = 50;
        public static int autocolor_Chroma_const = 50;
        public static int autocolor_Chroma_r = 18;
        public static int autocolor_Brightness_const = 82;
        public static int autocolor_Brightness_r = 25;
        private static double _autocolorHue = 0;
        private static readonly Random _autocolorRandom = new Random();

        /// <summary>The comment colour commands with their colours (Const.niconicoColor lists the names).</summary>
        private static readonly Dictionary<string, string> NicoColors = new Dictionary<string, string>()
        {
            { "white", "#FFFFFF" }, { "red", "#FF0000" }, { "pink", "#FF8080" }, { "orange", "#FFC000" }, { "yellow", "#FFFF00" },
            { "green", "#00FF00" }, { "cyan", "#00FFFF" }, { "blue", "#0000FF" }, { "purple", "#C000FF" }, { "black", "#000000" },
            { "white2", "#CCCC99" }, { "niconicowhite", "#CCCC99" }, { "red2", "#CC0033" }, { "truered", "#CC0033" },
            { "pink2", "#FF33CC" }, { "orange2", "#FF6600" }, { "passionorange", "#FF6600" },
            { "yellow2", "#999900" }, { "madyellow", "#999900" }, { "green2", "#00CC66" }, { "elementalgreen", "#00CC66" },
            { "cyan2", "#00CCCC" }, { "blue2", "#3399FF" }, { "marineblue", "#3399FF" },
            { "purple2", "#6633CC" }, { "nobleviolet", "#6633CC" }, { "black2", "#666666" },
        };

        /// <summary>A colour name (also system colours) or #RRGGBB; Color.Empty when it cannot be read.</summary>
        public static Color TryColor(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return Color.Empty;
            }
            try
            {
                return ColorTranslator.FromHtml(name);
            }
            catch
            {
                return Color.Empty;
            }
        }

        /// <summary>The colour of the first colour command (name or #RRGGBB) in a mail field as #RRGGBB, or null.</summary>
        public static string CMD2COLOR(string mail)
        {
            foreach (string cmd in SplitByWhiteSpace(mail))
            {
                string hex;
                if (Regex.IsMatch(cmd, "^#[0-9A-Fa-f]{6}$"))
                {
                    return cmd;
                }
                if (NicoColors.TryGetValue(cmd.ToLower(), out hex))
                {
                    return hex;
                }
            }
            return null;
        }

        /// <summary>The colour given as /chukei[colour]...; black when none is given.</summary>
        public static Color ChukeiColor(string message)
        {
            Match m = Regex.Match(message ?? "", "^/chukei\\s*\\[([^\\]]+)\\]");
            Color c = m.Success ? TryColor(CMD2COLOR(m.Groups[1].Value) ?? m.Groups[1].Value) : Color.Empty;
            return c.IsEmpty ? Color.Black : c;
        }

        /// <summary>
        /// The next automatic user colour: the hue moves on by autocolor_HueInc_const degrees, and
        /// chroma and brightness (hundredths) are taken around their _const values; each _r value is
        /// the width of the random spread.
        /// </summary>
        public static Color GetNextColor()
        {
            lock (_autocolorRandom)
            {
                _autocolorHue = ((_autocolorHue + autocolor_HueInc_const + Spread(autocolor_HueInc_r)) % 360 + 360) % 360;
                double v = Clamp01((autocolor_Brightness_const + Spread(autocolor_Brightness_r)) / 100.0);
                double c = Math.Min(v, Clamp01((autocolor_Chroma_const + Spread(autocolor_Chroma_r)) / 100.0));
                double h = _autocolorHue / 60.0;
                double x = c * (1 - Math.Abs(h % 2 - 1));
                double r = 0, g = 0, b = 0;
                switch ((int)h)
                {
                    case 0: r = c; g = x; break;
                    case 1: r = x; g = c; break;
                    case 2: g = c; b = x; break;
                    case 3: g = x; b = c; break;
                    case 4: r = x; b = c; break;
                    default: r = c; b = x; break;
                }
                double m = v - c;
                return Color.FromArgb((int)Math.Round((r + m) * 255), (int)Math.Round((g + m) * 255), (int)Math.Round((b + m) * 255));
            }
        }

        private static double Spread(int range)
        {
            return (_autocolorRandom.NextDouble() - 0.5) * range;
        }

        private static double Clamp01(double d)
        {
            return Math.Max(0, Math.Min(1, d));
        }
        #endregion

        #region image
        public static Image createThumbnail(Image img, int width, int height)
        {
            if (img == null)
            {
                return null;
            }
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.DrawImage(img, 0, 0, width, height);
            }
            return bmp;
        }

        /// <summary>Like createThumbnail, with high-quality scaling over a background colour.</summary>
        public static Image createThumbnailSmooth(Image img, int width, int height, Color back)
        {
            if (img == null)
            {
                return null;
            }
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(back);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.DrawImage(img, 0, 0, width, height);
            }
            return bmp;
        }

        public static void SwapImage(DataGridViewCellValueEventArgs e, Image img)
        {
            e.Value = img;
        }

        /// <summary>Shows img in the box and disposes the image it showed before.</summary>
        public static void SwapImage(PictureBox box, Image img)
        {
            Image old = box.Image;
            box.Image = img;
            if (old != null && old != img)
            {
                old.Dispose();
            }
        }

        /// <summary>
        /// The cached image of id (folder\id.png). When it is not cached and download is set, the
        /// image at url is fetched and stored in the cache. Null when there is none.
        /// </summary>
        public static Image checkCache(string id, string url, string folder, bool download = false)
        {
            try
            {
                string file = CacheFile(folder, id);
                if (File.Exists(file))
                {
                    return LoadBitmap(File.ReadAllBytes(file));
                }
                if (!download || string.IsNullOrEmpty(url))
                {
                    return null;
                }
                return DownloadToCache(url, folder, id);
            }
            catch (Exception ex)
            {
                printDebug("checkCache {0} {1}", id, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The cached community thumbnail, or null. A file still being written is read again, up
        /// to tries times.
        /// </summary>
        public static Bitmap getLocalThumbnail(string folder, string coid, int tries = 1)
        {
            string file = CacheFile(folder, coid);
            for (int i = 0; i < tries && File.Exists(file); i++)
            {
                try
                {
                    return LoadBitmap(File.ReadAllBytes(file));
                }
                catch
                {
                    Thread.Sleep(100);
                }
            }
            return null;
        }

        /// <summary>
        /// The community thumbnail from the community page, stored in the cache; a cached one is
        /// used unless refresh is set. fallback when it cannot be had.
        /// </summary>
        public static Bitmap getServerThumbnail(string folder, string coid, Bitmap fallback, bool refresh)
        {
            Bitmap bmp = refresh ? null : getLocalThumbnail(folder, coid);
            if (bmp != null)
            {
                return bmp;
            }
            community co = getCommnityInfo(coid);
            try
            {
                if (co != null && !string.IsNullOrEmpty(co.Thumbnail))
                {
                    return DownloadToCache(co.Thumbnail, folder, coid);
                }
            }
            catch (Exception ex)
            {
                printDebug("getServerThumbnail {0} {1}", coid, ex.Message);
            }
            return fallback;
        }

        private static string CacheFile(string folder, string id)
        {
            return Path.Combine(folder ?? "", id + ".png");
        }

        private static Bitmap LoadBitmap(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data))
            using (Image img = Image.FromStream(ms))
            {
                return new Bitmap(img);
            }
        }

        private static Bitmap DownloadToCache(string url, string folder, string id)
        {
            HttpWebRequest req = CreateRequest(url);
            req.Timeout = 10000;
            using (WebResponse res = req.GetResponse())
            using (Stream st = res.GetResponseStream())
            using (MemoryStream ms = new MemoryStream())
            {
                st.CopyTo(ms);
                Bitmap bmp = LoadBitmap(ms.ToArray());
                string file = CacheFile(folder, id);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                bmp.Save(file, ImageFormat.Png);
                return bmp;
            }
        }
        #endregion

        #region HTTP
        private static HttpWebRequest CreateRequest(string url)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(ServiceUrl(url));
            req.UserAgent = nicoWebAPI.GetAppliName();
            return req;
        }

        /// <summary>
        /// GET url and return the body, also for an HTTP error status. rescode gets the status
        /// name on an error ("timeout" on a time-out) and is left unchanged on success; "" when
        /// nothing could be read.
        /// </summary>
        public static string GetResponseText(string url, CookieContainer cookies, int defaultTimer, ref string rescode)
        {
            HttpWebRequest req = CreateRequest(url);
            req.CookieContainer = cookies;
            return GetResponseText(req, url, defaultTimer, ref rescode);
        }

        /// <summary>As above, sending cookies as the raw Cookie header.</summary>
        public static string GetResponseText(string url, string cookies, int defaultTimer, ref string rescode)
        {
            HttpWebRequest req = CreateRequest(url);
            if (!string.IsNullOrEmpty(cookies))
            {
                req.Headers[HttpRequestHeader.Cookie] = cookies;
            }
            return GetResponseText(req, url, defaultTimer, ref rescode);
        }

        private static string GetResponseText(HttpWebRequest req, string url, int defaultTimer, ref string rescode)
        {
            HttpWebResponse webres = null;
            StreamReader reader = null;
            try
            {
                req.Proxy = null;
                req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                req.Timeout = defaultTimer;
                req.Referer = "http://" + (new Uri(url)).Host;
                try
                {
                    webres = (HttpWebResponse)req.GetResponse();
                }
                catch (WebException e)
                {
                    if (e.Status == WebExceptionStatus.Timeout)
                    {
                        rescode = "timeout";
                        return "";
                    }
                    webres = (HttpWebResponse)e.Response;
                    rescode = webres != null ? webres.StatusCode.ToString() : e.Status.ToString();
                }
                if (webres == null)
                {
                    return "";
                }
                reader = new StreamReader(webres.GetResponseStream(), Encoding.UTF8);
                return reader.ReadToEnd();
            }
            catch (Exception e)
            {
                printDebug("GetResponseText {0}", e.Message);
                return "";
            }
            finally
            {
                if (webres != null) webres.Close();
                if (reader != null) reader.Close();
            }
        }

        /// <summary>
        /// POST data (UTF-8, form encoded) and return the body decoded with encoding. On an HTTP
        /// error the first line of the error body is thrown as the message.
        /// </summary>
        public static string PostData(string url, string data, Encoding encoding, string cookies, string referer)
        {
            byte[] postData = Encoding.UTF8.GetBytes(data ?? "");
            HttpWebResponse webres = null;
            StreamReader reader = null;
            try
            {
                HttpWebRequest req = CreateRequest(url);
                req.Method = "POST";
                req.Timeout = 10000;
                req.ContentType = "application/x-www-form-urlencoded";
                req.ContentLength = postData.Length;
                if (!string.IsNullOrEmpty(cookies))
                {
                    req.Headers[HttpRequestHeader.Cookie] = cookies;
                }
                req.Referer = referer;
                using (Stream reqStream = req.GetRequestStream())
                {
                    reqStream.Write(postData, 0, postData.Length);
                }
                try
                {
                    webres = (HttpWebResponse)req.GetResponse();
                    reader = new StreamReader(webres.GetResponseStream(), encoding);
                    return reader.ReadToEnd();
                }
                catch (WebException e)
                {
                    if (e.Response != null)
                    {
                        webres = (HttpWebResponse)e.Response;
                        reader = new StreamReader(webres.GetResponseStream(), encoding);
                        throw new Exception(reader.ReadLine(), e);
                    }
                    throw;
                }
            }
            finally
            {
                if (webres != null) webres.Close();
                if (reader != null) reader.Close();
            }
        }

        /// <summary>GET with the shared cookie; null unless the status is a success.</summary>
        private static string GetSiteText(string url)
        {
            string status = "";
            string res = GetResponseText(url, pubcookie, 10000, ref status);
            return (status == "" && !string.IsNullOrEmpty(res)) ? res : null;
        }

        /// <summary>The waybackkey for a comment thread (reply "waybackkey=KEY"), or null.</summary>
        public static string GetWayBackKey(int thread)
        {
            Match m = Regex.Match(GetSiteText(string.Format(Const.getwaybackkeyUrl, thread)) ?? "", "waybackkey=([^&\\s]*)");
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>
        /// The broadcast built from the program info of liveid (status "onAir" etc., or the error
        /// message); null when the service cannot be reached.
        /// </summary>
        public static async Task<broadcast> GetPlayerStatus(string liveid, bool isOwner)
        {
            try
            {
                nicoWebAPI.NiconamaProgramInfo info = await nicoWebAPI.GetNiconamaProgramInfo(liveid).ConfigureAwait(false);
                if (info != null)
                {
                    return new broadcast(info, liveid, isOwner ? 1 : 0);
                }
            }
            catch (Exception ex)
            {
                printDebug("GetPlayerStatus {0} {1}", liveid, ex.Message);
            }
            return null;
        }

        /// <summary>
        /// The community from its page (Const.communityUrl/coid): name from og:title, owner from
        /// the author meta, thumbnail from og:image. Null when it does not exist.
        /// </summary>
        public static community getCommnityInfo(string coid)
        {
            string html = GetSiteText(Const.communityUrl + "/" + coid);
            string name = html == null ? null : MetaContent(html, "og:title");
            if (name == null)
            {
                return null;
            }
            return new community(coid, name, MetaContent(html, "author")) { Thumbnail = MetaContent(html, "og:image") };
        }

        private static string MetaContent(string html, string name)
        {
            Match m = Regex.Match(html, "<meta\\s+(?:property|name)=\"" + Regex.Escape(name) + "\"\\s+content=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? HtmlDecode(m.Groups[1].Value) : null;
        }

        /// <summary>
        /// Fills the nickname (CharaName) and the icon URL of the user; false when it cannot be had.
        /// When the user id is numeric, the icon URL is
        /// https://secure-dcdn.cdn.nimg.jp/nicoaccount/usericon/{id / 10000}/{id}.jpg; otherwise IconUrl is left unchanged.
        /// </summary>
        public static bool getMemberName(UserInfo info)
        {
            nicoWebAPI.NiconamaNicknameInfo res = nicoWebAPI.GetNickname(info.userid).Result;
            if (res == null || res.data == null || string.IsNullOrEmpty(res.data.nickname))
            {
                return false;
            }
            info.CharaName = res.data.nickname;
            long id;
            if (long.TryParse(info.userid, out id))
            {
                info.IconUrl = string.Format("https://secure-dcdn.cdn.nimg.jp/nicoaccount/usericon/{0}/{1}.jpg", id / 10000, id);
            }
            return true;
        }

        /// <summary>
        /// Sets isMember: whether the user is on the member list of the user's community
        /// (com.nicovideo.jp/member/coid?page=N, paged by Const.community_memberpage).
        /// </summary>
        public static void check_isMember(UserInfo info)
        {
            info.isMember = false;
            for (int page = 1; ; page++)
            {
                string html = GetSiteText(string.Format("https://com.nicovideo.jp/member/{0}?page={1}", info.coid, page));
                if (html == null)
                {
                    return;
                }
                if (Regex.IsMatch(html, "user/" + Regex.Escape(info.userid) + "[\"/?]"))
                {
                    info.isMember = true;
                    return;
                }
                Match m = Regex.Match(html, Const.community_memberpage);
                if (!m.Success || int.Parse(m.Groups[3].Value.Replace(",", "")) >= int.Parse(m.Groups[1].Value.Replace(",", "")))
                {
                    return;
                }
            }
        }

        /// <summary>The market items of a broadcast (item links on its market page); null when the page cannot be had.</summary>
        public static ichibaItem[] getIchibaList(string liveid)
        {
            string html = GetSiteText("https://ichiba.nicovideo.jp/live/" + liveid);
            if (html == null)
            {
                return null;
            }
            List<ichibaItem> items = new List<ichibaItem>();
            foreach (Match m in Regex.Matches(html, "ichiba\\.nicovideo\\.jp/item/([^\"'/?<>\\s]+)[\"'][^>]*>([^<]*)</a>"))
            {
                ichibaItem it = new ichibaItem(m.Groups[1].Value, HtmlDecode(m.Groups[2].Value));
                if (!items.Contains(it, new IchibaComparer()))
                {
                    items.Add(it);
                }
            }
            return items.ToArray();
        }

        /// <summary>The HTML link to a market item.</summary>
        public static string getIchibaItemTag(string code)
        {
            return string.Format("<a href=\"https://ichiba.nicovideo.jp/item/{0}\" target=\"_blank\">{0}</a>", WebUtility.HtmlEncode(code));
        }

        /// <summary>
        /// Answers the running poll of a broadcast with choice index (0 = first) through the
        /// site's vote API.
        /// </summary>
        public static void answerVote(string liveid, int index)
        {
            string status = "";
            GetResponseText(string.Format("{0}/api/vote?v={1}&id={2}", Const.nicoVideoUrl, liveid, index), pubcookie, 10000, ref status);
            printDebug("answerVote {0} {1} {2}", liveid, index, status);
        }

        /// <summary>
        /// Fills the ranking data of info.communityId from the ranking service, whose reply is a
        /// JSON object with the property names of chikuwainfo. False when there is none.
        /// </summary>
        public static bool ChikuwaChanCheck(chikuwainfo info)
        {
            string json = GetSiteText("https://chikuwachan.com/api/ranking/" + info.communityId);
            if (json == null)
            {
                return false;
            }
            try
            {
                Newtonsoft.Json.JsonConvert.PopulateObject(json, info);
                return true;
            }
            catch (Exception ex)
            {
                printDebug("ChikuwaChanCheck {0}", ex.Message);
                return false;
            }
        }

        /// <summary>Fills title, length and the counters of a video from getthumbinfo; false when not found.</summary>
        public static bool getMovieInfo(MovieInfoCnf info)
        {
            string id = GetVideoId(info.video_id);
            string xml = id == null ? null : GetSiteText("http://ext.nicovideo.jp/api/getthumbinfo/" + id);
            if (xml == null)
            {
                return false;
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                if (SelectString(doc, "nicovideo_thumb_response/@status") != "ok")
                {
                    return false;
                }
                info.title = SelectString(doc, "nicovideo_thumb_response/thumb/title");
                info.length = SelectString(doc, "nicovideo_thumb_response/thumb/length");
                info.view = SelectInt(doc, "nicovideo_thumb_response/thumb/view_counter", 0);
                info.comment = SelectInt(doc, "nicovideo_thumb_response/thumb/comment_num", 0);
                info.mylist = SelectInt(doc, "nicovideo_thumb_response/thumb/mylist_counter", 0);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        /// <summary>
        /// The target of a short URL (its redirect), or null. body gets the page when the answer
        /// is no redirect.
        /// </summary>
        private static string GetRedirect(string url, out string body)
        {
            body = null;
            HttpWebRequest req = CreateRequest(url);
            req.AllowAutoRedirect = false;
            req.Timeout = 10000;
            HttpWebResponse res;
            try
            {
                res = (HttpWebResponse)req.GetResponse();
            }
            catch (WebException e)
            {
                res = e.Response as HttpWebResponse;
                if (res == null)
                {
                    return null;
                }
            }
            using (res)
            {
                string location = res.Headers[HttpResponseHeader.Location];
                if (!string.IsNullOrEmpty(location))
                {
                    return new Uri(new Uri(url), location).ToString();
                }
                using (StreamReader sr = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
                {
                    body = sr.ReadToEnd();
                }
                return null;
            }
        }

        public static string getExpandUrl(string url)
        {
            try
            {
                string body;
                return GetRedirect(url, out body);
            }
            catch (Exception ex)
            {
                printDebug("getExpandUrl {0}", ex.Message);
                return null;
            }
        }

        /// <summary>An mcaf.ee short URL: its redirect, or else the first other URL on its page.</summary>
        public static string URLexpand_mcafee(string url)
        {
            try
            {
                string body;
                string target = GetRedirect(url, out body);
                if (target != null || body == null)
                {
                    return target;
                }
                foreach (Match m in Regex.Matches(body, Const.pattern_url))
                {
                    if (!Regex.IsMatch(m.Value, "^https?://mcaf\\.ee", RegexOptions.IgnoreCase))
                    {
                        return m.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                printDebug("URLexpand_mcafee {0}", ex.Message);
            }
            return null;
        }
        #endregion
    }
}
