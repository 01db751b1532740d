/*
 * Declares an internal class with no members in the task namespace, so it adds no behavior.
 */
using EVBERO.PluginHost.Common.DataContract;
using EVBERO.PluginHost.Common.DataContract.Constant;
using System.Threading.Tasks;
using DomainTask = EVBERO.PluginHost.Core.Logic.Models.Task;
using Utilities = EVBERO.Utilities;

namespace EVBERO.PluginHost.Logic.Task
{
    class TaskBase
    {
    }
}
