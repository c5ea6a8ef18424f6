using System.Drawing;
using GartaRex;

namespace sukebetuWindow
{
    /// <summary>One row of the see-through window: the comment, the text shown for it and its user's thumbnail.</summary>
    public class msglistcnf
    {
        public chat chat;
        public string DisplayName;
        public Image icon;
    }
}
