/*
 * Presents one report field's layout, font, grouping, totals and chart settings as typed
 * properties over the inherited _comItem, each getter and setter reading or writing the member of
 * the same name through ReflectionService on every access. Five setters check the value before
 * writing it: Chart and FontAlign take 0 to 2, DataTrimming takes 0 to 5, and ChartTotalType and
 * TotalType take one of eight letters, matched case-insensitively after trimming. An out-of-set
 * value throws ArgumentException and nothing is written. All other setters pass any value straight
 * through, and CursorFieldName has no setter.
 */
using System;

namespace ValteRel
{
    public class ReportField : Field
    {
        public ReportField(Object field) : base(field)
        {
        }
        public bool Autofit
        {
            get
            {
                // Like every bool and int getter in this class, the cast unboxes the returned
                // value and throws if the member returns null or another type.
                return (bool)ReflectionService.GetProperty(_comItem, "Autofit");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Autofit", value);
            }
        }
        /// <summary>
        /// Colors are plain ints passed through unchanged; no range or format is checked here, and
        /// ForeColor below works the same way.
        /// </summary>
        public int BackColor
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "BackColor");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "BackColor", value);
            }
        }
        /// <summary>
        /// Any bool is written straight through; this holds for all the bool setters in this class.
        /// </summary>
        public bool Bookmark
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "Bookmark");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Bookmark", value);
            }
        }
        public int Chart
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "Chart");
            }
            set
            {
                // Only 0, 1 and 2 are written; e.g. 3 or -1 throws ArgumentException, and the
                // stored Chart stays as it was.
                switch (value)
                {
                    case 0:
                    case 1:
                    case 2:
                        ReflectionService.SetProperty(_comItem, "Chart", value);
                        break;
                    default:
                        throw new System.ArgumentException(string.Format("Chart must be one of: {0}", "0,1,2"));
                }
            }
        }
        public string ChartFormat
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "ChartFormat");
            }
            set
            {
                // Format and mask strings are written as given, with no check of their content.
                ReflectionService.SetProperty(_comItem, "ChartFormat", value);
            }
        }
        public string ChartInputMask
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "ChartInputMask");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "ChartInputMask", value);
            }
        }
        /// <summary>
        /// Unlike Chart, ChartOrder accepts any int.
        /// </summary>
        public int ChartOrder
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "ChartOrder");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "ChartOrder", value);
            }
        }
        public string ChartTotalType
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "ChartTotalType");
            }
            set
            {
                // Matching uses the upper-cased, trimmed value, but the write uses only the
                // trimmed one, so " s " passes as S and is stored as "s". A null value throws from
                // ToUpper instead of raising ArgumentException.
                switch (value.ToUpper().Trim())
                {
                    case "N":
                    case "S":
                    case "C":
                    case "A":
                    case "L":
                    case "H":
                    case "D":
                    case "V":
                        ReflectionService.SetProperty(_comItem, "ChartTotalType", value.Trim());
                        break;
                    default:
                        throw new System.ArgumentException(string.Format("ChartTotalType must be one of: {0}", "N,S,C,A,L,H,D,V"));
                }

            }
        }
        /// <summary>
        /// Read-only in this wrapper; there is no setter.
        /// </summary>
        public string CursorFieldName
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "CursorFieldName");
            }
        }
        public int DataTrimming
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "DataTrimming");
            }
            set
            {
                // Six values, 0 to 5, are allowed; e.g. 6 throws ArgumentException before anything
                // is written.
                switch (value)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        ReflectionService.SetProperty(_comItem, "DataTrimming", value);
                        break;
                    default:
                        throw new System.ArgumentException(string.Format("DataTrimming must be one of: {0}", "0,1,2,3,4,5"));
                }
            }
        }
        public int FontAlign
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "FontAlign");
            }
            set
            {
                // Same allowed range as Chart, 0 to 2; anything else throws and leaves FontAlign
                // unchanged.
                switch (value)
                {
                    case 0:
                    case 1:
                    case 2:
                        ReflectionService.SetProperty(_comItem, "FontAlign", value);
                        break;
                    default:
                        throw new System.ArgumentException(string.Format("FontAlign must be one of: {0}", "0,1,2"));
                }
            }
        }
        public bool FontBold
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "FontBold");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "FontBold", value);
            }
        }
        public bool FontItalic
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "FontItalic");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "FontItalic", value);
            }
        }
        public string FontName
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "FontName");
            }
            set
            {
                // The font name is written as given; whether it names an installed font is not
                // checked here.
                ReflectionService.SetProperty(_comItem, "FontName", value);
            }
        }
        public int FontSize
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "FontSize");
            }
            set
            {
                // Any int is passed on, including zero or negative sizes.
                ReflectionService.SetProperty(_comItem, "FontSize", value);
            }
        }
        public bool FontUnderline
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "FontUnderline");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "FontUnderline", value);
            }
        }
        public int ForeColor
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "ForeColor");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "ForeColor", value);
            }
        }
        /// <summary>
        /// Group is an int, while GroupCount below is a bool; neither is range-checked here.
        /// </summary>
        public int Group
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "Group");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Group", value);
            }
        }
        public bool GroupCount
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "GroupCount");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "GroupCount", value);
            }
        }
        public bool GroupOnOneLine
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "GroupOnOneLine");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "GroupOnOneLine", value);
            }
        }
        public int HPosition
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "HPosition");
            }
            set
            {
                // HPosition and VPosition are written as raw ints with no bounds check.
                ReflectionService.SetProperty(_comItem, "HPosition", value);
            }
        }
        public bool NewPage
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "NewPage");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "NewPage", value);
            }
        }
        public bool NoTotalsForOneRecord
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "NoTotalsForOneRecord");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "NoTotalsForOneRecord", value);
            }
        }
        public int Order
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "Order");
            }
            set
            {
                // Any int is written; duplicate or gapped orders across fields are not detected
                // here.
                ReflectionService.SetProperty(_comItem, "Order", value);
            }
        }
        public bool ResetPage
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "ResetPage");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "ResetPage", value);
            }
        }
        public bool ShowPercent
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "ShowPercent");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "ShowPercent", value);
            }
        }
        public bool Suppress
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "Suppress");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Suppress", value);
            }
        }
        public string TotalType
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "TotalType");
            }
            set
            {
                // Uses the same eight letters and the same trim-but-keep-case rule as
                // ChartTotalType, held as a separate copy of the list.
                switch (value.ToUpper().Trim())
                {
                    case "N":
                    case "S":
                    case "C":
                    case "A":
                    case "L":
                    case "H":
                    case "D":
                    case "V":
                        ReflectionService.SetProperty(_comItem, "TotalType", value.Trim());
                        break;
                    default:
                        throw new System.ArgumentException(string.Format("TotalType must be one of: {0}", "N,S,C,A,L,H,D,V"));
                }
            }
        }
        public bool UseDefaultFormat
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "UseDefaultFormat");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "UseDefaultFormat", value);
            }
        }
        public bool UseDefaultFormatForChart
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "UseDefaultFormatForChart");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "UseDefaultFormatForChart", value);
            }
        }
        public int VPosition
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "VPosition");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "VPosition", value);
            }
        }
        public int WidthOnReport
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "WidthOnReport");
            }
            set
            {
                // Any int width is written as given, including zero or negative values.
                ReflectionService.SetProperty(_comItem, "WidthOnReport", value);
            }
        }

    }
}
