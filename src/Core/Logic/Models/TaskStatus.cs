/*
 * Names a task status and keeps the tasks that carry it.
 */
using System.Collections.Generic;

#nullable disable

namespace EVBERO.PluginHost.Core.Logic.Models
{
    public class TaskStatus
    {
        public TaskStatus()
        {
            // An empty set from the start saves callers a null check.
            Tasks = new HashSet<Task>();
        }

        public int Id { get; set; }
        public string Name { get; set; }

        public virtual ICollection<Task> Tasks { get; set; }
    }
}
