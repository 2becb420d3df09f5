using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Data;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Infrastructure.Common.Logging;

namespace DORVERIO.Developer.Infrastructure.Explorer.Diamond
{

   /// <summary>
   /// The DiamondResult class represents a single diamond result from a diamond job. Note: A diamond job will contain many diamond results.
   /// </summary>
   public class DiamondResult : BaseObject, IDiamondResult, IExportable
   {
      private string _name = string.Empty;
      private string _xml = string.Empty;
      private bool _showXML = false;
      private string _jobName = string.Empty;
      private string _title = string.Empty;
      private string _longDisplayName = string.Empty;
      private string _shortDisplayName = string.Empty;
      private string _indexName = string.Empty;
      private int _excelRowIndex = 1;
      private DataSet _chartDataSet = null;
      private GridCollection _grids = null;
      private ITemplate _template;
      private EDocumentViewType _documentViewType = EDocumentViewType.Unknown;

      private IExportSettings _exportSettings = new ExportSettings();
      private bool _mustRefreshOnNextSelect = false;
      private bool _isLoaded = false;
      private bool _isLast = false;

      /// <summary>
      /// This constructor is used when a new DiamondResult needs to created.
      /// </summary>
      /// <param name="chartDataSet"><see cref="DataSet"/></param>
      /// <param name="grids"><see cref="GridCollection"/></param>
      /// <param name="template"><see cref="IResultTemplate"/></param>
      /// <param name="xml">string</param>
      /// <param name="exportSettings"><see cref="IExportSettings"/></param>
      /// <param name="jobName">string</param>
      /// <param name="idx">int</param>
      public DiamondResult(DataSet chartDataSet, GridCollection grids, ITemplate template, string xml, IExportSettings exportSettings, string jobName, int idx)
      {
         // The grids are required, but the chart DataSet may be null; in that case no head
         // question name is stored.
         if (grids == null) throw new ArgumentNullException("grids");

         _chartDataSet = chartDataSet;
         _grids = grids;
         // Gives the grid collection a back-reference to this result before any other setup.
         grids.DiamondResult = this;

			if (_chartDataSet != null)
			{
				// Joins the head questions with " & ", so ["Age", "Region"] gives "Age & Region".
				// An empty list stores an empty string.
				var sb = string.Empty;
				if (grids.HeadQuestions.Count > 0)
				{
					sb = grids.HeadQuestions[0];
					for (int i = 1; i < grids.HeadQuestions.Count; i++)
						sb += " & " + grids.HeadQuestions[i];
				}
				// PropertyCollection is a Hashtable, so Add throws ArgumentException if this key
				// is already set. A chart DataSet therefore cannot be passed to a second result.
				_chartDataSet.ExtendedProperties.Add(ExtendedPropertyKey.HeadQuestionName, sb);
			}

         _template = template;
         // The template must not be null, because SetDocumentViewType dereferences it.
         SetDocumentViewType(template);
         _exportSettings = exportSettings;
         _xml = xml;
         _shortDisplayName = _grids.ShortTitle;
         _title = _grids.Title;
         _name = _title;
         // Reads Title, which depends on _title being assigned on the line above.
         _indexName = Title;
         // Excel export rows start at 1.
         _excelRowIndex = 1;         

         // Default form is "job - title", e.g. "Sales - 14:05:09 - Age".
         _longDisplayName = string.Format(CultureInfo.InvariantCulture, "{0} - {1}", jobName, _name);

         // When the title contains ':', the job name is dropped. The part before the first ':' is
         // joined to the part after the last '*'. "Q1: Age*Gender" gives "Q1: Gender". With no
         // '*', LastIndexOf returns -1 and the whole title is used, so "Q1: Age" gives "Q1: Q1:
         // Age".
         if (_name.IndexOf(":") >= 0)
         {
            string nam = _name.Substring(0, _name.IndexOf(":"));
            string shortstr = _title.Substring(_title.LastIndexOf("*") + 1);
            string disp = nam + ": " + shortstr;
            _longDisplayName = disp;
         }

         _jobName = jobName;
         // These entries must exist before the IsLoaded and DocumentViewType setters run, because
         // both write to them by key. The refresh counter starts at 0.
         this.Properties.Add(@"refresh", 0);
         this.Properties.Add(@"loaded", false);
      }
      private void SetDocumentViewType(ITemplate template)
      {
         // Chart types not listed, and display types other than Chart and Grid, leave the view
         // type as Unknown. BarChart shares XYColumn with TwoDimensionalColumn.
         if (template.DefaultDisplayType == ExportDisplayType.Chart)
         {
            switch (template.DefaultChartType)
            {
               case EChartType.TwoDimensionalColumn:
                  _documentViewType = EDocumentViewType.XYColumn;
                  break;
               case EChartType.BarChart:
                  _documentViewType = EDocumentViewType.XYColumn;
                  break;
               case EChartType.PieChart:
                  _documentViewType = EDocumentViewType.PieChart;
                  break;
               case EChartType.RadarChart:
                  _documentViewType = EDocumentViewType.RadarChart;
                  break;
               case EChartType.LineChart:
                  _documentViewType = EDocumentViewType.LineChart;
                  break;
            }
         }
         else if (template.DefaultDisplayType == ExportDisplayType.Grid)
         {
            _documentViewType = EDocumentViewType.Grids;
         }

      }

