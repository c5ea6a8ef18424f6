/*
 * Keeps one community's NG rules in memory and saves them to an XML file as an array of NGClient.
 * Every addition, whether from addNg, from LoadSetting or directly, goes through RegisterNgClient,
 * which skips a rule whose type and source are already present. LoadSetting replaces the list, and
 * ngtypeToFtype and ftypeToNgtype map between rule types and broadcaster entry names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace GartaRex
{
    /// <summary>One NG rule: what it matches (user id, command or comment text), how, and the text.</summary>
    public class NGClient
    {
        public enum TYPE { ユーザーID, コマンド, コメント }
        public enum OPTION { 部分一致 }
        public NGClient() { }
        public NGClient(TYPE type, OPTION option, string source)
        {
            this.type = type;
            this.option = option;
            this.source = source;
        }
        public TYPE type { get; set; }
        public OPTION option { get; set; }
        public string source { get; set; }
    }

    /// <summary>The NG rules of one community, saved per community as XML.</summary>
    public class NgManager
    {
        private readonly List<NGClient> _clients = new List<NGClient>();

        /// <summary>
        /// A new array on each call, but its elements are the same NGClient objects as in the list.
        /// </summary>
        public NGClient[] NgClients { get { return _clients.ToArray(); } }

        public void RegisterNgClient(NGClient[] clients)
        {
            foreach (var c in clients)
            {
                // Option is not compared, and _clients grows inside the loop, so duplicates within
                // one call are dropped too; the earlier rule stays.
                if (!_clients.Any(x => x.type == c.type && x.source == c.source)) _clients.Add(c);
            }
        }

        public void Clear()
        {
            _clients.Clear();
        }

        /// <summary>The rule type of a broadcaster NG entry ("word", "user" or "command").</summary>
        public NGClient.TYPE ngtypeToFtype(string type)
        {
            switch (type)
            {
                case "user": return NGClient.TYPE.ユーザーID;
                case "command": return NGClient.TYPE.コマンド;
                // "word" and any unknown name become comment rules.
                default: return NGClient.TYPE.コメント;
            }
        }

        /// <summary>The broadcaster NG entry type of a rule type.</summary>
        public string ftypeToNgtype(NGClient.TYPE type)
        {
            switch (type)
            {
                case NGClient.TYPE.ユーザーID: return "user";
                case NGClient.TYPE.コマンド: return "command";
                default: return "word";
            }
        }

        public void addNg(NGClient.TYPE type, string body)
        {
            RegisterNgClient(new NGClient[] { new NGClient(type, NGClient.OPTION.部分一致, body) });
        }

        public void LoadSetting(string path)
        {
            // A missing file leaves the current rules in place.
            if (!File.Exists(path)) return;
            using (var st = File.OpenRead(path))
            {
                // Clear runs before deserializing, so if the file cannot be read the list stays
                // empty and the exception propagates.
                Clear();
                RegisterNgClient((NGClient[])new XmlSerializer(typeof(NGClient[])).Deserialize(st));
            }
        }

        public void SaveSetting(string path)
        {
            // File.Create does not create folders, so the file's folder is made first.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var st = File.Create(path))
            {
                new XmlSerializer(typeof(NGClient[])).Serialize(st, NgClients);
            }
        }
    }
}
