/*
 * Turns every active plugin row from the repository into a live object. It joins each row's folder
 * and file path, creates an instance of the named class through the reflection helper, and stamps
 * the row's Id onto that instance so later steps can match plugins by ID.
 */
using EVBERO.PluginHost.Common.DataContract.Constant;
using EVBERO.PluginHost.Common.DataContract.Plugin;
using EVBERO.PluginHost.Core.Persistence.Interfaces;
using System;
using System.Collections.Generic;
using Utilities = EVBERO.Utilities;

namespace EVBERO.PluginHost.Core.Logic.Manager
{
    public interface IPluginManager
    {
        List<IBasePluginAsync> GetActivePlugins();
    }
    public class PluginManager : IPluginManager
    {
        private readonly IPluginRepository pluginRepository;
        private readonly IServiceProvider serviceProvider;
        public PluginManager(IPluginRepository pluginRepository, IServiceProvider serviceProvider)
        {
            this.pluginRepository = pluginRepository;
            this.serviceProvider = serviceProvider;
        }


        public List<IBasePluginAsync> GetActivePlugins()
        {
            List<IBasePluginAsync> plugins = new List<IBasePluginAsync>();
            pluginRepository.GetActivePlugins().ForEach((Models.Plugin p) =>
            {
                string path = "";
                // The parts are joined as plain strings, so BasePath must end with its own
                // separator: "C:\plugins\" plus "Sales.dll" gives "C:\plugins\Sales.dll". A null
                // or empty BasePath leaves Path alone.
                if (!string.IsNullOrEmpty(p.BasePath))
                {
                    path = p.BasePath + p.Path;
                }
                else
                {
                    path = p.Path;
                }
                IBasePluginAsync plugin = GetPlugin(path, p.ClassName);
                // If the helper returned null, this assignment would throw, and the whole load
                // would stop with no list returned.
                plugin.PluginID = p.Id;
                plugins.Add(plugin);
            });

            return plugins;
        }

        private IBasePluginAsync GetPlugin(string assemblyPath, string className)
        {
            return Utilities.Reflection.GetInstance<IBasePluginAsync>(assemblyPath, className, serviceProvider, null);

        }
    }
}
