/*
 * Simple data holders: chikuwainfo carries a community's broadcast, waiting and ranking figures,
 * and countrycode pairs a code with names and a flag path. Neither type has any behaviour beyond
 * storing values.
 */
namespace GartaRex {
    public class chikuwainfo {
        public chikuwainfo() {
            communityId = "";
            liveId = "";
        }

        /// <summary>
        /// This constructor sets only communityId, so liveId stays null here, while the
        /// parameterless constructor sets it to an empty string.
        /// </summary>
        public chikuwainfo(string coid) {
            communityId = coid;
        }

        public string communityId { get; set; }
        public string liveId { get; set; }
        public int castingCount { get; set; }
        public int waitCount { get; set; }
        public int waitTime { get; set; }
        public int rank { get; set; }


        public string title { get; set; }


        public string casterId { get; set; }
        public string caster { get; set; }
        /// <summary>
        /// The Obsolete attribute makes the compiler warn wherever memberCount is used.
        /// </summary>
        [System.Obsolete("使用しません")]
        public int memberCount { get; set; }
        public int activeCount { get; set; }
    }

    public class countrycode {
        public string code;
        public string name_japanes;
        public string name;
        public string flagpath;
        public countrycode() {
        }
    }
}
