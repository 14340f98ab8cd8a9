// Stand-in for the survey service's response export: builds the table of a quest's responses and
// writes it as the export type asks. SPSS files, which no served package writes, get the same
// table as tab-separated text.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CsvHelper;
using CsvHelper.Configuration;
using IntegrationUtility;
using IntegrationUtility.ESSAPI;

namespace IntegrationService
{
    public static class ResponseExport
    {
        /// <summary>
        /// One row per response whose time lies within the filter's bounds, both ends included.
        /// </summary>
        public static DataTable BuildTable(Quest quest, ResponseFilter filter, ReportExportSettings settings)
        {
            DateTime from = ParseBound(filter?.FromDate, DateTime.MinValue);
            DateTime to = ParseBound(filter?.ToDate, DateTime.MaxValue);

            DataTable table = new DataTable();
            if (settings.IncludeEmailOrPhone)
            {
                table.Columns.Add("Email");
                table.Columns.Add("SMS");
            }
            foreach (Question question in quest.Questions)
            {
                if (question.IsMultiSelect && settings.SplitMultiSelectAnswer)
                {
                    question.Options.ForEach(o => table.Columns.Add(question.Title + " - " + o.Label));
                }
                else
                {
                    table.Columns.Add(question.Title);
                }
                if (HasOtherText(question, settings))
                {
                    table.Columns.Add(question.Title + " - Other text");
                }
            }

            foreach (Response response in quest.Responses.Where(r => r.Time >= from && r.Time <= to))
            {
                List<object> row = new List<object>();
                if (settings.IncludeEmailOrPhone)
                {
                    row.Add(response.Email);
                    row.Add(response.Sms);
                }
                foreach (Question question in quest.Questions)
                {
                    Answer answer = response.Answers.FirstOrDefault(a => a.QuestionId == question.Id) ?? new Answer { Codes = new List<string>(), OtherText = "" };
                    if (question.IsMultiSelect && settings.SplitMultiSelectAnswer)
                    {
                        row.AddRange(question.Options.Select(o => answer.Codes.Contains(o.Code) ? "1" : "0"));
                    }
                    else
                    {
                        row.Add(string.Join(",", question.Options.Where(o => answer.Codes.Contains(o.Code)).Select(o => Value(o, settings.RawDataValue))));
                    }
                    if (HasOtherText(question, settings))
                    {
                        row.Add(answer.OtherText);
                    }
                }
                table.Rows.Add(row.ToArray());
            }
            return table;
        }

        /// <summary>
        /// Writes the table into a new file of the export directory and returns the file's name.
        /// </summary>
        public static string Write(DataTable table, ReportExportSettings settings, string directory)
        {
            string extension = settings.ExportType == ExportType.XLS ? ".xlsx" : settings.ExportType == ExportType.CSV ? ".csv" : ".sav";
            string fileName = "export_" + Guid.NewGuid().ToString("N") + extension;
            string path = Path.Combine(directory, fileName);
            if (settings.ExportType == ExportType.XLS)
            {
                Util.WriteXlsx(path, table);
                return fileName;
            }

            string delimiter = settings.ExportType == ExportType.CSV ? settings.CsvFieldSeparator : "\t";
            using (StreamWriter writer = new StreamWriter(path, false, Encoding.UTF8))
            using (CsvWriter csv = new CsvWriter(writer, new CsvConfiguration(CultureInfo.InvariantCulture) { Delimiter = delimiter }))
            {
                foreach (DataColumn column in table.Columns)
                {
                    csv.WriteField(column.ColumnName);
                }
                csv.NextRecord();
                foreach (DataRow row in table.Rows)
                {
                    foreach (object value in row.ItemArray)
                    {
                        csv.WriteField(value);
                    }
                    csv.NextRecord();
                }
            }
            return fileName;
        }

        private static bool HasOtherText(Question question, ReportExportSettings settings)
        {
            return settings.DisplayOtherFreeText && question.Options.Any(o => o.IsOther);
        }

        private static string Value(Option option, ExportRawDataValue rawDataValue)
        {
            switch (rawDataValue)
            {
                case ExportRawDataValue.Text:
                    return option.Label;
                case ExportRawDataValue.Weight:
                    return option.Weight;
                default:
                    return option.Code;
            }
        }

        private static DateTime ParseBound(string value, DateTime unset)
        {
            return string.IsNullOrEmpty(value) ? unset : DateTime.ParseExact(value, "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }
    }
}
