/*
 * Connects the file explorer's generic list and tree views to the developer application's
 * services. Disk operations (rename, delete, exists, paste) first ask FileManager whether the path
 * is a folder, then act on the folder instance or the file instance. LoadFileList fills a TreeView
 * with a folder's subfolders and files. The icon helpers share one ImageList as a cache: each
 * looks up a string key, adds the image from the resource manager or the shell only when that key
 * is missing, and returns the key for the node to use. Calls that take an explorer manager act
 * only when it is a FastRootFolder; otherwise they do nothing or return an empty or null result.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.App.SubscriptionHandlers;
using DORVERIO.Developer.Common.App.UIHandlers.Helpers;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.UI.Services;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using DORVERIO.Developer.Infrastructure.Data.Disk;
using DORVERIO.Developer.Infrastructure.Explorer;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;
using DORVERIO.File.UI;
using DORVERIO.File.UI.FileExplorers;
using DORVERIO.File.UI.Interfaces;
using DiskObject = DORVERIO.Developer.Infrastructure.Explorer.DiskObject;

namespace DORVERIO.Developer.Common.App.UIHandlers
{
    /// <summary>
    /// To handle Dependencies between FileExplorer and Developer UI specific behavior
    /// </summary>
    public class FileListHandler : IFileListHandler
    {
        /// <summary>
        /// Image key for the temporary placeholder node shown while a large folder loads;
        /// AddInitialIcons registers its image under this key.
        /// </summary>
        private const string _loadingImageKey = "[loading]";

        /// <summary>
        /// One command handler instance, reused by every OpenView call.
        /// </summary>
        private OpenFileCommandHandler _openFileCommandHandler = new OpenFileCommandHandler();

        public void Initialize(FileList parent)
        {
            // The new instance is not stored; whatever its constructor sets up for the parent list
            // is all this call relies on.
            new FileListSubscriptionHandler(parent);
        }

        public void SelectObject(IExplorerManager manager, string path)
        {
            // If the manager is not a FastRootFolder, or its document manager returns no view for
            // the path, the current open view is left unchanged.
            var rootFolder = manager as FastRootFolder;
            if (rootFolder != null)
            {
                var view = rootFolder.DocumentManager[path];
                if (view != null)
                    StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView = view;
            }
        }

        public void OpenView(IExplorerView view)
        {
            _openFileCommandHandler.Execute(view);
        }

        public void RefreshNavigationService()
        {
            StateManager.Instance.NavigationService.Refresh();
        }

        /// <summary>
        /// The folder check decides which instance performs the rename; the result is whatever that
        /// instance's Rename reports.
        /// </summary>
        public bool RenameDiskObject(string path, string newName)
        {
            var ok = false;
            if (FileManager.IsFolder(path))
                ok = FileManager.FolderInstance(path).Rename(newName);
            else
                ok = FileManager.FileInstance(path).Rename(newName);
            return ok;
        }

        /// <summary>
        /// Uses the same folder-or-file dispatch as RenameDiskObject, passing the argument straight
        /// through as the path.
        /// </summary>
        public bool DeleteDiskObject(string name)
        {
            var ok = false;
            if (FileManager.IsFolder(name))
                ok = FileManager.FolderInstance(name).Delete();
            else
                ok = FileManager.FileInstance(name).Delete();

            return ok;
        }

        public bool IsFolder(string path)
        {
            return FileManager.IsFolder(path);
        }

        /// <summary>
        /// Exists is read from the folder instance or the file instance, as FileManager.IsFolder
        /// decides.
        /// </summary>
        public bool DiskObjectExists(string path)
        {
            var ok = false;
            if (FileManager.IsFolder(path))
                ok = FileManager.FolderInstance(path).Exists;
            else
                ok = FileManager.FileInstance(path).Exists;

            return ok;
        }


        public void Paste(string destinationPath, string sourcePath, EPasteStyle style)
        {
            // Only EPasteStyle.Overwrite turns overwriting on; every other style pastes without
            // overwriting.
            var overwrite = false;
            if (style == EPasteStyle.Overwrite)
                overwrite = true;

            // FileManager is given the main form's window handle before each paste.
            FileManager.Handle = FormMain.Instance.Handle;
            if (FileManager.IsFolder(sourcePath))
                FileManager.FolderInstance(sourcePath).Paste(destinationPath, overwrite);
            else
                FileManager.FileInstance(sourcePath).Paste(destinationPath, overwrite);
        }

        public bool ValidateFileLocation(string fileLocation)
        {
            var valid = false;
            // A null or empty location is invalid without touching the disk; otherwise validity is
            // DiskHelper's read check.
            if (!string.IsNullOrEmpty(fileLocation))
                valid = DiskHelper.CanRead(fileLocation);
            return valid;
        }

        /// <summary>
        /// Returns false when the folder cannot be listed (after a warning popup) or when adding
        /// nodes throws. Each node's key is the entry's full path and its text is the file name.
        /// </summary>
        public bool LoadFileList(TreeView view, string path, ImageList images)
        {
            if (view == null) throw new ArgumentNullException("view");
            var endUpdate = false;
            string[] entries;
            var ok = true;
            try
            {
                // This full listing is used only to catch access errors and to count entries; the
                // nodes are built later from separate GetDirectories and GetFiles calls.
                entries = Directory.GetFileSystemEntries(path);
            }
            catch (Exception ex)
            {
                // A permission failure gets its own message and any other exception gets a generic
                // one. In both cases the tree is left untouched and false is returned.
                if (ex is UnauthorizedAccessException)
                {
                    PopupService.Instance.PopupWarningOk(
                        path + " is not accessible. You might not have permission to access this folder.",
                        "Access is denied");
                }
                else
                {
                    PopupService.Instance.PopupWarningOk("Unable to access " + path + ".", "Access is denied");
                }
                Logger.Instance.Debug("Error accessing: " + path);
                return false;
            }

            view.Nodes.Clear();
            // Above 300 entries, one placeholder node showing the count is added and the view is
            // repainted before BeginUpdate, so it stays visible during the slow load. For example,
            // 301 entries shows the placeholder and 300 does not.
            if (entries.Length > 300)
            {
                view.Nodes.Add("loading", ResourceService.GetMessageText(ETextResource.LOADING_FILES, entries.Length),
                    _loadingImageKey);
                endUpdate = true;
                view.Refresh();
            }
            view.BeginUpdate();

            if (Directory.Exists(path))
            {
                try
                {
                    try
                    {
                        // Sorting is off so that folders stay above files, in the order they are
                        // added.
                        view.Sorted = false;
                        // The closed-folder key is resolved once and reused for every subfolder
                        // node.
                        var folderKey = GetFolderClosedIconKey(images);
                        foreach (var folder in Directory.GetDirectories(path))
                            view.Nodes.Add(folder, Path.GetFileName(folder), folderKey, folderKey);

                        foreach (var file in Directory.GetFiles(path))
                        {
                            // A file's key comes from its extension; the shell icon is fetched
                            // only for the first file of each extension.
                            var fileKey = GetFileIconKey(images, Path.GetExtension(file), file);
                            view.Nodes.Add(file, Path.GetFileName(file), fileKey, fileKey);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.LogError("Error loading file list " + path + ", " + ex.Message);
                        ok = false;
                    }
                }
                finally
                {
                    // The placeholder is node 0 because it was the first node added after Clear,
                    // so removing index 0 drops it whether or not loading succeeded.
                    if (endUpdate)
                        view.Nodes.RemoveAt(0);
                    view.EndUpdate();
                }
                // The path is recorded as the last used directory even when adding nodes failed.
                GlobalSettings.Globals.lastUsedDir = path;
            }
            return ok;
        }

        /// <summary>
        /// Overriding the ".job" key up front means GetFileIconKey finds it present and never asks
        /// the shell for those files.
        /// </summary>
        public void AddInitialIcons(ImageList images)
        {
            OverrideIcon(".job", images, "textFile", EImageResourceType.Image);
            OverrideIcon(_loadingImageKey, images, "blue_progress", EImageResourceType.Image);
        }

        /// <summary>
        /// Returns an empty string unless the manager is a FastRootFolder.
        /// </summary>
        public string GetLocalPath(IExplorerManager folder)
        {
            var result = "";
            var rootFolder = folder as FastRootFolder;
            if (rootFolder != null)
            {
                result = rootFolder.LocalPath;
            }
            return result;
        }

        public bool IsValidFileName(string text)
        {
            return PortalHelper.IsValidFileName(text);
        }

        /// <summary>
        /// The folder image is added on first use only, so later calls just return the key.
        /// </summary>
        public string GetFolderClosedIconKey(ImageList images)
        {
            if (images == null) throw new ArgumentNullException("images");
            var key = "folderClosed";
            if (images.Images[key] == null)
            {
                images.Images.Add(key, ResourceService.Manager.GetImage(key));
            }
            return key;
        }

        /// <summary>
        /// The extension itself is the key, for example ".txt", so every file of one extension
        /// shares the icon taken from the first such file. The extension key is returned whether or
        /// not the shell supplied an icon. A file with no extension gets "unknownFile".
        /// </summary>
        public string GetFileIconKey(ImageList images, string extension, string path)
        {
            var iconKey = extension;
            if (!string.IsNullOrEmpty(iconKey))
            {
                if (images == null) throw new ArgumentNullException("images");
                if (images.Images[extension] == null)
                {
                    var icon = GetImage(path);
                    if (icon != null)
                    {
                        images.Images.Add(extension, icon);
                    }
                }
            }
            if (string.IsNullOrEmpty(iconKey))
            {
                iconKey = "unknownFile";
            }
            return iconKey;
        }

        /// <summary>
        /// Returns null unless the manager is a FastRootFolder; in that case the folder loads the
        /// document for the given path and name.
        /// </summary>
        public IExplorerView LoadExplorerView(string name, string path, IExplorerManager manager)
        {
            var folder = manager as FastRootFolder;
            IExplorerView view = null;
            if (folder != null)
            {
                view = folder.LoadDocument(path, name, true);

            }
            return view;
        }


        /// <summary>
        /// Picks a key by the node's runtime type, tested in this order: Document, Folder,
        /// DatabaseTable, OpenItem, diamond job, diamond result. The first match wins. Returns null
        /// for a null node, an unmatched type, or a diamond result view type not in the switch.
        /// </summary>
        private static string GetIconKey(IExplorerNode node, ImageList images, bool isExpanded)
        {
            if (node == null) return null;

            var document = node as Document;
            if (document != null) return DocumentIcon(document, images);

            var folder = node as Folder;
            if (folder != null) return FolderIcon(folder, images, isExpanded);

            if (node is DatabaseTable) return DatabaseTableIcon(images);

            var openItem = node as OpenItem;
            if (openItem != null)
            {
                // An open item shows its wrapped document's icon; any other wrapped item gets the
                // table icon.
                document = openItem.Item as Document;
                if (document != null) return DocumentIcon(document, images);

                return DatabaseTableIcon(images);
            }

            if (node is IDiamondJob) return DiamondJobIcon(images);

            var diamondResult = node as IDiamondResult;
            if (diamondResult != null)
            {
                // Data grid results and text results share the table icon.
                switch (diamondResult.DocumentViewType)
                {
                    case EDocumentViewType.DataGrid:
                        return DiamondTableIcon(images);
                    case EDocumentViewType.DataTreeView:
                        return DiamondXmlIcon(images);
                    case EDocumentViewType.ChartBar:
                        return ChartBarIcon(images);
                    case EDocumentViewType.ChartArea:
                        return ChartLineIcon(images);
                    case EDocumentViewType.ChartLine:
                        return ChartAreaIcon(images);
                    case EDocumentViewType.ChartPie:
                        return ChartPieIcon(images);
                    case EDocumentViewType.Text:
                        return DiamondTableIcon(images);
                }
            }
            return null; 
        }

        /// <summary>
        /// Never returns null or empty: anything GetIconKey cannot match falls back to the
        /// "unknowFile" key.
        /// </summary>
        public string IconKey(IExplorerNode node, ImageList images, bool isExpanded)
        {
            var result = GetIconKey(node, images, isExpanded);
            if (string.IsNullOrEmpty(result))
            {
                result = "unknowFile";
            }

            return result;
        }

        /// <summary>
        /// Removes any image already stored under keyName, so unlike the lookup helpers this always
        /// reloads from resources. The resource type chooses GetIcon or GetImage; for any other
        /// type the old image is removed and nothing is added.
        /// </summary>
        public string OverrideIcon(string keyName, ImageList images, string resourceKeyName,
            EImageResourceType imageResourceType)
        {
            if (images == null) throw new ArgumentNullException("images");

            if (images.Images.ContainsKey(keyName))
            {
                images.Images.RemoveByKey(keyName);
            }
            if (imageResourceType == EImageResourceType.Icon)
                images.Images.Add(keyName, ResourceService.Manager.GetIcon(resourceKeyName));
            else if (imageResourceType == EImageResourceType.Image)
                images.Images.Add(keyName, ResourceService.Manager.GetImage(resourceKeyName));

            return keyName;
        }


        /// <summary>
        /// Returns a 16x16 icon for a file at localPath
        /// </summary>
        /// <param name="localPath"></param>
        /// <returns></returns>
        protected static System.Drawing.Icon GetImage(string localPath)
        {
            System.Drawing.Icon icon = null;
            try
            {
                var fileInfo = new SHFILEINFO();
                // SHGFI_ICON together with SHGFI_SMALLICON makes SHGetFileInfo fill hIcon with the
                // small icon for the path's file type.
                const uint flags = Win32.SHGFI_ICON | Win32.SHGFI_SMALLICON;
                Win32.SHGetFileInfo(localPath, 0, ref fileInfo, (uint) Marshal.SizeOf(fileInfo), flags);
                // Icon.FromHandle does not take ownership of the handle, so the icon is cloned
                // into a copy it owns before the shell handle is released with DestroyIcon.
                using (var shellIcon = System.Drawing.Icon.FromHandle(fileInfo.hIcon))
                {
                    icon = (System.Drawing.Icon)shellIcon.Clone();
                }
                Win32.DestroyIcon(fileInfo.hIcon);
            }
            catch (Exception ex)
            {
                // Failures are logged at debug level and null is returned, which callers treat as
                // "no icon".
                GlobalStateManager.Logger.Debug("Unexpected exception getting an icon for " + localPath);
                GlobalStateManager.Logger.Debug(ex);
            }

            return icon;
        }

        /// <summary>
        /// Gets a string that can be used to lookup a 16x16 icon matching the specified document's extension.
        /// </summary>
        /// <returns>A string that can be used to look up an icon; or null if there is no matching icon.</returns>
        protected static string DocumentIcon(DiskObject document, ImageList images)
        {
            // A null document yields an empty string.
            var result = "";
            if (document != null)
            {
                if (images == null) throw new ArgumentNullException("images");
                var extension = "";
                // The extension keeps its dot: "report.sql" gives ".sql", while a name with no dot
                // gives "" as the key.
                var index = document.Name.LastIndexOf('.');
                if (index >= 0)
                {
                    extension = document.Name.Substring(index, document.Name.Length - index);
                }
                if (images.Images[extension] == null)
                {
                    System.Drawing.Icon icon = GetImage(document.LocalPath);
                    if (icon != null)
                    {
                        images.Images.Add(extension, icon);
                    }
                }
                // The extension key is returned only if the list now holds an image for it;
                // otherwise the result is the "unknowFile" key.
                if (images.Images[extension] != null)
                {
                    result = extension;
                }
                else
                {
                    result = "unknowFile";
                }
            }
            return result;
        }

        protected static string FolderIcon(DiskObject folder, ImageList images, bool isExpanded)
        {
            if (folder == null) throw new ArgumentNullException("folder");
            if (images == null) throw new ArgumentNullException("images");
            string key;
            // Root and non-root folders get the same keys; only isExpanded chooses between the
            // opened and closed images.
            if (folder != folder.RootNode)
            {
                if (isExpanded)
                {
                    key = "folderOpened";
                }
                else
                {
                    key = "folderClosed";
                }
            }
            else
            {
                if (isExpanded)
                {
                    key = "folderOpened";
                }
                else
                {
                    key = "folderClosed";
                }
            }
            if (images.Images[key] == null)
            {
                images.Images.Add(key, ResourceService.Manager.GetImage(key));
            }
            return key;
        }

        protected static string DatabaseTableIcon(ImageList images)
        {
            if (images == null) throw new ArgumentNullException("images");
            // The table and diamond table helpers share this key, so whichever runs first loads
            // the image for both.
            var key = "grid_b_16";
            if (images.Images[key] == null)
            {
                images.Images.Add(key, ResourceService.Manager.GetIcon(key));
            }
            return key;
        }

        /// <summary>
        /// This and the helpers below follow the same pattern: check the key, add the icon from
        /// resources on first use, and return the key.
        /// </summary>
        protected static string DiamondJobIcon(ImageList images)
        {
            if (images == null) throw new ArgumentNullException("images");
            var key = "shell32_50";
            if (images.Images[key] == null)
            {
                images.Images.Add(key, ResourceService.Manager.GetIcon(key));
            }
            return key;
        }

        protected static string DiamondTableIcon(ImageList images)
        {
            if (images == null) throw new ArgumentNullException("images");
            var key = "grid_b_16";
            if (images.Images[key] == null)
            {
                images.Images.Add(key, ResourceService.Manager.GetIcon(key));
            }
            return key;
        }

        protected static string ChartBarIcon(ImageList images)
        {
            if (images == null) throw new ArgumentNullException("images");
            var key = "graph_bar_16_h";
            if (images.Images[key] == null)
            {
                images.Images.Add(key, ResourceService.Manager.GetIcon(key));
            }
            return key;
        }

        protected static string ChartAreaIcon(ImageList images)
        {
            if (images == null) throw new ArgumentNullException("images");
            var key = "graph_line_16_h";
            if (images.Images[key] == null)
            {
                images.Images.Add(key, ResourceService.Manager.GetIcon(key));
            }
            return key;
        }

        protected static string ChartPieIcon(ImageList images)
        {
            if (images == null) throw new ArgumentNullException("images");
            var key = "graph_pie_16";
            if (images.Images[key] == null)
            {
                images.Images.Add(key, ResourceService.Manager.GetIcon(key));
            }
            return key;
        }

        protected static string ChartLineIcon(ImageList images)
        {
            if (images == null) throw new ArgumentNullException("images");
            var key = "statistics_16_h";
            if (images.Images[key] == null)
            {
                images.Images.Add(key, ResourceService.Manager.GetIcon(key));
            }
            return key;
        }

        protected static string DiamondXmlIcon(ImageList images)
        {
            if (images == null) throw new ArgumentNullException("images");
            var key = "imp_exp_xml_16";
            if (images.Images[key] == null)
            {
                images.Images.Add(key, ResourceService.Manager.GetIcon(key));
            }
            return key;
        }
    }
}
