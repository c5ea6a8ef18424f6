/*
 * Holds the details of one live broadcast, either filled in through property setters or read from
 * an XML document whose LiveTicket element supplies the ids, names, room, server address, port and
 * thread. The stream constructor loads the whole document, hands it to Parse, and closes the
 * stream afterwards. The public properties read and write the fields. The explicit ILiveLogInfo
 * members give a read-only view of the same fields and turn the stored thread string into an int.
 * Comment, User and Date are never read from XML, so they only change through their setters.
 */
using System;
using System.IO;
using System.Xml;
using valrodexPlugin2;

namespace GartaRex {
    public class LiveLogInfo : ILiveLogInfo {
        #region members

        private string caster;
        /// <summary>
        /// Parse never sets comment, user or date, so they stay 0, 0 and DateTime.MinValue unless a
        /// setter assigns them.
        /// </summary>
        private long comment;
        private string communityId;
        private string communityName;
        private DateTime date;
        private string liveId;
        private string _thread;
        private string liveName;
        private long user;
        private string _room;
        /// <summary>
        /// port and server are plain public fields filled by Parse, and the ILiveLogInfo view does
        /// not expose them.
        /// </summary>
        public int port;
        public string server;

        #endregion


        #region ctor

        public LiveLogInfo() {
        }

        /// <summary>
        /// The caller's stream is read to the end and closed here, so it cannot be reused after
        /// construction.
        /// </summary>
        public LiveLogInfo(Stream stream) {
            var objDoc = new XmlDocument();

            objDoc.Load(stream);
            Parse(objDoc);

            stream.Close();
        }

        #endregion

        #region parser

        /// <summary>
        /// Every path starts at the LiveTicket element, so the ticket must be the document's root
        /// element for any value to be found.
        /// </summary>
        private void Parse(XmlDocument objXML) {
            liveId = Utility.SelectString(objXML, "LiveTicket/LiveId");
            communityId = Utility.SelectString(objXML, "LiveTicket/CommunityId");
            // Assigns through the room and thread properties, which write the _room and _thread
            // fields.
            room = Utility.SelectString(objXML, "LiveTicket/RoomLabel");
            server = Utility.SelectString(objXML, "LiveTicket/Address");
            // Unlike the string lookups, the port lookup passes 0 as an extra argument to
            // SelectInt.
            port = Utility.SelectInt(objXML, "LiveTicket/Port", 0);
            thread = Utility.SelectString(objXML, "LiveTicket/Thread");
            liveName = Utility.SelectString(objXML, "LiveTicket/LiveName");
            communityName = Utility.SelectString(objXML, "LiveTicket/CommunityName");
            caster = Utility.SelectString(objXML, "LiveTicket/Caster");
        }

        #endregion

        #region Live members

        public string Caster {
            get {
                return caster;
            }
            set {
                caster = value;
            }
        }

        public long Comment {
            get {
                return comment;
            }
            set {
                comment = value;
            }
        }

        public string CommunityId {
            get {
                return communityId;
            }
            set {
                communityId = value;
            }
        }

        public string CommunityName {
            get {
                return communityName;
            }
            set {
                communityName = value;
            }
        }

        public DateTime Date {
            get {
                return date;
            }
            set {
                date = value;
            }
        }

        public string LiveId {
            get {
                return liveId;
            }
            set {
                liveId = value;
            }
        }

        public string LiveName {
            get {
                return liveName;
            }
            set {
                liveName = value;
            }
        }

        public long User {
            get {
                return user;
            }
            set {
                user = value;
            }
        }

        /// <summary>
        /// The thread is kept as the text read from XML, and only the interface member below
        /// converts it to a number.
        /// </summary>
        public string thread {
            get {
                return _thread;
            }
            set {
                _thread = value;
            }
        }

        /// <summary>
        /// Returns the broadcast name, which is null on an instance built with the empty
        /// constructor until LiveName is set.
        /// </summary>
        public override string ToString() {
            return liveName;
        }

        public string room {
            get {
                return _room;
            }
            set {
                _room = value;
            }
        }

        #endregion

        #region ILiveLogInfo メンバ

        /// <summary>
        /// These members are explicit, so they can only be reached through an ILiveLogInfo
        /// reference, and none of them has a setter.
        /// </summary>
        string ILiveLogInfo.Caster {
            get {
                return caster;
            }
        }

        long ILiveLogInfo.Comment {
            get {
                return comment;
            }
        }

        string ILiveLogInfo.CommunityId {
            get {
                return communityId;
            }
        }

        string ILiveLogInfo.CommunityName {
            get {
                return communityName;
            }
        }

        DateTime ILiveLogInfo.Date {
            get {
                return date;
            }
        }

        string ILiveLogInfo.LiveId {
            get {
                return liveId;
            }
        }

        /// <summary>
        /// int.TryParse leaves threadNumber at 0 whenever the text is null or not a whole number,
        /// so "1234" yields 1234 but "" or "12a" yields 0.
        /// </summary>
        int ILiveLogInfo.thread {
            get {
                int threadNumber;
                int.TryParse(_thread, out threadNumber);
                return threadNumber;
            }
        }

        string ILiveLogInfo.LiveName {
            get {
                return liveName;
            }
        }

        long ILiveLogInfo.User {
            get {
                return user;
            }
        }

        string ILiveLogInfo.room {
            get {
                return _room;
            }
        }

        #endregion
    }
}
