/*
 * Declares supporting types for the chat grid control: delegate signatures used inside
 * ChatGridView, the panel's state values, a per-user key that pairs a broadcast with a user, and
 * event data carrying a chat and a column name. nameGetterItem is compared only by user id, so
 * hashed collections treat every item for one user as a single entry whatever its broadcast.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Remoting;

using System.Windows.Forms;

using System.Runtime.Serialization.Json;

using GartaRex;

using System.Media;

using System.Data.SQLite;
using System.Web; //namevalue decoder




namespace nicoView2
{
    public partial class ChatGridView : UserControl
    {
        //デリゲート使うとき限定のコード。これがないとビルドできないので。
        private delegate void AddDelegate(chat log, bool AllStand);
        /// <summary>
        /// Each delegate's parameters and return type must match the ChatGridView method it wraps,
        /// or creating the delegate will not compile.
        /// </summary>
        private delegate void AddRange_delegate(chat[] logs);
        private delegate void ClearCurrent_delegate();
        private delegate void DispCastInfodelegate(string msg);
        private delegate void DispChikurandelegate(chikuwainfo info);
        private delegate chat GetSelectedChatDelegate();
        private delegate void InsertLog_delegate(chat[] logs);
        private delegate void LoadSetting_delegate(string fname);
        private delegate void RcvContentsub_delegate(valrodexPlugin2.ReceiveContentStatusEventArgs e);
        private delegate void RemoveThreadDelegate(string thread);
        private delegate void ResetFilteDelegate(bool all);
        private delegate void SetFilterDelegate(List<broadcast> filter, bool allstand, bool all);
        private delegate void ShowInfo2Delegate(string msg);

        //パネルのステート定義
        public enum PanelState
        {
            Hide = 0,//隠れている
            Show = 1,//表示されている
            Showing = 2,//表示中
            Hiding = 3,//隠れ中
            Attach = 4,//手動でフォーカスがとられている時はAttach
            AutoHide = 5,//自動で新しいパネル開かれた直後は一定時間たつまでAutoHide
            // The click handlers name the collapsed state the timer leaves (Hide) Hidden or Dettach.
            Hidden = Hide,
            Dettach = Hide,
        };
    }

    public class nameGetterItem
    {

        //このクラスを作った当時、会場側から接続している場合にはその必要がなかったので、
        //放送別ではなく投稿者別に作っている
        public broadcast cast;
        public UserInfo user;

        public nameGetterItem(broadcast c, UserInfo u)
        {
            cast = c;
            user = u;
        }

        /// <summary>
        /// Only userid is compared and cast is ignored, so items for the same user under different
        /// broadcasts count as duplicates.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (user.userid.Equals(((nameGetterItem)obj).user.userid));
        }

        /// <summary>
        /// The hash is taken from the same userid that Equals compares, so equal items hash alike;
        /// keep the two methods in step.
        /// </summary>
        public override int GetHashCode()
        {
            return user.userid.GetHashCode();
        }
    }

    public class DoubleClickUserEventArgs : EventArgs
    {
        private chat _msg;
        private string _columnName;

        public chat msg
        {
            get
            {
                return _msg;
            }

            set
            {
                _msg = value;
            }
        }

        public string columnName
        {
            get
            {
                return _columnName;
            }

            set
            {
                _columnName = value;
            }
        }

        public DoubleClickUserEventArgs(chat msg, string col)
        {
            _msg = msg;
            _columnName = col;
        }
    }

}
