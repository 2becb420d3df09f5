using System.Collections.Generic;
using System.Drawing.Imaging;
using DORVERIO.Developer.Common;
using System.IO;
using DORVERIO.Developer.Infrastructure.Common;
using PropertyItem = DORVERIO.Developer.Infrastructure.Common.PropertyItem;

namespace DORVERIO.Developer.Infrastructure.Explorer
{
	/// <summary>A temporary object class that serves as an OpenItem reference for the Documenting component without a direct dependency on the explorer.</summary>
	/// <remarks> This shouldn't be used by sub-classes.  Everyone else is derived from the <see cref="Folder"/> object.</remarks>
	public class OpenItem : BaseObject, IExplorerView
	{
		#region Instance Members
		/// <summary>Constructor to initialize a document object.</summary>
		/// <param name="document">The document to be referenced by the open item.</param>
		public OpenItem(IExplorerView document)
		{
			//This document must never dispose.
			_referenceDocument = document;
		}

		private IExplorerView _referenceDocument = null;
		/// <summary>Retrieves the document reference parameter.</summary>
		/// <returns>The referenced document.</returns>
    public IExplorerView Item
		{
			get
			{
				return _referenceDocument;
			}
		}

    /// <summary>
    /// This object has no persisted state, so every commit succeeds.
    /// </summary>
    protected override bool OnCommit(CommitState commitType, ICollection<PropertyItem> changedProperties)
    {
      return true;
    }

    /// <summary>Determines if the document is marked as unsaved.</summary>
    /// <returns>Returns true if the document has changes in memory that have not been saved to disk.</returns>
    public bool IsDirty
    {
      get
      {
        // Never dirty; MakeDirty and MakeClean do nothing, so this value cannot change.
        return false;
      }
    }

    public void MakeDirty()
    {
    }

    public void MakeClean()
    {
    }
		/// <summary>Determines if the document can restore the current in memory image with the disk.</summary>
		/// <returns>Returns true if the current document can be restored.  <see cref='IsDirty'/></returns>
		public bool CanRestore
		{
			get
			{
				return false;
			}
		}
		#endregion

    #region IExplorerView Members

    /// <summary>
    /// Nothing is held, so closing always succeeds and never disposes the referenced document.
    /// </summary>
    public bool Close()
    {
      return true;
    }

    bool _isReadOnly = false;
    public bool IsReadOnly
    {
      get
      {
        return _isReadOnly;
      }
      set
      {
        _isReadOnly = value;
      }
    }

    /// <summary>
    /// Reports open for as long as the reference exists, so views treat it as an open item.
    /// </summary>
    public bool IsOpen
    {
      get { return true; }
    }

    public bool CanCloseFromMenu
    {
      get { return true; }
    }

    #endregion

    public override string Name
    {
      // The name comes from the referenced document; a null document makes this getter throw.
      get { return _referenceDocument.Name; }
		}

		public string ShortDisplayName
		{
			get { return Name; }
    }
     
    #region IExplorerNode
    public string Path
    {
			// This item has no disk path, so LongDisplayName is empty as well.
			get { return string.Empty; }
    }

    public IExplorerManager Manager
    {
			// Null when the owning collection is not an IExplorerManager.
			get { return ParentCollection as IExplorerManager; }
    }

    public IExplorerNode RootNode
    {
      // The node is its own root with no parent, so tree walks stop here.
      get { return this; }
    }

    public IExplorerNode Parent
    {
      get { return null; }
    }

    public bool IsOwnedBy(IExplorerNode node)
    {
      return false;
    }

    public bool DoesExist
    {
      get { return true; }
    }

    public void Refresh()
    {
    }

    public void OpenNode()
    {
    }

    public bool CanRename
    {
      get { return false; }
    }

    public bool Rename(string newName)
    {
      return false;
    }

    public bool MustRefreshOnNextSelect 
    {
      get
      {
        return false;
      }
      // The value is ignored, so MustRefreshOnNextSelect always reads false.
      set
      {
        // Doesn't support this
      }
    }

    public bool Contains(string name)
    {
      return false;
    }

    public IList<IExplorerNode> Children
    {
      // A new empty list is returned on each call; anything added to it is lost.
      get { return new List<IExplorerNode>(); }
    }
    #endregion

		public string LongDisplayName
		{
      get { return Path; }
		}

		/// <summary>Subscribes to specific publication events for the object.</summary>
		/// <param name="subscriber">The object to receive when the notification is fired.</param>
		/// <param name="subscribeType">The type of event to subscribe.</param>
		/// <returns>True if the object has subscribed to the event successfully.</returns>
		public bool SubscribeTo(ISubscriber subscriber, EPublicationType subscribeType)
		{
			// The subscription is accepted without being recorded, so the subscriber is never
			// notified.
			return true;
		}

		/// <summary>Unsubscribes to specific publication events for the object.</summary>
		/// <param name="subscriber">The object to no longer receive the notification when the event fires.</param>
		/// <param name="subscribeType">The type of event to unsubscribe.</param>
		/// <returns>True if the object has unsubscribed to the event successfully.</returns>
		public bool UnsubscribeFrom(ISubscriber subscriber, EPublicationType subscribeType)
		{
			return true;
		}
  }
}
