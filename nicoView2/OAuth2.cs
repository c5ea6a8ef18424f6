using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using GartaRex;
using static GartaRex.AccountManage;
using static GartaRex.nicoWebAPI;

namespace nicoView2
{
    /// <summary>
    /// Calls the program's auth servers, which act on the site for an account (broadcaster tools:
    /// communities, categories, NG words, endpoints, slots). Each request goes to the server that
    /// serverBalancer names; one that cannot be reached or answers 5xx is charged an error and the
    /// next is tried. The account's session goes in the X-niconico-session header. Requests and
    /// answers are JSON {"meta":{"status":...},"data":...}:
    ///   GET  /broadcastable               data: [{id,name,...}]
    ///   GET  /categories                  data: {categories:[..],optionalCategories:[..]}
    ///   GET  /programs/{lv}/ssng          data: [{id,type,body}]
    ///   GET  /programs/{lv}/wsendpoint    data: {url}
    ///   PUT  /programs/{lv}/extension     {"minutes":N}     data: {endTime}
    ///   PUT  /programs/{lv}/state         {"state":"start"|"end"}
    ///   POST /programs                    LiveProgram       data: {id}
    /// </summary>
    public static class OAuth2
    {
        public static ServerBalancer serverBalancer = new ServerBalancer();

        [DataContract]
        public class Response
        {
            [DataMember]
            public Live_meta meta { get; set; }
        }

        [DataContract]
        public class Result<T> : Response
        {
            [DataMember]
            public T data { get; set; }
        }

        [DataContract]
        public class NiconamaBroadcastable : Result<List<NiconamaBroadcastable_data>> { }

        [DataContract]
        public class NiconamaBroadcastable_data : LiveBroadcastable_data
        {
            // The community box of the slot dialog shows this.
            public string comuName => name;
        }

        [DataContract]
        public class ProgramsCategories : Result<ProgramsCategories_data> { }

        [DataContract]
        public class ProgramsCategories_data
        {
            [DataMember]
            public List<string> categories { get; set; }
            [DataMember]
            public List<string> optionalCategories { get; set; }
        }

        [DataContract]
        public class UnamaSsng : Result<List<UnamaSsng_data>> { }

        [DataContract]
        public class UnamaSsng_data : Niconamassng_data { }

        [DataContract]
        public class WSEndPoint : Result<WSEndPoint_data> { }

        [DataContract]
        public class WSEndPoint_data
        {
            [DataMember]
            public string url { get; set; }
        }

        [DataContract]
        public class NiconamaExtension : Result<NiconamaExtension_data> { }

        [DataContract]
        public class NiconamaExtension_data
        {
            [DataMember]
            public long endTime { get; set; }
        }

        [DataContract]
        public class NiconamaProgram : Result<NiconamaProgram_data> { }

        [DataContract]
        public class NiconamaProgram_data
        {
            [DataMember]
            public string id { get; set; }
        }

        /// <summary>The communities the account may broadcast in.</summary>
        public static Task<NiconamaBroadcastable> GetBroadcastable(IWin32Window owner, AccountList_user user)
        {
            return Request<NiconamaBroadcastable>(HttpMethod.Get, "/broadcastable", user);
        }

        public static Task<ProgramsCategories> GetProgramsCategories(AccountList_user user)
        {
            return Request<ProgramsCategories>(HttpMethod.Get, "/categories", user);
        }

        /// <summary>The broadcaster's NG words of a broadcast.</summary>
        public static Task<UnamaSsng> getUnamassng(IWin32Window owner, AccountList_user user, string liveid)
        {
            return Request<UnamaSsng>(HttpMethod.Get, "/programs/" + liveid + "/ssng", user);
        }

        /// <summary>The watch WebSocket address of a broadcast for the account.</summary>
        public static Task<WSEndPoint> GetWSEndPoint(IWin32Window owner, string liveid, AccountList_user user)
        {
            return Request<WSEndPoint>(HttpMethod.Get, "/programs/" + liveid + "/wsendpoint", user);
        }

        public static Task<NiconamaExtension> FreeExtend(IWin32Window owner, string liveid, AccountList_user user, int minutes)
        {
            return Request<NiconamaExtension>(HttpMethod.Put, "/programs/" + liveid + "/extension", user, new LiveExtension { minutes = minutes });
        }

        public static Task<Response> ChangeLiveState(IWin32Window owner, string liveid, AccountList_user user, string state)
        {
            return Request<Response>(HttpMethod.Put, "/programs/" + liveid + "/state", user, new LiveState { state = state });
        }

        /// <summary>Takes a slot: creates a broadcast from the program settings.</summary>
        public static Task<NiconamaProgram> CreateProgram(IWin32Window owner, LiveProgram program, AccountList_user user)
        {
            return Request<NiconamaProgram>(HttpMethod.Post, "/programs", user, program);
        }

        /// <summary>Null when no server answered or the answer could not be read.</summary>
        private static async Task<T> Request<T>(HttpMethod method, string path, AccountList_user user, object body = null) where T : class
        {
            for (int i = 0; i < serverBalancer.auth_servers.servers.Count; i++)
            {
                string content = null;
                try
                {
                    using (var handler = new HttpClientHandler { UseCookies = false })
                    using (var client = new HttpClient(handler))
                    {
                        var req = new HttpRequestMessage(method, Utility.ServiceUrl(serverBalancer.ActiveServer + path));
                        req.Headers.Add("User-Agent", nicoWebAPI.GetAppliName());
                        req.Headers.Add("X-niconico-session", user?.session ?? "");
                        if (body != null)
                        {
                            var ms = new MemoryStream();
                            new DataContractJsonSerializer(body.GetType()).WriteObject(ms, body);
                            req.Content = new StringContent(Encoding.UTF8.GetString(ms.ToArray()), Encoding.UTF8, "application/json");
                        }
                        using (var res = await client.SendAsync(req))
                        if ((int)res.StatusCode < 500)
                        {
                            content = await res.Content.ReadAsStringAsync();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utility.printDebug("OAuth2 {0} {1}", path, ex.Message);
                }
                if (content == null)
                {
                    serverBalancer.SwitchServer();
                    continue;
                }
                try
                {
                    using (var st = new MemoryStream(Encoding.UTF8.GetBytes(content), false))
                    {
                        return new DataContractJsonSerializer(typeof(T)).ReadObject(st) as T;
                    }
                }
                catch (Exception ex)
                {
                    Utility.printDebug("OAuth2 {0} {1}", path, ex.Message);
                    return null;
                }
            }
            return null;
        }
    }
}
