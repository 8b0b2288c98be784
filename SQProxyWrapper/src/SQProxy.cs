/*
 * Wraps a sqproxyClass instance, passing settings, status and project loading straight through to
 * it, and releases it when disposed. Every LoadProject overload ends up in the four-argument
 * version, with empty strings for any omitted credentials or datasource. A successful load records
 * the folder, which ToString returns. Explicit Dispose calls Release by reflection, while the
 * finalizer only drops the reference.
 */
using System;
using sqproxy;
using ValteRel;

namespace SQProxyWrapper
{
    public class SQProxy : IDisposable
    {
        private sqproxyClass _sqProxy;

        public SQProxy()
        {
            _sqProxy = new sqproxy.sqproxyClass();
        }

        public int ErrorCode { get { return _sqProxy.ErrorCode; } }
        public string ErrorMessage { get { return _sqProxy.ErrorMessage; } }
        public bool LogProgress 
        { 
            get { return _sqProxy.LogProgress; } 
            set { _sqProxy.LogProgress = value; } 
        }

        public string LogFile
        {
            get { return _sqProxy.LogFile; }
            set { _sqProxy.LogFile = value; }
        }

        public string ParametersFile
        {
            get { return _sqProxy.ParametersFile; }
            set { _sqProxy.ParametersFile = value; }
        }

        public bool LoadProject(string ProjectFolder, string UserName, string Password, string Datasource)
        {
            bool b = _sqProxy.LoadProject(ProjectFolder, UserName, Password, Datasource);
            // The folder is stored only on success, so a failed load leaves the previous value, or
            // the initial empty string, in place.
            if (b)
            {
                this.projectFolder = ProjectFolder;
            }
            return b;

        }

        public bool LoadProject(string ProjectFolder, string UserName, string Password)
        {
            return LoadProject(ProjectFolder, UserName, Password, string.Empty);
        }

        public bool LoadProject(string ProjectFolder, string Datasource)
        {
            return LoadProject(ProjectFolder, string.Empty, string.Empty, Datasource);
        }

        public bool LoadProject(string ProjectFolder)
        {
            return LoadProject(ProjectFolder, string.Empty, string.Empty, string.Empty);
        }

        public Parameters Parameters
        {
            // Each read builds a new Parameters wrapper around whatever the underlying object
            // returns at that moment.
            get { return new Parameters(_sqProxy.Parameters); }
            // Passing null here throws a NullReferenceException when UnderlyingItem is read.
            set { _sqProxy.Parameters = value.UnderlyingItem; }
        }
        public bool ProjectLoaded { get { return _sqProxy.ProjectLoaded; } }
        public int ProxyTimeout
        {
            get { return _sqProxy.ProxyTimeout; }
            set { _sqProxy.ProxyTimeout = value; }
        }
        public bool Ready
        {
            get { return _sqProxy.Ready; }
            set { _sqProxy.Ready = value; }
        }
        public LANRANIAApplication SQApplication
        {
            // The property is fetched by name through ReflectionService rather than by typed
            // access, and a new wrapper is created on every read.
            get { return new LANRANIAApplication(ReflectionService.GetProperty(_sqProxy, "SQApplication")); }
        }

        private void ShutDown()
        {
            ReflectionService.CallMethod(_sqProxy, "Release", new object[0]);
        }

        private string projectFolder = string.Empty;
        public override string ToString()
        {
            return projectFolder;
        }

        #region IDispose stuff
        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag stops a repeated Dispose from calling Release again. The finalizer
        /// path passes false, which skips ShutDown.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    ShutDown();
                }

                _sqProxy = null;
            }
            this.disposed = true;
        }

        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~SQProxy ()
        {
            Dispose (false);
        }
        #endregion
    }
}
