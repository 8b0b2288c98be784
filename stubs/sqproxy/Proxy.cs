// Stand-in for the reporting application's automation proxy, which can't be had here. It loads a
// project folder's project.xml into a LANRANIA.Application; it is not the real product.
using System;
using System.IO;
using System.Xml.Linq;
using LANRANIA;

namespace sqproxy
{
    public class sqproxyClass : SQObject
    {
        private Application _app;
        private object _parameters = new Parameters();

        public override string DotNetWrapperType => "SQProxy";
        public int ErrorCode { get; private set; }
        public bool LogProgress { get; set; }
        public string LogFile { get; set; }
        public string ParametersFile { get; set; }
        public int ProxyTimeout { get; set; }
        public bool Ready { get; set; }
        public bool ProjectLoaded { get; internal set; }
        public Application SQApplication => _app;

        public object Parameters
        {
            get { return _app != null ? _app.Parameters : _parameters; }
            set
            {
                if (_app != null)
                    _app.Parameters = (Parameters)value;
                else
                    _parameters = value;
            }
        }

        public bool LoadProject(string folder, string user, string password, string datasource)
        {
            Release();
            Log("Loading project " + folder);
            string file = string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, "project.xml");
            if (file == null || !File.Exists(file))
                return Fail(1, string.Format("The folder '{0}' holds no project.xml", folder));

            Application app = new Application(this, Path.GetFullPath(folder));
            ProjectLoader.Fill(app, XDocument.Load(file).Root);
            app.Loaded();
            if (!string.IsNullOrEmpty(user) && !app.Users.Login(user, password))
                return Fail(2, string.Format("The user '{0}' could not log in", user));
            if (!string.IsNullOrEmpty(datasource) && !app.OpenMainDataSource(datasource))
                return Fail(3, string.Format("The data source '{0}' did not open", datasource));
            if (!string.IsNullOrEmpty(ParametersFile))
                foreach (string line in File.ReadAllLines(ParametersFile))
                    if (line.Contains("="))
                        app.Parameters.AddItem(line.Substring(0, line.IndexOf('=')), line.Substring(line.IndexOf('=') + 1));

            _app = app;
            ProjectLoaded = Ready = true;
            ErrorCode = 0;
            ErrorMessage = "";
            Log("Project loaded: " + app.ApplicationName);
            return true;
        }

        private bool Fail(int code, string message)
        {
            ErrorCode = code;
            ErrorMessage = message;
            Log(message);
            return false;
        }

        /// <summary>Appends one line to LogFile while LogProgress is on.</summary>
        internal void Log(string line)
        {
            if (LogProgress && !string.IsNullOrEmpty(LogFile))
                File.AppendAllText(LogFile, DateTime.Now.ToString("s") + " " + line + Environment.NewLine);
        }

        public void Release()
        {
            _app?.Shutdown();
            _app = null;
        }
    }
}