      protected override bool OnCommit(CommitState commitType, ICollection<PropertyItem> changedProperties)
      {
         return true;
      }

      /// <summary>
      /// This method deletes the current DiamondResult.
      /// </summary>
      /// <returns>bool</returns>
      public bool Delete()
      {
         Logger.Instance.Info("Deleting result: {0}", this.Name);
         // ParentCollection must be an IDiamondResultManager, or the cast yields null and the call
         // throws NullReferenceException.
         return ((this.ParentCollection as IDiamondResultManager).Delete(this));
      }

      /// <summary>
      /// This method represents the current DiamondResult node as a string.
      /// </summary>
      /// <returns>string</returns>
      public override string ToString()
      {
         return LongDisplayName;

      }
      public bool IsReadOnly
      {
         get
         {
            return false;
         }
         set
         {
            // do nothing
         }
      }

      public bool IsDirty
      {
         get
         {
            return false;
         }
      }

      /// <summary>
      /// This method determines whether an existing node is the owner of this particular DiamondResult or not, by comparing it with
      /// the parent of the owning result manager.
      /// </summary>
      /// <param name="node"><see cref="IExplorerNode"/></param>
      /// <returns>bool</returns>
      public bool IsOwnedBy(IExplorerNode node)
      {
         // Needs the same parent as Delete. Compares by reference with the result manager's
         // Parent.
         return (this.ParentCollection as IDiamondResultManager).Parent == node;
      }

      public void MakeDirty()
      {
      }

      public void MakeClean()
      {
      }

      public bool CanRestore
      {
         get { return false; }
      }

      public bool MustRefreshOnNextSelect
      {
         get
         {
            return _mustRefreshOnNextSelect;
         }
         set
         {
            _mustRefreshOnNextSelect = value;
         }
      }

      /// <summary>
      /// This method attempts to close the DiamondResult node. Since DiamondResults cannot be closed, this method always returns true.
      /// </summary>
      /// <returns>bool</returns>
      public bool Close()
      {
         return true;
      }

      /// <summary>
      /// This method determines whether the node can be closed from the item menu or not. Since DiamondResults cannot be closed from the item menu,
      /// this property will always be false.
      /// </summary>
      public bool CanCloseFromMenu
      {
         get { return false; }
      }

      /// <summary>
      /// This method gets the path of the file's in the jobs list.
      /// </summary>
      public string Path
      {
         get
         {
            return string.Empty;
         }
      }

      /// <summary>
      /// This method gets the associated manager to this particular diamond result.
      /// </summary>
      public IExplorerManager Manager
      {
         // Goes from the result manager to its owning job, then to that job's collection.
         get { return this.ParentCollection.Parent.ParentCollection as IExplorerManager; }
      }

      public IExplorerNode RootNode
      {
         get { return this.ParentCollection.Parent as IExplorerNode; }
      }

      public IExplorerNode Parent
      {
         get { return ParentCollection.Parent as IExplorerNode; }
      }

      /// <summary>
      /// This method refreshes the current diamond result. Actually, there is nothing to refresh here since you cannot 
      /// drag and drop this node, close this node, rename this node, or move this node so nothing is done.
      /// </summary>
      public void Refresh()
      {
         // use the same data, do not get new data.
         /* Do nothing */
      }

      /// <summary>
      /// This method checks whether this node exist or not.
      /// </summary>
      public bool DoesExist
      {
         get { return true; }
      }

