namespace EVBERO.PluginHost.Common.DataContract.Constant
{
    /// <summary>
    /// The fixed IDs of the TaskStatus rows.
    /// </summary>
    public enum TaskStatusCode
    {
        Pending = 1,
        Done = 2,
        Failed = 3,
        Suspended = 4
    }
}
