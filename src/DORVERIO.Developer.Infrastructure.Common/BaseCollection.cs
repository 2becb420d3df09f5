using System;
using System.Collections;
using System.Collections.Generic;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common.Notification;

namespace DORVERIO.Developer.Infrastructure.Common
{
    /// <summary>
    /// Collection for DORVERIO.Developer.Common.IBaseObject
    /// </summary>
    public class BaseCollection : CollectionBase, IBaseCollection, IDisposable
    {

        /// <summary>
        /// Gets the parent of the BaseCollection.
        /// </summary>
        /// <value>The parent.</value>
        public virtual IBaseObject Parent { get { return _parent; } }
        private IBaseObject _parent;
        #region Public

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public BaseCollection() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseCollection"/> class.
        /// </summary>
        /// <param name="parent">The parent IBaseObject.</param>
        public BaseCollection(IBaseObject parent)
        {
            _parent = parent;
        }
        #endregion

        #endregion

        #region Publications
        /// <summary>
        /// Gets the publication of the BaseCollection.
        /// </summary>
        /// <value>The publications.</value>
        public IPublicationManagerCollection Publications
        {
            get { return _publications; }
        }
        private IPublicationManagerCollection _publications = new PublicationManagerCollection();
        #endregion

        #region IBaseCollection members
        /// <summary>
        /// Gets the objects that adding to the collection is in progress.
        /// </summary>
        /// <value>The objects adding.</value>
        public ICollection<IBaseObject> AddingObjects
        {
            get { return _addingObjects; }
        }
        private List<IBaseObject> _addingObjects = new List<IBaseObject>();

        /// <summary>
        /// Gets objects that removing to the collection is in progress.
        /// </summary>
        /// <value>The objects removing.</value>
        public List<IBaseObject> RemovingObjects
        {
            get { return _removingObjects; }
        }
        private List<IBaseObject> _removingObjects = new List<IBaseObject>();
        #endregion

        #region Internal Logic

        #region Internal Constructors
        /// <summary>
        /// Sets the parent of the BaseCollection.
        /// </summary>
        /// <param name="parent">The parent IBaseObject.</param>
        protected void InternalConstructor(IBaseObject parent)
        {
            _parent = parent;
        }
        #endregion

        #region Internal IBaseCollection methods
        /// <summary>
        /// Adds the object to the collection
        /// </summary>
        /// <param name="obj">The added object.</param>
        /// <param name="existing">if set to <c>true</c> the obj is adding to the collection without commiting.</param>
        protected void InternalAddObject(IBaseObject obj, bool existing = false)
        {
            if (obj == null) throw new ArgumentNullException("obj");
            obj.ParentCollection = this;
            if (existing)
            {
                List.Add(obj);
            }
            else
            {
                _addingObjects.Add(obj);
                _publications.ObjectAddingPublication.Raise(this, obj);
                WorkManager.Instance.ObjectAdding(obj);
            }
        }

        /// <summary>
        /// Removes the specified object from the collection
        /// </summary>
        /// <param name="obj">Removed object</param>
        protected void InternalRemoveObject(IBaseObject obj)
        {
            _removingObjects.Add(obj);
            _publications.ObjectRemovingPublication.Raise(this, obj);
            WorkManager.Instance.ObjectRemoving(obj);
        }
        /// <summary>
        /// Undoes the specified object.
        /// </summary>
        /// <param name="obj">Undoed object.</param>
        public void InternalUndoObject(IBaseObject obj)
        {
            if (_removingObjects.Contains(obj))
            {
                _removingObjects.Remove(obj);
            }
            if (_addingObjects.Contains(obj))
            {
                _addingObjects.Remove(obj);
            }
        }
        /// <summary>
        /// Commits the specified object.
        /// </summary>
        /// <param name="obj">Commited object.</param>
        public void InternalCommitObject(IBaseObject obj)
        {
            if (_addingObjects.Contains(obj))
            {
                List.Add(obj);
                _addingObjects.Remove(obj);
                _publications.ObjectAddedPublication.Raise(this, obj);
            }
            if (_removingObjects.Contains(obj))
            {
                if (List.Contains(obj)) List.Remove(obj);
                _removingObjects.Remove(obj);
                _publications.ObjectRemovedPublication.Raise(this, obj);
            }

        }
        #endregion
        #endregion

        #region IBaseObject members
        /// <summary>
        /// Gets a value indicating whether this instance is locked.
        /// If istance is locked throw exception for any change.
        /// </summary>
        /// <value><c>true</c> if this instance is locked; otherwise, <c>false</c>.</value>
        public virtual bool IsLocked
        {
            get { return false; }
        }
        /// <summary>
        /// Gets the display path.
        /// </summary>
        /// <value>The display path.</value>
        public virtual string DisplayPath { get { return null; } }
        #endregion
        #region IDisposable Members
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {

        }
        /// <summary>
        /// Releases all unmanaged resources and performs other cleanup operations before the
        /// <see cref="BaseCollection"/> is reclaimed by garbage collection.
        /// </summary>
        ~BaseCollection()
        {
            Dispose(false);
        }
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
