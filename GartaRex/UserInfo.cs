using System;
using System.Drawing;

namespace GartaRex
{
    /// <summary>
    /// How a user's handle was set; bits 2 and 4 are the listener's and your own change, 8 and 16 the automatic
    /// and the profile name lookup.
    /// </summary>
    [Flags]
    public enum UserStatus
    {
        None = 0,
        User = 2,
        Owner = 4,
        自動取得 = 8,
        名前取得 = 16,
    }

    /// <summary>
    /// What the program knows of one commenter: handle, profile name, icon, colours and counts.
    /// </summary>
    public class UserInfo
    {
        public UserInfo() { }
        public UserInfo(string userid, string coid, string liveid)
        {
            this.userid = userid;
            this.coid = coid;
            this.CurLive = liveid;
        }
        public string userid { get; set; }
        public string coid { get; set; }
        public string CharaName { get; set; }
        public string DisplayName { get; set; }
        public string IconUrl { get; set; }
        public Image icon { get; set; }
        public UserStatus status { get; set; }
        /// <summary>bit 1: read aloud, bit 2: may post operator commands for the caster</summary>
        public int force { get; set; }
        public Color foreColor { get; set; }
        public Color backColor { get; set; }
        public bool isMember { get; set; }
        public int ListenCast { get; set; }
        public string[] ListenCastHandle { get; set; }
        public string memo1 { get; set; }
        public string memo2 { get; set; }
        public string memo3 { get; set; }
        public DateTime LastUpdate { get; set; }
        public int Commentcount { get; set; }
        public int curCount { get; set; }
        public string CurLive { get; set; }
        public string LastMessage { get; set; }
        public int count1Get { get; set; }
    }
}
