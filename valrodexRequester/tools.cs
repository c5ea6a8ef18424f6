/*
 * Talks to the host and a web API on behalf of the requester plugin: it uses the host's current
 * broadcast session cookie to fetch video details as JSON, and passes movie-info lookups on to
 * Utility. The nested data contracts mirror that JSON reply, with a meta block for status and
 * errors and a data block for the video.
 */
using System;
using System.Web;
using System.Text;
using System.IO;

using System.Net;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using valrodexPlugin2;
using System.Net.Http;
using GartaRex;
using System.Threading.Tasks;

namespace valrodexRequester
{
    public class tools
    {
        /// <summary>
        /// Must be set, as _host_Initialized does, before session or the web call is used.
        /// </summary>
        public static IPluginHost host;
        const int TIME_OUT = 1000 ;

        public static string session
        {
            get
            {
                // Requires a current cast; with none, this throws.
                return host.CurrentCast.accountList_User.session;
            }
        }


        public static string GetAppliName()
        {
            var asm = System.Reflection.Assembly.GetExecutingAssembly();
            return "nicoview2_" + asm.GetName().Version.ToString();
        }
        [DataContract]
        public class NicoVideoContents
        {
            [DataMember]
            public NicoMeta meta;

            [DataMember]
            public NicoVideoContents_data data;

        }
        [DataContract]
        public class NicoMeta
        {
            [DataMember]
            public int status;

            [DataMember]
            public string errorCode;

            [DataMember]
            public string errorMessage;
        }

        [DataContract]
        public class NicoVideoContents_data
        {
            [DataMember]
            public string id;

            [DataMember]
            public int length;

            [DataMember]
            public string title;

            [DataMember]
            public string userId;

            [DataMember]
            public string quotable;
        }



        public static async Task<NicoVideoContents> Get_tools_live_quote_services_video_contents(string mvid)
        {

            using (var handler = new HttpClientHandler())
            {
                // Cookie handling is off so that the hand-built Cookie header below is sent as
                // written.
                handler.UseCookies = false;

                // TIME_OUT is used as seconds here, so a request may wait up to 1000 seconds.
                using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(TIME_OUT) } )
                {
                    client.DefaultRequestHeaders.Add("User-Agent", GetAppliName());
                    client.DefaultRequestHeaders.Add("Cookie", "user_session=" + session);

                    var httpResponse = await client.GetAsync(string.Format("https://lapi.spi.nicovideo.jp/v1/tools/live/quote/services/video/contents/{0}", mvid )).ConfigureAwait(false);
                    // A 404 body is parsed too, so the caller gets meta error details instead of
                    // null; any other status returns null.
                    if (httpResponse.StatusCode == HttpStatusCode.OK || httpResponse.StatusCode == HttpStatusCode.NotFound )
                    {
                        var r = await httpResponse.Content.ReadAsStringAsync();
                        var obj = default(NicoVideoContents);
                        var serializer = new DataContractJsonSerializer(typeof(NicoVideoContents));
                        using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(r), false))
                        {
                            obj = serializer.ReadObject(ms) as NicoVideoContents;
                        }
                        return obj;
                    }
                }
            }

            return null ;
        }




        public static bool getMovieInfo(MovieInfoCnf info)
        {
            // Thin pass-through that fills info in place and reports success.
            return Utility.getMovieInfo(info);
        }




    }
}
