using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common.Notification;
using System.Collections;
using System.Collections.Generic;

namespace DORVERIO.Developer.Infrastructure.Common
{
    /// <summary>
    /// Represents a property in IBaseObject collection 
    /// </summary>
    public class PropertyItem
    {
        PropertyCollection _parent;
        string _name;
        object _currentValue;
        object _newValue;

        /// <summary>
        /// Starts as Normal. Changing means a pending value sits in _newValue until commit or undo.
        /// </summary>
        PropertyState _propertyState = PropertyState.Normal;
        internal PropertyItem(PropertyCollection parent, string name, object value)
        {
            _parent = parent;
            _name = name;
            _currentValue = value;
        }
        /// <summary>
        /// Gets the name of property
        /// </summary>
        /// <value>The name of the property.</value>
        public string Name
        {
            get { return _name; }
        }
        /// <summary>
        /// Gets or sets the value of the proprety.
        /// </summary>        
        public object Value
        {
            get
            {
                // While a change is pending, Value shows the new value and CurrentValue still
                // shows the stored one.
                if (_propertyState == PropertyState.Changing)
                    return _newValue;
                return _currentValue;
            }
            set
            {
                // Any assignment marks the property Changing, even to an equal value. _newValue
                // must be set before the parent is told, because the parent publishes NewValue.
                _propertyState = PropertyState.Changing;
                _newValue = value;
                _parent.OnInternalPropertyChanging(this);
            }
        }
        /// <summary>
        /// Gets the current (stored) value of the proprty.
        /// </summary>        
        public object CurrentValue
        {
            get { return _currentValue; }
        }
        /// <summary>
        /// Gets the new (uncommited) value of the property.
        /// </summary>        
        public object NewValue
        {
            get { return _newValue; }
        }
        internal void InternalCommit()
        {
            // Does nothing unless a change is pending, so calling it twice is harmless.
            if (_propertyState != PropertyState.Changing)
                return;
            // For example, CurrentValue 1 and Value set to 2 give CurrentValue 2 and NewValue null
            // after commit.
            _currentValue = _newValue;
            _newValue = null;
            _propertyState = PropertyState.Normal;
            return;
        }
        internal void InternalUndo()
        {
            if (_propertyState != PropertyState.Changing)
                return;
            // Drops the pending value. CurrentValue is left untouched.
            _newValue = null;
            _propertyState = PropertyState.Normal;
            return;
        }
    }
    /// <summary>
    /// Serves to manage property included in <see cref="BaseCollection"/>
    /// </summary>
    public class PropertyCollection : CollectionBase
    {
        /// <summary>
        /// Gets a value indicating whether this <see cref="PropertyCollection"/> is dirty.
        /// </summary>
        /// <value><c>true</c> if dirty; otherwise, <c>false</c>.</value>
        public bool IsDirty { get { return _isDirty; } }
        private IBaseObject _parent;
        private bool _isDirty = false;
        /// <summary>
        /// Gets the publication of the PropertyCollection.
        /// </summary>
        /// <value>The publications.</value>
        public IObjectPublicationCollection Publications
        {
            get { return _publicationManager; }
        }

        private IObjectPublicationCollection _publicationManager = new ObjectPublicationCollection();
        /// <summary>
        /// Constructor to create new collection 
        /// </summary>
        /// <param name="parent"> parent is IBaseObject </param>
        public PropertyCollection(IBaseObject parent)
        {
            _parent = parent;
        }
        /// <summary>
        /// Name lookup, filled by OnInsert as items enter the list.
        /// </summary>
        private Dictionary<string, PropertyItem> _indexNameToValue = new Dictionary<string, PropertyItem>();
        /// <summary>
        /// Gets  the <see cref="PropertyItem"/> with the specified name.
        /// </summary>        
        public PropertyItem this[string name]
        {
            get
            {
                // An unknown name yields null rather than an exception.
                if (_indexNameToValue.ContainsKey(name))
                {
                    return _indexNameToValue[name];
                }
                return null;
            }
        }
     
        /// <summary>
        /// Properties with a pending change, each listed once, in the order they first changed.
        /// </summary>
        private List<PropertyItem> _changingProperties = new List<PropertyItem>();
       
        /// <summary>
        /// The collection of changing properties.
        /// </summary>      
        public ICollection<PropertyItem> ChangingProperties { get { return _changingProperties; } }
        /// <summary>
        /// Override for CollectionBase.OnInsert
        /// </summary>        
        protected override void OnInsert(int index, object value)
        {
            base.OnInsert(index, value);
            var property = (PropertyItem)value;
            // Dictionary.Add throws on a duplicate or null name. Because OnInsert runs before the
            // list insert, such an item is not added to the list.
            _indexNameToValue.Add(property.Name, property);
        }
        internal void OnInternalPropertyChanging(PropertyItem property)
        {
            _isDirty = true;
            // Only the first change to a property before commit raises the changing publication
            // and notifies WorkManager. Later sets just replace NewValue.
            if (!_changingProperties.Contains(property))
            {
                _changingProperties.Add(property);
                _publicationManager.PropertyChangingPublication.Raise(_parent, property.Name, property.NewValue, property.CurrentValue);
                WorkManager.Instance.ObjectChanging(_parent);
            }
        }
        /// <summary>
        /// Adds the specified name and value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <returns>Created PropertyItem</returns>
        public PropertyItem Add(string name, object value)
        {
            var p = new PropertyItem(this, name, value);
            List.Add(p);
            return p;
        }
        /// <summary>
        /// Called by BaseObject to commit all changes
        /// </summary>
        public void CommitChanges()
        {
            foreach (PropertyItem property in _changingProperties)
            {
                // Taken before the commit, because InternalCommit overwrites CurrentValue.
                var oldValue = property.CurrentValue;
                property.InternalCommit();
                _publicationManager.PropertyChangedPublication.Raise(_parent, property.Name, property.CurrentValue, oldValue);
            }
            // Cleared only after the loop, since changing a List<T> while it is being enumerated
            // throws.
            _changingProperties.Clear();
            _isDirty = false;
        }
        /// <summary>
        /// Called by BaseObject to undo changes on current Stream
        /// </summary>
        public void UndoChanges()
        {
            foreach (PropertyItem property in _changingProperties)
            {
                property.InternalUndo();
            }
            // Undo clears the pending list without raising any publication.
            _changingProperties.Clear();
            _isDirty = false;
        }
    }
}
