/*
 * Fills a Smart Client view item with a docked WebBrowser. On Start it posts the current VMS
 * user's login e-mail and the given password as a form to the workflow server, then opens the
 * application's process list once that login page has loaded. ServerUri must be set before Start,
 * because both addresses are resolved against it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using VideoOS.Platform;
using VideoOS.Platform.Client;
using ObvaVio.Admin;

namespace ObvaVio.Client {
    public class WorkflowBrowser : ViewItemUserControl {
        public Uri ServerUri { get; set; }
        public string ApplicationKey { get; set; }
        public string ProcessDefinitionKey { get; set; }

        public Solrotia.Activiti.ActivitiGroup WorkflowGroup { get; set; }

        private string Password;

        private WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill };

        public WorkflowBrowser(string ApplicationKey, string ProcessDefinitionKey, string Password) {
            this.ApplicationKey = ApplicationKey;
            this.ProcessDefinitionKey = ProcessDefinitionKey;
            this.Password = Password;
            Controls.Add(browser);
        }

        /// <summary>
        /// Signs the current VMS user in to the workflow server, then opens the processes of the application.
        /// </summary>
        public void Start() {
            string user = WorkflowUtility.CurrentLoginEmail();
            Uri processes = new Uri(ServerUri, "workflow/#/apps/" + ApplicationKey + "/processes?processDefinitionKey=" + ProcessDefinitionKey);
            EnvironmentManager.Instance.Log(false, "WorkflowBrowser", "Signing in " + user + ", opening " + processes);

            WebBrowserDocumentCompletedEventHandler open = null;
            // The handler removes itself first, so only the login response leads to the process
            // list; if it stayed subscribed, every page it opens would fire it again.
            open = (sender, e) => {
                browser.DocumentCompleted -= open;
                browser.Navigate(processes);
            };
            browser.DocumentCompleted += open;
            string form = "j_username=" + Uri.EscapeDataString(user) + "&j_password=" + Uri.EscapeDataString(Password);
            browser.Navigate(new Uri(ServerUri, "app/authentication"), null, Encoding.UTF8.GetBytes(form), "Content-Type: application/x-www-form-urlencoded");
        }
    }
}
