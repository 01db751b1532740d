/*
 * Holds a flat pending-task record with no navigation links. It mirrors the task fields, spelled
 * with "ID", except CreationDate, which it leaves out.
 */
using System;

namespace EVBERO.PluginHost.Core.Logic.ProcedureModels
{
    public class PendingTasks
    {
        public int ID { get; set; }
        public Guid GroupID { get; set; }
        public int ProcessID { get; set; }
        public DateTime RunDateTime { get; set; }
        public string Param { get; set; }
        public int StatusID { get; set; }
        public bool Active { get; set; }
        public DateTime? LastRunDate { get; set; }

    }
}
