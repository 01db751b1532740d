using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DomainTask = EVBERO.PluginHost.Core.Logic.Models.Task;

namespace EVBERO.PluginHost.Core.Logic.Manager
{
    /// <summary>
    /// Entry point for one scheduling pass: fetch pending tasks, then hand them all to the process
    /// manager.
    /// </summary>
    public class MainProcesser
    {
        private readonly ITaskManger taskManger;
        private readonly ITaskProcessManager taskProcessManager;
        public MainProcesser(ITaskManger taskManger, ITaskProcessManager taskProcessManager)
        {
            this.taskManger = taskManger;
            this.taskProcessManager = taskProcessManager;
        }
        public List<DomainTask> tasks { get; set; }
        public async System.Threading.Tasks.Task Run()
        {
            try
            {
                // Stored in the public tasks property so callers can inspect what the last pass
                // fetched.
                tasks = taskManger.GetPendingTasks();
                // Any exception from fetching or running reaches the caller, so a failed pass is
                // not taken for one that succeeded.
                await taskProcessManager.Run(tasks);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
