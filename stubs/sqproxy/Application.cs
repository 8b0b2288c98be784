// Stand-in for the reporting application's application object, which can't be had here: the
// project's facts, users and parameters as project.xml gives them. It is not the real product.
using System;
using System.IO;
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
        public Parameters Parameters { get; private set; } = new Parameters();

        internal void SetParameters(Parameters parameters)
        {
            Parameters = parameters;
            Adopt(this);
        }

        /// <summary>Called once project.xml is read.</summary>
        internal void Loaded()
        {
            Adopt(this);
        }

        internal void Log(string line) => _proxy?.Log(line);

        /// <summary>Closes the project: the proxy's ProjectLoaded and Ready turn false.</summary>
        public void Shutdown()
        {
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
        public override string ToString() => UserName;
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
        public override string ToString() => Name;
    }

    public class Parameters : SQItems<Parameter>
    {
        public Parameters() : base("Name") { }

        public Parameter AddItem(string name, object value)
        {
            return Add(new Parameter { Name = name, Value = value });
        }
    }
}
