// Stand-in for the VMS's Event Server and Smart Client: loads the plug-in as they do, so that it can be started from a shell.
using System;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using ObvaVio;
using VideoOS.Platform;
using VideoOS.Platform.Background;
using VideoOS.Platform.Client;

namespace VmsHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 5 && args[0] == "service")
                RunService(new Guid(args[1]), new Item { FQID = new FQID { Kind = new Guid(args[2]), ObjectId = new Guid(args[3]) }, Name = args[4] });
            else if ((args.Length == 1 || (args.Length == 3 && args[1] == "basic")) && args[0] == "smartclient")
                RunSmartClient(args.Length == 3 ? args[2] : null);
            else
            {
                Console.Error.WriteLine("usage: VmsHost.exe service <plugin id> <kind id> <device id> <device name>");
                Console.Error.WriteLine("       VmsHost.exe smartclient [basic <user>]");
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

        /// <summary>
        /// The Smart Client: logs in, loads the plug-in and shows each of its workspaces in a window.
        /// </summary>
        private static void RunSmartClient(string basicUser)
        {
            EnvironmentManager.Instance.EnvironmentType = EnvironmentType.SmartClient;
            EnvironmentManager.Instance.LoginAuthType = basicUser == null ? "Windows" : "Basic";
            // A Basic login here uses an empty password, whereas the Smart Client logs in with the
            // password the user types.
            EnvironmentManager.Instance.LoginNetworkCredential = basicUser == null ? CredentialCache.DefaultNetworkCredentials : new NetworkCredential(basicUser, "");
            WorkflowDefinition definition = Load();

            // Only workspaces are set up: view item plug-ins never get Init or Close, and
            // workspaces never get Close, although the Smart Client calls these as it loads and
            // unloads a plug-in.
            foreach (WorkSpacePlugin workspace in definition.WorkSpacePlugins)
            {
                workspace.Init();
                Form window = new Form { Text = workspace.Name, ClientSize = new Size(1000, 700) };
                Rectangle[] layout = workspace.ViewAndLayoutItem.Layout;
                for (int i = 0; i < layout.Length; i++)
                {
                    ViewItemPlugin viewItem;
                    if (!workspace.ViewAndLayoutItem.ViewItemPlugins.TryGetValue(i, out viewItem))
                        continue;
                    Control control = viewItem.GenerateViewItemManager().GenerateViewItemUserControl();
                    Size size = window.ClientSize;
                    control.Bounds = new Rectangle(layout[i].X * size.Width / 1000, layout[i].Y * size.Height / 1000,
                        layout[i].Width * size.Width / 1000, layout[i].Height * size.Height / 1000);
                    control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    window.Controls.Add(control);
                }
                window.FormClosed += (sender, e) => { if (Application.OpenForms.Count == 0) Application.ExitThread(); };
                window.Show();
            }
            Application.Run();
            definition.Close();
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
