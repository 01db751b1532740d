using System;

namespace EVBERO.PluginHost.Common.DataContract
{
    /// <summary>
    /// What a caller gives to add a task; status, Active flag and CreationDate are set on insert.
    /// </summary>
    public class TaskDataContract
    {
        public Guid GroupID { get; set; }
        public int ProcessID { get; set; }
        public DateTime RunDateTime { get; set; }
        public string Param { get; set; }
    }
}
