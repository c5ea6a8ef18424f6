/*
 * Wraps HTTP calls to a live-streaming site's web endpoints and defines the data-contract types
 * that their JSON bodies are read into. Each request method is static and builds its own
 * HttpClientHandler and HttpClient. Each one sends GetAppliName() as the User-Agent, sends either
 * a Cookie header or an X-niconico-session header, and passes its URL through Utility.ServiceUrl.
 * Responses are checked for HTTP status and sometimes for an OK status fragment in the body, then
 * deserialized with DataContractJsonSerializer into the nested classes. Failure shows up as null,
 * 0 or an empty string, but several methods let network and parse exceptions reach the caller.
 * Session values are read from Utility (pubcookie, userSession) rather than held here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using WebSocket4Net;

namespace GartaRex
{
    /// <summary>
    /// The shown members are constants, static methods and nested types, so the class keeps no
    /// per-instance state and each call stands alone.
    /// </summary>
    public class nicoWebAPI
    {
        /// <summary>
        /// TOOLBASEURL ends in a slash and callers append paths to it directly, while APIBASEURLV1
        /// and NICONAMAURL do not, so their format strings add the slash themselves. For example,
        /// NICONAMAURL with lv "lv1" gives .../watch/lv1/programinfo.
        /// </summary>
        private const string APIBASEURLV1 = @"https://live2.nicovideo.jp/api/v1";
        private const string NICONAMAURL = @"https://live2.nicovideo.jp/watch";
        private const string APIBASEURL = @"https://live2.nicovideo.jp/unama/api/v2/";
        private const string TOOLBASEURL = @"https://live2.nicovideo.jp/unama/tool/v2/";

        /// <summary>
        /// Every client passes this to TimeSpan.FromSeconds, so a request may wait up to 1000
        /// seconds (about 16.7 minutes) before HttpClient cancels it with a TaskCanceledException.
        /// </summary>
        private const int TIME_OUT = 1000;


        public static string GetAppliName()
        {
            return "nicoview2_" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Read-only holder for a community id, name and level, all kept as strings. The
        /// constructor sets them once and the getter-only properties expose them. It carries no
        /// data-contract attributes.
        /// </summary>
        public class community_list
        {
            private string _comuid;
            public string comuId { get { return _comuid; } }

            private string _comuName;
            public string comuName { get { return _comuName; } }

            private string _comuLv;
            public string comuLv { get { return _comuLv; } }

            public community_list(string comuId, string comuName, string comuLv)
            {
                this._comuid = comuId;
                this._comuName = comuName;
                this._comuLv = comuLv;
            }
        }
        #region data類
        /// <summary>
        /// The explicit DataMember Name values fix the JSON keys, so renaming a C# property leaves
        /// the serialized key unchanged.
        /// </summary>
        [DataContract]
        public class PostComment
        {
            [DataMember(Name = "text")]
            public string text { get; set; }
            [DataMember(Name = "isPermanent")]
            public bool isPermanent { get; set; }
            [DataMember(Name = "color")]
            public string color { get; set; }
            [DataMember(Name = "userName")]
            public string userName { get; set; }            
        }

        /// <summary>
        /// Same three keys as PostComment minus isPermanent, with the key names pinned by Name in
        /// the same way.
        /// </summary>
        [DataContract]
        public class PostBspComment
        {
            [DataMember(Name = "text")]
            public string text { get; set; }
            [DataMember(Name = "userName")]
            public string userName { get; set; }
            [DataMember(Name = "color")]
            public string color { get; set; }
        }

        [DataContract]
        public class LiveState
        {
            [DataMember(Name = "state")]
            public string state { get; set; }
        }

        /// <summary>
        /// minutes is an int, so a JSON number outside the Int32 range, or a fractional one, makes
        /// ReadObject throw instead of filling the object.
        /// </summary>
        [DataContract]
        public class LiveExtension
        {
            [DataMember(Name = "minutes")]
            public int minutes { get; set; }
        }

        /// <summary>
        /// Members without an explicit Name use the property name as the JSON key, so spelling and
        /// case must match the keys exactly. A key missing from the JSON leaves the property at its
        /// default: null for strings and lists, false for bools, 0 for numbers.
        /// </summary>
        [DataContract]
        public class LiveProgram
        {
            [DataMember]
            public string title { get; set; }

            [DataMember]
            public string description { get; set; }

            [DataMember]
            public string category { get; set; }

            [DataMember]
            public List<string> optionalCategories { get; set; }

            /// <summary>
            /// A list of tagsInfo objects. It stays null rather than empty when the key is absent,
            /// so code that enumerates it must handle null.
            /// </summary>
            [DataMember]
            public List<tagsInfo> tags { get; set; }

            [DataMember]
            public bool isTagOwnerLock { get; set; }

            [DataMember]
            public string communityId { get; set; }

            [DataMember]
            public bool isMemberOnly { get; set; }

            [DataMember]
            public bool isTimeshiftEnabled { get; set; }

            [DataMember]
            public bool isUadEnabled { get; set; }

            [DataMember]
            public bool isIchibaEnabled { get; set; }

            [DataMember]
            public bool isQuotable { get; set; }

            [DataMember]
            public string maxQuality { get; set; }

            [DataMember]
            public List<rightsItemsInfo> rightsItems { get; set; }
        } // LiveProgram

        [DataContract]
        public class tagsInfo
        {
            [DataMember]
            public string label { get; set; }

            [DataMember]
            public bool isLocked { get; set; }

            /// <summary>
            /// DataContractJsonSerializer does not run constructors when it reads, so this
            /// two-argument constructor serves only code that builds tags by hand. The lack of a
            /// parameterless constructor does not stop deserialization.
            /// </summary>
            public tagsInfo(string plabel, bool pisLocked)
            {
                label = plabel;
                isLocked = pisLocked;
            }
        } // tagsInfo

        [DataContract]
        public class rightsItemsInfo
        {
            [DataMember]
            public string code { get; set; }
            [DataMember]
            public string title { get; set; }
            [DataMember]
            public string artist { get; set; }
            [DataMember]
            public string lyric { get; set; }
            [DataMember]
            public string composer { get; set; }
            [DataMember]
            public string time { get; set; }
        }

        /// <summary>
        /// Here the envelope header is bound to a JSON key named status rather than meta, and the
        /// Live_meta it holds has its own status member.
        /// </summary>
        [DataContract]
        public class LiveBroadcastable
        {
            [DataMember]
            public Live_meta status { get; set; }

            [DataMember]
            public List<LiveBroadcastable_data> data { get; set; }
        }

        /// <summary>
        /// Envelope header reused by several response types. The request methods that gate on
        /// success test the raw body text with a regex before deserializing and do not read these
        /// fields.
        /// </summary>
        [DataContract]
        public class Live_meta
        {
            [DataMember]
            public string status { get; set; }
            [DataMember]
            public string errorCode { get; set; }
            [DataMember]
            public string errorMessage { get; set; }
        }

        [DataContract]
        public class LiveBroadcastable_data
        {
            [DataMember]
            public string id { get; set; }

            [DataMember]
            public string name { get; set; }

            [DataMember]
            public bool isPenalized { get; set; }

            /// <summary>
            /// Read as int, so an owner id beyond Int32.MaxValue makes the whole ReadObject call
            /// throw.
            /// </summary>
            [DataMember]
            public int ownerUserId { get; set; }

            [DataMember]
            public string thumbnailUrl { get; set; }

            [DataMember]
            public string smallThumbnailUrl { get; set; }

            [DataMember]
            public int level { get; set; }
        }

        /// <summary>
        /// Both times are strings, so the serializer does no date parsing and any format in the
        /// JSON passes through unchanged.
        /// </summary>
        [DataContract]
        public class LiveSchedule
        {
            [DataMember]
            public string beginTime { get; set; }
            [DataMember]
            public string endTime { get; set; }
        }

        /// <summary>
        /// Pairs the shared Live_meta header with one LiveProgramInfo_data under the keys meta and
        /// data.
        /// </summary>
        [DataContract]
        public class LiveProgramInfo
        {
            [DataMember]
            public Live_meta meta { get; set; }
            [DataMember]
            public LiveProgramInfo_data data { get; set; }
        }

        [DataContract]
        public class LiveCommunityInfo
        {
            [DataMember]
            public string id { get; set; }
            [DataMember]
            public string name { get; set; }
            [DataMember]
            public int level { get; set; }
        }

        /// <summary>
        /// Closely mirrors LiveProgram but adds id, community, the two schedules and
        /// isReserved/isUpdatable, and uses LivTagInfo for its tags.
        /// </summary>
        [DataContract]
        public class LiveProgramInfo_data
        {
            [DataMember]
            public string id { get; set; }
            [DataMember]
            public string title { get; set; }
            [DataMember]
            public string description { get; set; }
            [DataMember]
            public string category { get; set; }
            [DataMember]
            public List<string> optionalCategories { get; set; }
            [DataMember]
            public LiveCommunityInfo community { get; set; }
            [DataMember]
            public bool isReserved { get; set; }
            [DataMember]
            public LiveSchedule testSchedule { get; set; }
            [DataMember]
            public LiveSchedule onAirSchedule { get; set; }
            [DataMember]
            public bool isTimeshiftEnabled { get; set; }
            [DataMember]
            public List<LivTagInfo> tags { get; set; }
            [DataMember]
            public bool isTagOwnerLock { get; set; }
            [DataMember]
            public bool isIchibaEnabled { get; set; }
            [DataMember]
            public bool isQuotable { get; set; }
            [DataMember]
            public List<rightsItemsInfo> rightsItems { get; set; }
            [DataMember]
            public bool isMemberOnly { get; set; }
            [DataMember]
            public string maxQuality { get; set; }
            [DataMember]
            public bool isUadEnabled { get; set; }
            [DataMember]
            public bool isUpdatable { get; set; }
        }

        /// <summary>
        /// Unlike tagsInfo, the lock and reserved flags are held as strings. As with tagsInfo, the
        /// constructor is not run during deserialization.
        /// </summary>
        [DataContract]
        public class LivTagInfo
        {
            [DataMember]
            public string label { get; set; }
            [DataMember]
            public string isLocked { get; set; }
            [DataMember]
            public string isReserved { get; set; }

            public LivTagInfo(string plabel, string pisLocked, string pisReserved)
            {
                label = plabel;
                isLocked = pisLocked;
                isReserved = pisReserved;
            }
        }

        /// <summary>
        /// Success shape for GetNickname. On an error body, GetNickname builds one of these by hand
        /// with only data.nickname set.
        /// </summary>
        [DataContract]
        public class NiconamaNicknameInfo
        {
            [DataMember]
            public NiconamaNicknameInfo_data data { get; set; }
        }
        [DataContract]
        public class NiconamaNicknameInfo_data
        {
            [DataMember]
            public string id { get; set; }
            [DataMember]
            public string nickname { get; set; }
        } // NiconamaNicknameInfo_data

        /// <summary>
        /// Error shape that GetNickname reads when the body contains the text "error":. Only code
        /// is used there, wrapped in brackets as the nickname.
        /// </summary>
        [DataContract]
        public class NiconamaNicknameInfoError {
            [DataMember]
            public NiconamaNicknameInfoError_data error { get; set; }
        }
        [DataContract]
        public class NiconamaNicknameInfoError_data
        {
            [DataMember]
            public string code { get; set; }
            [DataMember]
            public string messages { get; set; }
        } // NiconamaNicknameInfoError_data

        /// <summary>
        /// The result of GetNiconamaProgramInfo, which parses both 200 and 404 bodies into this
        /// type; meta is the place where callers can tell the two apart.
        /// </summary>
        [DataContract]
        public class NiconamaProgramInfo
        {
            [DataMember]
            public Live_meta meta { get; set; }

            [DataMember]
            public NiconamaProgramInfo_data data { get; set; }
        }

        [DataContract]
        public class NiconamaOnairsUserInfo
        {
            [DataMember]
            public Live_meta meta { get; set; }

            [DataMember]
            public NiconamaOnairsUser_data data { get; set; }
        }

        [DataContract]
        public class NiconamaProgramInfo_data
        {
            [DataMember]
            public string title { get; set; }

            [DataMember]
            public string description { get; set; }
            [DataMember]
            public bool isMemberOnly { get; set; }
            /// <summary>
            /// Bound to the JSON key vposBaseAt, so the property name differs from the key found in
            /// responses.
            /// </summary>
            [DataMember(Name = "vposBaseAt")]
            public long vposBaseTime { get; set; }
            [DataMember]
            public long beginAt { get; set; }
            [DataMember]
            public long endAt { get; set; }
            [DataMember]
            public string status { get; set; }
            [DataMember]
            public List<string> categories { get; set; }
            /// <summary>
            /// Each room carries its own socket URIs and thread id as strings, read as they arrive.
            /// The list is null when the key is absent.
            /// </summary>
            [DataMember]
            public List<NiconamaRoom> rooms { get; set; }
            [DataMember]
            public bool isUserNicocioAdsEnabled { get; set; }
            [DataMember]
            public NiconamaSocialGroup socialGroup { get; set; }
            [DataMember]
            public NiconamaBroadcaster broadcaster { get; set; }
            [DataMember]
            public NiconamaStreamSetting streamSetting { get; set; }
        } // NiconamaProgramInfo_data

        /// <summary>
        /// id is an int while threadId is a string, so the two identifiers are not compared or
        /// converted here.
        /// </summary>
        [DataContract]
        public class NiconamaRoom
        {
            [DataMember]
            public int id { get; set; }
            [DataMember]
            public string name { get; set; }
            [DataMember]
            public string webSocketUri { get; set; }
            [DataMember]
            public string xmlSocketUri { get; set; }
            [DataMember]
            public string threadId { get; set; }

        } // NiconamaRoom

        /// <summary>
        /// communityLevel is an int and the other members are strings, all read with the same
        /// exact-name key rule.
        /// </summary>
        [DataContract]
        public class NiconamaSocialGroup
        {
            [DataMember]
            public string id { get; set; }
            [DataMember]
            public string name { get; set; }
            [DataMember]
            public string type { get; set; }
            [DataMember]
            public int communityLevel { get; set; }
            [DataMember]
            public string thumbnailUrl { get; set; }
        } // NiconamaSocialGroup

        [DataContract]
        public class NiconamaBroadcaster
        {
            [DataMember]
            public string id { get; set; }
            [DataMember]
            public string name { get; set; }
        } // NiconamaBroadcaster

        [DataContract]
        public class NiconamaStreamSetting
        {
            [DataMember]
            public string maxQuality { get; set; }

            [DataMember]
            public string orientation { get; set; }
        }//NiconamaStreamSetting

        /// <summary>
        /// items is an array rather than a List, so an absent key leaves it null and a present
        /// empty array gives a zero-length array.
        /// </summary>
        [DataContract]
        public class NiconamaTags
        {
            [DataMember]
            public NiconamaTagitems[] items { get; set; }

            [DataMember]
            public bool ownerLocked { get; set; }
        }//NiconamaTags
        [DataContract]
        public class NiconamaTagitems
        {
            [DataMember]
            public string text { get; set; }

            [DataMember]
            public bool locked { get; set; }

            [DataMember]
            public string nicopediaArticleUrl { get; set; }
        } // NiconamaTagitems

        /// <summary>
        /// vpos is kept as a string, so no numeric conversion happens when this is read or written.
        /// </summary>
        [DataContract]
        public class Usercomment
        {
            [DataMember]
            public string message { get; set; }

            [DataMember]
            public string command { get; set; }
            [DataMember]
            public string vpos { get; set; }
        }
        
        /// <summary>
        /// Deserialized by GetNiconamaOnairsUserInfo only after its OK-fragment check passes;
        /// either id may be null if its key is missing.
        /// </summary>
        [DataContract]
        public class NiconamaOnairsUser_data
        {
            [DataMember]
            public string programId { get; set; }

            [DataMember]
            public string nextProgramId { get; set; }
        } // NiconamaOnairsUser_data

        [DataContract]
        public class NiconamaWatchstatistics
        {
            [DataMember]
            public Live_meta meta { get; set; }

            [DataMember]
            public NiconamaWatchstatistics_data data { get; set; }
        } // NiconamaWatchstatistics

        /// <summary>
        /// Both counters are int, so counts above Int32.MaxValue make deserialization throw.
        /// </summary>
        [DataContract]
        public class NiconamaWatchstatistics_data
        {
            [DataMember]
            public int watchCount { get; set; }
            [DataMember]
            public int commentCount { get; set; }
        } // NiconamaWatchstatistics_data

        /// <summary>
        /// Root of the JSON that getNiconamaPage pulls out of the watch page. The access_token
        /// member binds to a JSON key literally named access_token, and the others bind to their
        /// own property names.
        /// </summary>
        [DataContract]
        public class NicoCastPage
        {
            [DataMember]
            public NicoCastPage_akashic access_token { get; set; }

            [DataMember]
            public NicoCastPage_site site { get; set; }
            [DataMember]
            public NicoCastPage_user user { get; set; }
            [DataMember]
            public NicoCastPage_program program { get; set; }
            [DataMember]
            public NicoCastPage_socialGroup socialGroup { get; set; }
        } // NicoCastPage

        [DataContract]
        public class NicoCastPage_akashic
        {
            [DataMember]
            public string trustedChildOrigin { get; set; }
        } // NicoCastPage_akashic

        /// <summary>
        /// serverTime is a long, and frontendId is an int that fails to read if the JSON holds a
        /// non-integer.
        /// </summary>
        [DataContract]
        public class NicoCastPage_site
        {
            [DataMember]
            public string locale { get; set; }
            [DataMember]
            public long serverTime { get; set; }
            [DataMember]
            public string frontendVersion { get; set; }
            [DataMember]
            public string apiBaseUrl { get; set; }
            [DataMember]
            public int frontendId { get; set; }
            [DataMember]
            public NicoCastPage_relive relive { get; set; }
        } // NicoCastPage_site

        /// <summary>
        /// Nested under site.relive; its members are plain strings copied from the embedded page
        /// data.
        /// </summary>
        [DataContract]
        public class NicoCastPage_relive
        {
            [DataMember]
            public string apiBaseUrl { get; set; }
            [DataMember]
            public string webSocketUrl { get; set; }
            [DataMember]
            public string csrfToken { get; set; }
        } // NicoCastPage_relive

        [DataContract]
        public class NicoCastPage_user
        {
            [DataMember]
            public string id { get; set; }
            [DataMember]
            public string nickname { get; set; }
            [DataMember]
            public string birthday { get; set; }
            [DataMember]
            public bool isExplicitlyLoginable { get; set; }
            [DataMember]
            public bool isMobileMailAddressRegistered { get; set; }
            [DataMember]
            public bool isMailRegistered { get; set; }
            [DataMember]
            public bool isProfileRegistered { get; set; }
            [DataMember]
            public bool isLoggedIn { get; set; }
            [DataMember]
            public string accountType { get; set; }
            [DataMember]
            public bool isOperator { get; set; }
            [DataMember]
            public bool isBroadcaster { get; set; }
            [DataMember]
            public string premiumOrigin { get; set; }
        } // NicoCastPage_user
        /// <summary>
        /// The time members are longs read straight from the embedded JSON, with no conversion or
        /// time zone handling here.
        /// </summary>
        [DataContract]
        public class NicoCastPage_program
        {
            [DataMember]
            public NicoCastPage_program_allegation allegation { get; set; }
            [DataMember]
            public string nicoliveProgramId { get; set; }
            [DataMember]
            public string reliveProgramId { get; set; }
            [DataMember]
            public string providerType { get; set; }
            [DataMember]
            public string visualProviderType { get; set; }
            [DataMember]
            public string title { get; set; }
            [DataMember]
            public NicoCastPage_program_supplier supplier { get; set; }
            [DataMember]
            public long openTime { get; set; }
            [DataMember]
            public long beginTime { get; set; }
            [DataMember]
            public long vposBaseTime { get; set; }
            [DataMember]
            public long endTime { get; set; }
            [DataMember]
            public long scheduledEndTime { get; set; }
            [DataMember]
            public string status { get; set; }
            [DataMember]
            public string description { get; set; }
        } // NicoCastPage_program

        [DataContract]
        public class NicoCastPage_program_allegation
        {
            [DataMember]
            public string commentAllegationApiUrl { get; set; }
        } // NicoCastPage_program_allegation
        [DataContract]
        public class NicoCastPage_program_supplier
        {
            [DataMember]
            public string name { get; set; }
            [DataMember]
            public string pageUrl { get; set; }
            [DataMember]
            public string programProviderId { get; set; }
            [DataMember]
            public int level { get; set; }
            [DataMember]
            public string accountType { get; set; }
        } // NicoCastPage_program_supplier

        /// <summary>
        /// Flags and level are typed (bool, int), so a JSON string in those positions makes
        /// ReadObject throw.
        /// </summary>
        [DataContract]
        public class NicoCastPage_socialGroup
        {
            [DataMember]
            public string type { get; set; }
            [DataMember]
            public string id { get; set; }
            [DataMember]
            public string broadcastHistoryPageUrl { get; set; }
            [DataMember]
            public string description { get; set; }
            [DataMember]
            public string name { get; set; }
            [DataMember]
            public string socialGroupPageUrl { get; set; }
            [DataMember]
            public string thumbnailImageUrl { get; set; }
            [DataMember]
            public string thumbnailSmallImageUrl { get; set; }
            [DataMember]
            public int level { get; set; }
            [DataMember]
            public bool isFollowed { get; set; }
            [DataMember]
            public bool isJoined { get; set; }
        } // NicoCastPage_socialGroup

        /// <summary>
        /// All three ssng request methods deserialize their reply bodies into this type, pairing
        /// Live_meta with a list of entries.
        /// </summary>
        [DataContract]
        public class Niconamassng
        {
            [DataMember]
            public Live_meta meta { get; set; }

            [DataMember]
            public List<Niconamassng_data> data { get; set; }
        }//Niconamassng

        /// <summary>
        /// Entries read back from the server carry an integer id. Those ids are the values that
        /// Delete_unama_tool_v2_programs_ssng takes in its ngid array.
        /// </summary>
        [DataContract]
        public class Niconamassng_data
        {
            [DataMember]
            public int id { get; set; }

            [DataMember]
            public string type { get; set; }

            [DataMember]
            public string body { get; set; }
        } // Niconamassng_data

        /// <summary>
        /// Holds only type and body, with no id. Post_unama_tool_v2_programs_ssng sends a list of
        /// these as its request body.
        /// </summary>
        [DataContract]
        public class Niconamassng_para
        {
            [DataMember]
            public string type { get; set; }

            [DataMember]
            public string body { get; set; }
        }//Niconamassng_para

        /// <summary>
        /// Unlike its neighbours it has no [DataContract], so DataContractJsonSerializer treats it
        /// as a plain type, maps its public properties by name and ignores the DataMember marks.
        /// </summary>
        public class NicoFramesJson
        {
            [DataMember]
            public Live_meta meta { get; set; }

            [DataMember]
            public NiconFramesJson_data data { get; set; }
        } // NicoFramesJson

        /// <summary>
        /// frames is a list of named frames, each holding items or a body string, and label is a
        /// plain string.
        /// </summary>
        [DataContract]
        public class NiconFramesJson_data
        {
            [DataMember]
            public List<NiconFramesJson_data_frame> frames { get; set; }

            [DataMember]
            public string label { get; set; }
        } // NiconFramesJson_data

        [DataContract]
        public class NiconFramesJson_data_frame
        {
            [DataMember]
            public string name { get; set; }

            [DataMember]
            public List<NiconFramesJson_data_frameItem> items { get; set; }

            [DataMember]
            public string body { get; set; }

        } // NiconFramesJson_data_frame

        /// <summary>
        /// itemId and isNew appear both here and inside values, and the two copies are read
        /// independently from their own JSON positions.
        /// </summary>
        [DataContract]
        public class NiconFramesJson_data_frameItem
        {
            [DataMember]
            public string name { get; set; }

            [DataMember]
            public int itemId { get; set; }

            [DataMember]
            public bool isNew { get; set; }

            [DataMember]
            public NiconFramesJson_data_frameItemValue values { get; set; }
        } // NiconFramesJson_data_frameItem

        [DataContract]
        public class NiconFramesJson_data_frameItemValue
        {
            [DataMember]
            public NiconFramesJson_data_live live { get; set; }

            [DataMember]
            public int itemId { get; set; }

            [DataMember]
            public bool isNew { get; set; }
        } // NiconFramesJson_data_frameItemValue

        /// <summary>
        /// contents holds the per-program entries. valueType is a string that the serializer does
        /// not interpret.
        /// </summary>
        [DataContract]
        public class NiconFramesJson_data_live
        {
            [DataMember]
            public string valueType { get; set; }

            [DataMember]
            public List<NiconFramesJson_data_content> contents { get; set; }
        } // NiconFramesJson_data_live

        /// <summary>
        /// The time fields are strings, while the view and comment counters are longs, so large
        /// counts fit but a non-numeric counter makes ReadObject throw.
        /// </summary>
        [DataContract]
        public class NiconFramesJson_data_content
        {
            [DataMember]
            public string openTime { get; set; }
            [DataMember]
            public string startTime { get; set; }
            [DataMember]
            public bool isEditorOk { get; set; }
            [DataMember]
            public bool isTimeshiftEnabled { get; set; }
            [DataMember]
            public string timeshiftEndTime { get; set; }
            [DataMember]
            public string thumbnailUrl640x360 { get; set; }
            [DataMember]
            public string liveEndTime { get; set; }
            [DataMember]
            public string id { get; set; }
            [DataMember]
            public long viewCounter { get; set; }
            [DataMember]
            public string providerType { get; set; }
            [DataMember]
            public string title { get; set; }
            [DataMember]
            public int scoreTimeshiftReserved { get; set; }
            [DataMember]
            public long commentCounter { get; set; }
            [DataMember]
            public string channelId { get; set; }
            [DataMember]
            public string thumbnailUrl { get; set; }
            [DataMember]
            public string url { get; set; }
        } // NiconFramesJson_data_content

        #endregion

        /// <summary>
        /// Fetches the watch page HTML for lvno and extracts the JSON held in the embedded-data
        /// script tag's attribute. It returns null for any non-200 status and for any exception. A
        /// timeout, a missing tag and malformed JSON are all caught, and only the message is
        /// written to the console.
        /// </summary>
        public static async Task<NicoCastPage> getNiconamaPage(string lvno , string cookie)
        {
            try
            {
                using (var handler = new HttpClientHandler())
                {
                    // UseCookies is off, so the handler keeps no cookie container and the Cookie
                    // header added on the client is sent exactly as built. The other request
                    // methods set up their handlers the same way.
                    handler.UseCookies = false;
                    using (var client = new HttpClient(handler) {Timeout = TimeSpan.FromSeconds(TIME_OUT)})
                    {
                        client.DefaultRequestHeaders.Add("User-Agent", nicoWebAPI.GetAppliName());
                        // The session value becomes the user_session cookie; a null cookie still
                        // sends the bare user_session= prefix.
                        client.DefaultRequestHeaders.Add("Cookie", "user_session=" + cookie);
                        // This URL uses the live host, while the other watch URLs in this class
                        // use live2.
                        string url = "https://live.nicovideo.jp/watch/" + lvno;
                        var response = await client.GetAsync(Utility.ServiceUrl(url));
                        if (response.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            String result = await response.Content.ReadAsStringAsync();

                            // p1 marks the start of the script tag. If the tag is absent, p1 is -1
                            // and the next IndexOf call throws ArgumentOutOfRangeException, which
                            // the catch turns into null.
                            var p1 = result.IndexOf(@"<script id=""embedded-data""");
                            // p2 is the first brace-quote-angle sequence after the tag start,
                            // which ends the attribute value holding the JSON.
                            var p2 = result.IndexOf("}\">", p1);
                            // p1 moves forward to the first { after the tag start. With { at 100
                            // and }"> at 150, Substring(100, 51) keeps indices 100 to 150: the
                            // opening brace through the closing one, leaving out the quote and >.
                            p1 = result.IndexOf("{", p1);
                            string content = result.Substring(p1, p2 - p1 + 1);
                            // Only the &quot; entity is unescaped before parsing. Any other HTML
                            // entity in the attribute reaches the JSON reader unchanged.
                            content = content.Replace("&quot;", "\"");
                            content = content.Replace("\n", "");
                            using (var d = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(content), false))
                            {
                                // ReadObject throws on malformed JSON, and that exception lands in
                                // the catch below. The as cast yields null rather than throwing if
                                // the result is not a NicoCastPage.
                                return new DataContractJsonSerializer(typeof(NicoCastPage)).ReadObject(d) as NicoCastPage;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Returns the largest minutes value among extension methods of type free for liveid. It
        /// returns 0 when the status isn't 200, when the body lacks the OK header with a non-empty
        /// methods array, or when no free method appears. There is no try block, so network errors,
        /// timeouts and a parse overflow reach the caller.
        /// </summary>
        public static async Task<int> getExtendAbleMaxMin(string liveid,string session)
        {
            int maxmin = 0;
            using (var handler = new HttpClientHandler())
            {
                handler.UseCookies = false;
                using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(TIME_OUT) })
                {
                    client.DefaultRequestHeaders.Add("User-Agent", nicoWebAPI.GetAppliName());
                    client.DefaultRequestHeaders.Add("Cookie", "user_session=" + session);
                    string url = "https://live2.nicovideo.jp/watch/" + liveid + "/extension";
                    var response = await client.GetAsync(Utility.ServiceUrl(url)).ConfigureAwait(false);
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        String content = await response.Content.ReadAsStringAsync();
                        // The pattern needs the exact key order and no whitespace: meta first with
                        // status 200 and errorCode OK, then data.methods as a bracketed list with
                        // no nested brackets. Any deviation, such as pretty-printed JSON, leaves
                        // the result at 0.
                        if (Regex.Match(content, "{\"meta\":{\"status\":200,\"errorCode\":\"OK\"},\"data\":{\"methods\":\\[([^\\[\\]]+)\\]", RegexOptions.Compiled | RegexOptions.Singleline).Success)
                        {
                            // Method objects are matched across the whole body, not just inside
                            // methods. Each must have exactly the keys type then minutes, with
                            // nothing else inside its braces.
                            MatchCollection methodMatches = Regex.Matches(content, "{\"type\":\"([^\\\"]+)\",\"minutes\":(\\d+)}", RegexOptions.Compiled);
                            if (methodMatches.Count > 0)
                            {
                                foreach (Match m in methodMatches)
                                {
                                    // With methods
                                    // [{"type":"free","minutes":30},{"type":"free","minutes":60}],
                                    // the loop raises maxmin from 0 to 30 and then to 60. Entries
                                    // of any other type are skipped, and an equal duplicate
                                    // changes nothing.
                                    if (m.Groups[1].Value == "free")
                                    {
                                        // int.Parse throws OverflowException for captured digits
                                        // above Int32.MaxValue, and that exception propagates out
                                        // of the method.
                                        if(int.Parse(m.Groups[2].Value) > maxmin)
                                        {
                                            maxmin = int.Parse(m.Groups[2].Value);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    return maxmin;
                }
            }
        }
        
        /// <summary>
        /// Generic GET of watch/{liveid}/{kind} on live2. It returns the raw body text, or an empty
        /// string for any non-200 status. Exceptions are not caught.
        /// </summary>
        public static async Task<string> getWebAPI(string liveid, string kind)
        {
            using (var handler = new HttpClientHandler())
            {
                handler.UseCookies = false;
                using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(TIME_OUT) })
                {
                    client.DefaultRequestHeaders.Add("User-Agent", nicoWebAPI.GetAppliName());
                    // Utility.pubcookie is used as the entire Cookie header value, unlike the
                    // methods that add the user_session= prefix themselves.
                    client.DefaultRequestHeaders.Add("Cookie", Utility.pubcookie);
                    // kind is appended unescaped as the last path segment. For example, kind
                    // "extension" gives the same URL that getExtendAbleMaxMin builds.
                    string url = "https://live2.nicovideo.jp/watch/" + liveid + "/" + kind;
                    var response = await client.GetAsync(Utility.ServiceUrl(url)).ConfigureAwait(false);
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        return await response.Content.ReadAsStringAsync();
                    }
                    return "";
                }
            }
        }

        /// <summary>
        /// Looks up the nickname for userid. It returns the parsed info on success and a hand-built
        /// object whose nickname is the bracketed error code when the body reports an error. A
        /// non-200 status or any caught exception gives null.
        /// </summary>
        public static async Task<NiconamaNicknameInfo> GetNickname(string userid)
        {
            try
            {
                using (var handler = new HttpClientHandler())
                {
                    handler.UseCookies = false;
                    using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(TIME_OUT) })
                    {
                        client.DefaultRequestHeaders.Add("User-Agent", nicoWebAPI.GetAppliName());
                        client.DefaultRequestHeaders.Add("Cookie", Utility.pubcookie);
                        // APIBASEURLV1 has no trailing slash, so the format string supplies it.
                        // userid is inserted into the query string as given.
                        string reqUrl = string.Format("{0}/use/nickname?userId={1}", APIBASEURLV1, userid);
                        var response = await client.GetAsync(Utility.ServiceUrl(reqUrl)).ConfigureAwait(false);
                        if (response.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            String content = await response.Content.ReadAsStringAsync();
                            // The branch is picked by a substring test for the text "error":
                            // anywhere in the body, not by parsing the JSON.
                            if (!content.Contains("\"error\":"))
                            {
                                using (var d = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(content), false))
                                {
                                    return new DataContractJsonSerializer(typeof(NiconamaNicknameInfo)).ReadObject(d) as NiconamaNicknameInfo;
                                }
                            }
                            using (var d = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(content), false))
                            {
                                var error =new DataContractJsonSerializer(typeof(NiconamaNicknameInfoError)).ReadObject(d) as NiconamaNicknameInfoError;
                                // Only data.nickname is set; for example, error code X becomes
                                // "[X]" and data.id stays null. If the body has no error object,
                                // error.error is null, and the resulting NullReferenceException is
                                // caught and ends in null.
                                return new NiconamaNicknameInfo() { data = new NiconamaNicknameInfo_data() { nickname = "[" + error.error.code + "]" } };
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.printDebug("GetNickname:{0}",ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Reads the programinfo JSON for lv. Bodies from both 200 and 404 responses are
        /// deserialized, so a program that isn't found comes back as an object parsed from the 404
        /// body rather than as null. Other statuses give null, and exceptions are not caught.
        /// </summary>
        public static async Task<NiconamaProgramInfo> GetNiconamaProgramInfo(string lv)
        {
            using (var handler = new HttpClientHandler())
            {
                handler.UseCookies = false;
                using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(TIME_OUT) })
                {
                    client.DefaultRequestHeaders.Add("User-Agent", nicoWebAPI.GetAppliName());
                    client.DefaultRequestHeaders.Add("Cookie", Utility.pubcookie);
                    string reqUrl = string.Format("{0}/{1}/{2}", NICONAMAURL, lv, "programinfo");
                    var response = await client.GetAsync(Utility.ServiceUrl(reqUrl)).ConfigureAwait(false);
                    if (response.StatusCode == System.Net.HttpStatusCode.OK || response.StatusCode == System.Net.HttpStatusCode.NotFound)
                    {
                        String content = await response.Content.ReadAsStringAsync();
                        using (var d = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(content), false))
                        {
                            return new DataContractJsonSerializer(typeof(NiconamaProgramInfo)).ReadObject(d) as NiconamaProgramInfo;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Queries onairs/user under TOOLBASEURL, sending session in the X-niconico-session header
        /// rather than as a cookie. It returns the parsed info only on status 200 with the OK
        /// fragment in the body, and null otherwise.
        /// </summary>
        public static async Task<NiconamaOnairsUserInfo> GetNiconamaOnairsUserInfo(string session)
        {
            using (var handler = new HttpClientHandler())
            {
                handler.UseCookies = false;
                using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(TIME_OUT)})
                {
                    client.DefaultRequestHeaders.Add("User-Agent", nicoWebAPI.GetAppliName());
                    client.DefaultRequestHeaders.Add("X-niconico-session", session);
                    string reqUrl = string.Format("{0}onairs/user",TOOLBASEURL);
                    var response = await client.GetAsync(Utility.ServiceUrl(reqUrl)).ConfigureAwait(false);
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        string content = await response.Content.ReadAsStringAsync();
                        // The pattern contains no active regex metacharacters, so it works as a
                        // literal substring test. The fragment "status":200,"errorCode":"OK"} must
                        // appear without whitespace, but its position in the body does not matter.
                        if (Regex.Match(content, "\"status\":200,\"errorCode\":\"OK\"}", RegexOptions.Compiled | RegexOptions.Singleline).Success)
                        {
                            using (var d = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(content), false))
                            {
                                return new DataContractJsonSerializer(typeof(NiconamaOnairsUserInfo)).ReadObject(d) as NiconamaOnairsUserInfo;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the ssng entries for lv, with Utility.userSession as the X-niconico-session
        /// header. It uses the same 200-plus-OK-fragment gate as the onairs call and returns null
        /// when either check fails.
        /// </summary>
        public static async Task<Niconamassng> Get_unama_tool_v2_programs_ssng(string lv)
        {
            using (var handler = new HttpClientHandler())
            {
                handler.UseCookies = false;
                using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(TIME_OUT) })
                {
                    client.DefaultRequestHeaders.Add("User-Agent", nicoWebAPI.GetAppliName());
                    client.DefaultRequestHeaders.Add("X-niconico-session", Utility.userSession);
                    string reqUrl = string.Format("{0}programs/{1}/ssng", TOOLBASEURL, lv);
                    var response = await client.GetAsync(Utility.ServiceUrl(reqUrl)).ConfigureAwait(false);
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        string content = await response.Content.ReadAsStringAsync();
                        if (Regex.Match(content, "\"status\":200,\"errorCode\":\"OK\"}", RegexOptions.Compiled | RegexOptions.Singleline).Success)
                        {
                            using (var d = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(content), false))
                            {
                                return new DataContractJsonSerializer(typeof(Niconamassng)).ReadObject(d) as Niconamassng;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sends niconamassngs as the request body and parses the reply into Niconamassng behind
        /// the same status and OK-fragment gate. lv and each entry's type and body go out as given.
        /// </summary>
        public static async Task<Niconamassng> Post_unama_tool_v2_programs_ssng(string lv, List<Niconamassng_para> niconamassngs)
        {
            using (var handler = new HttpClientHandler())
            {
                handler.UseCookies = false;
                using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(TIME_OUT) })
                {
                    client.DefaultRequestHeaders.Add("User-Agent", nicoWebAPI.GetAppliName());
                    client.DefaultRequestHeaders.Add("X-niconico-session", Utility.userSession);
                    string reqUrl = string.Format("{0}programs/{1}/ssng", TOOLBASEURL, lv);
                    // PostAsJsonAsync writes the list as a JSON array, so two entries produce a
                    // two-element array body.
                    var response = await client.PostAsJsonAsync(Utility.ServiceUrl(reqUrl), niconamassngs).ConfigureAwait(false);
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        string content = await response.Content.ReadAsStringAsync();
                        if (Regex.Match(content, "\"status\":200,\"errorCode\":\"OK\"}", RegexOptions.Compiled | RegexOptions.Singleline).Success)
                        {
                            using (var d = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(content), false))
                            {
                                return new DataContractJsonSerializer(typeof(Niconamassng)).ReadObject(d) as Niconamassng;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Removes the ssng entries whose ids are in ngid by putting every id in the query string;
        /// the DELETE request carries no body. Reply handling matches the GET and POST variants.
        /// </summary>
        public static async Task<Niconamassng> Delete_unama_tool_v2_programs_ssng(string lv,int[] ngid)
        {
            using (var handler = new HttpClientHandler())
            {
                handler.UseCookies = false;
                using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(TIME_OUT) })
                {
                    client.DefaultRequestHeaders.Add("User-Agent", nicoWebAPI.GetAppliName());
                    client.DefaultRequestHeaders.Add("X-niconico-session", Utility.userSession);
                    // Builds repeated id parameters joined by &, so {3, 7} gives id=3&id=7. An
                    // empty array leaves the URL ending in ssng?, and a null array throws
                    // NullReferenceException before any request is sent.
                    StringBuilder param = new StringBuilder();
                    foreach (int no in ngid)
                    {
                        if (param.Length != 0)
                        {
                            param.Append("&");
                        }
                        param.AppendFormat("id={0}", no);
                    }
                    string reqUrl = string.Format("{0}programs/{1}/ssng?{2}", TOOLBASEURL, lv,param.ToString());
                    var response = await client.DeleteAsync(Utility.ServiceUrl(reqUrl)).ConfigureAwait(false);
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        string content = await response.Content.ReadAsStringAsync();
                        if (Regex.Match(content, "\"status\":200,\"errorCode\":\"OK\"}", RegexOptions.Compiled | RegexOptions.Singleline).Success)
                        {
                            using (var d = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(content), false))
                            {
                                return new DataContractJsonSerializer(typeof(Niconamassng)).ReadObject(d) as Niconamassng;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Downloads url and decodes the body into a Bitmap, returning null for a non-200 status.
        /// There is no try block, so network errors propagate, and a body that is not a supported
        /// image makes the Bitmap constructor throw ArgumentException.
        /// </summary>
        public static async Task<Image> GetImage(string url, string cookie)
        {
            using (var handler = new HttpClientHandler())
            {
                handler.UseCookies = false;
                using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(TIME_OUT)})
                {
                    client.DefaultRequestHeaders.Add("User-Agent", nicoWebAPI.GetAppliName());
                    // This cookie string has spaces around =, so the header sent reads
                    // user_session = followed by the value.
                    client.DefaultRequestHeaders.Add("Cookie", "user_session = " + cookie);
                    var response = await client.GetAsync(Utility.ServiceUrl(url)).ConfigureAwait(false);
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        using (var st = await response.Content.ReadAsStreamAsync())
                        {
                            if (st != null)
                            {
                                // A Bitmap built from a stream keeps reading that stream for its
                                // whole lifetime. The body is therefore copied into ms, which is
                                // never disposed here and outlives the response stream that is
                                // closed below.
                                var ms = new System.IO.MemoryStream();
                                await st.CopyToAsync(ms).ConfigureAwait(false);
                                // CopyToAsync leaves the position at the end of ms, so without
                                // this rewind the Bitmap constructor would find no data to read.
                                ms.Position = 0;
                                Bitmap bmp = new System.Drawing.Bitmap(ms);
                                st.Close();
                                return bmp;
                            }
                        }
                    }
                }
            }
            return null;
        }//GetImage
    }
}
