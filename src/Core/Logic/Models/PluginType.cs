/*
 * Names a kind of plugin and keeps the plugins of that kind.
 */
using System.Collections.Generic;

#nullable disable

namespace EVBERO.PluginHost.Core.Logic.Models
{
    public class PluginType
    {
        public PluginType()
        {
            // Starting with an empty set lets code add plugins to a new type without a null check.
            Plugins = new HashSet<Plugin>();
        }

        public int Id { get; set; }
        public string Name { get; set; }

        public virtual ICollection<Plugin> Plugins { get; set; }
    }
}
