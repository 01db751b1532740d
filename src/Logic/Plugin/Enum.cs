/*
 * Nests a plugin type enumeration with a single member, Simple, set to 1.
 */
using System;

namespace EVBERO.PluginHost.Logic.Plugin
{
    public class Enum
    {
        public enum PluginType
        {
            Simple = 1
        }
    }
}
