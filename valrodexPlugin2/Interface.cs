/*
 * Defines the contract between the host application and its plugins. A plugin implements IPlugin
 * and is given an IPluginHost through its settable host property. Because IPluginHost extends
 * ICommnetAgent, that one object supplies host data and UI handles, raises the events whose
 * payloads are the classes in EventHandlerArgs.cs, and offers the calls that post comments and
 * connect to or extend broadcasts. The remaining interfaces describe read-only views of members,
 * communities, player status, published broadcasts and saved log entries.
 */
using GartaRex;
using GartaRex.WebSocket;
using System;
using System.Net;
using System.Windows.Forms;

namespace valrodexPlugin2
{
    /// <summary>
    /// Adds folders, cookies, UI objects and statistics on top of everything in ICommnetAgent, so
    /// any implementer must provide both sets of members.
    /// </summary>
    public interface IPluginHost : ICommnetAgent
    {
        string ApplicationDataFolder { get; }
        CookieContainer CookieContainer { get; }
        string PluginsFolder { get; }
        string IconFolder { get; }
        string SkinFolder { get; }
        int InterfaceVersion { get; }
        string ApplicationName { get; }
        string ApplicationVersion { get; }
        /// <summary>
        /// The host's main window, for use as a dialog owner.
        /// </summary>
        Form Win32WindowOwner { get; }

        bool SelectChat(GartaRex.chat chat);

        void ShowStatusMessage(string message);

        void ShowFaitalMessage(string message);

        void AddTalk(string message);

        void AddChat(chat chat);
        void AddChats(chat[] chats);

        chat[] Chats { get; }

        /// <summary>
        /// The menuItem parameter is typed only as object, so any menu item type compiles here and
        /// the implementation decides what it accepts.
        /// </summary>
        chat GetSelectedChat(object menuItem);
        chat GetSelectedChat();
        broadcast CurrentCast { get; }

        /// <summary>
        /// 配信の状態を取得する
        /// </summary>
        /// <param name="liveid">情報を取得したい配信のliveid</param>
        broadcast[] getLiveList(string liveid);

        /// <summary>
        /// community core idことcoidから会員一覧を取得する
        /// </summary>
        /// <param name="database">Trueで高速だが新規入会者、スタッフ、BSPを除く</param>
        UserInfo[] getCommunityMember(string coid,bool database );

        UserInfo getUserInfo(string userid,string coid);
        string getPlayerStatus(string liveid);
        // メニュー等々
        ToolStripDropDown SetupMenu { get; }
        ContextMenuStrip ChatMenu { get; }
        ToolStrip TopToolStrip { get; }
        void EditUserProfile(UserInfo userInfo);
        void DispUserComment(UserInfo userInfo);

        // 視聴者数,新規コメント数,コメントレート等取得
        int ActiveUserCount { get; }

        /// <summary>
        /// 1分以内にコメントした人をカウントする
        /// </summary>
        int ActiveUserCount1min { get; }

        /// <summary>
        /// 1分あたりのコメント取得
        /// </summary>
        int CommentPer1Min { get; }

        /// <summary>
        /// URLを指定から開く
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="browsername">ブラウザを起動したままさせる為の名称,省略可能</param>
        /// <param name="profileId">プロファイル毎に開く場合に使用 Operaの場合は Opera:name だとOperaの name プロファイルで開けます</param>
        void OpenLink(string url, string browsername, string profileId);

        /// <summary>
        /// URLを指定した方法で開く
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="browser">BrowserSelectまたはBrowserSelect.DefaultSet</param>
        void OpenLink(string url, BrowserSelect browser);

        /// <summary>
        /// 自分のユーザーIDを取得する
        /// </summary>
        int selfID { get; }

        /// <summary>
        /// 現在選択されているブラウザ名を取得する
        /// </summary>
        string SelectedBrowser { get; }

        /// <summary>
        /// ブラウザのセッションがなければ -1 
        /// </summary>
        string BrowserSession { get; }

        /// <summary>
        /// ネットワーク接続の状況を返します
        /// </summary>
        bool IsNetworkAvailable { get; }
    }

    /// <summary>
    /// Name and Description are read-only, while host has a setter so code outside the plugin can
    /// hand over the IPluginHost the plugin will use.
    /// </summary>
    public interface IPlugin
    {
        string Name { get; }
        string Description { get; }
        IPluginHost host { get; set; }
        bool IsAlive { get; }
        void Run();
    }

