using EVBERO.PluginHost.Common.DataContract;
using EVBERO.PluginHost.Common.DataContract.Adapter;
using EVBERO.PluginHost.Core.Logic.Models;
using EVBERO.PluginHost.Core.Logic.Plugin;
using Microsoft.EntityFrameworkCore;
using System;
using System.IO;
using Xunit;

namespace EVBERO.PluginHost.Tests
{
    /// <summary>
    /// One SQLite file made from stubs/PluginHost.sql and filled before any test runs, since the
    /// adapter cache loads once per run. Processes 1 and 3 are active, 2 is not; plugins 1 and 2 load
    /// the sample plugin (through BasePath and through Path alone), 3 is inactive and has no file,
    /// 4 is ThrowingPlugin, the only link of process 3.
    /// </summary>
    public class DatabaseFixture
    {
        public IServiceProvider Services { get; }

        public DatabaseFixture()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "tests.db");
            File.Delete(file);
            Environment.SetEnvironmentVariable("PLUGINHOST_SQLITE", $"Data Source={file}");
            using (PluginHostContext context = new PluginHostContext())
            {
                context.Database.ExecuteSqlRaw(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PluginHost.sql")));
                context.Processes.AddRange(new Process() { Id = 1, Name = "Import", Active = true }, new Process() { Id = 2, Name = "Archive", Active = false },
                    new Process() { Id = 3, Name = "Broken", Active = true });
                context.Plugins.AddRange(
                    new Plugin() { Id = 1, Name = "Echo", BasePath = AppContext.BaseDirectory, Path = "SamplePlugin.dll", ClassName = "EVBERO.Examples.SamplePlugin", TypeId = 1, Active = true },
                    new Plugin() { Id = 2, Name = "EchoAgain", Path = Path.Combine(AppContext.BaseDirectory, "SamplePlugin.dll"), ClassName = "EVBERO.Examples.SamplePlugin", TypeId = 1, Active = true },
                    new Plugin() { Id = 3, Name = "Disabled", Path = "missing.dll", ClassName = "Missing", TypeId = 1, Active = false },
                    new Plugin() { Id = 4, Name = "Throwing", Path = typeof(ThrowingPlugin).Assembly.Location, ClassName = typeof(ThrowingPlugin).FullName, TypeId = 1, Active = true });
                context.SaveChanges();
                // (adapter ID, process, plugin, Ordinary): process 1 runs plugin 1 then 2.
                foreach ((int id, int process, int plugin, int ordinary) in new[] { (1, 1, 2, 2), (2, 1, 1, 1), (3, 1, 3, 3), (4, 2, 1, 1), (5, 3, 4, 4) })
                {
                    context.Database.ExecuteSql($"INSERT INTO ProcessAdapter (ID, ProcessID, PluginID, Ordinary) VALUES ({id}, {process}, {plugin}, {ordinary})");
                }
            }
            Services = Program.BuildServiceProvider();
        }
    }

    public class ThrowingPlugin : BasePlugin
    {
        public override System.Threading.Tasks.Task<AdapterResult> RunAsync(DataBag<object> AdapterDataBag)
        {
            throw new InvalidOperationException("plugin failure");
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
