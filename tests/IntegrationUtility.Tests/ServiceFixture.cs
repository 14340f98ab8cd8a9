using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace IntegrationUtility.Tests
{
    /// <summary>
    /// Starts the stand-in integration service for the tests of one collection, and stops it after them.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        public const string Credentials = "-UserName:demo -Password:demo-password -QuestId:1001 -SecurityLock:K7dR2pQx9Z";

        private readonly Process _service;
        private readonly StringBuilder _output = new StringBuilder();

        public ServiceFixture()
        {
            _service = ProgramRunner.StartMono(Path.Combine(ProgramRunner.OutputDirectory("stubs/IntegrationService"), "IntegrationService.exe"), "");
            _service.OutputDataReceived += (sender, e) => { lock (_output) { _output.AppendLine(e.Data); } };
            _service.ErrorDataReceived += (sender, e) => { lock (_output) { _output.AppendLine(e.Data); } };
            _service.BeginOutputReadLine();
            _service.BeginErrorReadLine();
            for (int wait = 0; wait < 300 && !Output.Contains("listening"); wait++)
            {
                Assert.False(_service.WaitForExit(100), "The stand-in service stopped: " + Output);
            }
            Assert.Contains("listening", Output);
        }

        /// <summary>
        /// Everything the stand-in printed so far.
        /// </summary>
        public string Output
        {
            get { lock (_output) { return _output.ToString(); } }
        }

        public void Dispose()
        {
            _service.Kill();
            _service.WaitForExit();
        }
    }

    /// <summary>
    /// Tests that each get a new temporary folder, deleted after them.
    /// </summary>
    public abstract class FolderTests : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "integration-test-" + Guid.NewGuid().ToString("N"));

        protected FolderTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Tests that run the program against the stand-in service.
    /// </summary>
    public abstract class ServiceTests : FolderTests
    {
        protected readonly ServiceFixture Service;

        protected ServiceTests(ServiceFixture service)
        {
            Service = service;
        }
    }

    [CollectionDefinition("Stand-in service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
