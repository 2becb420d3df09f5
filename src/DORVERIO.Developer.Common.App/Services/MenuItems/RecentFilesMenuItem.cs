/*
 * Shows the recently opened files as a numbered list and opens the one that is picked.
 * BuildMenuItem fills the list from ExplorerState.RecentlyOpenedFiles and subscribes to changes of
 * the selected open document. Each change reorders and trims that shared collection in place, and
 * Update reloads the list strings from it. A click switches to an open document with that path, or
 * otherwise hands the path to a second handler that opens the file.
 */
using System;
using System.Collections.Specialized;

using DevExpress.XtraBars;

using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Infrastructure.Explorer;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class RecentFilesMenuItem : ListMenuBase
    {

        /// <summary>
        /// Opens a file by its path when the clicked entry matches no open document.
        /// </summary>
        private readonly OpenSelectedFileCommandHandler _openSelectedCommandHandler;

        public RecentFilesMenuItem()
        {
            CommandHandler = new SelectObjectCommandHandler();
            _openSelectedCommandHandler = new OpenSelectedFileCommandHandler();
            Name = "Recent files";
            StartNewGroup = true;
        }

        protected override BarItem BuildMenuItem()
        {
            BarListItem listItem = (BarListItem)base.BuildMenuItem();
            listItem.MaxSubItemTextWidth = 300;
            listItem.ShowNumbers = true;
            AddItems(listItem);
            // From here on, every change of the selected open document reorders the shared
            // recent-files collection.
            StateManager.Instance.ApplicationStateManager.ExplorerState.AddToSelectedOpenDocumentChanged(
                new EventHandler<EventArgs>(CurrentExplorerStateManager_OnSelectedOpenDocumentChanged));

            return listItem;
        }

        private static void AddItems(BarListItem barItem)
        {
            // The list is cleared first so that repeated Update calls rebuild it rather than
            // append duplicates.
            barItem.Strings.Clear();

            foreach (var item in StateManager.Instance.ApplicationStateManager.ExplorerState.RecentlyOpenedFiles)
            {
                barItem.Strings.Add(item);
            }
        }

        /// <summary>
        /// When the selected document changes it could mark it at the to of the list of recently opened documents
        /// since it most likely has been touched. Checking to see if the item belongs in the list.  If so it is moved
        /// to the top. Done when the user clicks on the tab of a document or when a new document opens.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CurrentExplorerStateManager_OnSelectedOpenDocumentChanged(object sender, EventArgs e)
        {
            // Edits the shared collection in place. For example, with ["a.txt", "B.TXT", "c.txt"],
            // selecting b.txt removes "B.TXT" through a case-insensitive match and inserts "b.txt"
            // first, giving ["b.txt", "a.txt", "c.txt"].
            StringCollection fileList = StateManager.Instance.ApplicationStateManager.ExplorerState.RecentlyOpenedFiles;
            Document doc = StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView as Document;
            // Temporary documents and views that are not documents are not recorded, though the
            // trimming below still runs.
            if (doc != null && !doc.IsTemporary)
            {
                string localPath = doc.LocalPath;
                // The index advances only when nothing was removed, so duplicates that sit next to
                // each other are all dropped.
                for (int i = 0; i < fileList.Count;)
                {
                    string s = fileList[i];
                    if (localPath.Equals(s, StringComparison.OrdinalIgnoreCase))
                        fileList.RemoveAt(i);
                    else
                        i++;
                }

                fileList.Insert(0, localPath);
            }

            // A limit of zero or less turns trimming off; with a limit of 2, the example list
            // loses "c.txt".
            while (fileList.Count > GlobalStateManager.NumberOfRecentlyOpenedFiles && GlobalStateManager.NumberOfRecentlyOpenedFiles > 0)
            {
                fileList.RemoveAt(fileList.Count - 1);
            }

            Update();
        }

        protected override void BarItemListItemClick(object sender, ListItemClickEventArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");

            IApplicationStateManager _manager = StateManager.Instance.ApplicationStateManager;
            // Makes the explorer manager the selected one before opening, when another manager is
            // selected.
            if (_manager != null && _manager.ExplorerState.SelectedManager != _manager.ExplorerManager)
            {
                _manager.ExplorerState.SetSelectedObject(sender, _manager.ExplorerManager, true);
            }

            BarListItem item = (BarListItem)e.Item;
            // The clicked string is a full local path, and it is compared case-sensitively with
            // the paths of the open documents.
            string s = item.Strings[e.Index].ToString();
            
             bool foundItem = false;
            foreach (IExplorerView o in StateManager.Instance.ApplicationStateManager.ExplorerState.OpenItems)
            {
                Document doc = o as Document;
                if (doc != null && doc.LocalPath == s)
                {
                    foundItem = true;
                    CommandHandler.Execute(doc);
                }
            }

            // The path is not open yet, so it goes to the file-opening handler.
            if (foundItem == false)
            {
                _openSelectedCommandHandler.Execute(s);
            }
        }

        public override bool Update()
        {
            bool updated = false;
            BarListItem barItem = BarItem as BarListItem;
            if (barItem != null)
            {
                // Unlike MenuBase.Update, this never asks the handler; only DisableUI decides
                // whether the item is enabled.
                AddItems(barItem);

                updated = true;
                barItem.Enabled = StateManager.Instance.GlobalStateManager.DisableUI == false;
            }
            return updated;
        }
    }
}
