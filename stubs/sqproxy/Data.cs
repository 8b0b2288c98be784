// Stand-in for the reporting application's data engine, which can't be had here: its data model as
// project.xml gives it, plain SQL helpers, and databases whose data sources connect over
// System.Data.Odbc. It is not the real product.
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace LANRANIA
{
    public class DataEngine : SQObject
    {
        private const RegexOptions Sql = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        internal readonly List<string> Favorites = new List<string>();

        public Tables Tables { get; } = new Tables();
        public Fields Fields { get; } = new Fields();
        public Joins Joins { get; } = new Joins();
        public AppViews AppViews { get; } = new AppViews();
        public FilterConditions FilterConditions { get; } = new FilterConditions();
        public FilterConditions ExcludeConditions { get; } = new FilterConditions();
        public Databases Databases { get; } = new Databases();
        public bool PerformJoins { get; set; }
        public bool IncludeJoinsInWhere { get; set; }
        public bool QuerySplit { get; set; }

        public void AddToFavorites(string objectName) => Favorites.Add(objectName);

        /// <summary>The items between SELECT and FROM, split at commas outside brackets.</summary>
        public StringList GetFieldsFromSQLStatement(string sqlStatement)
        {
            StringList fields = new StringList();
            Match select = Regex.Match(sqlStatement, @"\bSELECT\s+(.*?)\s+FROM\b", Sql);
            string list = select.Groups[1].Value;
            int depth = 0, start = 0;
            for (int i = 0; i <= list.Length; i++)
            {
                if (i == list.Length || (list[i] == ',' && depth == 0))
                {
                    if (list.Substring(start, i - start).Trim() != "")
                        fields.List.Add(list.Substring(start, i - start).Trim());
                    start = i + 1;
                }
                else if (list[i] == '(' || list[i] == '[')
                    depth++;
                else if (list[i] == ')' || list[i] == ']')
                    depth--;
            }
            return fields;
        }

        /// <summary>The first table after FROM; a name with two or more dots gives all before its last dot.</summary>
        public string GetTableFromSQLStatement(string sqlStatement)
        {
            string table = Regex.Match(sqlStatement, @"\bFROM\s+([^\s,;()]+)", Sql).Groups[1].Value;
            return table.Count(c => c == '.') >= 2 ? table.Substring(0, table.LastIndexOf('.')) : table;
        }

        /// <summary>Each table after FROM and after each JOIN, without aliases.</summary>
        public StringList GetTablesFromSQLStatement(string sqlStatement)
        {
            StringList tables = new StringList();
            foreach (Match m in Regex.Matches(sqlStatement, @"\b(?:FROM|JOIN)\s+([^\s,;()]+)", Sql))
                tables.List.Add(m.Groups[1].Value);
            return tables;
        }

        public string AddToFields(string sqlStatement, string fields)
        {
            Match from = Regex.Match(sqlStatement, @"\s+FROM\b", Sql);
            return from.Success ? sqlStatement.Insert(from.Index, ", " + fields) : sqlStatement + ", " + fields;
        }

        /// <summary>WHERE condition, or AND condition when there is a WHERE, before GROUP BY or ORDER BY.</summary>
        public string AddToWhere(string sqlStatement, string condition)
        {
            Match tail = Regex.Match(sqlStatement, @"\s+(?:GROUP|ORDER)\s+BY\b", Sql);
            int at = tail.Success ? tail.Index : sqlStatement.Length;
            string head = sqlStatement.Substring(0, at);
            string word = Regex.IsMatch(head, @"\bWHERE\b", Sql) ? " AND " : " WHERE ";
            return head + word + condition + sqlStatement.Substring(at);
        }

        /// <summary>There is nobody to prompt: a new list holding copies of the given values, if any.</summary>
        public Values GetValuesForField(string fieldName, string op) => new Values();

        public Values GetValuesForField(string fieldName, string op, Values values) => values?.Copy() ?? new Values();

        public Values GetValuesForParameter(string caption, string dataType, int length, int decimals, string op) => new Values();

        public Values GetValuesForParameter(string caption, string dataType, int length, int decimals, string op, Values values) => values?.Copy() ?? new Values();
    }

    /// <summary>A list of strings with a one-based Item.</summary>
    public class StringList : SQObject
    {
        internal readonly List<string> List = new List<string>();
        public int Count => List.Count;
        public string Item(int index) => index >= 1 && index <= List.Count ? List[index - 1] : null;
    }

    public class Table : SQObject
    {
        public string Alias { get; set; }
        public string Caption { get; set; }
        public string Database { get; set; }
        public string DataGroup { get; set; }
        public string Location { get; set; }
        public string OriginalTable { get; set; }
        public bool Reportable { get; set; }
        public string Roles { get; set; }
        public string Schema { get; set; }
        public string SubTableFilter { get; set; }
        public string UserDefined { get; set; }
        public string Version { get; set; }
        public bool Virtual { get; set; }
    }

    public class Tables : SQItems<Table>
    {
        public Tables() : base("Alias") { }
    }

    public class Field : SQObject
    {
        private int? _order;

        public string Alias { get; set; }
        public bool AllowValues { get; set; }
        public bool Calculated { get; set; }
        public string Caption { get; set; }
        public string Comment { get; set; }
        public int Decimals { get; set; }
        public bool Exact { get; set; }
        public string Expression { get; set; }
        public bool Favorite { get; set; }
        public string FieldList { get; set; }
        public string FieldName { get; set; }
        public bool Filterable { get; set; }
        public string Format { get; set; }
        public string Heading { get; set; }
        public int Length { get; set; }
        public string Other { get; set; }
        public int OutputLength { get; set; }
        public string OutputType { get; set; }
        public string Picture { get; set; }
        public bool Reportable { get; set; }
        public string Roles { get; set; }
        public bool Sortable { get; set; }
        public bool SQExpression { get; set; }
        public string Type { get; set; }
        public string UserDefined { get; set; }
        public string ValuesMethod { get; set; }
        public string Version { get; set; }

        /// <summary>Its one-based place in its collection, unless one was set.</summary>
        public int Order
        {
            get { return _order ?? Parent.IndexOf(this) + 1; }
            set { _order = value; }
        }
    }

    public class FieldCollection<T> : SQItems<T> where T : Field, new()
    {
        public FieldCollection() : base("FieldName") { }

        public string AliasFilter { get; set; }

        /// <summary>Adds a copy of the source field under the name.</summary>
        public T AddItem(object source, string name)
        {
            T item = new T();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                PropertyInfo from = source.GetType().GetProperty(p.Name);
                if (p.Name != "Order" && p.CanWrite && from != null && from.PropertyType == p.PropertyType)
                    p.SetValue(item, from.GetValue(source));
            }
            item.FieldName = name;
            return Add(item);
        }
    }

    public class Fields : FieldCollection<Field> { }

    public class Join : SQObject
    {
        public string ChildExpression { get; set; }
        public string ChildTable { get; set; }
        public string JoinExpression { get; set; }
        public string JoinName { get; set; }
        public int JoinType { get; set; }
        public string ParentExpression { get; set; }
        public string ParentTable { get; set; }
        public string Version { get; set; }
        public int Weight { get; set; }
    }

    public class Joins : SQItems<Join>
    {
        public Joins() : base("JoinName") { }
    }

    public class AppView : SQObject
    {
        public string Caption { get; set; }
        public string DataGroup { get; set; }
        public AppViewFields Fields { get; } = new AppViewFields();
        public string Key { get; } = Guid.NewGuid().ToString();
        public bool MainList { get; set; }
        public int Order { get; set; }
        public string ParentKey { get; set; }
    }

    public class AppViews : SQItems<AppView>
    {
        public AppViews() : base("Caption") { }
    }

    public class AppViewField : SQObject
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Heading { get; set; }
        public int Order { get; set; }
    }

    public class AppViewFields : SQItems<AppViewField>
    {
        public AppViewFields() : base("FieldName") { }
    }

    public class FilterCondition : SQObject
    {
        private static readonly Dictionary<string, string> Sql = new Dictionary<string, string>
        {
            { "EQUALS", "{0} = {1}" }, { "NOT EQUALS", "{0} <> {1}" },
            { "GREATER THAN", "{0} > {1}" }, { "GREATER THAN OR EQUAL", "{0} >= {1}" },
            { "LESS THAN", "{0} < {1}" }, { "LESS THAN OR EQUAL", "{0} <= {1}" },
            { "BEGINS WITH", "{0} LIKE {1}" }, { "NOT BEGINS WITH", "{0} NOT LIKE {1}" },
            { "CONTAINS", "{0} LIKE {1}" }, { "NOT CONTAINS", "{0} NOT LIKE {1}" },
            { "BETWEEN", "{0} BETWEEN {1} AND {2}" }, { "NOT BETWEEN", "{0} NOT BETWEEN {1} AND {2}" },
            { "IS ONE OF", "{0} IN ({3})" }, { "IS NOT ONE OF", "{0} NOT IN ({3})" },
            { "IS KNOWN", "{0} IS NOT NULL" }, { "IS UNKNOWN", "{0} IS NULL" },
            { "IS BLANK", "{0} = ''" }, { "IS NOT BLANK", "{0} <> ''" },
            { "IS YES", "{0} = 1" }, { "IS NO", "{0} = 0" },
        };

        private static readonly Dictionary<string, string> Synonyms = new Dictionary<string, string>
        {
            { "IS NOT EQUAL", "NOT EQUALS" }, { "DOES NOT BEGIN WITH", "NOT BEGINS WITH" },
            { "DOES NOT CONTAIN", "NOT CONTAINS" }, { "IS BETWEEN", "BETWEEN" }, { "IS NOT BETWEEN", "NOT BETWEEN" },
            { "NOT IS BETWEEN", "NOT BETWEEN" }, { "NOT IS ONE OF", "IS NOT ONE OF" }, { "NOT IS BLANK", "IS NOT BLANK" },
        };

        public bool AskAtRunTime { get; set; }
        public bool CaseSensitive { get; set; }
        public string Connection { get; set; } = "AND";
        public string FieldName { get; set; }
        public bool IncludeInDisplay { get; set; }
        public string Operator { get; set; }
        public string ValueType { get; set; }
        public Values Values { get; } = new Values();

        public string Condition => ToSql(Values.Objects, new List<object>());

        public string Display =>
            FieldName + " " + (Operator ?? "").ToLower() + (Values.Count > 0 ? " " + string.Join(", ", Values.List) : "");

        private string Canonical
        {
            get
            {
                string op = (Operator ?? "").ToUpper().Trim();
                if (Synonyms.ContainsKey(op))
                    return Synonyms[op];
                return !Sql.ContainsKey(op) && op.StartsWith("IS ") && Sql.ContainsKey(op.Substring(3)) ? op.Substring(3) : op;
            }
        }

        internal bool TakesList => Canonical.Contains("BETWEEN") || Canonical.Contains("ONE OF");

        /// <summary>
        /// The SQL for the condition over the given values, with a ? for each value it binds into
        /// bind; with ValueType FIELD or EXPRESSION the values are SQL that stays as given.
        /// </summary>
        internal string ToSql(IList<object> values, List<object> bind)
        {
            string op = Canonical;
            if (!Sql.ContainsKey(op))
                throw new InvalidOperationException(string.Format("Unknown operator '{0}'", Operator));
            string template = Sql[op];
            int used = template.Contains("{3}") ? values.Count : template.Contains("{2}") ? 2 : template.Contains("{1}") ? 1 : 0;
            bool literal = string.Equals(ValueType, "FIELD", StringComparison.OrdinalIgnoreCase)
                || string.Equals(ValueType, "EXPRESSION", StringComparison.OrdinalIgnoreCase);
            string[] tokens = new string[Math.Max(used, 2)];
            for (int i = 0; i < used; i++)
            {
                object value = i < values.Count ? values[i] : null;
                tokens[i] = literal ? Convert.ToString(value, CultureInfo.InvariantCulture) : "?";
                if (!literal)
                    bind.Add(op.EndsWith("BEGINS WITH") ? value + "%" : op.EndsWith("CONTAINS") ? "%" + value + "%" : value);
            }
            return string.Format(template, FieldName, tokens[0], tokens[1], string.Join(", ", tokens.Take(used)));
        }
    }

    public class FilterConditions : SQItems<FilterCondition>
    {
        public FilterConditions() : base("FieldName") { }

        public FilterCondition AddItem() => Add(new FilterCondition());
    }

    public class Database : SQObject
    {
        private DataSourceItem _current;

        public string DatabaseName { get; set; }
        public string Description { get; set; }
        public bool Active { get; set; }
        public bool Quiet { get; set; }
        public bool MainDatabase { get; set; }
        public DataSources DataSources { get; } = new DataSources();
        public string DataSourceName => _current?.Name ?? "";
        public bool Connected => _current?.Connection != null;

        /// <summary>The open data source; setting it opens it.</summary>
        public DataSourceItem CurrentDataSource
        {
            get { return _current; }
            set { Open(value); }
        }

        /// <summary>Closes the open data source and connects the one with that name or DataSource.</summary>
        public bool OpenDataSource(string dataSourceName)
        {
            DataSourceItem source = DataSources.Item(dataSourceName) ?? DataSources.List.Find(d => d.DataSource == dataSourceName);
            if (source != null)
                return Open(source);
            ErrorMessage = string.Format("There is no data source '{0}'", dataSourceName);
            return false;
        }

        private bool Open(DataSourceItem source)
        {
            _current?.Disconnect();
            _current = null;
            if (!source.Connect())
            {
                ErrorMessage = source.ErrorMessage;
                return false;
            }
            _current = source;
            ErrorMessage = "";
            return true;
        }

        public string ExecuteSQLStatement(string sqlStatement) => ExecuteSQLStatement(sqlStatement, new Values());

        /// <summary>
        /// Runs the statement with the values bound in order to its ?; one line per result row,
        /// values separated by commas.
        /// </summary>
        public string ExecuteSQLStatement(string sqlStatement, Values values)
        {
            try
            {
                List<string> rows = new List<string>();
                using (OdbcCommand command = Command(sqlStatement, values.Objects))
                using (OdbcDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        rows.Add(string.Join(",", Row(reader)));
                ErrorMessage = "";
                return string.Join(Environment.NewLine, rows);
            }
            catch (Exception e)
            {
                ErrorMessage = e.Message;
                return "";
            }
        }

        internal OdbcCommand Command(string sqlStatement, IEnumerable<object> values)
        {
            if (!Connected)
                throw new InvalidOperationException(string.Format("The database '{0}' has no open data source", DatabaseName));
            OdbcCommand command = _current.Connection.CreateCommand();
            command.CommandText = sqlStatement;
            if (_current.CommandTimeout > 0)
                command.CommandTimeout = _current.CommandTimeout;
            foreach (object value in values)
                command.Parameters.AddWithValue("?", value ?? DBNull.Value);
            return command;
        }

        internal static IEnumerable<string> Row(OdbcDataReader reader)
        {
            for (int i = 0; i < reader.FieldCount; i++)
                yield return Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
        }
    }

    public class Databases : SQItems<Database>
    {
        public Databases() : base("DatabaseName") { }

        /// <summary>The one whose MainDatabase is set, else the first.</summary>
        public Database GetMainDatabase() => List.Find(d => d.MainDatabase) ?? Item(1);
    }

    public class DataSourceItem : SQObject
    {
        private static int _handles;
        private string _name;
        internal OdbcConnection Connection;

        public override string DotNetWrapperType => "DataSource";
        internal string Name { get { return _name ?? DataSource; } set { _name = value; } }
        public string BaseURL { get; set; }
        public int CommandTimeout { get; set; }
        public int ConnectionHandle { get; set; }
        public string ConnectionString { get; set; }
        public int ConnectionTimeout { get; set; }
        public string Database { get; set; }
        public string DataSource { get; set; }
        public string Description { get; set; }
        public string Driver { get; set; }
        public string DSN { get; set; }
        public string Method { get; set; }
        public string OtherConnectInfo { get; set; }
        public string Password { get; set; }
        public string Server { get; set; }
        public bool Shared { get; set; }
        public string Specifier { get; set; }
        public string Type { get; set; }
        public string UserDefined { get; set; }
        public string UserName { get; set; }
        public bool UseTemplate { get; set; }
        public string WSDLURL { get; set; }

        /// <summary>Opens an ODBC connection for ODBC and ADO data sources.</summary>
        public bool Connect()
        {
            string type = (Type ?? "").Trim().ToUpper();
            if (type != "ODBC" && type != "ADO")
            {
                ErrorMessage = string.Format("The stand-in connects ODBC and ADO data sources only, not '{0}'", Type);
                return false;
            }
            Disconnect();
            OdbcConnection connection = new OdbcConnection(string.IsNullOrEmpty(ConnectionString) ? BuiltConnectionString() : ConnectionString);
            try
            {
                if (ConnectionTimeout > 0)
                    connection.ConnectionTimeout = ConnectionTimeout;
                connection.Open();
            }
            catch (Exception e)
            {
                connection.Dispose();
                ErrorMessage = e.Message;
                return false;
            }
            Connection = connection;
            ConnectionHandle = ++_handles;
            ErrorMessage = "";
            return true;
        }

        private string BuiltConnectionString()
        {
            string[] names = { "Driver", "DSN", "Server", "Database", "UID", "PWD" };
            string[] values = { Driver, DSN, Server, Database, UserName, Password };
            return string.Concat(names.Zip(values, (n, v) => string.IsNullOrEmpty(v) ? "" : n + "=" + v + ";")) + OtherConnectInfo;
        }

        public bool Disconnect()
        {
            Connection?.Dispose();
            Connection = null;
            ConnectionHandle = 0;
            return true;
        }
    }

    public class DataSources : SQItems<DataSourceItem>
    {
        public DataSources() : base("Name") { }

        /// <summary>A data source of that type whose DataSource starts as its name.</summary>
        public object AddItem(string type, string name)
        {
            if (Item(name) != null)
                return -1;
            return Add(new DataSourceItem { Type = type, DataSource = name, Name = name });
        }
    }
}
