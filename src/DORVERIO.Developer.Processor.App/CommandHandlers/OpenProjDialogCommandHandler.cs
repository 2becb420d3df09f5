/*
 * Shows an open-file dialog limited to project file types, with the default file type's filter
 * preselected. It hands the chosen path and the read-only check box state to
 * OpenSelectedFileCommandHandler. The starting folder is the current working directory, unless
 * that is the executable's own folder, in which case the application's default file location is
 * used. Cancelling does nothing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Processor.App.Services;

namespace DORVERIO.Developer.Processor.App.CommandHandlers
{
	public class OpenProjDialogCommandHandler : CommandHandlerBase
	{
		protected override void DoCommand(params object[] args)
		{
			using (OpenFileDialog openFile = new OpenFileDialog())
			{
				FileTypeManager fileTypeManager = DORVERIOProcessorApplication.App.GetFileTypeManager(EFileTypeManager.Project);
				openFile.Filter = fileTypeManager.GetFilterString();

				// set the extension index to the default
				string defaultFileExtension = "." + FileTypeManager.DefaultFileType.ToString().ToLowerInvariant();
				// The default FileType value is turned into a lowercase ".ext" string, and its
				// position in the filter list becomes the selected filter.
				openFile.FilterIndex = FileTypeManager.GetFilterIndex(defaultFileExtension, openFile);
                openFile.Title = ResourceService.GetMenuText(ETextResource.OpenProjectFileMenuText);
				openFile.InitialDirectory = Directory.GetCurrentDirectory();

				if (openFile.InitialDirectory == Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName))
				{
					openFile.InitialDirectory = StateManager.Instance.ApplicationStateManager.DefaultFileLocation;
				}

                // setting default readonly mode
                openFile.ShowReadOnly = true;

				// Open dialog and launch edit dialog
				DialogResult result = openFile.ShowDialog();
				if (result == DialogResult.OK)
				{
                    var cmd = new OpenSelectedFileCommandHandler();
                    // ReadOnlyChecked can only be changed by the user because ShowReadOnly is
                    // enabled above.
                    cmd.Execute(openFile.FileName, openFile.ReadOnlyChecked);
				}
			}
		}
	}
}
