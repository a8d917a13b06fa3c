/*
 * Base for per-class mappers that caches objects loaded by id. Get(Guid) serves an id from the
 * cache when present and otherwise loads it with the subclass's GetFromStorage.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RenlaLix.Persistency.DAL
{
    public abstract class PersistenceLayerMapper : IMapper
    {
        #region attributes

        /// <summary>
        /// Keyed by the Guid's string form. Entries are never removed here, and subclasses can read
        /// or replace the whole table through cacheList.
        /// </summary>
        private Hashtable m_list = new Hashtable();

        protected Hashtable cacheList
        {
            get { return m_list; }
            set { m_list = value; }
        }
        #endregion attributes

        #region methods
        
        public abstract List<object> Get(object obj);
        public abstract List<object> Get();
        public abstract void Set(object obj);

        public virtual object Get(Guid uid)
        {
            if (m_list.ContainsKey(uid.ToString()))
            {
                return (object) m_list[uid.ToString()];
            }
            else
            {
                object obj = GetFromStorage(uid);
                // A null result is not cached, so each lookup of a missing id goes back to
                // storage.
                if (obj != null)
                {
                    m_list.Add(uid.ToString(), obj);
            
                }
                return obj;

            }
        }

        public abstract object GetFromStorage(Guid uid);

        public abstract void Remove(object obj,bool isRealDelete);
        
        public abstract void RecreateDatabase();
        #endregion methods
    }
}
