/*
 * Keeps a lazily loaded static bag of active processes, keyed by Id and holding each process's
 * name. Single lookups by code go to the injected repository instead. The bag is built once under
 * a lock and shared by all instances.
 */
using EVBERO.PluginHost.Common.DataContract;
using EVBERO.PluginHost.Common.DataContract.Constant;
using EVBERO.PluginHost.Core.Persistence.Interfaces;
using System.Linq;
using DomainModel = EVBERO.PluginHost.Core.Logic.Models;
using Utilities = EVBERO.Utilities;
using EVBERO.PluginHost.Core.Logic.Models;
using EVBERO.PluginHost.Logic.Plugin;

namespace EVBERO.PluginHost.Core.Logic.Manager
{
    public class ProcessManager
    {
        private static DataBag<ProcessDataContract> processes;
        private readonly IProcessRepositories processRepositories;

        public ProcessManager(IProcessRepositories processRepositories)
        {
            this.processRepositories = processRepositories;
        }

        private static object syncObject = new object();
        /// <summary>
        /// Works like the adapter cache: a double check around a lock, a private context that is
        /// disposed afterward, and the field assigned only once it is filled, so a failed query
        /// leaves null and the next read retries.
        /// </summary>
        private static DataBag<ProcessDataContract> Processes
        {
            get
            {
                if (processes == null)
                {
                    lock (syncObject)
                    {
                        if (processes == null)
                        {
                            using (PluginHostContext context = new PluginHostContext())
                            {
                                var bag = new DataBag<ProcessDataContract>();
                                // Only processes whose Active flag is true are kept. Process 7
                                // would be stored under the key "7" with its Id and name.
                                context.Processes.Where(process => process.Active == true).ToList().ForEach((Models.Process item) =>
                                {
                                    bag.ContextData.Add(item.Id.ToString(), new ProcessDataContract()
                                    {
                                        ProcessID = item.Id,
                                        ProcessName = item.Name
                                    });
                                });
                                processes = bag;
                            }
                        }
                    }
                }
                return processes;
            }
        }

        /// <summary>
        /// This reads through the repository each time and does not look in the cached Processes
        /// bag.
        /// </summary>
        public ProcessDataContract GetProcess(string code)
        {
            return processRepositories.GetProcess(code);
        }
    }
}
