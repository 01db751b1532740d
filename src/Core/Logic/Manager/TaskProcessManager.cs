using EVBERO.PluginHost.Common.DataContract;
using EVBERO.PluginHost.Common.DataContract.Adapter;
using EVBERO.PluginHost.Common.DataContract.Constant;
using EVBERO.PluginHost.Common.DataContract.Plugin;
using System;
using System.Collections.Generic;
using DomainTask = EVBERO.PluginHost.Core.Logic.Models.Task;

namespace EVBERO.PluginHost.Core.Logic.Manager
{
    public interface ITaskProcessManager
    {
        System.Threading.Tasks.Task Run(List<DomainTask> tasks);
    }
    /// <summary>
    /// Runs each task in turn through its process's plugin chain and records how it ended.
    /// </summary>
    public class TaskProcessManager : ITaskProcessManager
    {
        private readonly IPluginLoaderManager pluginLoaderManager;
        private readonly IProcessAdapterManager processAdapterManager;
        private readonly ITaskManger taskManger;
        public TaskProcessManager(IPluginLoaderManager pluginLoaderManager, IProcessAdapterManager processAdapterManager, ITaskManger taskManger)
        {
            this.pluginLoaderManager = pluginLoaderManager;
            this.processAdapterManager = processAdapterManager;
            this.taskManger = taskManger;
        }

        /// <summary>
        /// Every plugin of a task's chain gets the same bag, holding the task's Param under "Param".
        /// The first result other than Success, or an exception, stops the chain and fails the task.
        /// </summary>
        public async System.Threading.Tasks.Task Run(List<DomainTask> tasks)
        {
            foreach (DomainTask task in tasks)
            {
                List<IBasePluginAsync> plugins = processAdapterManager.GetPluginsByProcessID(task.ProcessId, pluginLoaderManager.GetActivePlugins());
                DataBag<object> dataBag = new DataBag<object>();
                dataBag.ContextData.Add("Param", task.Param);
                TaskStatusCode status = TaskStatusCode.Done;
                try
                {
                    foreach (IBasePluginAsync plugin in plugins)
                    {
                        AdapterResult result = await plugin.RunAsync(dataBag);
                        if (result.ResultCode != ResultCode.Success)
                        {
                            status = TaskStatusCode.Failed;
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    status = TaskStatusCode.Failed;
                }
                taskManger.UpdateTaskStatus(task.Id, (int)status);
            }
        }
    }
}
