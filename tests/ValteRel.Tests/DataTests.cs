/*
 * Tests the data engine against projects from TestProject. One test checks the SQL text helpers,
 * one builds filter conditions and copies fields without opening a database, and one opens SQLite
 * data sources and runs statements. Database builds the project body shared with ReportTests: a
 * customer table alias, two fields, and a main database whose only data source is named Shop and
 * points its ODBC connection string at the given file.
 */
using System;
using System.IO;
using SQProxyWrapper;
using Xunit;

namespace ValteRel.Tests
{
    public class DataTests
    {
        /// <summary>
        /// The more argument is inserted just before the closing DataEngine tag, so callers can add
        /// sibling sections such as AppViews.
        /// </summary>
        internal static string Database(string file, string more = "") =>
            "<DataEngine><Tables><Table Alias='c' OriginalTable='customer'/></Tables>"
            + "<Fields><Field FieldName='customer.city' Alias='Town' OutputType='C'/><Field FieldName='customer.name'/></Fields>"
            + "<Databases><Database DatabaseName='Main' MainDatabase='true'><DataSources>"
            + "<DataSource DataSource='Shop' Type='ODBC' ConnectionString='Driver=SQLite3;Database=" + file + "'/>"
            + "</DataSources></Database></Databases>" + more + "</DataEngine>";

        [Fact]
        public void SqlHelpersTakeStatementsApart()
        {
            using (SQProxy proxy = TestProject.Load())
            {
                DataEngine engine = proxy.SQApplication.DataEngine;
                Assert.Equal(new[] { "customer", "orders" },
                    engine.GetTablesFromSQLStatement("SELECT c.name FROM customer c INNER JOIN orders o ON c.id = o.cust"));
                Assert.Equal("db.dbo", engine.GetTableFromSQLStatement("SELECT * FROM db.dbo.customer WHERE 1 = 1"));
                Assert.Equal(new[] { "a", "ROUND(b, 2)", "c" }, engine.GetFieldsFromSQLStatement("SELECT a, ROUND(b, 2), c FROM t"));
                Assert.Empty(engine.GetTablesFromSQLStatement("SELECT 1"));
                // With no WHERE clause, the condition is placed before ORDER BY instead of being
                // appended after it.
                Assert.Equal("SELECT a FROM t WHERE a = 1 ORDER BY a", engine.AddToWhere("SELECT a FROM t ORDER BY a", "a = 1"));
                // With an existing WHERE clause, the new condition is joined to it with AND.
                Assert.Equal("SELECT a FROM t WHERE b = 2 AND a = 1", engine.AddToWhere("SELECT a FROM t WHERE b = 2", "a = 1"));
                Assert.Equal("SELECT a, b FROM t", engine.AddToFields("SELECT a FROM t", "b"));
            }
        }

        [Fact]
        public void DataModelBuildsConditionsAndCopiesFields()
        {
            // The database file is never opened in this test, so every assertion here runs against
            // the model alone.
            using (SQProxy proxy = TestProject.Load(Database("unused.db")))
            {
                DataEngine engine = proxy.SQApplication.DataEngine;
                FilterCondition city = engine.FilterConditions.AddItem("customer.city");
                city.Operator = "begins with";
                city.Values.AddItem("Lon");
                // A friendly operator becomes SQL with a parameter placeholder, while Display
                // keeps the operator and the value as the user typed them.
                Assert.Equal("customer.city LIKE ?", city.Condition);
                Assert.Equal("customer.city begins with Lon", city.Display);
                Assert.Equal("Town", city.GetFieldObject(engine).Alias);
                // A raw SQL operator is refused; only the named operators are accepted.
                Assert.Throws<ArgumentException>(() => city.Operator = "LIKE");
                Assert.Throws<ArgumentException>(() => city.ValueType = "");

                city.Operator = "IS NOT ONE OF";
                city.Values.AddItem("Leeds");
                // Each value becomes one placeholder, so two values give "(?, ?)".
                Assert.Equal("customer.city NOT IN (?, ?)", city.Condition);
                city.Operator = "EQUALS";
                city.ValueType = "FIELD";
                // With ValueType FIELD the first value goes into the SQL directly instead of as a
                // placeholder, and the second value is not used.
                Assert.Equal("customer.city = Lon", city.Condition);

                Fields fields = engine.Fields;
                // Adding an existing field copies its alias and appends the copy after the two
                // defined fields, which gives an Order of 3.
                Field copy = fields.AddItem(fields.Item("customer.city"));
                Assert.Equal("Town", copy.Alias);
                Assert.Equal(3, copy.Order);
                Assert.Throws<ArgumentException>(() => copy.OutputType = "Z");
                // The copy is appended at the end, so the second original field stays at index 1.
                Assert.Equal("customer.name", fields[1].FieldName);

                Values values = proxy.SQApplication.GetValuesCollection();
                values.AddItem("a");
                values.AddItem("b");
                Assert.Equal("a,b", engine.GetValuesForField("customer.city", "IS ONE OF", values).ToString());
                // No data source is open, and the test expects an empty collection rather than an
                // exception, including when the values argument is null.
                Assert.Equal(0, engine.GetValuesForParameter("City", "C", 20, 0, "EQUALS").Count);
                Assert.Equal(0, engine.GetValuesForField("customer.city", "=", null).Count);
            }
        }

