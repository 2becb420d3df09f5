/*
 * Builds the application's main menu bar on a DevExpress BarManager and keeps the menu definitions
 * so their state can be refreshed later. Initialize first fills an image list keyed by item name.
 * It then asks each MenuBase for its BarItem, links that item into a lazily created main bar,
 * attaches an icon when the item's Name has one, and registers the item with the bar manager. The
 * bar manager is held only while Initialize runs, so AddItemToService depends on being called
 * inside that window. UpdateMenuElements later calls Update on every stored definition in
 * registration order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;

namespace DORVERIO.Developer.Common.App.Services
{
    using DORVERIO.Developer.Common.App.Services.MenuItems;

    class MenuService : System.IDisposable
    {
        /// <summary>
        /// Menu definitions in the order they were registered; UpdateMenuElements walks this list.
        /// </summary>
        private List<MenuBase> _menuItems = new List<MenuBase>();
        /// <summary>
        /// Icons for known menu names, filled by PopulateImageList before any item is added.
        /// </summary>
        protected ImageCollection _imageList = new ImageCollection();
        /// <summary>
        /// Maps an item Name to the index of its icon in _imageList.
        /// </summary>
        protected System.Collections.Hashtable _menuNameToImageIndex = new System.Collections.Hashtable();

        /// <summary>
        /// Set only while Initialize runs and cleared before it returns; the BarManager itself
        /// belongs to the caller and is not disposed here.
        /// </summary>
        private BarManager _barManager;

        private Bar _bar;
        /// <summary>
        /// Created on first access and reused afterwards, so every link added in Initialize lands
        /// on the same bar that is then installed as the manager's main menu. It is docked at the
        /// top in row 0, column 0, wraps onto several lines, takes the whole row and has no drag
        /// border.
        /// </summary>
        protected Bar MainMenu
        {
            get
            {
                if (_bar == null)
                {
                    _bar = new Bar();                    
                    _bar.BarName = "MainMenu";
                    _bar.Text = "Main";
                    _bar.DockRow = 0;
                    _bar.DockCol = 0;
                    _bar.DockStyle = BarDockStyle.Top;
                    _bar.OptionsBar.MultiLine = true;
                    _bar.OptionsBar.UseWholeRow = true;
                    _bar.OptionsBar.DrawDragBorder = false;
                    
                }
                return _bar;
            }
        }

        internal bool Initialize(BarManager barManager, ICollection<MenuBase> menu)
        {
            // The image map must be complete before the loop, because AddItemToService looks up
            // each item's glyph as it is added.
            PopulateImageList();

            ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
            // BeginInit above and EndInit below batch the bar manager's changes; the field is set
            // here so AddItemToService can add items to its Items collection.
            _barManager = barManager;
            
            foreach (MenuBase element in menu)
            {
                // Each definition builds its own BarItem and receives this service.
                var item = element.MenuItem(this);
                var linkPersistInfo = new LinkPersistInfo(item, false);
                MainMenu.LinksPersistInfo.Add(linkPersistInfo);
                // Keeps the definition for later updates and registers the item with the bar
                // manager.
                AddItemToService(element, item);
            }

            // Installed after all links exist; customization is turned off so users cannot
            // rearrange the menu.
            _barManager.Bars.Add(MainMenu);
            _barManager.MainMenu = MainMenu;
            _barManager.AllowCustomization = false;

            // Released before EndInit; from here on AddItemToService has no bar manager to add to.
            _barManager = null;
                                                                        
            ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
            
            // Runs Update on every definition once so the new items start in a current state.
            UpdateMenuElements();
            return true;
        }

        /// <summary>
        /// Records the definition and adds its item to the bar manager, which requires _barManager
        /// to be set and so holds only inside Initialize. Hashtable's indexer returns null for a
        /// missing key, so an item whose Name is not in the map keeps whatever glyph it already
        /// has. For example, an item named "Save" gets the image at index 2, the index
        /// PopulateImageList stored under "Save".
        /// </summary>
        internal bool AddItemToService(MenuBase menuCreator, BarItem menuItem)
        {
            _menuItems.Add(menuCreator);

            if (_menuNameToImageIndex[menuItem.Name] != null)
            {
                menuItem.Glyph = _imageList.Images[(int)_menuNameToImageIndex[menuItem.Name]];
            }

            _barManager.Items.Add(menuItem);
            return true;
        }

        /// <summary>
        /// Lets each definition refresh its own item, in the order the definitions were added.
        /// </summary>
        public void UpdateMenuElements()
        {
            foreach (MenuBase element in _menuItems)
            {
                element.Update();
            }
        }

        /// <summary>
        /// Clears the images, then adds one bitmap per known menu name. Images.Add returns the
        /// index of the new image, which is stored under that name, so "NewFile" maps to 0,
        /// "OpenFile" to 1, and so on. Hashtable.Add throws on a key that is already present, so
        /// each name may appear only once here.
        /// </summary>
        private void PopulateImageList()
        {
            _imageList.Images.Clear();
            
            int i;
            // Each icon is fetched through ResourceService, converted to a Bitmap and appended;
            // the returned index goes into the next map entry.
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("new_document_16").ToBitmap());
            _menuNameToImageIndex.Add("NewFile", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("folder_open_16").ToBitmap());
            _menuNameToImageIndex.Add("OpenFile", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("save_16").ToBitmap());
            _menuNameToImageIndex.Add("Save", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("grid_b_16").ToBitmap());
            _menuNameToImageIndex.Add("OpenTable", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("print_16").ToBitmap());
            _menuNameToImageIndex.Add("Print", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("cancel_square16").ToBitmap());
            _menuNameToImageIndex.Add("Exit", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("AppScript").ToBitmap());
            _menuNameToImageIndex.Add("ProcessingMode", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("cut_clipboard_16").ToBitmap());
            _menuNameToImageIndex.Add("Cut", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("copy_clipboard_16").ToBitmap());
            _menuNameToImageIndex.Add("Copy",i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("paste_clipboard_16").ToBitmap());
            _menuNameToImageIndex.Add("Paste",i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("delete_x_16").ToBitmap());
            _menuNameToImageIndex.Add("Delete",i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("undo_16").ToBitmap());
            _menuNameToImageIndex.Add("Undo",i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("redo_16").ToBitmap());
            _menuNameToImageIndex.Add("Redo",i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("generator16").ToBitmap());
            _menuNameToImageIndex.Add("Preferences", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("about_16").ToBitmap());
            _menuNameToImageIndex.Add("About", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("zoomin_16").ToBitmap());
            _menuNameToImageIndex.Add("FontIncrease", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("zoomout_16").ToBitmap());
            _menuNameToImageIndex.Add("FontDecrease", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("word_wrap_b_16").ToBitmap());
            _menuNameToImageIndex.Add("ShowSpaces", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("numbering_16").ToBitmap());
            _menuNameToImageIndex.Add("ShowLineNumbers", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("import_16").ToBitmap());
            _menuNameToImageIndex.Add("ExportToCSV", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("imp_exp_html_16").ToBitmap());
            _menuNameToImageIndex.Add("ExportToHtml", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("imp_exp_excel_16").ToBitmap());
            _menuNameToImageIndex.Add("ExportToExcel", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("imp_exp_powerpoint_16").ToBitmap());
            _menuNameToImageIndex.Add("ExportToPowerPoint", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("imp_exp_xml_16").ToBitmap());
            _menuNameToImageIndex.Add("ViewAsXML", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("imp_exp_pdf_32").ToBitmap());
            _menuNameToImageIndex.Add("ExportToPDF", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("graph_bar_16_h").ToBitmap());
            _menuNameToImageIndex.Add("ChartHorizontalBar", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("graph_bar_16_h").ToBitmap());
            _menuNameToImageIndex.Add("ChartVerticalBar", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("graph_pie_16").ToBitmap());
            _menuNameToImageIndex.Add("ChartPie", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("statistics_16_h").ToBitmap());
            _menuNameToImageIndex.Add("ChartLine", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("graph_line_16_h").ToBitmap());
            _menuNameToImageIndex.Add("ChartArea", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("sms_new_16").ToBitmap());
            _menuNameToImageIndex.Add("Autosuggest", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("sms_edit_16").ToBitmap());
            _menuNameToImageIndex.Add("AutoComplete", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("statistics_16").ToBitmap());
            _menuNameToImageIndex.Add("ViewAsChart", i);
            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("next_square32").ToBitmap());
            _menuNameToImageIndex.Add("ExecuteJob", i);

            i = _imageList.Images.Add(ResourceService.Manager.GetIcon("Switch_view").ToBitmap());
            _menuNameToImageIndex.Add("JobSwitch", i);
        }

        private bool disposed_;

        /// <summary>
        /// disposed_ is set before any work so a second call does nothing. When disposing is false,
        /// as from the finalizer, managed members are left alone; otherwise the main bar and image
        /// list are disposed and dropped.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                disposed_ = true;
                if (disposing)
                {
                    if (_bar != null)
                    {
                        _bar.Dispose();
                        _bar = null;
                    }

                    if (_imageList != null)
                    {
                        _imageList.Dispose();
                        _imageList = null;
                    }
                }
            }
        }

        #region IDisposable members
        /// <summary>
        /// Disposes managed resources and tells the runtime the finalizer no longer needs to run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        
        #endregion
        /// <summary>
        /// Finalizer path: only marks the object disposed.
        /// </summary>
        ~MenuService()
        {
            Dispose(false);
        }
    }
}
