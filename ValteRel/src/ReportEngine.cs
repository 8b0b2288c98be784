using System;
using System.Collections.Generic;

namespace ValteRel
{
    /// <summary>
    /// Wrapper class for the Forms Library object that offers access to Report Engine includes
    /// running and printing reports.
    /// </summary>
    public class ReportEngine : SQBase
    {
        /// <summary>
        /// The constructor to create an instance of the wrapper object by specifying the raw Forms Library Report Engine
        /// object as a parameter.
        /// </summary>
        /// <param name="reportEngine">The raw Report Engine Forms Library object.</param>
        public ReportEngine(object reportEngine)
            : base(reportEngine)
        { 
        }

        /// <summary>
        /// Gets a collection of all report subfolders within the specified folder.
        /// </summary>
        /// <param name="FolderID">The identifier for the parent folder</param>
        /// <returns>A collection of report subfolders within the parent folder.</returns>
        public Folders GetFolders(int FolderID)
        {
            // The folder ID is passed through unchanged, and the component's answer is wrapped in
            // a new Folders object on every call. Nothing is cached here, so each call goes back
            // to the report component.
            return new Folders(ReflectionService.CallMethod(_comItem, "GetFolders", new object[1] { FolderID }));
        }

        /// <summary>
        /// Gets a collection of all report subfolders within the specified folder.
        /// </summary>
        /// <param name="FolderID">The identifier for the parent folder</param>
        /// <param name="UserName">The user name of the Super Query user whos saved reports are to be retrieved.</param>
        /// <returns>A collection of report subfolders within the parent folder.</returns>
        public Folders GetFolders(int FolderID, string UserName)
        {
            // This is the same call as the single-argument overload, with the user name added as a
            // second argument. It returns that user's saved report folders instead of the default
            // set.
            return new Folders(ReflectionService.CallMethod(_comItem, "GetFolders", new object[2] { FolderID, UserName }));
        }

        /// <summary>
        /// Gets a collection of top-level report subfolders.
        /// </summary>
        /// <returns>A collection of top-level report subfolders.</returns>
        public Folders GetFolders()
        {
            // A null argument array makes the component use its own defaults for the top level.
            // This differs from the user-name overload below, which passes folder 0 explicitly.
            return new Folders(ReflectionService.CallMethod(_comItem, "GetFolders", null));
        }

        /// <summary>
        /// Gets a collection of top-level report subfolders.
        /// </summary>
        /// <param name="UserName">The user name of the Super Query user whos saved reports are to be retrieved.</param>
        /// <returns>A collection of top-level report subfolders.</returns>
        public Folders GetFolders(string UserName)
        {
            // Folder ID 0 stands for the top level here, because the user-name form of GetFolders
            // needs both arguments.
            return new Folders(ReflectionService.CallMethod(_comItem, "GetFolders", new object[2] { 0, UserName }));
        }

        /// <summary>
        /// Gets an individual report. If no report is found an exception is thrown showing that
        /// the report is invalid.
        /// </summary>
        /// <param name="ReportName">The name of the report to return.</param>
        /// <returns>The found report.</returns>
        public Report GetReport(string ReportName)
        {
            // The report name goes to the component as is. Per the summary, an unknown name
            // surfaces as an exception rather than a null Report.
            return new Report(ReflectionService.CallMethod(_comItem, "GetReport", new object[1] { ReportName }));
        }


        /// <summary>
        /// Gets the reports contained within the specified folder. There must be a report or sub folder
        /// to contain the desired report.
        /// </summary>
        /// <param name="FolderID">The ID for the folder to check for reports.</param>
        /// <returns>A collection of all reports that reside in the specified folder.</returns>
        public Reports GetReports(int FolderID)
        {
            // One round trip to the component per call. FillTreeView makes this call once for
            // every folder in the tree.
            return new Reports(ReflectionService.CallMethod(_comItem, "GetReports", new object[1] { FolderID }));
        }

        /// <summary>
        /// Gets the reports contained within the specified folder. There must be a report or sub folder
        /// to contain the desired report.
        /// </summary>
        /// <param name="FolderID">The ID for the folder to check for reports.</param>
        /// <param name="UserName">The user name of the Super Query user whos saved reports are to be retrieved.</param>
        /// <returns>A collection of all reports that reside in the specified folder.</returns>
        public Reports GetReports(int FolderID, string UserName)
        {
            // Same as GetReports(int), but restricted to the reports saved by the given user.
            return new Reports(ReflectionService.CallMethod(_comItem, "GetReports", new object[2] { FolderID, UserName }));
        }

        /// <summary>
        /// Gets all reports saved in the root folder.
        /// </summary>
        /// <returns>The reports in the root folder.</returns>
        public Reports GetReports()
        {
            // Null arguments let the component pick the root folder itself.
            return new Reports(ReflectionService.CallMethod(_comItem, "GetReports", null));
        }

