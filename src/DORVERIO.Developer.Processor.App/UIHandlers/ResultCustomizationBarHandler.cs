/*
 * Drives the result customization bar. It lists display types as labeled tag items, maps the open
 * result's view type back to one of them, and applies chart, table, general or whole-template
 * changes chosen in dialogs. Initialize subscribes to explorer selection so the view updates its
 * display type on each selection. Every dialog edit takes the same path: the dialog returns
 * settings and an apply style, GetListOfApplicableResults picks the target results, an Update or
 * Set method writes the settings into each template and view type, and DocumentTabViewRefresh
 * exports and redraws the active tab.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Forms.Helpers;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Processor.UI.Interfaces.Controls;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Processor.App.CommandHandlers;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Common.UI.Forms;

namespace DORVERIO.Developer.Processor.App.UIHandlers
{
    public class ResultCustomizationBarHandler : IResultCustomizationBarHandler
    { 
        /// <summary>
        /// Set through View. OnObjectSelected skips updates while it is null, but
        /// CurrentlySelectedChartType needs it set whenever a result is open.
        /// </summary>
        private IResultCustomizationBarView _view;
        /// <summary>
        /// The six tag items are created once per handler, so DisplayTypeList and
        /// CurrentlySelectedChartType hand out the same instances and selection comparisons can
        /// match them.
        /// </summary>
        private readonly StringTagItem<EChartType> _chartHorizontalBar = new StringTagItem<EChartType>(ResourceService.GetMenuText(ETextResource.ChartHorizontalBar), EChartType.HorizontalBar);
        private readonly StringTagItem<EChartType> _chartVerticalBar = new StringTagItem<EChartType>(ResourceService.GetMenuText(ETextResource.ChartVerticalBar), EChartType.VerticalBar);
        private readonly StringTagItem<EChartType> _chartLine = new StringTagItem<EChartType>(ResourceService.GetMenuText(ETextResource.ChartLine), EChartType.Line);
        private readonly StringTagItem<EChartType> _chartPie = new StringTagItem<EChartType>(ResourceService.GetMenuText(ETextResource.ChartPie), EChartType.Pie);
        private readonly StringTagItem<EChartType> _chartArea = new StringTagItem<EChartType>(ResourceService.GetMenuText(ETextResource.ChartArea), EChartType.Area);
        private readonly StringTagItem<EDocumentViewType> _table = new StringTagItem<EDocumentViewType>(ResourceService.GetMenuText(ETextResource.Table), EDocumentViewType.Table);
        
        #region IResultCustomizationBarHandler implementation

        public void Initialize() {
            // Registers OnObjectSelected so that each explorer selection makes the view refresh
            // its display type.
            StateManager.Instance.ApplicationStateManager.ExplorerState.AddToObjectSelected(OnObjectSelected);
        }

        private void OnObjectSelected(object sender, System.EventArgs e) {
            if (_view != null) {
                _view.UpdateDisplayType();
            }
        }

        public ICollection DisplayTypeList {
            // A new list is built on each read, but it always holds the same six item instances,
            // with the table item first.
            get { return new List<object>(new object[] { _table, _chartArea, _chartHorizontalBar, _chartLine, _chartPie, _chartVerticalBar }); }
        }

        public object CurrentlySelectedChartType {
            get {
                object chartType = null;
                IDiamondResult result = DiamondResult;
                if (result != null) {
                    // Under Chart, only horizontal and vertical bars map back to an item; any
                    // other chart type gives null, and so do Web and any unlisted view type.
                    switch (result.DocumentViewType) {
                        case EDocumentViewType.Table:
                            chartType = _table;
                            break;
                        case EDocumentViewType.Chart:
                            if (result.Template.DefaultChartType == EChartType.HorizontalBar) {
                                chartType = _chartHorizontalBar;
                            } else if (result.Template.DefaultChartType == EChartType.VerticalBar) {
                                chartType = _chartVerticalBar;
                            }
                            break;
                        case EDocumentViewType.Line:
                            chartType = _chartLine;
                            break;
                        case EDocumentViewType.Pie:
                            chartType = _chartPie;
                            break;
                        case EDocumentViewType.Area:
                            chartType = _chartArea;
                            break;
                    }
                    // Reading this property also shows or hides the bar: it is hidden for web
                    // results and shown again for all others.
                    if (result.DocumentViewType == EDocumentViewType.Web) {
                        _view.Visible = false;
                    } else if (!_view.Visible) {
                        _view.Visible = true;
                    }
                }
                return chartType;
            }
        }

        public IResultCustomizationBarView View {
            get { return _view; }
            set { _view = value; }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Reads the currently open view, not the selected node; it returns null when the state
        /// manager is not ready or the open view is not a diamond result.
        /// </summary>
        private static IDiamondResult DiamondResult {
            get {
                IDiamondResult result = null;
                if (StateManager.Instance != null && StateManager.Instance.ApplicationStateManager != null) {
                    result = StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView as IDiamondResult;
                }
                return result;
            }
        }

        #endregion

        #region IResultCustomizationBarHandler implementation

        /// <summary>
        /// Chart items run ShowChartCommandHandler with their tagged chart type, the table item
        /// runs the table command, and any other object is ignored.
        /// </summary>
        public void ChangeDisplayType(object item) {
            StringTagItem<EChartType> eChartType = item as StringTagItem<EChartType>;
            if (eChartType != null) {
                new ShowChartCommandHandler(eChartType.Tag).Execute();
            } else {
                StringTagItem<EDocumentViewType> eViewType = item as StringTagItem<EDocumentViewType>;
                if (eViewType != null) {
                    new ViewAsTableCommandHandler().Execute();
                }
            }
        }

        /// <summary>
        /// Chart items open the chart dialog and the table item the table dialog; when the dialog
        /// step yields null settings, no result is changed and nothing is refreshed.
        /// </summary>
        public void ShowCustomizeDisplayDialog(object item) {
            StringTagItem<EChartType> eChartType = item as StringTagItem<EChartType>;
            EApplyStyle style;

            if (eChartType != null)
            {
                IChartTemplateSettings settings = ShowCustomizeChartDialog(out style);
                if (settings != null) {
                    // For example, with SameType and an open vertical-bar result, only sibling
                    // charts whose chart type is also vertical bar are updated.
                    UpdateChartSettings(settings, GetListOfApplicableResults(style));
                    DocumentTabViewRefresh(); 
                }
            }
            else 
            {
                StringTagItem<EDocumentViewType> eViewType = item as StringTagItem<EDocumentViewType>;
                if (eViewType != null) {
                    ITableTemplateSettings settings = ShowCustomizeTableDialog(out style);
                    if (settings != null) {
                        UpdateTableSettings(settings, GetListOfApplicableResults(style));
                        DocumentTabViewRefresh();
                    }
                }
            }
        }

        public void ShowCustomizeGeneralSettingsDialog() {
            // DiamondResult is read again on every access, so each use reflects whichever view is
            // open at that moment.
            if (DiamondResult != null) {
                ShowCustomizeGeneralSettingCommandHandler handler = new ShowCustomizeGeneralSettingCommandHandler();
                handler.Execute(DiamondResult.Template);
                IGeneralTemplateSettings generalTemplateSettings = handler.GeneralTemplateSettings;
                if (generalTemplateSettings != null) {
                    IList<IDiamondResult> resultList = GetListOfApplicableResults(handler.ApplyStyle);
                    // When no result qualifies, nothing is updated and no refresh is triggered.
                    if (resultList.Count > 0) {
                        UpdateGeneralSettings(generalTemplateSettings, resultList);
                        DocumentTabViewRefresh();
                    }
                }  
            }
        }

        public void ShowSelectTemplateDialog() {
            if (DiamondResult != null) {
                ShowSelectTemplateCommandHandler handler = new ShowSelectTemplateCommandHandler();
                handler.Execute();
                ITemplate template = handler.Template;
                if (template != null) {
                    IList<IDiamondResult> resultList = GetListOfApplicableResults(handler.ApplyStyle);
                    if (resultList.Count > 0) {
                        SetTemplates(template, resultList);
                        DocumentTabViewRefresh();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// SelectedOnly yields at most the open result, while All and SameType take results from
        /// the open result's parent manager. Results without a template are always skipped, and any
        /// other style returns an empty list.
        /// </summary>
        private static IList<IDiamondResult> GetListOfApplicableResults(EApplyStyle applyStyle) {
            List<IDiamondResult> resultList = new List<IDiamondResult>();
            IDiamondResult result = DiamondResult;

            if(applyStyle == EApplyStyle.SelectedOnly) {
                if(result != null && result.Template != null) {
                    resultList.Add(result);
                }
            } else if(applyStyle == EApplyStyle.All) {
                // All includes every sibling that has a template, whatever its display type.
                var parent = result.ParentCollection as IDiamondResultManager;
                foreach (IDiamondResult res in parent.Children) {
                    if (res != null && res.Template != null) resultList.Add(res);
                }
            }
            else if (applyStyle == EApplyStyle.SameType)
            {
                if (result != null && result.Template != null)
                {
                    var parent = result.ParentCollection as IDiamondResultManager;
                    foreach (IDiamondResult res in parent.Children)
                    {
                        if (res != null && res.Template != null && res.Template.DefaultDisplayType == result.Template.DefaultDisplayType)
                        {
                            // Charts must also match the chart type, while for tables a matching
                            // display type is enough; for example, an open pie chart gathers
                            // sibling pie charts but not line charts.
                            if((res.Template.DefaultDisplayType == ExportDisplayType.Chart && res.Template.DefaultChartType == result.Template.DefaultChartType) || (result.Template.DefaultDisplayType == ExportDisplayType.Table))
                            {
                                resultList.Add(res);
                            }
                        }
                    }
                }
        	}
            return resultList;
        }

        private static void SetTemplates(ITemplate template, IList<IDiamondResult> resultList) {
            foreach (IDiamondResult res in resultList) {
                if (res != null && res.Template != null) {
                    res.Template.SetTemplateSettings(template);
                    // Open results are flagged so their view rebuilds the next time they are
                    // selected.
                    if (res.IsOpen) res.MustRefreshOnNextSelect = true;
                    // The view type follows the new template's display type, and switching to
                    // table also registers the result with the export service. Any other display
                    // type leaves the view type as it was.
                    if (template.DefaultDisplayType == ExportDisplayType.Chart) {
                        res.Template.SetDefaultDisplayType(ExportDisplayType.Chart);
                        res.DocumentViewType = ConvertChartTypeToDoucmentViewType(res.Template.DefaultChartType);
                    } else if (template.DefaultDisplayType == ExportDisplayType.Table) {
                        ExportService.Instance.ExportToNvision.AddResult(StateManager.Instance, res);
                        res.Template.SetDefaultDisplayType(ExportDisplayType.Table);
                        res.DocumentViewType = EDocumentViewType.Table;
                    }
                }
            }
        }

        private static void UpdateGeneralSettings(IGeneralTemplateSettings settings, IEnumerable<IDiamondResult> resultList) {
            foreach (IDiamondResult res in resultList) {
                if (res != null && res.Template != null) {
                    res.Template.SetGeneralSettings(settings);
                    if (res.IsOpen) res.MustRefreshOnNextSelect = true;
                    // This uses the same switch as SetTemplates, but keyed on the display type
                    // held in the general settings.
                    if (settings.DefaultDisplayType == ExportDisplayType.Chart) {
                        res.Template.SetDefaultDisplayType(ExportDisplayType.Chart);
                        res.DocumentViewType = ConvertChartTypeToDoucmentViewType(res.Template.DefaultChartType);
                    } else if (settings.DefaultDisplayType == ExportDisplayType.Table) {
                        ExportService.Instance.ExportToNvision.AddResult(StateManager.Instance, res);
                        res.Template.SetDefaultDisplayType(ExportDisplayType.Table);
                        res.DocumentViewType = EDocumentViewType.Table;
                    }
                }
            }
        }

        private static void UpdateChartSettings(IChartTemplateSettings settings, IEnumerable<IDiamondResult> resultList) {
            foreach (IDiamondResult res in resultList) {
                if (res != null && res.Template != null) {
                    res.Template.SetChartSettings(settings);
                    res.Template.SetDefaultDisplayType(ExportDisplayType.Chart);
                    // The view type comes from the newly chosen chart type, so Area sets Area
                    // while both bar types map to Chart.
                    res.DocumentViewType = ConvertChartTypeToDoucmentViewType(settings.DefaultChartType);
                    if (res.IsOpen) res.MustRefreshOnNextSelect = true;
                }
            }
        }

        private static void UpdateTableSettings(ITableTemplateSettings settings, IEnumerable<IDiamondResult> resultList) {
            foreach (IDiamondResult res in resultList) {
                if (res != null && res.Template != null) {
                    res.Template.SetTableSettings(settings);
                    // Each updated result is added to the export service before
                    // DocumentTabViewRefresh runs its export.
                    ExportService.Instance.ExportToNvision.AddResult(StateManager.Instance, res);
                    if (res.IsOpen) res.MustRefreshOnNextSelect = true;
                }
            }
        }

        /// <summary>
        /// Vertical bar, horizontal bar and any unlisted chart type map to Chart, while Line, Area
        /// and Pie each have their own view type.
        /// </summary>
        private static EDocumentViewType ConvertChartTypeToDoucmentViewType(EChartType type) {
            switch (type) {
                case EChartType.VerticalBar:
                    return EDocumentViewType.Chart;
                case EChartType.HorizontalBar:
                    return EDocumentViewType.Chart;
                case EChartType.Line:
                    return EDocumentViewType.Line;
                case EChartType.Area:
                    return EDocumentViewType.Area;
                case EChartType.Pie:
                    return EDocumentViewType.Pie;
                default:
                    return EDocumentViewType.Chart;
            }
        }

        /// <summary>
        /// Does nothing when no document tab is active; otherwise it exports, then redraws the tab
        /// with the open result and the navigation context menu.
        /// </summary>
        private static void DocumentTabViewRefresh() {
            DocumentTabView docTabView = FormMain.Instance.ActiveDocTabView;
            if (docTabView != null) {
                ExportService.Instance.ExportToNvision.Export();
                docTabView.RefreshView(DiamondResult, StateManager.Instance.NavigationService.ContextService.ContextMenu);                
            }
        }

        #region Show dialog layer
        
        /// <summary>
        /// When no result is open, settings stay null and applyStyle stays SelectedOnly, so callers
        /// skip the update.
        /// </summary>
        private static IChartTemplateSettings ShowCustomizeChartDialog(out EApplyStyle applyStyle) {
            IChartTemplateSettings chartTemplateSettings = null;
            applyStyle = EApplyStyle.SelectedOnly;
            if (DiamondResult != null) {
                ShowCustomizeChartCommandHandler handler = new ShowCustomizeChartCommandHandler();
                handler.Execute(DiamondResult.Template);
                applyStyle = handler.ApplyStyle;
                chartTemplateSettings = handler.ChartTemplateSettings;
            }
            return chartTemplateSettings;
        }

        /// <summary>
        /// Works like the chart dialog, but returns table settings; it also yields null with
        /// SelectedOnly when no result is open.
        /// </summary>
        private static ITableTemplateSettings ShowCustomizeTableDialog(out EApplyStyle applyStyle) {
            ITableTemplateSettings tableTemplateSettings = null;
            applyStyle = EApplyStyle.SelectedOnly;
            if (DiamondResult != null) {
                ShowCustomizeTableCommandHandler handler = new ShowCustomizeTableCommandHandler();
                handler.Execute(DiamondResult.Template);
                applyStyle = handler.ApplyStyle;
                tableTemplateSettings = handler.TableTemplateSettings;
            }
            return tableTemplateSettings;
        }
        #endregion
    }
}
