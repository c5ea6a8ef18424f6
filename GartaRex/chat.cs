/*
 * Represents one comment from a live stream. It can be built from a websocket chat message, a
 * receive event, a string array, an XML node or string, an SQLite row, or another chat. Most
 * fields are fixed at construction; display name, profile name, colours, icon, standing and a few
 * auto-properties are set later by callers. The chat(chat, NameValueCollection) constructor
 * recognises slash commands in the message, most of them only from broadcaster-side Premium codes,
 * and rewrites them into readable text, updating poll state on the shared broadcast object.
 * CompareTo orders comments by number, falling back to date when both numbers are 0.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Xml;
using valrodexPlugin2;
using System.Data.SQLite;

namespace GartaRex
{
    /// <summary>
    /// コメントデータ
    /// </summary>
    public class chat : IChat, IChatExt, IComparable
    {
        #region フィールド
        private bool _Anonymity;
        private DateTime _Date;
        private string _Mail;
        private string _Message;
        private string _Name;
        private int _No;
        /// <summary>
        /// The Premium code decides IsCaster (2, 3, 6 or 7) and IsBSP (6 or 7). The client-made
        /// message constructor uses -10.
        /// </summary>
        private int _Premium;
        private string _Thread;
        private string _UserId;
        private int _Vpos;
        private string _locale;
        private string _NickName;
        private string _ProfName;
        private int _ForeColor;
        private int _BackColor;
        private string _IconPath;
        private string _standing;
        private bool _yourpost;
        int _date_usec;
        int _score;

        /// <summary>
        /// 例外（NG やアク禁など)で消されたメッセージ
        /// </summary>
        public Filteringtype FilteredReason;

        /// <summary>
        /// 例外で消されたコメントの、自分から見たソース
        /// anonは表示名取得の可能性を探りに行くためのソース
        /// </summary>
        public string FilterSource;

        /// <summary>
        /// 生のcc番号
        /// </summary>
        public string cid;

        /// <summary>
        /// コメントの送信元
        /// </summary>
        public string Origin;

        #endregion

        #region プロパティ
        /// <summary>
        /// 匿名かどうか
        /// </summary>
        public bool Anonymity
        {
            get { return _Anonymity; }
        }
        /// <summary>
        /// 投稿日時
        /// </summary>
        public DateTime Date
        {
            get { return _Date; }
        }
        /// <summary>
        /// メールアドレス
        /// </summary>
        public string Mail
        {
            get { return _Mail; }
        }
        /// <summary>
        /// 本文
        /// </summary>
        public string Message
        {
            get { return _Message; }
        }
        /// <summary>
        /// ユーザー名
        /// </summary>
        public string Name
        {
            get { return _Name; }
        }
        /// <summary>
        /// コメント番号
        /// </summary>
        public int No
        {
            get { return _No; }
        }
        /// <summary>
        /// プレミアム情報
        /// </summary>
        public int Premium
        {
            get { return _Premium; }
        }
        /// <summary>
        /// スレッド番号(書き込みに使う)
        /// </summary>
        public string Thread
        {
            get { return _Thread; }
        }
        /// <summary>
        /// ユーザー番号
        /// </summary>
        public string UserId
        {
            get { return _UserId; }
        }
        /// <summary>
        /// 動画再生からの相対秒数
        /// </summary>
        public int Vpos
        {
            get { return _Vpos; }
        }
        /// <summary>
        /// コメントした人の言語設定
        /// </summary>
        public string locale
        {
            get { return _locale; }
        }
        /// <summary>
        /// コメントしたユーザーの表示名
        /// </summary>
        public string NickName
        {
            get { return _NickName; }
            set { _NickName = value; }
        }
        /// <summary>
        /// プロフ欄に記述された名前
        /// </summary>
        public string ProfName
        {
            get { return _ProfName; }
            set { _ProfName = value; }
        }
        /// <summary>
        /// 文字色
        /// </summary>
        public int ForeColor
        {
            get { return _ForeColor; }
            set { _ForeColor = value; }
        }
        /// <summary>
        /// 背景色
        /// </summary>
        public int BackColor
        {
            get { return _BackColor; }
            set { _BackColor = value; }
        }
        /// <summary>
        /// アイコンのURL
        /// </summary>
        public string IconPath
        {
            get { return _IconPath; }
            set { _IconPath = value; }
        }
        /// <summary>
        /// 主・共・公式の時 true
        /// </summary>
        public bool IsCaster
        {
            // True for Premium codes 2, 3, 6 and 7; any other code gives false.
            get { if (_Premium == 3) return true;
                if (_Premium == 2) return true;
                if (_Premium == 6) return true;
                if (_Premium == 7) return true;
                return false;
            }
        }
        /// <summary>
        /// BSPの時 true
        /// </summary>
        public bool IsBSP
        {
            get
            {
                // True only for 6 and 7, so every BSP comment is also IsCaster.
                if (_Premium == 6) return true;
                if (_Premium == 7) return true;
                return false;
            }
        }
        /// <summary>
        /// スタンディング
        /// </summary>
        public string standing
        {
            get { return _standing; }
            set { _standing = value; }
        }
        /// <summary>
        /// 自分の投稿コメントだったらtrue
        /// </summary>
        public bool yourpost
        {
            get { return _yourpost; }
        }
        public int date_usec
        {
            get { return _date_usec; }
        }
        public int score
        {
            get { return _score; }
        }
        /// <summary>
        /// コメントの高さ (1コメントが何行になるか)
        /// </summary>
        public int TextHeight
        {
            get;
            set;
        }
        /// <summary>
        /// そのユーザーのコメント番号。
        /// </summary>
        public int commentCount
        {
            get;
            set;
        }
        public broadcast cast
        {
            get;
            set;
        }
        public UserInfo userinfo
        {
            get;
            set;
        }
        /// <summary>
        /// 放送のLV番号
        /// </summary>
        public string lid
        {
            get
            {
                // While a broadcast is attached, its liveid wins. The setter writes only the
                // backing field, so an assigned value shows only when cast is null.
                if (cast == null) return _lid;
                return cast.liveid;
            }
            set { _lid = value; }
        }
        #endregion

        /// <summary>
        /// 不可視の書式制御文字を取り除く
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string trimSpace(string str)
        {
            // Strips the four invisible format characters U+206C to U+206F. parse applies this to
            // the comment body after unescaping it.
            return str.Replace("\u206C", "").Replace("\u206D", "").Replace("\u206E", "").Replace("\u206F", "");
        }

        /// <summary>
        /// Starts empty so that lid returns "" rather than null when no broadcast and no value have
        /// been given.
        /// </summary>
        private string _lid = "";
        /// <summary>
        /// 値を入力しないデフォルトコンストラクタを無効化するコンストラクタ
        /// </summary>
        internal chat()
        {
        }

        /// <summary>
        /// 実装
        /// </summary>
        /// <param name="liveid"></param>
        /// <param name="chat"></param>
        public chat(string liveid, WebSocket.NicoWebSocketComment.ChatMessage_chat chat)
        {
            // The integer flags anonymity and yourpost become true only when they equal 1. The
            // date is converted from Unix time, the locale is set empty, and Name is left unset.
            _lid = liveid;
            _Anonymity = chat.chat.anonymity == 1;
            _Date = Utility.UnixTimeToDateTime(chat.chat.date);
            _date_usec = chat.chat.date_usec;
            _Mail = chat.chat.mail;
            _Message = chat.chat.content;
            _No = chat.chat.no;
            _Premium = chat.chat.premium;
            _Thread = chat.chat.thread;
            _UserId = chat.chat.user_id;
            _Vpos = chat.chat.vpos;
            _yourpost = chat.chat.yourpost == 1;
            _locale = "";
        }
        /// <summary>
        /// クライアントが問答無用で表示させたいコメント用のコンストラクタ
        /// </summary>
        /// <param name="no"></param>
        /// <param name="msg"></param>
        public chat(int no, string msg, broadcast cast)
        {
            _Anonymity = false;
            _Date = DateTime.Now;
            _Mail = "";
            _Message = msg;
            _No = no;
            _Premium = -10; // システムメッセージを意味する
            // cast may be null; then Thread and locale stay null and lid falls back to an empty
            // string.
            if (cast != null)
                _Thread = cast.ms_thread;
            _UserId = "";
            _Vpos = 0;
            if (cast != null)
                _locale = cast.userLanguage;
            this.cast = cast;
        }
        /// <summary>
        /// A message the client shows to this user only, like the system line above.
        /// </summary>
        public chat(ChatType type, string msg, broadcast cast) : this(0, msg, cast)
        {
        }
        /// <summary>
        /// 受信イベントから、コメントを作成
        /// </summary>
        /// <param name="c"></param>
        /// <param name="vpos">vposが0の場合のデフォルト値</param>
        public chat(ReceivedMessageEventArgs c, int vpos)
        {
            _Anonymity = c.Anonymity;
            _Date = c.Date;
            _Mail = c.Mail;
            _Name = c.Name;
            _Message = c.Message;
            _No = c.No;
            _Premium = c.Premium;
            _Thread = c.Thread;
            _UserId = c.UserId;
            _yourpost = c.yourpost;
            // A Vpos of 0 from the event is replaced by the caller's default, and any other value
            // is kept.
            if (c.Vpos == 0) _Vpos = vpos;
            else _Vpos = c.Vpos;
            // This goes through the lid property. cast is still null here, so the value is stored
            // in _lid.
            lid = c.liveid;
            _locale = c.locale;
            _date_usec = c.date_usec;
            _score = c.score;
        }

        public void setUserId(string userid) { 
            _UserId=userid;
        }

        /// <summary>
        /// 配列から生成するコンストラクタ
        /// </summary>
        /// <param name="c"></param>
        public chat(string[] c, bool dmy)
        {
            //無名を弾く
            double dOut;
            // Array layout: [1] thread, [2] user id, [3] nickname, [4] number text, [5] body, [6]
            // mail, [7] premium, [8] vpos. A user id that parses as a number (NumberStyles.Any
            // also accepts forms like "1,234") marks the comment as not anonymous, and anything
            // else marks it as anonymous.
            if (Double.TryParse(c[2], System.Globalization.NumberStyles.Any,
                    System.Globalization.NumberFormatInfo.InvariantInfo, out dOut))
            {
                _Anonymity = false;
            }
            else
            {
                _Anonymity = true;
            }

            _Mail = c[6];
            _Message = c[5];
            // Only the first run of digits is taken, so "No.123" gives 123 and text without digits
            // gives 0.
            Match match = Regex.Match(c[4], @"\d+", RegexOptions.Singleline);
            if (match.Success)
                _No = Int32.Parse(match.Value);
            else
                _No = 0;
            // Int32.Parse throws on non-integer premium or vpos fields, so the array must hold at
            // least nine well-formed entries. The date is never set here and keeps its default.
            _Premium = Int32.Parse(c[7]);
            _Thread = c[1];
            _UserId = c[2];
            _Vpos = Int32.Parse(c[8]);
            _locale = "ja-jp";
            _NickName = c[3];
        }
        /// <summary>
        /// 単品のコンストラクタ
        /// </summary>
        /// <param name="anonymity"></param>
        /// <param name="date"></param>
        /// <param name="isPremium"></param>
        /// <param name="command"></param>
        /// <param name="comment"></param>
        /// <param name="CommentNo"></param>
        /// <param name="thread"></param>
        /// <param name="userId"></param>
        /// <param name="vpos"></param>
        public chat(bool anonymity, int isPremium, DateTime date, string command, string comment, int CommentNo, string thread, string userId, int vpos, string name = "")
        {
            // Every value comes straight from the arguments, and the locale is fixed to ja-jp.
            _Anonymity = anonymity;
            _Mail = command;
            _Message = comment;
            _No = CommentNo;
            _Premium = isPremium;
            _Thread = thread;
            _UserId = userId;
            _Vpos = vpos;
            _locale = "ja-jp";
            _Date = date;
            _Name = name;
        }

        public chat(XmlNode c)
        {
            parse(c);
        }

        public void parse(XmlNode node)
        {
            // Each attribute is read through the Utility helpers, with a default when it is
            // missing. A missing anonymity attribute reads as -1 and so counts as not anonymous.
            _date_usec = Utility.SelectInt  (node, "@date_usec", 0);
            _Mail      = Utility.SelectString(node, "@mail");
            _Anonymity = Utility.SelectInt  (node, "@anonymity",-1) == 1;
            _Name      = Utility.SelectString(node, "@name");
            _No        = Utility.SelectInt  (node, "@no",0);
            _Premium   = Utility.SelectInt  (node, "@premium",0);
            _Thread    = Utility.SelectString(node, "@thread");
            _UserId    = Utility.SelectString(node, "@user_id");
            _Message   = trimSpace(Utility.Unsanitizing(node.InnerText));
            // The date is read in one of three ways. An empty body uses SelectDateTime with a now
            // default. A missing user_id takes the id from the "user" attribute and parses the
            // date with DateTime.Parse; if that parse throws, the date stays DateTime.MinValue.
            // Otherwise SelectDateTime is used. Each result passes through Utility.JSTtoLocal.
            if (string.IsNullOrEmpty(_Message)) // 生放送
                _Date = Utility.JSTtoLocal(Utility.SelectDateTime(node, "@date", DateTime.Now));
            else if (string.IsNullOrEmpty(_UserId)) { /* 公式生放送 */
                _UserId = Utility.SelectString(node, "@user");
                try { 
                    _Date = Utility.JSTtoLocal(DateTime.Parse(Utility.SelectString(node, "@date")));
                }
                catch { }
            }
            else
                _Date      = Utility.JSTtoLocal(Utility.SelectDateTime(node, "@date", DateTime.Now));
            _Vpos    = Utility.SelectInt(node, "@vpos", 0);
            _yourpost = Utility.SelectInt(node, "@yourpost", 0) == 1;
            _locale = Utility.SelectString(node, "@locale");
            // ホットマジッkコメント対策
            if (!string.IsNullOrEmpty(_Message) && _Message.StartsWith("/hb") && _Premium == 3)
            {
                _UserId = "hb";
            }
            _score = Utility.SelectInt(node, "@score", 0);
            Origin = Utility.SelectString(node, "@origin");
            _NickName = Utility.SelectString(node, "@nickname");
        }

        /// <summary>
        /// コメントをパースする
        /// </summary>
        /// <param name="str">受信メッセージ</param>
        public chat(string str)
        {
            // A null or empty string throws. Malformed XML is caught and ignored, leaving a chat
            // with default fields rather than an exception.
            if (string.IsNullOrEmpty(str)) throw new ArgumentException();
            XmlDocument xdoc = new XmlDocument();
            try
            {
                xdoc.LoadXml(str);
                parse(xdoc.FirstChild);
            }
            catch (Exception)
            {
            }
        }

        #region SQLite DB対応
        public chat(SQLiteDataReader record)
        {
            // The (Int64) casts unbox values stored as 64-bit integers and require exactly that
            // type. The date column is read as DateTime ticks.
            _No = (int)(Int64)record["no"];
            _UserId = record["uid"].ToString();
            _Message = record["message"].ToString();
            _Mail = record["mail"].ToString();
            _Vpos = (int)(Int64)record["vpos"];
            _Date = new DateTime((Int64)record["date"]);
            _Premium = (int)(Int64)record["premium"];
            _Anonymity = (Int64)record["anonymity"] == 1;
            _Thread = record["thread"].ToString();
            cid = record["cid"].ToString();
            lid = record["lid"].ToString();
            _locale = record["locale"].ToString();
        }
        #endregion

        /// <summary>
        /// 特殊コメントをコマンドでもらったときに変換するやつ
        /// </summary>
        /// <param name="msg"></param>
        public chat(chat msg) : this(msg, null) { }

        /// <summary>
        /// Checks run in order. "/press show_tw" is tested before "/press show", which is its
        /// prefix. It is the only command accepted from any user, with no IsCaster check. Branches
        /// that return skip the checks after them, and a message that matches no branch is copied
        /// unchanged by the final else.
        /// </summary>
        public chat(chat msg, NameValueCollection constMessages)
        {
            msg.Message.Trim();
            //ツイッター処理
            if (msg.Message.StartsWith("/press show_tw"))
            {
                XmlDocument xdoc = new XmlDocument();
                try
                {
                    // Substring(15) skips "/press show_tw " (14 characters plus a space) and
                    // parses the rest as XML with text, screen_name and profile_image_url
                    // elements. Any failure replaces the body with the error text.
                    xdoc.LoadXml(msg.Message.Substring(15));
                    XmlNode c = xdoc.FirstChild;
                    copyField(msg);
                    this._Mail += " twit";
                    this._Message = Utility.SelectString(c, "text");
                    this._NickName = Utility.SelectString(c, "screen_name");
                    this._IconPath = Utility.SelectString(c, "profile_image_url");
                }
                catch { this.setError(msg.Message); }
                return;
            }
            //放送主用コメントか plus公式用
            if (msg.IsCaster)
            {
                //座席移動コメント
                if (msg.Message.StartsWith("/hb ifseetno "))
                {
                    copyField(msg);
                    try
                    {
                        this._Message = string.Format(constMessages == null ? "座席移動します {0}" : constMessages["message_hb"], msg.Message.Substring(13));
                        this._NickName = constMessages == null ? "追い出し" : constMessages["message_hb_user"];
                        this._ProfName = this._NickName;
                        return;
                    }
                    catch (FormatException) { this._Message = constMessages == null ? "" : constMessages["message_hb"]; }
                    catch { }
                }
                //back広告コメント
                else if (msg.Message.StartsWith("/uadpoint"))
                {
                    copyField(msg);
                    try
                    {
                        // "/uadpoint " is 10 characters. The rest is split on spaces and the
                        // second token is shown as the point total: "/uadpoint 5 1200" shows 1200.
                        // With no constMessages, NickName keeps the copied value.
                        string[] p = msg.Message.Substring(10).Split(' ');
                        this._Message = string.Format(constMessages == null ? "広告が設定されました 累計ポイント数が{0}になりました" : constMessages["message_cm"], p[1]);
                        this._NickName = constMessages == null ? this._NickName : constMessages["message_cm_user"];
                        this._ProfName = this._NickName;
                        return;
                    }
                    catch (FormatException) { this._Message = constMessages == null ? "" : constMessages["message_cm"] ; }
                    catch {}
                }
            }
            //BS公式用コメント(870以前)
            if (msg.Message.StartsWith("/press show"))
            {
                // Only IsCaster or IsBSP senders are handled here; others fall through to the
                // later checks. The text after "/press show " (12 characters) has the form
                // "<colour> <body> @ <name>". For "red hello @ nick", Mail becomes "red back", the
                // body becomes "hello", and both Name and UserId become "nick".
                if (msg.IsCaster || msg.IsBSP)//公式かBSPでないと弾く
                {
                    try
                    {
                        copyField(msg);
                        if (msg.Message.Length > 12)
                        {
                            string p = msg.Message.Substring(12);
                            int index = p.LastIndexOf(" @ ");
                            if (index > 0)
                            {
                                string name = p.Substring(index + 3);
                                p = p.Substring(0, index);
                                index = p.IndexOf(' ');
                                string back = p.Substring(0, index);
                                string message = p.Substring(index + 1);
                                copyField(msg);
                                this._Mail = back + " back";
                                this._Message = message;
                                this._Name = name;
                                if (this.userinfo != null)
                                {
                                    // userinfo was copied from msg by copyField, so the icon is
                                    // the source comment's icon, if it has one.
                                    this._IconPath = this.userinfo.IconUrl;
                                }
                                this._UserId = name;
                            }
                            else
                            {
                                // Without a " @ " separator, the name shows as 非表示. A trailing "
                                // @" is still cut off, and the colour and body are split the same
                                // way.
                                this._Name = "非表示";
                                index = p.LastIndexOf(" @");
                                if (index > 0)
                                {
                                    p = p.Substring(0, index);
                                    index = p.IndexOf(' ');
                                    string back = p.Substring(0, index);
                                    string message = p.Substring(index + 1);
                                    copyField(msg);
                                    this._Mail = back + " back";
                                    this._Message = message;
                                    this._UserId = msg.UserId;
                                }
                                else
                                {
                                    // With no separator at all, the source mail and body are kept
                                    // whole.
                                    this._Mail = msg.Mail;
                                    this._Message = msg.Message;
                                    this._UserId = msg.UserId;
                                }
                            }
                        }
                    }
                    catch { this.setError(msg.Message); }
                    // A handled /press show always returns, whether or not parsing succeeded.
                    return;
                }
            }
            //BS公式用コメント(871)
            if (msg.Message.StartsWith("/koukoku show2") && msg.IsCaster)
            {
                try
                {
                    copyField(msg);
                    // "/koukoku show2 " is 15 characters; the rest is the body.
                    this._Message = msg.Message.Substring(15);
                }
                catch { this.setError(msg.Message); }
            }
            else if (msg.Message.StartsWith("/info") && msg.IsCaster)
            {
                //info ロビーにいるユーザー数が900人を超えています
                try
                {
                    copyField(msg);
                    // Substring(7) drops "/info" plus two more characters, as in "/info 2 text",
                    // which shows "text".
                    this._Message = msg.Message.Substring(7);
                }
                catch { this.setError(msg.Message); }
            }
            //権限表示(権限付与)
            else if (msg.Message.StartsWith("/perm") && msg.IsCaster)
            {
                try
                {
                    copyField(msg);
                    // A bare "/perm" has nothing after it, so the body becomes an error message
                    // about "perm". Otherwise "/perm " (6 characters) is removed.
                    if (msg.Message.Length > 5)
                    {
                        this._Message = msg.Message.Substring(6);
                    }
                    else
                    {
                        this.setError(msg.Message.Substring(1));
                    }
                }
                catch { this.setError(msg.Message); }
            }
            //neko_info
            else if (msg.Message.StartsWith("/chukei") && msg.IsCaster)
            {
                //chukei[blue]<事件情報＞此度の事件の中心地は、千葉県浦安市です。 ％％<事件情報＞発生日時：19日00：00
                //chukei<strong>浦安市を中心とした震度3以上の地震が3時41分ごろありました、震源はユニバーサルスタジオジャパン周辺、最大震度4を想定しています。引き続き強い地面の揺れにご注意ください。
                try
                {
                    copyField(msg);
                    this._Mail = this._Mail + " chukei";
                    // The colour comes from Utility.ChukeiColor, the first 13 characters are
                    // removed, " chukei" is added to the mail, and anonymity is recomputed by
                    // Utility.Check184 from the user id.
                    this._ForeColor = Utility.ChukeiColor(msg.Message).ToArgb();
                    this._Message = msg.Message.Substring(13);
                    this._Premium = msg.Premium;
                    this._Anonymity = Utility.Check184(msg.UserId);
                }
                catch { this.setError(msg.Message); }
            }
            //enquete
            else if (msg.Message.StartsWith("/vote start ") && msg.IsCaster && msg.cast != null)
            {
                // Poll state lives on the shared broadcast object and is reset before parsing.
                // enqEnable stays true even if parsing fails below. At least a title and two
                // choices are required: "/vote start Q A B" sets title Q and choices [A, B] and
                // shows "アンケート:Q\n1:A\n2:B".
                msg.cast.enqTitle = "";
                msg.cast.enqStr = null;
                msg.cast.enqResult = null;
                msg.cast.enqEnable = true;
                string[] p = Utility.SplitByWhiteSpace(msg.Message.Substring(12));
                if (p.Length > 2)
                {
                    msg.cast.enqTitle = p[0];
                    msg.cast.enqStr = new string[p.Length - 1];
                    Array.Copy(p, 1, msg.cast.enqStr, 0, p.Length - 1);
                }
                else
                {
                    this.setError(msg.Message);
                    return;
                }
                try
                {
                    copyField(msg);
                    StringBuilder str = new StringBuilder();
                    str.AppendFormat("アンケート:{0}", msg.cast.enqTitle);
                    for (int i = 0; i < msg.cast.enqStr.Length; i++)
                    {
                        str.AppendFormat("\n{0}:{1}", i + 1, msg.cast.enqStr[i]);
                    }
                    this._Message = str.ToString();
                }
                catch { this.setError(msg.Message); }
            }
            else if (msg.Message.StartsWith("/vote stop") && msg.IsCaster && msg.cast != null)
            {
                // Stopping a poll only clears enqEnable; title, choices and results stay for a
                // later showresult.
                msg.cast.enqEnable = false;
                copyField(msg);
                this._Message = "アンケートが終了しました";
            }//enquete
            else if (msg.Message.StartsWith("/vote showresult") && msg.IsCaster && msg.cast != null)
            {
                string body = "";
                // "/vote showresult " is 17 characters, so Substring(20) starts just after "per".
                // For any other format, body stays empty.
                if (msg.Message.Substring(17).StartsWith("per"))//date<～vote showresult 等とか。
                {
                    body = msg.Message.Substring(20);
                }
                else if (msg.Message.Substring(17).StartsWith("text_per"))//date<～vote showresult text_per 等とか。
                {
                    body = msg.Message.Substring(27);
                }
                string[] p = Utility.SplitByWhiteSpace(body);// タイトル 1票数,1%,2票数,2%,三票数,3%.....,
                try
                {
                    int choiceCount = 0;
                    int totalVotes = 0;
                    if (msg.cast.enqStr == null)//開始前なら、
                    {
                        // If no poll was started, every token after the title is taken as a
                        // result. Otherwise the number of stored choices sets how many tokens are
                        // read.
                        choiceCount = p.Length - 1;
                    }
                    else
                    {
                        choiceCount = msg.cast.enqStr.Length;
                    }
                    copyField(msg);
                    if (String.IsNullOrEmpty(msg.cast.enqTitle))
                        msg.cast.enqTitle = "*****";
                    StringBuilder str = new StringBuilder();
                    msg.cast.enqResult = new int[choiceCount];
                    str.AppendFormat("アンケート結果:{0}", msg.cast.enqTitle);
                    for (int i = 0; i < choiceCount; i++)
                    {
                        // Each count is parsed and totalled, and a bad token jumps to setError.
                        // Counts 300 and 100 give a total of 400, shown as 75.00 and 25.00.
                        msg.cast.enqResult[i] = Int32.Parse(p[i]);
                        totalVotes += msg.cast.enqResult[i];
                    }
                    for (int i = 0; i < choiceCount; i++)
                    {
                        // {1,-10} pads the choice text to 10 characters, left-aligned. A zero
                        // count prints 0 without dividing, so an all-zero poll never divides by a
                        // total of zero.
                        str.AppendFormat("\n{0}:{1,-10} {2:0.00}",
                            i + 1, msg.cast.enqStr == null ? "*" : msg.cast.enqStr[i],
                            msg.cast.enqResult[i] == 0 ? 0 : (double)msg.cast.enqResult[i] / totalVotes * 100);
                    }
                    this._Message = str.ToString();
                }
                catch { this.setError(msg.Message); }
            }
            else
            {
                copyField(msg);
            }
        }


        private void setError(string msg)
        {
            // Replaces the body with a message saying analysis of the quoted text failed. The
            // other fields keep whatever was copied before.
            this._Message = "「" + msg + "」の分析に失敗しました";
        }
        /// <summary>
        /// Name, ProfName, ForeColor, IconPath, yourpost, date_usec, cid, Origin and the filter
        /// fields are not copied. _lid takes src.lid, which is the broadcast's liveid when src has
        /// one.
        /// </summary>
        private void copyField(chat src)
        {
            this._Anonymity = src.Anonymity;
            this._Date = src.Date;
            this._Mail = src.Mail;
            this._Message = src.Message;
            this._No = src.No;
            this._Premium = src.Premium;
            this._Thread = src.Thread;
            this._lid = src.lid;
            this._UserId = src.UserId;
            this._Vpos = src.Vpos;
            this._NickName = src.NickName;
            this._BackColor = src.BackColor;
            this._locale = src.locale;
            this._score = src.score;

            this.userinfo = src.userinfo;
            // The same broadcast object is shared, not copied, so poll changes made through either
            // chat are seen by both.
            this.cast = src.cast;
            this.commentCount = src.commentCount;
            this.TextHeight = src.TextHeight;
            this.standing = src.standing;
        }

        /// <summary>
        /// Sets the body and gives the same value to both NickName and ProfName.
        /// </summary>
        public void setMessage(string msg, string name)
        {
            this._Message = msg;
            this._NickName = name;
            this._ProfName = name;
        }

        /// <summary>
        /// コメントの大小比較
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                // A non-null comment sorts after null.
                return 1;
            }
            if (this.GetType() != obj.GetType())
            {
                throw new ArgumentException("別の型とは比較できません。", "obj");
            }
            // Number order is used unless both numbers are 0, as with client-made system lines.
            // Then the dates decide. When only one number is 0, that comment sorts before numbered
            // ones.
            if (this._No == 0 &&
                ((chat)obj)._No == 0)
            {
                return this._Date.CompareTo(
                    ((chat)obj)._Date);
            }
            else
            {
                return this._No.CompareTo(
                    ((chat)obj)._No);
            }
        }
    }
}
