/*
 * Defines a workspace holding a single view item: Init lays out one cell, names the workspace
 * after the name given to the constructor, and inserts the given view item plugin into that cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VideoOS.Platform;
using VideoOS.Platform.Client;
using System.Drawing;

namespace ObvaVio.Client
{
    public class WorkflowWorkspacePlugin : WorkSpacePlugin
    {
        private Guid _id;
        private string _name;
        private ViewItemPlugin _plugIn;

        public override Guid Id
        {
            get
            {
                return _id;
            }
        }

        public override string Name
        {
            get
            {
                return _name;
            }
        }

        public WorkflowWorkspacePlugin(Guid id, string name, ViewItemPlugin plugIn)
        {
            _id = id;
            _name = name;
            _plugIn = plugIn;
        }

        public override void Close()
        {

        }

        public override void Init()
        {
            List<Rectangle> rl;

            rl = new List<Rectangle>();
            // One rectangle makes one layout cell, which index 0 below refers to.
            rl.Add(new Rectangle(0, 0, 1000, 1000));

            ViewAndLayoutItem.Layout = rl.ToArray();
            ViewAndLayoutItem.Name = Name;

            // The empty dictionary means the view item starts with no stored properties.
            ViewAndLayoutItem.InsertViewItemPlugin(0, _plugIn, new System.Collections.Generic.Dictionary<string, string>());
        }
    }
}
