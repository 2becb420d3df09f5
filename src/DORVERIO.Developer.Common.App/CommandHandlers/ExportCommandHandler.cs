using System;
using System.Collections.Generic;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;
using DORVERIO.Developer.Infrastructure.Explorer;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    ///   A <see cref="CommandHandlerBase" /> that exports data to the target export type.
    /// </summary>
    public class ExportCommandHandler : CommandHandlerBase
    {
        #region Fields

        /// <summary>
        ///   Holds the selected export type.
        /// </summary>
        private readonly EExportType _exportType;

        #endregion

        #region Construction and Destruction
        /// <summary>
        ///   Initializes a new instance of the <see cref = "ExportCommandHandler" /> class.
        /// </summary>
        /// <param name = "exportType">Type of the export.</param>
        public ExportCommandHandler(EExportType exportType)
        {
            _exportType = exportType;
        }
        #endregion
        #region Methods

        /// <summary>
        ///   The command execution method.
        /// </summary>
        /// <param name = "args">Optional arguments that can be passed in for this particular command.</param>
        protected override void DoCommand(params object[] args)
        {
            IList<IExportable> exportables = new List<IExportable>();
            List<IExplorerNode> outputResults = new List<IExplorerNode>();

            // Expects the settings in args[0] and a List<IExplorerNode> in args[1]. Fewer
            // arguments, or other types, make the command return quietly without an error.
            if (args != null && args.Length >= 2)
            {
                var exportSettings = args[0] as IExportableSettings;
                outputResults = args[1] as List<IExplorerNode>;

                if (outputResults != null && exportSettings != null)
                {
                    foreach (IExplorerNode iExplorerNode in outputResults)
                    {
                        // Only result nodes are exportable; any other node in the list is dropped
                        // without notice.
                        var result = iExplorerNode as IDiamondResult;
                        if (result != null)
                        {
                            exportables.Add(result);
                        }
                    }
                    // The export service is not called when no results remain, so an empty
                    // selection produces no output.
                    if (exportables.Count > 0)
                    {
                        ExportService.ExportExternalResults(_exportType, exportSettings, exportables);
                    }
                }
            }
        }
        #endregion
    }
}