    /// <summary>
    /// Events use EventHandler&lt;T&gt; over the argument classes in EventHandlerArgs.cs, so a
    /// subscriber receives the sender plus a payload it cannot modify.
    /// </summary>
    public interface ICommnetAgent
    {
        // プラグイン側から呼ばれるイベント群
        event EventHandler Initialized;
        /// <summary>
        /// Initialized and PluginDispose use plain EventHandler, so their subscribers receive
        /// EventArgs with no data.
        /// </summary>
        event EventHandler PluginDispose;
        
        // 通常時、ホストから呼ばれるイベント群
        event EventHandler<ReceiveOpenBrowserEventArgs> OpenBrowser;
        event EventHandler<ReceiveChatEventArgs> ReceiveChat;
        /// <summary>
        /// ReceiveChat and ReceiveChat1 share the same argument type, so a handler written for one
        /// can be attached to the other.
        /// </summary>
        event EventHandler<ReceiveChatEventArgs> ReceiveChat1;
        event EventHandler<VoiceTalkEventArgs> VoiceTalk;
        event EventHandler<CommuninyInfoEventArgs> AlertConfig;
        event EventHandler<ReceiveContentStatusEventArgs> ConnectedServer;
        event EventHandler<ReceiveContentStatusEventArgs> SuccessExtend;
        event EventHandler<ReceiveContentStatusEventArgs> Extended;
        event EventHandler<ReceiveContentStatusEventArgs> Passed30Min;
        event EventHandler<ReceiveContentStatusEventArgs> Passed1Min;
        /// <summary>
        /// Unlike the broadcast-status events above it, DisconnectedServer passes the WebSocket
        /// client and thread id rather than a broadcast.
        /// </summary>
        event EventHandler<ConnectStreamEventArgs> DisconnectedServer;

        event EventHandler<ReceiveContentStatusEventArgs> ReceiveContentStatus;
        event EventHandler<ChatResultReceivedEventArgs> ChatResultReceived;
        /// <summary>
        /// TwitterTalk reuses VoiceTalkEventArgs, so its handlers get the text plus the voice,
        /// volume, tone and speed values.
        /// </summary>
        event EventHandler<VoiceTalkEventArgs> TwitterTalk;
        /// <summary>
        /// 60秒ごとに自動的に送信されているハートビートを受け取る際に発生するイベント
        /// </summary>
        event EventHandler<HeartBeatEventArgs> HeartBeat;

        bool CanPostComment { get; }
        bool CanPostOwnerComment { get; }

        bool CanPostBspComment { get; }

        /// <summary>
        /// 指定した放送が無料延長の対象かどうかを返します。
        /// </summary>
        /// <param name="id">chat Info</param>
        bool CanFreeExtend(string id);

        /// <summary>
        /// BSPを使って指定した番組にコメントを送信します
        /// </summary>
        /// <param name="message">送信するコメント</param>
        /// <param name="color">BSPに送信する際の色(アスキーのみ)</param>
        /// <param name="name">BSPに送信する際の名前</param>
        void PostBspComment(string message, string color, string name);

        /// <summary>
        /// BSPを使って指定した番組にコメントを送信します
        /// </summary>
        /// <param name="liveid">番組ID</param>
        /// <param name="message">送信するコメント</param>
        /// <param name="color">BSPに送信する際の色(アスキーのみ)</param>
        /// <param name="name">BSPに送信する際の名前</param>
        void PostBspComment(string liveid, string message, string color, string name);

        /// <summary>
        /// Overloads without liveid name no target broadcast, while those with it name one
        /// explicitly. The TextBox overload also receives a WinForms TextBox from the caller.
        /// </summary>
        void PostComment(string message, string command);
        void PostComment(string message, string command, TextBox txt);
        void PostComment(string liveid, string message, string command);
        /// <summary>
        /// Unlike PostComment, the owner variants return a bool, and both take a name in addition
        /// to the command.
        /// </summary>
        bool PostOwnerComment(string message, string command, string name);
        bool PostOwnerComment(string liveid, string message, string command, string name);

        /// <summary>
        /// 指定した配信中番組の鯖に繋ぎにいく
        /// </summary>
        /// <param name="id">chat Info</param>
        bool ConnectLivestream(string id);

