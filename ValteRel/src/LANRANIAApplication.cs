/*
 * Wraps an application object given as a plain object and exposes its members as typed C# members.
 * Every property and method forwards to the same-named member of _comItem by passing that name as
 * a string to ReflectionService, together with an argument array or null, and then casts the
 * result to the declared type. Members that return DataEngine, ReportEngine, Parameters, Users or
 * Values build a fresh wrapper around whatever comes back. No value is cached, so every read goes
 * back to the wrapped object.
 */
using System;

namespace ValteRel
{
    public class LANRANIAApplication : SQBase
    {
        /// <summary>
        /// The object is handed to SQBase unchanged, and no null check is made here.
        /// </summary>
        public LANRANIAApplication(object sqApplication) :
            base(sqApplication)
        {
        }

        /// <summary>
        /// Sends the name and the value in one argument array. The one-argument overload below
        /// sends only the name, so the value used in that case is left to the wrapped object.
        /// </summary>
        public void AddProperty(string PropertyName, object Value)
        {
            ReflectionService.CallMethod(_comItem, "AddProperty", new object[] { PropertyName, Value });
        }

        public void AddProperty(string PropertyName)
        {
            ReflectionService.CallMethod(_comItem, "AddProperty", new object[] { PropertyName });
       
        }

        public string ApplicationDataDirectory
        {
            get
            {
                // A cast to string yields null when the wrapped object returns null and throws
                // InvalidCastException when it returns any other type. Every string property in
                // this class follows the same rule.
                return (string)ReflectionService.GetProperty(_comItem, "ApplicationDataDirectory");
            }
        }

        public string ApplicationDirectory
        {
            get
            {
                return (string)ReflectionService.GetProperty( _comItem, "ApplicationDirectory");
            }
        }

        public string ApplicationName
        {
            get
            {
                return (string)ReflectionService.GetProperty( _comItem, "ApplicationName");
            }
        }

        public bool CalledFromProxy
        {
            get
            {
                // Unboxing to bool throws NullReferenceException on a null result and
                // InvalidCastException on a boxed value of any other type. The other bool and int
                // members here behave the same way.
                return (bool)ReflectionService.GetProperty( _comItem, "CalledFromProxy");
            }
        }

        public bool CanEditReports
        {
            get
            {
                return (bool)ReflectionService.GetProperty( _comItem, "CanEditReports");
            }
            set
            {
                ReflectionService.SetProperty( _comItem, "CanEditReports", value);
            }
        }

        public DataEngine DataEngine
        {
            get
            {
               
                // Each read builds a new DataEngine around the returned object. Two reads
                // therefore give two distinct wrappers, and comparing them by reference yields
                // false.
                return new DataEngine(ReflectionService.GetProperty( _comItem, "DataEngine"));
            }
        }

        public string Decrypt(string Text, string Key)
        {
            return (string)ReflectionService.CallMethod(_comItem, "Decrypt", new object[] { Text, Key });
        }

        public string Encrypt(string Text, string Key)
        {
            return (string)ReflectionService.CallMethod(_comItem, "Encrypt", new object[] { Text, Key });
        }

        public int Execute(string FileName, string Operation, string WorkingDirectory, string Parameters)
        {
            return (int)ReflectionService.CallMethod(_comItem, "Execute", new object[] { FileName, Operation, WorkingDirectory, Parameters });
        }

        public string GetDataSetFieldName(string FieldName)
        {
            return (string)ReflectionService.CallMethod(_comItem, "GetDataSetFieldName", new object[] { FieldName });
        }

        public object GetProperty(string PropertyName)
        {
            // Reads any member whose name is only known at run time. The string indexer below goes
            // through here too.
            return ReflectionService.GetProperty(_comItem, PropertyName);
        }

        /// <summary>
        /// IndexerName makes this indexer appear to other .NET languages as a property named Array
        /// instead of the default Item. Reading app["x"] is the same as GetProperty("x"), and
        /// writing it calls SetProperty.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Array")]
        public object this[string index]
        {
            get
            {
                return GetProperty(index);
            }
            set
            {
                SetProperty(index, value);
            }
        }

        public string GetINIValue(string INIFile, string Section, string Entry, string DefaultValue)
        {
            // Each overload passes only the arguments it was given. The three-argument form sends
            // no default value, so the result for a missing entry is decided by the wrapped
            // object.
            return (string)ReflectionService.CallMethod(_comItem, "GetINIValue", new object[] { INIFile, Section, Entry, DefaultValue });
        }

        public string GetINIValue(string INIFile, string Section, string Entry)
        {
            return (string)ReflectionService.CallMethod(_comItem, "GetINIValue", new object[] { INIFile, Section, Entry});
        }

