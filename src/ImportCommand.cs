/*
 * Imports invitees into a quest from spreadsheet or delimited text files. Process handles either
 * one ImportFile or each supported file in ImportDirectory; each file is parsed into a DataTable,
 * checked for an email or SMS column, and sent to the service one row per AddRespondentsData call.
 * Columns are matched case-insensitively against the quest's respondent data fields, fetched once
 * per file, and unmatched columns are logged and dropped. A file that is processed without an
 * exception is then moved to TransferDirectory, or deleted when none is set. Init must run before
 * Process.
 */
using ComLib;
using ComLib.Arguments;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;

namespace IntegrationUtility
{
    public class ImportCommand : BaseCommand
    {
        /// <summary>
        /// Built at the end of Init from the base QuestId and SecurityLock and passed to every
        /// service call.
        /// </summary>
        public IntegrationUtility.ESSAPI.QuestInfo QuestInfo { get; set; }
        public string ImportFile { get; set; }
        public string ImportDelimiter { get; set; }
        public string ImportDirectory { get; set; }
        public bool AllowDuplicates { get; set; }
        public int MaxImportBatchSize { get; set; }
        public string DistributionPrioritization { get; set; }
        /// <summary>
        /// Given a trailing "/" in Init and required to exist at that point.
        /// </summary>
        public string TransferDirectory { get; set; }
        /// <summary>
        /// Header names looked up case-insensitively in each import file; they default to "Email"
        /// and "SMS" and are also dropped from the quest's field list.
        /// </summary>
        public string EmailColumnName;
        public string SmsColumnName;
        /// <summary>
        /// Sent as AddAsInvitee on every row; defaults to true.
        /// </summary>
        public bool SendEmail { get; set; }

        /// <summary>
        /// Files whose names start with this prefix are skipped by directory processing, so a file
        /// that failed to transfer is not imported again.
        /// </summary>
        public const string PrefixFailedToMoveFile = "FAILED TO TRANSFER";
        /// <summary>
        /// Calls the base Init first. DistributionPrioritization defaults to "Email", and any value
        /// other than email or sms in any case is rejected; an accepted value is passed on as
        /// written, so "SMS" stays "SMS".
        /// </summary>
        public void Init(ComLib.Arguments.Args pArgs)
        {
            base.Init(pArgs);
            SendEmail = Util.GetBoolArgument(pArgs, "SendEmail", true);

            ImportFile = Util.GetStringArgument(pArgs, "ImportFile");
            ImportDelimiter = Util.GetStringArgument(pArgs, "ImportDelimiter");
            ImportDirectory = Util.GetStringArgument(pArgs, "ImportDirectory");
            DistributionPrioritization = Util.GetStringArgument(pArgs, "DistributionPrioritization");
            if (string.IsNullOrEmpty(DistributionPrioritization))
            {
                DistributionPrioritization = "Email";
            }

            if (!string.Equals(DistributionPrioritization, "sms", StringComparison.InvariantCultureIgnoreCase) &&
                !string.Equals(DistributionPrioritization, "email", StringComparison.InvariantCultureIgnoreCase))
            {
                throw new ArgumentException("Invalid DistributionPrioritization.  Invalid value '" + DistributionPrioritization + "'. Supported values: Email, Sms");
            }

            // Email column name - default "Email"
            EmailColumnName = Util.GetStringArgument(pArgs, "Email");
            if (string.IsNullOrEmpty(EmailColumnName))
            {
                EmailColumnName = "Email";
            }
            SmsColumnName = Util.GetStringArgument(pArgs, "SMS");
            if (string.IsNullOrEmpty(SmsColumnName))
            {
                SmsColumnName = "SMS";
            }

            TransferDirectory = Util.GetStringArgument(pArgs, "TransferDirectory");
            if (!string.IsNullOrEmpty(TransferDirectory))
            {
                // The separator is appended before the existence check; the same string is later
                // used with Path.Combine.
                if (!TransferDirectory.EndsWith(@"/"))
                {
                    TransferDirectory += @"/";
                }
                if (!Directory.Exists(TransferDirectory))
                {
                    throw new ArgumentException("Cannot find TransferDirectory. " + TransferDirectory);
                }
            }

            AllowDuplicates = Util.GetBoolArgument(pArgs, "AllowDuplicates", false);
            QuestInfo = new IntegrationUtility.ESSAPI.QuestInfo();
            QuestInfo.QuestId = QuestId;
            QuestInfo.SecurityLock = SecurityLock;
        }

