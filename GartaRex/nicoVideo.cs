/*
 * Downloads niconico videos to disk and fetches their comment threads, using a cookie header (or a
 * legacy CookieContainer) for the logged-in session. GetVideoInfo queries the getflv API and
 * yields a VideoInfo whose watch, video and message URLs drive the rest. A download first requests
 * the watch page, then writes the video URL's body into a "dl_" temp file, which tempToSaveFile
 * moves to the final name. DownloadVideo blocks until the download is done, while
 * DownloadMovieAsync chains ResponseCallback and ReadCallback on thread-pool threads and reports
 * through the DownLoadStart, DownLoadProgress and DownloadEnd events. Both kinds of download start
 * only while the shared asyncState is Idle, and comments are fetched by POSTing a thread XML
 * element to the message URL and parsing the returned chat elements.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;

namespace GartaRex
{
    /// <summary>
    /// ニコニコ動画から動画とコメントを取得するクラスです。
    /// </summary>
    public class nicoVideo
    {
        /// <summary>
        /// 非同期処理の状態を表します。
        /// </summary>
        enum AsyncState
        {
            /// <summary>
            /// No download is in progress; both download entry points refuse to start from any
            /// other value.
            /// </summary>
            Idle,
            /// <summary>
            /// A download is transferring; ReadCallback issues the next read only while the state
            /// is still this value.
            /// </summary>
            Running,
            Processing,
            /// <summary>
            /// Set by CancelDownload; ReadCallback notices it after the next chunk with data is
            /// written, then discards the temp file and returns to Idle.
            /// </summary>
            Canceling
        }


        /// <summary>
        /// 非同期処理の中間状態を表します。
        /// </summary>
        class AsyncStateObject
        {
            /// <summary>
            /// Receives each chunk; allocated with _bufferSize bytes when the response arrives and
            /// reused for every read.
            /// </summary>
            public byte[] buffer;
            /// <summary>
            /// Extension with its leading dot, from getVideoExtention, appended to fileName when
            /// the file is saved.
            /// </summary>
            public string extention;
            /// <summary>
            /// Target path without extension, e.g. videos/movie for a fileName argument of
            /// videos/movie.flv.
            /// </summary>
            public string fileName;
            /// <summary>
            /// Running total of bytes written, passed to the progress and end events.
            /// </summary>
            public long readBytes;
            /// <summary>
            /// Temp file being written; it stays null if EndGetResponse fails before the file is
            /// created.
            /// </summary>
            public FileStream saveStream;
            /// <summary>
            /// Holds the HttpWebRequest until EndGetResponse, then the response stream that
            /// ReadCallback reads from.
            /// </summary>
            public object stateObject;
            /// <summary>
            /// The "dl_" temp path in the target directory, e.g. videos/dl_movie.mp4 for an 'm'
            /// video.
            /// </summary>
            public string tempFileName;
            /// <summary>
            /// Response Content-Length, or -1 when the server sends none.
            /// </summary>
            public long totalBytes;
        }

        /// <summary>
        /// FileDownload完了時に発生します。
        /// </summary>
        public event EventHandler<DownloadEventArgs> DownloadEnd;

        /// <summary>
        /// FileDownload進行状況が変更されたら発生します。
        /// </summary>
        public event EventHandler<DownloadEventArgs> DownLoadProgress;

        /// <summary>
        /// FileDownload開始時に発生します。
        /// </summary>
        public event EventHandler<DownloadEventArgs> DownLoadStart;

        /// <summary>
        /// Shared by the synchronous and asynchronous downloads; written both from the caller's
        /// thread and from the callbacks.
        /// </summary>
        AsyncState asyncState;
        /// <summary>
        /// Sent as user_id in the wayback comment request.
        /// </summary>
        int _userid;
        int _bufferSize;
        int _timeout;
        /// <summary>
        /// The container passed to the obsolete constructor, or null when built from a cookie
        /// string; the requests then send _cookieHeader.
        /// </summary>
        [Obsolete("_cookieHeaderを使ってね")]
        CookieContainer _cookie;
        /// <summary>
        /// Sent as the raw Cookie header on the page, video and comment requests; GetVideoInfo uses
        /// it only when _cookie is null.
        /// </summary>
        string _cookieHeader;

        /// <summary>
        /// バッファサイズを設定、取得します。
        /// </summary>
        public int bufferSize
        {
            // Sets the length of the read buffer and of each asynchronous read; both constructors
            // default it to 4096.
            get { return this._bufferSize; }
            set { this._bufferSize = value; }
        }

        /// <summary>
        /// タイムアウト時間を設定、取得します。
        /// </summary>
        public int Timeout
        {
            // Milliseconds applied to the watch page and video requests, 10000 by default. The
            // getflv request uses a fixed 5000 and sendPostData a fixed 10000 instead.
            get { return this._timeout; }
            set { this._timeout = value; }
        }


        /// <summary>
        /// 通信に使用するクッキーを設定、取得します。
        /// </summary>
        [Obsolete("CookieHeaderを使ってね")]
        public CookieContainer Cookie
        {
            get { return _cookie; }
            set { _cookie = value; }
        }

        /// <summary>
        /// 通信に使用するクッキーを設定、取得します。
        /// </summary>
        public string CookieHeader
        {
            // Read each time a request is built, so a change affects only later requests.
            get { return _cookieHeader; }
            set { _cookieHeader = value; }
        }


        /// <summary>
        /// 指定されたURLにHttpWebRequestリクエストを投げます。<br />
        /// これはセッションを通過させる操作に必要です。
        /// </summary>
        /// <param name="url">リクエスト先のURL</param>
        private void accessSite(string url)
        {
            // Only the cookie header is sent, not the legacy container. The response body is never
            // read and is closed in finally, while any request error propagates to the caller.
            HttpWebResponse res = null;

            try
            {
                var req = (HttpWebRequest)WebRequest.Create(Utility.ServiceUrl(url));
                
                req.Timeout = _timeout;
                req.Headers[HttpRequestHeader.Cookie] = _cookieHeader;

                res = (HttpWebResponse)req.GetResponse();
            }
            finally
            {
                if (res != null)
                    res.Close();
            }
        }

        /// <summary>
        /// 指定した引数で初期化します。非推奨
        /// </summary>
        /// <param name="cookieContainer">通信に使用するCookieContainerを指定します。</param>
        /// <param name="userid">ログインしたユーザーのIDを指定します。</param>
        [Obsolete]
        public nicoVideo(CookieContainer cookieContainer, int userid)
        {
            // Same defaults as the cookie-string constructor: a 4096-byte buffer and a 10-second
            // timeout.
            _bufferSize = 4096;
            _timeout = 10000;
            this._cookie = cookieContainer;
            this._userid = userid;
        }

        /// <summary>
        /// 指定した引数で初期化します。
        /// </summary>
        /// <param name="cookie">通信に使用するCookiehある,Cookie=value;Cookie=value...みたいな形式</param>
        /// <param name="userid">ログインしたユーザーのIDを指定します。</param>
        public nicoVideo(string cookie, int userid)
        {
            _bufferSize = 4096;
            _timeout = 10000;
            // No CookieContainer is kept here, so _cookie stays null and GetVideoInfo falls back
            // to this header.
            this._cookieHeader = cookie;
            this._userid = userid;
        }

        /// <summary>
        /// 指定したファイル名と拡張子にナンバリングされた新しいファイル名と拡張子を生成します。
        /// </summary>
        /// <param name="name">ベースとなるファイル名を指定します。</param>
        /// <param name="extention">ベースとなる拡張子を指定します。ファイル名と同じパスが既に存在するか調べるときだけ使用します。</param>
        /// <returns>指定した引数にある新しいファイル名と拡張子を返します。</returns>
        private string makeAlternativeFileName(string name, string extention)
        {
            // Example: for name "movie" and extention ".mp4", if movie.mp4 exists the loop tries
            // movie(1).mp4, movie(2).mp4 and so on, and returns the first path that does not
            // exist.
            string s = name + extention;
            int count = 1;
            if (File.Exists(s))
            {
                do
                {
                    s = string.Format("{0}({1}){2}", name, count++, extention);
                } while (File.Exists(s));
            }
            return s;
        }

        /// <summary>
        /// 一時的なファイルを指定したファイル名に置き換えます。指定したファイル名が存在するとき、ファイル名をナンバリングして新しいファイル名に置き換えます。
        /// </summary>
        /// <param name="fileName">名前を変えたい拡張子を含まないファイルパスを指定します。</param>
        /// <param name="extention">ファイル名に付ける拡張子を指定します。</param>
        /// <param name="tempName">一時ファイルのパスを指定します。</param>
        /// <returns>指定したファイルを置き換えた結果、ファイルを一時ファイルから通常のファイルに置き換えた場合はその絶対パス、同じファイル名が存在するため別のファイル名に置き換えた場合は置き換えた結果生成された新しいファイルの絶対パスを返します。</returns>
        private string tempToSaveFile(string fileName, string extention, string tempName)
        {
            string saveName = fileName + extention;
            // Any file already at the target is deleted first, so the move normally lands on the
            // plain name. The numbered name is used only if a file is still there after the
            // delete.
            File.Delete(saveName);
            if (!File.Exists(saveName))
            {
                File.Move(tempName, saveName);
            }
            else
            {
                saveName = makeAlternativeFileName(fileName, extention);
                File.Move(tempName, saveName);
            }
            // After a successful move the temp path is already gone, and File.Delete does not
            // throw for a missing file.
            File.Delete(tempName);
            // FullName turns a relative fileName into the absolute path that is returned and
            // reported.
            return new FileInfo(saveName).FullName;
        }

        /// <summary>
        /// 同期的に動画の取得を行います。エコノミー回線には対応していないので注意してください。
        /// </summary>
        /// <param name="videoId">取得したい動画のIDを指定します。</param>
        /// <param name="fileName">保存するファイル名を指定します。</param>
        /// <returns>動画を保存した場所を絶対パスで返します。エラー発生時はnullを返します。</returns>
        public string DownloadVideo(string videoId, string fileName)
        {
            return DownloadVideo(videoId, fileName, false);
        }

        /// <summary>
        /// 同期的に動画の取得を行います。
        /// </summary>
        /// <param name="videoId">取得したい動画のIDを指定します。</param>
        /// <param name="fileName">保存するファイル名を指定します。</param>
        /// <param name="ecoMode">通常回線で通信する場合はfalse、エコノミー回線を使用する場合はtrue。</param>
        /// <returns>動画を保存した場所を絶対パスで返します。エラー発生時はnullを返します。</returns>
        public string DownloadVideo(string videoId, string fileName, bool ecoMode)
        {
            // The info may carry an error; the next overload then returns null without any network
            // access.
            VideoInfo videoInfo = GetVideoInfo(videoId, ecoMode);
            return DownloadVideo(videoInfo, fileName);
        }

        /// <summary>
        /// 同期的に動画の取得を行います。
        /// </summary>
        /// <param name="videoInfo">ビデオ情報を格納オブジェクトを指定します。</param>
        /// <param name="fileName">保存するファイル名を指定します。</param>
        /// <returns>動画を保存した場所を絶対パスで返します。エラー発生時はnullを返します。</returns>
        public string DownloadVideo(VideoInfo videoInfo, string fileName)
        {
            // Shares asyncState with the asynchronous download, so a call made while one is
            // running returns null at once.
            if (asyncState != AsyncState.Idle) return null;
            if (videoInfo.HasError) return null;
            asyncState = AsyncState.Running;

            string fileFullPath;
            HttpWebResponse res = null;
            BinaryReader br = null;
            FileStream fs = null;

            // Here fileName has no extension. Example: videos/movie with a 'v' video gives
            // videos/movie.flv and the temp file videos/dl_movie.flv.
            string ext = getVideoExtention(videoInfo);
            string videoExtFileName = fileName + ext;
            string tempFile = Path.Combine(Path.GetDirectoryName(videoExtFileName) ?? "", "dl_" + Path.GetFileName(videoExtFileName));

            try
            {
                // The watch page is requested before the video URL on every download.
                accessSite(videoInfo.WatchUrl);

                var req = (HttpWebRequest)WebRequest.Create(Utility.ServiceUrl(videoInfo.VideoUrl));
                req.Timeout = _timeout;
                // Both the legacy container (null when built from a cookie string) and the cookie
                // header are attached.
                req.CookieContainer = _cookie;
                req.Headers[HttpRequestHeader.Cookie] = _cookieHeader;
                res = (HttpWebResponse)req.GetResponse();

                br = new BinaryReader(res.GetResponseStream());
                fs = new FileStream(tempFile, FileMode.Create);
                // The whole body is read into memory in one ReadBytes call sized by Content-Length
                // and written in a single write, not in _bufferSize chunks.
                long totalBytes = res.ContentLength;
                fs.SetLength(totalBytes);
                fs.Write(br.ReadBytes((int)totalBytes), 0, (int)totalBytes);
                // Closed before tempToSaveFile so the file can be moved; the finally closes it
                // again without harm.
                fs.Close();

                fileFullPath = tempToSaveFile(fileName, ext, tempFile);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
                if (br != null)
                    br.Close();
                if (res != null)
                    res.Close();

                // On success the temp file has already been moved away; after an exception this
                // removes the partial file, and the exception still reaches the caller.
                File.Delete(tempFile);
                // Reset on every exit so later downloads, synchronous or asynchronous, can start.
                asyncState = AsyncState.Idle;
            }
            return fileFullPath;
        }

        /// <summary>
        /// ビデオIDからビデオ情報を取得します。
        /// </summary>
        /// <param name="videoID">情報を取得するビデオIDを指定します。</param>
        /// <returns>取得に成功した他り問題があった場合でも戻り値を確認してください。</returns>
        public VideoInfo GetVideoInfo(string videoID)
        {
            return GetVideoInfo(videoID, false);
        }

        /// <summary>
        /// ビデオIDからビデオ情報を取得します。
        /// </summary>
        /// <param name="videoID">情報を取得するビデオIDを指定します。</param>
        /// <param name="ecoMode">通常回線で通信する場合はfalse、エコノミー回線を使用する場合はtrue。</param>
        /// <returns>取得に成功した他り問題があった場合でも戻り値を確認してください。</returns>
        public VideoInfo GetVideoInfo(string videoID, bool ecoMode)
        {
            // Utility.GetVideoId normalizes the argument; a null result gives an info marked
            // NotFound without any request.
            videoID = Utility.GetVideoId(videoID);
            VideoInfo info = new VideoInfo();
            if (videoID == null)
            {
                info.ErrorMsg = ErrorType.NotFound.ToString();
                return info;
            }
            try
            {
                info.SetVideoID(videoID);

                string headerCookies = "";
                // The getflv API; ecoMode adds eco=1 to the query.
                string url = "http://www.nicovideo.jp/api/getflv/" + videoID + (ecoMode ? "?eco=1" : "");
                // The legacy container takes precedence when present. Both calls use a fixed 5000
                // ms timeout rather than _timeout.
                var html = _cookie != null ? Utility.GetResponseText(url, _cookie, 5000, ref headerCookies) : Utility.GetResponseText(url, _cookieHeader, 5000, ref headerCookies);

                // TryParse fills the info from the response text; callers check HasError instead
                // of catching.
                info.TryParse(html);
            }
            catch
            {
                // Any failure, including one in TryParse, is reported as Undefined instead of
                // being thrown.
                info.ErrorMsg = ErrorType.Undefined.ToString();
            }
            return info;
        }

        /// <summary>
        /// ビデオ情報から動画の拡張子を取得します。
        /// </summary>
        /// <param name="vi">拡張子を取得したいビデオ情報を指定します。</param>
        /// <returns>タイプに対応する拡張子が定義されていない場合は「.unk」が返ります。</returns>
        private string getVideoExtention(VideoInfo vi)
        {
            // VideoType is a single character, e.g. 'm' selects ".mp4".
            switch (vi.VideoType)
            {
                case 'm': return ".mp4";
                case 's': return ".swf";
                case 'v': return ".flv";
                default: return ".unk";
            }
        }

        /// <summary>
        /// 非同期的に動画の取得を行います。
        /// </summary>
        /// <param name="videoId">取得したい動画のIDを指定します。</param>
        /// <param name="fileName">保存するファイル名を指定します。</param>
        /// <returns>動画の取得を開始すると、trueを返します。</returns>
        public bool DownloadMovieAsync(string videoId, string fileName)
        {
            return DownloadMovieAsync(videoId, fileName, false);
        }

        /// <summary>
        /// 非同期的に動画の取得を行います。
        /// </summary>
        /// <param name="videoId">取得したい動画のIDを指定します。</param>
        /// <param name="fileName">保存するファイル名を指定します。</param>
        /// <param name="ecoMode">通常回線で通信する場合はfalse、エコノミー回線を使用する場合はtrue。</param>
        /// <returns>動画の取得を開始すると、trueを返します。</returns>
        public bool DownloadMovieAsync(string videoId, string fileName, bool ecoMode)
        {
            // Checked before GetVideoInfo so that a busy instance makes no API request.
            if (asyncState != AsyncState.Idle) return false;

            VideoInfo videoInfo = GetVideoInfo(videoId, ecoMode);
            return DownloadMovieAsync(videoInfo, fileName);
        }

        /// <summary>
        /// 非同期的に動画の取得を行います。
        /// </summary>
        /// <param name="videoInfo">動画情報を格納オブジェクトを指定します。</param>
        /// <param name="fileName">保存するファイル名を指定します。</param>
        /// <returns>動画の取得を開始すると、trueを返します。</returns>
        public bool DownloadMovieAsync(VideoInfo videoInfo, string fileName)
        {
            // Checked again because this overload can be called directly.
            if (this.asyncState != AsyncState.Idle) return false;
            if (videoInfo.HasError) return false;

            // 保存とか
            var dir = Path.GetDirectoryName(fileName);
            // The extension given in fileName is dropped in favour of the one for the video type,
            // e.g. videos/movie.flv for an 'm' video is saved as videos/movie.mp4.
            var saveName = Path.GetFileNameWithoutExtension(fileName);

            // Set before any request so a concurrent call is refused; the catch below reverts it.
            this.asyncState = AsyncState.Running;
            AsyncStateObject state = new AsyncStateObject();

            state.extention = getVideoExtention(videoInfo);
            state.fileName = Path.Combine(dir, saveName);
            state.tempFileName = Path.Combine(dir, "dl_" +saveName + state.extention);

            // This blocking request runs on the caller's thread; if it or BeginGetResponse throws,
            // the state goes back to Idle and the caller sees the exception.
            try
            {
                accessSite(videoInfo.WatchUrl);

                var req = (HttpWebRequest)WebRequest.Create(Utility.ServiceUrl(videoInfo.VideoUrl));
                req.Timeout = _timeout;
                req.CookieContainer = _cookie;
                req.Headers[HttpRequestHeader.Cookie] = _cookieHeader;
                // The request travels in stateObject so ResponseCallback can call EndGetResponse
                // on it.
                state.stateObject = req;

                // Returns at once. The rest runs in ResponseCallback and ReadCallback on
                // thread-pool threads, so the event handlers run there too.
                req.BeginGetResponse(ResponseCallback, state);
            }
            catch
            {
                this.asyncState = AsyncState.Idle;
                throw;
            }
            // true means only that the request was started; the outcome arrives through
            // DownloadEnd.
            return true;
        }

        /// <summary>
        /// リクエストの受け取り処理を開始するコールバック関数です。
        /// </summary>
        /// <param name="ar">非同期操作の状態を格納したオブジェクトを指定します。</param>
        private void ResponseCallback(IAsyncResult ar)
        {
            AsyncStateObject state = (AsyncStateObject)ar.AsyncState;
            // Exceptions here occur on a thread-pool thread; a refused or failed response ends the
            // download as failed instead of propagating.
            WebResponse response;
            try
            {
                response = ((WebRequest)state.stateObject).EndGetResponse(ar);
            }
            catch (Exception)
            {
                downloadFailed(state);
                return;
            }
            // From here the request is no longer needed, and stateObject switches to the response
            // stream.
            Stream stream = response.GetResponseStream();

            state.stateObject = stream;
            state.totalBytes = response.ContentLength;
            // FileMode.Create overwrites a temp file left at the same path.
            state.saveStream = new FileStream(state.tempFileName, FileMode.Create);
            // A length of -1 (no Content-Length) leaves the file to grow as it is written.
            if (state.totalBytes >= 0)
                state.saveStream.SetLength(state.totalBytes);
            state.buffer = new byte[_bufferSize];

            // Raised before any data is read, with the target path without extension rather than a
            // saved path.
            OnDownloadStart(state.totalBytes, state.fileName);

            // Starts the read loop; each ReadCallback issues the next read itself.
            stream.BeginRead(state.buffer, 0, _bufferSize, ReadCallback, state);
        }

        /// <summary>
        /// Ends a background download that failed like a cancelled one: streams closed, the temp
        /// file deleted, the state Idle and an end event with a null file name.
        /// </summary>
        private void downloadFailed(AsyncStateObject state)
        {
            (state.stateObject as Stream)?.Close();
            // saveStream is null when EndGetResponse failed, so there is then no temp file to
            // delete.
            if (state.saveStream != null)
            {
                state.saveStream.Close();
                File.Delete(state.tempFileName);
            }
            // Idle is set before the event so that a handler can start a new download at once.
            asyncState = AsyncState.Idle;
            // A null FileName marks the end as not saved; readBytes and totalBytes show how far
            // the download got.
            OnDownloadEnd(state.readBytes, state.totalBytes, null);
        }

        /// <summary>
        /// リクエストの読み込みを行うコールバック関数です。
        /// </summary>
        /// <param name="ar">非同期操作の状態を格納したオブジェクトを指定します。</param>
        private void ReadCallback(IAsyncResult ar)
        {
            AsyncStateObject state = (AsyncStateObject)ar.AsyncState;
            Stream stream = (Stream)state.stateObject;
            int read;
            try
            {
                read = stream.EndRead(ar);
            }
            catch (Exception)
            {
                // A network error during the read ends the download as failed.
                downloadFailed(state);
                return;
            }

            // Added before the zero check; a read of 0 adds nothing.
            state.readBytes += read;
            if (read > 0)
            {
                // Progress is raised after every written chunk. With a known Content-Length,
                // Complete becomes true on the chunk where readBytes reaches totalBytes.
                state.saveStream.Write(state.buffer, 0, read);
                OnDownloadProgress(state.readBytes, state.totalBytes);
                // Cancellation is noticed only here, after a chunk with data. If the pending read
                // instead hits the end of the stream, the download is saved despite
                // CancelDownload.
                if (asyncState == AsyncState.Running)
                    stream.BeginRead(state.buffer, 0, _bufferSize, ReadCallback, state);
                else
                {
                    // Cancel path: both streams close, the temp file is deleted and DownloadEnd
                    // gets a null file name.
                    stream.Close();
                    state.saveStream.Close();
                    asyncState = AsyncState.Idle;
                    File.Delete(state.tempFileName);
                    OnDownloadEnd(state.readBytes, state.totalBytes, null);
                }
            }
            else
            {
                // End of stream: both streams are closed before the temp file is moved to its
                // final name.
                stream.Close();
                state.saveStream.Close();
                // The move happens while asyncState is still Running, so no new download can start
                // and reuse the temp path before the rename.
                string savedPath = tempToSaveFile(state.fileName, state.extention, state.tempFileName);
                asyncState = AsyncState.Idle;
                // Passes the absolute saved path, which may be a numbered name.
                OnDownloadEnd(state.readBytes, state.totalBytes, savedPath);
            }
        }

        /// <summary>
        /// ファイルのダウンロードが終了した時に発生するイベントを処理するイベントハンドラを呼び出します。
        /// </summary>
        /// <param name="readByte">取得済みのバイト数を指定します。</param>
        /// <param name="totalByte">総バイト数を指定します。</param>
        /// <param name="fileName">保存したファイルの絶対パスを指定します。</param>
        protected virtual void OnDownloadEnd(long readByte, long totalByte, string fileName)
        {
            // Called from the callbacks and from downloadFailed, so subscribers run on a
            // thread-pool thread.
            if (DownloadEnd != null)
                DownloadEnd(this, new DownloadEventArgs(readByte, totalByte, fileName));
        }

        /// <summary>
        /// ファイルのダウンロードが進行したときに発生するイベントを処理するイベントハンドラを呼び出します。
        /// </summary>
        /// <param name="readByte">取得済みのバイト数を指定します。</param>
        /// <param name="totalByte">総バイト数を指定します。</param>
        protected virtual void OnDownloadProgress(long readByte, long totalByte)
        {
            if (DownLoadProgress != null)
                DownLoadProgress(this, new DownloadEventArgs(readByte, totalByte));
        }

        /// <summary>
        /// ファイルのダウンロードが開始されたときに発生するイベントを処理するイベントハンドラを呼び出します。
        /// </summary>
        /// <param name="totalByte">総バイト数を指定します。</param>
        /// <param name="fileName">保存したファイルの絶対パスを指定します。</param>
        protected virtual void OnDownloadStart(long totalByte, string fileName)
        {
            // readByte is always 0 here because nothing has been read yet.
            if (DownLoadStart != null)
                DownLoadStart(this, new DownloadEventArgs(0, totalByte, fileName));
        }

        /// <summary>
        /// 非同期的に動画の取得を中止します。
        /// </summary>
        public void CancelDownload()
        {
            // Has no effect unless an asynchronous download is Running; the synchronous download
            // never checks the state.
            if (asyncState == AsyncState.Running)
                asyncState = AsyncState.Canceling;
        }

        /// <summary>
        /// 指定したXML文字列をPOSTによってビデオの情報を受け取っているサーバーに送信します。
        /// </summary>
        /// <param name="postData">送信するXML文字列を指定します。</param>
        /// <param name="url">POSTによってビデオの情報を受け取っているサーバーのURLを指定します。</param>
        /// <returns>サーバーからの応答文字列を返します。エラー発生時はnullを返します。</returns>
        private string sendPostData(string postData, string url)
        {
            // ContentLength is taken from these UTF-8 bytes, so it matches exactly what is
            // written.
            byte[] postDataBytes = Encoding.UTF8.GetBytes(postData);

            try
            {
                //HttpWebRequestの作成
                var req = (HttpWebRequest)WebRequest.Create(Utility.ServiceUrl(url));
                //メソッドにPOSTを指定
                req.Method = "POST";
                req.ContentType = "text/xml";
                //POST時のContentLengthを設定
                req.ContentLength = postDataBytes.Length;
                // Fixed 10-second timeout, independent of the Timeout property.
                req.Timeout = 10000;
                req.CookieContainer = _cookie;
                req.Headers[HttpRequestHeader.Cookie] = _cookieHeader;
                //データをストリームに書き込む
                using (Stream reqStream = req.GetRequestStream())
                {
                    reqStream.Write(postDataBytes, 0, postDataBytes.Length);
                }
                //サーバーからの応答を受信するためのWebResponseを取得
                using (var res = (HttpWebResponse)req.GetResponse())
                {
                    //応答データを受信するストリームを取得
                    using (StreamReader sr = new StreamReader(res.GetResponseStream()))
                    {
                        return sr.ReadToEnd();
                    }
                }
            }
            catch { }

            // Any failure, from connecting through reading, ends here as null, which GetChats
            // turns into an empty array.
            return null;
        }

        /// <summary>
        /// Returns null for an info with an error. Otherwise it posts a thread element with
        /// res_from set to the given number, e.g. from -1 gives res_from="-1", and thread taken
        /// from ThreadId.
        /// </summary>
        private string GetCommentXml(VideoInfo videoInfo, int from)
        {
            if (videoInfo.HasError) return null;
            string postData =
                @"<thread res_from=""" + from.ToString() +
                string.Format(@""" version=""20061206"" thread=""{0}"" />", videoInfo.ThreadId);
            return sendPostData(postData, videoInfo.MessageUrl);


        }

        /// <summary>
		/// 指定したビデオの過去のコメントをXML文字列で返します。
		/// </summary>
        /// <param name="videoInfo">コメントを取得したいビデオの情報オブジェクトを指定します。</param>
        /// <param name="waybackkey">waybackkeyを指定します。</param>
        /// <param name="when">コメントを取得したい時間をUNIX時刻で指定します。</param>
        /// <returns>正常に動作すればコメントが入っている文字列が帰ります。。</returns>
        private string GetCommentXml(VideoInfo videoInfo,string waybackkey, int when)
        {
            if (videoInfo.HasError) return null;

            // The thread id, when, waybackkey and the user id passed to the constructor are
            // formatted into one thread element.
            string postData =
                string.Format(@"<thread thread=""{0}"" version=""20061206"" res_from=""-1000"" when=""{1}"" waybackkey=""{2}"" user_id=""{3}""  />", videoInfo.ThreadId, when, waybackkey,_userid);
            // Sent through Utility.PostData with the cookie header instead of through
            // sendPostData.
            return Utility.PostData(videoInfo.MessageUrl, postData, Encoding.UTF8, _cookieHeader,videoInfo.MessageUrl);
        }

        /// <summary>
        /// 指定したビデオのコメント数を指定した番号から取得します。
        /// </summary>
        /// <param name="info">コメントを取得したいビデオの情報オブジェクトを指定します。</param>
        /// <param name="start">取得し始めるコメント番号を指定します。999を指定すると、999以下のコメントを返します。</param>
        /// <returns>取得されたコメントの配列です。</returns>
        public chat[] GetChats(VideoInfo info, int start)
        {
            var xml = GetCommentXml(info, start);

            // A null response (an info error or a failed POST) or empty text gives an empty array;
            // malformed XML makes LoadXml throw to the caller.
            if (String.IsNullOrEmpty(xml)) return new chat[0];
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            // Every chat element anywhere in the response is taken, in document order.
            XmlNodeList nodeList = doc.GetElementsByTagName("chat");
            System.Collections.Generic.Queue<chat> chats = new System.Collections.Generic.Queue<chat>();

            foreach (XmlNode node in nodeList)
            {
                try
                {
                    // A chat element whose constructor throws is skipped rather than failing the
                    // whole call.
                    chats.Enqueue(new chat(node));
                }
                catch { }
            }
            return chats.ToArray();
        }

        /// <summary>
        /// 指定したビデオの過去のコメントを指定した時刻から取得します。
        /// </summary>
        /// <param name="info">コメントを取得したいビデオの情報オブジェクトを指定します。</param>
        /// <param name="waybackkey">waybackkeyを指定します。</param>
        /// <param name="when">コメントを取得したい時間をUNIX時刻で指定します。</param>
        /// <returns>取得されたコメントの配列です。</returns>
        public chat[] GetChats(VideoInfo info, string waybackkey,int when)
        {
            var xml = GetCommentXml(info,waybackkey, when);

            // As in the numbered overload, missing text gives an empty array and malformed XML
            // throws.
            if (string.IsNullOrEmpty(xml)) return new chat[0];
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            XmlNodeList nodeList = doc.GetElementsByTagName("chat");
            System.Collections.Generic.Queue<chat> chats = new System.Collections.Generic.Queue<chat>();

            foreach (XmlNode node in nodeList)
            {
                try
                {
                    chats.Enqueue(new chat(node));
                }
                catch { }
            }
            return chats.ToArray();
        }

        /// <summary>
        /// 指定したビデオの過去のコメントを全て帰します。
        /// </summary>
        /// <param name="info">コメントを取得したいビデオの情報オブジェクトを指定します。</param>
        /// <returns>取得されたコメントの配列です。</returns>
        public chat[] GetAllChats(VideoInfo info)
        {
            // This batch only supplies the starting time from chats[0].Date; its chats enter the
            // result only through the wayback batches.
            var chats = GetChats(info, -1);
            if (chats.Length == 0) return new chat[0];

            // int.Parse throws if ThreadId is not numeric.
            var waybackkey = Utility.GetWayBackKey(int.Parse(info.ThreadId));

            System.Collections.Generic.List<chat> result = new System.Collections.Generic.List<chat>();
            var recentChats = GetChats(info, waybackkey, Utility.DateTimeToUnixTime(chats[0].Date));
            // Starts at 0, so if the first wayback batch begins at No 0 the loop never runs.
            int recentNo = 0;

            // Walks back in time until a batch is empty or starts with the same No as the previous
            // one. Example: batch A starts at No 301, batch B fetched at A's first date starts at
            // No 1, and batch C fetched at B's first date starts at No 1 again, so the loop stops
            // holding B followed by A.
            while (recentChats.Length != 0 && recentNo != recentChats[0].No)
            {
                // Each older batch is placed before the batches already collected.
                result.InsertRange(0, recentChats);

                recentNo = recentChats[0].No;
                recentChats = GetChats(info, waybackkey, Utility.DateTimeToUnixTime(recentChats[0].Date));
            }
            return result.ToArray();
        }

        /// <summary>
        /// 指定したビデオのコメント数を指定した番号から取得します。
        /// </summary>
        /// <param name="videoid">コメントを取得したいビデオIDを指定します。</param>
        /// <param name="start">取得し始めるコメント番号を指定します。チャットNoが999を指定すると、999以下のコメントを返します。</param>
        /// <returns>取得されたコメントの配列です。</returns>
        public chat[] GetChats(string videoid,int start)
        {
            // Fetches a fresh VideoInfo on every call; a failed lookup yields an empty array.
            return GetChats(GetVideoInfo(videoid), start);
        }

		/// <summary>
		/// 指定したビデオの過去のコメントを全て取得します。
		/// </summary>
		/// <param name="videoid">コメントを取得したいビデオIDを指定します。</param>
		/// <returns>取得されたコメントの配列です。</returns>
		public chat[] GetAllChats(string videoid)
		{
            return GetAllChats(GetVideoInfo(videoid));
		}
	}
}