        /// <summary>
        /// Gets all reports saved in the root folder.
        /// </summary>
        /// <param name="UserName">The user name of the Super Query user whos saved reports are to be retrieved.</param>
        /// <returns>The reports in the root folder.</returns>
        public Reports GetReports(string UserName)
        {
            // Folder ID 0 selects the root, matching GetFolders(string).
            return new Reports(ReflectionService.CallMethod(_comItem, "GetReports", new object[2] { 0, UserName }));
        }

        /// <summary>
        /// Fills the specified TreeView component with all Super Query report folders and reports.
        /// </summary>
        /// <param name="treeView">The TreeView to be populated.</param>
        public void FillTreeView(System.Windows.Forms.TreeView treeView)
        {
            // Suspending redraw while nodes are added avoids a repaint for each node in a large
            // tree. Every BeginUpdate must be matched by the EndUpdate below.
            treeView.BeginUpdate();
            // The tree is cleared first so that calling FillTreeView again rebuilds it rather than
            // appending duplicate nodes.
            treeView.Nodes.Clear();
            // Only the top-level folders are read here. ProcessFolder recurses into each one and
            // adds its subfolders and reports.
            foreach (Folder folder in GetFolders())
            {
                ProcessFolder(treeView.Nodes, folder);
            }

            // Redraw resumes only after the whole folder hierarchy has been loaded.
            treeView.EndUpdate();
        }

        /// <summary>
        /// Adds one folder node, then recursively adds its subfolders, then adds its reports.
        /// Recursion depth equals the folder nesting depth. Each folder costs one GetReports call,
        /// plus one GetFolders call if it has subfolders.
        /// </summary>
        private void ProcessFolder(System.Windows.Forms.TreeNodeCollection nodes, Folder folder)
        {
            // Adding a char to a string gives a string, so folder 12 gets the key "F12". The F/R
            // prefixes keep a folder and a report that share an ID from producing the same node
            // key.
            string folderKey = 'F' + folder.ID.ToString();
            // Add(key, text) returns the new node, so children can be attached to it directly.
            System.Windows.Forms.TreeNode thisFolder =  nodes.Add(folderKey, folder.FolderName);

            // Checking HasFolders skips a component call for leaf folders.
            if (folder.HasFolders)
            {
                // Subfolders are added before reports, so within each folder node the folders are
                // listed first.
                foreach (Folder subFolder in GetFolders(folder.ID))
                {
                    ProcessFolder(thisFolder.Nodes, subFolder);
                }
            }

            // Reports are fetched per folder ID. A folder with no reports simply gets no report
            // nodes.
            Reports reports = GetReports(folder.ID);
            string reportKey;

            foreach (Report report in reports)
            {
                // Report 12 gets the key "R12", which is distinct from folder key "F12".
                reportKey = 'R' + report.ID.ToString();
                thisFolder.Nodes.Add(reportKey, report.ReportName);
            }
        }

        /// <summary>
        /// Prints the report; uses default printer if printer name is empty.
        /// </summary>
        /// <param name="ReportName">The name of the report to execute.</param>
        /// <param name="PrinterName">The name of the printer on which to print the specified report.</param>
        /// <param name="Values">Criteria values to override and provide on-the-fly when running reports, or null to not override.</param>
        /// <returns>True if report was successfully printed, or false it was unsuccessful.</returns>
        public bool PrintReport(string ReportName, string PrinterName, string Values)
        {
            // The result is unboxed to bool. A null return from the component would raise
            // NullReferenceException, and any other type would raise InvalidCastException.
            return (bool)ReflectionService.CallMethod(_comItem, "PrintReport", new object[3] { ReportName, PrinterName, Values });
        }

        /// <summary>
        /// Prints the report with no criteria overrides on the specified printer.
        /// </summary>
        /// <param name="ReportName">The name of the report to execute.</param>
        /// <param name="PrinterName">The name of the printer on which to print the specified report.</param>
        /// <returns>True if report was successfully printed, or false it was unsuccessful.</returns>
        public bool PrintReport(string ReportName, string PrinterName)
        {
            // An empty string for Values means no criteria overrides.
            return PrintReport(ReportName, PrinterName, "");
        }

        /// <summary>
        /// Prints the report with no criteria overrides; uses default printer.
        /// </summary>
        /// <param name="ReportName">The name of the report to execute.</param>
        /// <returns>True if report was successfully printed, or false it was unsuccessful.</returns>
        public bool PrintReport(string ReportName)
        {
            // Empty strings are passed for both printer and values. Per the summary, an empty
            // printer name selects the default printer.
            return PrintReport(ReportName, "", "");
        }

        /// <summary>
        /// Previews the report.
        /// </summary>
        /// <param name="ReportName">The name of the report to execute.</param>
        /// <param name="Values">Criteria values to override and provide on-the-fly when running reports, or null to not override.</param>
        /// <returns>True if report was successfully previewed, or false it was unsuccessful.</returns>
        public bool PreviewReport(string ReportName, string Values)
        {
            // The result is unboxed to bool, so the component must return a boolean.
            return (bool)ReflectionService.CallMethod(_comItem, "PreviewReport", new object[2] { ReportName, Values });
        }

