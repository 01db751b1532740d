/*
 * Integration tests over the SQLite database seeded by DatabaseFixture, using the real managers
 * from the host's container. All tests share one database, so each works on tasks under a new
 * GroupId and reads back only that group. Tasks meant to stay idle are scheduled a day ahead, so a
 * pass in another test never runs them.
 */
using EVBERO.PluginHost.Common.DataContract;
using EVBERO.PluginHost.Common.DataContract.Constant;
using EVBERO.PluginHost.Core.Logic.Manager;
using EVBERO.PluginHost.Core.Logic.Models;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace EVBERO.PluginHost.Tests
{
    /// <summary>
    /// Joins the Database collection, so this class gets the one shared DatabaseFixture and, under
    /// xUnit's rules, never runs in parallel with other classes in it.
    /// </summary>
    [Collection("Database")]
    public class ManagerTests
    {
        private readonly IServiceProvider services;
        private readonly ITaskManger taskManger;

        public ManagerTests(DatabaseFixture fixture)
        {
            services = fixture.Services;
            taskManger = services.GetRequiredService<ITaskManger>();
        }

        /// <summary>
        /// Reads a group's tasks in a fresh context ordered by Id; the tests rely on that order
        /// matching the order the tasks were added.
        /// </summary>
        private static List<Task> TasksOf(Guid group)
        {
            using (PluginHostContext context = new PluginHostContext())
            {
                return context.Tasks.Where(task => task.GroupId == group).OrderBy(task => task.Id).ToList();
            }
        }

        /// <summary>
        /// Adds count tasks for active process 1, due tomorrow so no pass during the run picks them
        /// up, asserting each insert succeeds.
        /// </summary>
        private Guid AddFutureTasks(int count)
        {
            Guid group = Guid.NewGuid();
            for (int i = 0; i < count; i++)
            {
                Assert.Equal(ResultCode.Success, taskManger.AddTask(new TaskDataContract() { GroupID = group, ProcessID = 1, RunDateTime = DateTime.Now.AddDays(1), Param = "later" }));
            }
            return group;
        }

        [Fact]
        public void GetActivePlugins_BuildsEachActiveRowWithItsIdAndSkipsInactive()
        {
            var plugins = services.GetRequiredService<IPluginLoaderManager>().GetActivePlugins();

            // Plugin 3 is inactive and skipped; 1 and 2 are separate instances of the sample
            // class, each carrying its own row's ID.
            Assert.Equal(new[] { (1, "EVBERO.Examples.SamplePlugin"), (2, "EVBERO.Examples.SamplePlugin"), (4, typeof(ThrowingPlugin).FullName) },
                plugins.Select(plugin => (plugin.PluginID, plugin.GetType().FullName)).OrderBy(plugin => plugin.PluginID));
        }

        [Fact]
        public void GetPluginsByProcessID_FollowsOrdinaryAndLeavesOutInactiveRows()
        {
            var loader = services.GetRequiredService<IPluginLoaderManager>();
            var allPlugins = loader.GetActivePlugins();
            // An instance carrying the inactive plugin's ID must still stay out of the chain.
            var inactive = loader.GetActivePlugins()[0];
            inactive.PluginID = 3;
            allPlugins.Add(inactive);
            var manager = services.GetRequiredService<IProcessAdapterManager>();

            // Process 1 rows are plugin 2 at Ordinary 2, plugin 1 at 1 and plugin 3 at 3. Sorted,
            // that is 1, 2, 3, and the query drops inactive plugin 3, so the chain is [1, 2].
            Assert.Equal(new[] { 1, 2 }, manager.GetPluginsByProcessID(1, allPlugins).Select(plugin => plugin.PluginID));
            // Process 2 is inactive, so even its row for active plugin 1 yields nothing.
            Assert.Empty(manager.GetPluginsByProcessID(2, allPlugins));
        }

        [Fact]
        public void ProcesseAdapters_HoldsActiveAdaptersInChainOrder()
        {
            var adapters = ProcessAdapterManager.ProcesseAdapters.ContextData;

            // Keys are adapter row IDs as strings in chain order: row 2 (process 1, Ordinary 1),
            // row 1 (Ordinary 2), row 5 (process 3). Row 3 names inactive plugin 3 and row 4
            // inactive process 2.
            Assert.Equal(new[] { "2", "1", "5" }, adapters.Keys);
            Assert.Equal(("Import", "Echo"), (adapters["2"].ProcessName, adapters["2"].PluginName));
        }

        [Fact]
        public void AddTask_InsertsPendingActiveTaskAndFailsForUnknownProcess()
        {
            Guid group = AddFutureTasks(1);
            Guid unknown = Guid.NewGuid();

            Task task = Assert.Single(TasksOf(group));
            Assert.Equal((int)TaskStatusCode.Pending, task.StatusId);
            Assert.True(task.Active);
            // Process 99 does not exist, so AddTask fails and no row is written for that group.
            Assert.Equal(ResultCode.Failed, taskManger.AddTask(new TaskDataContract() { GroupID = unknown, ProcessID = 99, RunDateTime = DateTime.Now }));
            Assert.Empty(TasksOf(unknown));
        }

        [Fact]
        public void SuspendTasks_SuspendsThePendingTasksOfTheGroupOnly()
        {
            Guid group = AddFutureTasks(2);
            // Marking the first task Done leaves only the second Pending for suspension to change.
            taskManger.UpdateTaskStatus(TasksOf(group)[0].Id, (int)TaskStatusCode.Done);

            Assert.Equal(ResultCode.Success, taskManger.SuspendTasks(group));
            Assert.Equal(new[] { (int)TaskStatusCode.Done, (int)TaskStatusCode.Suspended }, TasksOf(group).Select(task => task.StatusId));
            // An unused group changes zero rows, which SuspendTasks reports as Failed.
            Assert.Equal(ResultCode.Failed, taskManger.SuspendTasks(Guid.NewGuid()));
        }

        [Fact]
        public void UpdateTaskStatus_SetsStatusAndLastRunDateAndIsFalseForUnknownTask()
        {
            Guid group = AddFutureTasks(1);

            Assert.True(taskManger.UpdateTaskStatus(TasksOf(group)[0].Id, (int)TaskStatusCode.Failed));
            Task task = TasksOf(group)[0];
            Assert.Equal((int)TaskStatusCode.Failed, task.StatusId);
            Assert.NotNull(task.LastRunDate);
            // No task has Id int.MaxValue here, so nothing changes and the result is false.
            Assert.False(taskManger.UpdateTaskStatus(int.MaxValue, (int)TaskStatusCode.Done));
        }

        [Fact]
        public async System.Threading.Tasks.Task Run_EndsDueTasksDoneOrFailedAndLeavesTheRestPending()
        {
            Guid group = Guid.NewGuid();
            DateTime due = DateTime.Now.AddMinutes(-1);
            // The throwing task is due first, so the pass must go on past its exception.
            foreach ((int process, DateTime runDateTime, string param) in new[] { (3, due.AddMinutes(-1), "boom"), (1, due, "hello"), (1, due, ""), (1, DateTime.Now.AddDays(1), "later"), (2, due, "inactive") })
            {
                taskManger.AddTask(new TaskDataContract() { GroupID = group, ProcessID = process, RunDateTime = runDateTime, Param = param });
            }

            await services.GetRequiredService<MainProcesser>().Run();

            List<Task> tasks = TasksOf(group);
            // Expected, in insertion order: process 3's ThrowingPlugin throws, so Failed; "hello"
            // passes plugins 1 and 2, so Done; the empty Param makes the sample plugin fail, so
            // Failed. The task due tomorrow and the one for inactive process 2 stay Pending.
            Assert.Equal(new[] { TaskStatusCode.Failed, TaskStatusCode.Done, TaskStatusCode.Failed, TaskStatusCode.Pending, TaskStatusCode.Pending },
                tasks.Select(task => (TaskStatusCode)task.StatusId));
            // The status update that ends a run also stamps LastRunDate.
            Assert.NotNull(tasks[1].LastRunDate);

            // A pass whose database cannot be opened must fail, not pass for an empty one.
            string database = Environment.GetEnvironmentVariable("PLUGINHOST_SQLITE");
            // SQLite cannot create a database file inside a directory that does not exist.
            Environment.SetEnvironmentVariable("PLUGINHOST_SQLITE", "Data Source=missing/tests.db");
            try
            {
                await Assert.ThrowsAnyAsync<Exception>(() => services.GetRequiredService<MainProcesser>().Run());
            }
            finally
            {
                // Restored in finally so later tests reach the seeded database even when the
                // assertion above fails.
                Environment.SetEnvironmentVariable("PLUGINHOST_SQLITE", database);
            }
        }

        [Fact]
        public void GetProcess_FindsByNameAndIsNullForUnknownCode()
        {
            var processManager = services.GetRequiredService<ProcessManager>();

            ProcessDataContract process = processManager.GetProcess("Import");
            Assert.Equal((1, "Import"), (process.ProcessID, process.ProcessName));
            Assert.Null(processManager.GetProcess("Unknown"));
        }
    }
}
