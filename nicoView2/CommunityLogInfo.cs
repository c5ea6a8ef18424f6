using System;

namespace nicoView2
{
    /// <summary>
    /// One community in the log viewer: its name, how many stored broadcasts it has, and its latest
    /// broadcast's name and date.
    /// </summary>
    public class CommunityLogInfo
    {
        public string communityId;
        public string communityName;
        public string liveName;
        public int count;
        public DateTime date;

        // The community list box shows the items themselves.
        public override string ToString()
        {
            return string.IsNullOrEmpty(communityName) ? communityId : communityName;
        }
    }
}
