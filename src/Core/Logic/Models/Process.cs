/*
 * Holds a process with its name, active flag and the tasks that belong to it.
 */
using System.Collections.Generic;

#nullable disable

namespace EVBERO.PluginHost.Core.Logic.Models
{
    public class Process
    {
        public Process()
        {
            // The set starts empty so a new process can take tasks at once.
            Tasks = new HashSet<Task>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }

        public virtual ICollection<Task> Tasks { get; set; }
    }
}
