/*
 * Builds DevExpress toolbars from a collection of root toolbar descriptions, gives their items
 * glyphs from two icon collections (small and 24x24), and keeps each item's enabled, checked and
 * pressed state in step with the item's command handler. InitializeToolBars must run first: it
 * stores the BarManager, fills the icon collections, registers every item and bar, and then calls
 * RefreshToolBarLook and CreateSeparators. UpdateToolStripElements and RefreshToolBarLook both
 * walk the same registered item list and read a BarItemData from each item's Tag. Toolbar
 * visibility and dock position flow both ways between the bars and
 * GlobalStateManager.ToolBarState: RefreshToolBarLook applies the saved state to the bars, and
 * bar_DockChanged writes the bars' state back.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.Properties;
using DORVERIO.Developer.Common.App.Services.ToolBarItems;
using DORVERIO.Developer.Common.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace DORVERIO.Developer.Common.App.Services
{
    public class ToolBarService : IDisposable
    {
        #region Private members
        /// <summary>
        /// Maps each toolbar group to the Bar built for it, so toggling, refreshing and dock
        /// handling can find a bar by its EToolBar key. Adding the same group twice throws, because
        /// Dictionary.Add rejects duplicate keys.
        /// </summary>
        Dictionary<EToolBar, Bar> _bars = new Dictionary<EToolBar, Bar>();
        /// <summary>
        /// Every item registered through AddItemToService, in registration order; both refresh
        /// methods iterate this list.
        /// </summary>
        List<BarItem> _toolBarItems = new List<BarItem>();
        /// <summary>
        /// Stays null until PopulateImageList runs, which is how InitializeToolBars knows whether
        /// the icons still have to be loaded.
        /// </summary>
        DevExpress.Utils.ImageCollection _imageList;
        DevExpress.Utils.ImageCollection _imageListBig = new DevExpress.Utils.ImageCollection();
        /// <summary>
        /// Item name to index in _imageList; _bigImages does the same for _imageListBig. A missing
        /// name makes the Hashtable indexer return null, and that null is what the glyph code tests
        /// before it casts to int.
        /// </summary>
        Hashtable _images = new Hashtable();
        Hashtable _bigImages = new Hashtable();
        /// <summary>
        /// Link caption to the item's StartNewGroup flag, filled in InitializeToolBars and read by
        /// CreateSeparators to set BeginGroup.
        /// </summary>
        Hashtable _groupStarters = new Hashtable();
        /// <summary>
        /// Supplied by InitializeToolBars and not disposed by this class.
        /// </summary>
        BarManager _barManager;
        bool disposed_;
        #endregion

        /// <summary>
        /// Registers the toolbars and items with the manager in one init block. Each entry of
        /// toolbarItems is cast to RootToolBar by the foreach, so any other ToolBarItemBase in the
        /// collection throws InvalidCastException.
        /// </summary>
        internal void InitializeToolBars(BarManager barManager, ICollection<ToolBarItemBase> toolbarItems)
        {
            barManager.BeginInit();
            _barManager = barManager;
            // Icons must be loaded before any item is registered, because AddItemToService looks
            // up the glyph index by item name at that moment.
            if (_imageList == null)
                PopulateImageList();
            foreach (RootToolBar root in toolbarItems)
            {
                Bar bar = root.ToolBar();

                foreach (ToolBarItemBase control in root.BarItems)
                {
                    BarItem barItem = control.ToolBarItem(this);
                    var link = bar.AddItem(barItem);
                    // Hashtable.Add throws ArgumentException if two links, on any bar, share a
                    // caption, so captions must be unique across all registered items.
                    this._groupStarters.Add(link.Caption, control.StartNewGroup);
                    this.AddItemToService(barItem);
                }
                // Wired before the bar joins the manager, so any later dock change reaches
                // bar_DockChanged.
                bar.DockChanged += new EventHandler(this.bar_DockChanged);
                this._bars.Add(root.ToolBarGroup, bar);
                this._barManager.Bars.Add(bar);
            }
            // RefreshToolBarLook and CreateSeparators run only after EndInit, so they see the
            // finished bars and links.
            barManager.EndInit();
            this.RefreshToolBarLook();
            this.CreateSeparators();
        }
        /// <summary>
        /// Looks up each link in every bar of the manager by caption and copies its StartNewGroup
        /// flag into BeginGroup; a caption that is not in _groupStarters is left unchanged. It
        /// needs _barManager to be set by InitializeToolBars first.
        /// </summary>
        public void CreateSeparators()
        {
            // Makes sure the ItemLinks collections are populated before they are walked.
            _barManager.ForceLinkCreate();
            foreach (Bar bar in this._barManager.Bars)
            {
                foreach (BarItemLink link in bar.ItemLinks)
                {
                    // The Hashtable returns null for an unknown caption, so the null check guards
                    // the unboxing cast on the next line.
                    if (this._groupStarters[link.Caption] != null)
                    {
                        link.BeginGroup = (bool)this._groupStarters[link.Caption];
                    }
                }
            }
        }

        #region Public methods
        public BarManager getBarManager()
        {
            return this._barManager;
        }
        public List<BarItem> getToolbarItems()
        {
            return this._toolBarItems;
        }
        /// <summary>
        /// Adds the item to the service list and to the manager, and gives it a glyph. It always
        /// returns true.
        /// </summary>
        internal bool AddItemToService(BarItem toolBarItem)
        {
            this._toolBarItems.Add(toolBarItem);
            var bItem = toolBarItem as BarCheckItem;
            // Check items get no glyph here; buttons take the 24x24 icon when large icons are on
            // and a big index exists, and otherwise fall back to the small icon if one is
            // registered. For example, with LargeIcons set and a name found only in _images, the
            // small glyph is used.
            if (bItem == null)
            { //no glyph for check items
                if (GlobalStateManager.LargeIcons && this._bigImages[toolBarItem.Name] != null)
                    toolBarItem.Glyph = this._imageListBig.Images[(int)this._bigImages[toolBarItem.Name]];
                else if (this._images[toolBarItem.Name] != null) toolBarItem.Glyph = this._imageList.Images[(int)this._images[toolBarItem.Name]];
            }
            this._barManager.Items.Add(toolBarItem);
            return true;
        }

        /// <summary>
        /// Re-evaluates every registered item from its command handler. Each Tag must be a
        /// BarItemData: a null Tag throws NullReferenceException on data.CommandHandler, and any
        /// other type throws InvalidCastException.
        /// </summary>
        public void UpdateToolStripElements()
        {
            foreach (BarItem control in this._toolBarItems)
            {
                BarItemData data = (BarItemData)control.Tag;
                if (data.CommandHandler != null)
                {
                    var barcheck = control as BarCheckItem;
                    if (barcheck != null)
                    {
                        barcheck.Checked = data.CommandHandler.GetIsChecked(barcheck);
                        // A true DisableUI turns every item off, whatever the handler reports,
                        // because it is tested first in the condition.
                        barcheck.Enabled = !StateManager.Instance.GlobalStateManager.DisableUI && data.CommandHandler.GetIsEnabled(barcheck);
                    }
                    else
                    {
                        // Any item with a handler that is not a BarCheckItem must be a
                        // BarButtonItem, or this cast throws.
                        var button = (BarButtonItem)control;
                        button.Enabled = !StateManager.Instance.GlobalStateManager.DisableUI && data.CommandHandler.GetIsEnabled(button);
                        button.Down = data.CommandHandler.GetIsDown(button);
                    }
                }
                else control.Enabled = !StateManager.Instance.GlobalStateManager.DisableUI;
            }
        }


        /// <summary>
        /// Applies the current text and icon-size preferences and the saved toolbar layout inside
        /// one BeginUpdate/EndUpdate pair, so the bars are redrawn once. Both calls are skipped
        /// when no manager has been set, and the item loop still runs.
        /// </summary>
        public void RefreshToolBarLook()
        {
            if (this._barManager != null)
            {
                this._barManager.BeginUpdate();
            }
            // Read once before the loop so every item uses the same preference values.
            bool toolBarText = GlobalStateManager.ToolBarText;
            bool largeIcons = GlobalStateManager.LargeIcons;
            foreach (BarItem control in this._toolBarItems)
            {
                BarItemData data = (BarItemData)control.Tag;
                // Only items with a command handler are touched. Check items get just their
                // checked state, while buttons also get their enabled state, paint style and
                // glyph.
                if (data.CommandHandler != null)
                {
                    var barcheck = control as BarCheckItem;
                    if (barcheck != null)
                    {
                        barcheck.Checked = data.CommandHandler.GetIsChecked(barcheck);
                    }
                    else
                    {
                        var button = (BarButtonItem)control;
                        button.Enabled = !StateManager.Instance.GlobalStateManager.DisableUI && data.CommandHandler.GetIsEnabled(button);
                        // CaptionGlyph shows the caption next to the icon; Standard lets the
                        // manager decide.
                        if (toolBarText) control.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                        else control.PaintStyle = BarItemPaintStyle.Standard;
                        if (largeIcons)
                        {
                            // When no big icon is registered for the name, the button keeps
                            // whatever glyph it had; here there is no fallback to the small list
                            // as there is in AddItemToService.
                            if (this._bigImages[control.Name] != null)
                            {
                                control.Glyph = this._imageListBig.Images[(int)this._bigImages[control.Name]];
                            }

                        }
                        else
                        {
                            if (this._images[control.Name] != null)
                            {
                                control.Glyph = this._imageList.Images[(int)this._images[control.Name]];
                            }
                        }
                    }
                }
            }
            // Only groups present in both the saved state and _bars are applied; saved entries for
            // toolbars that were never built are ignored.
            foreach (EToolBar t in GlobalStateManager.ToolBarState.Keys)
            {
                if (this._bars.ContainsKey(t))
                {
                    this._bars[t].Visible = GlobalStateManager.ToolBarState[t].Visible;
                    this._bars[t].DockCol = GlobalStateManager.ToolBarState[t].Column;
                    this._bars[t].DockRow = GlobalStateManager.ToolBarState[t].Row;
                    this._bars[t].Offset = GlobalStateManager.ToolBarState[t].Offset;
                }
            }
            if (this._barManager != null)
            {
                this._barManager.EndUpdate();
            }
        }

        /// <summary>
        /// Flips the bar's visibility and records the new value in the saved state. It throws
        /// KeyNotFoundException if the group is missing from _bars or from ToolBarState.
        /// </summary>
        public void ToggleToolBar(EToolBar toolBar)
        {
            this._bars[toolBar].Visible = !this._bars[toolBar].Visible;
            GlobalStateManager.ToolBarState[toolBar].Visible = this._bars[toolBar].Visible;
        }
        #endregion

        #region Private methods
        #region Event handlers
        /// <summary>
        /// Runs whenever any registered bar is docked, undocked or moved, and writes the current
        /// layout of every known bar back into GlobalStateManager.ToolBarState.
        /// </summary>
        void bar_DockChanged(object sender, EventArgs e)
        {
            Bar b = sender as Bar;
            if (b != null && this._bars.ContainsValue(b))
            {
                // Zero marks "not found"; a group whose enum value is 0 therefore also looks not
                // found, so its dock changes skip the state save below.
                EToolBar thisToolBarState = 0;
                foreach (EToolBar t in this._bars.Keys)
                {
                    if (this._bars[t] == b)
                    {
                        thisToolBarState = t;
                        break;
                    }

                }
                // The first bar in the manager is pinned to dock row 0. It is moved back and
                // re-applied whenever a dock change has shifted it.
                if (this._barManager.Bars[0].DockRow != 0)
                {
                    this._barManager.Bars[0].DockRow = 0;
                    this._barManager.Bars[0].ApplyDockRowCol();
                }
                // Every bar known to the service and present in the saved state is snapshotted,
                // not only the bar that raised the event.
                if (thisToolBarState != 0)
                {
                    foreach (EToolBar t in GlobalStateManager.ToolBarState.Keys)
                    {
                        if (this._bars.ContainsKey(t))
                        {
                            GlobalStateManager.ToolBarState[t].Visible = this._bars[t].Visible;
                            GlobalStateManager.ToolBarState[t].Column = this._bars[t].DockCol;
                            GlobalStateManager.ToolBarState[t].Row = this._bars[t].DockRow;
                            // The offset is stored only for a bar in column 0. A bar in any other
                            // column has its offset reset to 0 inside an update block, and its
                            // saved Offset keeps the previous value.
                            if (this._bars[t].DockCol == 0)
                            {
                                GlobalStateManager.ToolBarState[t].Offset = this._bars[t].Offset;
                            }
                            else if (this._barManager != null)
                            {
                                this._barManager.BeginUpdate();
                                this._bars[t].Offset = 0;
                                this._barManager.EndUpdate();
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Help methods

        /// <summary>
        ///  Initializes the image collections    
        /// 
        ///  Please note: This has not been optomised! If an image is required for small & large images 2 copies of the resource must be loaded.
        /// </summary>
        private void PopulateImageList()
        {
            // Each small entry appends a bitmap and stores its returned index under the item name,
            // so an item's Name must match these keys exactly to get an icon. Hashtable.Add throws
            // if a key is repeated.
            if (this._imageList == null)
            {

                this._imageList = new global::DevExpress.Utils.ImageCollection();

                int index;

                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("new_document_16").ToBitmap()); _images.Add("NewFile", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("new_document_16").ToBitmap()); _images.Add("Job", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("new_document_16").ToBitmap()); _images.Add("Variable", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("stop_16").ToBitmap()); _images.Add("Close", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("folder_open_16").ToBitmap()); _images.Add("OpenFile", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("grid_b_16").ToBitmap()); _images.Add("Open Table", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("cut_clipboard_16").ToBitmap()); _images.Add("Cut", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("copy_clipboard_16").ToBitmap()); _images.Add("Copy", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("paste_clipboard_16").ToBitmap()); _images.Add("Paste", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("delete_x_16").ToBitmap()); _images.Add("Delete", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("save_16").ToBitmap()); _images.Add("Save", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("up_folder_16").ToBitmap()); _images.Add("Upload", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("zoomin_16").ToBitmap()); _images.Add("FontIncrease", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("zoomout_16").ToBitmap()); _images.Add("FontDecrease", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("print_16").ToBitmap()); _images.Add("Print", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("undo_16").ToBitmap()); _images.Add("Undo", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("redo_16").ToBitmap()); _images.Add("Redo", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("word_wrap_b_16").ToBitmap()); _images.Add("ShowSpaces", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("numbering_16").ToBitmap()); _images.Add("ShowLineNumbers", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("Switch_view").ToBitmap()); _images.Add("JobSwitch", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("next_square32").ToBitmap()); _images.Add("ExecuteJob", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("tick_16").ToBitmap()); _images.Add("HighlightText", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("tick_16").ToBitmap()); _images.Add("HighlightVariable", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("tick_16").ToBitmap()); _images.Add("HighlightJob", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("tick_16").ToBitmap()); _images.Add("HighlightNone", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("sms_new_16").ToBitmap()); _images.Add("Autosuggest", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("sms_edit_16").ToBitmap()); _images.Add("AutoComplete", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("tick_16").ToBitmap()); _images.Add("ViewAs", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("tick_16").ToBitmap()); _images.Add("ChartArea", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("tick_16").ToBitmap()); _images.Add("ChartLine", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("tick_16").ToBitmap()); _images.Add("ChartPie", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("tick_16").ToBitmap()); _images.Add("ChartHorizontalBar", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("tick_16").ToBitmap()); _images.Add("ChartVerticalBar", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("tick_16").ToBitmap()); _images.Add("ViewAsTable", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("imp_exp_xml_16").ToBitmap()); _images.Add("ViewAsXML", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("import_16").ToBitmap()); _images.Add("ExportToCSV", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("imp_exp_html_16").ToBitmap()); _images.Add("ExportToHtml", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("imp_exp_excel_16").ToBitmap()); _images.Add("ExportToExcel", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("imp_exp_powerpoint_16").ToBitmap()); _images.Add("ExportToPowerPoint", index);
                index = _imageList.Images.Add(ResourceService.Manager.GetIcon("imp_exp_pdf_32").ToBitmap()); _images.Add("ExportToPDF", index);

                // The big collection is created anew with a 24x24 image size, and the big icons
                // are indexed separately under their own keys in _bigImages.
                this._imageListBig = new global::DevExpress.Utils.ImageCollection();
                this._imageListBig.ImageSize = new Size(24, 24);

                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("new_document_24").ToBitmap()); _bigImages.Add("NewFile", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("new_document_24").ToBitmap()); _bigImages.Add("Job", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("new_document_24").ToBitmap()); _bigImages.Add("Variable", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("stop_24").ToBitmap()); _bigImages.Add("CloseFile", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("folder_open_24").ToBitmap()); _bigImages.Add("OpenFile", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("grid_b_24").ToBitmap()); _bigImages.Add("Open Table", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("cut_clipboard_24").ToBitmap()); _bigImages.Add("Cut", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("copy_clipboard_24").ToBitmap()); _bigImages.Add("Copy", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("paste_clipboard_24").ToBitmap()); _bigImages.Add("Paste", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("delete_x_24").ToBitmap()); _bigImages.Add("Delete", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("save_24").ToBitmap()); _bigImages.Add("Save", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("up_folder_24").ToBitmap()); _bigImages.Add("Upload", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("zoomin_24").ToBitmap()); _bigImages.Add("FontIncrease", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("zoomout_24").ToBitmap()); _bigImages.Add("FontDecrease", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("print_24").ToBitmap()); _bigImages.Add("Print", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("undo_24").ToBitmap()); _bigImages.Add("Undo", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("redo_24").ToBitmap()); _bigImages.Add("Redo", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("word_wrap_b_24").ToBitmap()); _bigImages.Add("ShowSpaces", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("numbering_24").ToBitmap()); _bigImages.Add("ShowLineNumbers", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("Switch_view").ToBitmap()); _bigImages.Add("JobSwitch", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("next_square32").ToBitmap()); _bigImages.Add("ExecuteJob", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("tick_24").ToBitmap()); _bigImages.Add("HighlightText", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("tick_24").ToBitmap()); _bigImages.Add("HighlightVariable", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("tick_24").ToBitmap()); _bigImages.Add("HighlightJob", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("tick_24").ToBitmap()); _bigImages.Add("HighlightNone", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("sms_new_24").ToBitmap()); _bigImages.Add("Autosuggest", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("sms_edit_24").ToBitmap()); _bigImages.Add("AutoComplete", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("tick_24").ToBitmap()); _bigImages.Add("ViewAs", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("tick_24").ToBitmap()); _bigImages.Add("ChartArea", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("tick_24").ToBitmap()); _bigImages.Add("ChartLine", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("tick_24").ToBitmap()); _bigImages.Add("ChartPie", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("tick_24").ToBitmap()); _bigImages.Add("ChartHorizontalBar", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("tick_24").ToBitmap()); _bigImages.Add("ChartVerticalBar", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("tick_24").ToBitmap()); _bigImages.Add("ViewAsTable", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("imp_exp_xml_24").ToBitmap()); _bigImages.Add("ViewAsXML", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("import_24").ToBitmap()); _bigImages.Add("ExportToCSV", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("imp_exp_html_24").ToBitmap()); _bigImages.Add("ExportToHtml", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("imp_exp_powerpoint_24").ToBitmap()); _bigImages.Add("ExportToPowerPoint", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("imp_exp_excel_24").ToBitmap()); _bigImages.Add("ExportToExcel", index);
                index = _imageListBig.Images.Add(ResourceService.Manager.GetIcon("imp_exp_pdf_32").ToBitmap()); _bigImages.Add("ExportToPDF", index);

            }
        }
        #endregion
        #endregion

        #region Dispose

        // Use C# destructor syntax for finalization code.
        /// <summary>
        /// This destructor will run only if the Dispose method
        /// does not get called.
        /// </summary>
        ~ToolBarService()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        /// <summary>
        /// Releases the managed resources held by this instance
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        private void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing after the first, and it is set
            // before any cleanup runs.
            if (!this.disposed_)
            {
                this.disposed_ = true;
                // Only an explicit Dispose releases the two icon collections; the finalizer path
                // just sets the flag. The bars and the BarManager are left to their owner.
                if (disposing)
                {
                    // The idea here is that Dispose(Boolean) knows whether it is 
                    // being called to do explicit cleanup (the Boolean is true) 
                    // versus being called due to a garbage collection (the Boolean 
                    // is false). This distinction is useful because, when being 
                    // disposed explicitly, the Dispose(Boolean) method can safely 
                    // execute code using reference type fields that refer to other 
                    // objects knowing for sure that these other objects have not been 
                    // finalized or disposed of yet. When the Boolean is false, 
                    // the Dispose(Boolean) method should not execute code that 
                    // refer to reference type fields because those objects may 
                    // have already been finalized."


                    if (this._imageList != null)
                    {
                        this._imageList.Dispose();
                        this._imageList = null;
                    }

                    if (this._imageListBig != null)
                    {
                        this._imageListBig.Dispose();
                        this._imageListBig = null;
                    }

                }

            }
        }

        /// <remarks>
        /// Implemented from the IDisposable interface to provide a mechanism for releasing unmanaged and managed resources
        /// </remarks>
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(Boolean) above.
            Dispose(true);
            // Dispose(true) has already done the cleanup, so the finalizer is suppressed and will
            // not call Dispose(false) later.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
