using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using GartaRex;
using System.Windows.Forms;
using System.Linq;

namespace nicoView2.data
{
    /// <summary>
    /// Every member is static and the constructor stores nothing, so creating an instance changes
    /// no state.
    /// </summary>
    public class clsDatabase
    {
        /// <summary>
        /// Must be assigned before DBpath, Initialize or Convert_1to2 run: DataPath gives the
        /// folder of every database file and progressPosition places the import progress window.
        /// </summary>
        public static AppSetting setting { get; set; }
        /// <summary>
        /// The one connection shared by every static method; null before Initialize and again after
        /// _Finalize, and callers treat null as "no database open".
        /// </summary>
        private static SQLiteConnection _sqliteConnection = null;
        /// <summary>
        /// Stamped into user_version of a newly created file and compared with the stored value on
        /// every open; a lower stored value runs onVersionChange.
        /// </summary>
        private const int TableVersion = 4;
        
        public clsDatabase()
        {
        }
        /// <summary>
        /// Path of the file that holds the current schema.
        /// </summary>
        public static string DBpath()
        {
            return DBpath(TableVersion);
        }

        /// <summary>
        /// Versions below 3 each get their own file, so DBpath(1) gives DataPath\database1.sqlite,
        /// which Convert_1to2 looks for. Version 3 and every later one, including the current 4,
        /// share database3.sqlite, so raising TableVersion upgrades that same file in place instead
        /// of starting a new one.
        /// </summary>
        public static string DBpath(int version)
        {
            if (version < 3)
            {
                return Path.Combine(setting.DataPath, "database" + version + ".sqlite");
            }
            else
            {
                return Path.Combine(setting.DataPath, "database3.sqlite");
            }
        }

        public static void Initialize()
        {
            // A second call finds the connection already open and returns at once; after _Finalize
            // has set it back to null, the next call reopens the file.
            if (_sqliteConnection == null)
            {
                // An existing file is opened as is and checked against TableVersion below; only a
                // new file gets its tables created and its version stamped here.
                if (File.Exists(DBpath()))
                {
                    // Journal Mode=WAL and Synchronous=FULL are set in the connection string, so
                    // the same journaling applies to both the existing-file and the new-file
                    // branch.
                    _sqliteConnection = new SQLiteConnection("Data Source=" + DBpath() + ";Journal Mode=WAL;Synchronous=FULL;");
                    _sqliteConnection.Open();
                }
                else
                {
                    // SQLite creates a missing database file but not a missing folder, so the
                    // directory is made first.
                    FileInfo fi = new FileInfo(DBpath());
                    if (!fi.Directory.Exists)
                    {
                        fi.Directory.Create();
                    }
                    _sqliteConnection = new SQLiteConnection("Data Source=" + DBpath() + ";Journal Mode=WAL;Synchronous=FULL;");
                    _sqliteConnection.Open();
                    // createTable already ends by calling setVersion(TableVersion), so the next
                    // line writes the same value a second time.
                    createTable(_sqliteConnection);
                    setVersion(TableVersion);
                }
                // This also runs for a file created just above, but setVersion has already stamped
                // it with TableVersion, so no upgrade follows.
                int oldver = getVersion();
                // Only an older stored version is upgraded; a file stamped with a version higher
                // than TableVersion is opened as it is.
                if (TableVersion > oldver)
                {
                    onVersionChange(oldver, TableVersion);
                }
            }
        }

