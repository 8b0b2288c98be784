// Stand-in for the reporting application's report engine, which can't be had here: the project's
// folders and reports, and one routine that runs a report's query over ODBC and writes CSV or TXT.
// There is no printer, screen or mail server. It is not the real product.
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace LANRANIA
{
    public class ReportEngine : SQObject
    {
        private IEnumerable<Folder> AllFolders => App.Root.All();
        private IEnumerable<Report> AllReports => AllFolders.SelectMany(f => f.Reports);

        public Folders GetFolders() => GetFolders(0);

        public Folders GetFolders(int folderID) => GetFolders(folderID, null);

        public Folders GetFolders(int folderID, string userName)
        {
            Folders folders = new Folders();
            Folder parent = AllFolders.FirstOrDefault(f => f.ID == folderID);
            if (parent != null)
                folders.List.AddRange(parent.Folders.Where(f => userName == null || f.CreatedBy == userName));
            return folders;
        }

        public Reports GetReports() => GetReports(0);

        public Reports GetReports(int folderID) => GetReports(folderID, null);

        public Reports GetReports(int folderID, string userName)
        {
            Reports reports = new Reports();
            Folder folder = AllFolders.FirstOrDefault(f => f.ID == folderID);
            if (folder != null)
                reports.List.AddRange(folder.Reports.Where(r => userName == null || r.UserName == userName));
            return reports;
        }

        /// <summary>The report of that name from any folder; throws when there is none.</summary>
        public Report GetReport(string reportName) => Find(reportName)
            ?? throw new ArgumentException(string.Format("There is no report '{0}'", reportName));

        private Report Find(string reportName)
        {
            Report report = AllReports.FirstOrDefault(r => r.ReportName == reportName);
            ErrorMessage = report == null ? string.Format("There is no report '{0}'", reportName) : "";
            return report;
        }

        /// <summary>Runs the report into a new file in the temp folder; "" on failure.</summary>
        public string RunReport(string reportName, string fileType, string fileSubType, string values)
        {
            Report report = Find(reportName);
            if (report == null)
                return "";
            string file = report.TempFile(fileType);
            return Result(report, report.Run(values, file, fileType)) ? file : "";
        }

        /// <summary>Runs the report into ReportsDirectory/file; type "" means CSV.</summary>
        public bool RunReportToFile(string reportName, string outputFileName, string fileType, string fileSubType, string values)
        {
            Report report = Find(reportName);
            return report != null && Result(report, report.Run(values, Path.Combine(App.ReportsDirectory, outputFileName), fileType));
        }

        /// <summary>There is no printer: runs the query and returns whether it ran.</summary>
        public bool PrintReport(string reportName, string printerName, string values)
        {
            Report report = Find(reportName);
            return report != null && Result(report, report.Run(values, null, null));
        }

        /// <summary>There is no screen: runs the query and returns whether it ran.</summary>
        public bool PreviewReport(string reportName, string values) => PrintReport(reportName, "", values);

        private bool Result(Report report, bool ran)
        {
            ErrorMessage = report.ErrorMessage;
            return ran;
        }

        /// <summary>There is no dialog: adds "New report N" of that type to the root folder.</summary>
        public bool NewReport(string type, string appView)
        {
            type = (type ?? "").Trim().ToUpper();
            if (!App.CanEditReports || type.Length != 1 || !"QXLCEDY".Contains(type)
                || App.DataEngine.AppViews.All(v => v.Key != appView))
                return false;
            int n = 1;
            while (AllReports.Any(r => r.ReportName == "New report " + n))
                n++;
            App.Root.Reports.Add(new Report { ReportName = "New report " + n, ReportType = type, ID = AllReports.Max(r => (int?)r.ID) + 1 ?? 1 });
            return true;
        }

        /// <summary>There is no form: true when the report exists and reports can be edited.</summary>
        public bool EditReport(string reportName) => Find(reportName) != null && App.CanEditReports;
    }

    public class Folder : SQObject
    {
        public DateTime CreatedAt { get; set; }
        public string CreatedBy { get; set; }
        public string FolderName { get; set; }
        public int ID { get; set; }
        public int ParentID { get; set; }
        public bool HasFolders => Folders.Count > 0;
        public bool HasChildren => Reports.Count > 0;
        internal Folders Folders { get; } = new Folders();
        internal Reports Reports { get; } = new Reports();

        /// <summary>This folder and every folder below it, in load order.</summary>
        internal IEnumerable<Folder> All() => new[] { this }.Concat(Folders.SelectMany(f => f.All()));

        /// <summary>Gives folders and reports without an ID the next one, in load order.</summary>
        internal void NumberAll()
        {
            int folders = All().Max(f => f.ID), reports = All().SelectMany(f => f.Reports).Max(r => (int?)r.ID) ?? 0;
            foreach (Folder folder in All())
            {
                if (folder != this && folder.ID == 0)
                    folder.ID = ++folders;
                foreach (Folder sub in folder.Folders)
                    sub.ParentID = folder.ID;
                foreach (Report report in folder.Reports.Where(r => r.ID == 0))
                    report.ID = ++reports;
            }
        }
    }

    public class Folders : SQItems<Folder>
    {
        public Folders() : base("FolderName") { }
    }

    public class Report : SQObject
    {
        private string _fileType = "CSV";

        public bool Advanced { get; set; }
        public bool AllowDuplicates { get; set; }
        public bool AllowEmptyResultSet { get; set; }
        public bool AllowFilter { get; set; }
        public bool AllowSort { get; set; }
        public string BCCRecipients { get; set; }
        public string CCRecipients { get; set; }
        public string Comments { get; set; }
        public CustomJoins CustomJoins { get; } = new CustomJoins();
        public string DataGroup { get; set; }
        public bool DisplayFilter { get; set; }
        public bool Distinct { get; set; }
        public string EmailBody { get; set; }
        public string EmailSubject { get; set; }
        public int EndPage { get; set; }
        public bool EraseFile { get; set; }
        public FilterConditions ExcludeConditions { get; } = new FilterConditions();
        public ReportFields Fields { get; } = new ReportFields();
        public FilterConditions FilterConditions { get; } = new FilterConditions();
        public string Footer { get; set; }
        public bool ForEachMode { get; set; }
        public string Header { get; set; }
        public int ID { get; set; }
        public int Margin { get; set; }
        public int Orientation { get; set; }
        public string Output { get; set; }
        public string OutputFileName { get; set; }
        public string Recipients { get; set; }
        public int Records { get; private set; }
        public string ReportName { get; set; }
        public string ReportType { get; set; }
        public bool ShowTotalsInGroupHeader { get; set; }
        public string Snapshot { get; private set; }
        public Sorts Sorts { get; } = new Sorts();
        public string SQLSelect { get; set; }
        public int StartPage { get; set; }
        public bool Summary { get; set; }
        public string Template { get; set; }
        public bool Timestamp { get; set; }
        public string UserName { get; set; }

        public bool AskAtRunTime => FilterConditions.Any(f => f.AskAtRunTime);
        public bool HaveGroupedFields => Fields.Any(f => f.Group > 0);
        public string EncodedName => Regex.Replace(ReportName ?? "", "[\\\\/:*?\"<>|]", "_");

        public string GetReportHeader() => Header;
        public string GetReportFooter() => Footer;

        /// <summary>Each filter condition's Display joined by its Connection.</summary>
        public string GetReportFilter() => Joined(FilterConditions, f => f.Display);

        private static string Joined(FilterConditions conditions, Func<FilterCondition, string> text) =>
            string.Concat(conditions.Select((f, i) => (i == 0 ? "" : " " + f.Connection + " ") + text(f)));

        public bool SetOutputToFile(string fileName, string type, string subType)
        {
            if (Format(type) == null)
                return false;
            Output = "FILE";
            OutputFileName = fileName;
            _fileType = type;
            return true;
        }

        /// <summary>Runs to Output: FILE writes OutputFileName, EMAIL a file in the temp folder (there is no mail server), the others run the query only.</summary>
        public bool RunReport()
        {
            switch ((Output ?? "").Trim().ToUpper())
            {
                case "FILE": return Run(null, Path.Combine(App.ReportsDirectory, OutputFileName), _fileType);
                case "EMAIL": return Run(null, TempFile(_fileType), _fileType);
                default: return Run(null, null, null);
            }
        }

        /// <summary>Writes the output file without running to a printer.</summary>
        public bool CreateOutput(bool email) => Run(null,
            string.IsNullOrEmpty(OutputFileName) ? TempFile(_fileType) : Path.Combine(App.ReportsDirectory, OutputFileName), _fileType);

        internal string TempFile(string type) =>
            Path.Combine(Path.GetTempPath(), EncodedName + "-" + Guid.NewGuid().ToString("N") + "." + (Format(type) ?? "csv").ToLower());

        private string Format(string type)
        {
            string format = string.IsNullOrEmpty(type) ? "CSV" : type.Trim().ToUpper();
            if (format == "CSV" || format == "TXT")
                return format;
            ErrorMessage = string.Format("The stand-in writes CSV and TXT output only, not '{0}'", type);
            return null;
        }

        /// <summary>
        /// The one routine every run shares: the query with the filter and exclude conditions and
        /// the sorts, over ODBC on the main database's open data source, written to file as CSV or
        /// TXT when file is given. Criteria values give the ask-at-runtime conditions' values.
        /// </summary>
        internal bool Run(string criteria, string file, string type)
        {
            string format = file == null ? "CSV" : Format(type);
            if (format == null)
                return false;
            try
            {
                Queue<string> asked = new Queue<string>(string.IsNullOrEmpty(criteria) ? new string[0]
                    : XElement.Parse(criteria).Elements("value").Select(v => v.Value));
                List<object> bind = new List<object>();
                string sql = SQLSelect;
                string filter = Where(FilterConditions, asked, bind);
                if (filter != "")
                    sql = App.DataEngine.AddToWhere(sql, filter);
                string exclude = Where(ExcludeConditions, asked, bind);
                if (exclude != "")
                    sql = App.DataEngine.AddToWhere(sql, "NOT " + exclude);
                if (Sorts.Count > 0)
                    sql += " ORDER BY " + string.Join(", ", Sorts.OrderBy(s => s.Order).Select(s => s.FieldName + (s.Ascending ? " ASC" : " DESC")));

                string separator = format == "CSV" ? "," : "\t";
                List<string> lines = new List<string>();
                using (OdbcCommand command = App.DataEngine.Databases.GetMainDatabase().Command(sql, bind))
                using (OdbcDataReader reader = command.ExecuteReader())
                {
                    lines.Add(string.Join(separator, Enumerable.Range(0, reader.FieldCount).Select(i => Cell(Heading(reader.GetName(i)), format))));
                    while (reader.Read())
                        lines.Add(string.Join(separator, Database.Row(reader).Select(v => Cell(v, format))));
                }
                Records = lines.Count - 1;
                if (file != null)
                {
                    if (format == "TXT")
                    {
                        lines.Insert(0, Header ?? "");
                        lines.Add(Footer ?? "");
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                    File.WriteAllLines(file, lines);
                    Snapshot = file;
                }
                ErrorMessage = "";
                return true;
            }
            catch (Exception e)
            {
                ErrorMessage = e.Message;
                return false;
            }
        }

        /// <summary>The conditions joined by their Connection in brackets; an asked condition takes the next criteria value.</summary>
        private static string Where(FilterConditions conditions, Queue<string> asked, List<object> bind)
        {
            if (conditions.Count == 0)
                return "";
            return "(" + Joined(conditions, f =>
            {
                IList<object> values = f.Values.Objects;
                if (f.AskAtRunTime && asked.Count > 0)
                {
                    string text = asked.Dequeue();
                    values = (f.TakesList ? text.Split(',') : new[] { text }).ToList<object>();
                }
                return f.ToSql(values, bind);
            }) + ")";
        }

        private string Heading(string column)
        {
            ReportField field = Fields.FirstOrDefault(f => string.Equals(f.CursorFieldName, column, StringComparison.OrdinalIgnoreCase));
            return string.IsNullOrEmpty(field?.Heading) ? column : field.Heading;
        }

        private static string Cell(string value, string format) =>
            format == "CSV" && value.IndexOfAny(new[] { ',', '"', '\n' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;

    }

    public class Reports : SQItems<Report>
    {
        public Reports() : base("ReportName") { }
    }

    public class ReportField : Field
    {
        public bool Autofit { get; set; }
        public int BackColor { get; set; }
        public bool Bookmark { get; set; }
        public int Chart { get; set; }
        public string ChartFormat { get; set; }
        public string ChartInputMask { get; set; }
        public int ChartOrder { get; set; }
        public string ChartTotalType { get; set; }
        public int DataTrimming { get; set; }
        public int FontAlign { get; set; }
        public bool FontBold { get; set; }
        public bool FontItalic { get; set; }
        public string FontName { get; set; }
        public int FontSize { get; set; }
        public bool FontUnderline { get; set; }
        public int ForeColor { get; set; }
        public int Group { get; set; }
        public bool GroupCount { get; set; }
        public bool GroupOnOneLine { get; set; }
        public int HPosition { get; set; }
        public bool NewPage { get; set; }
        public bool NoTotalsForOneRecord { get; set; }
        public bool ResetPage { get; set; }
        public bool ShowPercent { get; set; }
        public bool Suppress { get; set; }
        public string TotalType { get; set; }
        public bool UseDefaultFormat { get; set; }
        public bool UseDefaultFormatForChart { get; set; }
        public int VPosition { get; set; }
        public int WidthOnReport { get; set; }
        public string CursorFieldName => App.GetDataSetFieldName(FieldName);
    }

    public class ReportFields : FieldCollection<ReportField> { }

    public class Sort : SQObject
    {
        public string Alias { get; set; }
        public bool Ascending { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public bool Group { get; set; }
        public int Order { get; set; }
    }

    public class Sorts : SQItems<Sort>
    {
        public Sorts() : base("FieldName") { }
    }

    public class CustomJoin : SQObject
    {
        internal string Name { get; set; }
        public string Table1 { get; set; }
        public string Table2 { get; set; }
        public string JoinType { get; set; }
    }

    public class CustomJoins : SQItems<CustomJoin>
    {
        public CustomJoins() : base("Name") { }
    }
}