        /// <summary>
        /// Previews the report with no criteria overrides.
        /// </summary>
        /// <param name="ReportName">The name of the report to execute.</param>
        /// <returns>True if report was successfully previewed. or false if it was unsuccessful.</returns>
        public bool PreviewReport(string ReportName)
        {
            // An empty Values string previews the report with its saved criteria.
            return PreviewReport(ReportName, "");
        }

        /// <summary>
        /// Saves the report to a temporary area, runs the report, opens the file, and then erases the report.
        /// </summary>
        /// <param name="ReportName">The name of the report to execute.</param>
        /// <param name="FileType">The requested output format/file type (CSV, DBF, DOC, HTM, ODS, ODT, PDF, RTF, TIFF, TXT, XLS, XML, XPS).</param>
        /// <param name="FileSubType">The file subtype (if any exist)</param>
        /// <param name="Values">Criteria values to override and provide on-the-fly when running reports, or null to not override.</param>
        /// <returns>The file name that the report was saved to.</returns>
        public string RunReport(string ReportName, string FileType, string FileSubType, string Values)
        {
            // The string cast accepts null, so a null file name from the component reaches the
            // caller unchanged.
            return (string)ReflectionService.CallMethod(_comItem, "RunReport", new object[4] { ReportName, FileType, FileSubType, Values });
        }

        /// <summary>
        /// Saves the report to a temporary area without using subtypes, runs the report, opens the file, and then erases the report.
        /// </summary>
        /// <param name="ReportName">The name of the report to execute.</param>
        /// <param name="FileType">The requested output format/file type (CSV, DBF, DOC, HTM, ODS, ODT, PDF, RTF, TIFF, TXT, XLS, XML, XPS).</param>
        /// <returns>The name of the file that the report was saved to.</returns>
        public string RunReport(string ReportName, string FileType)
        {
            // Empty subtype and values strings mean no subtype and no criteria overrides.
            return RunReport(ReportName, FileType, "", "");
        }


        /// <summary>
        /// Saves the report to a temporary area without subtypes, runs the report, opens the file, and then erases the report.
        /// </summary>
        /// <param name="ReportName">The name of the report to execute.</param>
        /// <param name="FileType">The requested output format/file type (CSV, DBF, DOC, HTM, ODS, ODT, PDF, RTF, TIFF, TXT, XLS, XML, XPS).</param>
        /// <param name="Values">Criteria values to override and provide on-the-fly when running reports, or null to not override.</param>
        /// <returns>The name of the file that the report was saved to.</returns>
        public string RunReport(string ReportName, string FileType, string Values)
        {
            // The subtype is forced to empty while the caller's criteria values are kept.
            return RunReport(ReportName, FileType, "", Values);
        }

        /// <summary>
        /// Executes the report and saves it to the application output folder.
        /// </summary>
        /// <param name="ReportName">The name of the report to execute.</param>
        /// <param name="OutputFileName">The filename to use when saving the output. The file will be placed in the output folder.</param>
        /// <param name="FileType">The requested output format/file type (CSV, DBF, DOC, HTM, ODS, ODT, PDF, RTF, TIFF, TXT, XLS, XML, XPS).</param>
        /// <param name="FileSubType">The file subtype, if any exist.</param>
        /// <param name="Values">Criteria values to override and provide on-the-fly when running reports, or null to not override.</param>
        /// <returns><b>True</b> if the report ran and saved successfully, <b>false</b> if the report or output file could not be found or the base report or subReport were inaccessible.</returns>
        public bool RunReportToFile(string ReportName, string OutputFileName, string FileType, string FileSubType, string Values)
        {
            // Five positional arguments are sent, in the order name, output file, type, subtype,
            // values. The result is unboxed to bool.
            return (bool)ReflectionService.CallMethod(_comItem, "RunReportToFile", new object[5] { ReportName, OutputFileName, FileType, FileSubType, Values });
        }

        /// <summary>
        /// Executes the report and saves it to the application output folder without using file subtypes.
        /// </summary>
        /// <param name="ReportName">The name of the report to execute.</param>
        /// <param name="OutputFileName">The filename to use when saving the output. The file will be placed in the output folder.</param>
        /// <param name="Values">Criteria values to override and provide on-the-fly when running reports, or null to not override.</param>
        /// <returns><b>True</b> if the report ran and saved successfully, <b>false</b> if the report or output file could not be found or the base report or subReport were inaccessible.</returns>
        public bool RunReportToFile(string ReportName, string OutputFileName, string Values)
        {
            // Both the file type and the subtype are left empty, so the component's default output
            // format applies.
            return RunReportToFile(ReportName, OutputFileName, "", "", Values);
        }

        /// <summary>
        /// Executes the report and saves it to the application output folder with no filters and using default file type.
        /// </summary>
        /// <param name="ReportName">The name of the report to execute.</param>
        /// <param name="OutputFileName">The filename to use when saving the output. The file will be placed in the output folder.</param>
        /// <returns><b>True</b> if the report ran and saved successfully, <b>false</b> if the report or output file could not be found or the base report or subReport were inaccessible.</returns>
        public bool RunReportToFile(string ReportName, string OutputFileName)
        {
            // All three optional arguments are empty: default type, no subtype, no criteria
            // overrides.
            return RunReportToFile(ReportName, OutputFileName, "", "", "");

        }

