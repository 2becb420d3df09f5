using System;
using System.Collections.Generic;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;

namespace DORVERIO.Developer.Infrastructure.Explorer.Diamond
{
   /// <summary>
   /// The DiamondResultManager manages and swaps out the viewing results between different diamond results from diamond jobs.
   /// </summary>
   public class DiamondResultManager : BaseCollection, IDiamondResultManager
   {
      /// <summary>
      /// This property gets a list of child nodes for this particular DiamondResultManager.
      /// </summary>
      public new IList<IExplorerNode> Children
      {
         // Each access returns a new copy, so changes to the returned list never reach the
         // manager.
         get { return new List<IExplorerNode>(this.InnerList.ToArray(typeof(IExplorerNode)) as IExplorerNode[]); }
      }

      /// <summary>
      /// This property determines whether this DiamondResultManager has any child nodes or not.
      /// </summary>
      public bool HasNodes
      {
         get
         {
            // Pending items in AddingObjects count as nodes even before they are indexed by name.
            return base.AddingObjects.Count > 0 || _keyToResult.Count > 0;
         }
      }

      /// <summary>
      /// This property gets the IDiamond result at a particular index value. If no result is found for the index value, then null will be returned.
      /// </summary>
      public new IDiamondResult this[int index]
      {
         get
         {
            return base.InnerList[index] as IDiamondResult;
         }
      }

      /// <summary>
      /// This constructor is used when no parent object is defined.
      /// </summary>
      public DiamondResultManager()
      {
      }

      /// <summary>
      /// This constructor is used when defining a parent object for this particular DiamondResultManager.
      /// </summary>
      /// <param name="parent"><see cref="IBaseObject"/></param>
      public DiamondResultManager(IBaseObject parent)
         : base(parent)
      {
      }

      /// <summary>
      /// Keys are compared case-insensitively, so "A" and "a" count as the same result name; the
      /// base list may hold items this map does not index.
      /// </summary>
      private Dictionary<string, IDiamondResult> _keyToResult = new Dictionary<string, IDiamondResult>(StringComparer.OrdinalIgnoreCase);

      /// <summary>
      /// The map is updated before the base insert, so a duplicate name makes Dictionary.Add throw
      /// and the item is never placed in the list; values that aren't IDiamondResult are inserted
      /// but never indexed by name.
      /// </summary>
      protected override void OnInsert(int index, object value)
      {
         IDiamondResult result = value as IDiamondResult;
         if (result != null)
         {
            _keyToResult.Add(result.Name, result);
         }

         base.OnInsert(index, value);
      }

      protected override void OnRemove(int index, object value)
      {
         IDiamondResult result = value as IDiamondResult;
         if (result != null && Contains(result.Name))
         {
            _keyToResult.Remove(result.Name);
         }

         base.OnRemove(index, value);
      }

      /// <summary>
      /// This method adds a new IDiamondResult to this particular DiamondResultManager.
      /// </summary>
      /// <param name="result"><see cref="IDiamondResult"/></param>
      public void AddResult(IDiamondResult result)
      {
         // A result whose name is already present is ignored without error, which keeps OnInsert
         // from throwing on duplicates; a null Name makes Contains throw.
         if (result != null && !Contains(result.Name))
         {
            // The add runs inside a Prepare/Commit pair, and the Commit result is not reported
            // here.
            WorkManager.Instance.Prepare("job.DiamondResultAdd");
            this.InternalAddObject(result);
            WorkManager.Instance.Commit();
         }
      }

      /// <summary>
      /// This method determines whether a IDiamondResult exist in this particular DiamondResultManager or not. true is this returned if the
      /// result already exist. Otherwise, false is returned.
      /// </summary>
      /// <param name="name">This is the name of the result to check for.</param>
      /// <returns>bool</returns>
      public bool Contains(string name)
      {
         // A null name throws ArgumentNullException, as Dictionary keys cannot be null.
         return _keyToResult.ContainsKey(name);
      }

      /// <summary>
      /// This method deletes the selected IDiamondResult from this particular DiamondResultManager.
      /// </summary>
      /// <param name="result"><see cref="IDiamondResult"/></param>
      /// <returns>bool</returns>
      public bool Delete(IDiamondResult result)
      {
         bool success = false;
         if (result != null)
         {
            // Unlike AddResult, the caller learns from the return value whether the commit
            // succeeded.
            WorkManager.Instance.Prepare("job.deleteDiamondResult");
            this.InternalRemoveObject(result);
            success = WorkManager.Instance.Commit();
         }

         return success;
      }

      /// <summary>
      /// This method gets the current index value of the IDiamondResult that is passed in.
      /// </summary>
      /// <param name="result"><see cref="IDiamondResult"/></param>
      /// <returns>int</returns>
      public int GetCurrentIndex(IDiamondResult result)
      {
         if (result == null) throw new ArgumentNullException("result");

         // When no child matches, the loop ends with index equal to Count, so callers must treat
         // Count as "not found".
         int index = 0;
         for (; index < this.Count; index++)
         {
            // This is an ordinal, case-sensitive match, unlike the case-insensitive name lookup,
            // and Children builds a new list on every pass.
            if (Children[index].Name == result.Name)
               break;
         }
         return index;
      }

      /// <summary>
      /// This method gets the IDiamondResult based on the passed in name parameter.
      /// </summary>
      /// <param name="name">The name of IDiamondResult to find.</param>
      /// <returns>IDiamondResult</returns>
      public IDiamondResult this[string name]
      {
         get
         {
            IDiamondResult item;
            // A missing name leaves item null, which is returned.
            _keyToResult.TryGetValue(name, out item);
            return item;
         }
      }

      /// <summary>
      /// This method gets the name of this particular DiamondResultManager
      /// </summary>
      public string Name
      {
         get { return @"DiamondResults"; }
      }

      /// <summary>
      /// This method gets the parent collection for this particular DiamondResult manager. Since this is the root, this will always be null.
      /// </summary>
      public IBaseCollection ParentCollection
      {
         get { return null; }
         set { /* do nothing */ }
      }

      /// <summary>
      /// This method gets or sets the current commit state for this particular DiamondResultManager. Since edits cannot occur, None is always returned.
      /// </summary>
      public CommitState CurrentCommitState
      {
         get { return CommitState.None; }
         set { /* Do nothing */ }
      }

      /// <summary>
      /// This method commits all of the changes to this particular DiamondResultManager. Since edits cannot occur, false is always returned.
      /// </summary>
      /// <returns>bool</returns>
      public bool CommitChanges()
      {
         return false;
      }

      /// <summary>
      /// This method undoes all of the changes made to the DiamondResultManager. Since edits cannot occur, nothing in done..
      /// </summary>
      public void UndoChanges()
      {
         /* Do nothing */
      }
   }
}
