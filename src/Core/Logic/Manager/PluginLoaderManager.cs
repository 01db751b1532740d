/*
 * Hands requests for active plugin instances straight to the injected plugin manager. The manager
 * then builds the list, so this class only stands in front of it behind the loader interface.
 */
using EVBERO.PluginHost.Core.Persistence.Interfaces;
using System;
using System.Collections.Generic;
using Utilities = EVBERO.Utilities;
using EVBERO.PluginHost.Common.DataContract.Plugin;

namespace EVBERO.PluginHost.Core.Logic.Manager
{
    public interface IPluginLoaderManager
    {
        List<IBasePluginAsync> GetActivePlugins();
    }
    public class PluginLoaderManager : IPluginLoaderManager
    {
        private readonly IPluginRepository pluginRepository;
        private readonly IPluginManager pluginManager;
        private readonly IServiceProvider serviceProvider;
        public PluginLoaderManager(IPluginRepository pluginRepository, IPluginManager pluginManager, IServiceProvider serviceProvider)
        {
            this.pluginRepository = pluginRepository;
            this.pluginManager = pluginManager;
            this.serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Nothing is cached here, so each call runs the manager's full load again and returns
        /// whatever list it produces.
        /// </summary>
        public List<IBasePluginAsync> GetActivePlugins()
        {
            return pluginManager.GetActivePlugins();
        }
    }
}
