using System;
using System.IO;
using System.Reflection;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: Xunit.TestFramework("LanveLin.Tests.Startup", "LanveLin.Tests")]
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LanveLin.Tests
{
    /// <summary>
    /// Made before any test: the program is loaded from its build folder by a backslash path, as the
    /// screens take their folder from the module's name up to the last backslash.
    /// </summary>
    public class Startup : XunitTestFramework
    {
        public Startup(IMessageSink messageSink)
            : base(messageSink)
        {
            string folder = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Startup).Assembly.Location), "../../../../src/bin/Debug/net48"));
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
                new AssemblyName(args.Name).Name == "LanveLin" ? Assembly.LoadFrom(folder + "\\LanveLin.exe") : null;
        }
    }
}
