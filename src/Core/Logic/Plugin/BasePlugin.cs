using EVBERO.PluginHost.Common.DataContract;
using EVBERO.PluginHost.Common.DataContract.Adapter;
using EVBERO.PluginHost.Common.DataContract.Plugin;
using System.Threading.Tasks;

namespace EVBERO.PluginHost.Core.Logic.Plugin
{
    /// <summary>
    /// تمامی کتابخانه هایی که میخواهیم در این سیستم به عنوان پلاگین اضافه شوند بایستی از این کلاس پایه مشتق شوند
    /// </summary>
    public abstract class BasePlugin : IBasePluginAsync
    {

        /// <summary>
        /// Backing field for PluginID, set by the loader after the instance is created by
        /// reflection.
        /// </summary>
        private int _pluginID;
        /// <summary>
        /// Each plugin receives the shared data bag and returns its result asynchronously;
        /// subclasses must implement this.
        /// </summary>
        public abstract Task<AdapterResult> RunAsync(DataBag<object> AdapterDataBag);

        /// <summary>
        /// شماره 
        /// </summary>
        public int PluginID { get => _pluginID; set => _pluginID = value; }
    }
}
