/*
 * Base for classes that log in to niconico, holding the login mail and password, one
 * CookieContainer, the buffer size and the timeout. accessSite sends a GET through that container,
 * so cookies set by the server are kept for later requests that use the same container.
 */
using System.Net;

namespace GartaRex
{
    /// <summary>
    /// niconicoにログインしてデータを取得するクラスの基底クラスです。
    /// </summary>
    public abstract class niconicoBase
    {
        /// <summary>
        /// バイトを読み書きするときのバッファーサイズを取得、設定するフィールドです。
        /// </summary>
        protected int _bufferSize;

        /// <summary>
        /// クッキーを取得、設定するフィールドです。
        /// </summary>
        protected CookieContainer _cookies;

        /// <summary>
        /// ログインに必要なメールアドレスを取得、設定するフィールドです。
        /// </summary>
        protected string _mail;

        /// <summary>
        /// ログインに必要なパスワードを取得、設定するフィールドです。
        /// </summary>
        protected string _password;

        /// <summary>
        /// 通信をタイムアウトするまでの時間をミリ秒単位で取得、設定するフィールドです。
        /// </summary>
        protected int _timeout;

        /// <summary>
        /// 規定値からniconicoBaseクラスの新しいインスタンスを初期化します。
        /// </summary>
        public niconicoBase()
        {
            // Defaults: an empty container, a 4096-byte buffer and a 5000 ms timeout.
            _cookies = new CookieContainer();
            _bufferSize = 4096;
            _timeout = 5000;
        }

        /// <summary>
        /// メールアドレスとパスワードを指定してniconicoBaseクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="mail">ログインに使用するメールアドレスを指定します。</param>
        /// <param name="password">ログインに使用するパスワードを指定します。</param>
        public niconicoBase(string mail, string password) : this()
        {
            // Chains to the default constructor first, so the container and defaults exist before
            // the credentials are stored.
            _mail = mail;
            _password = password;
        }

        /// <summary>
        /// 指定したURLにWebリクエストを送り、通信に利用したクッキーをCookieContainerに格納します。
        /// </summary>
        /// <param name="url">接続を試みるURLを指定します。</param>
        protected void accessSite(string url)
        {
            HttpWebResponse res = null;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(Utility.ServiceUrl(url));
                req.Timeout = _timeout;
                req.CookieContainer = _cookies;

                // Request errors propagate to the caller; the body is never read, and finally
                // closes a response only if one was received.
                res = (HttpWebResponse)req.GetResponse();
            }
            finally
            {
                if (res != null)
                    res.Close();
            }

        }
    }
}
