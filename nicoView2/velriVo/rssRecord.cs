using System.Xml;

namespace velriVo
{
    /// <summary>
    /// One item of an RSS feed: its title, link and description (empty when the item has none).
    /// </summary>
    public class rssRecord
    {
        public string title { get; set; } = "";
        public string link { get; set; } = "";
        public string description { get; set; } = "";

        public rssRecord()
        {
        }

        public rssRecord(XmlNode node)
        {
            title = Text(node, "title");
            link = Text(node, "link");
            description = Text(node, "description");
        }

        private static string Text(XmlNode node, string name)
        {
            XmlElement e = node[name];
            return e == null ? "" : e.InnerText.Trim();
        }
    }
}
