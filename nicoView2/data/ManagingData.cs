using System.Drawing;

namespace nicoView2.data
{
    /// <summary>
    /// One row of the data management lists: an id (community, broadcast, user or comment) with two
    /// display values, and a row colour.
    /// </summary>
    public class ManagingData
    {
        public string Id { get; set; }
        public string Value1 { get; set; }
        public string Value2 { get; set; }
        public Color Attribute1 { get; set; }
    }
}
