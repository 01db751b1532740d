/*
 * Picks a process's ordered plugin chain from plugin instances the caller already loaded.
 */
using EVBERO.PluginHost.Common.DataContract.Plugin;
using System.Collections.Generic;

namespace EVBERO.PluginHost.Core.Persistence.Interfaces
{
    public interface IProcessAdapterRepository
    {
        List<IBasePluginAsync> GetPluginsByProcessID(int processID, List<IBasePluginAsync> allPlugins);
    }
}
