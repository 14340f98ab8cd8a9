using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace IntegrationUtility.Tests
{
    [Collection("Stand-in service")]
    public class ImportTests : ServiceTests
    {
        public ImportTests(ServiceFixture service) : base(service)
        {
        }

        private string WriteFile(string name, string content)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        private static (int ExitCode, string Output) Import(string arguments)
        {
            return ProgramRunner.Run("-Command:importinvitees " + ServiceFixture.Credentials + " " + arguments);
        }

        [Fact]
        public void ImportFileAddsTheRowsAndMovesTheFile()
        {
            // "Shoe size" matches no quest field. The warning quotes it in lower case, so column
            // names are compared lower-cased. Email, SMS and Language are not passed on as fields.
            string file = WriteFile("invitees.csv", "Email;SMS;FirstName;Language;Shoe size\nanna.file@example.com;;Anna;nob;38\n;+4791000001;Bob;eng;44\n");
            string transfer = Directory.CreateDirectory(Path.Combine(Folder, "done")).FullName;

            var run = Import("-ImportFile:" + file + " -TransferDirectory:" + transfer);

            Assert.Equal(0, run.ExitCode);
            Assert.Contains("Added=2 Ignored=0", run.Output);
            Assert.Contains("'shoe size' that does not correspond", run.Output);
            Assert.False(File.Exists(file));
            Assert.True(File.Exists(Path.Combine(transfer, "invitees.csv")));
            // These are the defaults when no options are given: prioritization Email, with an
            // invitation sent.
            Assert.Contains("Added invitee anna.file@example.com to quest 1001: language 2989, prioritization Email, invite True, fields firstname=Anna", Service.Output);
            // The invitee is named by its SMS number when the email is empty.
            Assert.Contains("Added invitee +4791000001 to quest 1001: language 2899", Service.Output);
        }

        [Fact]
        public void ImportDirectoryImportsEachSupportedFileAndGoesOnAfterAFailure()
        {
            // Five files are set up. The txt, xlsx and xls files are imported. bad.csv has no
            // contact column and fails. The prefixed file and the doc file must be left untouched.
            WriteFile("one.txt", "Email\tDepartment\none.dir@example.com\tSales\n");
            DataTable table = new DataTable();
            table.Columns.Add("Email");
            table.Columns.Add("Department");
            table.Rows.Add("two.dir@example.com", "IT");
            Util.WriteXlsx(Path.Combine(Folder, "two.xlsx"), table);
            // The xls file gets a different address, so each workbook's import can be told apart.
            table.Rows[0][0] = "three.dir@example.com";
            Util.WriteXls(Path.Combine(Folder, "three.xls"), table);
            WriteFile("bad.csv", "Name;Department\nNobody;IT\n");
            WriteFile(ImportCommand.PrefixFailedToMoveFile + " old.csv", "Email\nold.dir@example.com\n");
            WriteFile("notes.doc", "Email\nnotes.dir@example.com\n");

            var run = Import("-ImportDirectory:" + Folder);

            // The failure in bad.csv does not stop the other files or change the exit code.
            Assert.Equal(0, run.ExitCode);
            Assert.Contains("Mandatory column Email (or SMS) could not be found in file: " + Path.Combine(Folder, "bad.csv"), run.Output);
            // Ordinal order puts the capitalized prefix first. Only the failed, skipped and
            // unsupported files remain in the folder.
            Assert.Equal(new[] { "FAILED TO TRANSFER old.csv", "bad.csv", "notes.doc" }, Directory.GetFiles(Folder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            // With no Language column, the language is 0.
            Assert.Contains("Added invitee one.dir@example.com to quest 1001: language 0, prioritization Email, invite True, fields department=Sales", Service.Output);
            Assert.Contains("Added invitee two.dir@example.com", Service.Output);
            Assert.Contains("Added invitee three.dir@example.com", Service.Output);
            Assert.DoesNotContain("old.dir@example.com", Service.Output);
            Assert.DoesNotContain("notes.dir@example.com", Service.Output);
        }

        [Fact]
        public void DuplicatesAreIgnoredUnlessAllowedAndARefusedRowIsAFatalError()
        {
            // The second data row has neither email nor SMS. It counts as a fatal error, yet the
            // exit code stays 0.
            var first = Import("-ImportFile:" + WriteFile("first.csv", "Email;SMS\ndup@example.com;\n;\n"));
            Assert.Equal(0, first.ExitCode);
            Assert.Contains("Added=1 Ignored=0 Fatal Errors=1", first.Output);

            // Upper-case DUP still counts as a duplicate, so the comparison ignores case.
            var again = Import("-ImportFile:" + WriteFile("again.csv", "Email\nDUP@example.com\n"));
            Assert.Contains("Added=0 Ignored=1", again.Output);

            // Columns are found by name, so SMS may come first. The prioritization is passed on
            // exactly as given, in lower case. SendEmail:false shows as invite False, and the
            // invitee is named by email when both are set.
            var allowed = Import("-AllowDuplicates:true -ImportDelimiter:comma -SendEmail:false -DistributionPrioritization:sms -ImportFile:" + WriteFile("allowed.csv", "SMS,Email\n+4791000002,dup@example.com\n"));
            Assert.Contains("Added=1 Ignored=0", allowed.Output);
            Assert.Contains("Added invitee dup@example.com to quest 1001: language 0, prioritization sms, invite False", Service.Output);
        }

        [Fact]
        public void AFileWithoutTheNamedContactColumnStaysInPlace()
        {
            string file = WriteFile("mail.csv", "Mail;FirstName\nmail.column@example.com;Mia\n");

            // A column named Mail is not taken as the email column by default. The failed file
            // stays where it was.
            var missing = Import("-ImportFile:" + file);
            Assert.Equal(1, missing.ExitCode);
            Assert.Contains("Mandatory column Email (or SMS) could not be found", missing.Output);
            Assert.True(File.Exists(file));

            // -Email names the column to use, and after a successful import the file no longer
            // remains.
            var named = Import("-Email:Mail -ImportFile:" + file);
            Assert.Equal(0, named.ExitCode);
            Assert.Contains("Added=1 Ignored=0", named.Output);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void WrongCredentialsOrSecurityLockAreRefusedByTheService()
        {
            string file = WriteFile("lock.csv", "Email\nlock@example.com\n");

            // The expected message names only the security lock, so this run must get past the
            // user name and password.
            var run = ProgramRunner.Run("-Command:importinvitees -UserName:demo -Password:demo-password -QuestId:1001 -SecurityLock:WRONGLOCK0 -ImportFile:" + file);

            Assert.Equal(1, run.ExitCode);
            Assert.Contains("Invalid SecurityLock for quest 1001.", run.Output);
            // The file stays in place when the service refuses the import.
            Assert.True(File.Exists(file));
        }
    }

    public class ImportRuleTests : FolderTests
    {
        [Fact]
        public void LanguageCodesAreLookedUpByShortCodeThenThreeThenTwoLetterIsoCode()
        {
            LanguageSet languages = new LanguageSet();
            // The short code is tried first, then the three-letter and then the two-letter ISO
            // code. Lookup is case-sensitive: "eng" gives 2899 in the import test, but "ENG" gives
            // 0. An unknown or empty code gives 0 and does not throw.
            Assert.Equal(3119, languages.GetLanguageId("sin"));
            Assert.Equal(3039, languages.GetLanguageId("spa"));
            Assert.Equal(2899, languages.GetLanguageId("en"));
            Assert.Equal(3012, languages.GetLanguageId("ro"));
            Assert.Equal(0, languages.GetLanguageId("ENG"));
            Assert.Equal(0, languages.GetLanguageId(""));
        }

        [Fact]
        public void AnIso88591CsvIsReadAsUtf8EvenWhileAWriterHoldsIt()
        {
            string file = Path.Combine(Folder, "latin1.csv");
            // In ISO-8859-1, ø and Æ are single bytes that are not valid UTF-8. The parsed value
            // must still match the original text.
            File.WriteAllBytes(file, Encoding.GetEncoding("ISO-8859-1").GetBytes("Email;Name\nsoren@example.com;Søren Ærø\n"));
            // Held open by a writer that lets others read it, as a spreadsheet program does.
            using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
            {
                DataTable table = Util.ParseCsv(file);
                Assert.Equal("Søren Ærø", table.Rows[0]["Name"]);
            }
        }

        [Fact]
        public void SpreadsheetsSkipBlankRowsAndKeepValuesInTheirColumns()
        {
            NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet("Data");
            NPOI.SS.UserModel.IRow header = sheet.CreateRow(0);
            header.CreateCell(0).SetCellValue("Email");
            header.CreateCell(2).SetCellValue("Language");
            // A numeric header cell becomes the column name "2024".
            header.CreateCell(3).SetCellValue(2024);
            // This row holds only an empty cell, so it counts as blank and is skipped.
            sheet.CreateRow(1).CreateCell(0).SetCellValue("");
            NPOI.SS.UserModel.IRow row = sheet.CreateRow(2);
            row.CreateCell(0).SetCellValue("gap@example.com");
            row.CreateCell(2).SetCellValue("sv");
            // This cell lies right of the last header, so its value is dropped.
            row.CreateCell(4).SetCellValue("beyond the headers");
            string xls = Path.Combine(Folder, "gap.xls");
            using (FileStream stream = File.Create(xls))
            {
                workbook.Write(stream);
            }

            DataTable fromXls = Util.ParseXls(xls);
            // The header gap at index 1 is named C2, its one-based position.
            Assert.Equal(new[] { "Email", "C2", "Language", "2024" }, fromXls.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "gap@example.com", DBNull.Value, "sv", DBNull.Value }, fromXls.Rows.Cast<DataRow>().Single().ItemArray);

            DataTable table = new DataTable();
            table.Columns.Add("Email");
            // A blank row is skipped in xlsx files as well.
            table.Rows.Add("");
            table.Rows.Add("x@example.com");
            string xlsx = Path.Combine(Folder, "blank.xlsx");
            Util.WriteXlsx(xlsx, table);
            DataTable fromXlsx = Util.ParseXlsx(xlsx);
            Assert.Equal(1, fromXlsx.Rows.Count);
            Assert.Equal("x@example.com", fromXlsx.Rows[0]["Email"]);
        }
    }
}
