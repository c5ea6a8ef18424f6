namespace nicoView2
{
    /// <summary>
    /// What the host can do with a plug-in class found in a DLL (PluginInfo).
    /// </summary>
    public interface IPluginInfo
    {
        valrodexPlugin2.IPlugin CreateInstance(valrodexPlugin2.IPluginHost host);
        string ClassName { get; }
        string Location { get; }
    }

    /// <summary>
    /// The management entry of one plug-in class, kept in the settings (AppSetting.ExcludePlugins):
    /// the DLL it is in, the menu group it is shown in, and whether it is left unloaded.
    /// classname is the plug-in's ToString(), which is its full type name unless it overrides it.
    /// Serializable, as part of AppSetting in the old config.bin.
    /// </summary>
    [System.Serializable]
    public class PluginSelector
    {
        public string classname;
        public string location;
        public string name;
        public string group;
        public bool exclude;

        public PluginSelector()
        {
        }

        public PluginSelector(IPluginInfo info)
        {
            classname = info.ClassName;
            location = info.Location;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(name) ? classname : name;
        }
    }

    /// <summary>
    /// One of the rotating owner notices: its text, the command and name it is posted with, and
    /// whether it takes part when notices are used in turn. Serializable, like PluginSelector.
    /// </summary>
    [System.Serializable]
    public class NoticeMessage
    {
        public string name;
        public string command;
        public string message;
        public bool enable;

        public NoticeMessage()
        {
            name = "";
            command = "";
            message = "";
        }
    }
}
