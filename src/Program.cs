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
        /// Every repository and manager, registered against its interface.
        /// </summary>
        public static IServiceProvider BuildServiceProvider()
        {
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
                .BuildServiceProvider();
        }
    }
}
