/*
 * Builds identity strings from the current platform login: CurrentLoginName tags the user name
 * with its auth type, and the base64 id, the email and the password are all derived from that
 * name, so they change together when the login changes.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using VideoOS.Platform;

namespace ObvaVio.Admin
{
    public class WorkflowUtility
    {
        public static string CurrentLoginEmail()
        {
            string emailbase = LoginIdBase64().Replace("=", "");
            return emailbase + "@ixrivo.com";
        }

        public static string CurrentLoginPassword()
        {
            // Strips everything but letters and digits; for example, basic login "bob" gives "bob
            // (Basic)", which becomes "bobBasic".
            return Regex.Replace(CurrentLoginName(), "[^a-zA-Z0-9]*", "");
        }

        public static string CurrentLoginName()
        {
            if (EnvironmentManager.Instance.LoginAuthType != null && EnvironmentManager.Instance.LoginAuthType.ToLower() == "basic")
                return EnvironmentManager.Instance.LoginNetworkCredential.UserName + " (Basic)";
            string userName = "";

            // Falls back to the operating-system account name when the platform credential carries
            // no user name.
            if (string.IsNullOrWhiteSpace(EnvironmentManager.Instance.LoginNetworkCredential.UserName))
                userName += Environment.UserName;
            else userName += EnvironmentManager.Instance.LoginNetworkCredential.UserName;

            return userName + "(Windows)";
        }

        public static string LoginIdBase64()
        {
            // Non-ASCII characters become '?' before encoding, and removing '+', '/' and '='
            // leaves only letters and digits.
            return Regex.Replace(Convert.ToBase64String(Encoding.ASCII.GetBytes(CurrentLoginName())), "[^a-zA-Z0-9]*", "");
        }
    }
}
