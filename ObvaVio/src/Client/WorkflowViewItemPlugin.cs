/*
 * Exposes an existing ViewItemManager to the platform as a view item plugin with a fixed name and
 * an icon loaded from disk; GenerateViewItemManager returns that same manager instance on every
 * call instead of creating a new one.
 */
using System;
using VideoOS.Platform.Client;
using VideoOS.Platform.Messaging;
using VideoOS.Platform;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ObvaVio.Client
{
    public class WorkflowViewItemPlugin : ViewItemPlugin
    {
        private Guid _id;
        private Image icon;
        private ViewItemManager viewItemManager;

        public WorkflowViewItemPlugin(ViewItemManager itemManager, Guid id)
        {
            _id = id;
            string startupPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The icon is read from a Resources folder beside the plugin assembly; Image.FromFile
            // throws if the file is missing, so construction fails.
            icon = Image.FromFile(Path.Combine(startupPath, "Resources", "server1.png"));
            viewItemManager = itemManager;
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override Image Icon
        {
            get { return icon; }
        }

        public override string Name
        {
            get
            {
                return "WorkSpace Plugin View Item";
            }
        }

        public override bool HideSetupItem
        {
            get
            {
                return false;
            }
        }

        public override ViewItemManager GenerateViewItemManager()
        {
            return viewItemManager;
        }

        /// <summary>
        /// Nothing to set up or release here, because all state arrives through the constructor.
        /// </summary>
        public override void Init()
        {

        }

        public override void Close()
        {

        }


    }
}
