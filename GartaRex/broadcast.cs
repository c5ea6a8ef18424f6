/*
 * Holds the state of one live program connection: program metadata, the message server address,
 * port and thread, the viewer's account flags, and counters that other code updates while comments
 * arrive. Each constructor fills the same private fields from a different source: a parsed watch
 * page object, a program info API result, a player status XML document, a saved log entry,
 * explicit server values, another instance plus a room choice, or fixed debug values. Read-only
 * properties expose the result, while update, makesub, changeAccount and the Parse and scraping
 * methods overwrite fields later. Equality and hashing use only the message server thread, and
 * toTicket writes a subset back out as XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Drawing;
using Codeplex.Data;
using static GartaRex.nicoWebAPI;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using valrodexPlugin2;

namespace GartaRex
{
    //広く使われるObject 必要最小限のメンバのみ変更可
    public class broadcast : IPlayerstatus, ICommunityInfo, ICastInfo, IDisposable
    {

        //ここから下APIで取得する
        private string _liveid;
        private string _standing;
        private string _title;
        private string _description;
        private int _comment_lock;
        private string _provider_type;
        private string _default_community;
        private int _base_time;
        private int _open_time;
        private int _start_time;
        private int _end_time;
        private string _room_label;
        private string _is_join;
        private int _is_owner;
        private int _archive;
        private string _room_seetno;
        private string _ms_addr;
        private int _ms_port;
        private string _ms_thread;
        private string _userDomain;
        private string _userLanguage;
        private string _owner_id;
        private int _is_premium;
        private int _user_id;
        private string _status;
        /// <summary>
        /// Left false by the bare constructors; the page, debug, program info and Parse paths set
        /// it true, makesub may clear it again, and update copies the source instance's value.
        /// </summary>
        private bool _CanPostComment;
        //ここから下スクレイピングで取得する

        public int nowtime;
        public int is_reserved;
        public string contents_list_contents;
        public string rtmp_url;
        public string rtmp_ticket;
        public string ticket;
        public WebSocket.NicoWebSocket nicoWebSocket;
        public NicoCastPage nicoCastPage;
        public string stream_description;
        public string getLogThread;
        public int watch_count;
        public int comment_count;
        /// <summary>
        /// Filled, together with csrfToken and nbaseUrl, only by ParseJsontemplate, so it stays 0
        /// until that method reaches this step.
        /// </summary>
        public long programId;    //新コード用
        public string csrfToken;
        public string nbaseUrl;
        public string wsurl;  //nsensor設置放送
        /// <summary>
        /// Room list read by RoomToString and the room-copy Parse; set by fromprograminfo or built
        /// with one room by the page constructor, and left null by the XML, debug, log and server
        /// constructors, so RoomToString then falls back to "*".
        /// </summary>
        public nicoWebAPI.NiconamaProgramInfo niconamaProgramInfo;
        public AccountManage.AccountList_user accountList_User;
        public bool enqEnable;

        public string liveid { get { return _liveid; } }

        public string standing { get { return _standing; } }

        public string title { get { return _title; } }

        public string description { get { return _description; } }

        public int comment_lock { get { return _comment_lock; } }

        public string provider_type { get { return _provider_type; } }

        public string default_community { get { return _default_community; } }

        public int base_time { get { return _base_time; } }

        public int open_time { get { return _open_time; } }

        /// <summary>
        /// Unlike the other API-backed fields, start and end time also have setters and can be
        /// reassigned after construction.
        /// </summary>
        public int start_time { get { return _start_time; } set { _start_time = value; } }

        public int end_time { get { return _end_time; } set { _end_time = value; } }

        public string room_label { get { return _room_label; } }

        public string is_join { get { return _is_join; } }

        public int is_owner { get { return _is_owner; } }

        public int archive { get { return _archive; } }

        public string room_seetno { get { return _room_seetno; } }
        /// <summary>
        /// The interface spells the member room_sheetno; this explicit implementation returns the
        /// same _room_seetno field as the public room_seetno property.
        /// </summary>
        string IPlayerstatus.room_sheetno { get { return _room_seetno; } }

        public string ms_addr { get { return _ms_addr; } }

        public int ms_port { get { return _ms_port; } }

        public string ms_thread { get { return _ms_thread; } }

        public string userDomain { get { return _userDomain; } }

        public string userLanguage { get { return _userLanguage; } }

        public string owner_id { get { return _owner_id; } }

        public int is_premium { get { return _is_premium; } }

        public int user_id { get { return _user_id; } }

        public ownerInfo owner { get; set; }

        public string status { get { return _status; } }

        public bool CanPostComment { get { return _CanPostComment; } }

        // 20170924 ここまで

        //数え上げの為メンバー
        public int Count { get; set; }
        /// <summary>
        /// Created as an empty list only by the page, debug, log-entry and Parse-based
        /// constructors; the bare, thread-only, liveid/account and program info constructors leave
        /// it null.
        /// </summary>
        public List<DateTime> CountPerMin { get; set; }

        /// <summary>
        /// Only the user id and premium flag change; domain, language, join flag and CanPostComment
        /// keep the values set for the previous account.
        /// </summary>
        public void changeAccount(int userid, int IsPremium)
        {
            _user_id = userid;
            _is_premium = IsPremium;
        }

        /// <summary>
        /// Builds "liveid title", plus "/room name" when the provider type equals the community
        /// constant; for example live id lv1, title Test and a room name Arena at index 0 give "lv1
        /// Test/Arena".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(_liveid);
            sb.Append(" ");
            sb.Append(_title);
            if (provider_type == Const.provider_type_community)
            {
                sb.Append("/");
                sb.Append(RoomToString(new String[] { "アリーナ", "立A", "立B", "立C", "立D", "立E", "立F", "立G", "立H", "立I" }));
            }
            return sb.ToString();
        }
        private roomLevel _Room;
        public roomLevel Room { get { return _Room; } set { _Room = value; } }
        /// <summary>
        /// Looks up the room name in niconamaProgramInfo by treating the roomLevel value as
        /// one-based, so value 1 reads rooms[0] and value 2 reads rooms[1]. Any failure, such as
        /// null program info, value 0 giving index -1, or an index past the list, is caught and
        /// returned as "*".
        /// </summary>
        public string RoomToString(String[] roomlabel)
        {
            try
            {
                return niconamaProgramInfo.data.rooms[(int)Room - 1].name;
            }
            catch
            {
                return "*";
            }
        }




        private string _PressPostKey;
        private bool _CommunityOnly;
        private string _CommunityName;
        private string _MasterName;
        private int _CommunityLevel;
        private Color _CommunityColor;
        private string _IconUrl;

        /// <summary>
        /// Leaves every field at its default, including a null CountPerMin, null strings and
        /// roomLevel value 0.
        /// </summary>
        public broadcast()
        {
        }

        /// <summary>
        /// Copies program, user and social group data from an already parsed watch page; message
        /// server fields, user id and premium flag stay unset on this path.
        /// </summary>
        public broadcast(NicoCastPage page)
        {
            CountPerMin = new List<System.DateTime>();
            // A null page yields an object whose only set state is status "ng" and an empty
            // CountPerMin, which callers can detect through status.
            if (page == null)
            {
                _status = "ng";
                return;
            }
            this.nicoCastPage = page;
            _status = page.program.status;
            _open_time = (int)page.program.openTime;
            _start_time = (int)page.program.beginTime;
            _end_time = (int)page.program.endTime;

            _is_owner = page.user.isBroadcaster ? 1 : 0;
            _liveid = page.program.nicoliveProgramId;
            _description = page.program.description;
            _title = page.program.title;
            _provider_type = page.socialGroup.type;
            _default_community = page.socialGroup.id;
            _IconUrl = page.socialGroup.thumbnailImageUrl;

            _owner_id = page.program.supplier.programProviderId;


            _CommunityName = page.socialGroup.name;
            _CommunityLevel = page.socialGroup.level;
            _MasterName = page.program.supplier.name;
            _Room = roomLevel.Arena;
            _CanPostComment = true;

            // niconamaProgramInfo is still null at this point in a new object, so this always
            // builds a one-room info whose only room has id 0, the community id as name and the
            // page's WebSocket URL, giving RoomToString an entry at index 0 to read.
            if (niconamaProgramInfo == null)
            {
                niconamaProgramInfo = new NiconamaProgramInfo
                {
                    data = new NiconamaProgramInfo_data
                    {
                        beginAt = _start_time,
                        endAt = _end_time,
                        rooms = new List<NiconamaRoom>
                        {
                            new NiconamaRoom{ id=0,name=_default_community , webSocketUri=nicoCastPage.site.relive.webSocketUrl }
                        }
                    }
                };
            }
        }

        /// <summary>
        /// Builds a fixed test program without any network data: live id, title, user id, owner
        /// flag and premium flag come from arguments, and the remaining fields get constant
        /// placeholder values.
        /// </summary>
        public broadcast(string lid
            , string title
            , int userid
            , bool isowner
            , bool bsp, int premium)
        {
            CountPerMin = new List<System.DateTime>();
            _status = "ok";
            _provider_type = "community";
            _liveid = lid;
            _default_community = "co9999999";
            _Room = roomLevel.Arena;
            _is_owner = isowner ? 1 : 0;
            // Only the emptiness of PressPostKey is ever tested, so any non-empty value here lets
            // makesub and the room-copy Parse allow posting.
            if (bsp)
            {
                _PressPostKey = "sdfsdgfsd";
            }
            _archive = 0;
            // Places the program 24 minutes into a 30-minute window: start is now minus 24 minutes
            // and end is now plus 6 minutes, both as Unix times.
            _start_time = Utility.DateTimeToUnixTime(System.DateTime.Now.AddMinutes(-24));
            this.end_time = Utility.DateTimeToUnixTime(System.DateTime.Now.AddMinutes(6));
            _ms_thread = "";
            _ms_addr = "";
            _ms_port = 0;
            _room_label = "TEST";
            _room_seetno = "999999";
            _is_premium = premium;
            _userDomain = "jp";
            _userLanguage = "ja-jp";
            _user_id = userid;
            _is_join = "1";
            // Without a title the name is generated from the flags, for example isowner true and
            // bsp true gives "デバッグモード 放送主BSP", and both false gives "デバッグモード " with a trailing
            // space.
            if (string.IsNullOrEmpty(title))
            {
                _title = string.Format("デバッグモード {0}{1}", (isowner) ? "放送主" : ""
                    , (bsp) ? "BSP" : "");
            }
            else
            {
                _title = title;
            }
            _MasterName = "ご主人様♡";
            _CommunityName = "やります！アンコちゃん";
            contents_list_contents = "";
            rtmp_url = "";
            rtmp_ticket = "";
            _CommunityLevel = 200;
            _CanPostComment = true;
        }
        /// <summary>
        /// Sets only the message server thread, which is all Equals and GetHashCode read, so this
        /// form compares equal to any instance on the same thread.
        /// </summary>
        public broadcast(String thread)
        {
            _ms_thread = thread;
        }
        //視聴情報となるニコ生のliveidと視聴情報を引数に、視聴情報を返す
        public broadcast(String liveid, AccountManage.AccountList_user user)
        {
            // Stores only the live id and account; all other fields, including CountPerMin, stay
            // at their defaults until another method fills them.
            _liveid = liveid;
            accountList_User = user;
        }
        /// <summary>
        /// Reads a player status XML document through Parse with the counts flag off, so watch and
        /// comment counts are not read.
        /// </summary>
        public broadcast(XmlDocument xml)
        {
            Parse(xml);
        }

        /// <summary>
        /// Copies cast but switches to the room chosen by room; cast must carry niconamaProgramInfo
        /// containing that room, since Parse indexes its rooms list directly.
        /// </summary>
        public broadcast(broadcast cast, roomLevel room)
        {
            Parse(cast, room);
        }
        /// <summary>
        /// Builds a connection target from explicit server values; Parse decides the provider type
        /// from whether roomname is empty.
        /// </summary>
        public broadcast(String host, int port, String thread, String roomname
            , int userid, int premium, string domain, string Language)
        {
            Parse(host, port, thread, roomname, userid, premium, domain, Language);
        }

        /// <summary>
        /// Rebuilds a program from a saved log entry, marked as archive 1 with room label "保存ログ";
        /// end time, owner and user fields stay unset.
        /// </summary>
        public broadcast(LiveLogInfo cast)
        {
            CountPerMin = new List<System.DateTime>();

            _status = "ok";
            _provider_type = "community";
            _liveid = cast.LiveId;
            _default_community = cast.CommunityId;
            _archive = 1;
            _start_time = Utility.DateTimeToUnixTime(cast.Date);
            _ms_thread = cast.thread;
            _ms_addr = cast.server;
            _ms_port = cast.port;
            _room_label = "保存ログ";
            _room_seetno = cast.room;
            _title = cast.LiveName;
            _MasterName = cast.Caster;
            _default_community = cast.CommunityId;
            _CommunityName = cast.CommunityName;

            this.contents_list_contents ="";
            this.rtmp_url = "";
            this.rtmp_ticket = "";
        }

        /// <summary>
        /// Fills from a program info API result, or records why it cannot: with no data the API
        /// error message becomes the status, and with no rooms a fixed text does. In both failure
        /// cases only live id, owner flag and status are set, and CountPerMin stays null on every
        /// outcome.
        /// </summary>
        public broadcast(NiconamaProgramInfo info, String lv, int isOwner)
        {
            _liveid = lv;
            _is_owner = isOwner;
            if (info.data == null)
            {
                _status = info.meta.errorMessage;
                return;
            }
            if (info.data.rooms.Count == 0)
            {
                _status = "接続できるroomがありません";
                return;
            }
            fromprograminfo(info);
        }


        /// <summary>
        /// Replaces only the thread id; since Equals and GetHashCode read it, changing it on an
        /// instance already held in a hashed collection makes that entry unreachable by lookup.
        /// </summary>
        public void update_threadId(string threadId)
        {
            _ms_thread = threadId;
        }

        /// <summary>
        /// Copies program, broadcaster and social group fields from the API data and takes the
        /// message server from the first room. It dereferences data, socialGroup and broadcaster
        /// without null checks; the constructor checks only data and the room count before calling
        /// it.
        /// </summary>
        public void fromprograminfo(NiconamaProgramInfo info)
        {
            _status = info.data.status;
            if (info.data.socialGroup.type != null)
            {
                _provider_type = info.data.socialGroup.type;
            }
            else
            {
                _provider_type = "community";
            }
            _default_community = info.data.socialGroup.id;
            _start_time = (int)info.data.beginAt;
            this.end_time = (int)info.data.endAt;
            _CommunityName = info.data.socialGroup.name;
            _Room = roomLevel.Arena;
            niconamaProgramInfo = info;
            _owner_id = info.data.broadcaster.id;
            _title = info.data.title;
            _MasterName = info.data.broadcaster.name;
            _description = info.data.description;
            _CommunityOnly = info.data.isMemberOnly;
            _base_time = (int)info.data.vposBaseTime;
            _open_time = _start_time;


            if (info.data.rooms.Count > 0)
            {
                // Host and port come from the first room's XML socket URI; Uri.Port returns the
                // scheme's default port, or -1 for an unknown scheme when the URI states no port.
                var u = new Uri(info.data.rooms[0].xmlSocketUri);
                _ms_thread = info.data.rooms[0].threadId;
                _ms_addr = u.Host;
                _ms_port = u.Port;
                _room_label = info.data.rooms[0].name;
                // The seat number is the room's numeric id as text, so room id 0 becomes "0".
                _room_seetno = info.data.rooms[0].id.ToString();
            }


            _IconUrl = info.data.socialGroup.thumbnailUrl;
            _CommunityName = info.data.socialGroup.name;
            _CommunityLevel = info.data.socialGroup.communityLevel;
            _CanPostComment = true;

        }

        /// <summary>
        /// Overload for raw XML text; LoadXml throws XmlException on malformed input, and counts
        /// are not read.
        /// </summary>
        private void Parse(string str)
        {
            XmlDocument objXML = new XmlDocument();
            objXML.LoadXml(str);
            Parse(objXML, false);
        }

        /// <summary>
        /// Reads the player status XML by XPath. On any status other than "ok" the status is
        /// replaced by the error code and every other field except CountPerMin and Room keeps its
        /// earlier value.
        /// </summary>
        private void Parse(XmlDocument objXML, bool counts = false)
        {
            CountPerMin = new List<System.DateTime>();
            _Room = roomLevel.Arena;
            _status = Utility.SelectString(objXML, "getplayerstatus/@status");
            if (_status != "ok")
            {
                _status = Utility.SelectString(objXML, "getplayerstatus/error/code");
                return;
            }

            _provider_type = Utility.SelectString(objXML, "getplayerstatus/stream/provider_type");
            _owner_id = Utility.SelectString(objXML, "getplayerstatus/stream/owner_id");
            _liveid = Utility.SelectString(objXML, "getplayerstatus/stream/id");
            _title = Utility.Unsanitizing(Utility.SelectString(objXML, "getplayerstatus/stream/title"));
            _MasterName = Utility.Unsanitizing(Utility.SelectString(objXML, "getplayerstatus/stream/owner_name"));
            _description = Utility.Unsanitizing(Utility.SelectString(objXML, "getplayerstatus/stream/description"));
            _is_owner = Utility.SelectInt(objXML, "getplayerstatus/stream/is_owner", 0);
            _archive = Utility.SelectInt(objXML, "getplayerstatus/stream/archive", 0);
            _base_time = Utility.serialTimeJSTtoLocal(Utility.SelectInt(objXML, "getplayerstatus/stream/base_time", 0));
            _start_time = Utility.serialTimeJSTtoLocal(Utility.SelectInt(objXML, "getplayerstatus/stream/start_time", 0));
            _end_time = Utility.serialTimeJSTtoLocal(Utility.SelectInt(objXML, "getplayerstatus/stream/end_time", 0));
            _open_time = Utility.serialTimeJSTtoLocal(Utility.SelectInt(objXML, "getplayerstatus/stream/open_time", 0));
            // Watch and comment counts are read only when counts is true; both callers in this
            // class pass false, so those fields keep earlier values.
            if (counts)
            {
                watch_count = Utility.SelectInt(objXML, "getplayerstatus/stream/watch_count", 0);
                comment_count = Utility.SelectInt(objXML, "getplayerstatus/stream/comment_count", 0);
            }
            _ms_thread = Utility.SelectString(objXML, "getplayerstatus/ms/thread");
            _ms_addr = Utility.SelectString(objXML, "getplayerstatus/ms/addr");
            _ms_port = Utility.SelectInt(objXML, "getplayerstatus/ms/port", 0);

            _room_label = Utility.SelectString(objXML, "getplayerstatus/user/room_label");
            _room_seetno = Utility.SelectString(objXML, "getplayerstatus/user/room_seetno");

            _is_premium = Utility.SelectInt(objXML, "getplayerstatus/user/is_premium", 0);
            _userDomain = Utility.SelectString(objXML, "getplayerstatus/user/userDomain");
            _userLanguage = Utility.SelectString(objXML, "getplayerstatus/user/userLanguage");
            _user_id = Utility.SelectInt(objXML, "getplayerstatus/user/user_id", 0);
            _is_join = Utility.SelectString(objXML, "getplayerstatus/user/is_join");
            try
            {
                string s = Utility.SelectString(objXML, "getplayerstatus/stream/contents_list/contents");
                // An "rtmp:" prefix is cut off, so "rtmp:abc" is stored as "abc"; other values,
                // including null or empty, are stored unchanged.
                if (!string.IsNullOrEmpty(s) && s.StartsWith("rtmp:"))
                {
                    this.contents_list_contents = s.Substring(5);
                }
                else
                {
                    this.contents_list_contents = s;
                }
            }
            catch { }
            this.rtmp_url = Utility.SelectString(objXML, "getplayerstatus/rtmp/url");
            this.rtmp_ticket = Utility.SelectString(objXML, "getplayerstatus/rtmp/ticket");
            this._IconUrl = Utility.SelectString(objXML, "getplayerstatus/stream/thumb_url");
            this._CanPostComment = true;
            // Official programs take the community id from the thumbnail file name, for example a
            // URL ending in /img/abc.png gives "abc", and any non-empty cruise flag replaces it
            // with "cruise".
            if (_provider_type.Equals(Const.provider_type_official))
            {
                this._default_community = System.IO.Path.GetFileNameWithoutExtension(this._IconUrl);
                this._CommunityName = "公式放送";
                if (!string.IsNullOrEmpty(Utility.SelectString(objXML, "getplayerstatus/stream/is_cruise_stream")))
                {
                    this._default_community = "cruise";
                }
            }
            else
            {
                _default_community = Utility.SelectString(objXML, "getplayerstatus/stream/default_community");
                // A level that is not positive, as on a fresh object where it is 0, becomes -1 and
                // the name becomes the community id followed by "取得中"; a level already set by an
                // earlier call is left alone.
                if (_CommunityLevel <= 0)
                {
                    _CommunityLevel = -1;
                    _CommunityName = _default_community + "取得中";
                }
            }
            is_reserved = Utility.SelectInt(objXML, "getplayerstatus/stream/is_reserved", 0);

            _MasterName = Utility.SelectString(objXML, "getplayerstatus/stream/owner_name");
            return;
        }


        /// <summary>
        /// Sets up a bare message server connection: a non-empty roomname makes the program
        /// official, an empty or null one makes it community. Program fields get empty strings or
        /// zeros, the join flag is "0" and CommunityLevel is -1.
        /// </summary>
        private void Parse(String host, int port, String thread, String roomname
            , int userid, int premium, string domain, string Language)
        {
            CountPerMin = new List<System.DateTime>();
            _status = "ok";
            if (string.IsNullOrEmpty(roomname))
            {
                _provider_type = "community";
            }
            else
            {
                _provider_type = Const.provider_type_official;
                _CommunityName = "公式放送";
            }

            _owner_id = "";
            _liveid = "";
            _title = "";
            _MasterName = "";
            _description = "";
            _is_owner = 0;
            _archive = 0;
            _base_time = 0;
            _start_time = 0;
            _end_time = 0;
            _open_time = 0;
            _ms_thread = thread;
            _ms_addr = host;
            _ms_port = port;
            _room_label = roomname;
            _room_seetno = "";
            _is_premium = premium;
            _userDomain = domain;
            _userLanguage = Language;
            _user_id = userid;
            _is_join = "0";
            this._CanPostComment = true;
            _CommunityLevel = -1;
            _CommunityName = _default_community + "取得中";
        }

        /// <summary>
        /// Copies src's program, user and display fields and replaces the server, thread, room
        /// label and Room with those of the chosen entry in src's room list.
        /// </summary>
        private void Parse(broadcast src, roomLevel room)
        {
            CountPerMin = new List<System.DateTime>();
            _status = "ok";
            _provider_type = src.provider_type;
            _owner_id = src.owner_id;
            _liveid = src.liveid;
            _default_community = src.Coid;
            _description = src.description;
            _is_owner = src.is_owner;
            _archive = src.archive;
            _start_time = src.start_time;
            _open_time = src.open_time;
            _end_time = src.end_time;

            // The index is the roomLevel value minus one, so value 2 reads rooms[1]; value 0 or
            // one past the list throws ArgumentOutOfRangeException, and null program info throws
            // NullReferenceException, neither caught here.
            var item = src.niconamaProgramInfo.data.rooms[(int)room - 1];

            var u = new Uri(item.xmlSocketUri);
            _ms_addr = u.Host;
            _ms_port = u.Port;
            // Room is rebuilt from the entry's id plus one, so an entry with id 1 yields roomLevel
            // value 2, which maps back to index 1 in RoomToString when ids follow list positions.
            _Room = (roomLevel)(item.id + 1);
            _ms_thread = item.threadId;
            _room_label = item.name;
            _room_seetno = src.room_seetno;
            this._CanPostComment = true;

            niconamaProgramInfo = src.niconamaProgramInfo;
            _is_premium = src.is_premium;
            _userDomain = src.userDomain;
            _user_id = src.user_id;
            _is_join = src.is_join;

            if (_is_owner == 1 || !string.IsNullOrEmpty(src.PressPostKey))
            {
                this._CanPostComment = true;
            }

            _title = src.title;
            _MasterName = src.MasterName;
            _is_owner = src._is_owner;
            owner = src.owner;
            _CommunityName = src.CommunityName;
            _CommunityOnly = src.CommunityOnly;
            _IconUrl = src.IconUrl;
            _CommunityLevel = src.CommunityLevel;
            _PressPostKey = src.PressPostKey;

            is_reserved = src.is_reserved;
            _MasterName = src.MasterName;

            this.contents_list_contents = src.contents_list_contents;
            this.rtmp_url = src.rtmp_url;
            this.rtmp_ticket = src.rtmp_ticket;

        }

        /// <summary>
        /// Turns the instance into an overflow-room view: label "立ち見", seat number set to the Room
        /// enum's name, and posting allowed only for the owner or when PressPostKey is non-empty.
        /// Room must already hold the intended room, since the seat number is taken from it.
        /// </summary>
        public void makesub()
        {
            _room_label = "立ち見";
            _room_seetno = Room.ToString();
            this._CanPostComment = false;
            if (_is_owner == 1 || !string.IsNullOrEmpty(PressPostKey))
            {
                this._CanPostComment = true;
            }
        }


        /// <summary>
        /// Refreshes program and room details from a newer snapshot while keeping live id, thread,
        /// server address, provider and user data as they were.
        /// </summary>
        public void update(broadcast src)
        {
            _description = src.description;
            _archive = src.archive;
            _start_time = src.start_time;
            _end_time = src.end_time;
            _open_time = src.open_time;
            _title = src.title;
            _default_community = src.default_community;
            _room_label = src.room_label;
            _room_seetno = src.room_seetno;
            // owner is replaced only when both sides hold one, so a null from src never clears an
            // existing owner, and an instance without an owner never gains one here.
            if (owner != null && src.owner != null)
            {
                owner = src.owner;
            }
            _CanPostComment = src.CanPostComment;
            this.contents_list_contents = src.contents_list_contents;
            this.rtmp_url = src.rtmp_url;
            this.rtmp_ticket = src.rtmp_ticket;
        }

        //メソッドのオーバーライド
        public override bool Equals(object obj)
        {
            // Null and DBNull.Value never equal an instance; any other object is cast to broadcast
            // and compared by _ms_thread alone, so two instances with the same thread are equal
            // whatever their other fields, and two with null threads are equal too.
            if (obj == null)
            {
                return false;
            }
            if (obj == System.DBNull.Value)
            {
                return false;
            }
            return this._ms_thread == ((broadcast)obj)._ms_thread;
        }
        //メソッドのオーバーライド
        public override int GetHashCode()
        {
            // Hashes the same field Equals compares, so equal instances land in the same bucket.
            return this._ms_thread.GetHashCode();
        }

        //生放送ウォッチページをスクレイピングする
        public bool ParseCastPage(String s)
        {
            // Scrapes the community name and member-only marker from watch page HTML after
            // StripErrChar; it returns false only when an exception is thrown, and a page matching
            // neither pattern still returns true with nothing changed.
            try
            {
                string strBuffer = Utility.StripErrChar(s);

                // RightToLeft makes this take the last matching community link in the page; group
                // 1 is the link text, which is unescaped before storage.
                Match m = Regex.Match(strBuffer, "community/co\\d+\" target=\"_blank\" rel=\"noopener\">([^<>]+)</a>", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.RightToLeft);
                if (m.Success)
                {
                    _CommunityName = Utility.Unsanitizing(m.Groups[1].Value);
                }
                // The marker can only set CommunityOnly to true; a page without it leaves an
                // earlier true value in place.
                m = Regex.Match(strBuffer, "\">フォロワー限定</a>", RegexOptions.Compiled | RegexOptions.Singleline);
                if (m.Success)
                {
                    _CommunityOnly = true;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        //JSONスレッドテンプレートの解析
        public bool ParseJsontemplate(String res)
        {
            // Each assignment runs in order, so if any step throws partway, such as on a missing
            // member or a failed cast, the fields already assigned keep their new values, the rest
            // keep old ones, and false is returned.
            try
            {
                //boardcastのJSONから情報取得
                //JSONを取得してDynamicJsonで取得する
                dynamic dyn;
                dyn = DynamicJson.Parse(res);
                _title = dyn.variables.essentials.common.programHeader.title;
                _CommunityName = dyn.variables.essentials.common.communityInfo.title;
                _CommunityLevel = (int)dyn.variables.essentials.common.communityInfo.level;
                _IconUrl = dyn.variables.essentials.common.communityInfo.thumbnail;
                stream_description = dyn.variables.essentials.common.programInfo.description;
                // Clearing the key leaves owner status as the only way makesub and the room-copy
                // Parse allow posting, until ParseJsonPlayer sets it again.
                _PressPostKey = "";
                //programid取得
                programId = (long)dyn.variables.essentials.common.program.programId;
                csrfToken = dyn.variables.essentials.common.csrfToken; //コメント投稿に必要
                nbaseUrl = dyn.variables.essentials.common.url.baseUrl; //生存確認URL
            }
            catch
            {
                return false;
            }
            return true;
        }

        //JSONスレッドテンプレートの解析
        public bool ParseJsonPlayer(String res)
        {
            // Derives PressPostKey from isEnablePostBspComment: exactly "0" clears it and any
            // other value sets "enable". A parse or member-access failure returns false and leaves
            // the key unchanged.
            try
            {
                dynamic dyn;
                dyn = DynamicJson.Parse(res);

                //本アノテーションの状態を取得
                if (dyn.isEnablePostBspComment == "0")
                {
                    _PressPostKey = "";
                }
                else
                {
                    _PressPostKey = "enable";
                }
            }
            catch
            {
                return false;
            }
            return true;
        }


        //放送説明を抽出
        private String Getstream_description(String html)
        {

            // Tries three description div openings in order and uses the first one found. For <div
            // id="stream_description" class="a">Hi</div> the text between the first '>' and the
            // next "</div>" is "Hi"; a nested div would cut the text at the inner closing tag.
            int i = html.IndexOf("<div id=\"stream_description\"");
            if (i < 0)
            {
                i = html.IndexOf("<div class=\"description\"");
                if (i < 0)
                {
                    i = html.IndexOf("<div id=\"jsFollowingAdMain\" class=\"description\"");
                    if (i < 0) { return ""; }
                }
            }

            int j = html.IndexOf(">", i);
            if (j < 0) { return ""; }
            i = html.IndexOf("</div>", j);
            if (i < 0) { return ""; }
            string s;
            // The inner text runs from just after the opening tag's '>' to before the closing tag;
            // a missing marker, tag end or closing tag, or empty text, all give an empty string
            // instead of throwing.
            s = html.Substring(j + 1, i - j - 1);
            if (string.IsNullOrEmpty(s))
            {
                return "";
            }

            return Utility.HtmlDecode(s);
        }


        /// <summary>
        /// Only its emptiness is tested: makesub and the room-copy Parse allow posting when it is
        /// non-empty.
        /// </summary>
        public string PressPostKey { get { return _PressPostKey; } }

        public bool CommunityOnly { get { return _CommunityOnly; } }

        /// <summary>
        /// Community id; on official programs read through Parse this is the thumbnail file name or
        /// "cruise".
        /// </summary>
        public string Coid { get { return _default_community; } }

        public string CommunityName
        {
            get { return _CommunityName; }
            set { _CommunityName = value; }
        }

        public string MasterName
        {
            get { return _MasterName; }
            set { _MasterName = value; }
        }

        public int CommunityLevel
        {
            get { return _CommunityLevel; }
            set { _CommunityLevel = value; }
        }

        public Color CommunityColor
        {
            get { return _CommunityColor; }
            set { _CommunityColor = value; }
        }

        public string IconUrl { get { return _IconUrl; } }

        private int _timefix;
        public int timefix
        {
            get { return _timefix; }
            set { _timefix = value; }
        }


        private int _commentCount;
        public int commentCount
        {
            get { return _commentCount; }
            set { _commentCount = value; }
        }
        private int _commentMember;
        public int commentMember
        {
            get { return _commentMember; }
            set { _commentMember = value; }
        }

        private int _last_res;
        public int last_res
        {
            get { return _last_res; }
            set { _last_res = value; }
        }

        private int _lastno;
        public int lastno
        {
            get { return _lastno; }
            set { _lastno = value; }
        }

        public int LastNotify { get; set; }

        private string[] _enqStr;
        public string[] enqStr
        {
            get { return _enqStr; }
            set { _enqStr = value; }
        }
        private int[] _enqResult;
        public int[] enqResult
        {
            get { return _enqResult; }
            set { _enqResult = value; }
        }
        private string _enqTitle;
        public string enqTitle
        {
            get { return _enqTitle; }
            set { _enqTitle = value; }
        }
        [Obsolete("使われなくなりました")]
        public int tagrev { get; set; }
        public string tags { get; set; }

        public int ended_time { get; set; }
        public bool SetDisconnect { get; set; }

        public int RetryConnectCount { get; set; }

        public Form MessageFrm { get; set; }
        public NgManager NGManager { get; set; }

        public string LastComment { get; set; }

        //ClosedDFsに投下されるためのメンバ
        public int is_ns_stream { get; set; }
        public string nstype { get; set; }
        public bool LogGetting { get; set; }
        public long LastCommentTime { get; set; }
        public ichibaItem[] ichiba { get; set; }

        public void Dispose()
        {
        }

        /// <summary>
        /// Writes a LiveTicket XML file with live id, community id, start time converted from Unix
        /// time to DateTime, room label, server address, port, thread, title, community name and
        /// caster; null values become empty elements and XElement.Save overwrites any existing file
        /// at filename.
        /// </summary>
        public void toTicket(string filename)
        {
            XElement xe = new XElement("LiveTicket", new XElement("LiveId", liveid),
                 new XElement("CommunityId", Coid),
                 new XElement("StartTime", Utility.UnixTimeToDateTime(start_time)),
                 new XElement("RoomLabel", room_label),
                 new XElement("Address", ms_addr),
                 new XElement("Port", ms_port),
                 new XElement("Thread", ms_thread),
                 new XElement("LiveName", title),
                 new XElement("CommunityName", CommunityName),
                 new XElement("Caster", _MasterName));
            xe.Save(filename);
        }
    }
}
