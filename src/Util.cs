using System;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;
using System.Configuration;
using System.Data;
using CsvHelper;
using CsvHelper.Configuration;
using ComLib.Arguments;
using System.Security.Policy;
using System.Data.SqlClient;
using Ude;
using NPOI.HSSF.UserModel;
using OfficeOpenXml;
using NPOI.SS.UserModel;
using NPOI.SS.Formula.Functions;
using NPOI.HSSF.Util;


namespace IntegrationUtility
{
    /// <summary>
    /// General helper-methods
    /// </summary>
    public static class Util
    {

        // Set to true to enable logging to ouput.log
        public static bool EnableLogging = false;

        /// <summary>
        /// When true, error stack traces are added and LogVerboseMessage output is shown.
        /// </summary>
        public static bool VerboseLogging = false;

        /// <summary>
        /// Gets the argument (from command-line/environmentvariable(?)) that
        /// meets the submitted key. Keys are case-insensitive.
        /// </summary>
        /// <param name="pArgs"></param>
        /// <param name="pKey"></param>
        /// <returns></returns>
        public static string GetStringArgument(Args pArgs, string pKey)
        {
            // A command-line key wins even when its value is empty. Only a missing key falls back
            // to app.config, unlike RawArgumentValue.
            if (pArgs != null && pArgs.Named.ContainsKey(pKey))
            {
                return pArgs.Named[pKey];
            }

            // Check for argument in app.config:
            string value = ConfigurationManager.AppSettings[pKey];
            // A missing or empty config value gives "", never null.
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }

            // Argument not found, return empty string
            return "";
        }

        /// <summary>
        /// Gets the argument (from command-line/environmentvariable(?)) that
        /// meets the submitted key. Keys are case-insensitive.
        /// The argument is cast into an integer.
        /// </summary>
        /// <param name="pArgs"></param>
        /// <param name="pKey"></param>
        /// <returns></returns>
        public static int GetIntegerArgument(Args pArgs, string pKey)
        {
            int intValue = 0;
            // A missing or unparsable value becomes int.MinValue. Callers must test for that,
            // because 0 is a valid parsed value.
            if (!int.TryParse(RawArgumentValue(pArgs, pKey), out intValue))
            {
                // Return a value no-one will ever use that we can check for
                intValue = int.MinValue;
            }
            return intValue;
        }

        /// <summary>
        /// An empty command-line value also falls back to app.config. Returns null when neither
        /// source has the key.
        /// </summary>
        public static string RawArgumentValue(Args pArgs, string pKey)
        {
            string rawValue = "";
            if (pArgs != null && pArgs.Named.ContainsKey(pKey))
            {
                rawValue = pArgs.Named[pKey];
            }

            if (string.IsNullOrEmpty(rawValue))
            {
                rawValue = ConfigurationManager.AppSettings[pKey];
            }
            return rawValue;
        }

        /// <summary>
        /// Check if a specific argument is submitted
        /// </summary>
        /// <param name="pArgs"></param>
        /// <param name="pKey"></param>
        /// <returns></returns>
        public static bool HasArgument(Args pArgs, string pKey)
        {
            // Argument is submitted if it's not NULL or Empty
            return !string.IsNullOrEmpty(RawArgumentValue(pArgs, pKey));
        }


        /// <summary>
        /// Uses the same lookup as RawArgumentValue. A missing or unparsable value gives
        /// DateTime.MinValue and a verbose-only warning.
        /// </summary>
        public static DateTime GetDateArgument(Args pArgs, string pKey)
        {
            DateTime parsedValue = DateTime.MinValue;

            string rawValue = "";
            if (pArgs != null && pArgs.Named.ContainsKey(pKey))
            {
                rawValue = pArgs.Named[pKey];
            }

            if (string.IsNullOrEmpty(rawValue))
            {
                rawValue = ConfigurationManager.AppSettings[pKey];
            }

            // RoundtripKind keeps a trailing "Z" or offset in the resulting DateTime kind instead
            // of converting to local time.
            if (!DateTime.TryParse(rawValue, null, System.Globalization.DateTimeStyles.RoundtripKind, out parsedValue))
            {
                LogVerboseMessage("Warning! Failed to parse DateTime value:" + rawValue + "\n" +
                    "  Valid Date format = 'yyyy-mm-ddThh:mm' Possible to omit the time part (Thh:mm)");
                parsedValue = DateTime.MinValue;
            }

            return parsedValue;
        }

