/*
 * Holds one error record: its type and description, where it came from, when it happened, extra
 * details, channel, server and a tracing reference code. Nullable reference warnings are turned
 * off.
 */
using System;

#nullable disable

namespace EVBERO.PluginHost.Core.Logic.Models
{
    public class ErrorLog
    {
        public int Id { get; set; }
        public string ErrorType { get; set; }
        public string ErrorDescription { get; set; }
        public string Source { get; set; }
        public DateTime DateTime { get; set; }
        public string ExtraDetails { get; set; }
        public string Channel { get; set; }
        public string Server { get; set; }
        public string TracerReferenceCode { get; set; }
    }
}
