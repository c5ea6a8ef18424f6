using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using GartaRex;

namespace nicoView2.data
{
    /// <summary>
    /// The store of communities (and the data kept per user) in its own SQLite file under the data
    /// folder, beside the comment log of clsDatabase. The tables are created here.
    /// </summary>
    public class UserDAO
    {
        private readonly SQLiteConnection _conn;

        public enum ImportResult
        {
            ImportError,
            Success,
        };

        public UserDAO(string dataPath)
        {
            Directory.CreateDirectory(dataPath);
            _conn = new SQLiteConnection("Data Source=" + Path.Combine(dataPath, "userdata.sqlite") + ";Journal Mode=WAL;");
            _conn.Open();
            Execute("CREATE TABLE IF NOT EXISTS community (id VARCHAR(12) NOT NULL PRIMARY KEY, name VARCHAR(128), owner VARCHAR(32))");
            Execute("CREATE TABLE IF NOT EXISTS user (uid VARCHAR(32) NOT NULL, cid VARCHAR(12) NOT NULL, name VARCHAR(128), " +
                "displayname VARCHAR(128), iconurl VARCHAR(256), status INTEGER, force INTEGER, forecolor INTEGER, backcolor INTEGER, " +
                "ismember INTEGER, memo1 TEXT, memo2 TEXT, memo3 TEXT, lastupdate INTEGER, PRIMARY KEY (uid, cid))");
        }

        private int Execute(string sql, params object[] values)
        {
            lock (this)
            {
                using (var command = new SQLiteCommand(sql, _conn))
                {
                    foreach (var v in values)
                    {
                        command.Parameters.Add(new SQLiteParameter { Value = v ?? DBNull.Value });
                    }
                    return command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Stores a community's name and owner, replacing what was kept for its id.</summary>
        public bool SaveCommunity(string coid, string name, string ownerId)
        {
            if (string.IsNullOrEmpty(coid)) return false;
            return Execute("INSERT OR REPLACE INTO community (id, name, owner) VALUES (?, ?, ?)", coid, name, ownerId) > 0;
        }

        public bool SaveCommunity(community com)
        {
            return SaveCommunity(com.cid, com.Name, com.Owner);
        }

        /// <summary>The stored name of a community, or null when it is not known.</summary>
        public string GetCommunityName(string coid)
        {
            lock (this)
            {
                using (var command = new SQLiteCommand("SELECT name FROM community WHERE id = ?", _conn))
                {
                    command.Parameters.Add(new SQLiteParameter { Value = coid });
                    return command.ExecuteScalar() as string;
                }
            }
        }

        /// <summary>Stores what is kept of a user in a community (handle, names, colours, memos).</summary>
        public void SaveUser(UserInfo u)
        {
            Execute("INSERT OR REPLACE INTO user (uid, cid, name, displayname, iconurl, status, force, forecolor, backcolor, ismember, memo1, memo2, memo3, lastupdate) " +
                "VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?)", u.userid, u.coid ?? "", u.CharaName, u.DisplayName, u.IconUrl, (int)u.status, u.force,
                u.foreColor.ToArgb(), u.backColor.ToArgb(), u.isMember ? 1 : 0, u.memo1, u.memo2, u.memo3, u.LastUpdate.Ticks);
        }

        /// <summary>The stored users of a community.</summary>
        public UserInfo[] GetUsers(string coid)
        {
            return ReadUsers("SELECT * FROM user WHERE cid = ?", coid);
        }

        /// <summary>A stored user of a community, or null.</summary>
        public UserInfo GetUser(string uid, string coid)
        {
            return ReadUsers("SELECT * FROM user WHERE uid = ? AND cid = ?", uid, coid).FirstOrDefault();
        }

        public void DeleteUsers(string coid, IEnumerable<string> uids)
        {
            foreach (var uid in uids)
            {
                Execute("DELETE FROM user WHERE uid = ? AND cid = ?", uid, coid);
            }
        }

        private UserInfo[] ReadUsers(string sql, params object[] values)
        {
            var ret = new List<UserInfo>();
            lock (this)
            {
                using (var command = new SQLiteCommand(sql, _conn))
                {
                    foreach (var v in values)
                    {
                        command.Parameters.Add(new SQLiteParameter { Value = v });
                    }
                    using (var r = command.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            ret.Add(new UserInfo(r["uid"].ToString(), r["cid"].ToString(), null)
                            {
                                CharaName = r["name"] as string,
                                DisplayName = r["displayname"] as string,
                                IconUrl = r["iconurl"] as string,
                                status = (UserStatus)(int)Int(r["status"]),
                                force = (int)Int(r["force"]),
                                foreColor = Color.FromArgb((int)Int(r["forecolor"])),
                                backColor = Color.FromArgb((int)Int(r["backcolor"])),
                                isMember = Int(r["ismember"]) == 1,
                                memo1 = r["memo1"] as string,
                                memo2 = r["memo2"] as string,
                                memo3 = r["memo3"] as string,
                                LastUpdate = new DateTime(Int(r["lastupdate"])),
                            });
                        }
                    }
                }
            }
            return ret.ToArray();
        }

        // Columns an import left empty read as 0.
        private static long Int(object value)
        {
            return value is DBNull ? 0 : Convert.ToInt64(value);
        }

        /// <summary>
        /// One entry per community of the given broadcasts, newest first: the number of broadcasts,
        /// and the name and date of the latest. Each broadcast gets its community's stored name.
        /// </summary>
        public CommunityLogInfo[] GetCommunityInfos2(LiveLogInfo[] lives)
        {
            return lives.GroupBy(l => l.CommunityId).Select(g =>
            {
                var last = g.OrderByDescending(l => l.Date).First();
                var name = GetCommunityName(g.Key);
                foreach (var l in g) l.CommunityName = name;
                return new CommunityLogInfo
                {
                    communityId = g.Key,
                    communityName = name,
                    liveName = last.LiveName,
                    count = g.Count(),
                    date = last.Date,
                };
            }).OrderByDescending(c => c.date).ToArray();
        }

        /// <summary>Imports the community and user data of an older database of this program.</summary>
        public ImportResult Import_Valrodex(string path)
        {
            return Import(path) ? ImportResult.Success : ImportResult.ImportError;
        }

        /// <summary>Imports the community and user data of the other tool's database.</summary>
        public bool Import_nwhois(string path)
        {
            return Import(path);
        }

        /// <summary>
        /// Copies the rows of each table this store keeps from the file at path, where it has a table
        /// of that name, taking the columns both tables have.
        /// </summary>
        private bool Import(string path)
        {
            if (!File.Exists(path)) return false;
            lock (this)
            {
                try
                {
                    Execute("ATTACH DATABASE ? AS src", path);
                    try
                    {
                        foreach (var table in new[] { "community", "user" })
                        {
                            var cols = Columns("main", table).Intersect(Columns("src", table)).ToArray();
                            if (cols.Length == 0) continue;
                            var list = string.Join(",", cols.Select(c => "\"" + c + "\""));
                            Execute("INSERT OR REPLACE INTO main." + table + " (" + list + ") SELECT " + list + " FROM src." + table);
                        }
                    }
                    finally
                    {
                        Execute("DETACH DATABASE src");
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    return false;
                }
            }
        }

        private List<string> Columns(string schema, string table)
        {
            var ret = new List<string>();
            using (var command = new SQLiteCommand("PRAGMA " + schema + ".table_info(" + table + ")", _conn))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    ret.Add(reader[1].ToString());
                }
            }
            return ret;
        }
    }
}