        public string GetRegistryValue(string ValueName)
        {
            // The one-, two- and three-argument forms map one to one onto argument arrays of that
            // length. None of them fills in a default or a node on this side.
            return (string)ReflectionService.CallMethod(_comItem, "GetRegistryValue", new object[] { ValueName });
        }

        public string GetRegistryValue(string ValueName, string DefaultValue)
        {
            return (string)ReflectionService.CallMethod(_comItem, "GetRegistryValue", new object[] { ValueName, DefaultValue });
        }

        public string GetRegistryValue(string ValueName, string DefaultValue, string Node)
        {
            return (string)ReflectionService.CallMethod(_comItem, "GetRegistryValue", new object[] { ValueName, DefaultValue, Node });
        }

        public Values GetValuesCollection()
        {
            // A null argument array is passed because no arguments are sent. The result is wrapped
            // in Values, whose Item and RemoveItem shift each zero-based index up by one before
            // forwarding.
            return new Values(ReflectionService.CallMethod(_comItem, "GetValuesCollection", null));
        }

        public Parameters Parameters
        {
            get
            {
                return new Parameters(ReflectionService.GetProperty(_comItem, "Parameters"));
            }
        }

        public string PromptUserForValue(string Prompt)
        {
            // Caption and default value are only sent by the overloads that take them, and the
            // returned string is passed back unchanged.
            return (string)ReflectionService.CallMethod(_comItem, "PromptUserForValue", new object[] { Prompt });
        }

        public string PromptUserForValue(string Prompt, string Caption)
        {
            return (string)ReflectionService.CallMethod(_comItem, "PromptUserForValue", new object[] { Prompt, Caption });
        }

        public string PromptUserForValue(string Prompt, string Caption, string DefaultValue)
        {
            return (string)ReflectionService.CallMethod(_comItem, "PromptUserForValue", new object[] { Prompt, Caption, DefaultValue});
        }

        public string ProjectDirectory
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "ProjectDirectory");
            }
        }

        public ReportEngine ReportEngine
        {
            get
            {
                return new ReportEngine(ReflectionService.GetProperty(_comItem, "ReportEngine"));
            }
        }

        public string ReportsDirectory
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "ReportsDirectory");
            }
        }

        public string SerialNumber
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "SerialNumber");
            }
        }

        public bool SetINIValue(string INIFile, string Section, string Entry, string Value)
        {
            return (bool)ReflectionService.CallMethod(_comItem, "SetINIValue", new object[] { INIFile, Section, Entry, Value});
        }

        public void SetProperty(string PropertyName, object Value)
        {
            ReflectionService.SetProperty(_comItem, PropertyName, Value);
       }

        public string SetRegistryValue(string ValueName, string Value)
        {
            // Returns a string rather than the bool that SetINIValue returns, passed through from
            // the wrapped object as is.
            return (string)ReflectionService.CallMethod(_comItem, "SetRegistryValue", new object[] { ValueName, Value});
        }

        public string SetRegistryValue(string ValueName, string Value, string Node)
        {
            return (string)ReflectionService.CallMethod(_comItem, "SetRegistryValue", new object[] { ValueName, Value, Node});
        }

        public void SetViewerLicenses(int Licenses)
        {
            // The int is boxed into the argument array, and no range check on Licenses is made
            // here.
            ReflectionService.CallMethod(_comItem, "SetViewerLicenses", new object[] { Licenses });
        }

        public string ShortApplicationName
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "ShortApplicationName");
            }
        }

        public void ShowErrorMessage(string Message)
        {
            ReflectionService.CallMethod(_comItem, "ShowErrorMessage", new object[] {Message});
        }

        public string ShowStatus(string Message)
        {
            return (string)ReflectionService.CallMethod(_comItem, "ShowStatus", new object[] { Message });
        }

        public void Shutdown()
        {
            ReflectionService.CallMethod(_comItem, "Shutdown", null);
        }

        public string TargetApplicationDirectory
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "TargetApplicationDirectory");
            }
        }

        public string TimeZoneDesc
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "TimeZoneDesc");
            }
        }

        public int TimeZoneOffset
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "TimeZoneOffset");
            }
        }

        public void UpdateProgressBar(int Percentage)
        {
            // No range is enforced here, so values such as -5 or 150 reach the wrapped object
            // unchanged.
            ReflectionService.CallMethod(_comItem, "UpdateProgressBar", new object[] { Percentage });
        }

        public Users Users
        {
            get
            {
                // A new Users wrapper is built on each read, as with DataEngine above.
                return new Users(ReflectionService.GetProperty(_comItem, "Users"));
            }
        }

        public string Version
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "Version");
            }
        }
    }
}
