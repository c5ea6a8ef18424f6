namespace GartaRex
{
    /// <summary>
    /// A video requested in a comment: who asked for it, and the video data Utility.getMovieInfo
    /// fills ($title, $length, $mylist, $comment, $view, $videoid of the message templates).
    /// </summary>
    public class MovieInfoCnf
    {
        public string video_id;
        public int req_no;
        public string req_sheet;
        public string req_userid;
        public string req_username;

        public string title;
        /// <summary>Play time as the site gives it, e.g. "5:12".</summary>
        public string length;
        public int mylist;
        public int comment;
        public int view;
    }
}