        /// <summary>
        /// Gets the current directory.
        /// </summary>
        /// <returns>The current directory.</returns>
        public static string GetCurrentDirectory()
        {
            // This is the folder of the executable, not the process working directory.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Gets the boolean argument.
        /// </summary>
        /// <returns>The boolean argument.</returns>
        /// <param name="pArgs">P arguments.</param>
        /// <param name="pKey">P key.</param>
        public static bool GetBoolArgument(Args pArgs, string pKey, bool pDefaultValue = false)
        {
            // Any non-empty value other than "true" (in any case) gives false. The default applies
            // only when both sources are unset.
            bool value = pDefaultValue;

            string rawValue = "";
            if (pArgs != null && pArgs.Named.ContainsKey(pKey))
            {
                rawValue = pArgs.Named[pKey];
            }

            if (string.IsNullOrEmpty(rawValue))
            {
                rawValue = ConfigurationManager.AppSettings[pKey];
            }

            if (!string.IsNullOrEmpty(rawValue))
            {
                value = rawValue.ToLower() == "true";
            }

            return value;
        }

        public static void LogException(Exception ex)
        {
            string sysMessage = "ERROR: \n" + ex.Message;

            bool argEx = ex is ArgumentException;

            if (VerboseLogging && !argEx)
            {
                if (!string.IsNullOrEmpty(ex.StackTrace))
                {
                    sysMessage += "\n  StackTrace:\n" + ex.StackTrace;
                }

                // Only one level of inner exception is reported.
                if (!string.IsNullOrEmpty(ex.InnerException?.Message))
                {
                    sysMessage += "\n InnerException Message: " + ex.InnerException.Message;
                    if (!string.IsNullOrEmpty(ex.InnerException.StackTrace))
                    {
                        sysMessage += "\n  StackTrace:\n" + ex.InnerException.StackTrace;
                    }
                }
            }

            LogMessage(sysMessage);
        }

        public static void LogVerboseMessage(string message)
        {
            if (VerboseLogging)
            {
                LogMessage(message);
            }
        }



        /// <summary>
        /// Writes a message to the log.
        /// Output to Console in any case, and to file if enabled in app.config
        /// </summary>
        /// <param name="pMessage">P message.</param>
        public static void LogMessage(string pMessage)
        {
            Console.WriteLine(pMessage);
            if (EnableLogging)
            {
                // The log file is reopened for each message. The OutputLog setting overrides the
                // default path.
                string outputLog = ConfigurationManager.AppSettings["OutputLog"];
                if (string.IsNullOrEmpty(outputLog))
                {
                    // Default to an "output.log" file the current directory
                    outputLog = GetCurrentDirectory() + "\\output.log";
                }

                // Both branches write the same timestamped line, tab-separated from the message.
                if (File.Exists(outputLog))
                {
                    using (StreamWriter file = File.AppendText(outputLog))
                    {
                        file.WriteLine(DateTime.Now.ToString() + "\t" + pMessage);
                        file.Close();
                    }
                }
                else
                {
                    using (StreamWriter file = File.CreateText(outputLog))
                    {
                        file.WriteLine(DateTime.Now.ToString() + "\t" + pMessage);
                        file.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Use UDE.NET to sniff the encoding of the csv-stream and convert to 
        /// Unicode (UTF8)
        /// </summary>
        /// <param name="fileStream"></param>
        /// <returns></returns>
        public static Stream ConvertStreamToUTF8(Stream fileStream)
        {
            // The detector reads the stream to its end, so it is rewound before detection and
            // again before it is returned or read.
            fileStream.Seek(0, SeekOrigin.Begin);

            Encoding encodeFrom = System.Text.Encoding.GetEncoding("ISO-8859-1");
            CharsetDetector cdet = new CharsetDetector();
            cdet.Feed(fileStream);
            cdet.DataEnd();

            // If the file is Unicode we'll just take the default encoding
            if (cdet.Charset != null && System.Text.Encoding.GetEncoding(cdet.Charset).Equals(System.Text.Encoding.UTF8))
            {
                fileStream.Seek(0, SeekOrigin.Begin);
                // The caller's own stream is returned here, so disposing the result also disposes
                // the input stream.
                return fileStream;
            }

            // if the encoding is ISO-8859-1, we'll return the stream from utf8
            fileStream.Seek(0, SeekOrigin.Begin);
            StreamReader sr = new StreamReader(fileStream, encodeFrom);
            string text = sr.ReadToEnd();

            // Each ISO-8859-1 character is re-encoded as UTF-8; for example byte 0xE9 becomes 0xC3
            // 0xA9.
            var bytes = encodeFrom.GetBytes(text);
            var memoryStream = new MemoryStream(Encoding.Convert(encodeFrom, Encoding.UTF8, bytes));
            memoryStream.Seek(0, SeekOrigin.Begin);
            return memoryStream;
        }

        /// <summary>
        /// Parses the csv-file from disk
        /// </summary>
        /// <returns>The DataTable containing the csv-contents.</returns>
        /// <param name="pFile">The filename of the csv-file.</param>
        public static DataTable ParseCsv(string pFile, string pDelimiter = ";")
        {

            string fileContent = "";
            using (FileStream fileStream = new FileStream(pFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (Stream fileStreamUTF8 = ConvertStreamToUTF8(fileStream))
                {
                    // A StreamReader's default UTF-8 decoding matches the converted stream.
                    using (StreamReader reader = new StreamReader(fileStreamUTF8))
                    {
                        fileContent = reader.ReadToEnd();
                    }
                }
            }

            return ParseCsvText(fileContent, pDelimiter);
        }

        /// <summary>
        /// Parses the csv-text
        /// </summary>
        /// <returns>The DataTable containing the csv-contents.</returns>
        /// <param name="pText">The csv-text.</param>
        public static DataTable ParseCsvText(string pText, string pDelimiter = ";")
        {
            DataTable resultData = new DataTable();
            using (TextReader csvText = new StringReader(pText))
            {
                var config = new CsvConfiguration(System.Globalization.CultureInfo.InvariantCulture) { Delimiter = pDelimiter };

                var parser = new CsvParser(csvText, config);
                // The first record becomes the column names. Duplicate header names make
                // Columns.Add throw. Empty text gives a table with no columns and no rows.
                var headerRow = parser.Read();
                if (headerRow != null)
                {
                    foreach (string header in headerRow)
                    {
                        resultData.Columns.Add(header);
                    }
                }

                string[] nextLine;
                while ((nextLine = parser.Read()) != null)
                {
                    DataRow nextRow = resultData.NewRow();
                    object[] values = nextRow.ItemArray;

                    // Handle fields in parsed line that does not match number of fields in DataTable schema
                    // If line is empty, copy only as many fields as the predefined dataschema of datatable table
                    // If line has several (non-standardized) columns, consider only first section(s) as entry (others are dropped)
                    int numFieldToHandle = Math.Min(values.Length, nextLine.Length);

                    for (int i = 0; i < numFieldToHandle; i++)
                        values[i] = nextLine[i];

                    nextRow.ItemArray = values;
                    resultData.Rows.Add(nextRow);
                }
            }

            return resultData;
        }

        /// <summary>
        /// Merges the two data tables
        /// </summary>
        /// <param name="pSourceDataTable">P source data table, data to merge from.</param>
        /// <param name="pTargetTable">P target table, data merge to.</param>
        public static void MergeDataTables(DataTable pSourceDataTable, DataTable pTargetTable)
        {
            // Rows are copied by position, so the target needs at least as many columns as the
            // source. Values are converted to the target column types.
            foreach (DataRow sourceRow in pSourceDataTable.Rows)
            {
                DataRow destRow = pTargetTable.NewRow();
                destRow.ItemArray = sourceRow.ItemArray;
                pTargetTable.Rows.Add(destRow);
            }
        }

        /// <summary>
        /// Small helper for fetching data from NPOI-cell
        /// Conversion depending on CellType
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        private static string GetCellValue(NPOI.SS.UserModel.ICell cell)
        {
            string cellValue = "";
            switch (cell.CellType)
            {
                case CellType.Boolean:
                    if (cell.BooleanCellValue)
                        cellValue = "true";
                    else
                        cellValue = "false";
                    break;
                case CellType.Numeric:
                    // The date text follows the current culture. The midnight test compares
                    // against "00:00:00", so it only matches cultures whose long time format gives
                    // that text.
                    if (DateUtil.IsCellDateFormatted(cell))
                    {
                        // Data stored as DateTime, convert to ShortDateString + Excel time if time > 00:00:00
                        DateTime dt = cell.DateCellValue;
                        string shortDate = dt.ToShortDateString();
                        string time = dt.ToLongTimeString();
                        if (time == "00:00:00")
                        {
                            time = "";
                        }
                        else
                        {
                            // Cell text contains Excel type dateString and time
                            time = " " + time;
                        }
                        cellValue = shortDate + time;
                    }
                    else
                        cellValue = cell.NumericCellValue.ToString();    // NumericCell could be any number or float-type
                    break;
                case CellType.String:
                    cellValue = cell.StringCellValue;
                    break;
                // Formula, blank and error cells become empty; formulas are not evaluated.
                default:
                    cellValue = "";
                    break;

            }
            return cellValue;
        }

        /// <summary>
        /// Parses the .xls-file from disk
        /// </summary>
        /// <returns>The DataTable containing the xls-contents.</returns>
        /// <param name="pFile">The filename of the xls-file.</param>
        public static DataTable ParseXls(string pFile)
        {
            HSSFWorkbook wb;

            DataTable data = new DataTable();

            using (FileStream fs = new FileStream(pFile, FileMode.Open, FileAccess.Read))
            {
                wb = new HSSFWorkbook(fs);
            }

            // Simplified loading - grab all used rows from FIRST sheet. Simple file-format, probably enough for our needs:
            NPOI.SS.UserModel.ISheet sheet = wb.GetSheetAt(0);

            // LastRowNum is zero-based, so a sheet holding only a header row gives rowCount 1 and
            // no data rows.
            int rowCount = sheet.LastRowNum + 1;

            // An empty sheet still gives rowCount 1, but has no first row.
            if (rowCount > 0 && sheet.GetRow(0) != null)
            {
                // Ok, file contains something, first row (index 0) is header?

                NPOI.SS.UserModel.IRow row = sheet.GetRow(0);

                // LastCellNum is one past the last cell index, so it serves as the column count.
                short colCount = row.LastCellNum;

                // Define datatable as per headers
                for (int colIdx = 0; colIdx < colCount; colIdx++)
                {
                    // Header cells are read as text by their column; a missing cell is blank.
                    string header = GetCellValue(row.GetCell(colIdx, MissingCellPolicy.CREATE_NULL_AS_BLANK));
                    if (string.IsNullOrEmpty(header))
                    {
                        // A blank header gets a positional name; for example, the third column
                        // becomes "C3".
                        header = "C" + (colIdx + 1);
                    }
                    data.Columns.Add(header);
                }

                // Then load data from given xls-file
                for (int rowIdx = 1; rowIdx < rowCount; rowIdx++)
                {
                    NPOI.SS.UserModel.IRow xlsRow = sheet.GetRow(rowIdx);
                    // Rows that were never written in the sheet come back null and are skipped.
                    if (xlsRow == null)
                    {
                        continue;
                    }
                    DataRow dtRow = data.NewRow();
                    int dataColCount = xlsRow.Cells.Count;
                    bool isEmptyRow = true;

                    for (int colIdx = 0; colIdx < dataColCount; colIdx++)
                    {
                        NPOI.SS.UserModel.ICell cell = xlsRow.Cells[colIdx];
                        string filedata = GetCellValue(cell);

                        // Cells beyond the header columns are dropped, as in ParseCsvText.
                        if (!string.IsNullOrEmpty(filedata) && cell.ColumnIndex < colCount)
                        {
                            // Cells lists only the cells that exist, so the value goes to its
                            // cell's own column.
                            dtRow[cell.ColumnIndex] = filedata;
                            isEmptyRow = false;
                        }
                    }

                    // Rows where every cell is empty are not added.
                    if (!isEmptyRow)
                    {
                        data.Rows.Add(dtRow);
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Parses the .xlsx-file from disk (using EPPLUS)
        /// </summary>
        /// <returns>The DataTable containing the xls-contents.</returns>
        /// <param name="pFile">The filename of the xlsx-file.</param>
        public static DataTable ParseXlsx(string pFile)
        {
            using ExcelPackage epp = new ExcelPackage();
            DataTable data = new DataTable();
            using (FileStream fs = new FileStream(pFile, FileMode.Open, FileAccess.Read))
            {
                epp.Load(fs);
            }

            // Simplified loading - grab all used rows from the FIRST sheet. Simple file-format, probably enough for our needs:
            ExcelWorksheet sheet = epp.Workbook.Worksheets[1];

            // End.Row is the last used row, counted from 1. Row 1 holds the headers, and data
            // starts at row 2.
            // A sheet without cells has no Dimension.
            int rowCount = sheet.Dimension == null ? 0 : sheet.Dimension.End.Row;

            if (rowCount > 0)
            {
                int colCount = sheet.Dimension.End.Column;

                // Define datatable as per headers
                for (int colIdx = 1; colIdx <= colCount; colIdx++)
                {
                    // Text is the cell's displayed, formatted value, so numbers and dates come
                    // through as shown in the sheet.
                    string header = sheet.Cells[1, colIdx].Text;
                    
                    if (string.IsNullOrEmpty(header))
                    {
                        header = "C" + colIdx;
                    }

                    data.Columns.Add(header);
                }

                // Then load data from given xlsx-file
                for (int rowIdx = 2; rowIdx <= rowCount; rowIdx++)
                {
                    DataRow dtRow = data.NewRow();
                    bool isEmptyRow = true;

                    for (int colIdx = 1; colIdx <= colCount; colIdx++)
                    {
                        string filedata = sheet.Cells[rowIdx, colIdx].Text;
                        
                        if (!string.IsNullOrEmpty(filedata))
                        {
                            // DataTable columns start at 0 and sheet columns at 1.
                            dtRow[colIdx - 1] = filedata;
                            isEmptyRow = false;
                        }
                    }

                    if (!isEmptyRow)
                    {
                        data.Rows.Add(dtRow);
                    }
                }
            }
            return data;
        }



        /// <summary>
        /// Converts the delimiter setting specified in appsettings into the real delimiter character
        /// </summary>
        /// <param name="pValue"></param>
        /// <param name="pDefaultDelimiter"></param>
        /// <returns></returns>
        public static string DelimiterConfigSettingToDelimiter (string pValue, string pDefaultDelimiter)
        {
            // Only the names tab, semicolon and comma are recognised. Any other value, including a
            // literal character, falls back to the default.
            string delimiter = pDefaultDelimiter;
            if (!string.IsNullOrEmpty(pValue))
            {
                if (string.Equals(pValue, "tab", StringComparison.InvariantCultureIgnoreCase))
                    delimiter = "\t";
                else if (string.Equals(pValue, "semicolon", StringComparison.InvariantCultureIgnoreCase))
                    delimiter = ";";
                else if (string.Equals(pValue, "comma", StringComparison.InvariantCultureIgnoreCase))
                    delimiter = ",";
            }
            return delimiter;
        }



        /// <summary>
        /// Writes the specified DataTable to a CSV-file
        /// </summary>
        /// <param name="pFile"></param>
        /// <param name="pDataTable"></param>
        public static void WriteCsv(string pFile, DataTable pDataTable, string pDelimiter = ";", string pQualifyer = "\"")
        {
            // Use Unicode by default instead of the .NET default encoding (which will probably have no effect here..)
            using (StreamWriter sw = new StreamWriter(pFile, false, Encoding.Unicode))
            {
                // First add all column headers
                StringBuilder headerSB = new StringBuilder();
                // Encoding.Unicode writes UTF-16 little-endian with a byte-order mark, so readers
                // must detect the BOM.
                bool isFirstCol = true;

                foreach (DataColumn col in pDataTable.Columns)
                {
                    if (!isFirstCol)
                    {
                        // Header names are written as they are, without the qualifier or escaping
                        // used for data cells.
                        headerSB.Append(pDelimiter + col.ColumnName);
                    }
                    else
                    {
                        headerSB.Append(col.ColumnName);
                        isFirstCol = false;
                    }
                }

                // Then write columnheaders to file:
                sw.WriteLine(headerSB.ToString());

                // Then append all data
                foreach (DataRow row in pDataTable.Rows)
                {
                    object[] colValues = row.ItemArray;

                    int colCount = colValues.Length;
                    StringBuilder rowSB = new StringBuilder();
                    isFirstCol = true;
                    for (int i = 0; i < colCount; i++)
                    {
                        // DBNull becomes "", which writes nothing between the delimiters.
                        string cell = colValues[i].ToString();
                        if (!string.IsNullOrEmpty(cell))
                        {
                            // Data contains quite a lot of quotes. If we use a certain character as qualifyer, all instances of that character inside
                            // the text must be escaped by doubling the characters:
                            if (cell.Contains(pQualifyer))
                            {
                                // Escaping happens before the quoting test, so a cell holding the
                                // qualifier is always wrapped. For example, He said "hi" becomes
                                // "He said ""hi""".
                                cell = cell.Replace(pQualifyer, pQualifyer + pQualifyer);
                            }

                            // Add qualifyer characters if special characters are found
                            // Special characters are i.e. the characters that are used as qualifyer and delimiter
                            if (cell.Contains(pDelimiter) || cell.Contains("\n") || cell.Contains(pQualifyer) )
                            {
                                cell = pQualifyer + cell + pQualifyer;
                            }
                        }
                        

                        if (!isFirstCol)
                        {
                            rowSB.Append(pDelimiter + cell);
                        }
                        else
                        {
                            rowSB.Append(cell);
                            isFirstCol = false;
                        }
                    }

                    // Then write row to file:
                    sw.WriteLine(rowSB.ToString());
                }

                // Done, close StreamWriter
                sw.Close();
            }
        }

        /// <summary>
        /// Writes the specified DataTable to an Excel 2007+ spreadsheet/xlsx-file
        /// </summary>
        /// <param name="pFile"></param>
        /// <param name="pDataTable"></param>
        public static void WriteXlsx(string pFile, DataTable pDataTable)
        {
            // An earlier file is replaced, as in WriteXls; EPPlus would open it and add a second
            // "Data" sheet.
            File.Delete(pFile);
            using (ExcelPackage pck = new ExcelPackage(new FileInfo(pFile)))
            {

                ExcelWorksheet ws = pck.Workbook.Worksheets.Add("Data");

                int colCount = pDataTable.Columns.Count;

                // First of all, bold the headers
                ws.Row(1).Style.Font.Bold = true;

                // Then add all column headers
                for (int colIdx = 0; colIdx < colCount; colIdx++)
                {
                    ws.Cells[1, colIdx+1].Value = pDataTable.Columns[colIdx].ColumnName;
                }

              

                for (int rowIdx = 0; rowIdx < pDataTable.Rows.Count; rowIdx++)
                {
                    object[] rowValues = pDataTable.Rows[rowIdx].ItemArray;
                    // EPPlus counts from 1 and row 1 holds the headers, so table row 0 goes to
                    // sheet row 2.
                    int epplusRowIdx = rowIdx + 2;
                    for (int i = 0; i < colCount; i++)
                    {
                        // Values keep their .NET type, so numbers and dates stay typed in the
                        // sheet.
                        ws.Cells[epplusRowIdx, i + 1].Value = rowValues[i];
                    }
                }

                // And save to file
                pck.Save();
            }
        }

        public static void WriteXls(string pFileName, DataTable pDataTable)
        {
            HSSFWorkbook wb = new HSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = wb.CreateSheet("Data");

            int colCount = pDataTable.Columns.Count;
            NPOI.SS.UserModel.IRow headerRow = sheet.CreateRow(0);
            wb.GetFontAt(0);


            for (int colIdx = 0; colIdx < colCount; colIdx++)
            {
                headerRow.CreateCell(colIdx).SetCellValue(pDataTable.Columns[colIdx].ColumnName);
            }

            for (int rowIdx = 0; rowIdx < pDataTable.Rows.Count; rowIdx++)
            {
                object[] rowValues = pDataTable.Rows[rowIdx].ItemArray;
                NPOI.SS.UserModel.IRow rowXls = sheet.CreateRow(rowIdx + 1);
                for (int colIdx = 0; colIdx < colCount; colIdx++)
                {
                    object value = rowValues[colIdx];
                    ICell cell = rowXls.CreateCell(colIdx);
                    // Only DateTime, double and bool keep their type. Other values, including
                    // ints, are written as text, and DBNull becomes "".
                    if (value is DateTime)
                    {
                        cell.SetCellValue((DateTime)value);
                    }
                    else if (value is double)
                    {
                        cell.SetCellValue((double)value);
                    }
                    else if (value is bool)
                    {
                        cell.SetCellValue((bool)value);
                    }
                    else
                    {
                        cell.SetCellValue(value.ToString());
                    }

                }
            }


            // FileMode.Create overwrites an existing file.
            using (FileStream outfs = new FileStream(pFileName, FileMode.Create, FileAccess.Write))
            {
                wb.Write(outfs);

            }


        }
    }
}
