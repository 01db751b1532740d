using Microsoft.Extensions.DependencyInjection;
using System;
using System.Reflection;

namespace EVBERO.Utilities
{
    public static class Reflection
    {
        /// <summary>
        /// Loads the assembly at assemblyPath and builds className through the service provider, so
        /// the class's constructor can take registered services besides args.
        /// </summary>
        public static T GetInstance<T>(string assemblyPath, string className, IServiceProvider serviceProvider, object[] args)
        {
            Type type = Assembly.LoadFrom(assemblyPath).GetType(className, true);
            return (T)ActivatorUtilities.CreateInstance(serviceProvider, type, args ?? Array.Empty<object>());
        }
    }
}
