using System;
using System.Collections.Generic;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.UI.Forms;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
  /// <summary>
  /// Base class for exporting table formatted data.
  /// </summary>
  public class TableExportStrategy : ITableExportStrategy, IExportStrategy, IDisposable
  {
    /// <summary>
    /// The object that creates the actual export for the given type.
    /// </summary>
    public ITableExportCreator Creator
    {
      get { return _creator; }
    }

    /// <summary>
    /// Helper class to parse the export data.
    /// </summary>
    protected TableExportHelper TableHelper
    {
      get { return _tableHelper; }
    }

    #region Constructor
    /// <summary>
    /// Creates a new export stragey.
    /// </summary>
    /// <param name="creator"></param>
    public TableExportStrategy(ITableExportCreator creator)
      : this(creator, new TableExportHelper())
    {
    }

    readonly ITableExportCreator _creator = null;
    readonly TableExportHelper _tableHelper = null;

    /// <summary>
    /// Creates a new export stragey.
    /// </summary>
    /// <param name="creator"></param>
    /// <param name="tableHelper"></param>
    public TableExportStrategy(ITableExportCreator creator, TableExportHelper tableHelper)
    {
      _creator = creator;
      _tableHelper = tableHelper;
    }
    #endregion

    #region Recursive Method to Export All Results
    /// <summary>
    /// Returns true, if this exporter overrides the synchronous 
    /// export (when even, a string object is returned), such as 
    /// for an asynchronous export (image, excel, PowerPoint etc.). 
    /// </summary>
    /// <param name="exportList"></param>
    /// <returns></returns>
    public virtual bool Export(IList<IExportable> exportList)
    {
      // The base class always reports true.
      return true;
    }
    #endregion

    #region Export
    /// <summary>
    /// Exports the data from the crosstab into the export creator.
    /// </summary>
    /// <param name="navigationService"></param>
    /// <param name="exportItem"></param>
    /// <returns></returns>
    public object Export(INavigationService navigationService, IExportable exportItem)
    {
      if (exportItem == null) throw new ArgumentNullException("exportItem");

      // The creator is initialized first so that no state from a previous export remains.
      Creator.Initialize(navigationService, exportItem);

      // The export item's Template must not be null.
      var calcGridCollection = exportItem.Template.IsInline ? TableExportHelper.SetInline(exportItem.GridCollection) : exportItem.GridCollection;

      var pageManager = TableHelper.Initialize(calcGridCollection);

      Page page = pageManager.FirstPage();
      while (page != null)
      {
        if (page.Initialize())
        {
          // An initialized page always gets at least one NewRow, and NewRow comes before that
          // row's cells.
          do
          {
            Creator.NewRow();

            IGridElement element = page.NextCell();
            while (element != null)
            {
              Creator.WriteCell(element);

              element = page.NextCell();
            }

          } while (page.NextRow());

          // On the UI thread the window keeps handling messages during long exports. On other
          // threads this is skipped.
          if (!FormMain.Instance.InvokeRequired)
          {
            System.Windows.Forms.Application.DoEvents();
          }
        }

        // NewPage follows every page, including the last and uninitialized ones, so creators must
        // tolerate an empty page before Finish.
        Creator.NewPage();

        page = pageManager.NextPage();
      }
      Creator.Finish();

      return Creator.Result;
    }
    #endregion

    #region Queries
    /// <summary>
    /// Returns true, if the given exportItem can be exported with the current strategy.
    /// </summary>
    /// <param name="exportItem"></param>
    /// <returns></returns>
    public bool CanExport(IExportable exportItem)
    {
      if (exportItem == null) throw new ArgumentNullException("exportItem");

      // When only active items are exported, an item qualifies only while it is shown as a table.
      // Any other setting lets every item through.
      return ExportService.Instance.CurrentSettings.ExportOutputItems != EExportOutputType.Active || exportItem.CurrentExportType == ExportDisplayType.Table;
    }
    #endregion

    #region IDispose
    bool disposed_;

    void Dispose(bool disposing)
    {
      // This guard makes repeated calls dispose the creator only once.
      if (!disposed_)
      {
        disposed_ = true;

        // The finalizer path leaves the creator alone.
        if (disposing)
        {
          if (_creator != null) _creator.Dispose();
        }
      }
    }

    /// <summary>
    /// Disposes the export strategy.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    ~TableExportStrategy()
    {
      Dispose(false);
    }
    #endregion
  }
}