        /// <summary>
        /// Opens the New Report dialog to create a new report with the specified report type and AppViewID.
        /// </summary>
        /// <param name="Type">The type of report to create.</param>
        /// <param name="AppView">The ID for an AppView to bind the report to.</param>
        /// <returns>True if the new report was created successfully, false if the user cancelled or the report type is not valid.</returns>
        public bool NewReport(string Type, string AppView)
        {
            // The call opens a dialog, so it returns only when the user finishes or cancels. False
            // covers both a cancel and an invalid type.
            return (bool)ReflectionService.CallMethod(_comItem, "NewReport", new object[2] { Type, AppView });
            
        }

        /// <summary>
        /// Opens the Edit Report form for the named report.
        /// </summary>
        /// <param name="ReportName">The name of the report to open for editing.</param>
        /// <returns>True if the report was successfully opened for editing.</returns>
        public bool EditReport(string ReportName)
        {
            // The result is unboxed to bool and shows whether the edit form opened.
            return (bool)ReflectionService.CallMethod(_comItem, "EditReport", new object[1] { ReportName });
        }

        /// <summary>
        /// Gets a list of file types and subtypes that can be passed as parameters to Run and Save Report methods
        /// using the specified report type.
        /// </summary>
        /// <param name="reportType">A single letter to indicate the report type.</param>
        /// <returns>List of file types.</returns>
        public static List<FileType> GetFileTypesForReportType(string reportType)
        {
            // This is always assigned in a matching case. The default case throws, so null is
            // never returned.
            List<FileType> validTypes = null;
            // Matching ignores case and surrounding spaces, so " q " selects quick reports. A null
            // reportType throws NullReferenceException before the switch.
            switch (reportType.ToUpper().Trim())
            {
                // Each case returns the shared static list itself, not a copy. Callers must not
                // modify it, or every later caller will see the change.
                case "Q":
                    validTypes = QuickReportFileTypes.ValidTypes;
                    break;
                case "X":
                    validTypes = CrossTabFileTypes.ValidTypes;
                    break;
                case "L":
                    validTypes = LabelFileTypes.ValidTypes;
                    break;
                case "C":
                    validTypes = ChartFileTypes.ValidTypes;
                    break;
                case "Y":
                    validTypes = CrystalReportFileTypes.ValidTypes;
                    break;
                case "E":
                    validTypes = ExternalReportFileTypes.ValidTypes;
                    break;
                // Dashboards are accepted but map to an empty list, so callers get zero formats
                // rather than an exception.
                case "D":
                    validTypes = DashboardReportFileTypes.ValidTypes;
                    break;
                default:
                    // Any other letter, including an empty string, is rejected.
                    throw new ArgumentException("The reportType can only be one of: 'Q' for a quick report, 'X' for a cross-tab report, 'L' for a label, 'C' for a chart, 'E' for an external report, 'D' for a dashboard, or 'Y' for a Crystal report.");
            }

            return validTypes;
        }

        /// <summary>
        /// Gets a list of file types and subtypes that can be passed as parameters to Run and Save Report methods
        /// using the specified report type and allowed from a remote server.
        /// </summary>
        /// <param name="reportType">A single letter to indicate the report type.</param>
        /// <returns>List of file types that can be processed from a remote server.</returns>
        public static List<FileType> GetFileTypesForReportTypeViaWeb(string reportType)
        {

            // This is always assigned in a matching case, so null is never returned.
            List<FileType> validTypes = null;
            // Normalized the same way as GetFileTypesForReportType.
            switch (reportType.ToUpper().Trim())
            {
                // The web lists are subsets of the desktop lists for the same report type.
                case "Q":
                    validTypes = QuickReportFileTypes.ValidWebTypes;
                    break;
                case "X":
                    validTypes = CrossTabFileTypes.ValidWebTypes;
                    break;
                case "L":
                    validTypes = LabelFileTypes.ValidWebTypes;
                    break;
                case "C":
                    validTypes = ChartFileTypes.ValidWebTypes;
                    break;
                case "Y":
                    validTypes = CrystalReportFileTypes.ValidWebTypes;
                    break;
                case "E":
                    validTypes = ExternalReportFileTypes.ValidWebTypes;
                    break;
                // There is no "D" case here, so a dashboard type throws ArgumentException from
                // this method even though the desktop method accepts it.
                default:
                    throw new ArgumentException("The reportType can only be one of: 'Q' for a quick report, 'X' for a cross-tab report, 'L' for a label, 'C' for a chart, 'E' for an external report, or 'Y' for a Crystal report.");
            }

            return validTypes;
        }

        /// <summary>
        /// Serves as the object for the list of file types and subtypes that can be passed as parameters to Run and Save Report methods
        /// using a specified report type, or remotely using that same report type via a web server.
        /// </summary>
        public class FileType
        {
            /// <summary>
            /// Gets the file type.
            /// </summary>
            /// <value>The type.</value>
            public string Type { get; private set; }

