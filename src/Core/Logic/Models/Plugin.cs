using System;

#nullable disable

namespace EVBERO.PluginHost.Core.Logic.Models
{
    /// <summary>
    /// Configured plugin row; Path and ClassName locate the class to instantiate by reflection,
    /// each capped at 255 characters.
    /// </summary>
    public class Plugin
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public string ClassName { get; set; }
        /// <summary>
        /// Optional folder put in front of Path; null when Path alone locates the assembly.
        /// </summary>
        public string BasePath { get; set; }
        public int TypeId { get; set; }
        /// <summary>
        /// Only active plugins are picked up by the cached adapter list.
        /// </summary>
        public bool Active { get; set; }

        public virtual PluginType Type { get; set; }
    }
}
