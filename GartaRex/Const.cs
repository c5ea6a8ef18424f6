/*
 * Holds the program's shared static settings: endpoint URL templates built from one host name,
 * regex patterns, fixed message texts and numeric constants. The URL templates hold {0}, {1} and
 * {2} placeholders for string.Format. Every member is a static field that is not readonly, and the
 * constructor does nothing.
 */
using System;
using WebSocket4Net;
using System.Windows.Forms;
using GartaRex;
using System.Timers;

namespace GartaRex
{
    public class Const
    {
        public Const ()
        {
        }

        
        public static string liveNico = "live.nicovideo.jp";
        public static String nicoVideoUrl = "https://"+liveNico;
        public static string nicoCookieUrl = "https://nicovideo.jp/";
        public static String watchnicoVideoUrl = "https://watch." + liveNico;

        /// <summary>
        /// The three getpostkey templates differ in parameter order, in whether underscores are
        /// percent-encoded as %5F, and in the extra flags they send. In each one, {0} fills thread
        /// and {1} fills block_no.
        /// </summary>
        public static String getPostkeyUrl2 = nicoVideoUrl + "/api/getpostkey?uselc=1&lang%5Fflag=1&locale%5Fflag=1&seat%5Fflag=1&thread={0}&block%5Fno={1}";
        public static String getPostkeyUrl25 = nicoVideoUrl + "/api/getpostkey?thread={0}&block_no={1}&uselc=1&lang_flag=1&locale_flag=null&seat_flag=1";
        public static String getPostkeyUrl = nicoVideoUrl + "/api/getpostkey?thread={0}&block%5Fno={1}";
        public static String getwaybackkeyUrl = watchnicoVideoUrl + "/api/getwaybackkey?thread={0}";
        public static String getplayerstatusUrl = nicoVideoUrl + "/api/getplayerstatus?v={0}";
        public static String getpublishstatusUrl = nicoVideoUrl + "/api/getpublishstatus?v={0}&version=2";
        public static String waitinfoUrl = nicoVideoUrl + "/api/waitinfo/lv{0}";
        /// <summary>
        /// This template takes three format arguments: a path segment, a raw query string and a
        /// token.
        /// </summary>
        public static String configurestreamUrl = watchnicoVideoUrl + "/api/configurestream/{0}?{1}&token={2}";
        public static String livetagsUrl = nicoVideoUrl + "/livetags/{0}";
        public static String heartbeatUrl = nicoVideoUrl + "/api/heartbeat?v={0}";
        public static String debugModeTicket = "abcdefg1245";
        public static String NGListGetURL = nicoVideoUrl + "/api/configurengword?mode=get&video={0}";

        public static String communityUrl = "https://com.nicovideo.jp/community";


        /// <summary>
        /// Captures three comma-grouped numbers from a member list page: the total count, then the
        /// first and last positions shown.
        /// </summary>
        public static String community_memberpage =
            "<strong>([\\d,]+)</strong>件中 <strong>([\\d,]+) ～ ([\\d,]+)</strong>件目";

        /// <summary>
        /// The list has 15 entries, kept in a fixed order.
        /// </summary>
        public static String[] bouyomi_voice_list = new string[]   // 棒読みちゃんの声リスト
            { "女性１","女性２","男性１","男性２"
            ,"中性","ロボット","機械１","機械２"
            ,"拡張１","拡張２","拡張３","拡張４"
            ,"拡張５","AquesTalk2-1","AquesTalk2-2" };

        /// <summary>
        /// Longer names come before their prefixes (yellow2 before yellow, red2 and truered before
        /// red). In an unanchored alternation, the "2" form is therefore tried first and is not cut
        /// short at the shorter name.
        /// </summary>
        public static String niconicoColor = "(yellow2|yellow|white2|white|truered|red2|red|purple2|purple|pink2|pink|passionorange|orange2|orange|nobleviolet|niconicowhite|marineblue|madyellow|green2|green|elementalgreen|cyan2|cyan|blue2|blue|black2|black)";
        
        /// <summary>
        /// Matches single control characters from \x01 to \x1f. Tab (\x09), line feed (\x0a) and
        /// carriage return (\x0d) are not in the list.
        /// </summary>
        public static string xmlNgChars = @"(\x01|\x02|\x03|\x04|\x05|\x06|\x07|\x08|\x0b|\x0c|\x0e|\x0f|\x10|\x11|\x12|\x13|\x14|\x15|\x16|\x17|\x18|\x19|\x1a|\x1b|\x1c|\x1d|\x1e|\x1f)";

        //深夜とかでm9びびってると鯖落ちるときに表示される
        public static String TimeOutErr = "ただいま混雑しています。しばらくたってからもう一度接続を試みてください";



        public static int NGlevel1 = -1;
        public static int NGlevel2 = -1000;
        public static int NGlevel3 = -4800;
        public static int NGlevel4 = -10000;
        public static int CommumityLevelFree1 = 86;
        public static int CommumityLevelFree = 97;
        public static string err_networkdown = "ネットワークがダウンしています";
        public static string pattern_url = @"((https|http)://[-_.!~*'()a-zA-Z0-9;/?:@&=+$,%#]+)";
        /// <summary>
        /// Matches a two-letter prefix (lv, co or ch) followed by digits. Group 1 holds the full
        /// id.
        /// </summary>
        public static string pattern_nicoContentId = @"((lv|co|ch)\d+)";
        public static string TESTCommunity = "co9999999";
        public static string provider_type_community = "community";
        public static string provider_type_official = "official";
        public static string provider_type_channel = "channel";

    }

}//end of namespace