            /// <summary>
            /// Gets the file's sub type.
            /// </summary>
            /// <value>The sub type.</value>
            public string SubType { get; private set; }
            /// <summary>
            /// Gets the file type's description.
            /// </summary>
            public string Description { get; private set; }

            /// <summary>
            /// Initializes a new instance of the <see cref="ReportEngine.FileType"/> class
            /// for file types that have a sub-type associated with them.
            /// </summary>
            /// <param name="type">The type.</param>
            /// <param name="subType">The sub type.</param>
            /// <param name="description">The description.</param>
            public FileType(string type, string subType, string description)
            {
                // The properties have private setters, so an instance's values are fixed once the
                // constructor returns.
                Type = type;
                // For file types without a subtype, the two-argument constructor stores
                // string.Empty here, never null.
                SubType = subType;
                Description = description;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="ReportEngine.FileType"/> class
            /// for file types that have no sub-type associated with them.
            /// </summary>
            /// <param name="type">The type.</param>
            /// <param name="description">The description.</param>
            public FileType(string type, string description)
                :this(type, string.Empty, description)
            { }

            /// <summary>
            /// Returns the type, sub-type and description in a comma-delimited string.
            /// </summary>
            /// <returns>A string holding the type, sub-type and description.</returns>
            public override string ToString()
            {
                // For example, "XLS,DATA,Microsoft Excel - Data Only (*.xls)", or "CSV,,Delimited
                // (*.csv)" when there is no subtype. The empty middle field keeps the output at
                // three fields.
                return string.Concat(this.Type, ',', this.SubType, ',', this.Description);
            }
        }

        // static typings for types permitted for each report.

        /// <summary>
        /// Manages the static list of file types and subtypes that can be passed as parameters to Run and Save Report methods
        /// for quick reports and quick reports accessed via a remote web server.
        /// </summary>
        private static class QuickReportFileTypes
        {
            /// <summary>
            /// A static constructor runs once, before first use of the class, and the CLR
            /// serializes it across threads. Both lists are built exactly once.
            /// </summary>
            static QuickReportFileTypes()
            {
                ValidTypes = new List<FileType>();
                ValidTypes.Add(new FileType("CSV", "Delimited (*.csv)"));
                ValidTypes.Add(new FileType("BMP", "Image - BMP (*.bmp)"));
                ValidTypes.Add(new FileType("GIF", "Image - GIF (*.gif)"));
                ValidTypes.Add(new FileType("JPG", "Image - JPEG (*.jpg)"));
                ValidTypes.Add(new FileType("PNG", "Image - PNG (*.png)"));
                ValidTypes.Add(new FileType("TIFF", "Image - TIFF (*.tiff)"));
                // XLS appears several times and is told apart only by its subtype, so Type alone
                // does not identify an entry.
                ValidTypes.Add(new FileType("XLS", "DATA", "Microsoft Excel - Data Only (*.xls)"));
                ValidTypes.Add(new FileType("XLS", "FULL", "Microsoft Excel - Full Format (*.xls)"));
                ValidTypes.Add(new FileType("DOC", "Microsoft Word (*.doc)"));
                ValidTypes.Add(new FileType("ODS", "OpenOffice Calc (*.ods)"));
                ValidTypes.Add(new FileType("ODT", "OpenOffice Writer (*.odt)"));
                ValidTypes.Add(new FileType("PDF", "PDF (*.pdf)"));
                ValidTypes.Add(new FileType("RTF", "Rich Text Format (*.rtf)"));
                ValidTypes.Add(new FileType("XLS", "SPREADSHEET", "Spreadsheet (*.xls)"));
                ValidTypes.Add(new FileType("DBF", "Table (*.dbf)"));
                ValidTypes.Add(new FileType("TXT", "Text (*.txt)"));
                ValidTypes.Add(new FileType("HTM", "Web Page (*.htm)"));
                ValidTypes.Add(new FileType("XML", "XML (*.xml)"));
                ValidTypes.Add(new FileType("XPS", "XPS (*.xps)"));

                // The web list leaves out the image, Word, DBF and XLS entries found in the
                // desktop list.
                ValidWebTypes = new List<FileType>();
                ValidWebTypes.Add(new FileType("CSV", "Delimited (*.csv)"));
                ValidWebTypes.Add(new FileType("ODS", "OpenOffice Calc (*.ods)"));
                ValidWebTypes.Add(new FileType("ODT", "OpenOffice Writer (*.odt)"));
                ValidWebTypes.Add(new FileType("PDF", "PDF (*.pdf)"));
                ValidWebTypes.Add(new FileType("RTF", "Rich Text Format (*.rtf)"));
                ValidWebTypes.Add(new FileType("TXT", "Text (*.txt)"));
                ValidWebTypes.Add(new FileType("HTM", "Web Page (*.htm)"));
                ValidWebTypes.Add(new FileType("XML", "XML (*.xml)"));
                ValidWebTypes.Add(new FileType("XPS", "XPS (*.xps)"));
            }

