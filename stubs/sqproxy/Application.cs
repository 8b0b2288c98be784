// Stand-in for the reporting application's application object, which can't be had here: the
// project's facts, users, parameters and value lists as project.xml gives them, and the plainest
// working form of its services. It is not the real product.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using sqproxy;

namespace LANRANIA
{
    public class Application : SQObject
    {
        private readonly sqproxyClass _proxy;

        internal Application(sqproxyClass proxy, string projectDirectory)
        {
            _proxy = proxy;
            ProjectDirectory = projectDirectory;
        }

        public override string DotNetWrapperType => "LANRANIAApplication";
        public string ApplicationName { get; set; }
        public string ShortApplicationName { get; set; }
        public string SerialNumber { get; set; }
        public bool CanEditReports { get; set; } = true;
        public bool CalledFromProxy => _proxy != null;
        public string Version => typeof(Application).Assembly.GetName().Version.ToString();
        public string ProjectDirectory { get; }
        public string ReportsDirectory => Path.Combine(ProjectDirectory, "Reports");
        public string ApplicationDataDirectory => Path.Combine(ProjectDirectory, "Data");
        public string ApplicationDirectory => Path.GetDirectoryName(typeof(Application).Assembly.Location);
        public string TargetApplicationDirectory => ApplicationDirectory;
        public string TimeZoneDesc => TimeZoneInfo.Local.StandardName;
        public int TimeZoneOffset => (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes;
        public Users Users { get; } = new Users();
        public Parameters Parameters { get; internal set; } = new Parameters();
        public Settings Settings { get; } = new Settings();
        public DataEngine DataEngine { get; } = new DataEngine();
        public ReportEngine ReportEngine { get; } = new ReportEngine();

        /// <summary>The root folder (ID 0); project.xml's Folders and Reports are its own.</summary>
        internal Folder Root { get; } = new Folder();
        internal Folders Folders => Root.Folders;
        internal Reports Reports => Root.Reports;
        public int ViewerLicenses { get; private set; }

        private readonly Dictionary<string, object> _customProperties = new Dictionary<string, object>();
        private string _status = "";

        public Values GetValuesCollection() => new Values();

        /// <summary>
        /// Records a custom property. Reflection can't see a member added at run time, so it can't
        /// be read back by name.
        /// </summary>
        public void AddProperty(string name) => AddProperty(name, "");

        public void AddProperty(string name, object value) => _customProperties[name] = value;

        public void SetViewerLicenses(int licenses) => ViewerLicenses = licenses;

        /// <summary>A reversible cipher: each byte of the text is shifted by the key's bytes.</summary>
        public string Encrypt(string text, string key) => Convert.ToBase64String(Shift(Encoding.UTF8.GetBytes(text), key, 1));

        public string Decrypt(string text, string key) => Encoding.UTF8.GetString(Shift(Convert.FromBase64String(text), key, -1));

        private static byte[] Shift(byte[] bytes, string key, int direction)
        {
            byte[] shifts = Encoding.UTF8.GetBytes(key ?? "");
            for (int i = 0; i < bytes.Length && shifts.Length > 0; i++)
                bytes[i] = (byte)(bytes[i] + direction * shifts[i % shifts.Length]);
            return bytes;
        }

        public string GetINIValue(string file, string section, string entry) => GetINIValue(file, section, entry, "");

        public string GetINIValue(string file, string section, string entry, string defaultValue)
        {
            string path = IniPath(file), current = null, prefix = entry + "=";
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path).Select(l => l.Trim()))
                {
                    if (line.StartsWith("["))
                        current = line.Trim('[', ']');
                    else if (current == section && line.StartsWith(prefix))
                        return line.Substring(prefix.Length);
                }
            return defaultValue;
        }

