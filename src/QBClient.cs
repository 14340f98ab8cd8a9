/*
 * Holds the service proxy and the user credentials sent with each call. The constructor seeds the
 * credentials from the appSettings keys UserName, Password and TimeZone, which BaseCommand.Init
 * may then overwrite with named arguments.
 */
using System;

using System.Configuration;

namespace IntegrationUtility
{
    public class QBClient
    {
        public IntegrationUtility.ESSAPI.QuestBackIntegrationLibraryClient ServiceClient { get; set; }
        public IntegrationUtility.ESSAPI.UserInfo UserInfo { get; set; }

        public QBClient()
        {
            ServiceClient = new IntegrationUtility.ESSAPI.QuestBackIntegrationLibraryClient();
            UserInfo = new IntegrationUtility.ESSAPI.UserInfo();

            UserInfo.Username = ConfigurationManager.AppSettings["UserName"];
            UserInfo.Password = ConfigurationManager.AppSettings["Password"];
            UserInfo.TimeZone = ConfigurationManager.AppSettings["TimeZone"];
        }

        /// <summary>
        /// Throws when the username or password is still null or empty; TimeZone is not checked.
        /// </summary>
        public void CheckCredentialsSet()
        {
            if (string.IsNullOrEmpty(UserInfo.Username))
            {
                throw new Exception("The key UserName missing or empty.");
            }
            if (string.IsNullOrEmpty(UserInfo.Password))
            {
                throw new Exception("The key Password missing or empty.");
            }
        }
    }
}