            /// <summary>
            /// Gets the list of valid file types and subtypes.
            /// </summary>
            public static readonly List<FileType> ValidTypes;
            /// <summary>
            /// Gets the list of valid file types that can be accessed from a remote web server.
            /// </summary>
            public static readonly List<FileType> ValidWebTypes;
        }

        /// <summary>
        /// Manages the static list of file types and subtypes that can be passed as parameters to Run and Save Report methods
        /// for cross-tab reports and cross-tab reports accessed via a remote web server.
        /// </summary>
        private static class CrossTabFileTypes
        {
            /// <summary>
            /// Built once on first access, like QuickReportFileTypes.
            /// </summary>
            static CrossTabFileTypes()
            {
                ValidTypes = new List<FileType>();
                ValidTypes.Add(new FileType("CSV", "Delimited (*.csv)"));
                ValidTypes.Add(new FileType("BMP", "Image - BMP (*.bmp)"));
                ValidTypes.Add(new FileType("GIF", "Image - GIF (*.gif)"));
                ValidTypes.Add(new FileType("JPG", "Image - JPEG (*.jpg)"));
                ValidTypes.Add(new FileType("PNG", "Image - PNG (*.png)"));
                ValidTypes.Add(new FileType("TIFF", "Image - TIFF (*.tiff)"));
                ValidTypes.Add(new FileType("XLS", "DATA", "Microsoft Excel - Data Only (*.xls)"));
                ValidTypes.Add(new FileType("XLS", "FULL", "Microsoft Excel - Full Format (*.xls)"));
                // PIVOT appears only for cross-tab and external reports.
                ValidTypes.Add(new FileType("XLS", "PIVOT", "Microsoft Excel - Pivot Table (*.xls)"));
                ValidTypes.Add(new FileType("DOC", "Microsoft Word (*.doc)"));
                ValidTypes.Add(new FileType("ODS", "OpenOffice Calc (*.ods)"));
                ValidTypes.Add(new FileType("ODT", "OpenOffice Writer (*.odt)"));
                ValidTypes.Add(new FileType("PDF", "PDF (*.pdf)"));
                ValidTypes.Add(new FileType("RTF", "Rich Text Format (*.rtf)"));
                ValidTypes.Add(new FileType("XLS", "SPREADSHEET", "Spreadsheet (*.xls)"));
                ValidTypes.Add(new FileType("HTM", "Web Page (*.htm)"));
                ValidTypes.Add(new FileType("XPS", "XPS (*.xps)"));

                // The web list leaves out the images, Word, XLS, TXT and XML entries found in the
                // desktop list.
                ValidWebTypes = new List<FileType>();
                ValidWebTypes.Add(new FileType("CSV", "Delimited (*.csv)"));
                ValidWebTypes.Add(new FileType("ODS", "OpenOffice Calc (*.ods)"));
                ValidWebTypes.Add(new FileType("ODT", "OpenOffice Writer (*.odt)"));
                ValidWebTypes.Add(new FileType("PDF", "PDF (*.pdf)"));
                ValidWebTypes.Add(new FileType("RTF", "Rich Text Format (*.rtf)"));
                ValidWebTypes.Add(new FileType("HTM", "Web Page (*.htm)"));
                ValidWebTypes.Add(new FileType("XPS", "XPS (*.xps)"));
            }

            /// <summary>
            /// Gets the list of valid file types and subtypes.
            /// </summary>
            public static readonly List<FileType> ValidTypes;
            /// <summary>
            /// Gets the list of valid file types that can be accessed from a remote web server.
            /// </summary>
            public static readonly List<FileType> ValidWebTypes;
        }

