/*
 * Loads the plug-in as the Smart Client would, under a Basic login. It expects a single Workflow
 * workspace whose one full-size place holds the definition's only view item plug-in. That
 * plug-in's control must be a WorkflowBrowser that has already logged its Start line with the
 * user's e-mail and the process URL.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using ObvaVio.Admin;
using ObvaVio.Client;
using VideoOS.Platform;
using VideoOS.Platform.Client;
using Xunit;

namespace ObvaVio.Tests
{
    public class SmartClientTests
    {
        [Fact]
        public void WorkflowWorkspaceShowsAStartedWorkflowBrowser()
        {
            // These settings stay on the shared singleton after the test ends; WorkflowUtility
            // reads them to build the login e-mail.
            EnvironmentManager.Instance.EnvironmentType = EnvironmentType.SmartClient;
            EnvironmentManager.Instance.LoginAuthType = "Basic";
            EnvironmentManager.Instance.LoginNetworkCredential = new NetworkCredential("alice", "secret");
            StringWriter console = new StringWriter();
            Console.SetOut(console);

            WorkflowDefinition definition = new WorkflowDefinition();
            definition.Init();
            try
            {
                WorkSpacePlugin workspace = Assert.Single(definition.WorkSpacePlugins);
                Assert.Equal("Workflow", workspace.Name);
                workspace.Init();
                // A single rectangle covers the whole 1000 by 1000 layout space, so the browser
                // fills the view.
                Assert.Equal(new[] { new Rectangle(0, 0, 1000, 1000) }, workspace.ViewAndLayoutItem.Layout);
                ViewItemPlugin viewItem = workspace.ViewAndLayoutItem.ViewItemPlugins[0];
                Assert.Same(Assert.Single(definition.ViewItemPlugins), viewItem);

                WorkflowBrowser browser = Assert.IsType<WorkflowBrowser>(viewItem.GenerateViewItemManager().GenerateViewItemUserControl());
                Assert.Equal(new Uri("http://localhost:8080/activiti-app/"), browser.ServerUri);
                Assert.Contains("WorkflowBrowser: Signing in " + WorkflowUtility.CurrentLoginEmail()
                    + ", opening http://localhost:8080/activiti-app/workflow/#/apps/workflow/processes?processDefinitionKey=workflowProcess", console.ToString());
                // Start logs only the user and the URL; the password goes into the POST body.
                Assert.DoesNotContain("password", console.ToString());
            }
            finally
            {
                definition.Close();
            }
        }
    }
}
