using System.Collections.Generic;

namespace EVBERO.PluginHost.Common.DataContract
{
    /// <summary>
    /// Keyed bag of values; ContextData is created with the bag and is never null.
    /// </summary>
    public class DataBag<T>
    {
        public Dictionary<string, T> ContextData { get; } = new Dictionary<string, T>();
    }
}
