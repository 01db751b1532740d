/*
 * Fetches the plugin rows whose Active flag is set.
 */
using EVBERO.PluginHost.Core.Logic.Models;
using System.Collections.Generic;

namespace EVBERO.PluginHost.Core.Persistence.Interfaces
{
    public interface IPluginRepository
    {
        List<Plugin> GetActivePlugins();
    }
}
