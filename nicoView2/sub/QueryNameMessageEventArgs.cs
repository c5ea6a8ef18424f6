/*
 * Carries one message string as the payload of an event raised through
 * QueryNameMessageEventHandler.
 */
using System;

namespace nicoView2.sub
{
    public class QueryNameMessageEventArgs : EventArgs {
        public string text = null;
        public QueryNameMessageEventArgs(string msg){
            text = msg;
        }
    }

    public delegate void QueryNameMessageEventHandler(object sender, QueryNameMessageEventArgs e);
}
