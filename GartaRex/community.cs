namespace GartaRex
{
    /// <summary>
    /// A community as Utility.getCommnityInfo reads it and the user database stores it.
    /// </summary>
    public class community
    {
        public string cid { get; set; }
        public string Name { get; set; }
        public string Owner { get; set; }
        /// <summary>URL of the community's thumbnail image.</summary>
        public string Thumbnail { get; set; }

        public community(string cid, string name, string owner)
        {
            this.cid = cid;
            Name = name;
            Owner = owner;
        }
    }
}
