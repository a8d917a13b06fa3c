// Stand-in for the database behind 003's PersistenceFacade (the maker's MySQL-backed facade, as in 011;
// no schema for ExpectedValue exists in the tree). Objects are kept in memory: Set stores, Get returns
// the stored objects whose class name is asked for.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MuxBoardControl.Persistency.DAL
{
    public class PersistenceFacade : IPersistenceFacade
    {
        private static PersistenceFacade m_facade;
        private readonly List<object> m_objects = new List<object>();

        public static PersistenceFacade GetInstance
        {
            get
            {
                if (m_facade == null)
                    m_facade = new PersistenceFacade();
                return m_facade;
            }
        }

        public List<object> Get(string className)
        {
            return m_objects.Where(o => o.GetType().Name == className).ToList();
        }

        public List<object> Get(object filter, string className)
        {
            return Get(className);
        }

        public object Get(Guid uid, string className)
        {
            return null;
        }

        public void Set(object obj)
        {
            m_objects.Add(obj);
        }

        public void Remove(object obj, bool isRealDelete)
        {
            m_objects.Remove(obj);
        }

        public void RecreateDatabase()
        {
            m_objects.Clear();
        }
    }
}
