/*
 * Declares, inside the partial Form1, delegate types whose signatures match methods of the form,
 * an empty static PASSWORD_KEY, and two small read-only holder types. TagAddEvenArgs carries a
 * pair of tag strings to TagAddEventHandler subscribers, and NotifyState bundles a broadcast with
 * an integer display time.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using valrodexPlugin2;
using GartaRex;
using nicoviewLink;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using velriVo;
using System.Net.Http;
using System.Security.Principal;

namespace nicoView2
{
    public partial class Form1 : Form, IPluginHost, ICommnetAgent
    {
        /// <summary>
        /// Each delegate fixes one method signature (broadcast, string, chat or event arguments),
        /// so a Form1 method with that shape can be stored or invoked through a typed delegate.
        /// </summary>
        private delegate void ChatWindow_ReceiveContentStatus_delegate(broadcast cast);
        private delegate void setTitle_delegate(string text);
        private delegate void saveChat_delegate(broadcast cast, bool manual);
        public delegate void AddChat_delegate(chat chat);
        private delegate void ShowStatusMessagedelegate(string message);
        private delegate void ShowFaitalMessagedelegate(string message);
        private delegate void ShowLoginStatusdelegate(string message);
        private delegate bool ConnectLivestream_delegate2(string id, bool pageopen);
        private delegate void IconLoad_delegate();
        private delegate ToolStripDropDown プラグイン設定MenuItemdelegate();
        private delegate void wakumng_statusMessageDelegate(object sender, StatusMessageEventArgs e);


        internal static string PASSWORD_KEY = "";

        /// <summary>
        /// Both strings are fixed at construction and exposed only through getters; the
        /// constructor's first argument becomes tags and the second becomes Alltags.
        /// </summary>
        public class TagAddEvenArgs : EventArgs
        {
            private string _tags;
            private string _Alltags;
            public string tags
            {
                get
                {
                    return _tags;
                }
            }
            public string Alltags
            {
                get
                {
                    return _Alltags;
                }
            }

            public TagAddEvenArgs(string newtags, string Alltags)
            {
                _tags = newtags;
                _Alltags = Alltags;
            }
        }

        /// <summary>
        /// Handler signature for subscribers that receive a TagAddEvenArgs, following the usual
        /// sender plus event-arguments pattern.
        /// </summary>
        public delegate void TagAddEventHandler(object sender, TagAddEvenArgs e);

        /// <summary>
        /// Immutable pair: the broadcast and display time are set once in the constructor and can
        /// only be read afterwards.
        /// </summary>
        private class NotifyState
        {
            private broadcast _cast;
            private int _dsptime;
            public NotifyState(broadcast cast, int dsptime)
            {
                _cast = cast;
                _dsptime = dsptime;
            }
            public broadcast cast { get { return _cast; } }
            public int dsptime { get { return _dsptime; } }
        }
    }
}
