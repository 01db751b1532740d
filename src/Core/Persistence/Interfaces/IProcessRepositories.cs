/*
 * Finds one process by its name, passed in as code.
 */
using EVBERO.PluginHost.Common.DataContract;

namespace EVBERO.PluginHost.Core.Persistence.Interfaces
{
    public interface IProcessRepositories
    {
        ProcessDataContract GetProcess(string code);
    }
}