        [Fact]
        public void DatabasesOpenDataSourcesAndRunSql()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
            SQProxy failing = new SQProxy();
            // This project has a database but no users and is loaded with one extra argument. It
            // fails with error code 3, which is kept apart from codes 1 and 2 checked in
            // ProxyTests.
            Assert.False(failing.LoadProject(TestProject.Write("<Project>" + Database(file) + "</Project>"), "Nope"));
            Assert.Equal(3, failing.ErrorCode);

            using (SQProxy proxy = TestProject.Load(Database(file)))
            {
                Databases databases = proxy.SQApplication.DataEngine.Databases;
                Database main = databases.GetMainDatabase();
                // A data source type the engine does not know is rejected.
                Assert.Throws<ArgumentException>(() => main.DataSources.AddItem("XYZ", "Other"));
                Assert.True(main.OpenDataSource("Shop"));
                Assert.True(main.Connected);
                Assert.Equal("Shop", main.DataSourceName);

                main.ExecuteSQLStatement("CREATE TABLE t (id INTEGER, name TEXT)");
                Values row = proxy.SQApplication.GetValuesCollection();
                row.AddItem(1);
                row.AddItem("ann");
                // Statements that return no rows give an empty string.
                Assert.Equal("", main.ExecuteSQLStatement("INSERT INTO t VALUES (?, ?)", row));
                // A query's result comes back as text, with the column values joined by commas.
                Assert.Equal("1,ann", main.ExecuteSQLStatement("SELECT id, name FROM t"));
                // A failing statement also returns an empty string, so ErrorMessage is the only
                // way to tell it apart from an empty result.
                Assert.Equal("", main.ExecuteSQLStatement("SELECT nothing FROM nowhere"));
                Assert.NotEqual("", main.ErrorMessage);

                // The type is given in lower case here, while the project XML uses upper case.
                DataSource second = main.DataSources.AddItem("odbc", "Second");
                second.Driver = "SQLite3";
                second.Database = file;
                second.UserName = "reader";
                Assert.Equal("reader", second.UserName);
                Assert.True(main.OpenDataSource(second));
                Assert.Equal("Second", main.DataSourceName);
                // Assigning CurrentDataSource switches back to Shop. Both sources use the same
                // file, so the row inserted earlier is still read.
                main.CurrentDataSource = databases.Item("Main").DataSources.Item("Shop");
                Assert.Equal("Shop", main.CurrentDataSource.Datasource);
                Assert.Equal("1,ann", main.ExecuteSQLStatement("SELECT * FROM t"));

                second.Driver = "NoSuchDriver";
                // An unknown driver makes Connect return false and leaves the reason on the data
                // source, not on the database.
                Assert.False(second.Connect());
                Assert.NotEqual("", second.ErrorMessage);
            }
        }
    }
}
