/*
 * Chain plugin contract: a settable PluginID and an async run over the shared bag.
 */
using EVBERO.PluginHost.Common.DataContract.Adapter;
using System.Threading.Tasks;

namespace EVBERO.PluginHost.Common.DataContract.Plugin
{
    public interface IBasePluginAsync
    {
        Task<AdapterResult> RunAsync(DataBag<object> AdapterDataBag);
        int PluginID { get; set; }
    }
}
