/*
 * Base for collections of disk-style objects that keeps, next to the list, a case-insensitive
 * dictionary from key to object. The key is the object's Path when usePathToObject is set and its
 * Name otherwise. OnInsert and OnRemove keep the dictionary in step with the list, and
 * UpdateParentIndexOnRename re-keys an entry after a committed rename. Rename and Delete wrap
 * their change in a WorkManager Prepare/Commit pair and return Commit's result; their string
 * overloads find the object through the dictionary. Path properties defer to the parent
 * DiskObject.
 */
using System;
using System.Collections.Generic;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Common;
using System.IO;

namespace DORVERIO.Developer.Infrastructure.Explorer
{
    public abstract class DiskCollection : BaseCollection
    {
        #region Members

        // When you're using this as a document manager for example, the document's Path is the unique key
        // When this is used as a folder manager, the folder name is the unique name, not the path.
        private readonly bool _usePathToObject;

        #endregion

        #region Constructors

        protected DiskCollection()
            : base()
        {
        }

        protected DiskCollection(DiskObject parent)
            : base(parent)
        {
        }

        protected DiskCollection(DiskObject parent, bool usePathToObject) 
            : base(parent)
        {
            // Only this constructor can turn on path keying; the other two leave it false, so
            // those collections key by Name.
            _usePathToObject = usePathToObject;
        }

        #endregion

        #region Methods

        #region parent stuff

        public virtual string LocalPath
        {
            // LocalPath and DisplayPath both need a DiskObject parent; with Parent null they throw
            // NullReferenceException.
            get { return Parent.LocalPath; }
        }

        public override string DisplayPath
        {
            get { return Parent.DisplayPath; }
        }

        public virtual DiskObject Parent
        {
            get { return base.Parent as DiskObject; }
        }

        #endregion


        #region Indexing
        /// <summary>
        /// OrdinalIgnoreCase makes "Report.sql" and "report.sql" the same key, so the two cannot
        /// both be indexed.
        /// </summary>
        private Dictionary<string, DiskObject> _indexKeyToObject = new Dictionary<string, DiskObject>(StringComparer.OrdinalIgnoreCase);


        private string Key(DiskObject diskObject)
        {
            // The key kind is fixed per collection, so insert, remove, lookup and rename all use
            // the same one.
            return _usePathToObject ? diskObject.Path : diskObject.Name;
        }

        protected override void OnInsert(int index, object value)
        {
            DiskObject diskObject = value as DiskObject;
            if (diskObject != null)
            {
                // An object whose key is already indexed is neither indexed nor passed to
                // base.OnInsert; the index keeps pointing at the first object.
                if (!_indexKeyToObject.ContainsKey(Key(diskObject)))
                {
                    _indexKeyToObject.Add(Key(diskObject), diskObject);
                    base.OnInsert(index, value);
                }
            }
        }


        protected override void OnRemove(int index, object value)
        {
            DiskObject diskObject = value as DiskObject;
            if (diskObject != null)
            {
                if (_indexKeyToObject.ContainsKey(Key(diskObject)))
                {
                    // Removal is by key, so it drops whatever object that key maps to.
                    _indexKeyToObject.Remove(Key(diskObject));
                }
            }
            // base.OnRemove runs for every value, including ones that were never indexed or are
            // not DiskObjects.
            base.OnRemove(index, value);
        }

        #endregion

        #region Contains

        public bool Contains(string search)
        {
            // Searches the index rather than the list, so the search string must be a key of the
            // same kind (path or name); matching ignores case.
            return _indexKeyToObject.ContainsKey(search);
        }

        #endregion

        #region Rename


        public bool Rename(string name, string newName)
        {
            // The dictionary indexer throws KeyNotFoundException when no object has that key.
            return Rename(_indexKeyToObject[name], newName);
        }

        public virtual bool Rename(DiskObject obj, string newName)
        {
            if (newName == null) throw new ArgumentNullException("newName");
            bool result = false;
            // A null object, CanRename false or an empty name returns false without opening a job;
            // a null newName throws before these checks.
            if (obj != null && obj.CanRename && newName.Length > 0)
            {
                WorkManager.Instance.Prepare("job.rename");

                if (obj.IsLocked)
                {
                    // A locked object raises a LockError instead of being renamed; Commit still
                    // runs and its result is returned.
                    WorkManager.Instance.RaiseError(ErrorType.Error, obj, "LockError", null, obj.Name);
                }
                else
                {
                    // EnterName only stages the value; the index changes later, when the commit
                    // reaches DiskObject.OnCommit, which calls UpdateParentIndexOnRename.
                    obj.EnterName(newName);
                }

                result = WorkManager.Instance.Commit();

            }
            return result;
        }

        internal void UpdateParentIndexOnRename(DiskObject obj)
        {
            string currentName;
            string newName;
            if (_usePathToObject)
            {
                // Relies on CurrentValue still holding the old key and NewValue the new one at
                // this stage of the commit.
                currentName = obj.Properties["path"].CurrentValue.ToString();
                newName = obj.Properties["path"].NewValue.ToString();
            }
            else
            {
                currentName = obj.Properties["name"].CurrentValue.ToString();
                newName = obj.Properties["name"].NewValue.ToString();
            }

            _indexKeyToObject.Remove(currentName);
            // Dictionary.Add throws ArgumentException if another object already holds the new key.
            _indexKeyToObject.Add(newName, obj);
        }
        #endregion

        #region Delete
        /// <summary>
        /// Delete the object with the specified name
        /// </summary>
        /// <returns>True if the commit was successful, false otherwise</returns>
        public bool Delete(string name)
        {
            return Delete(name, false);
        }

        public virtual bool Delete(string name, bool force)
        {
            return Delete(_indexKeyToObject[name], force);
        }

        public virtual bool Delete(DiskObject obj)
        {
            return Delete(obj, false);
        }

        public virtual bool Delete(DiskObject obj, bool force)
        {
            bool result = false;
            // force only bypasses CanDelete; a null object still returns false.
            if (obj != null && (obj.CanDelete || force))
            {
                WorkManager.Instance.Prepare("job.deleteObject");
                InternalRemoveObject(obj);
                result = WorkManager.Instance.Commit();
            }
            return result;
        }
        #endregion

        #region ObjectFromKey
        protected DiskObject ObjectFromKey(string key)
        {
            DiskObject result;
            // TryGetValue leaves result null for an unknown key, unlike the indexer used by Rename
            // and Delete.
            _indexKeyToObject.TryGetValue(key, out result);
            return result;
        }
        #endregion

        #region Refresh

        /// <summary>
        /// Refresh this collection
        /// </summary>
        public virtual void Refresh()
        {
        }
        #endregion
        #endregion
    }
}
