/*
 * Process ID and name, as a lookup by name returns them.
 */
namespace EVBERO.PluginHost.Common.DataContract
{
    public class ProcessDataContract
    {
        public int ProcessID { get; set; }
        public string ProcessName { get; set; }
    }
}
