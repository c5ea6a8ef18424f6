using System;

namespace nicoView2.sub
{
    /// <summary>
    /// One date range of the log viewer's list: the text shown, and the range as Unix times from
    /// the start of the first day to the end of the last day.
    /// </summary>
    public class LogListItem
    {
        public string text;
        public int startDate;
        public int endDate;

        public LogListItem(string text, DateTime start, DateTime end)
        {
            this.text = text;
            this.startDate = Utility.DateTimeToUnixTime(start.Date);
            this.endDate = Utility.DateTimeToUnixTime(end.Date.AddDays(1)) - 1;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
