/*
 * Outcome of plugin runs and repository writes; Success is zero.
 */
namespace EVBERO.PluginHost.Common.DataContract.Constant
{
    public enum ResultCode
    {
        Success = 0,
        Failed = 1
    }
}
