using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Solrotia.MIPPluginCommons.Licence;
using VideoOS.Platform;
using VideoOS.Platform.Data;
using VideoOS.Platform.Background;
using VideoOS.Platform.Admin;
using VideoOS.Platform.Client;
using System.Reflection;
using System.Configuration;
using System.IO;
using System.Runtime.CompilerServices;
using VideoOS.Platform.License;

namespace ObvaVio
{
    /// <summary>
    /// Definition of a MIP Plugin.
    /// </summary>
    public class WorkflowDefinition : PluginDefinition
    {
        /// <summary>
        /// Definition of the name of the license for Workflow
        /// </summary>
        internal static string WorkflowLicenseName = "Workflow Integration Licence";

        /// <summary>
        /// Definition of the tree node image.
        /// </summary>
        private static Image _treeNodeImage;
        /// <summary>
        /// Definition of the image for the top, expandable part of the tree node image.
        /// </summary>
        private static Image _topTreeNodeImage;

        /// <summary>
        /// Guid to be used for the options dialog (administrator options dialog).
        /// Each plugin must have a unique Guid
        /// </summary>
        public static readonly Guid WorkflowOptionsDialog = new Guid("5ac4b3a4-6f9d-41a5-abae-970aae630540");
        /// <summary>
        /// Guid to be used for the background plugin.
        /// Each plugin must have a unique Guid
        /// </summary>
        public static readonly Guid WorkflowBackgroundPluginId = new Guid("3adb1d93-1dbe-45cc-86ee-adc765c7f196");
        /// <summary>
        /// Guid to be used for the Smart Client workspace plugin.
        /// Each plugin must have a unique Guid
        /// </summary>
        public static readonly Guid WorkflowWorkspacePluginId = new Guid("a638038e-a617-4b0f-b227-eded4cc12c0e");
        /// <summary>
        /// Guid to be used for the Smart Client view item plugin.
        /// Each plugin must have a unique Guid
        /// </summary>
        public static readonly Guid WorkflowViewItemPluginId = new Guid("5424fa91-c00f-4ec4-b646-0a16578763d0");
        /// <summary>
        /// Guid to be used for the plugin.
        /// Each plugin must have a unique Guid
        /// </summary>
        public static readonly Guid WorkflowPluginId = new Guid("477ad975-9714-426c-b533-2a980161edc9");

        /// <summary>
        /// Guid to be used for the kind of camera represented when a Workflow Hardware device is enabled, to enable configuration
        /// of a device as a camera, and the subsequent ability to view video from a Workflow device.
        /// </summary>
        public static readonly Guid IDirtCameraKind = new Guid("285690a8-2342-4c72-9179-fdf28fb9553a");

        /// <summary>
        /// Definition of LicenceValidator
        /// </summary>
        internal static LicenceValidator LicenceValidator = new LicenceValidator(typeof(WorkflowDefinition), new MilestoneFingerprintUtil(), WorkflowPluginId, WorkflowLicenseName);
        internal static string WorkflowLicenceName = "Workflow Integration Licence";

        /// <summary>
        /// List used to store definition of needed messages when connecting to milestone recording server.
        /// </summary>
        private List<string> _messageIdStrings = new List<string>() { "WORKFLOW_INDICATION" };

        //List used to store background plugin object
        private List<BackgroundPlugin> _backgroundPlugins = new List<BackgroundPlugin>();

        //List used to store Smart Client options plugin object
        private List<OptionsDialogPlugin> _optionsDialogPlugins = new List<OptionsDialogPlugin>();

        //List used to store Smart Client view item plugin object
        private List<ViewItemPlugin> _viewItemPlugin = new List<ViewItemPlugin>();

        //List used to store Smart Client workspace panel plugin
        private List<SidePanelPlugin> _sidePanelPlugins = new List<SidePanelPlugin>();

        //List used to store security action objects describing possible users actions under this plugin.
        private List<SecurityAction> _securityActions = new List<SecurityAction>();

        //List to prepare example/shortcut workspace plugin
        private List<WorkSpacePlugin> _workSpacePlugins = new List<WorkSpacePlugin>();

        private static List<ItemNode> _itemNodes = new List<ItemNode>();

        internal static readonly string SQL_CONNECTION_STRING = "Integrated Security=SSPI;data source={0};initial catalog={1}";
        internal static readonly string USERNAME_PASSWORD_SQL_CONNECTION_STRING = "User Id={0};Password={1};data source={2};initial catalog={3}";

        /// <summary>
        /// Constructor of the definition of a MIP Plugin
        /// </summary>
        public WorkflowDefinition()
        {
        }

        /// <summary>
        /// Loads the tree node images used by the plugin.
        /// </summary>
        static WorkflowDefinition()
        {
            string location = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            _treeNodeImage = Image.FromFile(Path.Combine(location, "Resources", "server1.png"));
            _topTreeNodeImage = Image.FromFile(Path.Combine(location, "Resources", "server2.png"));
        }

        public override Collection<LicenseInformation> PluginLicenseRequest
        {
            get
            {
                Collection<LicenseInformation> infos = new Collection<LicenseInformation>();

                return infos;
            }
        }

        /// <summary>
        /// All items are collected in the static class
        /// </summary>
        private static List< ItemNode> RetrieveNodes()
        {
            return _itemNodes;
        }

