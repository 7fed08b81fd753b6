// Stand-in for the VMS's Event Server: loads the plug-in as it does, so that it can be started from a shell.
using System;
using System.Threading;
using ObvaVio;
using VideoOS.Platform;
using VideoOS.Platform.Background;

namespace VmsHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 5 && args[0] == "service")
                RunService(new Guid(args[1]), new Item { FQID = new FQID { Kind = new Guid(args[2]), ObjectId = new Guid(args[3]) }, Name = args[4] });
            else
            {
                Console.Error.WriteLine("usage: VmsHost.exe service <plugin id> <kind id> <device id> <device name>");
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// The Event Server: registers the device, loads the plug-in and runs its background plug-ins until Enter or kill.
        /// </summary>
        private static void RunService(Guid pluginId, Item device)
        {
            EnvironmentManager.Instance.EnvironmentType = EnvironmentType.Service;
            Configuration.Instance.AddItem(pluginId, device);
            WorkflowDefinition definition = Load();
            foreach (BackgroundPlugin plugin in definition.BackgroundPlugins)
                if (plugin.TargetEnvironments.Contains(EnvironmentType.Service))
                    plugin.Init();

            Console.WriteLine("Running; press Enter to stop.");
            if (Console.ReadLine() == null)
                Thread.Sleep(Timeout.Infinite);
            foreach (BackgroundPlugin plugin in definition.BackgroundPlugins)
                plugin.Close();
            definition.Close();
            Environment.Exit(0);
        }

        private static WorkflowDefinition Load()
        {
            WorkflowDefinition definition = new WorkflowDefinition();
            Console.WriteLine("Loaded {0} {1} by {2}, icon {3}x{4}, messages: {5}", definition.Name, definition.VersionString,
                definition.Manufacturer, definition.Icon.Width, definition.Icon.Height, string.Join(", ", definition.PluginDefinedMessageIds));
            definition.Init();
            return definition;
        }
    }
}
