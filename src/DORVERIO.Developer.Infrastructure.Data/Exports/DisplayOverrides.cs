/*
 * Turns optional text options for chart type, inline, stacked and value display into nullable
 * overrides, where null means the option was empty or not recognized. All parsing happens once in
 * the constructor, which fills read-only fields that the getters then expose.
 */
using System;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    public class DisplayOverrides : IDisplayOverrides
    {
        public Boolean? IsInline
        {
            get { return _isInline; }
        }

        public Boolean? IsStacked
        {
            get { return _isStacked; }
        }

        public EChartType? ChartType
        {
            get { return _type; }
        }
        public EChartValueDisplay? Values
        {
            get { return _values; }
        }

        public ExportDisplayType? DisplayType
        {
            get { return _displayType; }
        }

        /// <summary>
        /// Each field stays null unless the constructor recognizes its input, so callers can tell
        /// an option that was not given apart from false or a default enum value.
        /// </summary>
        private readonly Boolean? _isInline = null;
        private readonly Boolean? _isStacked = null;
        private readonly EChartType? _type = null;
        private readonly EChartValueDisplay? _values = null;
        private readonly ExportDisplayType? _displayType = null;

        public DisplayOverrides(string type, string inline, string stacked, string values)
        {
            if (!string.IsNullOrEmpty(inline))
            { 
                // Any non-empty text other than a case-insensitive "true" yields false, not null;
                // "yes" gives false, as does "0". The same rule applies to stacked below.
                _isInline = inline.Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase);
            }
            
            if (!string.IsNullOrEmpty(stacked))
            { 
                _isStacked = stacked.Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase); 
            }
            
            if(!string.IsNullOrEmpty(type))
            {
                // "table" sets only the display type; ChartType stays null in that case.
                if (type.Equals("table", StringComparison.OrdinalIgnoreCase))
                {
                    _displayType = ExportDisplayType.Table; 
                }
                else
                {
                    // conversion records whether the text matched a chart kind, so an unknown type
                    // such as "donut" leaves both ChartType and DisplayType null instead of
                    // marking a chart.
                    bool conversion = true;
                    switch (type.ToLowerInvariant())
                    {
                        case "vbar": //vertical bar
                            _type = EChartType.VBar;
                            break;
                        case "hbar": //horizontal bar
                            _type = EChartType.HBar;
                            break;
                        case "pie":
                            _type = EChartType.Pie;
                            break;
                        case "line":
                            _type = EChartType.Line;
                            break;
                        case "area":
                            _type = EChartType.Area;
                            break;
                        default:
                            conversion = false;
                            break;
                    }
                    if (conversion)
                    {
                        _displayType = ExportDisplayType.Chart;
                    }
                }
            }
            
            if (!String.IsNullOrEmpty(values))
            { 
                // The switch has no default branch, so unrecognized values text leaves Values
                // null; matching ignores case, so "SD" also maps to SigDiff.
                switch (values.ToLowerInvariant())
                {
                    case "abs":
                        _values = EChartValueDisplay.Abs;
                        break;
                    case "perc":
                        _values = EChartValueDisplay.Perc;
                        break;
                    case "sd":
                        _values = EChartValueDisplay.SigDiff;
                        break;
                }
            }
        }
    }
}
