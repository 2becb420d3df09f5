using System;
using System.Collections.Generic;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common
{
    /// <summary>
    /// Default implemetation of <see cref="IBaseObject"/> interface
    /// </summary>
    public abstract class BaseObject : IBaseObject, IDisposable
    {
        /// <summary>
        /// Backing field for Property <see cref="Properties"/>
        /// </summary>
        private PropertyCollection _properties;

        /// <summary>
        /// Backing field for Property <see cref="ParentCollection"/>
        /// </summary>
        private IBaseCollection _parentCollection;

        /// <summary>
        /// Backing field for Property <see cref="CurrentCommitState"/>
        /// </summary>
        private CommitState _currentCommitState;

        /// <summary>
        /// Gets the name of the object.
        /// </summary>
        /// <value>Name of the object.</value>
        public abstract string Name { get; }
        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <value>The properties.</value>
        public PropertyCollection Properties
        {
            get { return _properties; }
        }
        /// <summary>
        /// Gets the publication of the object.
        /// </summary>
        /// <value>The publications.</value>
        public IObjectPublicationCollection Publications
        {
            get { return _properties.Publications; }
        }
        /// <summary>
        /// default constructor
        /// </summary>
        protected BaseObject()
        {
            _properties = new PropertyCollection(this);
        }

        /// <summary>
        /// method to call a virtual function  
        /// </summary>
        /// <param name="commitType">commit param </param>
        /// <param name="changedProperties">all changed properties</param>
        /// <returns> true  if call virtual function  OnCommit is  successful  else false</returns>
        internal bool InternalOnCommit(CommitState commitType, ICollection<PropertyItem> changedProperties)
        {
            return OnCommit(commitType, changedProperties);
        }
        /// <summary>
        /// Gets or sets the parent collection.
        /// </summary>
        /// <value>The parent collection.</value>
        public IBaseCollection ParentCollection
        {
            get { return _parentCollection; }
            set { _parentCollection = value; }
        }
        /// <summary>
        /// Gets or sets the state of the current commit.
        /// </summary>
        /// <value>The state of the current commit.</value>
        public virtual CommitState CurrentCommitState
        {
            get
            {
                var state = CommitState.None;
                if (_properties.IsDirty)
                {
                    state = CommitState.Change;
                }
                if (_parentCollection != null)
                {

                    if (_parentCollection.AddingObjects.Contains(this))
                    {
                        state = CommitState.Add;
                    }

                    if (_parentCollection.RemovingObjects.Contains(this))
                    {
                        state = CommitState.Remove;
                    }
                }

                if (_currentCommitState != CommitState.None)
                {
                    state = _currentCommitState;
                }

                return state;
            }
            set { _currentCommitState = value; }
        }
        /// <summary>
        /// Commits all changes.
        /// </summary>
        /// <returns>true if commit is successful else false</returns>
        public bool CommitChanges()
        {
            var result = InternalOnCommit(CurrentCommitState, _properties.ChangingProperties);
            if (result)
            {
                _properties.CommitChanges();
                if (_parentCollection != null)
                {
                    _parentCollection.InternalCommitObject(this);
                }
            }
            else
            {
                UndoChanges();
            }
            return result;
        }
        /// <summary>
        /// Undoes the Changes.
        /// </summary>
        public virtual void UndoChanges()
        {
            _properties.UndoChanges();
            if (_parentCollection != null)
            {
                _parentCollection.InternalUndoObject(this);
            }
            _currentCommitState = CommitState.None;            
        }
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
        public virtual string DisplayPath
        {
            get { return Name; }
        }
        /// <summary>
        /// When method is overriden and return false it will not commit BaseObject (usaully called by CommitChanges())
        /// </summary>        
        protected abstract bool OnCommit(CommitState commitType, ICollection<PropertyItem> changedProperties);

        #region IDisposable Members
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
        /// <summary>
        /// Releases all unmanaged resources and performs other cleanup operations before the
        /// <see cref="BaseObject"/> is reclaimed by garbage collection.
        /// </summary>
        ~BaseObject()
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
