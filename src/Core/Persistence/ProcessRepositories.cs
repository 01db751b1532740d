/*
 * Looks a process up by exact name and returns just its ID and name in a ProcessDataContract.
 */
using EVBERO.PluginHost.Common.DataContract;
using EVBERO.PluginHost.Core.Logic.Models;
using EVBERO.PluginHost.Core.Persistence.Interfaces;
using System.Linq;

namespace EVBERO.PluginHost.Core.Persistence
{
    public class ProcessRepositories : IProcessRepositories
    {
        /// <summary>
        /// The process whose Name is code; null when there is none.
        /// </summary>
        public ProcessDataContract GetProcess(string code)
        {
            using (PluginHostContext context = new PluginHostContext())
            {
                // The projection runs inside the query, so only Id and Name are read; no match
                // gives null.
                return context.Processes.Where(process => process.Name == code)
                    .Select(process => new ProcessDataContract() { ProcessID = process.Id, ProcessName = process.Name })
                    .FirstOrDefault();
            }
        }
    }
}
