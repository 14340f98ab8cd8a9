using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace IntegrationUtility.Tests
{
    /// <summary>
    /// Tests in one xUnit collection share its fixture and never run in parallel with each other.
    /// This keeps the count of "Wrote export" lines in the service output free of other tests'
    /// exports.
    /// </summary>
    [Collection("Stand-in service")]
    public class ExportTests : ServiceTests
    {
        public ExportTests(ServiceFixture service) : base(service)
        {
        }

        private static (int ExitCode, string Output) Export(string arguments)
        {
            return ProgramRunner.Run("-Command:exportresponses " + ServiceFixture.Credentials + " " + arguments);
        }

        [Fact]
        public void ExportResponsesDownloadsTheFilteredResponses()
        {
            string file = Path.Combine(Folder, "responses.csv");

            var run = Export("-ExportFile:" + file + " -IncludeEmailOrPhone:true -DataFormat:Text -ExportDelimiter:semicolon -DisplayOtherFreeText:false -FromDate:2024-02-01 -ToDate:2024-03-20T18:45");

            Assert.Equal(0, run.ExitCode);
            Assert.Equal(new[]
            {
                "Email;SMS;Satisfaction;Channels;Source",
                ";+4790000001;Unhappy;Phone;Other",
                "carl@example.com;+4790000002;Neutral;Web,Phone,Store;"
            }, File.ReadAllLines(file));
        }

        [Fact]
        public void DayOffsetsIgnoreTheirSignAndAnInvalidOneCountsAsToday()
        {
            // -3 is taken as three days back and "abc" as 0, and both bounds fall at midnight.
            // Only the header line is expected, so no response may lie in that range.
            var run = Export("-VerboseLogging:true -FromNDaysAgo:-3 -ToNDaysAgo:abc -DataFormat:Weight -ExportFile:" + Path.Combine(Folder, "days.csv"));

            Assert.Equal(0, run.ExitCode);
            Assert.Contains("ToNDaysAgo has an invalid integer value = abc. Defaulting value to 0.", run.Output);
            Assert.Contains("FromDate: " + DateTime.Today.AddDays(-3).ToString("yyyy-MM-dd") + " 00:00:00.000", run.Output);
            Assert.Contains("ToDate: " + DateTime.Today.ToString("yyyy-MM-dd") + " 00:00:00.000", run.Output);
            Assert.Contains("DataFormat: Weight", run.Output);
            Assert.Single(File.ReadAllLines(Path.Combine(Folder, "days.csv")));
        }

        [Fact]
        public void TheFormatComesFromTheFileExtensionElseXlsUnderTheDefaultName()
        {
            // The file keeps the asked-for name and is tab-separated text. No Email or SMS columns
            // are written, but the Other text column is, though neither setting was passed.
            var spss = Export("-ExportFile:answers.spss -ExportDirectory:" + Folder);
            Assert.Equal(0, spss.ExitCode);
            Assert.Equal("Satisfaction\tChannels\tSource\tSource - Other text", File.ReadLines(Path.Combine(Folder, "answers.spss")).First());

            // With no export file, the name is Responses plus the quest id plus a timestamp. The
            // timestamp uses hyphens, since a colon cannot be in a Windows file name. No date
            // filter is passed, so all 3 responses are written, and Numeric gives option codes
            // such as "1,3".
            var xls = Export("-DataFormat:Numeric -ExportDirectory:" + Folder);
            Assert.Equal(0, xls.ExitCode);
            string workbook = Directory.GetFiles(Folder, "Responses1001_*").Single();
            Assert.Matches(@"Responses1001_\d{4}-\d\d-\d\dT\d\d-\d\d\.xlsx$", workbook);
            DataTable table = Util.ParseXlsx(workbook);
            Assert.Equal(3, table.Rows.Count);
            Assert.Equal("1,3", table.Rows[0]["Channels"]);
            Assert.Equal("A colleague", table.Rows[1]["Source - Other text"]);
        }

        [Fact]
        public void AUnicodeCsvExportIsRewrittenAsUtf16AndKeepsTheDownload()
        {
            string file = Path.Combine(Folder, "unicode.txt");
            // The second run replaces the first run's file and its _utf8 copy.
            foreach (int time in new[] { 1, 2 })
            {
                // The second run must overwrite both the first run's file and its _utf8 copy.
                var run = Export("-ExportFormat:CSV -ExportDelimiter:tab -ExportCsvEncoding:unicode -SplitMultiSelectAnswer:true -ExportFile:" + file);
                Assert.Equal(0, run.ExitCode);
            }

            byte[] bytes = File.ReadAllBytes(file);
            // FF FE is the byte order mark of little-endian UTF-16.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, bytes.Take(2));
            // The expected row reads as Satisfaction code 3, Web 1, Phone 0, Store 1, Source code
            // 2 and an empty Other text.
            Assert.Equal(new[] { "Satisfaction\tChannels - Web\tChannels - Phone\tChannels - Store\tSource\tSource - Other text", "3\t1\t0\t1\t2\t" },
                File.ReadLines(file).Take(2));
            Assert.Equal(File.ReadAllLines(file), File.ReadAllLines(file + "_utf8"));
        }

        [Fact]
        public void AMissingExportFolderFailsBeforeTheExportIsAskedFor()
        {
            // If the count is unchanged after the run, the service was never asked for an export.
            int exportsBefore = Regex.Matches(Service.Output, "Wrote export").Count;

            var run = Export("-ExportFile:" + Path.Combine(Folder, "missing", "responses.csv"));

            Assert.Equal(1, run.ExitCode);
            // This must match the program's message word for word.
            Assert.Contains("Export path does not exists.", run.Output);
            Assert.Equal(exportsBefore, Regex.Matches(Service.Output, "Wrote export").Count);
        }
    }

    public class TableHelperTests : FolderTests
    {
        [Fact]
        public void WrittenWorkbooksReadBackAndTablesMerge()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Score", typeof(double));
            table.Rows.Add("Anna", 2.5);
            table.Rows.Add("Bob", DBNull.Value);

            string xls = Path.Combine(Folder, "t.xls");
            string xlsx = Path.Combine(Folder, "t.xlsx");
            Util.WriteXls(xls, table);
            // The rows-only write lands first and the full table overwrites it. Reading back only
            // Anna and Bob shows that WriteXlsx replaces an existing file.
            Util.WriteXlsx(xlsx, table.Clone());
            Util.WriteXlsx(xlsx, table);
            foreach (DataTable read in new[] { Util.ParseXls(xls), Util.ParseXlsx(xlsx) })
            {
                Assert.Equal(new[] { "Name", "Score" }, read.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                // Parsed tables hold text, so the double 2.5 reads back as "2.5", while an empty
                // cell stays DBNull.
                Assert.Equal(new object[] { "Anna", "2.5" }, read.Rows[0].ItemArray);
                Assert.Equal(new object[] { "Bob", DBNull.Value }, read.Rows[1].ItemArray);
            }

            DataTable target = table.Clone();
            target.Rows.Add("Carl", 1.0);
            // Merged rows go after the target's own rows. The target's double column turns "2.5"
            // back into 2.5.
            Util.MergeDataTables(Util.ParseXlsx(xlsx), target);
            Assert.Equal(new object[] { "Carl", "Anna", "Bob" }, target.Rows.Cast<DataRow>().Select(r => r["Name"]));
            Assert.Equal(2.5, target.Rows[1]["Score"]);
        }
    }
}
