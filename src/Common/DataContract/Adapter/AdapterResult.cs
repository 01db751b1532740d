using EVBERO.PluginHost.Common.DataContract.Constant;

namespace EVBERO.PluginHost.Common.DataContract.Adapter
{
    /// <summary>
    /// What one plugin of a chain returns; anything but Success stops the chain.
    /// </summary>
    public class AdapterResult
    {
        public ResultCode ResultCode { get; set; }
    }
}