        /// <summary>
        /// Upgrades in three steps: live and chat are renamed to temp{old}_live and temp{old}_chat,
        /// fresh empty tables are made with the current schema, and the rows are copied back with
        /// INSERT ... SELECT *. With oldVersion 3 the backups are temp3_live and temp3_chat. The
        /// copy matches columns by position, so it needs the old and new tables to have the same
        /// column count and order. setVersion runs only after the commit; when anything throws, the
        /// message goes to the console and the stored version stays old.
        /// </summary>
        private static void onVersionChange(int oldVersion, int newVersion)
        {
            bool chatRenamed = true;
            SQLiteTransaction tr = null;
            try
            {


                tr = _sqliteConnection.BeginTransaction();

                var liveRenamed = backupTable(_sqliteConnection, "live", oldVersion);
                chatRenamed = backupTable(_sqliteConnection, "chat", oldVersion);
                // When either rename fails, nothing is recreated or copied, yet the commit and
                // setVersion below still run.
                if (liveRenamed && chatRenamed)
                {
                    createTable(_sqliteConnection);
                    upgradeTable(_sqliteConnection, "live", oldVersion);
                    upgradeTable(_sqliteConnection, "chat", oldVersion);
                }

                tr.Commit();
                setVersion(newVersion);
            }
            catch (Exception e)
            {
                // An exception skips setVersion, which comes after Commit in the try block, so the
                // next Initialize attempts the upgrade again.
                Console.WriteLine(e.Message);
            }
            finally
            {
                // Dispose rolls back a transaction that was not committed.
                if (tr != null)
                {
                    tr.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns false instead of throwing on any failure, for example when the table does not
        /// exist or a backup of that name is already present. Table names are joined into the SQL
        /// text; the callers in this class pass only the literals "live" and "chat".
        /// </summary>
        private static bool backupTable(SQLiteConnection db,  string targetTable, int oldVersion)
        {
            try
            {
                SQLiteCommand command = new SQLiteCommand("ALTER TABLE " + targetTable + " RENAME TO temp" + oldVersion.ToString() + "_" +  targetTable,
                    db);
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;

            }
        }
        /// <summary>
        /// Copies every backup row into the new table by column position; any error propagates to
        /// onVersionChange, whose catch skips the commit and the version update.
        /// </summary>
        private static void upgradeTable(SQLiteConnection db, string TableName, int oldVersion)
        {


            SQLiteCommand command =
                        new SQLiteCommand("INSERT INTO " + TableName + " SELECT * FROM temp" + oldVersion.ToString() + "_" + TableName, db);
            command.ExecuteNonQuery();


        }

        /// <summary>
        /// Every statement uses IF NOT EXISTS, so running it against a database that already has
        /// the tables and indexes leaves them as they are. It takes the same class-type lock as the
        /// writers. The closing setVersion writes through _sqliteConnection rather than the
        /// sqlConnection argument; the callers in this class pass _sqliteConnection.
        /// </summary>
        private static void createTable(SQLiteConnection sqlConnection)
        {
            lock (typeof(clsDatabase))
            {
                // live is keyed by thread alone, so an INSERT OR REPLACE with a thread already
                // stored overwrites that row even when the id differs.
                string createLiveTable = "CREATE TABLE IF NOT EXISTS live (" +
         "thread TEXT NOT NULL," +
         "id VARCHAR(12) NOT NULL ," +
         "name VARCHAR(128) NOT NULL," +
         "start INTEGER NOT NULL," +
         "cid VARCHAR(12) NOT NULL," +
         "caster VARCHAR(32)," +
         "server VARCHAR(100)," +
         "port INTEGER NOT NULL," +
         "PRIMARY KEY (thread))";

                // The key (lid, thread, no) makes a comment number unique within one broadcast
                // thread, so saving the same batch twice replaces rows instead of duplicating
                // them.
                string createChatTable =
         "CREATE TABLE IF NOT EXISTS chat (" +
         "no INTEGER NOT NULL," +
         "lid VARCHAR(12) NOT NULL," +
         "uid VARCHAR(32) NOT NULL," +
         "cid VARCHAR(12)," +
         "message VARCHAR(128) NOT NULL," +
         "mail VARCHAR(16)," +
         "vpos INTEGER NOT NULL," +
         "date INTEGER NOT NULL," +
         "premium INTEGER NOT NULL," +
         "anonymity INTEGER NOT NULL," +
         "thread TEXT NOT NULL," +
         "locale VARCHAR(16)," +
         "PRIMARY KEY (lid,thread, no))";

                // chat_uid_index covers the lookups by community and user in GetCommentCount,
                // LoadChatByUser, GetUserManageData and GetChatManageData; live_cid_index covers
                // the filters by community on live.
                string chatIndex = "CREATE INDEX IF NOT EXISTS chat_uid_index ON chat (cid, uid)";
                string liveIndex = "CREATE INDEX IF NOT EXISTS live_cid_index ON live (cid)";

                // The two tables and the two indexes are created in one transaction, so a failure
                // leaves none of them half made.
                var tr = sqlConnection.BeginTransaction();
                SQLiteCommand command = new SQLiteCommand(createLiveTable, sqlConnection, tr);
                command.ExecuteNonQuery();
                SQLiteCommand command2 =
                    new SQLiteCommand(createChatTable, sqlConnection, tr);
                command2.ExecuteNonQuery();
                SQLiteCommand command3 =
                    new SQLiteCommand(chatIndex, sqlConnection, tr);
                command3.ExecuteNonQuery();

                SQLiteCommand command4 =
                    new SQLiteCommand(liveIndex, sqlConnection, tr);
                command4.ExecuteNonQuery();

                tr.Commit();
                tr.Dispose();
                setVersion(TableVersion);
            }
        }

        /// <summary>
        /// Upserts a batch of comments in one transaction, reusing one prepared statement for every
        /// row. The liveId and communityId arguments are stored for every row instead of values
        /// carried by the chat objects. Any exception, such as a null Thread, rolls back the whole
        /// batch and is swallowed, so the caller gets no sign of failure.
        /// </summary>
        public static void SaveChats(IEnumerable<chat> chats, string liveId, string communityId, string thread)
        {
            if (_sqliteConnection != null)
            {


                lock (typeof(clsDatabase))
                {


                    using ( var trans = _sqliteConnection.BeginTransaction())
                    { try
                    {
                        // The command is not given trans, but an SQLite transaction belongs to the
                        // connection, so each insert still runs inside it.
                        var command = new SQLiteCommand("INSERT OR REPLACE INTO chat" +
                            "(no, lid, uid, cid, message, mail, vpos, date, premium,anonymity, thread, locale) " +
                            "VALUES(?,?,?,?,?,?,?,?,?,?,?,?) ", _sqliteConnection);
                        // Parameters bind to the ? placeholders by the order they are added; their
                        // names never appear in the SQL, so this order must match the column list.
                        command.Parameters.Add("no", DbType.Int64);
                        command.Parameters.Add("lid", DbType.String);
                        command.Parameters.Add("uid", DbType.String);
                        command.Parameters.Add("cid", DbType.String);
                        command.Parameters.Add("message", DbType.String);
                        command.Parameters.Add("mail", DbType.String);
                        command.Parameters.Add("vpos", DbType.Int32);
                        command.Parameters.Add("date", DbType.Int64);
                        command.Parameters.Add("premium", DbType.Int16);
                        command.Parameters.Add("anonymity", DbType.Int16);
                        command.Parameters.Add("thread", DbType.String);
                        command.Parameters.Add("locale", DbType.String);
                        // Prepared once and rebound for each row, so the statement is compiled a
                        // single time per batch.
                        command.Prepare();

                            // ToArray enumerates the sequence once before any writes, so a lazy
                            // source is read only a single time.
                            foreach (var m in chats.ToArray())
                        {
                            // Chats whose Thread is the string "0" are not stored.
                            if (!m.Thread.Equals("0"))
                            {
                                command.Parameters[0].Value = m.No;
                                command.Parameters[1].Value = liveId;
                                command.Parameters[2].Value = m.UserId;
                                command.Parameters[3].Value = communityId;
                                command.Parameters[4].Value = m.Message;
                                command.Parameters[5].Value = m.Mail;
                                command.Parameters[6].Value = m.Vpos;
                                // Stored as DateTime ticks (100-nanosecond units), which
                                // GetChatManageData turns back with new DateTime(long).
                                command.Parameters[7].Value = m.Date.Ticks;
                                command.Parameters[8].Value = m.Premium;
                                // The boolean is written as 1 or 0 because the column is an
                                // INTEGER.
                                command.Parameters[9].Value = m.Anonymity ? 1 : 0;
                                command.Parameters[10].Value = m.Thread;
                                command.Parameters[11].Value = m.locale;
                                command.ExecuteNonQuery();
                            }

                        }
                        trans.Commit();
                    }

                    catch (Exception ex)
                    {
                        // Discards every row of this batch already inserted before the failure.
                        trans.Rollback();
                    }
                    }
                }
            }
        }

        // 放送情報保存
        public static void SaveLive(broadcast liveLogInfo)
        {
            // Upserts one broadcast row keyed by thread inside its own transaction. start and port
            // are bound as strings; in an INTEGER-affinity column SQLite converts text that is a
            // whole number into an integer, which is what the readers cast to long.
            if (_sqliteConnection != null)
            {
                lock (typeof(clsDatabase))
                {
                    using (var trans = _sqliteConnection.BeginTransaction())
                    {
                        try
                        {
                            var command = new SQLiteCommand("INSERT OR REPLACE INTO live" +
                                "(id, thread , name , start , cid , caster ,server ,port ) " +
                                "VALUES(?,?,?,?,?,?,?,?) ", _sqliteConnection);
                            command.Parameters.Add("id", DbType.String);
                            command.Parameters.Add("thread", DbType.String);
                            command.Parameters.Add("name", DbType.String);
                            command.Parameters.Add("start", DbType.String);
                            command.Parameters.Add("cid", DbType.String);
                            command.Parameters.Add("caster", DbType.String);
                            command.Parameters.Add("server", DbType.String);
                            command.Parameters.Add("port", DbType.String);
                            command.Parameters[0].Value = liveLogInfo.liveid;
                            command.Parameters[1].Value = liveLogInfo.ms_thread;
                            command.Parameters[2].Value = liveLogInfo.title;
                            command.Parameters[3].Value = liveLogInfo.start_time.ToString();
                            command.Parameters[4].Value = liveLogInfo.Coid;
                            command.Parameters[5].Value = liveLogInfo.MasterName;
                            command.Parameters[6].Value = liveLogInfo.ms_addr;
                            command.Parameters[7].Value = liveLogInfo.ms_port;
                            command.ExecuteNonQuery();
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            // The failure is logged with the broadcast id, rolled back and not
                            // rethrown.
                            Console.WriteLine("保存エラー:" + liveLogInfo.liveid);
                            Console.WriteLine(ex.Message);
                            trans.Rollback();
                        }
                    }
                }
            }
        }
        public static void backupDatabase()
        {
        }

        //ユーザ毎のコメント数を計算
        public static int GetCommentCount(string id, string communityId)
        {
            // Counts the user's comments in one community; vpos is NOT NULL, so COUNT(vpos) equals
            // the row count. Returns 0 when no database is open or the query fails.
            int ret = 0;
            if (_sqliteConnection == null) { return ret; }
            try
            {
                var command = new SQLiteCommand("SELECT COUNT(chat.vpos) as commentcount " +
                    "FROM chat " +
                    "WHERE chat.uid = ? and chat.cid = ?", _sqliteConnection);
                command.Parameters.Add("user.id", DbType.String);
                command.Parameters.Add("user.cid", DbType.String);
                command.Parameters[0].Value = id;
                command.Parameters[1].Value = communityId;
                if (_sqliteConnection != null)
                {
                    // COUNT comes back as a boxed long, so it is unboxed to long before narrowing
                    // to int.
                    ret = (int)(long)command.ExecuteScalar();
                }
            }
            catch
            {
            }
            return ret;
        }

        public static Stack<chat> LoadChat(broadcast cast)
        {

            // Returns the comments of one broadcast thread, each linked back to the given
            // broadcast through cast.
            if (_sqliteConnection == null) { return new Stack<chat>(); }

            // Rows are read newest first and pushed, so the last pushed is the oldest; enumerating
            // or popping the Stack gives ascending no. With rows 5, 4, 3 read in that order, the
            // stack yields 3, 4, 5.
            var command = new SQLiteCommand("SELECT no, lid, uid, cid, message, mail, vpos, date, " +
                "premium,anonymity, thread, locale " +
                "FROM chat WHERE chat.lid = ? and chat.thread = ? " +
                "ORDER BY chat.no desc", _sqliteConnection);
            command.Parameters.Add("lid", DbType.String);
            command.Parameters.Add("thread", DbType.String);
            command.Parameters[0].Value = cast.liveid;
            command.Parameters[1].Value = cast.ms_thread;
            var reader = command.ExecuteReader();
            Stack<chat> buff = new Stack<chat>();
            while (reader.Read())
            {
                var c = new chat(reader);
                c.cast = cast;
                buff.Push(c);
            }
            reader.Close();
            return buff;
        }

        /// <summary>
        /// データベースにあるユーザのコメントを返す
        /// </summary>
        public static Stack<chat> LoadChatByUser(string uid, string coid, string excludeThread)
        {

            // Returns the user's comments in one community from every thread except excludeThread;
            // cast stays null because no broadcast object is loaded here.
            if (_sqliteConnection == null) { return new Stack<chat>(); }

            // Read as lid descending then no descending; pushing onto the Stack reverses this, so
            // enumeration gives ascending lid and, within a broadcast, ascending no.
            var command = new SQLiteCommand("SELECT no, lid, uid, cid, message, mail, vpos, date, " +
                "premium,anonymity, thread, locale " +
                "FROM chat WHERE cid = ? AND uid = ? " +
                "ORDER BY lid DESC, no DESC", _sqliteConnection);
            command.Parameters.Add("cid", DbType.String, 16);
            command.Parameters.Add("uid", DbType.String, 16);
            command.Parameters[0].Value = coid;
            command.Parameters[1].Value = uid;
            var reader = command.ExecuteReader();
            Stack<chat> buff = new Stack<chat>();
            while (reader.Read())
            {
                // The thread value is compared as text, so excludeThread must match the stored
                // text exactly.
                if (reader["thread"].ToString() != excludeThread)
                {
                    var c = new chat(reader);
                    c.cast = null;
                    buff.Push(c);
                }

            }
            reader.Close();
            return buff;
        }

        /// <summary>
        /// データベースにあるコメントを検索する
        /// </summary>
        public static Stack<chat> SearchChat(string c)
        {

            // Substring search over all stored comments; with no connection an empty stack is
            // returned.
            if (_sqliteConnection == null) { return new Stack<chat>(); }

            var command = new SQLiteCommand("SELECT no, lid, uid, cid, message, mail, vpos, date, " +
                "premium,anonymity, thread, locale " +
                "FROM chat WHERE chat.message like ? " +
                "ORDER BY chat.no desc", _sqliteConnection);
            command.Parameters.Add("message", DbType.String);
            // The search text is wrapped in % for a LIKE match; % or _ inside c also act as
            // wildcards, SQLite's LIKE ignores case only for ASCII letters, and an empty c gives
            // "%%", which matches every row.
            command.Parameters[0].Value = string.Format("%{0}%", c);

            var reader = command.ExecuteReader();
            Stack<chat> buff = new Stack<chat>();
            while (reader.Read())
            {
                var r = new chat(reader);
                buff.Push(r);

            }
            reader.Close();
            return buff;
        }

        /// <summary>
        /// Lists each community with its number of stored broadcasts, for example Value2 "12番組" for
        /// twelve live rows.
        /// </summary>
        public static ManagingData[] GetCommunityManageDataForLive()
        {
            if (_sqliteConnection == null) { return new ManagingData[0]; }
            string cmdStr =

                            "SELECT DISTINCT cid, COUNT(live.thread) " +

                            "FROM live " +
                            "GROUP BY(cid) ";
            var command = new SQLiteCommand(cmdStr, _sqliteConnection);

            var reader = command.ExecuteReader();
            Stack<ManagingData> buff = new Stack<ManagingData>();
            while (reader.Read())
            {
                // Groups whose cid is null or empty are left out of the list.
                if (!string.IsNullOrEmpty(reader[0].ToString()))
                {


                    var c = new ManagingData();
                    c.Id = reader[0].ToString();
                    c.Value2 = reader[1].ToString() + "番組";
                    buff.Push(c);
                }
            }
            reader.Close();
            // Stack.ToArray returns items in pop order, so the array reverses the order the rows
            // were read.
            return buff.ToArray();

        }

        // データベーステーブルの行数を取得
        public static void CountTableRows(out long live, out long chat)
        {
            // Both counts stay 0 when no database is open; id and no are NOT NULL, so COUNT on
            // them equals the number of rows.
            live = 0; chat = 0;

            if (_sqliteConnection != null)
            {
                string c = "SELECT COUNT(id) FROM community";
                string l = "SELECT COUNT(id) FROM live";
                string m = "SELECT COUNT(no) FROM chat";
                SQLiteCommand comm = new SQLiteCommand(c, _sqliteConnection);

                comm = new SQLiteCommand(l, _sqliteConnection);
                live = (long)comm.ExecuteScalar();

                comm = new SQLiteCommand(m, _sqliteConnection);
                chat = (long)comm.ExecuteScalar();
            }
        }

        // 放送情報取得
        public static ManagingData[] GetLiveManageData(string coid)
        {
            // Lists the broadcasts of one community: Id holds the thread, Value1 "id:name", and
            // Value2 the comment count such as "35コメント".
            if (_sqliteConnection == null) { return new ManagingData[0]; }
            string cmdStr =
                         "SELECT DISTINCT live.thread,live.id , live.name  " +
                         "FROM live " +
                         "WHERE live.cid = ?";
            var command = new SQLiteCommand(cmdStr, _sqliteConnection);
            command.Parameters.Add("id", DbType.String, 16);
            command.Parameters[0].Value = coid;

            var reader = command.ExecuteReader();
            Stack<ManagingData> buff = new Stack<ManagingData>();
            while (reader.Read())
            {
                var c = new ManagingData();
                c.Id = reader[0].ToString();
                c.Value1 = reader[1].ToString() + ":" + reader[2].ToString();
                // One count query runs per broadcast while the outer reader stays open on the same
                // connection.
                var count = GetCountByLive(reader[1].ToString(), reader[0].ToString());
                c.Value2 = count.ToString() + "コメント";

                buff.Push(c);
            }
            reader.Close();
            // The array comes out in reverse of read order because of Stack.ToArray.
            return buff.ToArray();

        }

        public static long GetCountByLive(string lid, string thread)
        {
            // Counts comments of one broadcast thread; returns 0 when no database is open.
            if (_sqliteConnection == null) { return 0; }
            string cmdStr =
                         "SELECT COUNT(chat.no) " +
                         "FROM chat " +
                         "WHERE chat.lid = ? AND chat.thread = ?";

            var command = new SQLiteCommand(cmdStr, _sqliteConnection);
            command.Parameters.Add("lid", DbType.String, 16);
            command.Parameters[0].Value = lid;
            command.Parameters.Add("thread", DbType.String);
            command.Parameters[1].Value = thread;
            var count = (long)command.ExecuteScalar();
            return count;
        }

        public static ManagingData[] GetUserManageData(string coid, ManagingData[] input)
        {
            // Fills Value2 of every input item with that user's comment count in the community and
            // returns the same array it was given, changed in place; only a closed database yields
            // a new empty array.
            if (_sqliteConnection == null) { return new ManagingData[0]; }
            string cmdStr = "SELECT COUNT(chat.date) " +
                            "FROM chat " +
                            "WHERE chat.uid = ? AND chat.cid = ? " +
                            "GROUP BY chat.uid, chat.cid ";
            var command = new SQLiteCommand(cmdStr, _sqliteConnection);
            command.Parameters.Add("uid", DbType.String, 16);
            command.Parameters.Add("cid", DbType.String, 16);
            Stack<ManagingData> buff = new Stack<ManagingData>();

            // One command is reused for every item, rebinding both placeholders each pass.
            foreach (ManagingData m in input)
            {
                command.Parameters[0].Value = m.Id;
                command.Parameters[1].Value = coid;
                var reader = command.ExecuteReader();
                // GROUP BY yields no row at all when the user has no comments, so the else branch
                // writes "0コメント"; a user with seven rows gets "7コメント".
                if (reader.Read())
                {

                    m.Value2 = reader[0].ToString() + "コメント";
                }

                else
                {
                    m.Value2 = "0コメント";
                }

                reader.Close();
            }
            return input;

        }

        //放送毎の最新コメントを50件
        public static ManagingData[] GetChatLiveManageData(string lid, string thread)
        {

            // Returns the newest 50 comments of one broadcast thread, with Id holding no, Value1
            // the message and Value2 the user id.
            if (_sqliteConnection == null) { return new ManagingData[0]; }
            string cmdStr =
                         "SELECT chat.no, chat.message, chat.uid "+
                         "FROM chat " +
                         "WHERE chat.thread = ? and chat.lid = ? " +
                         "ORDER BY chat.no DESC LIMIT 50";
            var command = new SQLiteCommand(cmdStr, _sqliteConnection);
            command.Parameters.Add("thread", DbType.String);
            command.Parameters.Add("lid", DbType.String, 16);
            command.Parameters[0].Value = thread;
            command.Parameters[1].Value = lid;
            var reader = command.ExecuteReader();
            Stack<ManagingData> buff = new Stack<ManagingData>();
            while (reader.Read())
            {
                var c = new ManagingData();
                c.Id = reader[0].ToString();
                c.Value1 = reader[1].ToString();
                c.Value2 = reader[2].ToString();

                buff.Push(c);
            }
            // Exactly 50 rows means the limit may have cut the list, so a marker row is pushed
            // last and, through Stack.ToArray, becomes the first array element. With 120 comments,
            // rows 120 down to 71 are pushed, then the marker, giving marker, 71, 72, ... 120. A
            // thread with exactly 50 comments also gets the marker, since the count cannot tell 50
            // from more.
            if (buff.Count == 50)
            {
                var c = new ManagingData();
                c.Id = "♡";
                c.Value1 = "50件に制限しています";
                c.Value2 = "アンコちゃん";
                c.Attribute1 = Color.FromName("lightpink");
                buff.Push(c);
            }
            reader.Close();
            return buff.ToArray();

        }

        public static ManagingData[] GetChatManageData(string uid, string coid)
        {

            // Returns up to 50 of the user's comments in one community, newest broadcast first.
            if (_sqliteConnection == null) { return new ManagingData[0]; }
            string cmdStr =
                         "SELECT no, message, date, thread ,lid " +
                         "FROM chat " +
                         "WHERE cid = ? AND uid = ? " +
                         "ORDER BY lid DESC, no DESC LIMIT 50";
            var command = new SQLiteCommand(cmdStr, _sqliteConnection);
            command.Parameters.Add("cid", DbType.String, 16);
            command.Parameters.Add("uid", DbType.String, 16);
            command.Parameters[0].Value = coid;
            command.Parameters[1].Value = uid;
            var reader = command.ExecuteReader();
            // A Queue keeps the read order, so unlike the Stack-based lists the array stays lid
            // descending, then no descending.
            Queue<ManagingData> buff = new Queue<ManagingData>();
            while (reader.Read())
            {
                var c = new ManagingData();
                // Id reads like "thread : no12" and Value2 formats the stored ticks in the current
                // culture.
                c.Id = reader[3].ToString() + " : no" + reader[0].ToString();
                c.Value1 = reader[1].ToString();
                c.Value2 = new DateTime((long)reader[2]).ToString();
                buff.Enqueue(c);
            }
            reader.Close();
            return buff.ToArray();
        }


        public static GartaRex.LiveLogInfo[] GetLiveInfos2(Int32 startdate, Int32 enddate)
        {
            // Loads broadcasts whose start lies between startdate and enddate inclusive, each with
            // its comment count and distinct-user count.
            if (_sqliteConnection == null) { return new LiveLogInfo[0]; }

            var livedic = new Dictionary<string, LiveLogInfo>();
            // The bounds are Int32 values, so a start stored as ticks (on the order of 10^17) is
            // never inside the range; only Unix-second starts are returned.
            string cmdStr =
                         "SELECT a.id, a.thread, a.name, a.start, a.cid,a.caster,a.server,a.port " +
                         "FROM live a " +
                                                                                           "where " +
                                                                             "start >= ? and start <= ?";
            string cmdStr2 =
                "SELECT thread, COUNT(*), COUNT(DISTINCT uid) " +
                "FROM chat where lid = ? and thread = ? GROUP BY(thread)";

            var command = new SQLiteCommand(cmdStr, _sqliteConnection);

            command.Parameters.Add("startdate", DbType.Int32);
            command.Parameters.Add("enddate", DbType.Int32);
            // Both commands are prepared once; the second is rebound and run once per broadcast
            // while the first reader is still open.
            command.Prepare();
            command.Parameters[0].Value = startdate;
            command.Parameters[1].Value = enddate;
            var command2 = new SQLiteCommand(cmdStr2, _sqliteConnection);
            command2.Parameters.Add("lid", DbType.String, 16);
            command2.Parameters.Add("thread", DbType.String, 16);
            command2.Prepare();
            var reader = command.ExecuteReader();


            while (reader.Read())
            {
                var live = new GartaRex.LiveLogInfo();
                live.LiveId = reader[0].ToString();
                live.thread = reader[1].ToString();
                live.LiveName = reader[2].ToString();

                // Ticks for a time in whole seconds are multiples of 10,000,000 and so end in
                // seven zeros; a value with that ending is read as ticks, any other as Unix
                // seconds.
                if (reader[3].ToString().EndsWith("0000000"))
                {
                    live.Date = new DateTime((long)reader[3]);
                }
                else
                {
                    live.Date = GartaRex.Utility.UnixTimeToDateTime((int)(long)reader[3]);
                }
                live.CommunityId = reader[4].ToString();
                live.Caster = reader[5].ToString();
                if (reader[6] != null)
                {
                    live.server = reader[6].ToString();
                    live.port = (int)(long)reader[7];
                }

                // live's primary key is thread, so the query cannot return one thread twice and
                // Add never meets a duplicate key here.
                livedic.Add(live.thread, live);

                command2.Parameters[0].Value = live.LiveId;
                command2.Parameters[1].Value = live.thread;

                var reader2 = command2.ExecuteReader();

                // Comment is the total number of rows and User the number of distinct uids; a
                // broadcast with no comments returns no group row, so both keep the values a new
                // LiveLogInfo starts with.
                if (reader2.Read())
                {
                    live.Comment = (long)reader2[1];
                    live.User = (long)reader2[2];
                }
                reader2.Close();


            }
            reader.Close();
            // The array follows the Dictionary's enumeration order, which is not sorted by start.
            var ret = new LiveLogInfo[livedic.Values.Count];
            livedic.Values.CopyTo(ret, 0);
            return ret;

        }

        //放送一つ分の情報
        public static GartaRex.LiveLogInfo GetLiveInfo(string lid, string thread)
        {
            // A closed database gives an empty LiveLogInfo, but an unmatched id and thread give
            // null, so callers must handle both outcomes.
            if (_sqliteConnection == null) { return new LiveLogInfo(); }
            string cmdStr =
                         "SELECT id, thread, name, start, cid, caster,server,port " +
                         "FROM live " +
                                                                                           "WHERE id = ? and thread = ?" ;

            var command = new SQLiteCommand(cmdStr, _sqliteConnection);

            command.Parameters.Add("id", DbType.String);
            command.Parameters.Add("thread", DbType.String);

            command.Parameters[0].Value = lid;
            command.Parameters[1].Value = thread;
            using (var reader = command.ExecuteReader())
            {
                var live = new GartaRex.LiveLogInfo();
                if (reader.Read())
                {

                    live.LiveId = reader[0].ToString();
                    live.thread = reader[1].ToString();
                    live.LiveName = reader[2].ToString();
                    if (reader[3].ToString().EndsWith("0000000"))
                    {
                        live.Date = new DateTime((long)reader[3]);
                    }
                    else
                    {
                        live.Date = GartaRex.Utility.UnixTimeToDateTime((int)(long)reader[3]);
                    }
                    live.CommunityId = reader[4].ToString();
                    live.Caster = reader[5].ToString();
                    if (reader[6] != null)
                    {
                        live.server = reader[6].ToString();
                        live.port = (int)(long)reader[7];
                    }
                    return live;
                }

                else
                {
                    return null;
                }
            }
        }



        //一週間前以降の放送情報
        public static GartaRex.LiveLogInfo[] GetLiveInfoList(string cid)
        {
            // Returns a community's broadcasts that started within the last seven days.
            if (_sqliteConnection == null) { return new GartaRex.LiveLogInfo[0]; }

            List<GartaRex.LiveLogInfo> buff = new List<GartaRex.LiveLogInfo>();
            var startDate = GartaRex.Utility.DateTimeToUnixTime(DateTime.Now.AddDays(-7));
            // The SQL compares start with Unix seconds; a start stored as ticks is always larger
            // and so passes, and ORDER BY start puts every Unix-stored row before every
            // ticks-stored one.
            string cmdStr =
                         "SELECT id, thread, name, start, cid, caster,server,port " +
                         "FROM live " +
                                                                                           "WHERE cid = ? and start > ? ORDER BY start" ;

            var command = new SQLiteCommand(cmdStr, _sqliteConnection);

            command.Parameters.Add("cid", DbType.String);
            command.Parameters.Add("start", DbType.Int32, 4);
            command.Parameters[0].Value = cid;
            command.Parameters[1].Value = startDate;

            var reader = command.ExecuteReader();

            {


                while (reader.Read())
                {
                    var live = new GartaRex.LiveLogInfo();

                    live.LiveId = reader[0].ToString();
                    live.thread = reader[1].ToString();
                    live.LiveName = reader[2].ToString();
                    if (reader[3].ToString().EndsWith("0000000"))
                    {
                        live.Date = new DateTime((long)reader[3]);
                    }
                    else
                    {
                        live.Date = GartaRex.Utility.UnixTimeToDateTime((int)(long)reader[3]);
                    }
                    live.CommunityId = reader[4].ToString();
                    live.Caster = reader[5].ToString();
                    if (reader[6] != null)
                    {
                        live.server = reader[6].ToString();
                        live.port = (int)(long)reader[7];
                    }
                    // This second check filters the ticks-stored rows that slipped past the SQL
                    // bound: a broadcast stored as ticks thirty days ago passes the query but is
                    // dropped here because its Date is older than seven days.
                    if (!reader[3].ToString().EndsWith("0000000") || live.Date > DateTime.Now.AddDays(-7))
                    {
                        buff.Add(live);
                    }
                }

                reader.Close();
            }
            return buff.ToArray();

        }

        // Dispose
        public static void _Finalize()
        {
            // Closes and forgets the shared connection; afterwards methods act as if no database
            // is open, and Initialize can open it again.
            if (_sqliteConnection != null)
            {
                _sqliteConnection.Close();
                _sqliteConnection = null;
            }
            
        }
        public static void Vacuum()
        {
            if (_sqliteConnection != null)
            {
                // The class-type lock keeps VACUUM from overlapping the locked writers in this
                // class; SQLite refuses VACUUM inside an open transaction.
                lock (typeof(clsDatabase))
                {
                    string vacCmdStr = "VACUUM ";
                    //未使用のレコードを削除して、データベースファイルを再構築する。
                    var command = new SQLiteCommand(vacCmdStr, _sqliteConnection);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Runs commandStr once per item inside the caller's transaction, binding Id to the first ?
        /// and Value1 to the second. For "DELETE FROM chat WHERE thread = ? AND no = ?", Id must
        /// hold the thread and Value1 the comment number. Exceptions propagate so the caller's
        /// catch can roll the whole batch back.
        /// </summary>
        private static void exeManagedCommand(IEnumerable<ManagingData> managingDatas, SQLiteTransaction transaction, string commandStr)
        {


            var command = new SQLiteCommand(commandStr, _sqliteConnection, transaction);
            command.Parameters.Add("id", DbType.String, 16);
            command.Parameters.Add("value", DbType.String, 16);
            command.Prepare();
            foreach (ManagingData m in managingDatas)
            {
                

                command.Parameters[0].Value = m.Id;
                command.Parameters[1].Value = m.Value1;
                command.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// ユーザ削除(主にブラックリスト用)
        /// </summary>
        public static void DeleteUsersData(IEnumerable<ManagingData> community,
                                    IEnumerable<ManagingData> user,
                                    IEnumerable<ManagingData> chat)
        {
            // Deletes each comment named in chat, with thread in Id and number in Value1, all in
            // one transaction; any failure rolls back every deletion and is swallowed.
            if (_sqliteConnection != null)
            {
                lock (typeof(clsDatabase))
                {
                    using (var trans = _sqliteConnection.BeginTransaction())
                        try
                        {
                            string delChatStr = "DELETE FROM chat WHERE thread = ? AND no = ?";
                            exeManagedCommand(chat, trans, delChatStr);

                            trans.Commit();
                        }
                        catch
                        {
                            trans.Rollback();
                        }
                }
            }
        }
        /// <summary>
        /// 全コメント削除
        /// </summary>
        public static void DeleteAllComment()
        {

            // Empties the chat table in one statement; broadcast rows in live are kept.
            if (_sqliteConnection != null)
            {
                lock (typeof(clsDatabase))
                {
                    using (var trans = _sqliteConnection.BeginTransaction())
                        try
                        {
                            // delete all chat.
                            string delChatStr = "DELETE FROM chat";
                            SQLiteCommand command = new SQLiteCommand(delChatStr, _sqliteConnection, trans);

                            command.ExecuteNonQuery();
                            trans.Commit();
                        }
                        catch
                        {
                            trans.Rollback();
                        }
                }
            }
        }
        /// <summary>
        /// 放送，コメ削除
        /// </summary>
        public static void DeleteLivesData(IEnumerable<ManagingData> community,
                                    IEnumerable<ManagingData> live,
                                    IEnumerable<ManagingData> chat)
        {

            // All deletions share one transaction, so either all of them apply or, on any
            // exception, none do.
            if (_sqliteConnection != null)
            {
                lock (typeof(clsDatabase))
                {
                    using (var trans = _sqliteConnection.BeginTransaction())
                        try
                        {
                            string delLiveStr = "DELETE FROM live WHERE cid = ?";
                            string delChatStr = "DELETE FROM chat WHERE cid = ?";
                            string delLiveStr2 = "DELETE FROM live WHERE thread = ?";
                            string delChatStr2 = "DELETE FROM chat WHERE thread = ?";
                            string delChatStr3 = "DELETE FROM chat WHERE thread = ? AND no = ?";
                            // Community items remove by cid from both tables, live items remove by
                            // thread from both tables, and chat items remove single comments by
                            // thread and number.
                            exeManagedCommand(community, trans, delLiveStr);
                            exeManagedCommand(community, trans, delChatStr);
                            exeManagedCommand(live, trans, delLiveStr2);
                            exeManagedCommand(live, trans, delChatStr2);
                            exeManagedCommand(chat, trans, delChatStr3);

                            trans.Commit();
                        }
                        catch
                        {
                            trans.Rollback();
                        }
                }
            }
        }

        public static void DeleteComment(string lid, string thread)
        {
            // Removes every comment of one broadcast thread; its live row is kept.
            if (_sqliteConnection != null)
            {
                lock (typeof(clsDatabase))
                {
                    using (var trans = _sqliteConnection.BeginTransaction())
                    {
                        try

                        {
                            string delChatStr = "DELETE FROM chat WHERE lid = ? and thread = ?";
                            // Not given trans, but it runs on the connection that owns the open
                            // transaction, so Commit and Rollback still cover it.
                            var command = new SQLiteCommand(delChatStr, _sqliteConnection);
                            command.Parameters.Add("lid", DbType.String, 16);
                            command.Parameters.Add("thread", DbType.String, 16);
                            command.Prepare();
                            command.Parameters[0].Value = lid;
                            command.Parameters[1].Value = thread;
                            command.ExecuteNonQuery();

                            trans.Commit();
                        }
                        catch
                        {
                            trans.Rollback();
                        }
                    }
                }
            }
        }

        //nwais2のdbをインポートする
        public static bool Import_nwhois(string filePath)
        {
            // Copies comments from another SQLite file and creates a live row for every distinct
            // broadcast and thread they mention, all inside one transaction on the shared
            // connection. Returns false when no database is open, the file cannot be opened, or an
            // error escapes the per-row handling; single rows that fail are skipped without
            // notice.
            if (_sqliteConnection == null)
            {
                return false;
            }
            lock (typeof(clsDatabase))
            {



                SQLiteConnection conn = new SQLiteConnection("Data Source=" + filePath);
                try
                {
                    conn.Open();
                }
                catch
                {
                    return false;
                }

                string selectLiveSql = "SELECT id, name, start, cid, caster FROM live WHERE id = ?";
                // Sorting by lid and thread groups each broadcast's comments together, which the
                // caching below depends on.
                string selectChatSql = "SELECT no, lid, uid, cid, message, mail, vpos, date, type, thread FROM chat ORDER BY lid,thread";



                string insertLiveSql = "INSERT OR REPLACE INTO live" +
     "(id, thread , name , start , cid , caster,server,port) " +
     "VALUES(?,?,?,?,?,?,?,?) ";
                string insertChatSql = "INSERT OR REPLACE INTO chat" +
     "(no, lid, uid, cid, message, mail, vpos, date, premium,anonymity, thread, locale) " +
      "VALUES(?,?,?,?,?,?,?,?,?,?,?,?) ";

                SQLiteTransaction trans = _sqliteConnection.BeginTransaction();

                SQLiteCommand selectLive = new SQLiteCommand(selectLiveSql, conn);
                selectLive.Parameters.Add("id", DbType.String);
                selectLive.Prepare();



                SQLiteCommand insertLive = new SQLiteCommand(insertLiveSql, _sqliteConnection, trans);
                insertLive.Parameters.Add("id", DbType.String);
                insertLive.Parameters.Add("thread", DbType.String);
                insertLive.Parameters.Add("name", DbType.String);
                insertLive.Parameters.Add("start", DbType.String);
                insertLive.Parameters.Add("cid", DbType.String);
                insertLive.Parameters.Add("caster", DbType.String);
                insertLive.Parameters.Add("server", DbType.String);
                insertLive.Parameters.Add("port", DbType.String);
                insertLive.Prepare();


                SQLiteCommand insertChat = new SQLiteCommand(insertChatSql, _sqliteConnection, trans);
                insertChat.Parameters.Add("no", DbType.Int64);
                insertChat.Parameters.Add("lid", DbType.String);
                insertChat.Parameters.Add("uid", DbType.String);
                insertChat.Parameters.Add("cid", DbType.String);
                insertChat.Parameters.Add("message", DbType.String);
                insertChat.Parameters.Add("mail", DbType.String);
                insertChat.Parameters.Add("vpos", DbType.Int32, 4);
                insertChat.Parameters.Add("date", DbType.Int64, 8);
                insertChat.Parameters.Add("premium", DbType.Int16, 2);
                insertChat.Parameters.Add("anonymity", DbType.Int16, 2);
                insertChat.Parameters.Add("thread", DbType.String);
                insertChat.Parameters.Add("locale", DbType.String);

                insertChat.Prepare();
                try
                {
                    SQLiteCommand selectChat = new SQLiteCommand(selectChatSql, conn);
                    SQLiteDataReader chatReader = selectChat.ExecuteReader();
                    // Remembers the current lid and thread: liveReader stays open on that lid's
                    // live row and hasRows records whether one exists. For rows (lv1,100),
                    // (lv1,100), (lv1,200), (lv2,100), live is looked up for lv1 and lv2 only, and
                    // rows are inserted for (lv1,100), (lv1,200) and (lv2,100).
                    string lidcache = "";
                    int lastThread = 0;
                    SQLiteDataReader liveReader = null;
                    bool hasRows = false;
                    while (chatReader.Read())
                    {
                        try
                        {
                            // The thread is unboxed as a 64-bit integer; a source row whose thread
                            // is not an integer throws and is skipped by the inner catch.
                            if (chatReader[1].ToString() != lidcache || (int)(long)chatReader[9] != lastThread)
                            {
                                if (chatReader[1].ToString() != lidcache)
                                {
                                    if (liveReader != null)
                                    {
                                        liveReader.Close();
                                    }
                                    selectLive.Parameters[0].Value = chatReader[1];
                                    liveReader = selectLive.ExecuteReader();
                                    lidcache = chatReader[1].ToString();
                                    hasRows = liveReader.Read();
                                }
                                lastThread = (int)(long)chatReader[9];
                                if (hasRows)
                                {
                                    insertLive.Parameters[0].Value = lidcache;
                                    insertLive.Parameters[1].Value = lastThread;
                                    insertLive.Parameters[2].Value = liveReader[1];
                                    // The source start is read as DateTime ticks and stored here
                                    // as Unix seconds.
                                    insertLive.Parameters[3].Value = GartaRex.Utility.DateTimeToUnixTime(new DateTime((long)liveReader[2]));
                                    insertLive.Parameters[4].Value = liveReader[3];
                                    insertLive.Parameters[5].Value = liveReader[4];
                                    // "nwhois" is written in place of the server, marking rows
                                    // that came from this import; the port, read as a number, is 0.
                                    insertLive.Parameters[6].Value = "nwhois";
                                    insertLive.Parameters[7].Value = 0;
                                    insertLive.ExecuteNonQuery();
                                }
                            }
                            insertChat.Parameters[0].Value = chatReader[0];
                            insertChat.Parameters[1].Value = chatReader[1];
                            insertChat.Parameters[2].Value = chatReader[2];
                            insertChat.Parameters[3].Value = chatReader[3];
                            insertChat.Parameters[4].Value = chatReader[4];
                            insertChat.Parameters[5].Value = chatReader[5];
                            insertChat.Parameters[6].Value = chatReader[6];
                            insertChat.Parameters[7].Value = chatReader[7];
                            // The source's type column is written into premium.
                            insertChat.Parameters[8].Value = chatReader[8];
                            double v;
                            // A user id that parses as a number is not anonymous (0), any other
                            // is anonymous (1), as the readers of the column take it.
                            if (double.TryParse(chatReader[2].ToString(), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out v))
                            {
                                insertChat.Parameters[9].Value = 0;
                            }
                            else
                            {
                                insertChat.Parameters[9].Value = 1;
                            }
                            insertChat.Parameters[10].Value = chatReader[9];
                            insertChat.Parameters[11].Value = "jp";
                            insertChat.ExecuteNonQuery();
                        }
                        catch
                        {

                        }
                    }
                    // Reached even when some rows were skipped, so a partly copied import still
                    // commits and reports true.
                    trans.Commit();
                    return true;
                }
                catch
                {

                    trans.Rollback();
                    return false;
                }
                finally
                {
                    // Runs on every exit from the try, releasing the transaction and the source
                    // connection.
                    trans.Dispose();
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        //2xxのDBをインポートする
        public static bool Convert_1to2(Form owner)
        {

            // Returns false without any dialog when no version-1 file exists. Otherwise it asks
            // whether to import; Yes runs Import_Valrodex2 under a progress window, No marks the
            // import as skipped. An import error shows its message and returns false; success or a
            // skip offers to delete the old file behind three confirmations and returns true
            // whether or not it was deleted.
            var path = DBpath(1);
            ImportResult res = ImportResult.Success;
            if (System.IO.File.Exists(path))
            {
                if (MessageBox.Show(owner, "2.0.5.1以前のデータベースファイルがあります。データを引き継ぎますか？", "データ変換", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    {
                        new GartaRex.running("データベースのインポート", "インポートしてます。しばらくお待ちください。", setting.progressPosition).Show(owner, new running.running_method(() =>
                        {
                            res = Import_Valrodex2(path);
                        }));
                    }

                }
                else
                {
                    res = ImportResult.ImportCanceled;
                }
                // ImportCanceled is excluded here because skipping the import is a choice, not an
                // error.
                if (res != ImportResult.Success && res != ImportResult.ImportCanceled)
                {
                    MessageBox.Show(convResultCode(res));
                    return false;
                }
                else
                if (MessageBox.Show(owner,
                    (res == ImportResult.ImportCanceled ? "インポートはスキップされました" : "変換は成功しました。") + "旧データベースを削除してもいいですか？", "データ変換", MessageBoxButtons.YesNo) == DialogResult.Yes
                    &&
                MessageBox.Show(owner,
                    "本当に削除しますよ？いいですか？", "データ変換", MessageBoxButtons.YesNo) == DialogResult.Yes
                    &&
                MessageBox.Show(owner,
                    "本当に本当に削除しますよ？", "データ変換", MessageBoxButtons.YesNo) == DialogResult.Yes
                    )
                {
                    try
                    {
                        // A failed delete is only reported to the user; the method still returns
                        // true.
                        System.IO.File.Delete(path);
                        MessageBox.Show(owner, "削除しました");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(owner, "削除失敗しました:" + ex.Message);
                    }
                }
                return true;
            }
            else
            {
                return false;
            }


        }

        //オリジナルのDBのImport
        public static ImportResult Import_Valrodex(string filePath)
        {
            // Forwards to Import_Valrodex2 with no other step.
            return Import_Valrodex2(filePath);

        }

        /// <summary>
        /// Results of Import_Valrodex2; ImportCanceled is only set by Convert_1to2 when the user
        /// declines.
        /// </summary>
        public enum ImportResult
        {
            dbNotConnect,
            CannotOpenOldDatabase,
            ImportError,
            ImportCanceled,
            Success,
        };

        public static string convResultCode(ImportResult res)
        {
            // ImportCanceled has no case of its own and falls through to "UnknownError".
            switch (res)
            {
                case ImportResult.dbNotConnect: return "データベースがオープンされていません";
                case ImportResult.CannotOpenOldDatabase: return "インポートするデータベースオープン中にエラーになりました";
                case ImportResult.ImportError: return "インポート中にエラーになりました";
                case ImportResult.Success: return "OK";
                default: return "UnknownError";

            }
        }

        //valrodex2のdbをインポートする
        public static ImportResult Import_Valrodex2(string filePath)
        {
            // Copies every live row, then every chat row, column for column from a file of the
            // same layout, upserting into the shared tables inside one transaction. A failure
            // while copying live rows aborts and rolls back everything with ImportError, whereas a
            // failing chat row is skipped and the rest continue.
            if (_sqliteConnection == null)
            {
                return ImportResult.dbNotConnect;
            }
            lock (typeof(clsDatabase))
            {



                SQLiteConnection conn = new SQLiteConnection("Data Source=" + filePath);
                try
                {
                    conn.Open();
                }
                catch
                {
                    return ImportResult.CannotOpenOldDatabase;
                }
                getVersion(conn);

                string selLiveStr = "SELECT id, thread, name , start, cid , caster ,server ,port " +
                    " FROM live";
                string selChatStr = "SELECT no , lid , uid , cid , message , mail , vpos , date , premium , anonymity , thread , locale " +
                    "FROM chat ORDER BY lid,thread";

                string live_sts = "INSERT OR REPLACE INTO live" +
     "(id, thread, name , start, cid , caster ,server ,port) " +
     "VALUES(?,?,?,?,?,?,?,?) ";
                string chat_sts = "INSERT OR REPLACE INTO chat" +
     "(no , lid , uid , cid , message , mail , vpos , date , premium , anonymity , thread , locale) " +
      "VALUES(?,?,?,?,?,?,?,?,?,?,?,?) ";

                SQLiteTransaction trans = _sqliteConnection.BeginTransaction();


                SQLiteCommand live_com = new SQLiteCommand(live_sts, _sqliteConnection, trans);
                live_com.Parameters.Add("id", DbType.String);
                live_com.Parameters.Add("thread", DbType.Int32);
                live_com.Parameters.Add("name", DbType.String);
                live_com.Parameters.Add("start", DbType.String);
                live_com.Parameters.Add("cid", DbType.String);
                live_com.Parameters.Add("caster", DbType.String);
                live_com.Parameters.Add("server", DbType.String);
                live_com.Parameters.Add("port", DbType.String);




                live_com.Prepare();


                SQLiteCommand chat_com = new SQLiteCommand(chat_sts, _sqliteConnection, trans);
                chat_com.Parameters.Add("no", DbType.Int64);
                chat_com.Parameters.Add("lid", DbType.String);
                chat_com.Parameters.Add("uid", DbType.String);
                chat_com.Parameters.Add("cid", DbType.String);
                chat_com.Parameters.Add("message", DbType.String);
                chat_com.Parameters.Add("mail", DbType.String);
                chat_com.Parameters.Add("vpos", DbType.Int32);
                chat_com.Parameters.Add("date", DbType.Int64);
                chat_com.Parameters.Add("premium", DbType.Int32, 2);
                chat_com.Parameters.Add("anonymity", DbType.Int32, 2);
                chat_com.Parameters.Add("thread", DbType.String);
                chat_com.Parameters.Add("locale", DbType.String);
                chat_com.Prepare();
                try
                {
                    SQLiteCommand live_com2 = null;
                    live_com2 = new SQLiteCommand(selLiveStr, conn);
                    SQLiteDataReader live_reader = live_com2.ExecuteReader();
                    // Live rows are copied without a per-row catch, so the first failing row ends
                    // the whole import.
                    while (live_reader.Read())
                    {
                        live_com.Parameters[0].Value = live_reader[0];
                        live_com.Parameters[1].Value = live_reader[1];
                        live_com.Parameters[2].Value = live_reader[2];
                        live_com.Parameters[3].Value = live_reader[3];
                        live_com.Parameters[4].Value = live_reader[4];
                        live_com.Parameters[5].Value = live_reader[5];
                        live_com.Parameters[6].Value = live_reader[6];
                        live_com.Parameters[7].Value = live_reader[7];
                        live_com.ExecuteNonQuery();
                    }


                    live_com2 = new SQLiteCommand(selChatStr, conn);
                    SQLiteDataReader chat_reader = live_com2.ExecuteReader();
                    while (chat_reader.Read())
                    {
                        try
                        {
                            chat_com.Parameters[0].Value = chat_reader[0];
                            chat_com.Parameters[1].Value = chat_reader[1];
                            chat_com.Parameters[2].Value = chat_reader[2];
                            chat_com.Parameters[3].Value = chat_reader[3];
                            chat_com.Parameters[4].Value = chat_reader[4];
                            chat_com.Parameters[5].Value = chat_reader[5];
                            chat_com.Parameters[6].Value = chat_reader[6];
                            chat_com.Parameters[7].Value = chat_reader[7];
                            chat_com.Parameters[8].Value = chat_reader[8];
                            chat_com.Parameters[9].Value = chat_reader[9];
                            chat_com.Parameters[10].Value = chat_reader[10];
                            chat_com.Parameters[11].Value = chat_reader[11];

                            chat_com.ExecuteNonQuery();
                        }
                        catch
                        {

                        }
                    }


                    // Committed even when some chat rows were skipped.
                    trans.Commit();
                    return ImportResult.Success;
                }
                catch
                {

                    trans.Rollback();
                    return ImportResult.ImportError;
                }
                finally
                {
                    trans.Dispose();
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        public static void FieldAdd(string table, string fieldName, string typestr)
        {
            // Does nothing when no database is open or the column already exists.
            if (_sqliteConnection == null)
            {
                return;
            }
            lock (typeof(clsDatabase))
            {
                if (HasField(_sqliteConnection, table, fieldName))
                {
                    return;
                }
                // Table and column names are double-quoted with embedded quotes doubled, while
                // typestr is appended as is as the column's type text.
                var command = new SQLiteCommand("ALTER TABLE \"" + table.Replace("\"", "\"\"") + "\" ADD COLUMN \"" + fieldName.Replace("\"", "\"\"") + "\" " + typestr, _sqliteConnection);
                command.ExecuteNonQuery();
            }

        }

        public static string[] getColumns(SQLiteConnection _conn, string table)
        {
            var pragma = new SQLiteCommand("PRAGMA table_info('" + table.Replace("'", "''") + "')", _conn);
            var reader = pragma.ExecuteReader();
            List<string> buff = new List<string>();
            while (reader.Read())
            {
                buff.Add(reader[1].ToString());
            }
            reader.Close();

            return buff.ToArray();

        }

        /// <summary>
        /// True when a column of the table has exactly this name under C# string equality; an
        /// unknown table yields no rows and so false.
        /// </summary>
        public static bool HasField(SQLiteConnection _conn, string table, string fieldName)
        {


            var pragma = new SQLiteCommand("PRAGMA table_info('" + table.Replace("'", "''") + "')", _conn);
            var reader = pragma.ExecuteReader();

            while (reader.Read())
            {
                if (reader[1].ToString() == fieldName)
                {
                    reader.Close();
                    return true;
                }

            }
            reader.Close();
            return false;
        }

        /// <summary>
        /// Reads the version from the shared connection, so Initialize must have opened it.
        /// </summary>
        public static int getVersion()
        {
            return getVersion(_sqliteConnection);
        }
        /// <summary>
        /// Opens a temporary connection to the named file; any failure returns -1, and finally
        /// closes the connection on every path, including the early return.
        /// </summary>
        public static int getVersion(string fname)
        {
            SQLiteConnection con = new SQLiteConnection("Data Source=" + fname);
            try
            {
                con.Open();
                return getVersion(con);
            }
            catch { }
            finally
            {
                con.Close();
            }
            return -1;
        }

        /// <summary>
        /// user_version is a 64-bit integer, 0 in a new file, so it is unboxed to long and narrowed
        /// to int.
        /// </summary>
        public static int getVersion(SQLiteConnection conn)
        {
            lock (typeof(clsDatabase))
            {
                return (int)(long)new SQLiteCommand("PRAGMA user_version;", conn).ExecuteScalar();
            }
        }
        public static void setVersion(int version)
        {
            new SQLiteCommand(string.Format("PRAGMA user_version={0}", version), _sqliteConnection).ExecuteNonQuery();
        }

        /// <summary>
        /// Keeps the chosen column and direction for a list of ManagingData rows and hands out the
        /// matching comparison.
        /// </summary>
        internal class ManagingDataSorter
        {

            /// <summary>
            /// Ordered in pairs per column, ascending then descending, so index = column * 2 +
            /// order; column 1 with order 1 gives 3, sortValueDes.
            /// </summary>
            System.Comparison<ManagingData>[] _sortComparisons;
            private int _sortMethod;
            private int _sortOrder;

            public ManagingDataSorter()
            {
                _sortComparisons = new System.Comparison<ManagingData>[] {
                    sortIdAcs,
                    sortIdDes,
                    sortValueAcs,
                    sortValueDes,
                    sortAttributeAcs,
                    sortAttributeDes
                };
            }

            /// <summary>
            /// Choosing the same column while it is ascending switches to descending; any other
            /// choice, a new column or the same one already descending, sets that column ascending.
            /// Three choices of column 2 give ascending, descending, ascending. Only 0 to 2 are
            /// valid; 3 makes Comparison index 6 and throw IndexOutOfRangeException.
            /// </summary>
            public void SetSortColumn(int columnIndex)
            {

                if (columnIndex == _sortMethod && _sortOrder == 0)
                {
                    _sortOrder = 1;
                }
                else
                {
                    _sortMethod = columnIndex;
                    _sortOrder = 0;
                }
            }


            /// <summary>
            /// Compares the leading digits of Value2 as numbers, so "9コメント" sorts before "120コメント"
            /// (9 - 120 is negative), which a text compare would reverse. When b has no leading
            /// digits, int.Parse of the empty match throws and the catch falls back to comparing
            /// the whole strings.
            /// </summary>
            public int sortAttributeAcs(ManagingData a, ManagingData b)
            {
                try
                {
                    var reg = new System.Text.RegularExpressions.Regex(@"^\d+", System.Text.RegularExpressions.RegexOptions.Compiled);
                    var aa = reg.Match(a.Value2);
                    if (aa.Success)
                    {
                        var n1 = int.Parse(aa.Value);
                        var n2 = int.Parse(reg.Match(b.Value2).Value);
                        return n1 - n2;
                    }
                }
                catch { }
                return a.Value2.CompareTo(b.Value2);
            }

            public int sortAttributeDes(ManagingData a, ManagingData b)
            {
                return sortAttributeAcs(b, a);
            }
            /// <summary>
            /// Ids starting with co, lv or ch compare by the number after those two characters, so
            /// "lv99" sorts before "lv100"; plain numeric ids compare as numbers. Only a's prefix
            /// is tested, and b.Id also loses its first two characters. When parsing fails, or
            /// Substring throws on a short id, the ids are compared as strings.
            /// </summary>
            public int sortIdAcs(ManagingData a, ManagingData b)
            {
                try
                {
                    int n1 = 0;
                    int n2 = 0;

                    if (a.Id.StartsWith("co") || a.Id.StartsWith("lv") || a.Id.StartsWith("ch"))
                    {
                        if (int.TryParse(a.Id.Substring(2), out n1) && int.TryParse(b.Id.Substring(2), out n2))
                        {
                            return n1 - n2;
                        }
                    }
                    else
                    {
                        if (int.TryParse(a.Id, out n1) && int.TryParse(b.Id, out n2))
                        {
                            return n1 - n2;
                        }
                    }
                }
                catch
                {
                }
                return a.Id.CompareTo(b.Id);
            }

            public int sortIdDes(ManagingData a, ManagingData b)
            {
                return sortIdAcs(b, a);
            }
            /// <summary>
            /// Plain string comparison of Value1 in the current culture, with no numeric handling.
            /// </summary>
            public int sortValueAcs(ManagingData a, ManagingData b)
            {
                return a.Value1.CompareTo(b.Value1);
            }
            public int sortValueDes(ManagingData a, ManagingData b)
            {

                return sortValueAcs(b, a);
            }

            /// <summary>
            /// Picks the comparison from the current column and order with the same column * 2 +
            /// order rule.
            /// </summary>
            public Comparison<ManagingData> Comparison
            { get { return _sortComparisons[_sortMethod * 2 + _sortOrder]; } }
            /// <summary>
            /// Setting this directly bypasses SetSortColumn's toggle and does no range check.
            /// </summary>
            public int SortMethod { get => _sortMethod; set => _sortMethod = value; }
            public int SortOder { get => _sortOrder; set => _sortOrder = value; }
        }
    }
}
