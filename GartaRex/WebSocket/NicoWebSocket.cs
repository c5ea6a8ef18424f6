/*
 * Keeps one watch socket open for a live broadcast and, when that socket says so, a second comment
 * socket. The JSON messages on the watch socket become updates to the shared broadcast object and
 * events. Connect stores the broadcast and account, sets the shared session values in Utility and
 * opens the watch socket. Once it is open, startWatching is sent and _ws_MessageReceived
 * dispatches each later message by its type. A room message replaces the NicoWebSocketComment,
 * whose events are forwarded; a seat message starts a keepSeat timer; ping is answered with pong;
 * disconnect closes everything. Posted comments wait in a queue as ChatResult items until their
 * postCommentResult arrives, and the nested classes are the shapes the messages are read into.
 */
using GartaRex.WebSocket;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Net.WebSockets;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;
using System.Timers;


namespace GartaRex.WebSocket
{
    public class NicoWebSocket
    {
        private const Int32 MessageBufferSize = 256;
        #region private
        private WebSocket4Net.WebSocket _ws = null;
        private NicoWebSocketComment _wscomment=null;
        /// <summary>
        /// Set to true only in _wscomment_ConnectionError, when the broadcast was not marked as
        /// disconnected; nothing in this class clears it again, so a caller that reconnects must
        /// reset it.
        /// </summary>
        public bool isNeedReConnect = false;
        private string _userid;
        private string _liveid;
        /// <summary>
        /// Created by the first seat message that carries data, and dropped again in Close; while
        /// it exists, each tick sends keepSeat on the watch socket.
        /// </summary>
        private System.Timers.Timer _keepSeatTimer = null;
        /// <summary>
        /// The broadcast given to Connect; it is shared with the comment socket and the event args,
        /// and this class writes counts, times, tags, thread id and SetDisconnect into it.
        /// </summary>
        private broadcast _cast = null;
        /// <summary>
        /// Holds one entry per PostComment(comment, command, text) call that has not yet been
        /// answered. It is filled by the poster and drained by the message handler, which may run
        /// on another thread, hence the concurrent queue.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentQueue<ChatResult> _chatResults = new System.Collections.Concurrent.ConcurrentQueue<ChatResult>();
        #endregion
        #region public
        /// <summary>
        /// Reads the state of the watch socket; _ws is null before Connect and after Close, so the
        /// property needs a connected instance.
        /// </summary>
        public WebSocket4Net.WebSocketState controlState
        {
            get
            {
                return _ws.State;
            }
        }

        /// <summary>
        /// _wscomment is only set once a room message has arrived and is null again after
        /// CloseComment, so this needs a live comment socket.
        /// </summary>
        public WebSocket4Net.WebSocketState commentState
        {
            get
            {
                return _wscomment.commentState;
            }
        }

        /// <summary>
        /// Each field holds the last message of its type that was parsed, replaced whenever another
        /// one arrives; a message that fails to read as that type leaves null here.
        /// </summary>
        public ChatMessage_ServerTime chatMessage_ServerTime;
        public ChatMessage_Seat chatMessage_Seat;
        public ChatMessage_Stream chatMessage_Stream;
        public ChatMessage_Room chatMessage_Room;
        public ChatMessage_Schedule chatMessage_Schedule;
        public ChatMessage_Statistics chatMessage_Statistics;
        public ChatMessage_Akashic chatMessage_Akashic;
        #endregion
        #region event
        public event EventHandler<ConnectionErrorEventArgs> ConnectionError;
        public event EventHandler<ConnectServerEventArgs> ConnectServer;
        public event EventHandler<ReceivedChatEventArgs> ReceiveChat;
        public event EventHandler<ChatResultReceivedEventArgs> ReceiveChatResult;
        public event EventHandler<ReceivedPingEventArgs> ReceivePing;
        public event EventHandler<DetectEndEventArgs> DetectEnd;
        public event EventHandler<CloseWebSockEventArgs> CloseSocket;  
        public event EventHandler<TagUpdatedEventArgs> TagUpdated;

        /// <summary>
        /// The args carry _liveid so that handlers know which broadcast the chat belongs to, even
        /// when several instances run at once.
        /// </summary>
        protected virtual void OnReceiveChat(chat chat)
        {
            if (ReceiveChat != null)
            {
                ReceiveChat(this, new ReceivedChatEventArgs(chat,_liveid));
            }
        }

