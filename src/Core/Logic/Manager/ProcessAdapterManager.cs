/*
 * Links processes to their plugins. A lazily built static bag lists each active adapter row of an
 * active process and an active plugin, ordered by Ordinary and named from both sides, and it is
 * shared by every instance for the life of the program. Picking the plugin objects for a process
 * is left to the repository, given the full plugin list.
 */
using EVBERO.PluginHost.Common.DataContract;
using EVBERO.PluginHost.Common.DataContract.Plugin;
using EVBERO.PluginHost.Core.Persistence.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using Utilities = EVBERO.Utilities;
using DomainModel = EVBERO.PluginHost.Core.Logic.Models;
using EVBERO.PluginHost.Logic.Plugin;
using EVBERO.PluginHost.Core.Logic.Models;

namespace EVBERO.PluginHost.Core.Logic.Manager
{
    public interface IProcessAdapterManager
    {
        List<IBasePluginAsync> GetPluginsByProcessID(int processID, List<IBasePluginAsync> allPlugins);
        public static DataBag<ProcessAdapterDataContract> ProcesseAdapters { get; }
    }
    public class ProcessAdapterManager : IProcessAdapterManager
    {
        /// <summary>
        /// Stays null until the first read of ProcesseAdapters. After that it is never rebuilt in
        /// this code, so later database changes are not seen.
        /// </summary>
        private static DataBag<ProcessAdapterDataContract> processAdapters;
        private readonly IProcessAdapterRepository processAdapterRepository;
        private static object syncObject = new object();
        public static DataBag<ProcessAdapterDataContract> ProcesseAdapters
        {
            get
            {
                // The first check skips the lock once the bag exists. The second check, inside the
                // lock, stops two threads that both saw null from loading it twice.
                if (processAdapters == null)
                {
                    lock (syncObject)
                    {
                        if (processAdapters == null)
                        {
                            // Uses its own short-lived context rather than the injected
                            // repository, and disposes it as soon as the bag is filled.
                            using (PluginHostContext context = new PluginHostContext())
                            {
                                var bag = new DataBag<ProcessAdapterDataContract>();
                                // Include pulls in Process and Plugin so their Active flags and
                                // names can be read. An adapter is dropped if either side is
                                // inactive.
                                context.ProcessAdapters.Include(processAdapter => processAdapter.Process).Include(processAdapter => processAdapter.Plugin)
                                    .Where(processAdapter => processAdapter.Plugin.Active == true && processAdapter.Process.Active == true)
                                    .OrderBy(processAdapter => processAdapter.Ordinary).ToList().ForEach((ProcessAdapter item) =>
                                    {
                                        // The key is the adapter Id as text, so adapter 12 is
                                        // stored under "12".
                                        bag.ContextData.Add(item.Id.ToString(), new ProcessAdapterDataContract()
                                        {
                                            ProcessID = item.ProcessId,
                                            ProcessName = item.Process.Name,
                                            PluginID = item.PluginId,
                                            PluginName = item.Plugin.Name
                                        });
                                    });
                                // The field is set only after the bag is complete. If the query
                                // throws, the field stays null and the next read tries again.
                                processAdapters = bag;
                            }
                        }
                    }
                }
                return processAdapters;

            }
        }

        public ProcessAdapterManager(IProcessAdapterRepository processAdapterRepository)
        {
            this.processAdapterRepository = processAdapterRepository;

        }

        /// <summary>
        /// The caller must pass in every loaded plugin. This method only forwards it with the
        /// process ID, so the repository does the filtering.
        /// </summary>
        public List<IBasePluginAsync> GetPluginsByProcessID(int processID, List<IBasePluginAsync> allPlugins)
        {
            return processAdapterRepository.GetPluginsByProcessID(processID, allPlugins);
        }
    }
}
