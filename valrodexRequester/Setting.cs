/*
 * Holds the user's options as public auto-properties: feature switches, message templates with
 * $-prefixed tokens such as $no and $title, delays, and window and list column geometry. The
 * constructor presets two exclusion flags. init() fills each template left null or empty, and each
 * number or size left at zero or Size.Empty, with a built-in default. It should run after the
 * properties are populated, since anything assigned afterwards is used exactly as given, blanks
 * included. Zero means "unset" here, so a stored zero for any defaulted number is never kept.
 */
namespace valrodexRequester
{
    public class Setting
    {
        public Setting()
        {
            // These flags are set here rather than in init() because false is an ordinary bool
            // value, and init() has no way to tell an unset flag from one deliberately set to
            // false.
            ExcluedAutoNameed = true;
            ExcluedProfileNameed = false;
        }

        public bool Use1GetNotify { get; set; }
        public string Use1GetNotifyTemplate { get; set; }
        public bool UseFirstNotify { get; set; }
        public string UseFirstNotifyTemplate { get; set; }
        public string UseFirstNotifyTemplateNoName { get; set; }
        public bool UseURLTitleGetter { get; set; }
        public string UseURLTitleGetterTemplate { get; set; }
        public bool UseMovieTitleGetter { get; set; }
        public string UseMovieTitleGetteTemplate { get; set; }
        public bool UseMovieTitleClient { get; set; }
        public string UseMovieTitleClientTemplate { get; set; }
        public string AssistantName { get; set; }
        public string AcceptRequestTemplate { get; set; }
        /// <summary>
        /// init() gives this command no default, so it stays null until something assigns it.
        /// </summary>
        public string AcceptRequestCmd { get; set; }
        public string movieInfoTemplate { get; set; }
        public bool chatprepare { get; set; }
        public bool chatplay { get; set; }
        public int moviePlusSec { get; set; }
        public int startPlayDely { get; set; }
        public bool learnMode { get; set; }
        public bool AcceptRequest { get; set; }
        public System.Drawing.Size formSize { get; set; }
        public int Mylistcol0 { get; set; }
        public int Mylistcol1 { get; set; }
        public int Mylistcol2 { get; set; }
        public int Mylistcol3 { get; set; }
        public int Mylistcol4 { get; set; }
        public int Mylistcol5 { get; set; }
        public int Mylistcol6 { get; set; }
        /// <summary>
        /// init() leaves the list location alone, so an unset location stays at Point.Empty (0,0).
        /// </summary>
        public System.Drawing.Point MylistLocation { get; set; }
        public System.Drawing.Size MylistSize { get; set; }
        public bool UseChikuwaNotify { get; set; }
        public int UseChikuwaNotify_time { get; set; }
        /// <summary>
        /// Unlike the other templates, this one gets no default in init() and stays null unless
        /// assigned.
        /// </summary>
        public string UseChikuwaNotifyTemplate { get; set; }
        public bool UseTwitter { get; set; }
        public int responseDelay { get; set; }
        public bool showRedirectUrl { get; set; }
        public bool NameWait { get; set; }
        public bool ExcluedAutoNameed { get; set; }
        public bool ExcluedProfileNameed { get; set; }
        public int prepareDelay { get; set; }

        /// <summary>
        /// Overwrites unset values in place and leaves bool switches untouched. A second call
        /// changes nothing, because every checked value is already non-empty or non-zero.
        /// </summary>
        public void init()
        {
            // Null and empty both count as unset, so a template saved as blank comes back as the
            // default text.
            if (string.IsNullOrEmpty(Use1GetNotifyTemplate))
            {
                Use1GetNotifyTemplate = ">>$no おめでとうございます$nickname さんの$count回目の1Getです。";
            }
            if (string.IsNullOrEmpty(UseFirstNotifyTemplate))
            {
                UseFirstNotifyTemplate = ">>$no $nickname さんいらっしゃいませー";
            }
            if (string.IsNullOrEmpty(UseFirstNotifyTemplateNoName))
            {
                UseFirstNotifyTemplateNoName = ">>$no いらっしゃいませー";
            }
            if (string.IsNullOrEmpty(UseURLTitleGetterTemplate))
            {
                UseURLTitleGetterTemplate = ">>$no のページは「$title」でした";
            }
            if (string.IsNullOrEmpty(UseMovieTitleGetteTemplate))
            {
                UseMovieTitleGetteTemplate = ">>$no のページは「$title」でした";
            }
            if (string.IsNullOrEmpty(AssistantName))
            {
                AssistantName = "アンコたん";
            }
            if (string.IsNullOrEmpty(AcceptRequestTemplate))
            {
                AcceptRequestTemplate = ">>$no リクエストありがとうございます！";
            }
            if (string.IsNullOrEmpty(movieInfoTemplate))
            {
                movieInfoTemplate = "/perm <font color=\"#ffd700\" size=\"20\">$title</font><br /><font size=\"18\"><font color=\"#808080\">時間 </font><font color=\"#CCFFCC\">$length</font><font color=\"#808080\">マイリスト</font><font color=\"#CCFFCC\">$mylist </font><font color=\"#808080\">コメ </font><font color=\"#CCFFCC\">$comment </font><font color=\"#808080\">再生 </font><font color=\"#CCFFCC\">$view </font><font color=\"#808080\">ID </font><font color=\"#CCFFCC\">$videoid </font>";
            }
            if (string.IsNullOrEmpty(UseMovieTitleClientTemplate))
            {
                UseMovieTitleClientTemplate = "$noの$videoidは「$title」";
            }

            // For numbers, only exactly 0 counts as unset, so negative values pass through. For
            // example, 0 becomes 9, but -1 stays -1.
            if (UseChikuwaNotify_time == 0)
            {
                UseChikuwaNotify_time = 9;
            }
            // Size.Empty is 0×0, so only a size whose width and height are both zero is reset. A
            // saved 0×300 is kept as it is.
            if (formSize == System.Drawing.Size.Empty)
            {
                formSize = new System.Drawing.Size(518, 533);
            }
            if (moviePlusSec == 0)
            {
                moviePlusSec = 7;
            }
            if (startPlayDely == 0)
            {
                startPlayDely = 15;
            }
            // Each of the seven column widths is checked on its own. A zero width in one column
            // resets only that column to 100.
            if (Mylistcol0 == 0)
            {
                Mylistcol0 = 100;
            }
            if (Mylistcol1 == 0)
            {
                Mylistcol1 = 100;
            }
            if (Mylistcol2 == 0)
            {
                Mylistcol2 = 100;
            }
            if (Mylistcol3 == 0)
            {
                Mylistcol3 = 100;
            }
            if (Mylistcol4 == 0)
            {
                Mylistcol4 = 100;
            }
            if (Mylistcol5 == 0)
            {
                Mylistcol5 = 100;
            }
            if (Mylistcol6 == 0)
            {
                Mylistcol6 = 100;
            }
            if (MylistSize == System.Drawing.Size.Empty)
            {
                MylistSize = new System.Drawing.Size(588, 378);
            }
            if (prepareDelay == 0)
            {
                prepareDelay = 20;
            }
        }
    }
}