        /// <summary>
        /// ImportFile wins when both are set; when neither is set nothing is imported.
        /// </summary>
        public void Process()
        {
            if (!string.IsNullOrEmpty(ImportFile))
            {
                ProcessImportFile(ImportFile);
            }
            else if (!string.IsNullOrEmpty(ImportDirectory))
            {
                ProcessImportDirectory();
            }
        }

        /// <summary>
        /// Only top-level files are read. Each file gets its own try block, so an exception is
        /// logged and the loop moves on; that file stays in place because moving or deleting
        /// happens only at the end of ProcessImportFile.
        /// </summary>
        public void ProcessImportDirectory()
        {
            if (!Directory.Exists(ImportDirectory))
            {
                throw new ArgumentException("Cannot find ImportDirectory. " + ImportDirectory);
            }
            Util.LogMessage("Importing invitees from directory: " + ImportDirectory);

            string[] importfiles = Directory.GetFiles(ImportDirectory);
            if (!importfiles.Any())
            {
                Util.LogMessage("Did not find any files in the import directory.");
            }
            else
            {
                foreach (string filename in importfiles)
                {
                    try
                    {
                        var fileInfo = new FileInfo(filename);

                        if (fileInfo.Name.StartsWith(PrefixFailedToMoveFile))
                        {
                            Util.LogVerboseMessage("Skipping file because of filename. Filename:" + filename);
                            continue;
                        }

                        string fileExtension = fileInfo.Extension;

                        if (!string.IsNullOrEmpty(fileExtension))
                        {
                            fileExtension = fileExtension.ToLower();
                            // This list mirrors the switch in ProcessImportFile; files with other
                            // extensions are left untouched.
                            if ((fileExtension == ".xls") || (fileExtension == ".xlsx") || (fileExtension == ".xlsm")
                                || (fileExtension == ".csv") || (fileExtension == ".txt")
                            )
                            {
                                ProcessImportFile(filename);
                            }
                            else
                            {
                                Util.LogVerboseMessage("Ignoring file, wrong extension. Filename:" + filename);
                            }
                        }
                        else
                        {
                            Util.LogVerboseMessage("Ignoring file, missing extension. Filename:" + filename);
                        }
                    }
                    catch (Exception ex)
                    {
                        Util.LogException(ex);
                    }
                }
            }
        }


