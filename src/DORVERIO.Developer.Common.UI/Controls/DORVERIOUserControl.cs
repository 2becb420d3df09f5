using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraNavBar;

namespace DORVERIO.Developer.Common.UI.Controls
{
    /// <summary>
    /// Summary description for DORVERIOUserControl.
    /// </summary>
    public class DORVERIOUserControl : UserControl
    {
        /// <summary>
        /// Constructs an DORVERIOUserControl.
        /// </summary>
        public DORVERIOUserControl()
        {
        }

        /// <summary>
        /// Gets or sets the font.
        /// </summary>
        public override System.Drawing.Font Font
        {
            get { return base.Font; }
            set
            {
               // Auto scaling is turned off first so that the font change does not also rescale
               // control sizes.
               RemoveAutoScale(this);
               base.Font = value;
               SetFont(this, value);
            }
        }

        /// <summary>
        /// Removes the auto scale feature.
        /// </summary>
        /// <param name="control"></param>
        public static void RemoveAutoScale(Control control)
        {
            if (control == null) throw new ArgumentNullException("control");
            control.AutoSize = false;
            ContainerControl containerControl = control as ContainerControl;
            if (containerControl != null)
            {
                containerControl.AutoScaleMode = AutoScaleMode.None;
                // Recursion only descends through ContainerControl children; the children of other
                // controls are left as they are.
                foreach (Control child in containerControl.Controls) RemoveAutoScale(child);
            }
        }        

        /// <summary>
        /// Determines if the control can auto scale for parent font changes.
        /// </summary>
        /// <param name="control">The user control from the parent.</param>
        /// <returns>True if the child can do it's own thing.</returns>
        public static bool AutoSetChildFonts(Control control)
        {
            // These controls set their own children's fonts, so the recursion stops at them.
            return control is DORVERIOUserControl || control is DORVERIO.Developer.Common.UI.Interfaces.IResultCustomizationBarView;
        }

        /// <summary>
        /// Sets the Font.
        /// </summary>
        /// <param name="baseControl">The parent control of a form.</param>
        /// <param name="font">The font to set for each control.</param>
        public static void SetFont(Control baseControl, Font font)
        {
            // Navigation bar group containers are not in Controls, so they are walked separately.
            VallenoNavigationBar vallenoNavigationBar = baseControl as VallenoNavigationBar;
            if (vallenoNavigationBar != null)
            {
                foreach (NavBarGroup group in vallenoNavigationBar.Groups)
                {
                    if (group.ControlContainer != null) SetChildFonts(group.ControlContainer, font);
                }
            }
            SetChildFonts(baseControl, font);
            // Dock panel content lives in ControlContainer. Every panel of the same DockManager is
            // also updated, including this one.
            DockPanel dockPanel = baseControl as DockPanel;
            if (dockPanel != null)
            {
                if (dockPanel.ControlContainer != null)
                {
                    foreach (Control child in dockPanel.ControlContainer.Controls)
                    {
                        RemoveAutoScale(child);
                        child.Font = font;
                        if (!AutoSetChildFonts(child)) SetChildFonts(child, font);
                    }
                }
                if (dockPanel.DockManager != null)
                {
                    foreach (DockPanel childPanel in dockPanel.DockManager.Panels)
                    {
                        if (childPanel.ControlContainer != null)
                        {
                            foreach (Control child in childPanel.ControlContainer.Controls)
                            {
                                RemoveAutoScale(child);
                                child.Font = font;
                                if (!AutoSetChildFonts(child)) SetChildFonts(child, font);
                            }
                        }
                    }
                }                
            }
            // These header and dropdown fonts are held in appearance objects, not in Control.Font,
            // so they are set explicitly.
            XtraTabControl xtraTabControl = baseControl as XtraTabControl;
            if (xtraTabControl != null) xtraTabControl.AppearancePage.Header.Font = font;
            DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit = baseControl as DevExpress.XtraEditors.ComboBoxEdit;
            if (comboBoxEdit != null)
            {
                comboBoxEdit.Properties.AppearanceDropDown.Font = font;
            }
            DevExpress.XtraEditors.PopupContainerControl pce = baseControl as DevExpress.XtraEditors.PopupContainerControl;
            if (pce != null)
            {
                pce.PopupContainerProperties.AppearanceDropDown.Font = font;
            }
        }

        /// <summary>
        /// Sets the Font on all of the child controls of a parent control.
        /// </summary>
        /// <param name="parent">The parent to check for any child controls.</param>
        /// <param name="font">The font to set for any child control.</param>
        public static void SetChildFonts(Control parent, Font font)
        {
            if (parent == null) throw new ArgumentNullException("parent");
            // These two named controls keep their own fonts; their children are not touched.
            if (parent.Name == "LogDisplay" || parent.Name == "JobNavigator")
                return;
            if (parent.Controls != null)
            {
                foreach (Control child in parent.Controls)
                {
                    RemoveAutoScale(child);
                    child.Font = font;
                    // SetFont and SetChildFonts call each other, so the depth follows the depth of
                    // the control tree.
                    if (!AutoSetChildFonts(child)) SetFont(child, font);
                }
            }
        }
    }
}
