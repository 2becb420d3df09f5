using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.App.SubscriptionHandlers;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Infrastructure.Explorer;
using DORVERIO.Developer.Infrastructure.Explorer.Services;


// ReSharper disable CheckNamespace
namespace DORVERIO.Developer.Common.App.UIHandlers
// ReSharper restore CheckNamespace
{
	/// <summary>
	/// Interacts with the front-end for <see cref="DocumentTabView"/>.
	/// </summary>
	public class DocumentTabViewHandler : IDocumentTabViewHandler
	// ------------------------------------------------------------------------------
	{
		#region Attributes
		// ----------------------------------------------
		private OpenFileCommandHandler _openFileCommandHandler = new OpenFileCommandHandler();

		private CloseCommandHandler _closeFileCommandHandler = new CloseCommandHandler();

		private SelectObjectCommandHandler _selectObjectCommand = new SelectObjectCommandHandler();

		/// <summary>
		/// This is created in Initialize and passed to SubscribeTo by OpenTemporaryView, so it is
		/// null until Initialize has run.
		/// </summary>
		private TabbedDocumentSubscriptionHander _subscriptionHandler;
		#endregion Attributes


		#region Methods
		// ----------------------------------------------
		/// <summary>
		/// Initialize the <b>parent</b>.
		/// </summary>
		/// <param name="parent">The <see cref="DocumentTabView"/> to initialize.</param>
		/// <param name="availableTabs">A collection of availabe tabs.</param>
		/// <param name="defaultManager">The default tab.</param>
		/// <returns>A collection of default tabs to open.</returns>
		public ICollection<IExplorerView> Initialize(DocumentTabView parent, ICollection<IExplorerManager> availableTabs, IExplorerManager defaultManager)
		// ----------------------------------------------
		{
			// Both arguments are checked before anything is created. defaultManager is not checked
			// and goes straight to SetSelectedObject.
			if (parent == null) throw new ArgumentNullException("parent");
			if (availableTabs == null) throw new ArgumentNullException("availableTabs");

			// Create an object to handle subscriptions.
			_subscriptionHandler = new TabbedDocumentSubscriptionHander(parent, availableTabs);
			List<IExplorerView> initialDocs = new List<IExplorerView>();
			// Update the tab visibility.
			if (StateManager.Instance.ApplicationStateManager.ExplorerState.DocumentsTabLocation == "Off")
			{
				// Only the exact, case-sensitive value "Off" hides the tabs. Any other value is
				// parsed as a tab header location.
				parent.TabVisibility = false;
			}
			else
			{
				// Enum.Parse throws for a value that names no TabHeaderLocation. The catch
				// swallows that, leaving the tabs visible with their current location.
				try
				{
					parent.TabVisibility = true;
					DevExpress.XtraTab.TabHeaderLocation location =
							(DevExpress.XtraTab.TabHeaderLocation)Enum.Parse(typeof(DevExpress.XtraTab.TabHeaderLocation),
							StateManager.Instance.ApplicationStateManager.ExplorerState.DocumentsTabLocation);
					parent.SetTabsLocation(location);
				}
				catch
				{
					// Ignore
				}
			}

			// Add a new document for each manager to display by default.
			foreach (IExplorerManager manager in availableTabs)
			{
				// Managers whose new-file command yields no file are skipped, so the returned list
				// can be shorter than availableTabs, or empty.
				IExplorerView newFile = OpenTemporaryView(manager);
				if (newFile != null)
				{
					initialDocs.Add(newFile);
				}
			}

			StateManager.Instance.ApplicationStateManager.ExplorerState.SetSelectedObject(null, defaultManager, true);

			// Register the DocumentTabView as a <see cref="IDocumentTabView"/> so that 
			// the <see cref="OpenItemService"/> opens new files in that.
			OpenItemService.Register(parent);

			return initialDocs;
		}

		/// <summary>
		/// Creates a <see cref="UserControl"/> for the <b>init</b>.
		/// </summary>
		/// <param name="init">The <see cref="TabViewInit"/>.</param>
		/// <returns>The <see cref="UserControl"/> for the <b>init</b>.</returns>
		public UserControl CreateUserControl(TabViewInit init)
		// ----------------------------------------------
		{
			// success stays false if any branch throws, and the finally then disposes the
			// half-built view. A null init, or one that is not a DocumentViewInit, returns null
			// without error.
			DocumentView documentView = null;
			bool success = false; // The window will be disposed if it was not created properly.
			try
			{
				// Determine the type of document and create the appropriate view.

				DocumentViewInit initDoc = init as DocumentViewInit;

				// Does the view object exist?
				if (initDoc != null)
				{
					// DataTable.
					if (initDoc.Document is DatabaseTable)
					{
						// Order matters: DatabaseTable and IDiamondResult are tested before the
						// name-based .resx and fallback branches, so those documents never reach
						// the name checks.
						initDoc.DocumentViewHandler = new DataDocumentViewHandler();
						documentView = new DataDocumentView(initDoc);
					}

					// DiamondResult.
					else if (initDoc.Document is IDiamondResult)
					{
						// DocumentViewType is written back onto the result here, and
						// FileExplorerHandler reads it to pick the tree icon. If
						// DefaultDisplayType is neither Text nor Chart, no view is built and null
						// is returned.
						IDiamondResult doc = initDoc.Document as IDiamondResult;

						// Ensure that the correct DocumentViewType is set.

						#region DetermineDocumentViewType
						if (doc.Template.DefaultDisplayType == ExportDisplayType.Text)
						{
							if (doc.ShowXml)
							{
								doc.DocumentViewType = EDocumentViewType.Xml;
								initDoc.DocumentViewHandler = new TextDocumentViewHandler();
								documentView = new TextDocumentView(initDoc, FileType.Xml);
							}
							else
							{
								doc.DocumentViewType = EDocumentViewType.DataTable;
								initDoc.DocumentViewHandler = new DataDocumentViewHandler();
								documentView = new DataDocumentView(initDoc);
							}
						}
						else if (doc.Template.DefaultDisplayType == ExportDisplayType.Chart)
						{
							// Bar and Column both map to ChartBar. A chart type not listed leaves
							// DocumentViewType unchanged, but a ChartDocumentView is still
							// created.
							switch (doc.Template.DefaultChartType)
							{
								case EChartType.Bar:
									doc.DocumentViewType = EDocumentViewType.ChartBar;
									break;
								case EChartType.Column:
									doc.DocumentViewType = EDocumentViewType.ChartBar;
									break;
								case EChartType.Line:
									doc.DocumentViewType = EDocumentViewType.ChartLine;
									break;
								case EChartType.Pie:
									doc.DocumentViewType = EDocumentViewType.ChartPie;
									break;
								case EChartType.Area:
									doc.DocumentViewType = EDocumentViewType.ChartArea;
									break;
							}
							initDoc.DocumentViewHandler = new ChartDocumentViewHandler();
							documentView = new ChartDocumentView(initDoc);
						}

						#endregion DetermineDocumentViewType

						// Does the file have extra controls defined?
						var currentManager = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedManager;

						// Check if there is any control to by displayed.
						if (currentManager == null) { }
						else
						{
							// Customization bars refresh after DocumentViewType has been set
							// above, so they see the new type. This runs even when no view was
							// built.
							if (currentManager.ExtraControls != null)
							{
								foreach (var control in currentManager.ExtraControls)
								{
									if (control is DORVERIO.Developer.Common.UI.Interfaces.IResultCustomizationBarView)
									{
										(control as DORVERIO.Developer.Common.UI.Interfaces.IResultCustomizationBarView).UpdateDisplayType();
									}
								}

							}
						}
					}

					// .resx
					else if (initDoc.Document.Name.EndsWith(".resx", StringComparison.Ordinal))
					{
						// Matching is ordinal, so only a lowercase ".resx" suffix opens the
						// resource view. Other casings fall through to the text branch.
						initDoc.DocumentViewHandler = new ResxDocumentViewHandler();
						documentView = new ResourceDocumentView(initDoc);
					}

					// Anything else.
					else
					{
						FileType type = DORVERIO.Developer.Infrastructure.Common.FileTypeManager.GetFileTypeFromFileName(initDoc.Document.Name);
						// Plain text gets the data-file font and a visible status label. Every
						// other type opened here keeps its font and has the label hidden.
						bool statusLabelVisibity = false;
						// Syntax Editor seems to be printing TEXT faster if we make it mono spaces like Courier or Consolas.
						if (type == FileType.Text)
						{
							initDoc.Font = GlobalStateManager.DataFileFont;
							statusLabelVisibity = true;
						}
						initDoc.DocumentViewHandler = new TextDocumentViewHandler();
						documentView = new TextDocumentView(initDoc, type);

						// Show the status label on text documents only.
						TextDocumentView textView = documentView as TextDocumentView;
						if (textView != null)
						{
							textView.StatusLabelVisibility(statusLabelVisibity);
						}
					}
				}

				success = true;
			}
			finally
			{
				if (success == false && documentView != null) documentView.Dispose();
			}
			return documentView;
		}

		/// <summary>
		/// Sets the selected document view to the <b>view</b>.
		/// </summary>
		/// <param name="view">The new selecteds view.</param>
		/// <param name="makeSelected">True if should set as the <see cref="ApplicationStateManager.SelectedView"/>, false otherwise.</param>
		public void SetSelectedView(IExplorerView view, bool makeSelected)
		// ------------------------------------------------------------------------------
		{
			// The select command receives view, true and makeSelected in this order. The middle
			// flag is always true from this handler.
			_selectObjectCommand.Execute(new object[] { view, true, makeSelected });
		}

		/// <summary>
		/// Closes the <b>view</b>.
		/// </summary>
		/// <param name="view"></param>
		public void CloseView(IExplorerView view)
		// ----------------------------------------------
		{
			this._closeFileCommandHandler.Execute(new object[] { view });
		}

		/// <summary>
		/// Opens the <b>view</b>.
		/// </summary>
		/// <param name="view"></param>
		public void OpenView(IExplorerView view)
		// ----------------------------------------------
		{
			this._openFileCommandHandler.Execute(new object[] { view });
		}

		/// <summary>
		/// Opens a temporary the view for the <b>manager</b>.
		/// </summary>
		/// <param name="manager">The <see cref="IExplorerManager"/> to open the view for.</param>
		/// <returns>The <see cref="IExplorerView"/> for the <b>manager</b>.</returns>
		public IExplorerView OpenTemporaryView(IExplorerManager manager)
		// ------------------------------------------------------------------------------
		{
			var result = new NewFileCommandHandler(manager);
			result.Execute();
			IExplorerView newFile = result.NewFile;

			// The command can produce no file, and then null is returned. Only a non-null file is
			// subscribed to update publications.
			if (newFile != null)
			{
				// Subscribe to handler affecting opening & closing of the view.
				newFile.SubscribeTo(this._subscriptionHandler, EPublicationType.Update);
			}
			return newFile;
		}

		/// <summary>
		/// Determines if the <b>view</b> is a temporary document.
		/// </summary>
		/// <param name="view">The <see cref="IExplorerView"/> to test.</param>
		/// <returns>True if the <b>view</b> is a temporary document, false otherwise.</returns>
		public bool IsTemporaryDocument(IExplorerView view)
		// ------------------------------------------------------------------------------
		{
			return view is TemporaryDocument;
		}
		#endregion Methods
	}
}