        /// <summary>
        /// A missing or unknown extension throws before the file is parsed, moved or deleted.
        /// </summary>
        public void ProcessImportFile(string pFullFileName)
        {
            //
            // Check ImportDirectory and ImportFile parameters
            //
            var fileInfo = new FileInfo(pFullFileName);
            string fileExtension = fileInfo.Extension;

            // Check if extension is missing
            if (string.IsNullOrEmpty(fileExtension))
            {
                throw new ArgumentException("File extension missing for file \"" + pFullFileName + "\". Supported file formats are .csv, .xls and .xlsx");
            }
            Util.LogVerboseMessage("Reading file :" + pFullFileName);

            // Parse the file into a data table
            DataTable importTable = null;

            switch (fileExtension.ToLower())
            {
                case ".xls":
                    importTable = Util.ParseXls(pFullFileName);
                    break;
                case ".xlsx":
                case ".xlsm":
                    importTable = Util.ParseXlsx(pFullFileName);
                    break;
                case ".csv":
                    // CSV files default to ";" and .txt files to a tab; a configured
                    // ImportDelimiter overrides both.
                    string importDelimiter = Util.DelimiterConfigSettingToDelimiter(ImportDelimiter, @";");
                    importTable = Util.ParseCsv(pFullFileName, importDelimiter);
                    break;
                case ".txt":
                    string tsvDelimiter = Util.DelimiterConfigSettingToDelimiter(ImportDelimiter, "\t"); // we assume we receive a tsv file
                    importTable = Util.ParseCsv(pFullFileName, tsvDelimiter);
                    break;

                // Unrecognized file format
                default:
                    throw new ArgumentException("Unrecognized file format for file \"" + pFullFileName + "\". Supported file formats are .csv, .xls and .xlsx");
            }

            // When parsing returns null, the import is skipped but the file is still moved or
            // deleted below.
            if (importTable != null)
            {
                Util.LogMessage("Importing invitees from file: " + pFullFileName);

                // Check if the file contains email or SMS columns
                bool fileContainsEmailOrSmsColumn = false;
                // Both sides are lowercased, so "EMAIL" matches the default "Email".
                foreach (DataColumn column in importTable.Columns)
                {
                    if (column.ColumnName.ToLower() == EmailColumnName.ToLower() || column.ColumnName.ToLower() == SmsColumnName.ToLower())
                    {
                        fileContainsEmailOrSmsColumn = true;
                        break;
                    }
                }

                // Throwing here leaves the file in place, because the move or delete below is
                // never reached.
                if (fileContainsEmailOrSmsColumn == false)
                {
                    throw new ArgumentException("Mandatory column " + EmailColumnName + " (or " + SmsColumnName + ") could not be found in file: " + pFullFileName);
                }

                // Import the Table
                ImportTable(importTable);
            }

            // Rename/Move the file
            if (!string.IsNullOrEmpty(TransferDirectory))
            {
                // An existing destination is removed first because File.Move throws IOException
                // when the target file already exists.
                string destinationFileName = Path.Combine(TransferDirectory, fileInfo.Name);
                if (File.Exists(destinationFileName))
                {
                    File.Delete(destinationFileName);
                }
                try
                {
                    File.Move(pFullFileName, destinationFileName);
                }
                catch (IOException ioex)
                {
                    Util.LogException(ioex);

                    // The new name keeps the file in its own directory, with the prefix, a local
                    // timestamp and the original name; dots in the time part keep colons out of
                    // the file name. If this rename also fails, its exception propagates.
                    string failedFileName =
                        $"{PrefixFailedToMoveFile} {DateTime.Now:yyyy-MM-dd HH.mm} " + fileInfo.Name;

                    File.Move(pFullFileName, Path.Combine(fileInfo.DirectoryName, failedFileName));
                    Util.LogMessage(
                        "Failed to transfer the file to the transfer directory(" + TransferDirectory +
                        "). Reason might be that the transfer directory is deleted or that we have no access to it.");
                }
            }
            else
            {
                // With no TransferDirectory, the imported source file is deleted.
                File.Delete(pFullFileName);
            }
        }

        /// <summary>
        /// Requests respondent data with page number and size 0 and ";" as the separator, treats
        /// the first returned string as the list of field names, and drops ContactId, InvitationId,
        /// Language and the configured email and SMS names, all case-insensitively. An empty
        /// response yields an empty list, which leaves every ordinary column unmatched.
        /// </summary>
        private List<string> GetRespondentDataFieldNames()
        {
            // Get available respondent data fields
            IntegrationUtility.ESSAPI.Paging paging = new IntegrationUtility.ESSAPI.Paging();
            paging.PageNo = 0;
            paging.PageSize = 0;
            List<string> respDataFieldNames = new List<string>();
            IntegrationUtility.ESSAPI.RespondentList respondentsData = Client.ServiceClient.GetRespondentsData(Client.UserInfo, QuestInfo, ";", paging);
            if (respondentsData.RespondentData.Length >= 1)
            {
                string[] fieldNamesArray = respondentsData.RespondentData[0].Split(';');
                foreach (string fieldName in fieldNamesArray)
                {
                    if (
                        !string.Equals(fieldName, "ContactId", StringComparison.InvariantCultureIgnoreCase) &&
                        !string.Equals(fieldName, "InvitationId", StringComparison.InvariantCultureIgnoreCase) &&
                        !string.Equals(fieldName, SmsColumnName, StringComparison.InvariantCultureIgnoreCase) &&
                        !string.Equals(fieldName, EmailColumnName, StringComparison.InvariantCultureIgnoreCase) &&
                        !string.Equals(fieldName, "Language", StringComparison.InvariantCultureIgnoreCase)
                    )
                    {
                        respDataFieldNames.Add(fieldName);
                    }
                }
            }
            return respDataFieldNames;
        }

