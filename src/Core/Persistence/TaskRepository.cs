/*
 * Reads and writes task rows, each method opening its own context. Inserts go through the change
 * tracker and SaveChanges. The two status changes run as set-based ExecuteUpdate statements in the
 * database, returning how many rows changed without loading any task.
 */
using EVBERO.PluginHost.Common.DataContract;
using EVBERO.PluginHost.Common.DataContract.Constant;
using EVBERO.PluginHost.Core.Logic.Models;
using EVBERO.PluginHost.Core.Persistence.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel = EVBERO.PluginHost.Core.Logic.Models;

namespace EVBERO.PluginHost.Core.Persistence
{
    public class TaskRepository : ITaskRepository
    {
        /// <summary>
        /// Active Pending tasks that are due and whose process is active, earliest first.
        /// </summary>
        public List<DomainModel.Task> GetPendingTasks()
        {
            // StatusId holds the TaskStatus row ID as an int, so the enum is cast first.
            int pending = (int)TaskStatusCode.Pending;
            // Local time is taken once, so every row is compared to the same moment; a task whose
            // RunDateTime is 12:00 is due in a pass starting at 12:00 or later.
            DateTime now = DateTime.Now;
            using (PluginHostContext context = new PluginHostContext())
            {
                return context.Tasks
                    .Where(task => task.Active == true && task.StatusId == pending && task.RunDateTime <= now && task.Process.Active == true)
                    .OrderBy(task => task.RunDateTime).ToList();
            }
        }

        public ResultCode AddTask(TaskDataContract task)
        {
            using (PluginHostContext context = new PluginHostContext())
            {
                // Only existence is checked: an unknown ProcessID fails with nothing written, but
                // an inactive process is accepted.
                if (!context.Processes.Any(process => process.Id == task.ProcessID))
                {
                    return ResultCode.Failed;
                }
                context.Tasks.Add(new DomainModel.Task()
                {
                    GroupId = task.GroupID,
                    ProcessId = task.ProcessID,
                    RunDateTime = task.RunDateTime,
                    CreationDate = DateTime.Now,
                    Param = task.Param,
                    StatusId = (int)TaskStatusCode.Pending,
                    Active = true
                });
                context.SaveChanges();
                return ResultCode.Success;
            }
        }

        /// <summary>
        /// Every Pending task of the group becomes Suspended; Failed when the group has none.
        /// </summary>
        public ResultCode SuspendTasks(Guid refID)
        {
            int pending = (int)TaskStatusCode.Pending;
            int suspended = (int)TaskStatusCode.Suspended;
            using (PluginHostContext context = new PluginHostContext())
            {
                // One UPDATE changes only the group's Pending rows; Done, Failed or already
                // Suspended tasks of the group keep their status.
                int count = context.Tasks.Where(task => task.GroupId == refID && task.StatusId == pending)
                    .ExecuteUpdate(setters => setters.SetProperty(task => task.StatusId, suspended));
                // Zero rows changed, as for an unknown group, counts as Failed.
                return count == 0 ? ResultCode.Failed : ResultCode.Success;
            }
        }

        public bool UpdateTaskStatus(int id, int taskStatus)
        {
            DateTime now = DateTime.Now;
            using (PluginHostContext context = new PluginHostContext())
            {
                // Status and LastRunDate are set in one statement; false when no row has that Id.
                // Any int is written as given.
                return context.Tasks.Where(task => task.Id == id)
                    .ExecuteUpdate(setters => setters.SetProperty(task => task.StatusId, taskStatus).SetProperty(task => task.LastRunDate, now)) > 0;
            }
        }
    }
}
