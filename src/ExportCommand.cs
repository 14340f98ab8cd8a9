/*
 * Exports a quest's responses to a local file. Init turns command-line arguments into a date
 * window, an export format, a data format and an output location. Process asks the service for a
 * report export, downloads the file from the returned link and can rewrite a CSV result as UTF-16.
 * Init must run before Process, because Process reads the properties Init fills and the Client and
 * QuestInfo it builds. A date of DateTime.MinValue means "no bound" and is left out of the filter.
 */
using ComLib.Arguments;
using System;
using System.IO;
using System.Net;
using System.Text;

using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace IntegrationUtility
{
    public class ExportCommand : BaseCommand
    {
        /// <summary>
        /// Built at the end of Init from the base QuestId and SecurityLock and passed to the export
        /// request.
        /// </summary>
        public IntegrationUtility.ESSAPI.QuestInfo QuestInfo { get; set; }
        public string ExportFormat { get; set; }
        public string DataFormat { get; set; }
        public string ExportFile { get; set; }
        public string ExportDelimiter { get; set; }
        public string ExportDirectory { get; set; }

        /// <summary>
        /// DateTime.MinValue marks an absent bound; Process sends only bounds that differ from it.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        /// <summary>
        /// Day offsets back from today. The sign is ignored, so both 7 and -7 mean seven days
        /// before today.
        /// </summary>
        public int FromNDaysAgo { get; set; }
        public int ToNDaysAgo { get; set; }

        public bool IncludeEmailOrPhone { get; set; }
        public bool SplitMultiSelectAnswer { get; set; }
        public bool DisplayOtherFreeText { get; set; }
        /// <summary>
        /// Only "unicode", in any case, has an effect, and only when the export type is CSV.
        /// </summary>
        public string ExportCsvEncoding { get; set; }

        /// <summary>
        /// Runs the base validation first, so QuestId and SecurityLock are set before QuestInfo is
        /// built at the end.
        /// </summary>
        public void Init(ComLib.Arguments.Args args)
        {
            base.Init(args);
            ExportFormat = Util.GetStringArgument(args, "ExportFormat");
            ExportDelimiter = Util.GetStringArgument(args, "ExportDelimiter");
            DataFormat = Util.GetStringArgument(args, "DataFormat");

            ExportFile = Util.GetStringArgument(args, "ExportFile");
            ExportDirectory = Util.GetStringArgument(args, "ExportDirectory");

            IncludeEmailOrPhone = Util.GetBoolArgument(args, "IncludeEmailOrPhone", false);
            SplitMultiSelectAnswer = Util.GetBoolArgument(args, "SplitMultiSelectAnswer", false);
            DisplayOtherFreeText = Util.GetBoolArgument(args, "DisplayOtherFreeText", true);
            ExportCsvEncoding = Util.GetStringArgument(args, "ExportCsvEncoding");

            string strFromNDaysAgoParam = "FromNDaysAgo";
            // FromNDaysAgo takes precedence over FromDate when both are given.
            if (Util.HasArgument(args, strFromNDaysAgoParam))
            {
                FromNDaysAgo = Util.GetIntegerArgument(args, strFromNDaysAgoParam);
                // int.MinValue is treated as an unparseable value. Resetting it to 0 also keeps
                // Math.Abs below from throwing OverflowException, since int.MinValue has no
                // positive counterpart.
                if (FromNDaysAgo == int.MinValue)
                {
                    Util.LogMessage(strFromNDaysAgoParam + string.Format(" has an invalid integer value={0}. Defaulting to 0.", Util.RawArgumentValue(args, strFromNDaysAgoParam)));
                    FromNDaysAgo = 0;
                }
                // DateTime.Today carries time 00:00, so FromNDaysAgo=3 gives midnight three days
                // before today.
                FromDate = DateTime.Today.AddDays(-Math.Abs(FromNDaysAgo));
            }
            else
            {
                // Without either argument there is no lower bound.
                FromDate = Util.HasArgument(args, "FromDate") ? Util.GetDateArgument(args, "FromDate") : DateTime.MinValue;
            }

            string strToNDaysAgoParam = "ToNDaysAgo";
            if (Util.HasArgument(args, strToNDaysAgoParam))
            {
                ToNDaysAgo = Util.GetIntegerArgument(args, strToNDaysAgoParam);
                // Same fallback as for FromNDaysAgo; 0 gives today at midnight.
                if (ToNDaysAgo == int.MinValue)
                {
                    Util.LogMessage(strToNDaysAgoParam + string.Format(" has an invalid integer value = {0}. Defaulting value to 0.", Util.RawArgumentValue(args, strToNDaysAgoParam)));
                    ToNDaysAgo = 0;
                }
                ToDate = DateTime.Today.AddDays(-Math.Abs(ToNDaysAgo));
            }
            else
            {
                // Without either argument there is no upper bound.
                ToDate = Util.HasArgument(args, "ToDate") ? Util.GetDateArgument(args, "ToDate") : DateTime.MinValue;
            }


            // The format is inferred from the ExportFile extension only when ExportFormat was not
            // given. "Report.CSV" yields "csv", while "report.xlsx" is not in the list and falls
            // to the xls default below.
            if (string.IsNullOrEmpty(ExportFormat) && !string.IsNullOrEmpty(ExportFile))
            {
                FileInfo exportFile = new FileInfo(ExportFile);
                string strFileExtension = exportFile.Extension;
                if (!string.IsNullOrEmpty(strFileExtension))
                {
                    string strFileExtensionInLowerCase = strFileExtension.ToLower().TrimStart('.');
                    if (strFileExtensionInLowerCase == "xls" || strFileExtensionInLowerCase == "csv" || strFileExtensionInLowerCase == "spss")
                    {
                        ExportFormat = strFileExtensionInLowerCase;
                    }
                }
            }
            if (string.IsNullOrEmpty(ExportFormat))
            {
                Util.LogVerboseMessage("Could not find valid export extension. Defaulting to xls");
                ExportFormat = "xls";
            }

            // The default directory is used both for bare ExportFile names and for generated file
            // names in Process.
            if (string.IsNullOrEmpty(ExportDirectory))
            {
                ExportDirectory = Util.GetCurrentDirectory();
                Util.LogVerboseMessage("Setting ExportDirectory to default value=" + ExportDirectory);
            }

            QuestInfo = new IntegrationUtility.ESSAPI.QuestInfo();
            QuestInfo.QuestId = QuestId;
            QuestInfo.SecurityLock = SecurityLock;
        }

        /// <summary>
        /// Builds the filter and settings, requests an export link from the service and downloads
        /// the file. It throws before any service call if the target directory does not exist.
        /// </summary>
        public void Process()
        {
            // Create a report export filter. This filter will be provided to backend when calling export function.
            IntegrationUtility.ESSAPI.ResponseFilter exportFilter = new IntegrationUtility.ESSAPI.ResponseFilter();
            if (FromDate != DateTime.MinValue)
            {
                // Bounds are sent as text with a 24-hour clock and milliseconds; a midnight bound
                // ends in "00:00:00.000".
                exportFilter.FromDate = FromDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
            }
            if (ToDate != DateTime.MinValue)
            {
                exportFilter.ToDate = ToDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
            }

            // Setting export type and filename
            string exportFileExtension = "xlsx";
            IntegrationUtility.ESSAPI.ExportType exportType = IntegrationUtility.ESSAPI.ExportType.XLS;
            if (string.Equals(ExportFormat, "xls", StringComparison.InvariantCultureIgnoreCase))
            {
                exportType = IntegrationUtility.ESSAPI.ExportType.XLS;
                exportFileExtension = "xlsx";
            }
            else if (string.Equals(ExportFormat, "csv", StringComparison.InvariantCultureIgnoreCase))
            {
                exportType = IntegrationUtility.ESSAPI.ExportType.CSV;
                // The delimiter is resolved here only to choose the extension; a tab gives .txt,
                // and any other separator or the "," default gives .csv.
                string delimiterForFileExtension = Util.DelimiterConfigSettingToDelimiter(ExportDelimiter, ",");
                if (delimiterForFileExtension == "\t")
                {
                    exportFileExtension = "txt"; // .tsv not supported by any windows application
                }
                else
                {
                    exportFileExtension = "csv";
                }
            }
            else if (string.Equals(ExportFormat, "spss", StringComparison.InvariantCultureIgnoreCase))
            {
                exportType = IntegrationUtility.ESSAPI.ExportType.SPSS;
                exportFileExtension = "sav";
            }

            // An explicit ExportFile keeps its own name and extension, and is joined to
            // ExportDirectory only when it has no directory part. Otherwise a name is generated:
            // QuestId 42 at 14:05 gives "Responses42_" plus the date, "T14-05" and the chosen
            // extension.
            string fileNamePath = "";
            if (!string.IsNullOrEmpty(ExportFile))
            {
                fileNamePath = ExportFile;
                if (string.IsNullOrEmpty(Path.GetDirectoryName(fileNamePath)))
                {
                    Util.LogVerboseMessage("Not specifying directory for the file name. Will use the value in the parameter '-ExportDirectory' for the directory. If not specified by you this will have a default value, the working directory.");
                    if (!string.IsNullOrEmpty(ExportDirectory))
                    {
                        fileNamePath = Path.Combine(ExportDirectory, fileNamePath); // then we use the directory
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(ExportDirectory))
                {
                    fileNamePath = Path.Combine(ExportDirectory, "Responses" + QuestId.ToString() + "_" + DateTime.Now.ToString("yyyy-MM-ddTHH-mm") + "." + exportFileExtension);
                }
            }

            // Directories are never created here; a missing one stops the export before the
            // service is called.
            if (!Directory.Exists(Path.GetDirectoryName(fileNamePath)))
            {
                throw new Exception("Export path does not exists. You need to precreate the directories used in the Export Path.\n  Export Path:" + Path.GetDirectoryName(fileNamePath));
            }

            // Setting ExportRawDataValue
            IntegrationUtility.ESSAPI.ExportRawDataValue exportDataFormat = IntegrationUtility.ESSAPI.ExportRawDataValue.Numeric;
            if (!string.IsNullOrEmpty(DataFormat))
            {
                if (string.Equals(DataFormat, "Text", StringComparison.InvariantCultureIgnoreCase))
                {
                    exportDataFormat = IntegrationUtility.ESSAPI.ExportRawDataValue.Text;
                }
                else if (string.Equals(DataFormat, "Numeric", StringComparison.InvariantCultureIgnoreCase))
                {
                    exportDataFormat = IntegrationUtility.ESSAPI.ExportRawDataValue.Numeric;
                }
                else if (string.Equals(DataFormat, "Weight", StringComparison.InvariantCultureIgnoreCase))
                {
                    exportDataFormat = IntegrationUtility.ESSAPI.ExportRawDataValue.Weight;
                }
            }

            // The same resolution as above, with "," as the default, is sent as the CSV separator
            // whatever the export type.
            string exportSeparator = Util.DelimiterConfigSettingToDelimiter(ExportDelimiter, ",");

            Util.LogMessage("Exporting responses for QuestId: " + QuestId.ToString() + ", export file: " + fileNamePath);
            if (Util.VerboseLogging)
            {
                // Only filter fields that hold a value are appended after the fixed settings.
                string logStr = string.Format("  SplitMultiSelectAnswer: {0}\n  IncludeEmailOrPhone: {1}\n  ExportDelimiter: {2}\n  DataFormat: {3}\n  ExportFormat: {4}\n DisplayOtherFreeText: {5}", SplitMultiSelectAnswer.ToString(), IncludeEmailOrPhone.ToString(), exportSeparator, exportDataFormat, exportType.ToString(), DisplayOtherFreeText.ToString());
                if (!string.IsNullOrEmpty(exportFilter.FromDate))
                {
                    logStr += "\n  FromDate: " + exportFilter.FromDate;
                }
                if (!string.IsNullOrEmpty(exportFilter.ToDate))
                {
                    logStr += "\n  ToDate: " + exportFilter.ToDate;
                }
                if (!string.IsNullOrEmpty(exportFilter.MailAdress))
                {
                    logStr += "\n  MailAddress: " + exportFilter.MailAdress;
                }
                if (exportFilter.LastNDays != 0)
                {
                    logStr += "\n  LastNDays: " + exportFilter.LastNDays.ToString();
                }
                if (exportFilter.ContactId != 0)
                {
                    logStr += "\n  ContactId: " + exportFilter.ContactId.ToString();
                }
                Util.LogVerboseMessage(logStr);
            }

            IntegrationUtility.ESSAPI.ReportExportSettings settings = new IntegrationUtility.ESSAPI.ReportExportSettings
            {
                CsvFieldSeparator = exportSeparator,
                IncludeEmailOrPhone = IncludeEmailOrPhone,
                SplitMultiSelectAnswer = SplitMultiSelectAnswer,
                DisplayOtherFreeText = DisplayOtherFreeText,
                RawDataValue = exportDataFormat,
                ExportType = exportType
            };

            // The service returns a link rather than the data; DownloadFile then writes the
            // response to fileNamePath, replacing any existing file there.
            IntegrationUtility.ESSAPI.ReportExportInfo reportExport = Client.ServiceClient.GetReportExport(Client.UserInfo, QuestInfo, exportFilter, settings);
            Util.LogVerboseMessage("Got the url for downloading the export report. " + reportExport.Link + "\nStarting Downloading the export...");

            using (WebClient wc = new WebClient())
            {
                wc.DownloadFile(reportExport.Link, fileNamePath);
            }
            Util.LogVerboseMessage("Downloaded and saved the export as " + fileNamePath);

            //Check if writing out export as unicode CSV requested we need to rewrite the file
            if (!string.IsNullOrEmpty(ExportCsvEncoding) &&
                ExportCsvEncoding.ToLower() == "unicode" &&
                exportType == IntegrationUtility.ESSAPI.ExportType.CSV)
            {
                // The downloaded file is kept beside the result with an _utf8 suffix, replacing an
                // earlier one, and reread line by line into UTF-16; line endings become the writer
                // default.
                string sTempFile = fileNamePath + "_utf8";
                File.Delete(sTempFile);
                File.Move(fileNamePath, sTempFile);
                // Encoding.Unicode is UTF-16 little-endian, and the writer starts the new file
                // with its byte-order mark.
                using (StreamWriter sw = new StreamWriter(fileNamePath, false, Encoding.Unicode))
                {
                    // File.ReadLines streams the saved copy one line at a time instead of loading
                    // it whole.
                    foreach (string line in File.ReadLines(sTempFile))
                    {
                        sw.WriteLine(line);
                    }
                }
            }
        }
    }
}
