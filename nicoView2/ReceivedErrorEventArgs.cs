using System;
using GartaRex;

namespace nicoView2
{
    /// <summary>An error a connection reported, with its text.</summary>
    public class ReceivedErrorEventArgs : EventArgs
    {
        public string Message { get; private set; }
        public ReceivedErrorEventArgs(string message)
        {
            Message = message;
        }
    }

    /// <summary>The result of a posted comment, as the connection manager queues it.</summary>
    public class ReceivedResultEventArgs : EventArgs
    {
        public ChatResult Result { get; private set; }
        public ReceivedResultEventArgs(ChatResult result)
        {
            Result = result;
        }
    }
}
