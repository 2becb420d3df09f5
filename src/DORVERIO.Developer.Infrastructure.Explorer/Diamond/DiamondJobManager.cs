using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;
using System.Globalization;
using BaseCollection = DORVERIO.Developer.Infrastructure.Common.BaseCollection;

namespace DORVERIO.Developer.Infrastructure.Explorer.Diamond
{

   /// <summary>
   /// The DiamondJobManager class manages all diamondJobs. 
   /// </summary>
   public class DiamondJobManager : BaseCollection, IDiamondJobManager
   {
      private INavigationService _navigationService;
      private IDiamondJob _currentJob = null;
      private IDiamondLogSettings _logSettings;
      private readonly ICollection<Control> _extraControls;

      /// <summary>
      /// Kept in step with the inner list by OnInsert and OnRemove. Lookups by name ignore case.
      /// </summary>
      Dictionary<string, IDiamondJob> _keyToJob = new Dictionary<string, IDiamondJob>(StringComparer.OrdinalIgnoreCase);
      
      public DiamondJobManager(INavigationService navigationService, ICollection<Control> extraControls)
      {
         _navigationService = navigationService;
         _extraControls = extraControls;
      }

      private static string Time
      {
         // Uses local time in 24-hour form with second resolution, so two names made within the
         // same second collide.
         get { return DateTime.Now.ToString(@"HH:mm:ss", CultureInfo.InvariantCulture); }
      }

      public IDiamondJob CurrentJob
      {
         get { return _currentJob; }
      }

      /// <summary>
      /// This property gets the IDiamondResult at the first index position for this particular IDiamondJobManager.
      /// </summary>
      public IDiamondResult FirstResult
      {
         // Throws when there are no jobs, or when the first job has no results.
         get { return (Children[0] as IDiamondJob).Children[0] as IDiamondResult; }
      }

      /// <summary>
      /// This property gets the IDiamondResult with the latst index value for this particular IDiamondJobManager.
      /// </summary>
      public IDiamondResult LastResult
      {
         get
         {
            // Throws when there are no jobs, or when the last job has no results.
            IExplorerNode diamondJob = Children[Children.Count - 1];
            return (diamondJob as IDiamondJob).Children[(diamondJob as IDiamondJob).Children.Count - 1] as IDiamondResult;
         }
      }

      /// <summary>
      /// This property gets the IDiamondJob at a particular index value for this particular IDiamondJobManager. If nothing exists at the value, null will be returned.
      /// </summary>
      public new IDiamondJob this[int index]
      {
         get
         {
            return base.InnerList[index] as IDiamondJob;
         }
      }

      /// <summary>
      /// This event signals that a error occurs and the error message needs to be displayed within the client
      /// <para>Subscribers must be of type <see cref="SubscriberBase"/>.</para>
      /// </summary>
      public event EventHandler<Infrastructure.Common.EventArgs<string>> Error;

      /// <summary>
      /// This function raises the Error event with the given error text to all of its subscribers.
      /// </summary>
      /// <param name="errorText">The error message to display.</param>
      public void OnError(string errorText)
      {
         if (this.Error != null)
         {
            EventArgs<string> e = new EventArgs<string>(errorText);
            this.Error(this, e);
         }
      }

      /// <summary>
      /// This method adds a new DiamondJob to the collection.
      /// </summary>
      /// <param name="name">This is the name to assign to the <see cref="DiamondJob"/> being added.</param>
      /// <returns><see cref="DiamondJob"/></returns>
      public IDiamondJob AddJob(INavigationService navigationService, string jobData, string name)
      {
         return AddJob(navigationService, null, jobData, name);
      }
      
      /// <summary>
      /// This method adds a new DiamondJob to the collection.
      /// </summary>
      /// <param name="doc"><see cref="IDocument"/> with which to associate this job result.</param>
      /// <param name="jobData"></param>
      /// <returns><see cref="DiamondJob"/></returns>
      /// <remarks>This job will still get added and it's name incremented, if another job
      /// or the job were run on, already has that name...same as is already done,
      /// but will now also store the doc, so that when saving the job, TDE can know which doc
      /// it was originally run against (used for saving the datasource as being it)
      /// </remarks>
      public IDiamondJob AddJob(INavigationService navigationService, IDocument doc, string jobData)
      {
         if (doc == null) throw new ArgumentNullException("doc");
         return AddJob(navigationService, doc, jobData, doc.Name);
      }