        /// <summary>
        /// Raised for every close of the watch socket, expected or not; handlers tell the two apart
        /// through the broadcast's SetDisconnect.
        /// </summary>
        protected virtual void OnCloseSocket()
        {
            if (CloseSocket != null)
            {
                CloseSocket(this, new CloseWebSockEventArgs(_cast));
            }
        }

        protected virtual void OnConnectionError(Exception ex)
        {
            if (ConnectionError != null)
            {
                ConnectionError(this, new ConnectionErrorEventArgs(ex, _cast));
            }
        }

        protected virtual void OnConnectServer(ConnectServerEventArgs e)
        {
            if (ConnectServer != null)
            {
                ConnectServer(this, e);
            }
        }

        protected virtual void OnReceiveChatResult(ChatResult result)
        {
            if (ReceiveChatResult != null)
            {
                ReceiveChatResult(this, new ChatResultReceivedEventArgs(result));
            }
        }

        /// <summary>
        /// The args carry this instance, so a handler can reach the socket that was pinged; pong
        /// has already been sent when this fires.
        /// </summary>
        protected virtual void OnReceivePing()
        {
            if (ReceivePing != null)
            {
                ReceivePing(this, new ReceivedPingEventArgs(this));
            }
        }

        protected virtual void OnDetectEnd()
        {
            if (DetectEnd != null)
            {
                DetectEnd(this, new DetectEndEventArgs(_cast));
            }
        }
        #endregion

        /// <summary>
        /// Nothing is set up here; Connect must be called before any other member that reads _cast
        /// or _ws.
        /// </summary>
        public NicoWebSocket()
        {
        }

        #region パブリック関数
        /// <summary>
        /// -1 until Connect stores its value (default 0); any value of 0 or more makes the room
        /// handler pass it to the comment socket's Connect.
        /// </summary>
        long _lastcomment = -1;
        /// <summary>
        /// Opens a socket only when none exists: a second call while connected just replaces the
        /// stored broadcast, user and lastcomment, and takes effect at the next room message. After
        /// Close, _ws is null and a call opens a new socket.
        /// </summary>
        public void Connect(broadcast cast,long lastcomment = 0)
        {
            this._cast = cast;
            this._userid = _cast.accountList_User.userid;
            this._liveid = _cast.liveid;
            this._lastcomment = lastcomment;
            // These are static values in Utility, so every instance shares them and the last
            // Connect decides the session that is used.
            Utility.pubcookie = "user_session=" + _cast.accountList_User.session;
            Utility.userSession = _cast.accountList_User.session;
            if (_ws == null)
            {
                _ws = NewSocket(_cast.wsurl);
                // The handlers are attached before Open so that the Opened event, which sends
                // startWatching, cannot be missed.
                _ws.Opened += _ws_Opened;
                _ws.MessageReceived += _ws_MessageReceived;
                _ws.Closed += _ws_Closed;
                _ws.Error += _ws_Error;
                _ws.Open();
            }
        }

        /// <summary>A socket to uri as the site's sockets (the watch and the comment socket) are opened.</summary>
        internal static WebSocket4Net.WebSocket NewSocket(string uri)
        {
            var ws = new WebSocket4Net.WebSocket(
                uri,
                "",
                null,
                null,
                nicoWebAPI.GetAppliName(),
                "",
                WebSocket4Net.WebSocketVersion.Rfc6455,
                null,
                System.Security.Authentication.SslProtocols.Tls12);
            // With automatic pings every 60 seconds, the socket library keeps the connection alive
            // on its own, apart from the server's ping messages that pong answers.
            ws.AutoSendPingInterval = 60;
            ws.EnableAutoSendPing = true;
            return ws;
        }

        /// <summary>
        /// Only logs and forwards the error; the socket is neither closed nor reopened here.
        /// </summary>
        private void _ws_Error(object sender, SuperSocket.ClientEngine.ErrorEventArgs e)
        {
            Utility.printDebug("NicoWebSocket Error {0}", e.Exception.Message);
            Utility.printDebug(e.Exception.StackTrace);
            OnConnectionError(e.Exception);
        }

        private void _ws_Closed(object sender, EventArgs e)
        {
            Utility.printDebug("NicoWebSocket Close {0}", e.ToString());
            // Both branches only log; SetDisconnect is true after a disconnect message or a
            // schedule message reset, so it tells whether the server ended the watch.
            if (_cast.SetDisconnect)
            {
                Utility.printDebug("{0} nicoWebSocket:想定してたclose", _cast.liveid);
            }
            else
            {
                Utility.printDebug("{0} nicoWebSocket:想定しないclose", _cast.liveid);
            }
            OnCloseSocket();
        }

