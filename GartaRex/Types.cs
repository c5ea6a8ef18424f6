using System;
using System.Windows.Forms;

namespace GartaRex
{
    /// <summary>Which browser a link opens in: the system's default, or the one chosen in the settings.</summary>
    public enum BrowserSelect
    {
        Default,
        DefaultSet,
    }

    /// <summary>Why a comment was filtered.</summary>
    public enum Filteringtype
    {
        None,
        NotNicocas,
        FilteringResult,
    }

    /// <summary>The seat rooms of a broadcast; Arena is the first (1-based, as RoomToString reads it).</summary>
    public enum roomLevel
    {
        [EnumString("アリーナ")] Arena = 1,
        [EnumString("立A")] a,
        [EnumString("立B")] b,
        [EnumString("立C")] c,
        [EnumString("立D")] d,
        [EnumString("立E")] e,
        [EnumString("立F")] f,
        [EnumString("立G")] g,
        [EnumString("立H")] h,
        [EnumString("立I")] i,
    }

    /// <summary>A message made by the client for this user only, not one that came from the server.</summary>
    public enum ChatType
    {
        Personal,
    }

    public enum ErrorType
    {
        NotFound,
        Undefined,
    }

    /// <summary>How the background image of a grid is laid out.</summary>
    public enum CustImageLayout
    {
        None, TopLeft, TopRight, BottomLeft, BottomRight, Top, Bottom, Left, Right, Tile, Center, Stretch, Zoom, Hybrid,
    }

    /// <summary>Where the progress window (running) appears.</summary>
    public enum ProgressPosition
    {
        Center, TopLeft, TopRight, BottomLeft, BottomRight,
    }

    /// <summary>A heartbeat of a broadcast: its viewer and comment counts at that time.</summary>
    public class HeartBeatInfo
    {
        public HeartBeatInfo(broadcast cast)
        {
            watchCount = cast.watch_count;
            commentCount = cast.commentCount;
            time = DateTime.Now;
        }
        public int watchCount { get; private set; }
        public int commentCount { get; private set; }
        public DateTime time { get; private set; }
    }

    /// <summary>The caster of a broadcast, shown in the tab's tooltip.</summary>
    public class ownerInfo
    {
        public ownerInfo(broadcast cast, bool isOwner)
        {
            userid = cast.owner_id;
            name = cast.MasterName;
            this.isOwner = isOwner;
        }
        public string userid { get; set; }
        public string name { get; set; }
        public bool isOwner { get; set; }
        public override string ToString()
        {
            return isOwner ? name + "(" + userid + ") 放送者" : name + "(" + userid + ")";
        }
    }

    public delegate void ReceivedMessageEventHandler(object sender, ReceivedMessageEventArgs e);

    /// <summary>A received comment, with its fields as the chat(ReceivedMessageEventArgs, int) constructor reads them.</summary>
    public class ReceivedMessageEventArgs : EventArgs
    {
        public ReceivedMessageEventArgs(chat c, string liveid)
        {
            this.chat = c;
            this.liveid = liveid;
            Anonymity = c.Anonymity; Date = c.Date; Mail = c.Mail; Name = c.Name; Message = c.Message;
            Thread = c.Thread; UserId = c.UserId; locale = c.locale; No = c.No; Premium = c.Premium;
            Vpos = c.Vpos; date_usec = c.date_usec; score = c.score; yourpost = c.yourpost;
        }
        public chat chat { get; private set; }
        public string liveid { get; private set; }
        public bool Anonymity { get; private set; }
        public DateTime Date { get; private set; }
        public string Mail { get; private set; }
        public string Name { get; private set; }
        public string Message { get; private set; }
        public string Thread { get; private set; }
        public string UserId { get; private set; }
        public string locale { get; private set; }
        public int No { get; private set; }
        public int Premium { get; private set; }
        public int Vpos { get; private set; }
        public int date_usec { get; private set; }
        public int score { get; private set; }
        public bool yourpost { get; private set; }
    }

    public class ReceivedChatEventArgs : EventArgs
    {
        public ReceivedChatEventArgs(chat chat, string liveid) { this.chat = chat; LiveId = liveid; }
        public chat chat { get; private set; }
        public string LiveId { get; private set; }
    }

    public class ConnectionErrorEventArgs : EventArgs
    {
        public ConnectionErrorEventArgs(Exception ex, broadcast cast) { Exception = ex; this.cast = cast; }
        public Exception Exception { get; private set; }
        public broadcast cast { get; private set; }
    }

    /// <summary>The comment server accepted the thread request.</summary>
    public class ConnectServerEventArgs : EventArgs
    {
        public ConnectServerEventArgs(string ticket, string liveid) { this.ticket = ticket; this.liveid = liveid; }
        public string ticket { get; private set; }
        public string liveid { get; private set; }
    }

    public class ReceivedPingEventArgs : EventArgs
    {
        public ReceivedPingEventArgs(WebSocket.NicoWebSocket socket) { this.socket = socket; }
        public WebSocket.NicoWebSocket socket { get; private set; }
    }

    public class DetectEndEventArgs : EventArgs
    {
        public DetectEndEventArgs(broadcast cast) { this.cast = cast; }
        public broadcast cast { get; private set; }
    }

    /// <summary>The broadcast's tags changed; added holds the tags new to its list, separated by spaces.</summary>
    public class TagUpdatedEventArgs : EventArgs
    {
        public TagUpdatedEventArgs(broadcast cast, string added) { this.cast = cast; this.added = added; }
        public broadcast cast { get; private set; }
        public string added { get; private set; }
    }

    public class CloseWebSockEventArgs : EventArgs
    {
        public CloseWebSockEventArgs(broadcast cast) { this.cast = cast; }
        public broadcast cast { get; private set; }
    }

    /// <summary>The result of a posted comment: Status 0 is success, 1 posting too fast or busy, 8 too long.</summary>
    public class ChatResult
    {
        public TextBox textbox { get; set; }
        public string Comment { get; set; }
        public string Command { get; set; }
        public int Status { get; set; }
    }

    public class ChatResultReceivedEventArgs : EventArgs
    {
        public ChatResultReceivedEventArgs(ChatResult result) { ChatResult = result; }
        public ChatResult ChatResult { get; private set; }
    }
}
