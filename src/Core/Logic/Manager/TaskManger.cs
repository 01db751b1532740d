/*
 * Gives the rest of the host one interface for task work: fetching pending tasks, adding tasks,
 * suspending tasks by a reference Guid, and changing a task's status. Each method passes its
 * arguments to the task repository and returns that repository's result unchanged.
 */
using EVBERO.PluginHost.Common.DataContract;
using EVBERO.PluginHost.Common.DataContract.Constant;
using EVBERO.PluginHost.Core.Persistence.Interfaces;
using System;
using System.Collections.Generic;
using DomainModel = EVBERO.PluginHost.Core.Logic.Models;

namespace EVBERO.PluginHost.Core.Logic.Manager
{
    public interface ITaskManger
    {
        List<DomainModel.Task> GetPendingTasks();
        /// <summary>
        /// The result code comes from the repository; nothing here checks or changes the task
        /// first.
        /// </summary>
        ResultCode AddTask(TaskDataContract task);
        ResultCode SuspendTasks(Guid refID);
        /// <summary>
        /// The status is a plain int, so any range checking is left to the repository.
        /// </summary>
        bool UpdateTaskStatus(int id, int taskStatus);
    }
    public class TaskManger: ITaskManger
    {
        private readonly ITaskRepository taskRepository;
        public TaskManger(ITaskRepository taskRepository)
        {
            this.taskRepository = taskRepository;
        }

        public List<DomainModel.Task> GetPendingTasks()
        {
            return taskRepository.GetPendingTasks();
        }

        public ResultCode AddTask(TaskDataContract task)
        {
            return taskRepository.AddTask(task);
        }

        public ResultCode SuspendTasks(Guid refID)
        {
            return taskRepository.SuspendTasks(refID);
        }

        public bool UpdateTaskStatus(int id, int taskStatus)
        {
            return taskRepository.UpdateTaskStatus(id, taskStatus);
        }


    }
}
