using System;

namespace nicoviewLink
{
    /// <summary>
    /// The object a running copy of the program serves over .NET Remoting IPC as
    /// "ipc://" + ProductName + "/Program". A second start calls it to hand over the broadcast to
    /// open or a comment to post; each call raises the matching event in the running copy, on the
    /// thread that received the call.
    /// </summary>
    public class RemoteObject : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            // An infinite lease, so the served object stays while the program runs.
            System.Runtime.Remoting.Lifetime.ILease lease = (System.Runtime.Remoting.Lifetime.ILease)base.InitializeLifetimeService();
            if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
            {
                lease.InitialLeaseTime = TimeSpan.Zero;
            }
            return lease;
        }

        public delegate void RemoteOpenLiveHandler(RemoteOpenLiveEventArgs e);
        public event RemoteOpenLiveHandler OnRemoteOpenLive;
        public class RemoteOpenLiveEventArgs : EventArgs
        {
            private string _liveid;
            /// <summary>The broadcast to open; empty only brings the window forward.</summary>
            public string liveid
            {
                get { return _liveid; }
            }
            public RemoteOpenLiveEventArgs(string liveid)
            {
                _liveid = liveid;
            }
        }

        public delegate void RemotePostOwnerCommentHandler(RemotePostOwnerCommentEventArgs e);
        public event RemotePostOwnerCommentHandler OnRemotePostOwnerComment;
        public class RemotePostOwnerCommentEventArgs : EventArgs
        {
            private string _message;
            private string _command;
            private string _name;
            public string Message
            {
                get { return _message; }
            }
            public string Command
            {
                get { return _command; }
            }
            public string Name
            {
                get { return _name; }
            }
            public RemotePostOwnerCommentEventArgs(string message, string command, string name)
            {
                _message = message;
                _command = command;
                _name = name;
            }
        }

        public delegate void RemotePostCommentHandler(RemotePostCommentEventArgs e);
        public event RemotePostCommentHandler OnRemotePostComment;
        public class RemotePostCommentEventArgs : EventArgs
        {
            private string _message;
            private string _command;
            public string Message
            {
                get { return _message; }
            }
            public string Command
            {
                get { return _command; }
            }
            public RemotePostCommentEventArgs(string message, string command)
            {
                _message = message;
                _command = command;
            }
        }

        /// <summary>A BSP comment carries a message, a colour (Command) and a name, like an owner comment.</summary>
        public delegate void RemotePostBSPCommentHandler(RemotePostOwnerCommentEventArgs e);
        public event RemotePostBSPCommentHandler OnRemotePostBSPComment;

        public void connectLive(string lid)
        {
            if (OnRemoteOpenLive != null)
            {
                OnRemoteOpenLive(new RemoteOpenLiveEventArgs(lid));
            }
        }

        public void RemotePostOwnerComment(string message, string command, string name)
        {
            if (OnRemotePostOwnerComment != null)
            {
                OnRemotePostOwnerComment(new RemotePostOwnerCommentEventArgs(message, command, name));
            }
        }

        public void RemotePostComment(string message, string command)
        {
            if (OnRemotePostComment != null)
            {
                OnRemotePostComment(new RemotePostCommentEventArgs(message, command));
            }
        }

        public void RemotePostBSPComment(string message, string color, string name)
        {
            if (OnRemotePostBSPComment != null)
            {
                OnRemotePostBSPComment(new RemotePostOwnerCommentEventArgs(message, color, name));
            }
        }
    }
}
