namespace nicoView2
{
    /// <summary>
    /// Kinds of comment by chat.Premium. 1, 9 and 25 are premium members, 8 and 9 iPhone, 24 and 25
    /// iPod; 3 is the caster; negative values are made by this client.
    /// </summary>
    public enum Chat_premium
    {
        NicoAd = 1,
        Owner = 3,
        Iphone = 8,
        Unknow = 9,
        Ipod = 24,
        Comment_premium = 25,
        System = -10,
        Emotion = -30,
        Comment_notify = -40,
    }

    /// <summary>What the grid shows for a filtered (NG) comment: DispNG masks its name, icon and text.</summary>
    public enum NgAction
    {
        DispNG,
    }

    /// <summary>Whether new comments are shown (menu コメントは表示しない).</summary>
    public enum ChatDispLevel
    {
        all,
        NoDisp,
    }
}
