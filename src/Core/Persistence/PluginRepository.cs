/*
 * Returns active plugin rows through a context opened for the call; ToList runs the query before
 * the context is disposed, so the list outlives it.
 */
using EVBERO.PluginHost.Core.Logic.Models;
using EVBERO.PluginHost.Core.Persistence.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace EVBERO.PluginHost.Core.Persistence
{
    public class PluginRepository : IPluginRepository
    {
        public List<Plugin> GetActivePlugins()
        {
            using (PluginHostContext context = new PluginHostContext())
            {
                return context.Plugins.Where(plugin => plugin.Active == true).ToList();
            }
        }
    }
}