        /// <summary>
        /// 指定した配信中番組の鯖に繋ぎにいく
        /// </summary>
        /// <param name="id">chat Info</param>
        bool ConnectLivestream(string id, bool pageopen);

        /// <summary>
        /// 指定した配信中番組の鯖に繋ぎにいく
        /// </summary>
        /// <param name="server">鯖のアドレス</param>
        /// <param name="port">ポート番号</param>
        /// <param name="thread">スレッドID</param>
        /// <param name="pageopen">ページを開くかどうか</param>
        bool ConnectLivestream(string server, int port, string thread, string arena, bool pageopen);

        /// <summary>
        /// 新規の配信枠を作成する
        /// </summary>
        /// <param name="id">mylistId</param>
        /// <param name="desc">説明文</param>
        string CreateLive(string id, string desc);

        /// <summary>
        /// 指定した配信中番組の鯖と切断する
        /// </summary>
        void Disconnect(string thread);

        /// <summary>
        /// 指定した配信中の番組を無料延長する
        /// </summary>
        /// <param name="id">chat info</param>
        bool FreeExtend(string id);

        /// <summary>
        /// 指定したURLからデータを取得するAPIを呼び出す
        /// </summary>
        /// <param name="url">URL</param>
        string GetHTTPResponse(string url);

        int countCommentMember(string liveid);

        /// <summary>
        /// Twitterへツイートしたい場合に呼び出し
        /// </summary>
        void PostTwitter(string message);
        /// <summary>
        /// Takes the text and the target as plain strings, so the accepted form of translateTo is
        /// set only by the implementation.
        /// </summary>
        string Translate(string message, string translateTo);
    }

    /// <summary>
    /// Read-only member view: live_broadcast and backstage are its only flags, and every other
    /// member is a string.
    /// </summary>
    public interface IMemberInfo
    {
        string userid { get; }
        string iconurl { get; }
        string profname { get; }
        bool live_broadcast { get;}
        bool backstage { get;}
    }

    /// <summary>
    /// Declares the same six members, with the same types, that CommuninyInfoEventArgs exposes,
    /// though that class does not implement this interface.
    /// </summary>
    public interface ICommunityInfo
    {
        string Coid { get; }
        string CommunityName { get; }
        string MasterName { get; }

        int CommunityLevel { get; }
        bool CommunityOnly { get; }
        string IconUrl { get; }
    }

    /// <summary>
    /// Read-only view of a broadcast's status. Times such as base_time, open_time and start_time
    /// are int, and flags such as is_owner and is_premium are int rather than bool, while is_join
    /// is a string.
    /// </summary>
    public interface IPlayerstatus
    {
        string liveid { get; }
        string standing { get; }
        string title { get; }
        string description { get; }
        string owner_id { get; }
        int comment_lock { get; }
        string provider_type { get; }
        string default_community { get; }
        int base_time { get; }
        int open_time { get; }
        int start_time { get; }
        string room_label { get; }
        string is_join { get; }
        int is_owner { get; }
        int archive { get; }
        string room_sheetno { get; }
        /// <summary>
        /// ms_addr, ms_port and ms_thread have the same types as the server, port and thread
        /// arguments of the five-parameter ConnectLivestream.
        /// </summary>
        string ms_addr { get; }
        int ms_port { get; }
        string ms_thread { get; }
        int user_id { get; }
        string userDomain { get; }
        int is_premium { get; }
    }

    /// <summary>
    /// Pairs a broadcast id with a token, both as strings.
    /// </summary>
    public interface IPublished
    {
        string liveid { get; }
        string token { get; }
    }
    /// <summary>A comment as plug-ins see it (implemented by GartaRex.chat).</summary>
    public interface IChat { }
    /// <summary>The extended members of a comment (implemented by GartaRex.chat).</summary>
    public interface IChatExt { }
    /// <summary>A broadcast as plug-ins see it (implemented by GartaRex.broadcast).</summary>
    public interface ICastInfo { }

    /// <summary>One broadcast of the saved log.</summary>
    public interface ILiveLogInfo
    {
        /// <summary>
        /// Comment and User are long and thread is an int, while the other identifiers, room
        /// included, are strings.
        /// </summary>
        string Caster { get; }
        long Comment { get; }
        string CommunityId { get; }
        string CommunityName { get; }
        DateTime Date { get; }
        string LiveId { get; }
        int thread { get; }
        string LiveName { get; }
        long User { get; }
        string room { get; }
    }
}