      public bool Rename(string newName)
      {
         return false;
      }

      /// <summary>
      /// This method determines if this node can be renamed or not. Since DiamondResults cannot be renamed, the value will always be false.
      /// </summary>
      public bool CanRename
      {
         get { return false; }
      }

      /// <summary>
      /// This method opens the current diamond result node.
      /// </summary>
      public void OpenNode()
      {
         /* Do Nothing */
      }

      /// <summary>
      /// This method determines whether this diamond result node is open or not.
      /// </summary>
      public bool IsOpen
      {
         get { return true; }
      }

      /// <summary>
      /// This method gets the parent name of the diamond job. This is so that you auto sort this node by the parent index on a flat list.
      /// </summary>
      public string ParentName
      {
         get { return _jobName; }
      }

      /// <summary>
      /// This method gets the long display name of the diamond result node.
      /// </summary>
      public string LongDisplayName
      {
         get { return _longDisplayName; }
      }

      /// <summary>
      /// This method gets and sets the short display name of the diamond result.
      /// </summary>
      public string ShortDisplayName
      {
         get { return _shortDisplayName; }
         set { _shortDisplayName = value; }
      }

      /// <summary>
      /// This method gets and sets the special property on the this diamond result so that database calls do not need
      /// to be made every time this property is needed, and it will determine whether certain options can be past to the exii controller.
      /// </summary>
      public bool IsLoaded
      {
         get { return _isLoaded; }
         set
         {
            // The flag and its property entry are changed inside one unit of work.
            WorkManager.Instance.Prepare("result.loaded");
            _isLoaded = value;
            this.Properties["loaded"].Value = value;
            WorkManager.Instance.Commit();
         }
      }

      /// <summary>
      /// This method gets or sets the value which is determines if the selected node is the last node against the collection.
      /// </summary>
      public bool IsLast
      {
         get { return _isLast; }
         set { _isLast = value; }
      }

      /// <summary>
      /// This method gets the name of the diamond result.
      /// </summary>
      public override string Name
      {
         get { return _name; }
      }

      public new IList<IExplorerNode> Children
      {
         get { return null; }
      }

      /// <summary>
      /// This method gets the datasets for all of the grids found within this particular diamondResult.
      /// </summary>
      public IGridCollection GridCollection
      {
         get { return _grids; }
      }

      public bool Contains(string name)
      {
         // Nothing to do here since diamond results are results
         return false;
      }

      /// <summary>
      /// This method gets the xml used to generate the results.
      /// </summary>
      public string Xml
      {
         get { return _xml; }
      }

      /// <summary>
      /// This method gets and sets and shews the xml used to produce this particular diamond result if this property is true.
      /// </summary>
      public bool ShowXml
      {
         get { return _showXML; }
         set { _showXML = value; }
      }

      /// <summary>
      /// This method gets and sets the title of the document.
      /// </summary>
      public string Title
      {
         get { return _title; }
         set { _title = value; }
      }

      public ExportDisplayType CurrentExportType
      {
         get
         {
            var displayType = ExportDisplayType.Grid;
            // Grids, Xml and Unknown export as Grid; every other view type exports as Chart.
            if (this.DocumentViewType != EDocumentViewType.Grids && this.DocumentViewType != EDocumentViewType.Xml && this.DocumentViewType != EDocumentViewType.Unknown)
            {
               displayType = ExportDisplayType.Chart;
            }
            return displayType;
         }
      }

      /// <summary>
      /// This method gets and sets the document view type of this diamond result.
      /// </summary>
      public EDocumentViewType DocumentViewType
      {
         get
         {
            return _documentViewType;
         }

         set
         {
            WorkManager.Instance.Prepare("chart.refresh");
            _documentViewType = value;
            // The counter changes on every assignment, so a change is recorded even when the same
            // view type is set again. The change is made inside a unit of work.
            this.Properties["refresh"].Value = (int)this.Properties["refresh"].CurrentValue + 1;
            WorkManager.Instance.Commit();
         }
      }

      /// <summary>
      /// This method gets the rxchart data set for this diamond result.
      /// </summary>
      public DataSet ChartDataSet
      {
         get { return _chartDataSet; }
      }

