using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Properties;
using DORVERIO.Developer.Infrastructure.Explorer;
using DORVERIO.File.UI.FileExplorers;


namespace DORVERIO.Developer.Common.App.Services
{
	///<summary>Maintains the state of the Explorer, i.e. objects selected, objects opened, etc.
	///</summary>
	public class ExplorerStateManager : IExplorerState, IStateManager
	{
		/// <summary>
		/// Stores the settings relative to the state of the Explorer
		/// </summary>
		private DORVERIO.Developer.Common.App.Properties.ExplorerSettings _settings;

		/// <summary>
		/// Keeps track of the currently opened documents.
		/// </summary>
		private OpenItemManager _openItemManager;
		
		/// <summary>
		/// Keeps track of the opened environments
		/// </summary>
		private List<IExplorerManager> _managers = new List<IExplorerManager>();

		/// <summary>
		/// Opens the top document when a document is closed.
		/// </summary>
		private OpenFileCommandHandler _openFileCommandHandler = new OpenFileCommandHandler();


		public ExplorerStateManager( ExplorerSettings settings, OpenItemManager openItemManager )
		{
			_openItemManager = openItemManager;

			Settings = settings;
		}

		/// <summary>
		/// The settings
		/// </summary>
		protected DORVERIO.Developer.Common.App.Properties.ExplorerSettings Settings
		{
			get
			{
				return _settings;
			}
			set
			{
				_settings = value;
			}
		}

		/// <summary>
		/// Returns a list of all the view objects that are currently being opened.  The list is ordered so that the first opened object is returned first.
		/// </summary>
		public System.Collections.Generic.IList<IExplorerView> OpenItems
		{
			get
			{
				// A null selected manager is passed through unchanged to the item manager.
				return this.OpenItemsForManager( this.SelectedManager );
			}
		}

		/// <summary>
		/// Returns a list of all the view objects that are currently being opened for the specified manager.
		/// </summary>
		public IList<IExplorerView> OpenItemsForManager(IExplorerManager manager)
		{
			return _openItemManager.OpenItems(manager);
		}

		/// <summary>
		/// Checks whether the specified document is currently open.  If the document is open, the opened instance is returned.
		/// </summary>
		public IDocument IsDocumentOpen(IDocument doc)
		{
			return _openItemManager.IsDocumentOpen(doc);
		}

		///<summary>The selected manager.</summary>
		private IExplorerManager _selectedManager;
		public IExplorerManager SelectedManager
		{
			get
			{
				return _selectedManager;
			}
		}

		///<summary>A reference to an object to copy.  
		///</summary>
		private IExplorerNode _objectToCopy;
		public IExplorerNode ObjectToCopy
		{
			get
			{
				return _objectToCopy;
			}
		}

		///<summary>Specifies whether the object contained in the <see cref="ObjectToCopy"/> property is to be cut.
		///</summary>
		private Boolean _cut = false;
		public bool Cut
		{
			get
			{
				return _cut;
			}
		}

		///<summary>The selected node.</summary>
		private IExplorerNode _selectedNode;
		public IExplorerNode SelectedNode
		{
			get
			{
				return _selectedNode;
			}
		}

		///<summary>The selected view.</summary>
		private IExplorerView _selectedView;
		public IExplorerView CurrentSelectedView
		{
			get
			{
				return _selectedView;
			}
		}

		/// <summary>
		/// The open view.
		/// </summary>
		private IExplorerView _currentOpenView;
		public IExplorerView CurrentOpenView
		{
			get
			{
				return _currentOpenView;
			}
			set
			{
				// Assigning the same view again does nothing, so the item is not re-added and
				// listeners are not notified twice.
				if (_currentOpenView != value)
				{
					_currentOpenView = value;
					_openItemManager.AddOpenItem(value);
					FireOnSelectedOpenDocumentChanged();
					TextEditor.HighlightText();
				}
			}
		}

		///<summary>The selected object - this is object that will be promoted along the tree command manager etc.
		///</summary>
		public IExplorer SelectedObject
		{
			get
			{
				// The most specific selection wins: view, then node, then manager.
				if (_selectedView != null) return _selectedView;
				else if (_selectedNode != null) return _selectedNode;
				else return _selectedManager;
			}
		}

		///<summary>The view to be closed.</summary>
		private IExplorerView _closeView;
		public IExplorerView CloseDocument
		{
			get
			{
				return _closeView;
			}
		}


		public System.Collections.Generic.ICollection<IExplorerView> DirtyDocuments
		{
			get
			{
				List<IExplorerView> list = new List<IExplorerView>();
				// This enumerates the item manager directly, with no manager filter, unlike
				// OpenItems.
				foreach( OpenItem item in this._openItemManager )
				{
					IExplorerView view = item.Item;
					if( view.IsDirty )
					{
						list.Add( view );
					}
				}
				return list;
			}
		}