        public bool SetINIValue(string file, string section, string entry, string value)
        {
            string path = IniPath(file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            List<string> lines = File.Exists(path) ? File.ReadAllLines(path).ToList() : new List<string>();
            int start = lines.FindIndex(l => l.Trim() == "[" + section + "]");
            if (start < 0)
            {
                lines.Add("[" + section + "]");
                start = lines.Count - 1;
            }
            int end = lines.FindIndex(start + 1, l => l.Trim().StartsWith("["));
            end = end < 0 ? lines.Count : end;
            int at = lines.FindIndex(start + 1, end - start - 1, l => l.Trim().StartsWith(entry + "="));
            if (at < 0)
                lines.Insert(end, entry + "=" + value);
            else
                lines[at] = entry + "=" + value;
            File.WriteAllLines(path, lines);
            return true;
        }

        private string IniPath(string file) => Path.Combine(ApplicationDataDirectory, file);

        public string GetRegistryValue(string name) => GetRegistryValue(name, "", "");

        public string GetRegistryValue(string name, string defaultValue) => GetRegistryValue(name, defaultValue, "");

        public string GetRegistryValue(string name, string defaultValue, string node)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath(node)))
                return key?.GetValue(name) as string ?? defaultValue;
        }

        public string SetRegistryValue(string name, string value) => SetRegistryValue(name, value, "");

        /// <summary>Stores the value and returns the one it replaced ("" when none).</summary>
        public string SetRegistryValue(string name, string value, string node)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath(node)))
            {
                string old = key.GetValue(name) as string ?? "";
                key.SetValue(name, value);
                return old;
            }
        }

        private string RegistryPath(string node) =>
            @"Software\" + ApplicationName + (string.IsNullOrEmpty(node) ? "" : @"\" + node);

        /// <summary>
        /// Starts the program and returns its exit code; -1 when it can't start, doesn't end within
        /// the proxy's timeout, or the operation isn't "open".
        /// </summary>
        public int Execute(string fileName, string operation, string workingDirectory, string parameters)
        {
            if (operation != "" && !string.Equals(operation, "open", StringComparison.OrdinalIgnoreCase))
                return -1;
            try
            {
                using (Process process = Process.Start(new ProcessStartInfo(fileName, parameters)
                    { WorkingDirectory = workingDirectory, UseShellExecute = false }))
                {
                    int timeout = _proxy != null && _proxy.ProxyTimeout > 0 ? _proxy.ProxyTimeout * 1000 : -1;
                    return process.WaitForExit(timeout) ? process.ExitCode : -1;
                }
            }
            catch (Exception e)
            {
                ShowErrorMessage(e.Message);
                return -1;
            }
        }

        /// <summary>There is nobody to ask: logs the prompt and returns the default.</summary>
        public string PromptUserForValue(string prompt) => PromptUserForValue(prompt, "", "");

        public string PromptUserForValue(string prompt, string caption) => PromptUserForValue(prompt, caption, "");

        public string PromptUserForValue(string prompt, string caption, string defaultValue)
        {
            Log("Prompt: " + prompt);
            return defaultValue;
        }

        /// <summary>There is no screen: the message goes to standard error and the log.</summary>
        public void ShowErrorMessage(string message)
        {
            ErrorMessage = message;
            Console.Error.WriteLine(message);
            Log("Error: " + message);
        }

        /// <summary>Logs the status and returns the one shown before.</summary>
        public string ShowStatus(string message)
        {
            string before = _status;
            _status = message;
            Log("Status: " + message);
            return before;
        }

        public void UpdateProgressBar(int percentage) => Log(percentage + "%");

        /// <summary>Called once project.xml is read.</summary>
        internal void Loaded()
        {
            Root.NumberAll();
            Adopt(this);
        }

        internal void Log(string line) => _proxy?.Log(line);

        internal bool QuerySplit
        {
            get { return DataEngine.QuerySplit; }
            set { DataEngine.QuerySplit = value; }
        }

        internal bool OpenMainDataSource(string name)
        {
            Database main = DataEngine.Databases.GetMainDatabase();
            return main != null && main.OpenDataSource(name);
        }

        /// <summary>The data engine field's Alias where it has one, else the part after the last '.'.</summary>
        public string GetDataSetFieldName(string fieldName)
        {
            string alias = DataEngine.Fields.Item(fieldName)?.Alias;
            return !string.IsNullOrEmpty(alias) ? alias : fieldName.Substring(fieldName.LastIndexOf('.') + 1);
        }

        /// <summary>Closes the project: the proxy's ProjectLoaded and Ready turn false.</summary>
        public void Shutdown()
        {
            foreach (Database database in DataEngine.Databases)
                database.CurrentDataSource?.Disconnect();
            if (_proxy != null)
                _proxy.ProjectLoaded = _proxy.Ready = false;
        }
    }

    public class User : SQObject
    {
        public bool Administrator { get; set; }
        public bool Advanced { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int License { get; set; }
        public string Password { get; set; }
        public string Roles { get; set; }
        public string UserName { get; set; }
    }

    public class Users : SQItems<User>
    {
        private User _current = new User();

        public Users() : base("UserName") { }

        public string UserName => _current.UserName;
        public bool Administrator => _current.Administrator;
        public bool Advanced => _current.Advanced;

        /// <summary>True when that user has that password; that user is then the current one.</summary>
        public bool Login(string userName, string password)
        {
            User user = Item(userName);
            if (user == null || (user.Password ?? "") != (password ?? ""))
            {
                ErrorMessage = string.Format("Login failed for '{0}'", userName);
                return false;
            }
            _current = user;
            ErrorMessage = "";
            return true;
        }

        public bool IsValidUser(string userName) => Item(userName) != null;

        public int GetLicenseCount(int licenseType) => List.FindAll(u => u.License == licenseType).Count;

        public int GetLicenseCount() => List.FindAll(u => u.License != 0).Count;
    }

    public class Parameter : SQObject
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class Parameters : SQItems<Parameter>
    {
        public Parameters() : base("Name") { }

        public Parameter AddItem(string name, object value)
        {
            return Add(new Parameter { Name = name, Value = value });
        }
    }

    public class Settings : SQObject
    {
        public string Company { get; set; }
        public string Contact { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
    }

    public class ValueItem : SQObject
    {
        internal string Key { get; set; }
        public object Value { get; set; }
        public override string ToString() => Convert.ToString(Value);
    }

    public class Values : SQItems<ValueItem>
    {
        public Values() : base("Key") { }

        public ValueItem Add(string key, object value) => Add(new ValueItem { Key = key, Value = value });

        public override object AddItem(string value) => Add("", value);

        internal List<object> Objects => List.Select(v => v.Value).ToList();

        internal Values Copy()
        {
            Values copy = new Values();
            foreach (ValueItem item in List)
                copy.Add(item.Key, item.Value);
            return copy;
        }
    }
}
