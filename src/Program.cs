/*
 * Host entry point and service wiring. It resolves one MainProcesser from the container at startup
 * and runs it in an endless loop. The same instance serves every pass, and its tasks field is read
 * afterwards to report each pass.
 */
using EVBERO.PluginHost.Core.Logic.Manager;
using EVBERO.PluginHost.Core.Persistence;
using EVBERO.PluginHost.Core.Persistence.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace EVBERO.PluginHost
{
    public class Program
    {
        /// <summary>
        /// Runs a scheduling pass every ten seconds, printing how many tasks each pass fetched, or why
        /// it failed.
        /// </summary>
        public static async System.Threading.Tasks.Task Main()
        {
            // Resolved once, before the loop, so despite the transient registration a single
            // MainProcesser and its dependencies serve every pass.
            MainProcesser mainProcesser = BuildServiceProvider().GetRequiredService<MainProcesser>();
            while (true)
            {
                try
                {
                    await mainProcesser.Run();
                    // When tasks is null the count prints as 0.
                    Console.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} pass ran {mainProcesser.tasks?.Count ?? 0} task(s)");
                }
                catch (Exception e)
                {
                    // Catching per pass keeps a failure, such as an unreachable database, from
                    // ending the loop; the next pass still follows.
                    Console.Error.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} pass failed: {e.Message}");
                }
                // Waits ten seconds after each pass ends, whether it succeeded or failed.
                await System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(10));
            }
        }

        /// <summary>
        /// Every repository and manager, registered against its interface (ProcessManager and
        /// MainProcesser as themselves).
        /// </summary>
        public static IServiceProvider BuildServiceProvider()
        {
            // Transient registrations build new instances on every resolution, so each
            // GetRequiredService call gets fresh objects.
            return new ServiceCollection()
                .AddTransient<IPluginRepository, PluginRepository>()
                .AddTransient<IProcessAdapterRepository, ProcessAdapterRepository>()
                .AddTransient<IProcessRepositories, ProcessRepositories>()
                .AddTransient<ITaskRepository, TaskRepository>()
                .AddTransient<IPluginManager, PluginManager>()
                .AddTransient<IPluginLoaderManager, PluginLoaderManager>()
                .AddTransient<IProcessAdapterManager, ProcessAdapterManager>()
                .AddTransient<ITaskManger, TaskManger>()
                .AddTransient<ProcessManager>()
                .AddTransient<ITaskProcessManager, TaskProcessManager>()
                .AddTransient<MainProcesser>()
                .BuildServiceProvider();
        }
    }
}
