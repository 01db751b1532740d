/*
 * Builds a process's plugin chain in two steps: the database supplies the ordered PluginIDs of its
 * adapter rows, then these are matched to plugin instances already in memory.
 */
using EVBERO.PluginHost.Common.DataContract.Plugin;
using EVBERO.PluginHost.Core.Logic.Models;
using EVBERO.PluginHost.Core.Persistence.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace EVBERO.PluginHost.Core.Persistence
{
    public class ProcessAdapterRepository : IProcessAdapterRepository
    {
        /// <summary>
        /// The process's chain in Ordinary order, as the loaded plugins whose PluginID its active
        /// adapter rows name.
        /// </summary>
        public List<IBasePluginAsync> GetPluginsByProcessID(int processID, List<IBasePluginAsync> allPlugins)
        {
            using (PluginHostContext context = new PluginHostContext())
            {
                // The first ToList runs the filter and Ordinary sort in the database. Join then
                // runs in memory, keeps that order and drops IDs that no loaded instance carries.
                // Rows for inactive plugins or processes are already gone, so even a loaded object
                // bearing such an ID is left out.
                return context.ProcessAdapters
                    .Where(processAdapter => processAdapter.ProcessId == processID && processAdapter.Plugin.Active == true && processAdapter.Process.Active == true)
                    .OrderBy(processAdapter => processAdapter.Ordinary).Select(processAdapter => processAdapter.PluginId).ToList()
                    .Join(allPlugins, pluginID => pluginID, plugin => plugin.PluginID, (pluginID, plugin) => plugin).ToList();
            }
        }
    }
}
