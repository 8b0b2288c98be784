/*
 * Exposes a wrapped report object, held in the inherited _comItem, as typed .NET properties and
 * methods. Most members read, write or call the member of the same name through ReflectionService
 * on every use, so no value is cached in the wrapper. Child collections come back as fresh
 * CustomJoins, ReportFields, FilterConditions and Sorts wrappers on each read. The Output setter
 * checks its value against a fixed list before writing, and the two ask-at-runtime helpers walk
 * FilterConditions.AskAtRuntimeOnly to find a filter by position or to count them.
 */
using System;
using System.Windows.Forms;

namespace ValteRel
{
    public class Report : SQBase
    {
        public Report(Object report) : base(report)
        {
        }
        /// <summary>
        /// Read-only. The unboxing cast throws if the wrapped member returns null or a value that
        /// is not a bool; the same holds for every bool and int getter in this class.
        /// </summary>
        public bool Advanced
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "Advanced");
            }
        }
        public bool AllowDuplicates
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "AllowDuplicates");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "AllowDuplicates", value);
            }
        }
        public bool AllowEmptyResultSet
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "AllowEmptyResultSet");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "AllowEmptyResultSet", value);
            }
        }
        public bool AllowFilter
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "AllowFilter");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "AllowFilter", value);
            }
        }
        public bool AllowSort
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "AllowSort");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "AllowSort", value);
            }
        }
        public bool AskAtRunTime
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "AskAtRunTime");
            }
        }
        /// <summary>
        /// Recipient lists are passed through as plain strings; no splitting or address checking
        /// happens here.
        /// </summary>
        public string BCCRecipients
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "BCCRecipients");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "BCCRecipients", value);
            }
        }
        public string CCRecipients
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "CCRecipients");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "CCRecipients", value);
            }
        }
        public string Comments
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "Comments");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Comments", value);
            }
        }
        /// <summary>
        /// Email is passed as the single argument, and the returned value is unboxed to bool.
        /// </summary>
        public bool CreateOutput(bool Email)
        {
            return (bool)ReflectionService.CallMethod(_comItem, "CreateOutput", new object[] { Email });
        }
        /// <summary>
        /// A new wrapper is built on every read, so reading this property repeatedly inside a loop
        /// repeats the reflective lookup each time.
        /// </summary>
        public CustomJoins CustomJoins
        {
            get
            {
                return new CustomJoins(ReflectionService.GetProperty(_comItem, "CustomJoins"));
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
        public bool DisplayFilter
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "DisplayFilter");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "DisplayFilter", value);
            }
        }
        public bool Distinct
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "Distinct");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Distinct", value);
            }
        }
        public string EmailBody
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "EmailBody");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "EmailBody", value);
            }
        }
        public string EmailSubject
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "EmailSubject");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "EmailSubject", value);
            }
        }
        /// <summary>
        /// Read-only; this wrapper has no setter for EncodedName.
        /// </summary>
        public string EncodedName
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "EncodedName");
            }
        }
        /// <summary>
        /// Any int is written as given, with no check against StartPage or against negative values.
        /// </summary>
        public int EndPage
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "EndPage");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "EndPage", value);
            }
        }
        public bool EraseFile
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "EraseFile");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "EraseFile", value);
            }
        }
        /// <summary>
        /// ExcludeConditions and FilterConditions share the FilterConditions wrapper type but read
        /// different members of the report.
        /// </summary>
        public FilterConditions ExcludeConditions
        {
            get
            {
                return new FilterConditions(ReflectionService.GetProperty(_comItem, "ExcludeConditions"));
            }
        }
        public ReportFields Fields
        {
            get
            {
                return new ReportFields(ReflectionService.GetProperty(_comItem, "Fields"));
            }
        }
        public FilterConditions FilterConditions
        {
            get
            {
                return new FilterConditions(ReflectionService.GetProperty(_comItem, "FilterConditions"));
            }
        }
        public string Footer
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "Footer");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Footer", value);
            }
        }
        public bool ForEachMode
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "ForEachMode");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "ForEachMode", value);
            }
        }
        /// <summary>
        /// Walks the ask-at-runtime filters from the start, counting until the zero-based position
        /// item is reached; e.g. item 2 returns the third such filter. A negative or too-large item
        /// leaves f null, so null is returned rather than an exception.
        /// </summary>
        public FilterCondition GetAskAtRuntimeFilter(int item)
        {
            FilterCondition f = null;
            int itemCount = 0;
            foreach (FilterCondition fc in this.FilterConditions.AskAtRuntimeOnly)
            {
                if (item == itemCount)
                {
                    f = fc;
                    break;
                }
                itemCount++;
            }
            return f;
        }
        /// <summary>
        /// Counts by full enumeration because only an enumerable is used. Calling this and then
        /// GetAskAtRuntimeFilter for each position re-walks the list every time, so n filters cost
        /// about n squared steps.
        /// </summary>
        public int GetAskAtRuntimeFilterCount() 
        {
            int itemCount = 0;

            foreach (FilterCondition fc in this.FilterConditions.AskAtRuntimeOnly)
            {
                itemCount++;
            }
            return itemCount;
        }
        public string GetReportFilter()
        {
            // Passes null for the argument list; GetReportFooter, GetReportHeader and RunReport
            // call their members the same way.
            return (string)ReflectionService.CallMethod(_comItem, "GetReportFilter", null);   
        }
        public string GetReportFooter()
        {
            return (string)ReflectionService.CallMethod(_comItem, "GetReportFooter", null);
        }
        public string GetReportHeader()
        {
            return (string)ReflectionService.CallMethod(_comItem, "GetReportHeader", null);
        }
        public bool HaveGroupedFields
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "HaveGroupedFields");
            }
        }        
        public string Header
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "Header");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Header", value);
            }
        }
        /// <summary>
        /// Read-only, like Records, ReportName, ReportType, Snapshot and UserName below.
        /// </summary>
        public int ID
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "ID");
            }
        }
        public int Margin
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "Margin");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Margin", value);
            }
        }
        /// <summary>
        /// Unlike Output, any int is written here without checking.
        /// </summary>
        public int Orientation
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "Orientation");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Orientation", value);
            }
        }
        public string Output
        {
            get
            {
                // Returns whatever the wrapped object holds; no casing or trimming is applied on
                // the way out.
                return (string)ReflectionService.GetProperty(_comItem, "Output");
            }
            set
            {
                // The match is case-insensitive and ignores surrounding spaces, but the trimmed
                // value keeps its casing; e.g. " preview " passes and "preview" is stored. A null
                // value throws from ToUpper before any check.
                switch (value.ToUpper().Trim())
                {
                    case "FILE":
                    case "PRINTER":
                    case "PREVIEW":
                    case "EMAIL":
                    case "NONE":
                        ReflectionService.SetProperty(_comItem, "Output", value.Trim()); break;
                    default:
                        // Any other value is rejected before the wrapped object is touched, so the
                        // current Output stays unchanged.
                        throw new ArgumentException(string.Format("Output must be one of: {0}", "FILE, PRINTER, PREVIEW, EMAIL, or NONE"));
                }
            }
        }
        public string OutputFileName
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "OutputFileName");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "OutputFileName", value);
            }
        }
        public string Recipients
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "Recipients");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Recipients", value);
            }
        }
        public int Records
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "Records");
            }
        }
        public string ReportName
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "ReportName");
            }
        }
        public string ReportType
        {
            get 
            {
                return (string)ReflectionService.GetProperty(_comItem, "ReportType");
            }
        } 
        public bool RunReport()
        {
            return (bool)ReflectionService.CallMethod(_comItem, "RunReport", null);
        }
        /// <summary>
        /// All three overloads end here; the shorter ones fill the missing Type and SubType with
        /// empty strings.
        /// </summary>
        public bool SetOutputToFile(string FileName, string Type, string SubType)
        {
            return (bool)ReflectionService.CallMethod(_comItem, "SetOutputToFile", new object[] { FileName, Type, SubType });
        }
        public bool SetOutputToFile(string FileName, string Type)
        {
            // An empty subtype is passed through.
            return this.SetOutputToFile(FileName, Type, "");
        }
        public bool SetOutputToFile(string FileName)
        {
            // e.g. SetOutputToFile("a.txt") calls the three-argument form as ("a.txt", "", "").
            return this.SetOutputToFile(FileName, "", "");
        }
        public bool ShowTotalsInGroupHeader
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "ShowTotalsInGroupHeader");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "ShowTotalsInGroupHeader", value);
            }
        }
        public string Snapshot
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "Snapshot");
            }
        }
        /// <summary>
        /// Like the other collection properties, a new Sorts wrapper is made on each read.
        /// </summary>
        public Sorts Sorts
        {
            get
            {
                return new Sorts(ReflectionService.GetProperty(_comItem, "Sorts"));
            }
        }
        public string SQLSelect
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "SQLSelect");
            }
            set
            {
                // The SQL text is written as given, with no parsing or validation in this wrapper.
                ReflectionService.SetProperty(_comItem, "SQLSelect", value);
            }
        }
        /// <summary>
        /// Any int is accepted; nothing here keeps StartPage at or below EndPage.
        /// </summary>
        public int StartPage
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "StartPage");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "StartPage", value);
            }
        }
        public bool Summary
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "Summary");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Summary", value);
            }
        }
        public string Template
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "Template");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Template", value);
            }
        }
        public override string ToString()
        {
            // Reads ReportName reflectively on each call, so the text shown for a report always
            // matches the wrapped object's current name, and is null if that member is null.
            return this.ReportName;
        }
        public bool Timestamp
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "Timestamp");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Timestamp", value);
            }
        }
        public string UserName
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "UserName");
            }
        }
    }
}