        /// <summary>
        /// Manages the static list of file types and subtypes that can be passed as parameters to Run and Save Report methods
        /// for label reports and label reports accessed via a remote web server.
        /// </summary>
        private static class LabelFileTypes
        {
            /// <summary>
            /// The desktop and web lists match QuickReportFileTypes entry for entry.
            /// </summary>
            static LabelFileTypes() 
            {
                ValidTypes = new List<FileType>();
                ValidTypes.Add(new FileType("CSV", "Delimited (*.csv)"));
                ValidTypes.Add(new FileType("BMP", "Image - BMP (*.bmp)"));
                ValidTypes.Add(new FileType("GIF", "Image - GIF (*.gif)"));
                ValidTypes.Add(new FileType("JPG", "Image - JPEG (*.jpg)"));
                ValidTypes.Add(new FileType("PNG", "Image - PNG (*.png)"));
                ValidTypes.Add(new FileType("TIFF", "Image - TIFF (*.tiff)"));
                ValidTypes.Add(new FileType("XLS", "DATA", "Microsoft Excel - Data Only (*.xls)"));
                ValidTypes.Add(new FileType("XLS", "FULL", "Microsoft Excel - Full Format (*.xls)"));
                ValidTypes.Add(new FileType("DOC", "Microsoft Word (*.doc)"));
                ValidTypes.Add(new FileType("ODS", "OpenOffice Calc (*.ods)"));
                ValidTypes.Add(new FileType("ODT", "OpenOffice Writer (*.odt)"));
                ValidTypes.Add(new FileType("PDF", "PDF (*.pdf)"));
                ValidTypes.Add(new FileType("RTF", "Rich Text Format (*.rtf)"));
                ValidTypes.Add(new FileType("XLS", "SPREADSHEET", "Spreadsheet (*.xls)"));
                ValidTypes.Add(new FileType("DBF", "Table (*.dbf)"));
                ValidTypes.Add(new FileType("TXT", "Text (*.txt)"));
                ValidTypes.Add(new FileType("HTM", "Web Page (*.htm)"));
                ValidTypes.Add(new FileType("XML", "XML (*.xml)"));
                ValidTypes.Add(new FileType("XPS", "XPS (*.xps)"));

                ValidWebTypes = new List<FileType>();
                ValidWebTypes.Add(new FileType("CSV", "Delimited (*.csv)"));
                ValidWebTypes.Add(new FileType("ODS", "OpenOffice Calc (*.ods)"));
                ValidWebTypes.Add(new FileType("ODT", "OpenOffice Writer (*.odt)"));
                ValidWebTypes.Add(new FileType("PDF", "PDF (*.pdf)"));
                ValidWebTypes.Add(new FileType("RTF", "Rich Text Format (*.rtf)"));
                ValidWebTypes.Add(new FileType("TXT", "Text (*.txt)"));
                ValidWebTypes.Add(new FileType("HTM", "Web Page (*.htm)"));
                ValidWebTypes.Add(new FileType("XML", "XML (*.xml)"));
                ValidWebTypes.Add(new FileType("XPS", "XPS (*.xps)"));
            }

            /// <summary>
            /// Gets the list of valid file types and subtypes.
            /// </summary>
            public static readonly List<FileType> ValidTypes;
            /// <summary>
            /// Gets the list of valid file types that can be accessed from a remote web server.
            /// </summary>
            public static readonly List<FileType> ValidWebTypes;
        }

        /// <summary>
        /// Manages the static list of file types and subtypes that can be passed as parameters to Run and Save Report methods
        /// for charts and charts accessed via a remote web server.
        /// </summary>
        private static class ChartFileTypes
        {
          /// <summary>
          /// The desktop list is the same as for quick reports except that RTF is absent.
          /// </summary>
          static ChartFileTypes()
            {
                ValidTypes = new List<FileType>();
                ValidTypes.Add(new FileType("CSV", "Delimited (*.csv)"));
                ValidTypes.Add(new FileType("BMP", "Image - BMP (*.bmp)"));
                ValidTypes.Add(new FileType("GIF", "Image - GIF (*.gif)"));
                ValidTypes.Add(new FileType("JPG", "Image - JPEG (*.jpg)"));
                ValidTypes.Add(new FileType("PNG", "Image - PNG (*.png)"));
                ValidTypes.Add(new FileType("TIFF", "Image - TIFF (*.tiff)"));
                ValidTypes.Add(new FileType("XLS", "DATA", "Microsoft Excel - Data Only (*.xls)"));
                ValidTypes.Add(new FileType("XLS", "FULL", "Microsoft Excel - Full Format (*.xls)"));
                ValidTypes.Add(new FileType("DOC", "Microsoft Word (*.doc)"));
                ValidTypes.Add(new FileType("ODS", "OpenOffice Calc (*.ods)"));
                ValidTypes.Add(new FileType("ODT", "OpenOffice Writer (*.odt)"));
                ValidTypes.Add(new FileType("PDF", "PDF (*.pdf)"));
                ValidTypes.Add(new FileType("XLS", "SPREADSHEET", "Spreadsheet (*.xls)"));
                ValidTypes.Add(new FileType("DBF", "Table (*.dbf)"));
                ValidTypes.Add(new FileType("TXT", "Text (*.txt)"));
                ValidTypes.Add(new FileType("HTM", "Web Page (*.htm)"));
                ValidTypes.Add(new FileType("XML", "XML (*.xml)"));
                ValidTypes.Add(new FileType("XPS", "XPS (*.xps)"));                

                // RTF is absent here as well, unlike the quick-report web list.
                ValidWebTypes = new List<FileType>();
                ValidWebTypes.Add(new FileType("CSV", "Delimited (*.csv)"));
                ValidWebTypes.Add(new FileType("ODS", "OpenOffice Calc (*.ods)"));
                ValidWebTypes.Add(new FileType("ODT", "OpenOffice Writer (*.odt)"));
                ValidWebTypes.Add(new FileType("PDF", "PDF (*.pdf)"));
                ValidWebTypes.Add(new FileType("TXT", "Text (*.txt)"));
                ValidWebTypes.Add(new FileType("HTM", "Web Page (*.htm)"));
                ValidWebTypes.Add(new FileType("XML", "XML (*.xml)"));
                ValidWebTypes.Add(new FileType("XPS", "XPS (*.xps)"));
            }

            /// <summary>
            /// Gets the list of valid file types and subtypes.
            /// </summary>
            public static readonly List<FileType> ValidTypes;
            /// <summary>
            /// Gets the list of valid file types that can be accessed from a remote web server.
            /// </summary>
            public static readonly List<FileType> ValidWebTypes;
        }

