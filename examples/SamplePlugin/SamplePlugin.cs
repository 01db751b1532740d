/*
 * Minimal chain plugin: it reads the value stored under "Param" in the shared bag. Because param
 * as string is null for a missing key or a non-string value, those cases fail just like an empty
 * string. Otherwise it prints the value with its PluginID and succeeds.
 */
using EVBERO.PluginHost.Common.DataContract;
using EVBERO.PluginHost.Common.DataContract.Adapter;
using EVBERO.PluginHost.Common.DataContract.Constant;
using EVBERO.PluginHost.Core.Logic.Plugin;
using System;
using System.Threading.Tasks;

namespace EVBERO.Examples
{
    /// <summary>
    /// Example plugin: writes the task's Param to the console; an empty Param fails the task.
    /// </summary>
    public class SamplePlugin : BasePlugin
    {
        public override Task<AdapterResult> RunAsync(DataBag<object> AdapterDataBag)
        {
            AdapterDataBag.ContextData.TryGetValue("Param", out object param);
            if (string.IsNullOrEmpty(param as string))
            {
                return Task.FromResult(new AdapterResult() { ResultCode = ResultCode.Failed });
            }
            Console.WriteLine($"SamplePlugin {PluginID}: {param}");
            return Task.FromResult(new AdapterResult() { ResultCode = ResultCode.Success });
        }
    }
}
