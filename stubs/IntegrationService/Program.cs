// Stand-in for the survey service: hosts the integration API that src/ESSAPI names with a WCF
// ServiceHost, and serves the exports it writes for download, until it is stopped.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.ServiceModel;
using IntegrationUtility.ESSAPI;

namespace IntegrationService
{
    class Program
    {
        static void Main()
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            ServiceData data = ServiceData.Load(Path.Combine(baseDirectory, ConfigurationManager.AppSettings["DataFile"]));
            string serviceAddress = ConfigurationManager.AppSettings["ServiceAddress"];
            string downloadAddress = ConfigurationManager.AppSettings["DownloadAddress"];
            string exportDirectory = Path.Combine(baseDirectory, "Exports");
            Directory.CreateDirectory(exportDirectory);

            ServiceHost host = new ServiceHost(new IntegrationService(data, exportDirectory, downloadAddress));
            host.AddServiceEndpoint(typeof(IQuestBackIntegrationLibrary), new BasicHttpBinding { MaxReceivedMessageSize = 10485760 }, serviceAddress);
            host.Open();

            HttpListener downloads = new HttpListener();
            downloads.Prefixes.Add(downloadAddress);
            downloads.Start();
            Console.WriteLine("Integration service listening at {0}, exports at {1}", serviceAddress, downloadAddress);

            while (true)
            {
                HttpListenerContext context = downloads.GetContext();
                string file = Path.Combine(exportDirectory, Path.GetFileName(context.Request.Url.AbsolutePath));
                if (File.Exists(file))
                {
                    byte[] content = File.ReadAllBytes(file);
                    context.Response.OutputStream.Write(content, 0, content.Length);
                    Console.WriteLine("Served export {0}", Path.GetFileName(file));
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }
    }
}