        /// <summary>
        /// Manages the static list of file types and subtypes that can be passed as parameters to Run and Save Report methods
        /// for Crystal reports and Crystal reports accessed via a remote web server.
        /// </summary>
        private static class CrystalReportFileTypes
        {
            /// <summary>
            /// There are no image, OpenOffice or XPS entries for Crystal reports.
            /// </summary>
            static CrystalReportFileTypes()
            {
                ValidTypes = new List<FileType>();
                ValidTypes.Add(new FileType("CSV", "Delimited (*.csv)"));
                ValidTypes.Add(new FileType("XLS", "DATA", "Microsoft Excel - Data Only (*.xls)"));
                ValidTypes.Add(new FileType("XLS", "FULL", "Microsoft Excel - Full Format (*.xls)"));
                ValidTypes.Add(new FileType("DOC", "Microsoft Word (*.doc)"));
                ValidTypes.Add(new FileType("PDF", "PDF (*.pdf)"));
                ValidTypes.Add(new FileType("RTF", "Rich Text Format (*.rtf)"));
                ValidTypes.Add(new FileType("TXT", "Text (*.txt)"));
                ValidTypes.Add(new FileType("HTM", "Web Page (*.htm)"));
                ValidTypes.Add(new FileType("XML", "XML (*.xml)"));

                // The web list is the desktop list without the XLS and DOC entries.
                ValidWebTypes = new List<FileType>();
                ValidWebTypes.Add(new FileType("CSV", "Delimited (*.csv)"));
                ValidWebTypes.Add(new FileType("PDF", "PDF (*.pdf)"));
                ValidWebTypes.Add(new FileType("RTF", "Rich Text Format (*.rtf)"));
                ValidWebTypes.Add(new FileType("TXT", "Text (*.txt)"));
                ValidWebTypes.Add(new FileType("HTM", "Web Page (*.htm)"));
                ValidWebTypes.Add(new FileType("XML", "XML (*.xml)"));
            }

            /// <summary>
            /// Gets the list of valid file types and subtypes.
            /// </summary>
            public static readonly List<FileType> ValidTypes;
            /// <summary>
            /// Gets the list of valid file types that can be accessed from a remote web server.
            /// </summary>
            public static readonly List<FileType> ValidWebTypes;
        }

        /// <summary>
        /// Manages the static list of file types and subtypes that can be passed as parameters to Run and Save Report methods
        /// for external reports and external reports accessed via a remote web server.
        /// </summary>
        private static class ExternalReportFileTypes
        {
            /// <summary>
            /// The external desktop list includes PIVOT but has no RTF, TXT or XML entries.
            /// </summary>
            static ExternalReportFileTypes()
            {
                ValidTypes = new List<FileType>();
                ValidTypes.Add(new FileType("CSV", "Delimited (*.csv)"));
                ValidTypes.Add(new FileType("XLS", "DATA", "Microsoft Excel - Data Only (*.xls)"));
                ValidTypes.Add(new FileType("XLS", "FULL", "Microsoft Excel - Full Format (*.xls)"));
                ValidTypes.Add(new FileType("XLS", "PIVOT", "Microsoft Excel - Pivot Table (*.xls)"));
                ValidTypes.Add(new FileType("DOC", "Microsoft Word (*.doc)"));
                ValidTypes.Add(new FileType("PDF", "PDF (*.pdf)"));
                ValidTypes.Add(new FileType("HTM", "Web Page (*.htm)"));

                // Only CSV, PDF and HTM are offered remotely.
                ValidWebTypes = new List<FileType>();
                ValidWebTypes.Add(new FileType("CSV", "Delimited (*.csv)"));
                ValidWebTypes.Add(new FileType("PDF", "PDF (*.pdf)"));
                ValidWebTypes.Add(new FileType("HTM", "Web Page (*.htm)"));
            }

            /// <summary>
            /// Gets the list of valid file types and subtypes.
            /// </summary>
            public static readonly List<FileType> ValidTypes;
            /// <summary>
            /// Gets the list of valid file types that can be accessed from a remote web server.
            /// </summary>
            public static readonly List<FileType> ValidWebTypes;
        }

        /// <summary>
        /// Manages the static list of file types and subtypes that can be passed as parameters to Run and Save Report methods
        /// for dashboard reports. This report type does not support sharing from a remote server.
        /// </summary>
        private static class DashboardReportFileTypes
        {
            /// <summary>
            /// Both lists are created empty so that callers get a non-null, zero-length list. A
            /// dashboard cannot be picked in the web method anyway.
            /// </summary>
            static DashboardReportFileTypes()
            {
                ValidTypes = new List<FileType>();
                ValidWebTypes = new List<FileType>();
            }

            /// <summary>
            /// Gets the list of valid file types and subtypes.
            /// </summary>
            public static readonly List<FileType> ValidTypes;
            /// <summary>
            /// Gets the list of valid file types that can be accessed from a remote web server.
            /// </summary>
            public static readonly List<FileType> ValidWebTypes;
        }


    }
}
