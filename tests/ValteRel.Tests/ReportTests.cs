/*
 * Tests the report engine on a project with nested folders, three reports and a small SQLite
 * customer table. Load builds that project, opens the Shop data source, and creates and fills the
 * table, so every test starts from the same three rows. The tests cover the folder and report
 * tree, reports run to files with run-time criteria, report creation gated by CanEditReports,
 * reading and checking report definitions, and the file types offered for each report type.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SQProxyWrapper;
using Xunit;

namespace ValteRel.Tests
{
    public class ReportTests
    {
        /// <summary>A project with nested folders, three reports and an SQLite database of three customers.</summary>
        private static SQProxy Load()
        {
            // Each call gets its own database file, so tests do not share rows.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
            // Passing "Shop" as the data source opens that connection during load, which the SQL
            // statements below rely on.
            SQProxy proxy = TestProject.Load(DataTests.Database(file, "<AppViews><AppView Caption='Customers'/></AppViews>")
                + "<Folders><Folder FolderName='Sales' CreatedBy='ann'>"
                + "<Folders><Folder FolderName='North' CreatedBy='bob'><Reports>"
                + "<Report ReportName='North customers' UserName='bob' SQLSelect='SELECT name FROM customer'/></Reports></Folder></Folders>"
                + "<Reports><Report ReportName='By city' UserName='ann' SQLSelect='SELECT name, city FROM customer' Header='Customers' Footer='End'>"
                + "<Fields><ReportField FieldName='customer.name' Heading='Name'/><ReportField FieldName='customer.city'/></Fields>"
                + "<Sorts><Sort FieldName='name' Ascending='false'/></Sorts>"
                + "<FilterConditions><FilterCondition FieldName='city' Operator='EQUALS' AskAtRunTime='true'><Values><ValueItem Value='York'/></Values></FilterCondition></FilterConditions>"
                + "</Report></Reports></Folder></Folders>"
                + "<Reports><Report ReportName='All/customers' UserName='ann' SQLSelect='SELECT name FROM customer'/></Reports>", "", "Shop");
            Database main = proxy.SQApplication.DataEngine.Databases.GetMainDatabase();
            main.ExecuteSQLStatement("CREATE TABLE customer (name TEXT, city TEXT)");
            // Three rows: two in Leeds and one in York, the city held in the stored filter.
            main.ExecuteSQLStatement("INSERT INTO customer VALUES ('ann', 'Leeds'), ('bob', 'York'), ('cy', 'Leeds')");
            return proxy;
        }

        [Fact]
        public void FoldersAndReportsFillATreeView()
        {
            using (SQProxy proxy = Load())
            {
                ReportEngine engine = proxy.SQApplication.ReportEngine;
                TreeView tree = new TreeView();
                engine.FillTreeView(tree);
                // Only the top-level folder becomes a root node; the report outside any folder is
                // not added to the tree.
                TreeNode sales = tree.Nodes["F1"];
                Assert.Single(tree.Nodes);
                // Node names are F or R plus an id. Inside a folder, subfolders come before
                // reports.
                Assert.Equal(new[] { "F2", "R2" }, sales.Nodes.Cast<TreeNode>().Select(n => n.Name));
                Assert.Equal(new[] { "North", "By city" }, sales.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("North customers", sales.Nodes["F2"].Nodes["R3"].Text);

                Assert.Equal("By city", engine.GetReports(1, "ann").ToString());
                // Folder 2 holds only a report owned by the other user, so this user gets none.
                Assert.Equal(0, engine.GetReports(2, "ann").Count);
                // With no arguments, only the reports outside any folder are returned.
                Assert.Equal("All/customers", engine.GetReports().ToString());
                Folder north = engine.GetFolders(1, "bob")[0];
                Assert.Equal(1, north.ParentID);
                // With no parent id, only top-level folders are searched, and that folder was
                // created by another user.
                Assert.Equal(0, engine.GetFolders("bob").Count);
                // An unknown name surfaces as TargetInvocationException, which means the error is
                // thrown inside a reflected call.
                Assert.Throws<TargetInvocationException>(() => engine.GetReport("nope"));
            }
        }

        [Fact]
        public void ReportsRunToFilesWithCriteriaValues()
        {
            using (SQProxy proxy = Load())
            {
                ReportEngine engine = proxy.SQApplication.ReportEngine;
                Values leeds = proxy.SQApplication.GetValuesCollection();
                leeds.AddItem("Leeds");
                AskAtRuntimeValues criteria = new AskAtRuntimeValues();
                criteria.AddItem(leeds);
                // The run-time value Leeds replaces the stored York. Rows come out in descending
                // name order because of the stored sort, and the header uses Heading where one is
                // set and the column name otherwise.
                string csv = engine.RunReport("By city", "CSV", criteria.ToString());
                Assert.Equal(new[] { "Name,city", "cy,Leeds", "ann,Leeds" }, File.ReadAllLines(csv));

                // With no criteria the stored value York applies. TXT output is tab-separated,
                // framed by the header and footer lines, and written under ReportsDirectory.
                Assert.True(engine.RunReportToFile("By city", "out.txt", "TXT", "", ""));
                Assert.Equal(new[] { "Customers", "Name\tcity", "bob\tYork", "End" },
                    File.ReadAllLines(Path.Combine(proxy.SQApplication.ReportsDirectory, "out.txt")));
                // An unsupported output type gives an empty path instead of throwing, and names
                // the type in ErrorMessage.
                Assert.Equal("", engine.RunReport("By city", "PDF"));
                Assert.Contains("PDF", engine.ErrorMessage);
                Assert.True(engine.PrintReport("North customers"));
                // Unlike GetReport, an unknown name here returns false.
                Assert.False(engine.PreviewReport("nope"));

                Report report = engine.GetReport("All/customers");
                Assert.True(report.SetOutputToFile("all.csv"));
                Assert.Equal("FILE", report.Output);
                Assert.True(report.RunReport());
                // All three customers are counted, and the snapshot file holds one header line
                // plus those three rows.
                Assert.Equal(3, report.Records);
                Assert.Equal(4, File.ReadAllLines(report.Snapshot).Length);
                // A PDF target is refused here as well.
                Assert.False(report.SetOutputToFile("all.pdf", "PDF"));
            }
        }

        [Fact]
        public void NewAndEditReportFollowCanEditReports()
        {
            using (SQProxy proxy = Load())
            {
                ReportEngine engine = proxy.SQApplication.ReportEngine;
                string key = proxy.SQApplication.DataEngine.AppViews.Item("Customers").Key;
                Assert.True(engine.NewReport("Q", key));
                // The new report is given a default numbered name and keeps the requested type.
                Assert.Equal("Q", engine.GetReport("New report 1").ReportType);
                Assert.False(engine.NewReport("Q", "no such view"));
                // Both an unknown view key and an unknown report type make NewReport return false.
                Assert.False(engine.NewReport("Z", key));
                Assert.True(engine.EditReport("By city"));
                proxy.SQApplication.CanEditReports = false;
                Assert.False(engine.EditReport("By city"));
                // Turning CanEditReports off blocks both editing and creating.
                Assert.False(engine.NewReport("Q", key));
            }
        }

        [Fact]
        public void ReportDefinitionsReadAndCheckTheirValues()
        {
            using (SQProxy proxy = Load())
            {
                Report report = proxy.SQApplication.ReportEngine.GetReport("By city");
                Assert.Equal("city", report.GetAskAtRuntimeFilter(0).FieldName);
                // An index past the last run-time filter gives null, not an exception.
                Assert.Null(report.GetAskAtRuntimeFilter(1));
                Assert.Equal(1, report.GetAskAtRuntimeFilterCount());
                // The filter text uses the operator in lower case.
                Assert.Equal("city equals York", report.GetReportFilter());
                Assert.Equal("Customers", report.GetReportHeader());
                // The slash in the report name becomes an underscore.
                Assert.Equal("All_customers", proxy.SQApplication.ReportEngine.GetReport("All/customers").EncodedName);

                Assert.Null(report.Fields.Item("nope"));
                ReportField name = report.Fields.Item("customer.name");
                Assert.Equal("Name", name.Heading);
                // The cursor name drops the table prefix from the field name.
                Assert.Equal("name", name.CursorFieldName);
                Assert.Throws<ArgumentException>(() => name.Chart = 3);
                Assert.Throws<ArgumentException>(() => name.TotalType = "Q");
                // Setters check their values and throw ArgumentException for values outside their
                // allowed set.
                Assert.Throws<ArgumentException>(() => report.Output = "FAX");
                Assert.False(report.HaveGroupedFields);
                name.Group = 1;
                // One field with a nonzero Group is enough to set HaveGroupedFields.
                Assert.True(report.HaveGroupedFields);

                Assert.False(report.Sorts[0].Ascending);
                CustomJoin join = report.CustomJoins.AddItem("orders");
                join.Table1 = "customer";
                // Custom joins are looked up by the table name they were added with.
                Assert.Equal("customer", report.CustomJoins.Item("orders").Table1);
            }
        }

        [Fact]
        public void FileTypesFollowTheReportType()
        {
            // The report type is trimmed and matched without regard to case.
            Assert.Equal(19, ReportEngine.GetFileTypesForReportType(" q ").Count);
            // Each entry's text joins an extension, a kind and a description with commas.
            Assert.Equal("XLS,DATA,Microsoft Excel - Data Only (*.xls)", ReportEngine.GetFileTypesForReportType("Q")[6].ToString());
            Assert.Empty(ReportEngine.GetFileTypesForReportType("D"));
            // The plain lookup returns an empty list for this type, while the web variant throws.
            Assert.Throws<ArgumentException>(() => ReportEngine.GetFileTypesForReportTypeViaWeb("D"));
        }
    }
}