      /// <summary>
      /// Gets the collection of grids for the result.
      /// </summary>
      public GridCollection Grids
      {
         get { return _grids; }
      }
      public ITemplate Template
      {
         get { return _template; }
         set { _template = value; }
      }

      /// <summary>
      /// This method gets and sets the index name for this diamond result. The index name is how this diamon result nodes will be auto sorted.
      /// </summary>
      public string IndexName
      {
         get { return _indexName; }
         set { _indexName = value; }
      }

      /// <summary>
      /// This method gets and sets the starting excel row to be used when exporting grids or charts to excel.
      /// </summary>
      public int ExcelRowIndex
      {
         get { return _excelRowIndex; }
         set
         {
            _excelRowIndex = value;
         }
      }
      /// <summary>
      /// Setting this through the interface also changes LongDisplayName and ToString.
      /// </summary>
      string IExportable.LongDisplayName
      {
         get { return _longDisplayName; }
         set
         {
            _longDisplayName = value;
         }
      }

      /// <summary>
      /// This method gets the general export settings associated with this diamond result node.
      /// </summary>
      public IExportSettings ExportSettings
      {
         get { return _exportSettings; }
      }

      /// <summary>
      /// This method subscribes to an <see cref="IDiamondResult"/>
      /// </summary>
      /// <param name="subscriber">subscribes<see cref="SubscriberBase"/> or <see cref="ITreeSubscriber"/>
      /// <param name="subscribeType"><see cref="EPublicationType"/>
      /// <returns>bool</returns>
      public bool SubscribeTo(ISubscriber subscriber, EPublicationType subscribeType)
      {
         bool successful = false;
         switch (subscribeType)
         {
				case EPublicationType.InformationAdditionPublication:
               // Additions and removals are observed on the parent collection; property changes
               // are observed on this result.
               this.ParentCollection.Publications.ObjectAddedPublication.Subscribe(subscriber);
               successful = true;
               break;
				case EPublicationType.InformationRemovalPublication:
               this.ParentCollection.Publications.ObjectRemovedPublication.Subscribe(subscriber);
               successful = true;
               break;
				case EPublicationType.PropertyChangePublication:
               this.Publications.PropertyChangedPublication.Subscribe(subscriber);
               successful = true;
               break;
         }
         return successful;
      }

      /// <summary>
      /// This method unsubscribes an <see cref="IDiamondResult"/>
      /// </summary>
      /// <param name="subscriber">subscribes<see cref="SubscriberBase"/> or <see cref="ITreeSubscriber"/>
      /// <param name="subscribeType"><see cref="EPublicationType"/>
      /// <returns>bool</returns>
      public bool UnsubscribeFrom(ISubscriber subscriber, EPublicationType subscribeType)
      {
         bool successful = false;
         switch (subscribeType)
         {
				case EPublicationType.InformationAdditionPublication:
					(this.ParentCollection as IDiamondResultManager).Publications.ObjectAddedPublication.Unsubscribe(subscriber);
               successful = true;
               break;
				case EPublicationType.InformationRemovalPublication:
					(this.ParentCollection as IDiamondResultManager).Publications.ObjectRemovedPublication.Unsubscribe(subscriber);
               successful = true;
               break;
				case EPublicationType.PropertyChangePublication:
               this.Publications.PropertyChangedPublication.Unsubscribe(subscriber);
               successful = true;
               break;
         }
         return successful;
      }

      /// <summary>
      /// This method gets the next diamond result relative to itself. If it is the last diamond result, then null is returned.
      /// </summary>
      public IDiamondResult NextResult
      {
         get 
         {
            IDiamondResultManager manager = this.ParentCollection as IDiamondResultManager;
            
            int index = manager.GetCurrentIndex(this);
            IDiamondResult retVal = null; 
            // Returns null when this result is the last one in its manager.
            if (index < manager.Count - 1)
            {
               retVal = manager[index + 1];
            }
            return retVal;
         }
      }

      /// <summary>
      /// This method gets the previous diamond result relative to itself. If it is the first diamond result, then null is returned.
      /// </summary>
      public IDiamondResult PreviousResult
      {
			get
			{
				IDiamondResultManager manager = this.ParentCollection as IDiamondResultManager;

				int index = manager.GetCurrentIndex(this);
				IDiamondResult retVal = null;
				// Returns null when this result is the first one in its manager.
				if (index > 0)
				{
					retVal = manager[index - 1];
				}
				return retVal;
			}
		}
	}
}
