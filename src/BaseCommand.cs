/*
 * Reads the settings shared by the import and export commands: logging switches, service
 * credentials, and the target quest's QuestId and SecurityLock. Init must run before anything uses
 * Client or QuestId, because it builds the QBClient and validates the arguments, throwing
 * ArgumentException when QuestId or SecurityLock is unusable.
 */
using ComLib.Arguments;
using System;

namespace IntegrationUtility
{
    /// <summary>
    /// Base for the commands; each derived Init calls this Init first and then copies QuestId and
    /// SecurityLock into its own quest descriptor.
    /// </summary>
    public class BaseCommand
    {
        public QBClient Client { get; set; }
        public int QuestId { get; set; }
        public string SecurityLock { get; set; }

        /// <summary>
        /// The logging flags are set first so that every message logged later in Init honours them.
        /// </summary>
        public void Init(Args pArgs)
        {
            Util.EnableLogging = Util.GetBoolArgument(pArgs, "EnableLogging", true);
            Util.VerboseLogging = Util.GetBoolArgument(pArgs, "VerboseLogging", false);

            // Initializing Util Logging
            Util.LogVerboseMessage("VerboseLogging ENABLED");

            // Initializing Client
            Client = new QBClient();
            // When pArgs is null, the credentials read from configuration by the QBClient
            // constructor are kept and still checked below.
            if (pArgs != null)
            {
                if (pArgs.Named.ContainsKey("UserName"))
                {
                    Client.UserInfo.Username = pArgs.Named["UserName"];
                }
                if (pArgs.Named.ContainsKey("Password"))
                {
                    Client.UserInfo.Password = pArgs.Named["Password"];
                }
                if (pArgs.Named.ContainsKey("TimeZone"))
                {
                    Client.UserInfo.TimeZone = pArgs.Named["TimeZone"];
                }
            }
            // Runs only after both configuration and named arguments have been applied, so either
            // source may supply the credentials.
            Client.CheckCredentialsSet();

            // Checking main arguments
            QuestId = Util.GetIntegerArgument(pArgs, "QuestId");
            // Any parsed result of 0 or below is rejected.
            if (QuestId <= 0)
            {
                throw new ArgumentException("ERROR! Missing or invalid required argument QuestId.");
            }

            SecurityLock = Util.GetStringArgument(pArgs, "SecurityLock");

            // A wrong length is only a warning: a 9-character lock passes with a logged notice,
            // while null or empty throws below. The verbose hint is logged in both cases.
            if (string.IsNullOrEmpty(SecurityLock) || SecurityLock.Length != 10)
            {
                Util.LogVerboseMessage("Possible to get correct SID from the Questback web application. Go to Designer -> Click button 'Preview Quest' -> look at the url, get the value for the sid parameter (...&sid=value&...). value is 10 characters long and is the quest SecurityLock");
            }
            if (string.IsNullOrEmpty(SecurityLock))
            {
                throw new ArgumentException("ERROR! Missing or invalid required argument SecurityLock");
            }
            else if (SecurityLock.Length != 10)
            {
                Util.LogMessage("Warning! SecurityLock has unexpected length. Expect SecurityLock to have 10 characters. Current SecurityLock:" + SecurityLock);
            }
        }
    }
}
