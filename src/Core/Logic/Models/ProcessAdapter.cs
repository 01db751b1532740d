/*
 * Links one plugin to one process, with an order value for that pairing.
 */
#nullable disable

namespace EVBERO.PluginHost.Core.Logic.Models
{
    public class ProcessAdapter
    {
        public int Id { get; set; }
        public int ProcessId { get; set; }
        public int PluginId { get; set; }
        /// <summary>
        /// The adapter cache sorts by this value ascending, so lower numbers come first.
        /// </summary>
        public int Ordinary { get; set; }

        public virtual Plugin Plugin { get; set; }
        public virtual Process Process { get; set; }
    }
}
