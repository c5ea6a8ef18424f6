/*
 * Carries a user id, nickname and icon URL to SuccessQueryNameEventHandler subscribers; the
 * constructor fills all three public fields, which stay writable afterward.
 */
using System;

namespace nicoView2.sub
{
    public class SuccessQueryNameEventArgs : EventArgs
    {
        public string userid = null;
        public string NickName = null;
        public string IconUrl = null;
        public SuccessQueryNameEventArgs(string userid, string nickname, string iconurl)
        {
            this.userid = userid;
            NickName = nickname;
            IconUrl = iconurl;
        }
    }

    public delegate void SuccessQueryNameEventHandler(object sender, SuccessQueryNameEventArgs e);
}
