using System.Collections.Generic;
using DomainTask = EVBERO.PluginHost.Core.Logic.Models.Task;

namespace EVBERO.PluginHost.Core.Logic.Manager
{
    public interface ITaskProcessManager
    {
        System.Threading.Tasks.Task Run(List<DomainTask> tasks);
    }
}