        private void _ws_MessageReceived(object sender, WebSocket4Net.MessageReceivedEventArgs e)
        {
            //受信解析
            Utility.printDebug(e.Message);
            // Only messages that begin exactly with {"type":" are handled, so one with a leading
            // space or another first key is ignored, as is any type not named below.
            Match typeMatch = Regex.Match(e.Message, @"^{""type"":""([^""]+)""",RegexOptions.Compiled | RegexOptions.Singleline);
            if (typeMatch.Success)
            {
                string type = typeMatch.Groups[1].Value;
                string strjson = e.Message;
                if (type.Equals("ping"))
                {
                    //寿命延長確認
                    pong();
                    OnReceivePing();
                }else if (type.Equals("statistics"))
                {
                    var serializer = new DataContractJsonSerializer(typeof(ChatMessage_Statistics));
                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(strjson), false))
                    {
                        chatMessage_Statistics = serializer.ReadObject(ms) as ChatMessage_Statistics;
                    }

                    // Copies the viewer and comment counts into the broadcast object, where the
                    // rest of the program reads them.
                    _cast.watch_count = chatMessage_Statistics.data.viewers;
                    _cast.commentCount = chatMessage_Statistics.data.comments;
                }
                else if (type.Equals("serverTime"))
                {
                    var serializer = new DataContractJsonSerializer(typeof(ChatMessage_ServerTime));
                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(strjson), false))
                    {
                        chatMessage_ServerTime = serializer.ReadObject(ms) as ChatMessage_ServerTime;
                    }
                }
                else if (type.Equals("seat"))
                {
                    var serializer = new DataContractJsonSerializer(typeof(ChatMessage_Seat));
                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(strjson), false))
                    {
                        chatMessage_Seat = serializer.ReadObject(ms) as ChatMessage_Seat;
                    }
                    if (chatMessage_Seat != null )
                    {
                        if( chatMessage_Seat.data != null)
                        {
                            // The timer is built only once, so a later seat message with a
                            // different keepIntervalSec does not change it. The interval is in
                            // milliseconds: keepIntervalSec 30 gives 30000. A value of 0 or less
                            // makes the Timer constructor throw.
                            if (_keepSeatTimer == null)
                            {
                                _keepSeatTimer = new System.Timers.Timer(chatMessage_Seat.data.keepIntervalSec * 1000);
                                _keepSeatTimer.Elapsed += _keepSeatTimer_Elapsed;
                                _keepSeatTimer.Start();
                            }
                        }
                    }
                }
                else if (type.Equals("stream"))
                {
                    var serializer = new DataContractJsonSerializer(typeof(ChatMessage_Stream));
                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(strjson), false))
                    {
                        chatMessage_Stream = serializer.ReadObject(ms) as ChatMessage_Stream;
                    }
                }else if (type.Equals("room")){
                    var serializer = new DataContractJsonSerializer(typeof(ChatMessage_Room));
                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(strjson), false))
                    {
                        chatMessage_Room = serializer.ReadObject(ms) as ChatMessage_Room;
                    }
                    // The thread id is stored before the comment socket is opened, so the
                    // broadcast already knows the new thread when chats start to arrive.
                    _cast.update_threadId(chatMessage_Room.data.threadId);
                    // A later room message moves to another comment socket: the earlier one is closed.
                    CloseComment();
                    //部屋への入場開始
                    _wscomment = new NicoWebSocketComment();
                    _wscomment.ReceiveChat += _wscomment_ReceiveChat;
                    // The handler is attached before cast is set and Connect is called, so no
                    // early event is lost.
                    _wscomment.CloseChat += _wscomment_CloseChat; ;
                    _wscomment.ConnectServer += _wscomment_ConnectServer;
                    _wscomment.ConnectionError += _wscomment_ConnectionError;

                    _wscomment.cast = _cast;

                    // With Connect's default of 0, the five-argument call is used; only a stored
                    // value of -1 picks the shorter overload.
                    if(_lastcomment > -1)
                    {
                        _wscomment.Connect(chatMessage_Room.data.messageServer.uri, chatMessage_Room.data.threadId, chatMessage_Room.data.yourPostKey, _userid, _lastcomment);
                    }
                    else
                    {
                        _wscomment.Connect(chatMessage_Room.data.messageServer.uri, chatMessage_Room.data.threadId, chatMessage_Room.data.yourPostKey, _userid);
                    }
                }else if(type.Equals("schedule")){
                    var serializer = new DataContractJsonSerializer(typeof(ChatMessage_Schedule));
                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(strjson), false))
                    {
                        chatMessage_Schedule = serializer.ReadObject(ms) as ChatMessage_Schedule;
                    }

                    // A schedule message marks the broadcast as live again: ended_time goes back
                    // to 0 and SetDisconnect to false, so a later close counts as unexpected.
                    _cast.ended_time = 0;
                    _cast.SetDisconnect = false;
                    // DateTime.Parse uses the current culture. start_time set here is the zero
                    // point of vpos in PostComment, so comments posted before a schedule message
                    // use whatever start_time held before.
                    _cast.start_time = Utility.DateTimeToUnixTime(DateTime.Parse(chatMessage_Schedule.data.begin));
                    _cast.end_time = Utility.DateTimeToUnixTime(DateTime.Parse(chatMessage_Schedule.data.end));
                }else if(type.Equals("tagUpdated")){
                    ChatMessage_tagUpdated tagUpdated;
                    var serializer = new DataContractJsonSerializer(typeof(ChatMessage_tagUpdated));
                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(strjson), false))
                    {
                        tagUpdated = serializer.ReadObject(ms) as ChatMessage_tagUpdated;
                    }
                    // The first list only sets the broadcast's tags; a later one tells which tags came.
                    var tags = tagUpdated.data.tags.items.Select(t => t.text).ToList();
                    var before = _cast.tags;
                    _cast.tags = string.Join(" ", tags);
                    // Example: before "game talk" and now [game, talk, live] gives added [live],
                    // and TagUpdated fires with "live". On the first list, before is null, added
                    // stays empty and no event is raised. Removed tags never raise it.
                    var added = before == null ? new List<string>() : tags.Except(before.Split(' ')).ToList();
                    if (added.Count > 0) TagUpdated?.Invoke(this, new TagUpdatedEventArgs(_cast, string.Join(" ", added)));
                }else if(type.Equals("akashic")){
                    var serializer = new DataContractJsonSerializer(typeof(ChatMessage_Akashic));
                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(strjson), false))
                    {
                        chatMessage_Akashic = serializer.ReadObject(ms) as ChatMessage_Akashic;
                    }
                }else if(type.Equals("postCommentResult")){
                    // Results come in the order of the posts, so each answers the oldest waiting
                    // ChatResult; a post made without one gets one from the result's own text.
                    var serializer = new DataContractJsonSerializer(typeof(ChatMessage_postCommentResult));
                    // The text and mail of the echoed chat are used only when the queue is empty,
                    // so for a queued post the comment and command given at posting are what is
                    // reported.
                    ChatMessage_postCommentResult result;
                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(strjson), false))
                    {
                        result = serializer.ReadObject(ms) as ChatMessage_postCommentResult;
                    }
                    ChatResult item;
                    if (!_chatResults.TryDequeue(out item))
                    {
                        item = new ChatResult() { Comment = result.data.chat.content, Command = result.data.chat.mail };
                    }
                    // The server's status is written into the dequeued item, so its text box and
                    // texts come back unchanged with the outcome.
                    item.Status = result.data.status;
                    OnReceiveChatResult(item);
                }else if(type.Equals("disconnect")){
                    // DetectEnd is raised before SetDisconnect is set, so its handlers still see
                    // the old value; the close that Close then starts is logged as expected by
                    // _ws_Closed.
                    OnDetectEnd();
                    _cast.SetDisconnect = true;
                    if (_keepSeatTimer != null)
                    {
                        _keepSeatTimer.Stop();
                    }
                    // Close also removes the comment socket and the timer, so no keepSeat is sent
                    // after the server ended the watch.
                    Close();
                }
            }
        }

        private void _wscomment_ConnectionError(object sender, ConnectionErrorEventArgs e)
        {
            Utility.printDebug("_wscomment_ConnectionError {0}", e.Exception.Message);
            // When the disconnect was expected, a comment socket error shuts everything down.
            // Otherwise the public flag is raised before ConnectionError, so that the caller it
            // tells can see it and reconnect itself.
            if (_cast.SetDisconnect)
            {
                Close();
            }
            else
            {
                isNeedReConnect = true;
            }
            OnConnectionError(e.Exception);
        }

        private void _wscomment_ConnectServer(object sender, ConnectServerEventArgs e)
        {
            // Forwards the comment socket's args unchanged, so handlers get the comment socket's
            // own details.
            OnConnectServer(e);
        }

        private void _wscomment_CloseChat(object sender, EventArgs e)
        {
            Utility.printDebug("NicoWebSocket/closechat");
            // A comment socket that closes while the broadcast is watched was lost: reported as an error.
            _wscomment_ConnectionError(sender, new ConnectionErrorEventArgs(new Exception("comment socket closed"), _cast));
        }

        private void _wscomment_ReceiveChat(object sender, ReceivedChatEventArgs e)
        {
            // The live id is stamped onto the chat itself before it is forwarded, so it travels
            // with the chat beyond the event args too.
            e.chat.lid = _liveid;
            OnReceiveChat(e.chat);
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread pool thread, so this Send can run
        /// alongside the socket's own threads. The log line is written even when _ws is null.
        /// </summary>
        private void _keepSeatTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            //席の維持
            if (_ws != null)
            {
                _ws.Send("{\"type\":\"keepSeat\"}");
            }
            Utility.printDebug("{0} keepSeat",_cast.liveid);
        }

        /// <summary>
        /// startWatching is the first message this class sends on the watch socket; the typed
        /// messages handled in _ws_MessageReceived arrive after it.
        /// </summary>
        private void _ws_Opened(object sender, EventArgs e)
        {
            if (_ws != null)
            {
                //開始
                _ws.Send("{\"type\":\"startWatching\",\"data\":{}}");
            }
        }

        /// <summary>
        /// Called for each ping message before ReceivePing is raised; it does nothing but log when
        /// the watch socket is already gone.
        /// </summary>
        public void pong()
        {
            Utility.printDebug("{0} pong送信", _cast.liveid);
            if (_ws != null)
            {
                _ws.Send("{\"type\":\"pong\"}");
            }
        }

        /// <summary>
        /// The comment socket is closed first, then the timer, then the watch socket. Each step is
        /// guarded by a null check and clears its field, so calling Close twice is harmless.
        /// </summary>
        public void Close()
        {
            CloseComment();

            if(_keepSeatTimer != null)
            {
                // The handler is removed before Stop so that no further tick reaches
                // _keepSeatTimer_Elapsed from the dropped timer.
                _keepSeatTimer.Elapsed -= _keepSeatTimer_Elapsed;
                _keepSeatTimer.Stop();
                _keepSeatTimer = null;
            }

            if (_ws != null)
            {
                _ws.Close();
                // Setting _ws to null lets a later Connect open a fresh socket, and makes pong,
                // keepSeat and startWatching do nothing meanwhile.
                _ws = null;
            }
        }

        /// <summary>
        /// The four handlers are removed before Close, so a CloseChat that the old socket raises
        /// while closing no longer reaches _wscomment_CloseChat and is not reported as a lost
        /// connection.
        /// </summary>
        private void CloseComment()
        {
            if (_wscomment != null)
            {
                _wscomment.ReceiveChat -= _wscomment_ReceiveChat;
                _wscomment.CloseChat -= _wscomment_CloseChat;
                _wscomment.ConnectServer -= _wscomment_ConnectServer;
                _wscomment.ConnectionError -= _wscomment_ConnectionError;
                _wscomment.Close();
                _wscomment = null;
            }
        }

        public void PostComment(string comment,string command,TextBox text)
        {
            // The ChatResult built here waits for the postCommentResult of this post. Only the
            // sanitized comment and command reach the socket.
            ChatResult item = new ChatResult();
            // The text box travels with the ChatResult so that a ReceiveChatResult handler can
            // tell which input the result belongs to.
            item.textbox = text;

            item.Comment = comment;
            item.Command = command;

            // The unsanitized texts were stored above, so the ChatResult reports what the user
            // typed rather than what was sent.
            comment = Utility.Sanitizing(comment);
            command = Utility.Sanitizing(command);
            // The item is queued before the message is sent, so a result that arrives at once
            // still finds its entry.
            _chatResults.Enqueue(item);
            PostComment(comment, command);
        }

        /// <summary>
        /// Posts without queueing a ChatResult; its result then gets an item built from the echoed
        /// chat. The comment is written between quotes as given, and command must not be null,
        /// since Regex.Match and Contains are called on it.
        /// </summary>
        public void PostComment(string comment,string command)
        {
            //コメント送信
            Match positionMatch = Regex.Match(command, @"\b(ue|shita|hidari|migi|naka)\b",RegexOptions.Compiled | RegexOptions.Singleline);
            // Position uses word boundaries, so "blue" does not yield "ue"; size has none, so
            // "bigger" yields "big". For each, only the first match in command is used.
            Match sizeMatch = Regex.Match(command, "(small|big|medium)", RegexOptions.Compiled | RegexOptions.Singleline);
            // Alternation tries alternatives left to right at each position, so the "2" names are
            // listed before the shorter names; otherwise "white2" would match as "white" and
            // "red2" as "red".
            Match colorMatch = Regex.Match(command, "(white2|red2|orange2|yellow2|green2|blue2|purple2|white|red|pink|orange|yellow|green|cyan|blue|purple|black)",RegexOptions.Compiled | RegexOptions.Singleline);
            StringBuilder sendStr = new StringBuilder();
            sendStr.Append("{\"type\":\"postComment\",\"data\":{");
            sendStr.AppendFormat("\"text\":\"{0}\"",comment);
            // vpos is the time since start_time, shifted by timefix and multiplied by 100: a
            // difference of 12 with timefix 0 gives 1200.
            sendStr.AppendFormat(",\"vpos\":{0}",(Utility.DateTimeToUnixTime(DateTime.Now)-_cast.start_time+_cast.timefix)*100);
            // Any "184" in command, even as part of a longer token, marks the post as anonymous.
            if (command.Contains("184"))
            {
                sendStr.Append(",\"isAnonymous\":true");
            }
            if (positionMatch.Success)
            {
                sendStr.AppendFormat(",\"position\":\"{0}\"",positionMatch.Groups[0].Value);
            }
            if (sizeMatch.Success)
            {
                sendStr.AppendFormat(",\"size\":\"{0}\"", sizeMatch.Groups[0].Value);
            }
            if (colorMatch.Success)
            {
                sendStr.AppendFormat(",\"color\":\"{0}\"", colorMatch.Groups[0].Value);
            }
            sendStr.Append("}}");
            // _ws is used without a check, so posting needs a connected instance; before Connect
            // or after Close it is null.
            _ws.Send(sendStr.ToString());
        }
        #endregion
        
        #region

        /// <summary>
        /// Shapes that DataContractJsonSerializer fills from the watch socket's messages; each
        /// DataMember name must equal its JSON key, case included, and a missing key leaves the
        /// default value.
        /// </summary>
        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_ServerTime
        {
            [System.Runtime.Serialization.DataMember]
            public string type { get; set; }
            [System.Runtime.Serialization.DataMember]
            public ChatMessage_ServerTime_data data { get; set; }
        }

        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_ServerTime_data
        {
            [System.Runtime.Serialization.DataMember]
            public string currentMs { get; set; }
        }

        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_Seat
        {
            [System.Runtime.Serialization.DataMember]
            public string type { get; set; }
            [System.Runtime.Serialization.DataMember]
            public ChatMessage_Seat_data data { get; set; }
        }

        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_Seat_data
        {
            /// <summary>
            /// Drives the keepSeat timer, which takes this value times 1000 as its interval in
            /// milliseconds.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public int keepIntervalSec { get; set; }
        }

        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_Stream
        {
            [System.Runtime.Serialization.DataMember]
            public string type { get; set; }
            [System.Runtime.Serialization.DataMember]
            public ChatMessage_Stream_data data { get; set; }
        }

        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_Stream_data
        {
            [System.Runtime.Serialization.DataMember]
            public string uri { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string syncUrl { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string quality { get; set; }
            [System.Runtime.Serialization.DataMember]
            public List<string> availableQualities { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string protocol { get; set; }
        }

        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_Room
        {
            [System.Runtime.Serialization.DataMember]
            public string type { get; set; }
            [System.Runtime.Serialization.DataMember]
            public ChatMessage_Room_data data { get; set; }
        }

        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_Room_data
        {
            [System.Runtime.Serialization.DataMember]
            public string name { get; set; }
            [System.Runtime.Serialization.DataMember]
            public ChatMessage_Room_MessageServer messageServer { get; set; }
            /// <summary>
            /// Stored into the broadcast through update_threadId and passed to the comment socket's
            /// Connect, together with the message server uri and yourPostKey.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string threadId { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string yourPostKey { get; set; }
            [System.Runtime.Serialization.DataMember]
            public bool isFirst { get; set;}
            [System.Runtime.Serialization.DataMember]
            public string waybackkey { get; set; }
        }

        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_Room_MessageServer
        {
            [System.Runtime.Serialization.DataMember]
            public string uri { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string type { get; set; }
        }

        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_Schedule
        {
            [System.Runtime.Serialization.DataMember]
            public string type { get; set; }
            [System.Runtime.Serialization.DataMember]
            public ChatMessage_Schedule_data data { get; set; }
        }

        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_Schedule_data
        {
            /// <summary>
            /// Both are read with DateTime.Parse and turned into Unix time for start_time and
            /// end_time.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string begin { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string end { get; set; }
        }

        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_Statistics
        {
            [System.Runtime.Serialization.DataMember]
            public string type { get; set; }
            [System.Runtime.Serialization.DataMember]
            public ChatMessage_Statistics_data data { get; set; }
        }

        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_Statistics_data
        {
            [System.Runtime.Serialization.DataMember]
            public int viewers { get; set; }
            [System.Runtime.Serialization.DataMember]
            public int comments { get; set; }
            [System.Runtime.Serialization.DataMember]
            public int adPoints { get; set; }
            [System.Runtime.Serialization.DataMember]
            public int giftPoints { get; set; }
        }

        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_Akashic
        {
            [System.Runtime.Serialization.DataMember]
            public string type { get; set; }
            [System.Runtime.Serialization.DataMember]
            public ChatMessage_Akashic_data data { get; set; }
        }

        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_Akashic_data
        {
            [System.Runtime.Serialization.DataMember]
            public string playId { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string contentUrl { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string logServerUrl { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string status { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string token { get;set; }
            [System.Runtime.Serialization.DataMember]
            public string playerId { get; set; }
        }

        /// <summary>
        /// Read only in the postCommentResult branch, where data.chat is used only when no queued
        /// ChatResult is waiting.
        /// </summary>
        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_postCommentResult
        {
            [System.Runtime.Serialization.DataMember]
            public string type { get; set; }
            [System.Runtime.Serialization.DataMember]
            public ChatMessage_postCommentResult_data data { get; set; }
        }

        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_postCommentResult_data
        {
            [System.Runtime.Serialization.DataMember]
            public ChatMessage_postCommentResult_chat chat { get; set; }
            /// <summary>0 when the comment was taken; else the reason it was refused (ChatResult.Status).</summary>
            [System.Runtime.Serialization.DataMember]
            public int status { get; set; }
        }

        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_postCommentResult_chat
        {
            [System.Runtime.Serialization.DataMember]
            public string content { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string mail { get; set; }
            [System.Runtime.Serialization.DataMember]
            public int anonymity { get; set; }
            [System.Runtime.Serialization.DataMember]
            public bool restricted { get; set; }
        }

        [System.Runtime.Serialization.DataContract]
        public class ChatMessage_tagUpdated
        {
            [System.Runtime.Serialization.DataMember]
            public string type { get; set; }
            [System.Runtime.Serialization.DataMember]
            public ChatMessage_tagUpdated_data data { get; set; }
        }

        /// <summary>
        /// Without [DataContract] the serializer reads this type and the two below as plain types:
        /// every public read-write property is filled from the key of the same name, and the
        /// DataMember marks have no effect.
        /// </summary>
        public class ChatMessage_tagUpdated_data
        {
            [System.Runtime.Serialization.DataMember]
            public ChatMessage_tagUpdated_tags tags { get; set; }
        }

        public class ChatMessage_tagUpdated_tags
        {
            /// <summary>
            /// Only the text of each item is used, for the space-joined tag string kept in the
            /// broadcast.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public List<ChatMessage_tagUpdated_tag> items { get; set; }
            [System.Runtime.Serialization.DataMember]
            public bool ownerLocked { get; set; }
        }

        public class ChatMessage_tagUpdated_tag
        {
            [System.Runtime.Serialization.DataMember]
            public string text { get; set; }
            [System.Runtime.Serialization.DataMember]
            public bool locked { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string nicopediaArticleUrl { get; set; }
        }
        #endregion
    }
}