		///<summary>The recently opened files.</summary>
		public StringCollection RecentlyOpenedFiles
		{
			get
			{
				// The collection is created on first access and stored in the settings, so
				// additions made by callers are persisted by Save.
				if (Settings.RecentlyOpenedFiles == null)
				{
					Settings.RecentlyOpenedFiles = new StringCollection();
				}
				return Settings.RecentlyOpenedFiles;
			}
		}

		///<summary>Gives the focus to the selected manager.
		///</summary>
		public void FocusCurrentSelectedView()
		{
			// Nothing happens when no manager is selected.
			if (_selectedManager != null) _selectedManager.SetFocus();
		}



		#region Events
		///<summary>This event is fired when the opened document (in the main window) it changed.
		///</summary>
		private event EventHandler<System.EventArgs> _onSelectedOpenDocumentChanged;
		public void AddToSelectedOpenDocumentChanged( EventHandler<System.EventArgs> method )
		{
			_onSelectedOpenDocumentChanged += method;
		}
		public void RemoveFromSelectedOpenDocumentChanged( EventHandler<System.EventArgs> method )
		{
			_onSelectedOpenDocumentChanged -= method;
		}
		private void FireOnSelectedOpenDocumentChanged()
		{
			if (_onSelectedOpenDocumentChanged != null)
			{
				// Handlers receive this as sender and null event args, so they must not
				// dereference the args.
				_onSelectedOpenDocumentChanged(this, null);
			}
		}

		///<summary>This event is fired when a document (in the main window) is closed.
		///</summary>
		private event EventHandler<System.EventArgs> _onCloseDocument;
		public void AddToCloseDocument(EventHandler<System.EventArgs> method)
		{
			_onCloseDocument += method;
		}
		private void FireOnCloseDocument()
		{
			if (_onCloseDocument != null)
			{
				_onCloseDocument(this, null);
			}
		}

		///<summary>This event is fired when a node (in the explorer) is selected.
		///</summary>
		private event EventHandler<System.EventArgs> _onObjectSelected;
		public void AddToObjectSelected(EventHandler<System.EventArgs> method)
		{
			_onObjectSelected += method;
		}
		private void FireOnObjectSelected()
		{
			if (_onObjectSelected != null)
			{
				_onObjectSelected(this, null);
			}
		}


		///<summary>This event is fired when a node (in the explorer) is put onto the copy buffer.
		///</summary>
		private event EventHandler<System.EventArgs> _onCopyObjectChanged;
		public void AddToCopyObjectChanged(EventHandler<System.EventArgs> method)
		{
			_onCopyObjectChanged += method;
		}
		private void FireOnCopyObjectChanged()
		{
			if (_onCopyObjectChanged != null)
			{
				_onCopyObjectChanged(this, null);
			}
		}

		///<summary>This event is fired when the default file location setting is changed.
		///</summary>
		private event EventHandler<System.EventArgs> _onDefaultFileLocationChanged = null;
		public void AddToDefaultFileLocationChanged(EventHandler<System.EventArgs> method)
		{
			_onDefaultFileLocationChanged += method;
		}
		private void FireOnDefaultFileLocationChanged()
		{
			if (_onDefaultFileLocationChanged != null)
			{
				_onDefaultFileLocationChanged(this, null);
			}
		}
		#endregion


		///<summary>Adds the specified manager to the list of managers (that are currently open)
		///</summary>
		public void AddManager(IExplorerManager rootManager)
		{
			// Adding a manager that is already present is ignored.
			if (!_managers.Contains(rootManager))
			{
				_managers.Add(rootManager);
			}
		}

		///<summary>Removes the specified manager to the list of managers (that are currently open)
		///</summary>
		public void RemoveManager(IExplorerManager rootManager)
		{
			// Removing a manager that is not present is ignored.
			if (_managers.Contains(rootManager))
				_managers.Remove(rootManager);
		}


		///<summary>This method fires the defaultFileLocationChanged event.
		///</summary>
		public void FireDefaultFileLocationChanged()
		{
			FireOnDefaultFileLocationChanged();
		}

		///<summary>Specifies the object to copy
		///</summary>
		public void SetObjectToCopy(IExplorerNode node)
		{
			// The single-argument overload always copies and never cuts.
			SetObjectToCopy( node, false );
		}

		///<summary>Specifies the object to copy
		///</summary>
		public void SetObjectToCopy(IExplorerNode node, Boolean cut)
		{
			_objectToCopy = node;
			_cut = cut;
			// The event fires on every call, including a null node or the same node again.
			FireOnCopyObjectChanged();
		}

