/*
 * Rotates through three fixed authentication servers. Each read of ActiveServer counts one access
 * on the current server, and each SwitchServer counts an error against it and moves on to the
 * next. getStatictics formats these counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;


namespace nicoView2
{
    public class ServerBalancer
    {
        public AuthServers auth_servers;
        public ServerBalancer()
        {
            auth_servers = new AuthServers()
            {
                servers = new List<AuthServer>()
            {
                new AuthServer(){name="#1",baseUrl="auth1.example/service",priority=0,count=0 },
                new AuthServer(){name="#2",baseUrl="auth2.example/service",priority=0,count=0 },
                new AuthServer(){name="#3",baseUrl="auth3.example/service",priority=0,count=0 },
            },
                actserver = 0
            };
        }
        /// <summary>
        /// Every read adds one to the current server's count, so reading it twice for a single
        /// request counts two accesses.
        /// </summary>
        public string ActiveServer
        {
            get
            {
                //トラフィック計測
                auth_servers.ActiveServer.count++;
                return auth_servers.ActiveServer.Url;
            }
        }
        public void SwitchServer( ) => auth_servers.SwitchServer();

        public string getStatictics( )
        {
            var sb = new StringBuilder();
            // Writes one line per server, e.g. "#1 access=5 err=1 A", where "A" marks the active
            // index; the header is added only before the first line.
            for ( int ix = 0; ix <= auth_servers.servers.Count() - 1; ix++ )
            {

                if ( sb.Length == 0 )
                {
                    sb.AppendLine( "Server Statictics" );
                }
                sb.AppendFormat( "{0} access={1} err={2} {3}\n",
                    auth_servers.servers[ix].name,
                    auth_servers.servers[ix].count,
                    auth_servers.servers[ix].errorcount,
                    auth_servers.actserver==ix? "A" : "" );

            }
            return sb.ToString();
        }
    }

    [DataContract]
    public class AuthServers
    {
        [DataMember]
        public List<AuthServer> servers { get; set; }
        [DataMember]
        public int actserver { get; set; }

        /// <summary>
        /// actserver must be a valid index into servers; an out-of-range value, for example one
        /// read from JSON, makes this indexer throw.
        /// </summary>
        public AuthServer ActiveServer
        {
            get => servers[actserver];
        }

        public void SwitchServer( )
        {
            // The error is charged to the server being left, then the index wraps around; with
            // three servers, 2 goes back to 0.
            servers[actserver].errorcount++;
            actserver++;
            if ( servers.Count() <= actserver )
            {
                actserver = 0;
            }
        }

    }

    [DataContract]
    public class AuthServer
    {
        [DataMember]
        public string baseUrl { get; set; }

        [DataMember]
        public int priority { get; set; }



        [DataMember]
        public string name { get; set; }
        [DataMember]
        public int count { get; set; }
        [DataMember]
        public int errorcount { get; internal set; }

        public string Url
        {
            get => $"https://{baseUrl}";
        }

        public string regexUrl
        {
            // Escapes ':', '/' and '.' for regex use, e.g. auth1.example/service becomes
            // https\:\/\/auth1\.example\/service.
            get => $"https://{baseUrl}".Replace( ":", "\\:" ).Replace( "/", "\\/" ).Replace( ".", "\\." );
        }
    }
}