        /// <summary>
        /// Function to open and initialize everything we need.
        /// Can be accomplished here, or if there is administrator access it will be accomplished using 
        /// GenerateItemNodeVideoTree function.
        /// </summary>
        public override void Init()
        {
            //Setting up background plugin when running on the event server.
            if (EnvironmentManager.Instance.EnvironmentType == EnvironmentType.Service)
            {
                _backgroundPlugins.Add(new Background.WorkflowBackgroundPlugin());
            }

            //Setting up the workspace and its view item when running in the Smart Client.
            if (EnvironmentManager.Instance.EnvironmentType == EnvironmentType.SmartClient)
            {
                KeyValueConfigurationCollection settings = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location).AppSettings.Settings;
                Client.WorkflowViewItemManager viewItemManager = new Client.WorkflowViewItemManager(settings["ApplicationKey"].Value, settings["ProcessDefinitionKey"].Value, settings["Password"].Value);
                viewItemManager.ServerUri = new Uri(settings["ServerUri"].Value);
                ViewItemPlugin viewItemPlugin = new Client.WorkflowViewItemPlugin(viewItemManager, WorkflowViewItemPluginId);
                _viewItemPlugin.Add(viewItemPlugin);
                _workSpacePlugins.Add(new Client.WorkflowWorkspacePlugin(WorkflowWorkspacePluginId, "Workflow", viewItemPlugin));
            }
        }

        /// <summary>
        /// Function to close and dispose everything that belongs to admin and clients.
        /// If errors persist on server level stopping Event Server should be considered.
        /// </summary>
        public override void Close()
        {
            LicenceValidator.Destroy();
            _itemNodes.Clear();
            _sidePanelPlugins.Clear();
            _viewItemPlugin.Clear();
            _optionsDialogPlugins.Clear();
            _backgroundPlugins.Clear();
            _workSpacePlugins.Clear();
        }

        /// <summary>
        /// Gets a list of Message Ids that need to be defined during the registration between the recording server
        /// and the plugin. Getter is called after Init function gets called.
        /// </summary>
        public override List<string> PluginDefinedMessageIds
        {
            get
            {
                return _messageIdStrings;
            }
        }

        public override List<SecurityAction> SecurityActions
        {
            get
            {
                return _securityActions;
            }
            set
            {
                return; //We do not set our actions. They are set from VMS.
            }
        }

        /// <summary>
        /// PluginId property: Must be unique - use a new GUID !
        /// </summary>
        public override System.Guid Id
        {
            get
            {
                return WorkflowPluginId;
            }
        }

        /// <summary>
        /// Share node id with another plugin. Use carefully!
        /// Sharing ID makes the items compatible and available for the other plugin or MIP application.
        /// </summary>
        public override System.Guid SharedNodeId
        {
            get
            {
                return System.Guid.Empty; // Not shared
            }
        }

        /// <summary>
        /// PluginName property.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Workflow Integration";
            }
        }

        /// <summary>
        /// Manufacturer property
        /// </summary>
        public override string Manufacturer
        {
            get
            {
                return "Ixrivo (Pty) Ltd";
            }
        }

        /// <summary>
        /// Define a text widow here for version. Show current version on menu etc.
        /// </summary>
        public override string VersionString
        {
            get
            {
                return "1.0.1.1";
            }
        }

        /// <summary>
        /// Return image used for plugin on tree structure.
        /// </summary>
        public override Image Icon
        {
            get
            {
                return _topTreeNodeImage;
            }
        }

        /// <summary>
        /// Return collection containing plugin item that should be part of the tree structure
        /// </summary>
        public override List< ItemNode> ItemNodes
        {
            get
            {
                return RetrieveNodes();
            }
        }

        /// <summary>
        /// Get property used to indicate if plugin wants to dictate layout on admin frame.
        /// If true the screen area where the item tree is shown will become blank after clicking
        /// on plugin menu item. A UserControl should then be returned on UserControlAdmin property.
        /// </summary>
        public override bool UserControlFillEntirePanel
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Get property containing the Smart Client view items defined by plugin
        /// </summary>
        public override List<ViewItemPlugin> ViewItemPlugins
        {
            get
            {
                return _viewItemPlugin;
            }
        }

        /// <summary>
        /// Get property containing the workspace plugins defined by the plugin
        /// </summary>
        public override List<WorkSpacePlugin> WorkSpacePlugins
        {
            get
            {
                return _workSpacePlugins;
            }
        }

        /// <summary>
        /// Get property containing the Smart Client Options Dialog plugins defined by plugin
        /// </summary>
        public override List<OptionsDialogPlugin> OptionsDialogPlugins
        {
            get
            {
                return _optionsDialogPlugins;
            }
        }

        /// <summary>
        /// Get side panel plugins defined by the plugin
        /// </summary>
        public override List<SidePanelPlugin> SidePanelPlugins
        {
            get { return _sidePanelPlugins; }
        }

        /// <summary>
        /// Get property containing the background plugins defined by the plugin
        /// </summary>
        public override List<BackgroundPlugin> BackgroundPlugins
        {
            get
            {
                return _backgroundPlugins;
            }
        }

        #region Images

        #region Alarm Icon
        public static Image AlarmIcon;

        #endregion Alarm Icon

        #endregion Images

    }
}