      private IDiamondJob AddJob(INavigationService navigationService, IDocument doc, string jobData, string name)
      {
         // The name must contain ".job" in any case, or LastIndexOf returns -1 and Substring
         // throws ArgumentOutOfRangeException. Text from the last ".job" onward is dropped and the
         // local time is appended, so "Sales.JOB" at 14:05:09 becomes "Sales - 14:05:09".
         string jobName = string.Format(CultureInfo.InvariantCulture, "{0} - {1}", name.Substring(0, name.LastIndexOf(@".job", StringComparison.OrdinalIgnoreCase)), Time);

         DiamondJob job = null;
         bool dontDelete = false;
         try
         {
            // With null or empty job data nothing is added and the method returns null.
            if (!string.IsNullOrEmpty(jobData))
            {
               if (this.Contains(jobName))
               {
                  // Names are keyed case-insensitively, so "sales - 14:05:09" also collides with
                  // "Sales - 14:05:09".
                  jobName = CreateUniqueName(jobName);
               }

               WorkManager.Instance.Prepare("job.DiamondJobAdd");
               job = new DiamondJob(doc, jobData, jobName);
               job.RegisterDiamondLogSettings(_logSettings);
               // CurrentJob returns this job from before it is added until ProcessResults
               // finishes, and is cleared on both paths.
               _currentJob = job;
               this.InternalAddObject(job);
               WorkManager.Instance.Commit();

               job.ProcessResults(navigationService);
               _currentJob = null;
               // Set only after ProcessResults returns. If ProcessResults throws, the job has
               // already been committed to the collection and is removed again in the finally
               // block.
               dontDelete = true;
            }
         }
         finally
         {
            // Runs on both success and failure, so CleanUpRemoting is always called for a created
            // job. On failure the exception still propagates after the job is removed and
            // disposed.
            if (job != null)
            {
               job.CleanUpRemoting();
               if (!dontDelete)
               {
                  if (_currentJob == job)
                     _currentJob = null;
                  // Compares by reference, so a different job that holds the same name stays in
                  // the collection.
                  if (this[job.Name] == job)
                     Delete(job);
                  job.Dispose();
               }
            }
         }

         return job;
      }

      private string CreateUniqueName(string name)
      {
         string newName = name;
         while (Contains(newName))
         {
            // Blocks the calling thread for a second on each attempt so that Time yields a new
            // suffix. The suffix is added to the already stamped name, so "Sales - 14:05:09"
            // becomes "Sales - 14:05:09 - 14:05:10".
            Thread.Sleep(1000);
            newName = string.Format(CultureInfo.InvariantCulture, "{0} - {1}", name, Time);
         }

         return newName;
      }

      /// <summary>
      /// This method deletes the existing DiamonJob from the collection.
      /// </summary>
      /// <param name="job"><see cref="DiamondJob"/></param>
      /// <returns>bool</returns>
      public bool Delete(IDiamondJob job)
      {
         bool successful = false;
         if (job != null)
         {
            // Returns the result of Commit. A null job returns false without starting a unit of
            // work.
            WorkManager.Instance.Prepare("job.deleteDiamondJobNode");
            this.InternalRemoveObject(job);
            successful = WorkManager.Instance.Commit();
         }
         return successful;
      }

      public void RegisterDiamondLogSettings(IDiamondLogSettings logSettings)
      {
         _logSettings = logSettings;
      }

      /// <summary>
      /// This method get the job with the associated name.
      /// </summary>
      /// <param name="name">This is the name of the job.</param>
      /// <returns>DiamondJob</returns>
      public IDiamondJob this[string name]
      {
         get
         {
            IDiamondJob job;
            // An unknown name yields null. A null name makes TryGetValue throw
            // ArgumentNullException.
            _keyToJob.TryGetValue(name, out job);
            return job;
         }
      }

      protected override void OnInsert(int index, object value)
      {
         IDiamondJob job = value as IDiamondJob;
         if (job != null)
         {
            // Dictionary.Add throws ArgumentException on a duplicate name, ignoring case, and does
            // so before base.OnInsert runs. AddJob therefore makes the name unique before
            // inserting.
            _keyToJob.Add(job.Name, job);
         }

         base.OnInsert(index, value);
      }

      protected override void OnRemove(int index, object value)
      {
         IDiamondJob job = value as IDiamondJob;
         // Removes by name, so the entry for that name goes even if it maps to another instance.
         if (job != null && _keyToJob.ContainsKey(job.Name))
         {
            _keyToJob.Remove(job.Name);
         }

         base.OnRemove(index, value);
      }

      public int GetCurrentIndex(IDiamondJob job)
      {
         if (job == null) throw new ArgumentNullException("job");

         int index = 0;
         for (; index < this.Count; index++)
         {
            // Uses case-sensitive == while the name lookup ignores case. Returns Count when no
            // child matches.
            if (Children[index].Name == job.Name)
               break;
         }
         return index;
      }

