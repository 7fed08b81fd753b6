// Stand-in for the VMS plug-in SDK (VideoOS.Platform): the Smart Client's view items and workspaces.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VideoOS.Platform.Client
{
    public abstract class ViewItemPlugin
    {
        public abstract Guid Id { get; }
        public abstract Image Icon { get; }
        public abstract string Name { get; }
        public abstract bool HideSetupItem { get; }

        public abstract ViewItemManager GenerateViewItemManager();
        public abstract void Init();
        public abstract void Close();
    }

    public abstract class ViewItemManager
    {
        protected ViewItemManager(string name)
        {
        }

        public abstract ViewItemUserControl GenerateViewItemUserControl();
    }

    public class ViewItemUserControl : UserControl
    {
    }

    public abstract class WorkSpacePlugin
    {
        public ViewAndLayoutItem ViewAndLayoutItem { get; } = new ViewAndLayoutItem();

        public abstract Guid Id { get; }
        public abstract string Name { get; }

        public abstract void Init();
        public abstract void Close();
    }

    /// <summary>
    /// A workspace's view: its layout (rectangles in a 1000×1000 space) and the view item plug-in at each place.
    /// </summary>
    public class ViewAndLayoutItem
    {
        public Rectangle[] Layout { get; set; }

        public string Name { get; set; }

        public Dictionary<int, ViewItemPlugin> ViewItemPlugins { get; } = new Dictionary<int, ViewItemPlugin>();

        public void InsertViewItemPlugin(int index, ViewItemPlugin viewItemPlugin, Dictionary<string, string> properties)
        {
            // This stub ignores the properties argument; in the SDK, those properties become the
            // inserted view item's properties.
            ViewItemPlugins[index] = viewItemPlugin;
        }
    }

    public abstract class SidePanelPlugin
    {
    }
}
