/*
 * Checks that a bad start ends with exit code one and a specific message: an unknown command, a
 * missing user name, and a missing quest id, whose message must also reach the log file.
 */
using System.IO;
using Xunit;

namespace IntegrationUtility.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheProgramRejectsABadStartWithItsOwnMessageAndExitCodeOne()
        {
            var unknown = ProgramRunner.Run("-Command:nosuch");
            Assert.Equal(1, unknown.ExitCode);
            Assert.Contains("Unrecognized command: nosuch", unknown.Output);

            // UserName is absent, so the run fails on that key.
            var noCredentials = ProgramRunner.Run("-Command:ImportInvitees -QuestId:1 -SecurityLock:abcdefghij");
            Assert.Equal(1, noCredentials.ExitCode);
            Assert.Contains("The key UserName missing or empty.", noCredentials.Output);

            string log = Path.Combine(ProgramRunner.OutputDirectory("src"), "output.log");
            // Deleting the log first stops an earlier run's message from satisfying the final
            // check.
            File.Delete(log);
            // The lower-case switch and upper-case command still reach the QuestId check.
            var noQuest = ProgramRunner.Run("-command:EXPORTRESPONSES -UserName:user -Password:secret -SecurityLock:abcdefghij");
            Assert.Equal(1, noQuest.ExitCode);
            Assert.Contains("Missing or invalid required argument QuestId", noQuest.Output);
            Assert.Contains("Missing or invalid required argument QuestId", File.ReadAllText(log));
        }
    }
}
