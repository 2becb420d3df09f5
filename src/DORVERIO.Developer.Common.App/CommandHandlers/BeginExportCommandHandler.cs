using System.Collections.Generic;
using System.Windows.Forms;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Infrastructure.Explorer;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{

    /// <summary>
    ///   A <see cref="CommandHandlerBase" /> that handles exporting job data for the selected job.
    /// </summary>
    internal class BeginExportCommandHandler : CommandHandlerBase
    {
        #region Fields

        /// <summary>
        ///   Holds the selected export type.
        /// </summary>
        private readonly EExportType _exportType;

        /// <summary>
        /// Created once with this handler's export type, so whatever the dialog returns is exported
        /// with that same type.
        /// </summary>
        private readonly ExportCommandHandler _exportCommandHandler;

        #endregion
        #region Construction and Destruction

        /// <summary>
        ///   Initializes a new instance of the <see cref = "BeginExportCommandHandler" /> class.
        /// </summary>
        /// <param name = "exportType">Type of the export.</param>
        public BeginExportCommandHandler(EExportType exportType)
        {
            _exportType = exportType;
            _exportCommandHandler = new ExportCommandHandler(_exportType);
        }

        #endregion
        #region Methods

        /// <summary>
        ///   The command execution method.
        /// </summary>
        /// <param name = "args">Optional arguments that can be passed in for this particular command.</param>
        protected override void DoCommand(params object[] args)
        {
            // Maps each result under the selected job to its view type. It stays empty when the
            // selection is not a job, and the dialog is still shown.
            var outputDocuments = new Dictionary<IExplorerNode, EDocumentViewType>();
            var myExportableSettings = new ExportableSettings();

            var job = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedNode as IDiamondJob;
            if (job != null)
            {
                // Children that are not results are skipped.
                foreach (IExplorerNode openResult in job.Children)
                {
                    var result = openResult as IDiamondResult;
                    if (result != null)
                    {
                        // Dictionary.Add throws on a duplicate key, so each child must appear only
                        // once in job.Children.
                        outputDocuments.Add(openResult, result.DocumentViewType);
                    }
                }
            }
            var selectedResult = StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView;
            using (var exportForm = new ExportDialog(outputDocuments, myExportableSettings, _exportType, selectedResult, ResourceService.Manager))
            {
                if (exportForm.ShowDialog() == DialogResult.OK)
                {
                    // Page splitting is forced on after the dialog closes, replacing whatever
                    // value the dialog left in the settings.
                    myExportableSettings.ExportPageSplit = true;
                    // The exporter reads settings from args[0] and the nodes from args[1]. It
                    // exports nothing unless args[1] is a List<IExplorerNode>.
                    _exportCommandHandler.Execute(myExportableSettings, exportForm.OutputDocuments);
                }
            }
        }

        /// <summary>
        ///   Determines if this command handler should be enabled or disabled.
        /// </summary>
        /// <param name = "source">The object requesting the enable state</param>
        /// <returns>True if the handler should be enabled within the source object; otherwise false.</returns>
        public override bool GetIsEnabled(object source)
        {
            // Counts the children of every job in the selected manager, not only the selected job.
            // For example, jobs with 3 and 0 children give 3, which enables the command.
            var count = 0;
            var jobMgr = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedManager as DiamondJobManager;
            if (jobMgr != null)
            {
                foreach (IDiamondJob job in jobMgr)
                {
                    count += job.Children.Count;
                }
            }
            // Office exports also need the target application to be installed. The XML and
            // list-editor exports need only one child. Any other export type stays disabled.
            switch (_exportType)
            {
                case EExportType.PowerPoint:
                    if (StateManager.Instance.GlobalStateManager.PowerPointInstalled &&
                        count > 0)
                    {
                        return true;
                    }
                    break;
                case EExportType.Excel:
                    if (StateManager.Instance.GlobalStateManager.ExcelInstalled &&
                        count > 0)
                    {
                        return true;
                    }
                    break;
                case EExportType.XmlExportDataAll:
                    return count > 0;
                case EExportType.ExportListEditorVallenoTemp:
                    return count > 0;
                case EExportType.XmlExportDataNonOpenResults:
                    return count > 0;
                default:
                    break;
            }
            return false;
        }

        #endregion
    }
}
