using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.App.SubscriptionHandlers;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.File.UI.Interfaces;
using DORVERIO.File.UI.FileExplorers;
using DORVERIO.Developer.Infrastructure.Explorer;

// ReSharper disable CheckNamespace
namespace DORVERIO.Developer.Common.App.UIHandlers
// ReSharper restore CheckNamespace
{
	/// <summary>
	/// Handles initializing any additional attributes for the <see cref="FileExplorer"/>.
	/// </summary>
	public class FileExplorerHandler : IFileExplorerHandler, IFileExplorerSelectHandler
	// ------------------------------------------------------------------------------
	{
		#region Attributes
		// ----------------------------------------------
		private SelectObjectCommandHandler _selectObjectCommandHandler = new SelectObjectCommandHandler();

		private OpenFileCommandHandler _openFileCommandHandler = new OpenFileCommandHandler();

		private RefreshDiskObjectsCommandHandler _refreshObjectsCommandHandler = new RefreshDiskObjectsCommandHandler();

		private RenameCommandHandler _renameCommandHandler = new RenameCommandHandler();
		#endregion Attributes


		#region Methods
		// ----------------------------------------------
		/// <summary>
		/// Initialize the <b>parent</b> file explorer.
		/// </summary>
		/// <param name="parent">The file explorer to initialize.</param>
		/// <remarks>Nothing special here.</remarks>
		public void Initialize(FileExplorer parent)
		// ----------------------------------------------
		{
			// The instance is not kept, so whatever its constructor wires up on parent is the only
			// effect.
			new FileExplorerSubscriptionHandler(parent);
		}

		/// <summary>
		/// Select the <b>diskObject</b> and possibly update any related views.
		/// </summary>
		/// <param name="diskObject">The view to select.</param>
		/// <param name="updateView">True if should update the view, false otherwise.</param>
		public void SelectObject(IExplorerNode diskObject, bool updateView)
		// ------------------------------------------------------------------------------
		{
			this._selectObjectCommandHandler.Execute(diskObject, updateView);
		}

		/// <summary>
		/// Opens the <b>view</b>.
		/// </summary>
		/// <param name="view">The <see cref="IExplorerView"/> to open.</param>
		public void OpenView(IExplorerView view)
		// ------------------------------------------------------------------------------
		{
			this._openFileCommandHandler.Execute(view);
		}

		/// <summary>
		/// Refreshes the <paramref name="diskObject"/>.
		/// </summary>
		/// <param name="diskObject">The <see cref="DiskObject"/> to refresh.</param>
		public void RefreshObjects(object diskObject)
		// ------------------------------------------------------------------------------
		{
			this._refreshObjectsCommandHandler.Execute(diskObject);
		}

		/// <summary>
		/// Opens the children of node.
		/// </summary>
		/// <param name="node">The node.</param>
		public void OpenNode(object node)
		// ------------------------------------------------------------------------------
		{
			// Only the direct children are opened, not the node itself or deeper descendants. A
			// node that is not an IExplorerNode is ignored.
			if (node is IExplorerNode)
			{
				IExplorerNode node2 = node as IExplorerNode;
				foreach (IExplorerNode child in node2.Children)
				{
					child.OpenNode();
				}
			}
		}

		/// <summary>
		/// Rename the <b>node</b> to <b>name</b>.
		/// </summary>
		/// <param name="name">The new name of the <b>diskObject</b>.</param>
		/// <param name="diskObject">The <see cref="DiskObject"/> to rename.</param>
		/// <returns>True if renamed successfully, false otherwise.</returns>
		public bool Rename(string name,
				object diskObject)
		// ------------------------------------------------------------------------------
		{
			return this._renameCommandHandler.Execute(name, diskObject);
		}

		/// <summary>
		/// Renames the <b>diskObject</b> to <b>name</b>.
		/// </summary>
		/// <param name="name">The new name of the <b>diskObject</b>.</param>
		/// <param name="diskObject">The <see cref="DiskObject"/> to rename.</param>
		public bool ValidateRename(string name, object diskObject)
		// ------------------------------------------------------------------------------
		{
			return this._renameCommandHandler.Validate(name, diskObject);
		}

		/// <summary>
		/// Determines if <b>text</b> is a valid name for a file.
		/// </summary>
		/// <param name="text">The text to test.</param>
		/// <returns>True if the <b>text</b> is a valid name for a file, false otherwise.</returns>
		public bool IsValidFileName(string text)
		{
			return PortalHelper.IsValidFileName(text);
		}

		// ------------------------------------------------------------------------------
		private static string GetIconKey(IExplorerNode node, ImageList images,
			bool isExpanded)
		// ------------------------------------------------------------------------------
		{
			// Check order matters: a node matching more than one of these types gets the icon of
			// the first test it passes. A null or empty key from here becomes "unknowFile" in
			// IconKey.
			if (node == null) return null;

			if (node is Document) return DocumentIcon(node as Document, images);
			if (node is Folder) return FolderIcon(node as Folder, images, isExpanded);
			if (node is DatabaseTable) return DatabaseTableIcon(images);
			if (node is OpenItem)
			{
				// Depending on which item is beings displayed return that icon.
				OpenItem item = (node as OpenItem);
				// An open item wrapping anything other than a Document gets the database table
				// icon.
				if (item.Item is Document)
				{
					return DocumentIcon((item.Item as Document), images);
				}
				else
				{
					return DatabaseTableIcon(images);
				}
			}
			if (node is IDiamondJob) return DiamondJobIcon(images);
			if (node is IDiamondResult)
			{
				// None and DataTable share the table icon. A view type not listed falls through to
				// null.
				switch ((node as IDiamondResult).DocumentViewType)
				{
					case EDocumentViewType.ChartArea:
						return ChartAreaIcon(images);
					case EDocumentViewType.ChartBar:
						return ChartBarIcon(images);
					case EDocumentViewType.DataTable:
						return DiamondTableIcon(images);
					case EDocumentViewType.None:
						return DiamondTableIcon(images);
					case EDocumentViewType.Xml:
						return DiamondXmlIcon(images);
					case EDocumentViewType.ChartPie:
						return ChartPieIcon(images);
					case EDocumentViewType.ChartLine:
						return ChartLineIcon(images);
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the icons specific to the diskObject. 
		/// </summary>
		/// <param name="node">The node we need an icon for.</param>
		/// <param name="images">The image list.</param>
		/// <param name="isExpanded">True if is in expanded state, false otherwise.</param>
		/// <returns>Icon for the diskObject.</returns>
		public string IconKey(IExplorerNode node, ImageList images, bool isExpanded)
		// ------------------------------------------------------------------------------
		{
			string result = GetIconKey(node, images, isExpanded);

			// Empty as well as null is replaced, because DocumentIcon returns an empty string for
			// a null document.
			if (string.IsNullOrEmpty(result)) {
				result = @"unknowFile";
			}

			return result;
		}

		/// <summary>
		/// Override an icon in the image list.
		/// </summary>
		/// <param name="keyName">Key to use in image list.</param>
		/// <param name="images">The image list.</param>
		/// <param name="resourceKeyName">Name of the resource we're going to grab the icon from.</param>
		/// <param name="imageResourceType">The type of resource where we're grabbing the image from.</param>
		public string OverrideIcon(string keyName, ImageList images, string resourceKeyName, EImageResourceType imageResourceType)
		// ------------------------------------------------------------------------------
		{
			if (images == null) throw new ArgumentNullException("images");

			// Remove image in image list if it already exists
			if (images.Images.ContainsKey(keyName))
			{
				// Remove-then-add replaces an existing entry under keyName rather than leaving two
				// images for the same key.
				images.Images.RemoveByKey(keyName);
			}

			// Add image to image list.
			if (imageResourceType == EImageResourceType.Image)
			{
				images.Images.Add(keyName, ResourceService.Manager.GetImage(resourceKeyName));
			}
			else if (imageResourceType == EImageResourceType.Icon)
			{
				images.Images.Add(keyName, ResourceService.Manager.GetIcon(resourceKeyName));
			}

			// keyName is returned even when imageResourceType is neither Image nor Icon. In that
			// case the old image has been removed and nothing was added.
			return keyName;
		}

		#region OverrideImageList
		/// <summary>
		/// Gets an image for the file.
		/// </summary>
		/// <param name="localPath">Path to a file.</param>
		/// <returns>An image.</returns>
		protected static Icon GetImage(string localPath)
		{
			Icon result = null;

			// --------------- Get Image
			try
			{
				// The struct size is passed so the shell knows how much it may write. SHGFI_ICON
				// with SHGFI_SMALLICON asks for a small icon handle in hIcon.
				UIHandlers.Helpers.SHFILEINFO shinfo = new UIHandlers.Helpers.SHFILEINFO();
				UIHandlers.Helpers.Win32.SHGetFileInfo(localPath, 0,
					ref shinfo, (uint)Marshal.SizeOf(shinfo),
					UIHandlers.Helpers.Win32.SHGFI_ICON | UIHandlers.Helpers.Win32.SHGFI_SMALLICON);

				// Icon.FromHandle does not own the shell handle, so a clone is kept and the handle
				// is released with DestroyIcon afterwards.
				using (Icon shellIcon = Icon.FromHandle(shinfo.hIcon))
				{
					result = (Icon)shellIcon.Clone();
				}
				UIHandlers.Helpers.Win32.DestroyIcon(shinfo.hIcon);
			}
			catch (Exception ex)
			{
				// Any failure is logged at debug level and yields null. DocumentIcon then falls
				// back to "unknowFile".
				GlobalStateManager.Logger.Debug(String.Format("Unexpected exception getting an icon for {0}", localPath));
				GlobalStateManager.Logger.Debug(ex);
			}
			return result;
		}

		/// <summary>
		/// Gets an icon for a document.
		/// </summary>
		/// <param name="document">The document to retrieve an icon for.</param>
		/// <param name="images">The ImageList to add the icon to.</param>
		/// <returns>The name of the image.</returns>
		protected static string DocumentIcon(
			DiskObject document,
			ImageList images)
		// ----------------------------------------------
		{
			String result = "";

			if (document != null)
			{
				if (images == null) throw new ArgumentNullException("images");

				// Retrieve the extension.
				string extension = "";
				// The key is the extension including the dot; for example, "report.txt" gives
				// ".txt".
				int dotPos = document.Name.LastIndexOf('.');
				if (dotPos >= 0)
				{
					extension = document.Name.Substring(dotPos, document.Name.Length - dotPos);
				}
				// Icons are cached per extension, so the first file seen with an extension
				// supplies the shell icon for every later file with that extension.
				if (images.Images[extension] == null) // Does our list already have this icon?
				{ // Not Contained in Index.
					Icon icon = GetImage(document.LocalPath);
					if (icon != null) // Do we have a valid icon?
					{ // Valid Icon.
						images.Images.Add(extension, icon);
					}
				}
				if (images.Images[extension] != null) // Do we have an icon in our index?
				{ // Contained in Index.
					result = extension;
				}
				else
				{ // Not Contained in Index.
					result = "unknowFile";
				}

			}
			return result;
		}

		/// <summary>
		/// Gets an icon for a folder.
		/// </summary>
		/// <param name="folder">The folder to retrieve an icon for.</param>
		/// <param name="images">The ImageList to add the icon to.</param>
		/// <param name="isExpanded">Whether the folder is expanded or not.</param>
		/// <returns>The name of the image.</returns>
		protected static string FolderIcon(
			DiskObject folder,
			ImageList images,
			bool isExpanded)
		// ----------------------------------------------
		{
			if (folder == null) throw new ArgumentNullException("folder");
			if (images == null) throw new ArgumentNullException("images");

			// The key is also the resource name, loaded once and then reused from the list.
			string result = string.Empty;

			// Adjust the icon based on whether the folder is the root or not.	
			if (folder != folder.RootNode)
			{
				if (isExpanded) result = "folderOpened"; else result = "folderClosed";
			}
			else
			{
				if (isExpanded) result = "folderOpened"; else result = "folderClosed";
			}

			// Load the icon for the folder if necessary.
			if (images.Images[result] == null)
			{
				images.Images.Add(result, ResourceService.Manager.GetImage(result));
			}

			// Now finally return the icon.
			return result;
		}

		/// <summary>
		/// Gets an icon for a database table.
		/// </summary>
		/// <param name="images">The ImageList to add the icon to.</param>
		/// <returns>The name of the image.</returns>
		protected static string DatabaseTableIcon(ImageList images)
		// ----------------------------------------------
		{
			if (images == null) throw new ArgumentNullException("images");

			// Load the icon for the database table type.
			String result = "grid_b_16";

			// The image is loaded only on first use; later calls reuse the entry cached under the
			// same key.
			if (images.Images[result] == null)
			{
				images.Images.Add(result, ResourceService.Manager.GetIcon(result));
			}

			return result;
		}

		/// <summary>
		/// Gets an icon for a Diamond job.
		/// </summary>
		/// <param name="images">The ImageList to add the icon to.</param>
		/// <returns>The name of the image.</returns>
		protected static string DiamondJobIcon(ImageList images)
		// ----------------------------------------------
		{
			if (images == null) throw new ArgumentNullException("images");

			// Load the icon for the diamond job type.
			String result = "shell32_50";

			if (images.Images[result] == null)
			{
				images.Images.Add(result, ResourceService.Manager.GetIcon(result));
			}

			return result;
		}

		/// <summary>
		/// Gets an icon for a Diamond table.
		/// </summary>
		/// <param name="images">The ImageList to add the icon to.</param>
		/// <returns>The name of the image.</returns>
		protected static string DiamondTableIcon(ImageList images)
		// ----------------------------------------------
		{
			if (images == null) throw new ArgumentNullException("images");

			// Load the icon for the diamond table type.
			String result = "grid_b_16";

			// This shares the "grid_b_16" key with DatabaseTableIcon, so whichever runs first
			// loads the image and both reuse it.
			if (images.Images[result] == null)
			{
				images.Images.Add(result, ResourceService.Manager.GetIcon(result));
			}

			return result;
		}

		/// <summary>
		/// Gets an icon for a Chart with a Bar style.
		/// </summary>
		/// <param name="images">The ImageList to add the icon to.</param>
		/// <returns>The name of the image.</returns>
		protected static string ChartBarIcon(ImageList images)
		// ----------------------------------------------
		{
			if (images == null) throw new ArgumentNullException("images");

			// Load the icon for the chart type.
			String result = "graph_bar_16_h";

			if (images.Images[result] == null)
			{
				images.Images.Add(result, ResourceService.Manager.GetIcon(result));
			}

			return result;
		}

		/// <summary>
		/// Gets an icon for a Chart with a Area style.
		/// </summary>
		/// <param name="images">The ImageList to add the icon to.</param>
		/// <returns>The name of the image.</returns>
		protected static string ChartAreaIcon(ImageList images)
		// ----------------------------------------------
		{
			if (images == null) throw new ArgumentNullException("images");

			// Load the icon for the chart type.
			String result = "graph_line_16_h";

			// Area charts use a line-graph key that is distinct from the "statistics_16_h" key
			// used for line charts.
			if (images.Images[result] == null)
			{
				images.Images.Add(result, ResourceService.Manager.GetIcon(result));
			}

			return result;
		}

		/// <summary>
		/// Gets an icon for a Chart with a Pie style.
		/// </summary>
		/// <param name="images">The ImageList to add the icon to.</param>
		/// <returns>The name of the image.</returns>
		protected static string ChartPieIcon(ImageList images)
		// ----------------------------------------------
		{
			if (images == null) throw new ArgumentNullException("images");

			// Load the icon for the chart type.
			String result = "graph_pie_16";

			if (images.Images[result] == null)
			{
				images.Images.Add(result, ResourceService.Manager.GetIcon(result));
			}

			return result;
		}
		/// <summary>
		/// Gets an icon for a Chart with a Line style.
		/// </summary>
		/// <param name="images">The ImageList to add the icon to.</param>
		/// <returns>The name of the image.</returns>
		protected static string ChartLineIcon(ImageList images)
		// ----------------------------------------------
		{
			if (images == null) throw new ArgumentNullException("images");

			// Load the icon for the chart type.
			String result = "statistics_16_h";

			if (images.Images[result] == null)
			{
				images.Images.Add(result, ResourceService.Manager.GetIcon(result));
			}

			return result;
		}
		/// <summary>
		/// Gets an icon for a Diamond display Xml.
		/// </summary>
		/// <param name="images">The ImageList to add the icon to.</param>
		/// <returns>The name of the image.</returns>
		protected static string DiamondXmlIcon(ImageList images)
		// ----------------------------------------------
		{
			if (images == null) throw new ArgumentNullException("images");

			// Load the icon for the diamond xml type.
			String result = "imp_exp_xml_16";

			if (images.Images[result] == null)
			{
				images.Images.Add(result, ResourceService.Manager.GetIcon(result));
			}

			return result;
		}
		#endregion OverrideImageList

		/// <summary>
		/// Refresh NavigationService state.
		/// </summary>
		public void RefreshNavigationService()
		// ------------------------------------------------------------------------------
		{
			// The selection is reset to the explorer manager before the navigation service
			// refreshes.
			StateManager.Instance.ApplicationStateManager.ExplorerState.SetSelectedObject(null, StateManager.Instance.ApplicationStateManager.ExplorerManager, true);
			StateManager.Instance.NavigationService.Refresh();
		}
		#endregion Methods
	}
}
