/*
 * Drives the reporting proxy through a whole run in one Main. The proxy loads a project, named by
 * the first argument or else a default, and hands back an application object. Every later step
 * goes through that object's data engine, report engine and value collections. The database's
 * first data source is repointed and opened before the table is created and filled, and only then
 * do the tree listing and the report run. The using block disposes of the proxy on both early
 * returns of 1 as well.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SQProxyWrapper;
using ValteRel;

namespace Example
{
    /// <summary>
    /// Loads the sample project, fills its database, lists its folders and reports, and runs one
    /// report to CSV with a criteria value.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            using (SQProxy proxy = new SQProxy())
            {
                if (!proxy.LoadProject(args.Length > 0 ? args[0] : "SampleProject", "ann", "secret"))
                {
                    Console.WriteLine(proxy.ErrorMessage);
                    return 1;
                }
                LANRANIAApplication app = proxy.SQApplication;

                // Points the data source at a new SQLite file and fills it, the values bound as parameters.
                Database database = app.DataEngine.Databases.GetMainDatabase();
                DataSource source = database.DataSources[0];
                // A fresh file per run, named by a GUID of 32 hex digits ("N" format) plus .db in
                // the temp folder, so CREATE TABLE does not meet a table from an earlier run.
                source.Database = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
                if (!database.OpenDataSource(source))
                {
                    Console.WriteLine(database.ErrorMessage);
                    return 1;
                }
                database.ExecuteSQLStatement("CREATE TABLE customer (name TEXT, city TEXT, sales INTEGER)");
                foreach (string row in new[] { "Ann,Leeds,120", "Bob,York,80", "Cy,Leeds,200" })
                {
                    // A new collection for each row, so items from earlier rows are not bound
                    // again.
                    Values values = app.GetValuesCollection();
                    // Splitting "Ann,Leeds,120" gives "Ann", "Leeds" and "120", all strings, bound
                    // in that order to the three ? marks.
                    foreach (string value in row.Split(','))
                        values.AddItem(value);
                    database.ExecuteSQLStatement("INSERT INTO customer VALUES (?, ?, ?)", values);
                }

                // The tree view is never displayed; it only holds the nodes that FillTreeView
                // adds, for Print to walk.
                TreeView tree = new TreeView();
                app.ReportEngine.FillTreeView(tree);
                Print(tree.Nodes, "");

                Values city = app.GetValuesCollection();
                city.AddItem("Leeds");
                AskAtRuntimeValues criteria = new AskAtRuntimeValues();
                criteria.AddItem(city);
                // The returned string is used as the path of the CSV file, which is then printed
                // whole.
                string file = app.ReportEngine.RunReport("Customers by city", "CSV", criteria.ToString());
                Console.WriteLine();
                Console.Write(File.ReadAllText(file));

                // The table names come from parsing the report's SELECT text, not from querying
                // the database.
                string sql = app.ReportEngine.GetReport("Customers by city").SQLSelect;
                Console.WriteLine();
                Console.WriteLine("Tables: " + string.Join(", ", app.DataEngine.GetTablesFromSQLStatement(sql)));
            }
            return 0;
        }

        /// <summary>
        /// Walks depth-first, printing Name then Text, with each level indented two spaces more
        /// than its parent.
        /// </summary>
        private static void Print(TreeNodeCollection nodes, string indent)
        {
            foreach (TreeNode node in nodes)
            {
                Console.WriteLine(indent + node.Name + " " + node.Text);
                Print(node.Nodes, indent + "  ");
            }
        }
    }
}
