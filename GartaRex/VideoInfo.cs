using System;
using System.Web;

namespace GartaRex
{
    /// <summary>
    /// The addresses of one video, read from the getflv answer (a URL-encoded query string:
    /// thread_id, url, ms, ...). ErrorMsg is set when it could not be read.
    /// </summary>
    public class VideoInfo
    {
        public string VideoId { get; private set; }
        public string WatchUrl { get; private set; }
        public string VideoUrl { get; private set; }
        public string MessageUrl { get; private set; }
        public string ThreadId { get; private set; }
        /// <summary>'m' mp4, 's' swf, 'v' flv, taken from the video URL's query key</summary>
        public char VideoType { get; private set; }
        public string ErrorMsg { get; set; }
        public bool HasError { get { return !string.IsNullOrEmpty(ErrorMsg); } }

        public void SetVideoID(string videoId)
        {
            VideoId = videoId;
            WatchUrl = "http://www.nicovideo.jp/watch/" + videoId;
        }

        public void TryParse(string body)
        {
            var q = HttpUtility.ParseQueryString(body ?? "");
            ThreadId = q["thread_id"];
            VideoUrl = q["url"];
            MessageUrl = q["ms"];
            if (string.IsNullOrEmpty(VideoUrl) || string.IsNullOrEmpty(ThreadId))
            {
                ErrorMsg = q["error"] ?? ErrorType.Undefined.ToString();
                return;
            }
            int i = VideoUrl.IndexOf('?');
            VideoType = i >= 0 && i + 1 < VideoUrl.Length ? VideoUrl[i + 1] : 'v';
        }
    }
}
