using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Text.RegularExpressions;

namespace GartaRex.WebSocket
{
    /// <summary>
    /// The comment socket of a room. NicoWebSocket opens it when the watch socket's room message
    /// names the comment server and thread. It asks for the thread, raises ConnectServer when the
    /// server accepts it and ReceiveChat for every comment, the past ones first. Posting goes
    /// through the watch socket, so the post key is not sent here.
    /// </summary>
    public class NicoWebSocketComment
    {
        /// <summary>
        /// How many of the latest comments a connect without a resume point asks for.
        /// </summary>
        private const int RES_FROM = 1000;

        private WebSocket4Net.WebSocket _ws = null;
        private string _threadId;
        private string _userid;
        private long _resFrom;

        public broadcast cast { get; set; }

        /// <summary>
        /// This throws before Connect, as there is no socket yet.
        /// </summary>
        public WebSocket4Net.WebSocketState commentState
        {
            get
            {
                return _ws.State;
            }
        }

        public event EventHandler<ReceivedChatEventArgs> ReceiveChat;
        public event EventHandler CloseChat;
        public event EventHandler<ConnectServerEventArgs> ConnectServer;
        public event EventHandler<ConnectionErrorEventArgs> ConnectionError;

        protected virtual void OnReceiveChat(chat chat)
        {
            if (ReceiveChat != null)
            {
                ReceiveChat(this, new ReceivedChatEventArgs(chat, cast.liveid));
            }
        }

        protected virtual void OnCloseChat()
        {
            if (CloseChat != null)
            {
                CloseChat(this, EventArgs.Empty);
            }
        }

        protected virtual void OnConnectServer(ConnectServerEventArgs e)
        {
            if (ConnectServer != null)
            {
                ConnectServer(this, e);
            }
        }

        protected virtual void OnConnectionError(Exception ex)
        {
            if (ConnectionError != null)
            {
                ConnectionError(this, new ConnectionErrorEventArgs(ex, cast));
            }
        }

        public NicoWebSocketComment()
        {
        }

        /// <summary>
        /// Resumes after comment number lastcomment: the server sends the comments from
        /// lastcomment + 1 on, so 0 gives all of them.
        /// </summary>
        public void Connect(string uri, string threadId, string yourPostKey, string userid, long lastcomment)
        {
            Open(uri, threadId, userid, lastcomment + 1);
        }

        /// <summary>
        /// Starts with the latest RES_FROM comments of the thread.
        /// </summary>
        public void Connect(string uri, string threadId, string yourPostKey, string userid)
        {
            Open(uri, threadId, userid, -RES_FROM);
        }

        private void Open(string uri, string threadId, string userid, long resFrom)
        {
            _threadId = threadId;
            _userid = userid;
            _resFrom = resFrom;
            if (_ws == null)
            {
                _ws = NicoWebSocket.NewSocket(uri);
                _ws.Opened += _ws_Opened;
                _ws.MessageReceived += _ws_MessageReceived;
                _ws.Closed += _ws_Closed;
                _ws.Error += _ws_Error;
                _ws.Open();
            }
        }

        public void Close()
        {
            if (_ws != null)
            {
                _ws.Close();
            }
        }

        private void _ws_Opened(object sender, EventArgs e)
        {
            // res_from > 0 asks for the comments from that number on, res_from < 0 for the latest
            // -res_from of them.
            _ws.Send(string.Format("{{\"thread\":{{\"thread\":\"{0}\",\"version\":\"20061206\",\"user_id\":\"{1}\",\"res_from\":{2}}}}}", _threadId, _userid, _resFrom));
        }

        private void _ws_Error(object sender, SuperSocket.ClientEngine.ErrorEventArgs e)
        {
            Utility.printDebug("NicoWebSocketComment Error {0}", e.Exception.Message);
            OnConnectionError(e.Exception);
        }

        private void _ws_Closed(object sender, EventArgs e)
        {
            Utility.printDebug("{0} NicoWebSocketComment Close", cast.liveid);
            OnCloseChat();
        }

        private void _ws_MessageReceived(object sender, WebSocket4Net.MessageReceivedEventArgs e)
        {
            Utility.printDebug(e.Message);
            // Each message is one object whose only key names it: "thread" answers the request,
            // "chat" is a comment.
            Match key = Regex.Match(e.Message, @"^{""([^""]+)"":", RegexOptions.Compiled | RegexOptions.Singleline);
            if (!key.Success)
            {
                return;
            }
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(e.Message), false))
            {
                if (key.Groups[1].Value.Equals("chat"))
                {
                    var msg = new DataContractJsonSerializer(typeof(ChatMessage_chat)).ReadObject(ms) as ChatMessage_chat;
                    // The number of the last comment received is where a reconnect resumes.
                    cast.lastno = msg.chat.no;
                    OnReceiveChat(new chat(cast.liveid, msg));
                }
                else if (key.Groups[1].Value.Equals("thread"))
                {
                    var msg = new DataContractJsonSerializer(typeof(ChatMessage_thread)).ReadObject(ms) as ChatMessage_thread;
                    if (msg.thread.resultcode == 0)
                    {
                        cast.last_res = msg.thread.last_res;
                        OnConnectServer(new ConnectServerEventArgs(msg.thread.ticket, cast.liveid));
                    }
                    else
                    {
                        OnConnectionError(new Exception(string.Format("thread {0} resultcode {1}", msg.thread.thread, msg.thread.resultcode)));
                    }
                }
            }
        }

        [DataContract]
        public class ChatMessage_chat
        {
            [DataMember]
            public ChatMessage_chat_data chat { get; set; }
        }

        [DataContract]
        public class ChatMessage_chat_data
        {
            [DataMember]
            public string thread { get; set; }
            [DataMember]
            public int no { get; set; }
            [DataMember]
            public int vpos { get; set; }
            [DataMember]
            public long date { get; set; }
            [DataMember]
            public int date_usec { get; set; }
            [DataMember]
            public string mail { get; set; }
            [DataMember]
            public string user_id { get; set; }
            [DataMember]
            public int premium { get; set; }
            [DataMember]
            public int anonymity { get; set; }
            [DataMember]
            public string content { get; set; }
            /// <summary>1 on the reader's own comments.</summary>
            [DataMember]
            public int yourpost { get; set; }
        }

        [DataContract]
        public class ChatMessage_thread
        {
            [DataMember]
            public ChatMessage_thread_data thread { get; set; }
        }

        [DataContract]
        public class ChatMessage_thread_data
        {
            [DataMember]
            public int resultcode { get; set; }
            [DataMember]
            public string thread { get; set; }
            [DataMember]
            public int last_res { get; set; }
            [DataMember]
            public string ticket { get; set; }
            [DataMember]
            public int revision { get; set; }
            [DataMember]
            public long server_time { get; set; }
        }
    }
}
