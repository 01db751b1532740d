namespace EVBERO.PluginHost.Common.DataContract
{
    /// <summary>
    /// One link of a process's plugin chain, with the names of both ends.
    /// </summary>
    public class ProcessAdapterDataContract
    {
        public int ProcessID { get; set; }
        public string ProcessName { get; set; }
        public int PluginID { get; set; }
        public string PluginName { get; set; }
    }
}