		///<summary>Specifies the selected object
		///</summary>
		public void SetSelectedObject(object sender, IExplorer explorerObject, Boolean setView)
		{
			// All three selections are cleared first, so a null object leaves nothing selected and
			// SelectedObject returns null.
			_selectedManager = null;
			_selectedNode =  null;
			_selectedView = null;
			if (explorerObject != null)
			{
				// The order of precedence is view, then manager, then node. A view also sets its
				// parent node and its manager, and a node sets its manager.
				_selectedView = explorerObject as IExplorerView;
				if( _selectedView != null )
				{
					_selectedNode = _selectedView.Parent;
					_selectedManager = _selectedView.Manager;
				}
				else
				{
					_selectedManager = explorerObject as IExplorerManager;
					if (_selectedManager == null)
					{
						_selectedNode = explorerObject as IExplorerNode;
						if (_selectedNode != null)
						{
							_selectedManager = _selectedNode.Manager;
						}
					}
				}
			}

			// The open view is reset only when a manager is selected and the current view is
			// missing or is not open under that manager. The field is written directly, not
			// through CurrentOpenView, so this path never adds an open item, never raises
			// SelectedOpenDocumentChanged and never highlights text.
			if ((this._selectedManager != null) && ((this._currentOpenView == null) || (!this.OpenItems.Contains( this._currentOpenView))))
			{
				this._currentOpenView = null;
				if (setView && (this._selectedView == null))
				{
					INavigationBar navBar = sender as INavigationBar;
					// The navigation bar gets the first chance to pick a view. When the sender is
					// not a bar, or the bar declines, the oldest open document of the manager is
					// used, or null if it has none.
					if (navBar == null || !navBar.SetFirstSelected(this._selectedManager)) 
						this._currentOpenView = this.GetFirstDocument(this._selectedManager);
				}
				else
					this._currentOpenView = this._selectedView;
				if( this._selectedView != null ) this._selectedNode = this._selectedView.Parent;
			}
			FireOnObjectSelected();
		}

		///<summary>Adds the document to the list of open documents.
		///</summary>
		///<param name="view">The document to be added.</param>
		public void AddOpenItem(IExplorerView view)
		{
			_openItemManager.AddOpenItem(view);
		}

		///<summary>Removes the document from the list of open documents.
		///</summary>
		///<param name="view">The document to be removed.</param>
		public void RemoveOpenItem(IExplorerView view)
		{
			_openItemManager.RemoveOpenItem(view);
		}


		///<param name="document">The object to be removed from the frontpage.
		///</param>
		public void SetCloseDocument(IExplorerView document)
		{
			// The closing view is exposed through CloseDocument only while the close event runs,
			// and it is null again afterwards.
			_closeView = document;

			// Remove the document from the list of open documents
			_openItemManager.RemoveOpenItem(document);

			// Open the top document in the list of open documents
			_openFileCommandHandler.Execute( GetTopDocument(_closeView) );

			FireOnCloseDocument();
			_closeView = null;
		}

		/// <summary>Returns the top document (if there still are opened documents) in the subtree
		/// that contains the specified document.
		/// </summary>
		private IExplorerView GetTopDocument(IExplorerView previouslyOpenedDocument)
		{
			// A null document yields null, and that null is what gets passed to the open command.
			if (previouslyOpenedDocument!= null)
			{
					return GetTopDocument(previouslyOpenedDocument.Manager);
			}
			return null;
		}


		/// <summary>Returns the top document (if there still are opened documents) in the subtree
		/// that contains the specified manager.
		/// </summary>
		private IExplorerView GetTopDocument(IExplorerManager manager)
		{
			IList<IExplorerView> openItems = _openItemManager.OpenItems(manager);
			if (openItems.Count > 0)
				return openItems[openItems.Count - 1];
			return null;
		}

		/// <summary>Returns the first opened document (if there still are opened documents) in the subtree
		/// that contains the specified manager.
		/// </summary>
		private IExplorerView GetFirstDocument(IExplorerManager manager)
		{
			IList<IExplorerView> openItems = _openItemManager.OpenItems(manager);
			if (openItems.Count > 0)
				return openItems[0];
			return null;
		}


