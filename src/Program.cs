/*
 * Entry point of the console tool. It parses the command-line arguments, reads the Command
 * argument and checks it against the two known commands. It then runs either an import of invitees
 * or an export of responses. The chosen command object is built, given the parsed arguments
 * through Init, and then run with Process. Any exception is logged and turns into exit code 1;
 * otherwise the exit code is 0.
 */
using System;
using ComLib.Arguments;
using ComLib.LexArgs;
using System.Configuration;
using ComLib.Subs;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;
using static IntegrationUtility.Util;

namespace IntegrationUtility
{
    /*
    Explicit NuGet-inclusion:
        CommonLibrary
        NPOI
        CsvHelper

    Other NuGets depending on explicit inclusion of above NuGets:
        ModularSoftware.Oss.SubstitutionProvider
        ModularSoftware.Oss.LexArgs
        ModularSoftware.Oss.Arguments

    NuGet-packages, no dependencies:
        EPPlus
        Ude.NetStandard
    */

    class Program
    {
        private static int Main(string[] rawArgs)
        {
            try
            {
                // comlib used arguments-parser. Here's the init of the arguments-parser. This must be done first
                Args.InitServices(textargs => {
                        return LexArgs.ParseList(textargs); },
                    arg => Substitutor.Substitute(arg));

                // Named arguments are parsed with "-" as prefix and ":" as separator, for example
                // -Command:exportresponses.
                Args argsParsed = Args.Parse(rawArgs, "-", ":").Item;

                // GetStringArgument falls back to the app.config setting with the same key and
                // returns "" when neither source has it, so this empty check covers both cases.
                string mode = GetStringArgument(argsParsed, "Command");
                if (string.IsNullOrEmpty(mode))
                {
                    throw new ArgumentException("Command not specified.");
                }

                // The ToLower comparison makes the command case-insensitive, so "ExportResponses"
                // is accepted.
                if (mode.ToLower() != "importinvitees" && mode.ToLower() != "exportresponses")
                {
                    throw new ArgumentException("Unrecognized command: " + mode);
                }

                // Remote certificate verification follows the platform's standard policy check
                if (ConfigurationManager.AppSettings["disablesslcheck"] == "true")
                {
                    ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(
                            delegate (object se, X509Certificate cert, X509Chain chain, SslPolicyErrors sslerror) { return sslerror == SslPolicyErrors.None; });
                }

                switch (mode.ToLower())
                {
                    case "importinvitees":
                        ImportCommand importCommand = new ImportCommand();
                        // Init receives the parsed arguments and must run before Process.
                        importCommand.Init(argsParsed);
                        importCommand.Process();
                        break;
                    case "exportresponses":
                        ExportCommand exportCommand = new ExportCommand();
                        exportCommand.Init(argsParsed);
                        exportCommand.Process();
                        break;
                }
            }
            catch (Exception ex)
            {
                // For ArgumentException, LogException prints only the message even with verbose
                // logging, so a bad or missing command gives a short error line.
                LogException(ex);
                return 1;
            }
            return 0;
        }
    }
}
