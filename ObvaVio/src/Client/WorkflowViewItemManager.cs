/*
 * Holds the server address, keys, group and password a workflow view item needs, and hands them to
 * a new WorkflowBrowser each time the platform asks for a view item control.
 */
using System;
using VideoOS.Platform.Client;
using VideoOS.Platform.Messaging;
using VideoOS.Platform;
using System.Windows.Forms;

using Solrotia.Activiti;

namespace ObvaVio.Client {
    public class WorkflowViewItemManager : ViewItemManager {
        public Uri ServerUri { get; set; }
        public string ApplicationKey { get; set; }
        public string ProcessDefinitionKey { get; set; }

        public Solrotia.Activiti.ActivitiGroup WorkflowGroup { get; set; }

        private string Password;

        public WorkflowViewItemManager(string ApplicationKey, string ProcessDefinitionKey, string Password)
            : base("Workflow") {
            this.ApplicationKey = ApplicationKey;
            this.ProcessDefinitionKey = ProcessDefinitionKey;
            this.Password = Password;
        }

        /// <summary>
        /// ServerUri and WorkflowGroup are not set by the constructor, so callers must assign them
        /// before this runs; they are copied onto the control before Start is called.
        /// </summary>
        public override ViewItemUserControl GenerateViewItemUserControl() {
            WorkflowBrowser control = new WorkflowBrowser(ApplicationKey, ProcessDefinitionKey, Password);
            control.ServerUri = ServerUri;
            control.WorkflowGroup = WorkflowGroup;
            control.Start();
            return control;
        }
    }
}
