using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml.Serialization;
using static GartaRex.nicoWebAPI;

namespace nicoView2
{
    /// <summary>
    /// One saved slot setting of the auto slot-taking dialog (wakutori.json), and the settings a
    /// slot is taken with. count is how many slots were taken with it so far.
    /// </summary>
    [DataContract]
    public class BroadcastProfile
    {
        [DataMember] public int count { get; set; }
        [DataMember] public string label { get; set; }
        [DataMember] public string default_community { get; set; }
        [DataMember] public string title { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public string tag { get; set; }
        [DataMember] public string max_quality { get; set; }
        [DataMember] public string[] optionalCategories { get; set; }
        [DataMember] public bool community_only { get; set; }
        [DataMember] public bool timeshift_enabled { get; set; }
        [DataMember] public bool twitter_disabled { get; set; }
        [DataMember] public string input_twitter_tag { get; set; }
        [DataMember] public bool ad_enable { get; set; }
        [DataMember] public bool isAutoCommentFilterEnabled { get; set; }
        [DataMember] public bool isQuotable { get; set; }
        [DataMember] public bool livetaglockall { get; set; }
        [DataMember] public bool reuse { get; set; }
        [DataMember] public bool startButton { get; set; }
        [DataMember] public bool high_quality { get; set; }
        [DataMember] public bool tags_totu { get; set; }
        [DataMember] public bool tags_face { get; set; }
        [DataMember] public bool tags_cruise { get; set; }
        [DataMember] public bool tags_minna { get; set; }

        private List<tagsInfo> _livetag;
        /// <summary>The broadcast's tags; never null, also for a profile read from a file without them.</summary>
        [DataMember, XmlIgnore]
        public List<tagsInfo> livetag { get => _livetag ??= new List<tagsInfo>(); set => _livetag = value; }

        /// <summary>What the profile list shows.</summary>
        public string DisplayMember => label;
    }

    [DataContract]
    public class BroadcastProfiles
    {
        [DataMember]
        public List<BroadcastProfile> Profiles { get; set; }

        /// <summary>The profiles saved at path, or none when there is no file.</summary>
        public static BroadcastProfiles Load(string path)
        {
            if (!File.Exists(path)) return new BroadcastProfiles { Profiles = new List<BroadcastProfile>() };
            using (var st = new MemoryStream(Encoding.UTF8.GetBytes(File.ReadAllText(path)), false))
            {
                return (BroadcastProfiles)new DataContractJsonSerializer(typeof(BroadcastProfiles)).ReadObject(st);
            }
        }

        public void Save(string path)
        {
            using (var st = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(BroadcastProfiles)).WriteObject(st, this);
                File.WriteAllText(path, Encoding.UTF8.GetString(st.ToArray()), Encoding.UTF8);
            }
        }
    }
}