      public IExplorerNode NodeFromPath(string path)
      {
         return null;
      }

      public bool ShowTabsOverride
      {
         get { return true; }
      }

      public IExplorer SelectableObject(IExplorer objectToSelect)
      {
         return objectToSelect;
      }

      public bool CanAutoLoseFocus
      {
         get { return true; }
      }

      public bool CanShareWith(IExplorerManager manager)
      {
         bool retVal = false;

         return retVal;
      }

      public bool SortAlphabetically
      {
         get { return false; }
      }

      public bool ShowExtraInfoPanel
      {
         get
         {
            return false;
         }
      }

      public bool ShowLines
      {
         get
         {
            return true;
         }
      }

      public ICollection<Control> ExtraControls
      {
         get { return _extraControls; }
      }

      public void RefreshNavigation()
      {
         _navigationService.Refresh();
      }
      public void SetFocus()
      {
         _navigationService.SetFocusOnOutputExplorer();
      }

      public IContextService ContextService
      {
         get { return null; }
      }

      public new IList<IExplorerNode> Children
      {
         // Builds a new list on every access, so changes to the returned list do not touch the
         // collection, and each call costs a copy.
         get { return new List<IExplorerNode>(this.InnerList.ToArray(typeof(IExplorerNode)) as IExplorerNode[]); }
      }

      public bool Contains(string name)
      {
         return _keyToJob.ContainsKey(name);
      }

      /// <summary>
      /// This method subscribes to an IExplorer or IDiamondJob.
      /// </summary>
      /// <param name="subscriber"><see cref="ISubscriber"/></param>
      /// <param name="subscribeType"><see cref="EPublicationType"/></param>
      /// <returns>bool</returns>
      public bool SubscribeTo(ISubscriber subscriber, EPublicationType subscribeType)
      {
         bool successful = false;
         // Any other publication type subscribes nothing and returns false.
         switch (subscribeType)
         {
				case EPublicationType.InformationAdditionPublication:
               this.Publications.ObjectAddedPublication.Subscribe(subscriber);
               successful = true;
               break;
				case EPublicationType.InformationRemovalPublication:
               this.Publications.ObjectRemovedPublication.Subscribe(subscriber);
               successful =true;
               break;
         }
         return successful;
      }

      /// <summary>
      /// This method unsubscribes from an IDiamondJobManager.
      /// </summary>
      /// <param name="subscriber"><see cref="ISubscriber"/></param>
      /// <param name="subscribeType"><see cref="EPublicationType"/></param>
      /// <returns>bool</returns>
      public bool UnsubscribeFrom(ISubscriber subscriber, EPublicationType subscribeType)
      {
         bool successful = false;
         switch (subscribeType)
         {
				case EPublicationType.InformationAdditionPublication:
					this.Publications.ObjectAddedPublication.Unsubscribe(subscriber);
               successful = true;
               break;
				case EPublicationType.InformationRemovalPublication:
					this.Publications.ObjectRemovedPublication.Unsubscribe(subscriber);
               successful = true;
               break;
         }
         return successful;
      }

      public EControlManagerType ControlManagerType
      {
         get { return EControlManagerType.Jobs; }
      }

      public string GroupCaption
      {
         get { return this.Name; }
      }

      /// <summary>
      /// This method gets the name of this particular DiamonJobManager.
      /// </summary>
      public string Name
      {
         get { return "Jobs"; }
      }

      /// <summary>
      /// This method gets the parent collection for this particular DiamondJob. Since this is the Root Collection, null is returned.
      /// </summary>
      public IBaseCollection ParentCollection
      {
         // This is the root collection, so assignments are ignored.
         get { return null; }
         set { /* Do nothing */ }
      }

      /// <summary>
      /// This method gets or sets the current commit state for this particular DiamondJob. Since edits cannot occur on a DiamondJob,
      /// none is returned.
      /// </summary>
      public CommitState CurrentCommitState
      {
         get { return CommitState.None; }
         set { /* Do nothing */ }
      }

      /// <summary>
      /// This method commits all of the changes made to the current DiamondJob. Since edits cannot occur, true is always returned.
      /// </summary>
      /// <returns>bool</returns>
      public bool CommitChanges()
      {
         return true;
      }

      /// <summary>
      /// This method undoes all of the changes made to the current DiamondJob. Since edits cannot occur, nothing happens.
      /// </summary>
      public void UndoChanges()
      {
         /* Do nothing */
      }
   }
}
