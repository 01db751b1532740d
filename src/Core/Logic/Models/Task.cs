/*
 * Holds a scheduled task: its process, group Guid, planned run time, creation date, parameter
 * text, status, active flag and last run time, plus navigation links to its process and status.
 */
using System;

#nullable disable

namespace EVBERO.PluginHost.Core.Logic.Models
{
    public class Task
    {
        public int Id { get; set; }
        public Guid GroupId { get; set; }
        public int ProcessId { get; set; }
        public DateTime RunDateTime { get; set; }
        public DateTime CreationDate { get; set; }
        public string Param { get; set; }
        public int StatusId { get; set; }
        public bool Active { get; set; }
        /// <summary>
        /// This is the only nullable date here, so readers must handle a missing value.
        /// </summary>
        public DateTime? LastRunDate { get; set; }

        public virtual Process Process { get; set; }
        public virtual TaskStatus Status { get; set; }
    }
}