        /// <summary>
        /// Sends each row of pTable as one respondent and logs totals. Failures of single rows are
        /// counted and logged; a failure to read the field names, or a duplicate header, propagates
        /// instead.
        /// </summary>
        private void ImportTable(DataTable pTable)
        {
            // Get available respondent data fields
            List<string> respDataFieldNames = new List<string>();
            try
            {
                // Throws exception if invalid quest state
                respDataFieldNames = GetRespondentDataFieldNames();
            }
            catch (Exception)
            {
                // The wait happens only before the second attempt; if that attempt also throws,
                // the exception leaves ImportTable and the file is not moved.
                Thread.Sleep(10000);
                // Another exception is normal once in a while - QB backend change quest state and that can not happen parallell with API calls. So we try it twice
                respDataFieldNames = GetRespondentDataFieldNames();
            }

            // Function to match column names in the data file to respondent data field names in quest
            Dictionary<string, int> matchedColumnHeaders = new Dictionary<string, int>();

            // Find Email/Sms/Language column index(if any)
            int emailColumnIndex = -1;
            int smsColumnIndex = -1;
            int languageColumnIndex = -1;
            // The comparisons ignore case, so the lowercasing does not change the result. If two
            // headers match the email name, the later index wins and the earlier column is neither
            // sent nor reported as unmatched.
            for (int columnIdx = 0; columnIdx < pTable.Columns.Count; ++columnIdx)
            {
                string columnName = pTable.Columns[columnIdx].ColumnName.ToLower();
                
                if (string.Equals(columnName, EmailColumnName, StringComparison.InvariantCultureIgnoreCase))
                {
                    emailColumnIndex = columnIdx;
                }
                else if (string.Equals(columnName, "language", StringComparison.InvariantCultureIgnoreCase))
                {
                    languageColumnIndex = columnIdx;
                }
                else if (string.Equals(columnName, SmsColumnName, StringComparison.InvariantCultureIgnoreCase))
                {
                    smsColumnIndex = columnIdx;
                }
            }

            // find matching columns
            List<string> unmatchedColumnHeaders = new List<string>();
            // Special columns are skipped here; they are sent through their own headers or, for
            // language, as languageId.
            for (int index = 0; index < pTable.Columns.Count; ++index)
            {
                if (index == emailColumnIndex || index == languageColumnIndex || index == smsColumnIndex)
                {
                    continue;
                }

                DataColumn columnHeader = pTable.Columns[index];
                string lColumnKey = columnHeader.ColumnName.ToLower();

                // Check if the column header matches quest respondent data name
                if (respDataFieldNames.Exists(o => o.ToLower() == lColumnKey))
                {
                    // Two matching headers that differ only in case, such as "Region" and
                    // "region", stop the whole file; unmatched duplicates are only reported.
                    if (matchedColumnHeaders.ContainsKey(lColumnKey))
                    {
                        throw new Exception("Duplicate column header found. Column name: " + columnHeader.ColumnName);
                    }
                    matchedColumnHeaders.Add(lColumnKey, index);
                }
                else
                {
                    unmatchedColumnHeaders.Add(lColumnKey);
                }
            }


            // Warning: missing data fields
            if (unmatchedColumnHeaders.Any())
            {
                // Adds a plural "s" when more than one header is unmatched.
                string endingS = unmatchedColumnHeaders.Count > 1 ? "s" : "";
                Util.LogMessage("\nWARNING: Found Column header" + endingS + " " +  unmatchedColumnHeaders.JoinDelimited(", ", h => "'" + h + "'") + " that does not correspond with any respondent data fields in the quest. \nData in these columns will be ignored during import.\n");
            }

            // Turns language text into the id sent with each row; rows stay at 0 when the file has
            // no language column.
            LanguageSet languageSet = new LanguageSet();
            int countOfAddedRows = 0;
            int countOfIgnoredRows = 0;
            int countOfFailedRows = 0;

            if (pTable.Rows.Count > 0)
            {
                // Values are joined with "||" in the same order as the headers: email, SMS, then
                // matched columns in dictionary order. A row with email e1 and Region North gives
                // "e1||North". DBNull cells become empty text through ToString.
                foreach (DataRow currentRow in pTable.Rows)
                {
                    // Read row content into a new string array
                    object[] itemArray = currentRow.ItemArray;

                    IntegrationUtility.ESSAPI.RespondentsData respData = new IntegrationUtility.ESSAPI.RespondentsData();
                    respData.DistributionPrioritization = DistributionPrioritization;
                    respData.AddAsInvitee = SendEmail;
                    respData.AllowDuplicate = AllowDuplicates;

                    respData.Delimiter = "||";
                    int languageId = 0;
                    List<string> currentRespDataStrParts = new List<string>();
                    List<IntegrationUtility.ESSAPI.RespondentDataHeader> RespondentDataHeaders = new List<IntegrationUtility.ESSAPI.RespondentDataHeader>();

                    // add email
                    if (emailColumnIndex >= 0)
                    {
                        RespondentDataHeaders.Add(new IntegrationUtility.ESSAPI.RespondentDataHeader
                        {
                            IsEmailField = true,
                            Title = EmailColumnName,
                            Type = IntegrationUtility.ESSAPI.RespondentHeaderType.Text
                        });
                        object emailValueObj = itemArray[emailColumnIndex];
                        currentRespDataStrParts.Add((emailValueObj != null) ? emailValueObj.ToString() : "");
                    }

                    // add sms
                    if (smsColumnIndex >= 0)
                    {
                        RespondentDataHeaders.Add(new IntegrationUtility.ESSAPI.RespondentDataHeader()
                        {
                            IsSmsField = true,
                            Title = SmsColumnName,
                            Type = IntegrationUtility.ESSAPI.RespondentHeaderType.Text
                        });
                        object smsValueObj = itemArray[smsColumnIndex];
                        currentRespDataStrParts.Add((smsValueObj != null) ? smsValueObj.ToString() : "");
                    }

                    // add language
                    if (languageColumnIndex >= 0)
                    {
                        object languageValueObj = itemArray[languageColumnIndex];
                        string languageValue = (languageValueObj != null) ? languageValueObj.ToString() : "";
                        languageId = languageSet.GetLanguageId(languageValue);
                    }

                    // add the matching columns
                    foreach (string columnFieldName in matchedColumnHeaders.Keys)
                    {
                        RespondentDataHeaders.Add(new IntegrationUtility.ESSAPI.RespondentDataHeader
                        {
                            Title = columnFieldName,
                            Type = IntegrationUtility.ESSAPI.RespondentHeaderType.Text
                        });

                        object fieldValueObj = itemArray[matchedColumnHeaders[columnFieldName]];
                        currentRespDataStrParts.Add((fieldValueObj != null) ? fieldValueObj.ToString() : "");
                    }

                    // construct the delimited row data string
                    respData.RespondentData = new string[1];
                    respData.RespondentData[0] = string.Join(respData.Delimiter, currentRespDataStrParts.ToArray());

                    // construct the respondent data header
                    respData.RespondentDataHeader = RespondentDataHeaders.ToArray();

                    try
                    {
                        string returnMsg = "";
                        // A reply starting with "added 0 ", in any case, counts the row as
                        // ignored; any other reply counts it as added.
                        if (Client.ServiceClient.AddRespondentsData(Client.UserInfo, QuestInfo, respData, languageId).ToLower().StartsWith("added 0 "))
                        {
                            ++countOfIgnoredRows;
                            returnMsg = "Ignored: ";
                        }
                        else
                        {
                            ++countOfAddedRows;
                            returnMsg = "Added: ";
                        }
                        Util.LogVerboseMessage(returnMsg + GetRespondentDataAsString(respData));
                    }
                    catch (Exception ex)
                    {
                        // A failing row is counted and logged, and the loop continues with the
                        // next row.
                        ++countOfFailedRows;
                        if (respData?.RespondentData != null && respData.RespondentData.Any())
                        {
                            Util.LogMessage("ERROR:" + respData.RespondentData[0]);
                        }
                        else
                        {
                            Util.LogMessage("ERROR: No data for the respondent");
                        }
                        if (Util.VerboseLogging)
                        {
                            Util.LogException(ex);
                        }
                    }
                }
            }
            else
            {
                Util.LogMessage("File contains no data.");
            }

            // The processed count includes added, ignored and failed rows.
            Util.LogMessage("Processed " + pTable.Rows.Count.ToString() + " invitees.");
            Util.LogMessage("Added=" + countOfAddedRows.ToString() + " Ignored=" + countOfIgnoredRows.ToString() + (countOfFailedRows > 0 ? " Fatal Errors=" + countOfFailedRows.ToString() : ""));
        }

        /// <summary>
        /// Returns the first data string, or "&lt;No data&gt;" when there is none, for log
        /// messages.
        /// </summary>
        private string GetRespondentDataAsString(IntegrationUtility.ESSAPI.RespondentsData data)
        {
            if (data?.RespondentData != null && data.RespondentData.Any())
            {
                return data.RespondentData[0];
            }
            else
            {
                return "<No data>";
            }
        }
    }
}
