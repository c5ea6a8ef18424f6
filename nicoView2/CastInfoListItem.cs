namespace nicoView2
{
    /// <summary>
    /// One panel of the broadcast-info area in the settings list: its panel name, the text shown
    /// and whether the panel is shown.
    /// </summary>
    public class CastInfoListItem
    {
        public string name;
        public string text;
        public bool visible;

        public CastInfoListItem(string name, string text, bool visible)
        {
            this.name = name;
            this.text = text;
            this.visible = visible;
        }

        public override string ToString()
        {
            return visible ? text : text + " (非表示)";
        }
    }
}
