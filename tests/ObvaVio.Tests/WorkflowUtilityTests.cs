/*
 * Checks how WorkflowUtility derives the login name, Base64 id, e-mail and password from the login
 * stored on EnvironmentManager.Instance. The assembly attribute below makes every test in the
 * assembly run one at a time, because the tests share that singleton, Console output and port
 * 8818.
 */
using System;
using System.Net;
using ObvaVio.Admin;
using VideoOS.Platform;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObvaVio.Tests
{
    public class WorkflowUtilityTests
    {
        private static void LogIn(string authType, string userName)
        {
            EnvironmentManager.Instance.LoginAuthType = authType;
            EnvironmentManager.Instance.LoginNetworkCredential = new NetworkCredential(userName, "secret");
        }

        [Fact]
        public void BasicLoginGivesNameLoginIdEmailAndPassword()
        {
            LogIn("Basic", "alice");

            Assert.Equal("alice (Basic)", WorkflowUtility.CurrentLoginName());
            // Base64 of the 13-byte name "alice (Basic)" gives 18 characters plus "==" padding;
            // the expected value is those 18 characters without the padding.
            Assert.Equal("YWxpY2UgKEJhc2ljKQ", WorkflowUtility.LoginIdBase64());
            Assert.Equal("YWxpY2UgKEJhc2ljKQ@ixrivo.com", WorkflowUtility.CurrentLoginEmail());
            Assert.Equal("aliceBasic", WorkflowUtility.CurrentLoginPassword());
        }

        [Fact]
        public void WindowsLoginTakesTheCredentialsUserElseTheOsUser()
        {
            LogIn("Windows", @"corp\bob");
            // Unlike the Basic form, the Windows form has no space before the parenthesis.
            Assert.Equal(@"corp\bob(Windows)", WorkflowUtility.CurrentLoginName());

            // A null auth type with an empty user name falls back to the operating-system user,
            // still tagged Windows.
            LogIn(null, "");
            Assert.Equal(Environment.UserName + "(Windows)", WorkflowUtility.CurrentLoginName());
        }
    }
}
