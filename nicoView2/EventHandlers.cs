using System;
using GartaRex;
using valrodexPlugin2;

namespace nicoView2
{
    /// <summary>
    /// A status line from the slot taker: talk asks for it to be read aloud as well, err shows it
    /// as an error.
    /// </summary>
    public class StatusMessageEventArgs : EventArgs
    {
        public string Message { get; private set; }
        public bool talk { get; private set; }
        public bool err { get; private set; }
        public StatusMessageEventArgs(string message, bool talk, bool err)
        {
            Message = message;
            this.talk = talk;
            this.err = err;
        }
    }

    /// <summary>A broadcast that was just started, with the account that took it.</summary>
    public class CastEventArgs : EventArgs
    {
        public string Liveid { get; private set; }
        public AccountManage.AccountList_user user { get; private set; }
        public CastEventArgs(string liveid, AccountManage.AccountList_user user)
        {
            Liveid = liveid;
            this.user = user;
        }
    }

    /// <summary>A notice for the status line, e.g. that a listener registered a handle.</summary>
    public class NotifyMessageEventArgs : EventArgs
    {
        public string Message { get; private set; }
        public NotifyMessageEventArgs(string message)
        {
            Message = message;
        }
    }

    public delegate void AlertConfigureEventHandler(object sender, CommuninyInfoEventArgs e);
    public delegate void CastEventHandler(object sender, CastEventArgs e);
    public delegate void statusEventHandler(object sender, StatusMessageEventArgs e);
    public delegate void DeleteCastEventHandler(object sender, DeleteCastEventArgs e);
    public delegate void DoubleClickUserEventHandler(object sender, DoubleClickUserEventArgs e);
    public delegate void NotloginErrorEventHandler(object sender, EventArgs e);
    public delegate void ReceivedCommunityInfoEventHandler(object sender, ReceiveContentStatusEventArgs e);
    public delegate void ReceivedErrorEventHandler(object sender, ReceivedErrorEventArgs e);
    public delegate void Send1GetNotifyEventHandler(object sender, ReceiveChatEventArgs e);
    public delegate void SendRegistHandleEventHandler(object sender, NotifyMessageEventArgs e);
    public delegate void changeChatStatusEventHandler(object sender, ReceiveContentStatusEventArgs e);
    public delegate void DetectEndEventHandler(object sender, DetectEndEventArgs e);
}
