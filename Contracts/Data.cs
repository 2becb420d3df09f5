/*
 * Declares the export pipeline's contracts and the enums that its settings use. An IExportable
 * carries a result's names, its grid, its chart DataSet, its template and its export settings. The
 * grid is an IGridCollection of tables; each table is an IGridRowCollection of
 * IGridElementCollection rows, and each row holds IGridElement cells. IExportStrategy
 * implementations take such items either one at a time with an INavigationService or as a list.
 * Table and chart creators expose what they build as an object Result, document creators declare
 * pages, saving and showing, and ITemplate gathers general, table and chart settings and accepts
 * overrides. Many of the enums give several names to one value, so code that switches or compares
 * on them sees only the underlying number.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;

namespace DORVERIO.Developer.Common
{
    /// <summary>
    /// IDiamondResult extends this interface and redeclares Name, Title, IsLoaded and Template with
    /// new, so an implementation may answer those members differently depending on whether it is
    /// reached as IExportable or as IDiamondResult.
    /// </summary>
    public interface IExportable
    {
        string Name { get; }
        string LongDisplayName { get; set; }
        string ShortDisplayName { get; }
        string ParentName { get; }
        string Title { get; }
        string IndexName { get; set; }
        int ExcelRowIndex { get; set; }
        bool IsLoaded { get; set; }
        ITemplate Template { get; }
        IGridCollection GridCollection { get; }
        DataSet ChartDataSet { get; }
        IExportSettings ExportSettings { get; }
        /// <summary>
        /// ExportDisplayType has only two distinct values, HTML 0 and Chart 1, so anything that is
        /// not a chart reads as the HTML table.
        /// </summary>
        ExportDisplayType CurrentExportType { get; }
    }

    /// <summary>
    /// Each Defined flag sits beside the value it goes with (UseIndex and DefinedIndex, SheetType
    /// and DefinedSheetType, SigType and DefinedSigType). ToApp, ToFile and ToNvision are separate
    /// flags rather than one choice, so more than one of them can be true at once.
    /// </summary>
    public interface IExportSettings
    {
        EExportType Type { get; }
        string Path { get; }
        bool ToApp { get; }
        bool ToFile { get; }
        bool ToNvision { get; }
        bool UseIndex { get; }
        bool DefinedIndex { get; }
        EExportSheetType SheetType { get; }
        bool DefinedSheetType { get; }
        EExportSigType SigType { get; }
        bool DefinedSigType { get; }
    }

    /// <summary>
    /// Unlike the other members, HtmlTempFolder, ExcelInstalled and PowerPointInstalled have no
    /// setter, so they can be read through this interface but not stored through it.
    /// </summary>
    public interface IExportableSettings
    {
        int ChartImageHeight { get; set; }
        int ChartImageWidth { get; set; }
        int MaxPowerPointColumns { get; set; }
        int MaxPowerPointRows { get; set; }
        string DefaultChartFooterText { get; set; }
        string HtmlOutputStyleSheet { get; set; }
        string PowerPointOutputTemplate { get; set; }
        string HtmlTempFolder { get; }
        bool ExcelEmbeddedChart { get; set; }
        bool ExportGenerateIndex { get; set; }
        bool ExportHeaderVarsAtIndex { get; set; }
        bool ExportPageSplit { get; set; }
        bool ExportSigETA { get; set; }
        bool PdfPortrait { get; set; }
        bool ExcelInstalled { get; }
        bool PowerPointInstalled { get; }
        EExportOutputType ExportOutputItems { get; set; }
        EExportSheetType ExportSheetType { get; set; }
        EExportSigType ExportSigType { get; set; }
    }

    /// <summary>
    /// Row is settable and typed as IGridElementCollection, the list type that holds cells, so a
    /// cell and its row can reference each other. Clone has a plain overload and an overload that
    /// takes a text, and CopyFields copies into an element the caller supplies.
    /// </summary>
    public interface IGridElement
    {
        string Text { get; }
        string DisplayText { get; }
        string Type { get; set; }
        string ColumnType { get; set; }
        string Suffix { get; set; }
        ElementType ElementType { get; }
        int Span { get; set; }
        int OriginalColOrdinal { get; set; }
        double ETA { get; set; }
        bool IsBlank { get; set; }
        bool IsFirst { get; }
        bool IsGroupStart { get; set; }
        bool IsSigDiff { get; set; }
        bool IsSignificance { get; }
        bool IsStats { get; }
        bool IsTotal { get; }
        bool IsVar { get; }
        bool DisplayElement { get; set; }
        bool DeepCopy { get; }
        bool isLastInColspanParent { get; set; }
        IGridElementCollection Row { get; set; }
        IGridElement ClonedFrom { get; }
        ICollection<IGridElement> LinkedElements { get; }
        ICollection<string> Lines { get; }
        IGridElement Clone();
        IGridElement Clone(string text);
        void CopyFields(IGridElement newElement);
    }

    /// <summary>
    /// The new Add hides ICollection&lt;IGridElement&gt;.Add. A call through an
    /// IGridElementCollection reference binds to this Add, while a call through
    /// IList&lt;IGridElement&gt; or ICollection&lt;IGridElement&gt; binds to the inherited one.
    /// Callers that mix the two reference types need both methods to behave alike.
    /// </summary>
    public interface IGridElementCollection : IList<IGridElement>
    {
        string Type { get; set; }
        bool IsTotal { get; }
        new void Add(IGridElement element);
        IGridRowCollection Clone();
        IGridRowCollection DeepCopy();
    }

    /// <summary>
    /// Header is a settable List, while Footer is a ReadOnlyCollection. Outside code can therefore
    /// edit headers directly but can add footers only through AddFooter.
    /// </summary>
    public interface IGridRowCollection : IEnumerable<IGridElementCollection>
    {
        int Count { get; }
        IGridElementCollection this[int index] { get; }
        string TableName { get; set; }
        string InlineHeader { get; set; }
        List<IGridElementCollection> Header { get; set; }
        ReadOnlyCollection<IGridElementCollection> Footer { get; }
        bool ShowFooter { get; }
        void AddHeader(IGridElementCollection row);
        void AddRow(IGridElementCollection row);
        void AddFooter(IGridElementCollection row);
    }

    /// <summary>
    /// DiamondResult is settable and gives a grid a reference to an IDiamondResult. That result is
    /// itself an IExportable, whose GridCollection returns an IGridCollection again.
    /// </summary>
    public interface IGridCollection : IEnumerable<IGridRowCollection>
    {
        int Count { get; }
        IGridRowCollection this[int index] { get; }
        IDiamondResult DiamondResult { get; set; }
        ReadOnlyCollection<IGridElement> Header { get; }
        ReadOnlyCollection<IGridElement> Footer { get; }
        List<string> HeadQuestions { get; }
        List<string> SideQuestions { get; }
        List<string> ChartsTitles { get; }
    }

    /// <summary>
    /// Add takes the result as object, the same type as Result on the table and chart creators, so
    /// a creator's output can be passed here without a cast. GetPageSize takes the maximum width as
    /// a string, not a number.
    /// </summary>
    public interface IDocumentCreator : IDisposable
    {
        void Initialize();
        void InitializeExport(IExportable exportData);
        bool Add(object result, IExportable exportData);
        void AddPosition(IGridElement cell, int row, int column);
        void NewPage();
        void Finish();
        void Save(string fileName);
        void Show();
        bool UsesPageSize { get; }
        Size GetPageSize(int pageNumber, string maxWidth);
    }

    /// <summary>
    /// Writing goes by pages, rows and cells, with each cell an IGridElement. Result exposes what
    /// was built only as object, so a caller needs to know its concrete type before using it.
    /// </summary>
    public interface ITableExportCreator : IDisposable
    {
        void Initialize(INavigationService navigationService, IExportable exportData);
        void NewPage();
        void NewRow();
        void WriteCell(IGridElement element);
        void Finish();
        object Result { get; }
    }

    public interface IChartExportCreator : IDisposable
    {
        void AddImages(INavigationService navigationService, IExportable exportingObject);
        object Result { get; }
    }

    /// <summary>
    /// CanExport lets a caller test an item before exporting it. The single-item Export returns an
    /// object result, while the list overload reports only success as a bool.
    /// </summary>
    public interface IExportStrategy : IDisposable
    {
        bool CanExport(IExportable exportItem);
        object Export(INavigationService navigationService, IExportable exportItem);
        bool Export(IList<IExportable> exportList);
    }

    /// <summary>
    /// This interface adds no members. ITableExportStrategy and IChartExportStrategy differ from
    /// IExportStrategy only by type, so code can tell strategies apart with a type test or resolve
    /// them by interface.
    /// </summary>
    public interface ITableExportStrategy : IExportStrategy
    {
    }

    public interface IChartExportStrategy : IExportStrategy
    {
    }

    public interface IDocumentExportStrategy : IExportStrategy
    {
        void Save(string fileName);
        void Show();
    }

    /// <summary>
    /// Every property is nullable, so an overrides object can carry a value for some settings and
    /// null for others; ITemplate.AddOverrides takes such an object.
    /// </summary>
    public interface IDisplayOverrides
    {
        EChartType? ChartType { get; }
        ExportDisplayType? DisplayType { get; }
        bool? IsInline { get; }
        bool? IsStacked { get; }
        EChartValueDisplay? Values { get; }
    }

    public interface IGeneralTemplateSettings
    {
        ExportDisplayType DefaultDisplayType { get; }
        Font TitleFont { get; }
        Font FooterFont { get; }
        Color TitleFontColor { get; }
        Color FooterFontColor { get; }
        Positioning TitlePlacement { get; }
        Positioning FooterPlacement { get; }
    }

    public interface ITableTemplateSettings
    {
        Color AlternateBackgroundColor { get; }
        Color BackgroundColor { get; }
        Color BorderColor { get; }
        Color TableCellFontColor { get; }
        Color TableHeaderFontColor { get; }
        Color TableTotalsCellFontColor { get; }
        bool IsAlternating { get; }
        bool IsInline { get; }
        Font TableCellFont { get; }
        Font TableHeaderFont { get; }
        Font TableTotalsCellFont { get; }
    }

    public interface IChartTemplateSettings
    {
        Font AxisLabelFont { get; }
        Font AxisTitleFont { get; }
        Color AxisLabelFontColor { get; }
        Color AxisTitleFontColor { get; }
        Color ChartColor { get; }
        EChartGridLine ChartGridLines { get; }
        Positioning ChartLegendLocation { get; }
        EChartValueDisplay ChartValueType { get; }
        EChartType DefaultChartType { get; }
        bool IsStacked { get; }
        bool ShowAxisTicks { get; }
        bool ShowSeriesValues { get; }
        bool UseCustomPalette { get; }
        DevExpress.XtraCharts.Palette Palette { get; }
        DevExpress.XtraCharts.Palette CustomPalette { get; }
        EChartPieSeriesValuesDisplay PieSeriesValuesDisplay { get; }
        EChartSeriesValuesDisplay SeriesValuesDisplay { get; }
        EChartPieSeriesValuesShow ShowPieSeriesValues { get; }
        int XAxisTilt { get; }
        int YAxisTilt { get; }
    }

    /// <summary>
    /// ITemplate implements all three settings interfaces, so a whole ITemplate can be passed to
    /// SetGeneralSettings, SetTableSettings or SetChartSettings, as well as to SetTemplateSettings.
    /// </summary>
    public interface ITemplate : IGeneralTemplateSettings, ITableTemplateSettings, IChartTemplateSettings, IDisposable
    {
        void AddOverrides(IDisplayOverrides displayOverrides);
        void SetTemplateSettings(ITemplate settings);
        void SetGeneralSettings(IGeneralTemplateSettings settings);
        void SetTableSettings(ITableTemplateSettings settings);
        void SetChartSettings(IChartTemplateSettings settings);
        void SetChartType(EChartType type);
        void SetDefaultDisplayType(ExportDisplayType type);
    }

    public interface ITemplateDefault
    {
        string TemplatePath { get; }
    }

    /// <summary>
    /// Rename, Delete and Paste report their outcome as a bool. Paste takes the target path and a
    /// flag that decides whether the original is deleted.
    /// </summary>
    public interface IDiskObject
    {
        bool Exists { get; }
        bool Rename(string newName);
        bool Delete();
        bool Paste(string newPath, bool deleteOriginal);
    }

    public interface IDiskFile : IDiskObject
    {
        bool IsLocked { get; }
        bool Unlock();
        /// <summary>
        /// Read returns a bool and hands back an encoding and the text through out parameters. C#
        /// assigns both out values even when the call returns false, so check the bool before using
        /// them.
        /// </summary>
        bool Read(FileMode fileMode, FileAccess fileAccess, FileShare fileShare, out Encoding encoding, out string fileContents);
        bool Write(string data, Encoding encoding);
        bool Write(char[] data, Encoding encoding);
    }

    /// <summary>
    /// Export formats; the spellings of the Diamond XML (parsed ignoring case) and of the menus stand for the formats the builder knows.
    /// </summary>
    public enum EExportType
    {
        /// <summary>
        /// Members without initialisers number from 0 in order: None is 0, Excel 1, PowerPoint 2
        /// and PortableDocFormat 5. XLS, PPT, CSV, HTML, Pdf and XML add names, not values, so
        /// Enum.Parse of "Pdf" yields 5. GetNames lists 19 names for 13 distinct values, and
        /// ToString of 5 may return either of its names.
        /// </summary>
        None, Excel, PowerPoint, Csv, Html, PortableDocFormat, Xml, IGS, Word, Text, XmlExportDataAll, XmlExportDataNonOpenResults, ExportListEditorVallenoTemp,
        XLS = Excel, PPT = PowerPoint, CSV = Csv, HTML = Html, Pdf = PortableDocFormat, XML = Xml
    }

    /// <summary>
    /// Display types: a result shows as a chart or as its table, the HTML grid that the Nvision export makes; the code names the table
    /// HTML, Table, Grid (a result's current export type), Text (the document view) and Nvision (the export that queues it).
    /// </summary>
    public enum ExportDisplayType
    {
        /// <summary>
        /// HTML is 0 and Chart is 1, and Html, Table, Grid, Text and Nvision are all 0. A switch
        /// therefore cannot hold case labels for two of them, because the compiler rejects
        /// duplicate case values, and a default-initialised field reads as the table.
        /// </summary>
        HTML, Chart,
        Html = HTML, Table = HTML, Grid = HTML, Text = HTML, Nvision = HTML
    }

    /// <summary>
    /// Chart types; the template, the dialogs, the Diamond XML overrides and the chart creators name the same types in their own words.
    /// </summary>
    public enum EChartType
    {
        /// <summary>
        /// None is 0, and Bar 1 through Candlestick 10 follow in order, so a default-initialised
        /// value is None rather than a chart.
        /// </summary>
        None, Bar, Column, Line, Pie, Area, RadarChart, VerticalCylinder, HorizontalCylinder, Scatter, Candlestick,
        /// <summary>
        /// All four of these names equal Bar (1), so once a value is stored, a horizontal bar
        /// cannot be told apart from a plain bar.
        /// </summary>
        HBar = Bar, HorizontalBar = Bar, HORIZONTAL_SIDE_BY_SIDE_GROUPED = Bar, BarChart = Bar,
        /// <summary>
        /// These four names all equal Column (2), the same way the names above equal Bar.
        /// </summary>
        VBar = Column, VerticalBar = Column, VERTICAL_SIDE_BY_SIDE_GROUPED = Column, TwoDimensionalColumn = Column,
        /// <summary>
        /// PLANE and Map both equal Area (5), so either one parses to Area.
        /// </summary>
        LINE = Line, LineChart = Line, PIE = Pie, PieChart = Pie, PLANE = Area, Map = Area
    }

    public enum EApplyStyle
    {
        None, Normal, All, SameType, SelectedOnly, AttachToTable, Reports
    }

    public enum EExportSigType
    {
        None, Normal, Standard, Optimized, P, M, Sig05, Sig10, Sig20,
        /// <summary>
        /// SigNone equals None (0), the default, so an unset field and an explicit SigNone are the
        /// same value. ETextResource, by contrast, keeps None and SigNone as separate keys.
        /// </summary>
        SigNone = None
    }

    /// <summary>
    /// What an export holds, in the export dialog's order; the table strategy reads "charts only" as Active (tables of results
    /// shown as tables) and the chart strategy reads "tables only" as AllTables (charts of results shown as charts).
    /// </summary>
    public enum EExportOutputType
    {
        /// <summary>
        /// TablesAndCharts is 0, so a default-initialised field asks for both tables and charts;
        /// AllTables is 1 and Active is 2.
        /// </summary>
        TablesAndCharts, TablesOnly, ChartsOnly,
        AllTables = TablesOnly, Active = ChartsOnly
    }

    public enum EExportSheetType
    {
        None, NewSheet, Tables_And_Charts_Separate, SingleSheet, MultipleSheet, MultipleSheetByRow
    }

    public enum EChartValueDisplay
    {
        /// <summary>
        /// Absolute is 0 and is the default. Abs is also 0, and Perc and Percentage both equal
        /// Percent (1), so these short forms parse to the same values.
        /// </summary>
        Absolute, Percent, All, CumulativePercentFreq, Frequency, Mean, SigDiff, StandardDeviationAbsolute, StdDeviation, Value, AbsoluteNegative, AxisPercent,
        Abs = Absolute, Perc = Percent, Percentage = Percent
    }

    public enum EChartGridLine
    {
        None, Both, Horizontal, Vertical, Major, Minor,
        /// <summary>
        /// The upper-case names repeat the values of the four members before them, so a
        /// case-sensitive Enum.Parse accepts both "BOTH" and "Both".
        /// </summary>
        NONE = None, BOTH = Both, HORIZONTAL = Horizontal, VERTICAL = Vertical,
        // The template's Y: the value axis' lines, drawn horizontally.
        Y = Horizontal
    }

    public enum EChartPieSeriesValuesDisplay
    {
        Inside, OutSideWithConnector, OutSideWithoutConnector, Value, Top, Bottom, Label, LabelAndValue, OutsideEnds,
        // The template's default is the dialogs' first choice.
        PercentageBesideLegend = Top
    }

    /// <summary>
    /// What the pie labels show; the dialogs' "Labels Only", "Values Only" and "Labels and Values" are the chart's argument, values and both.
    /// </summary>
    public enum EChartPieSeriesValuesShow
    {
        None, Name, Argument, Values, ArgumentAndValues,
        /// <summary>
        /// Percentage, Value and ShowValuesOnly equal Values (3). Label and ShowLabelsOnly equal
        /// Argument (2), not Name (1). LabelAndValue and ShowLabelsAndValues equal
        /// ArgumentAndValues (4).
        /// </summary>
        Percentage = Values, Label = Argument, ShowLabelsOnly = Argument, Value = Values, ShowValuesOnly = Values, LabelAndValue = ArgumentAndValues, ShowLabelsAndValues = ArgumentAndValues
    }

    public enum EChartSeriesValuesDisplay
    {
        XVAlue_YValue_SeriesName, Top, Bottom, Label, LabelAndValue,
        // The template's default is the dialogs' first choice.
        SingleLine = Top
    }

    public enum Positioning
    {
        None, Auto, Left, Right, Top, Bottom, Center, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleRight, BottomLeft, BottomCenter, BottomRight,
        Above, Below, InsideTopLeft, InsideBottomLeft, FIRSTPAGEFOOTER, FIRSTPAGEREPEATEACHPAGEFOOTER, FIRSTPAGEREPEATEACHPAGELASTPAGEFOOTER,
        /// <summary>
        /// Centre and BottomCentre are spelling aliases, of 6 and 13. InsideTopRight is also 13, so
        /// a value stored as InsideTopRight cannot be told apart from BottomCenter when it is read
        /// back.
        /// </summary>
        Centre = Center, BottomCentre = BottomCenter,
        // The customize chart dialog's "BottomCenter" legend placement.
        InsideTopRight = BottomCenter
    }

    public enum PositioningAction
    {
        Show, Hide, Move
    }

    public enum ElementType
    {
        /// <summary>
        /// Unknown is 0, so a default-initialised ElementType field is Unknown.
        /// </summary>
        Unknown, Blank, Space, Header, Data, Column, Format, Magnitude, Perc, PageHeader, PageFooter, TableHeader, TableData, TableFooter,
        Footer, FooterHeader, FooterInfo, RightAxisLabel
    }

    /// <summary>
    /// Row and group types of the Diamond XML whose cells hold values (compared ignoring case).
    /// </summary>
    public enum AttributeValueType
    {
        Cat, Na, Pv, Av, Array
    }

    /// <summary>
    /// Row types of the Diamond XML that are totals (parsed ignoring case).
    /// </summary>
    public enum AttributeTotalType
    {
        /// <summary>
        /// Pv is 0 here but 2 in AttributeValueType, so the two enums share a name, not a number;
        /// convert between them by name rather than by casting.
        /// </summary>
        Pv, Ph, Pb, Ob
    }
}
