/*
 * Wraps one table entry and exposes its settings, such as alias, database, schema, location and
 * filter, as read-write properties. Each getter and setter forwards the property name as a string
 * to ReflectionService on _comItem. Nothing is stored here, so every read returns what the wrapped
 * object holds at that moment.
 */
using System;

namespace ValteRel
{
    public class Table : SQItem
    {
        public Table(object table) :
            base(table)
        {
        }

        public string Alias
        {
            get
            {
                // The string cast gives null for a null result and throws InvalidCastException for
                // any other non-string type. Every string property in this class follows the same
                // rule.
                return (string)ReflectionService.GetProperty(_comItem, "Alias");
            }
            set
            {
                // Unlike Sort.Alias, this alias is writable, and a change shows up in ToString on
                // its next call.
                ReflectionService.SetProperty(_comItem, "Alias", value);
            }
        }

        public string Caption
        {

            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "Caption");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Caption", value);
            }


        }

        public string Database
        {

            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "Database");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Database", value);
            }

        }

        public string DataGroup
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "DataGroup");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "DataGroup", value);
            }

        }

        public string Location
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "Location");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Location", value);
            }
        }

        public string OriginalTable
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "OriginalTable");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "OriginalTable", value);
            }
        }

        public bool Reportable
        {
            get
            {
                // Unboxing to bool throws NullReferenceException on a null result, and Virtual
                // below behaves the same way.
                return (bool)ReflectionService.GetProperty(_comItem, "Reportable");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Reportable", value);
            }

        }

        public string Roles
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "Roles");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Roles", value);
            }
        }

        public string Schema
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "Schema");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Schema", value);
            }
        }

        public string SubTableFilter
        {
            get
            {
                // The filter text is passed through unchanged, with no parsing or check on this
                // side.
                return (string)ReflectionService.GetProperty(_comItem, "SubTableFilter");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "SubTableFilter", value);
            }
        }

        /// <summary>
        /// Returns the alias for the table
        /// </summary>
        /// <returns>Table alias</returns>
        public override string ToString()
        {
            // Reads Alias through its property, so the result follows the wrapped object and is
            // null when the alias is null. Because string.Format and the debugger call ToString,
            // they show a Table by this alias.
            return this.Alias;
        }

        public string UserDefined
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "UserDefined");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "UserDefined", value);
            }
        }

        public string Version
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "Version");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Version", value);
            }
        }

        public bool Virtual
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "Virtual");
            }
            set
            {
                // Writes go straight to the wrapped object. Reading Virtual afterwards returns
                // whatever the object then reports, not a value kept here.
                ReflectionService.SetProperty(_comItem, "Virtual", value);
            }
        }
    }
}
