/*
 * Task storage: due Pending tasks out, a new Pending task in, a group's Pending tasks suspended,
 * and one task's status set.
 */
using EVBERO.PluginHost.Common.DataContract;
using EVBERO.PluginHost.Common.DataContract.Constant;
using System;
using System.Collections.Generic;
using DomainModel = EVBERO.PluginHost.Core.Logic.Models;

namespace EVBERO.PluginHost.Core.Persistence.Interfaces
{
    public interface ITaskRepository
    {
        List<DomainModel.Task> GetPendingTasks();
        ResultCode AddTask(TaskDataContract task);
        ResultCode SuspendTasks(Guid refID);
        bool UpdateTaskStatus(int id, int taskStatus);
    }
}
