/*
 * Declares the contracts of the explorers and of Diamond jobs. An explorer object is an
 * IBaseObject that subscribers can watch. Nodes add a path, a parent, a root and a manager; views
 * add dirty and read-only state and closing; documents add a local path and Open. A Diamond job
 * holds an IDiamondResultManager of results, and each IDiamondResult is both an explorer view and
 * an IExportable. IDiamondProxy and IDiamondBridge declare the two remoting objects between the
 * job host and the program, and ISqlConnector with its server and table entries declares database
 * access.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DORVERIO.Developer.Infrastructure.Common;

namespace DORVERIO.Developer.Common
{
    /// <summary>
    /// An object of an explorer (file browser, open items, output explorer, databases).
    /// </summary>
    public interface IExplorer : IBaseObject, ISubscribeable
    {
        /// <summary>
        /// Children is typed IList&lt;IExplorerNode&gt;, so every child is a node, even when the
        /// parent is a manager.
        /// </summary>
        IList<IExplorerNode> Children { get; }
    }

    /// <summary>
    /// Parent is a node and is separate from IBaseObject.ParentCollection, so a node carries both a
    /// parent node and the collection it is held in.
    /// </summary>
    public interface IExplorerNode : IExplorer
    {
        string Path { get; }
        IExplorerManager Manager { get; }
        IExplorerNode RootNode { get; }
        IExplorerNode Parent { get; }
        bool DoesExist { get; }
        bool CanRename { get; }
        bool IsOpen { get; }
        string LongDisplayName { get; }
        string ShortDisplayName { get; }
        void Refresh();
        bool Rename(string newName);
        void OpenNode();
    }

    /// <summary>
    /// A node that opens in a tab of its own.
    /// </summary>
    public interface IExplorerView : IExplorerNode
    {
        /// <summary>
        /// IsDirty has no setter, and this interface changes it only through MakeDirty and
        /// MakeClean.
        /// </summary>
        bool IsReadOnly { get; set; }
        bool IsDirty { get; }
        bool CanRestore { get; }
        bool CanCloseFromMenu { get; }
        bool MustRefreshOnNextSelect { get; set; }
        bool IsOwnedBy(IExplorerNode node);
        void MakeDirty();
        void MakeClean();
        bool Close();
    }

    public interface IDocument : IExplorerView
    {
        /// <summary>
        /// new redeclares IsOpen with a setter. Code holding an IExplorerNode reference reads the
        /// inherited getter, code holding an IDocument reads and writes this property, and an
        /// implementation can give the two different bodies.
        /// </summary>
        new bool IsOpen { get; set; }
        string LocalPath { get; }
        string Open();
    }

    public interface IControlManager : ISubscribeable
    {
        EControlManagerType ControlManagerType { get; }
        string GroupCaption { get; }
    }

    public interface IExplorerManager : IExplorer, IControlManager
    {
        bool CanAutoLoseFocus { get; }
        bool ShowTabsOverride { get; }
        bool SortAlphabetically { get; }
        bool ShowExtraInfoPanel { get; }
        bool ShowLines { get; }
        ICollection<Control> ExtraControls { get; }
        IContextService ContextService { get; }
        bool CanShareWith(IExplorerManager manager);
        IExplorerNode NodeFromPath(string path);
        IExplorer SelectableObject(IExplorer explorerObject);
        void RefreshNavigation();
        void SetFocus();
    }

    /// <summary>
    /// How an explorer shows its manager: a tree (File: open files, jobs, databases) or the file list (Status: the file browser).
    /// </summary>
    public enum EControlManagerType
    {
        File, Status,
        /// <summary>
        /// Single, Jobs and Database equal File (0), and Document equals Status (1), so a switch
        /// can test only File and Status.
        /// </summary>
        Single = File, Jobs = File, Database = File, Document = Status
    }

    public enum EDocumentViewType
    {
        /// <summary>
        /// Unknown is 0, the default, and None is 1, so an unset view type is Unknown rather than
        /// None.
        /// </summary>
        Unknown, None, Xml, XYColumn, PieChart, RadarChart, LineChart,
        /// <summary>
        /// DataTable is 9, ChartArea 11, ChartBar 12, ChartLine 13 and ChartPie 14. The aliases
        /// Table, Grids, Chart, Line, Pie and Area equal these values, not BarChart (16), LineChart
        /// (6) or PieChart (4), so the two families remain distinct values.
        /// </summary>
        Text, DataGrid, DataTable, DataTreeView, ChartArea, ChartBar, ChartLine, ChartPie,
        Web, BarChart, Callout, Crosstab, Report, Statistical,
        // The result customization bar reads the view types that the document tab view sets under these names.
        Table = DataTable, Grids = DataTable, Chart = ChartBar, Line = ChartLine, Pie = ChartPie, Area = ChartArea
    }

    public interface IContextService
    {
        void ExecutePopup(object sender, Point position);
    }

    public interface IDiamondResult : IExplorerView, IExportable
    {
        /// <summary>
        /// Without this redeclaration, Name on an IDiamondResult would be ambiguous between
        /// IBaseObject.Name and IExportable.Name. Title and Template also gain setters here that
        /// IExportable lacks.
        /// </summary>
        new string Name { get; }
        string Xml { get; }
        bool ShowXml { get; set; }
        new string Title { get; set; }
        new bool IsLoaded { get; set; }
        EDocumentViewType DocumentViewType { get; set; }
        new ITemplate Template { get; set; }
        IDiamondResult NextResult { get; }
        IDiamondResult PreviousResult { get; }
        bool Delete();
    }

    /// <summary>
    /// As an IBaseCollection, the manager has pending adds and removes and the internal commit and
    /// undo calls; as an IBaseObject, it has its own commit state. Results are reached by index or
    /// by name.
    /// </summary>
    public interface IDiamondResultManager : IBaseCollection, IBaseObject, IDisposable
    {
        IList<IExplorerNode> Children { get; }
        bool HasNodes { get; }
        new int Count { get; }
        IDiamondResult this[int index] { get; }
        IDiamondResult this[string name] { get; }
        void AddResult(IDiamondResult result);
        bool Contains(string name);
        bool Delete(IDiamondResult result);
        int GetCurrentIndex(IDiamondResult result);
    }

    public interface IDiamondJob : IExplorerNode
    {
        IDiamondResultManager ResultManager { get; }
        IDiamondResult FirstResult { get; }
        IDiamondResult LastResult { get; }
        IDiamondJob NextJob { get; }
        IDiamondJob PreviousJob { get; }
        bool Delete();
        void PauseJob();
        void ResumeJob();
        void CancelJob();
    }

    public interface IDiamondJobManager : IExplorerManager
    {
        IDiamondJob this[int index] { get; }
        IDiamondJob this[string name] { get; }
        int Count { get; }
        int GetCurrentIndex(IDiamondJob job);
        bool Delete(IDiamondJob job);
        void OnError(string text);
        IDiamondJob AddJob(INavigationService navigationService, string jobData, string name);
        IDiamondJob AddJob(INavigationService navigationService, IDocument document, string jobData);
    }

    /// <summary>
    /// The job host's remoting object (DORVERIO.Developer.Infrastructure.Diamond.exe).
    /// </summary>
    public interface IDiamondProxy
    {
        bool IsRunning { get; }
        int ProgressPosition { get; }
        int ProgressEnd { get; }
        int Status { get; }
        int ArgumentIndex { get; }
        bool InfoSeen { get; }
        int ProcessId { get; set; }
        string Guid { get; set; }
        bool PopupErrors { get; set; }
        int LogLevel { get; set; }
        bool ShowScriptLines { get; set; }
        bool ShowPrint { get; set; }
        ICollection<string> Logs { get; }
        ICollection<string> Errors { get; }
        IList<string> CalculatedXmlList { get; }
        void Execute(string jobData, string jobName, bool showInfo);
        void CancelJob();
        void Pause();
        void ResumeExecution();
        bool WaitForActions(int timeout);
        void AcknowledgeError();
        void SetArgumentValue(string argument);
        void SetTablesReceived();
    }

    /// <summary>
    /// The program's remoting object that the job host calls back.
    /// </summary>
    public interface IDiamondBridge
    {
        string GetVar(string path);
    }

    public interface IDiamondLogSettings
    {
        int LogLevel { get; }
        bool PopupErrors { get; }
        bool ShowPrint { get; }
    }

    public interface ISqlConnector : IDisposable
    {
        /// <summary>
        /// GetDatabases and GetTables take the server and credentials on every call. GetDataAdapter
        /// takes only the SQL and a CommandType, so its connection has to come from the connector's
        /// own state, which StartDatabase, IsDatabaseStarted and CloseConnection deal with.
        /// </summary>
        bool IsDatabaseStarted { get; }
        ICollection<IServerInfo> GetSqlServers(EServerType serverType);
        ICollection<IServerInfo> GetSqlServers(EServerType serverType, string domain);
        ICollection<string> GetDatabases(string server, string user, string password, bool integratedAuthentication);
        ICollection<IDatabaseTableEntry> GetTables(string server, string database, string user, string password, bool integratedAuthentication);
        bool StartDatabase(string server, string database, string user, string password, bool integratedAuthentication);
        SqlDataAdapter GetDataAdapter(string selectSql, CommandType commandType);
        void CloseConnection();
    }

    public interface IServerInfo
    {
        string Name { get; }
    }

    public enum EServerType
    {
        /// <summary>
        /// All is 0, the default, and None is 1, so an unset EServerType means All.
        /// </summary>
        All, None
    }

    public interface IDatabaseTableEntry
    {
        string Name { get; }
        string Owner { get; }
    }

    /// <summary>
    /// Holds the four connection values plus the integrated flag that ISqlConnector's methods take
    /// as separate arguments.
    /// </summary>
    public interface IDatabaseConnectable
    {
        string ServerName { get; set; }
        string DatabaseName { get; set; }
        string UserName { get; set; }
        string Password { get; set; }
        bool IsIntegratedAuthentication { get; set; }
    }
}
