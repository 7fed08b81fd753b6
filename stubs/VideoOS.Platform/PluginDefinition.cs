// Stand-in for the VMS plug-in SDK (VideoOS.Platform): what a plug-in hands to the host.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using VideoOS.Platform.Admin;
using VideoOS.Platform.Background;
using VideoOS.Platform.Client;
using VideoOS.Platform.License;

namespace VideoOS.Platform
{
    public abstract class PluginDefinition
    {
        public abstract Guid Id { get; }
        public abstract Guid SharedNodeId { get; }
        public abstract string Name { get; }
        public abstract string Manufacturer { get; }
        public abstract string VersionString { get; }
        public abstract Image Icon { get; }
        public abstract Collection<LicenseInformation> PluginLicenseRequest { get; }
        public abstract List<string> PluginDefinedMessageIds { get; }
        public abstract List<SecurityAction> SecurityActions { get; set; }
        public abstract List<ItemNode> ItemNodes { get; }
        public abstract bool UserControlFillEntirePanel { get; }
        public abstract List<ViewItemPlugin> ViewItemPlugins { get; }
        public abstract List<WorkSpacePlugin> WorkSpacePlugins { get; }
        public abstract List<OptionsDialogPlugin> OptionsDialogPlugins { get; }
        public abstract List<SidePanelPlugin> SidePanelPlugins { get; }
        public abstract List<BackgroundPlugin> BackgroundPlugins { get; }

        public abstract void Init();
        public abstract void Close();
    }

    /// <summary>
    /// This class has no members in the stub, and neither do SecurityAction, OptionsDialogPlugin
    /// and LicenseInformation below, unlike the SDK classes of those names.
    /// </summary>
    public class ItemNode
    {
    }

    public class SecurityAction
    {
    }

    namespace Admin
    {
        public abstract class OptionsDialogPlugin
        {
        }
    }

    namespace License
    {
        public class LicenseInformation
        {
        }
    }

    namespace Background
    {
        public abstract class BackgroundPlugin
        {
            public abstract Guid Id { get; }
            public abstract string Name { get; }
            public abstract List<EnvironmentType> TargetEnvironments { get; }

            public abstract void Init();
            public abstract void Close();
        }
    }
}