		#region Persisted States
		/// <summary>
		/// Reads the Explorer settings and applies them
		/// </summary>
		public void RestoreSettings()
		{
			IExplorerManager selectedManager = null;
			IExplorerView selectedDocument = null;

			OpenFileCommandHandler openfileCommand = new OpenFileCommandHandler();
			OpenSelectedFileCommandHandler openSelectedCommand = new OpenSelectedFileCommandHandler();
			openfileCommand.QueueErrors = true;
			SelectObjectCommandHandler selectCommand = new SelectObjectCommandHandler();

			// Set the Last Used Directory
			if (Settings.LastUsedDir != null)
			{
				FastRootFolder fileManager = DORVERIO.Developer.Common.App.Services.StateManager.Instance.ApplicationStateManager.ExplorerManager as FastRootFolder;
				fileManager.AbsolutePath = Settings.LastUsedDir;
				GlobalSettings.Globals.lastUsedDir = Settings.LastUsedDir;
				FileList.getInstance().NavigateToFolder(Settings.LastUsedDir);
			}

			// Open previously opened documents (open them all befor proceeding to avoid a null pointer exception
			if (Settings.OpenDocuments != null)
			{
				ManagerToDocumentDictionary mtdDictionary = Settings.OpenDocuments;

				foreach (string managerString in mtdDictionary.Keys)
				{
					// Stored names are resolved only against managers registered through
					// AddManager, so those must be added before restoring.
					selectedManager = ManagerFromName(managerString);

					foreach (string document in mtdDictionary[managerString])
					{
						selectedDocument = null;
						if (selectedManager != null)
						{
							selectedDocument = selectedManager.NodeFromPath(document) as IExplorerView;
						}					

						// If the manager or path cannot be resolved, the raw path string is handed
						// to the open-selected command instead.
						if (selectedDocument == null)
						{
							openSelectedCommand.Execute(document);
						}
						else
						{
							_openItemManager.AddOpenItem(selectedDocument);
							openfileCommand.Execute(selectedDocument);
						}
					}
				}
			}

			// restore the selected tree node
			selectedManager = null;
			if (Settings.SelectedEnvironment != null)
			{
				selectedManager = ManagerFromName(Settings.SelectedEnvironment);
			}
			// Passing a null sender means no navigation bar takes part, so the manager's first
			// open document becomes the open view.
			this.SetSelectedObject(null, selectedManager, true); // true to set the opened view

			// restore the selected open document
			if (SelectedManager != null && Settings.SelectedOpenDocument != null)
			{
				// The saved document is looked up only within the restored selected manager.
				selectedDocument = SelectedManager.NodeFromPath(Settings.SelectedOpenDocument) as IExplorerView;
				if (selectedDocument != null)
				{
					selectCommand.Execute(selectedDocument);
				}
			}
		}

		/// <summary>
		/// The first registered manager with a matching name is returned, or null when none
		/// matches.
		/// </summary>
		private IExplorerManager ManagerFromName(string name)
		{
			foreach (IExplorerManager manager in this._managers)
			{
				if (manager.Name == name)
				{
					return manager;
				}
			}
			return null;
		}

		/// <summary>
		/// Saves the Settings for the Explorer
		/// </summary>
		public void StoreSettings()
		{
			// Nothing is written while the global state is loading, so settings that are still
			// being restored are not overwritten.
			if (!DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.IsLoading)
			{
				if (SelectedManager == null)
				{
					Settings.SelectedEnvironment = "";
				}
				else
				{
					Settings.SelectedEnvironment = SelectedManager.Name;
				}
				
				Settings.LastUsedDir =  GlobalSettings.Globals.lastUsedDir;			
				
				// When the last session is not to be restored, the open documents and selection
				// are cleared so that the next start opens nothing.
				if (!GlobalSettings.Globals.restoreLastSession)
				{
					Settings.OpenDocuments = new ManagerToDocumentDictionary();
					Settings.SelectedOpenDocument = "";
				}				
				else
				{
					ManagerToDocumentDictionary newDictionary = new ManagerToDocumentDictionary();
					foreach (var openItem in _openItemManager.AllOpenItems)
					{
						// Only restorable items are saved, grouped by manager name. For example,
						// two documents under a manager named A give A mapped to a list of both
						// paths, in enumeration order.
						if (openItem.CanRestore)
						{							
							List<string> list;
							IExplorerManager mgr = openItem.Manager;
							if (!newDictionary.TryGetValue(mgr.Name, out list))
								list = new List<string>();								
							list.Add(openItem.Path);
							// Writing the list back is required when it was newly created. For a
							// list that already existed, it rewrites the same reference.
							newDictionary[mgr.Name] = list;
						}
					}
					Settings.OpenDocuments = newDictionary;
			
					// Serialize the open document selected - if any - otherwise no selected document
					if (CurrentOpenView != null && CurrentOpenView.CanRestore)
					{
						Settings.SelectedOpenDocument = CurrentOpenView.Path;
					}
					else
					{
						Settings.SelectedOpenDocument = "";

					}
				}
				// Save runs only when not loading, together with the changes above.
				Settings.Save();
			}
		}
		#endregion

		#region Global Settings

		public string DocumentsTabLocation
		{
			get
			{
				return Settings.DocumentsTabLocation;
			}
			set
			{
				Settings.DocumentsTabLocation = value;
			}
		}

		///<summary>The last used folder</summary>
		public string LastUsedDir
		{
			get
			{
				return Settings.LastUsedDir;
			}
		}

		#endregion
	}
}
