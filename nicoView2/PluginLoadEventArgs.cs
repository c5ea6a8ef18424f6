/*
 * Event data that carries one PluginSelector for a plugin load.
 */
using System;

namespace nicoView2
{
    public class PluginLoadEventArgs : EventArgs
    {
        public PluginSelector plugin;
        public PluginLoadEventArgs(PluginSelector p)
        {
            plugin = p;
        }
    }
}
