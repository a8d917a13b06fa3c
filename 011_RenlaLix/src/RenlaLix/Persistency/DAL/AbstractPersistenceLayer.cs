/*
 * Routes generic get, save and remove calls to a per-class mapper chosen by class name. A subclass
 * supplies the name-to-mapper table through GetMappers, which the base constructor calls once.
 * Every operation then looks the name up, logs and throws for an unknown name, and forwards the
 * call to that mapper. Set and Remove take the name from the object's runtime type rather than
 * from an argument.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

using RenlaLix.Persistency.DAL.MySQL;

namespace RenlaLix.Persistency.DAL
{
    internal abstract class AbstractPersistenceLayer : IPersistenceFacade
    {
        #region attributes

        /// <summary>
        /// Keys are class-name strings and values are mapper objects; every lookup casts the value
        /// to IMapper.
        /// </summary>
        public Hashtable m_mappers;

        #endregion attributes

        #region methods
        public abstract Hashtable GetMappers();

        /// <summary>
        /// GetMappers is abstract and is called here, before the subclass constructor body runs, so
        /// an override must build its table without relying on anything that body sets.
        /// </summary>
        public AbstractPersistenceLayer()
        {
            m_mappers = GetMappers();
        }

        /// <summary>
        /// Returns everything the mapper for className loads; an unknown name is logged at Error
        /// level and throws.
        /// </summary>
        public List<object> Get(string className)
        {
            if (!m_mappers.ContainsKey(className))
            {
                SingletonLogger.Logger.Log.Instance.LogMsg(String.Format("Unhandled class type ({0}) in DAL.", className), SingletonLogger.Logger.Log.Level.Error);
                throw new Exception(String.Format("Unhandled class type ({0}) in DAL.", className));
            }

            IMapper mapper = (IMapper) m_mappers[className];

            return mapper.Get();
        }

        public List<object> Get(object filter,string className)
        {
            if (!m_mappers.ContainsKey(className))
            {
                SingletonLogger.Logger.Log.Instance.LogMsg(String.Format("Unhandled class type ({0}) in DAL.", className), SingletonLogger.Logger.Log.Level.Error);
                throw new Exception(String.Format("Unhandled class type ({0}) in DAL.", className));
            }

            IMapper mapper = (IMapper)m_mappers[className];

            return mapper.Get(filter);

        }

        /// <summary>
        /// For mappers derived from PersistenceLayerMapper this reaches the cached Get(Guid), so
        /// repeated calls for the same uid can return the same instance.
        /// </summary>
        public object Get(Guid uid,string className)
        {
            if (!m_mappers.ContainsKey(className))
            {
                SingletonLogger.Logger.Log.Instance.LogMsg(String.Format("Unhandled class type ({0}) in DAL.", className), SingletonLogger.Logger.Log.Level.Error);
                throw new Exception(String.Format("Unhandled class type ({0}) in DAL.", className));
            }

            IMapper mapper = (IMapper)m_mappers[className];

            return mapper.Get(uid);
        }

        public void Set(object obj)
        {
            // GetType().Name is the simple type name without namespace, so the object's class must
            // be registered under exactly that name; a null obj throws here before any lookup.
            Type type = obj.GetType();
            
            if (!m_mappers.ContainsKey(type.Name))
            {
                SingletonLogger.Logger.Log.Instance.LogMsg(String.Format("Unhandled class type ({0}) in DAL.", type.Name), SingletonLogger.Logger.Log.Level.Error);
                throw new Exception(String.Format("Unhandled class type ({0}) in DAL.", type.Name));
            }

            IMapper mapper = (IMapper)m_mappers[type.Name];

            mapper.Set(obj);
        }

        public void Remove(object obj, bool isRealDelete)
        {
            // Uses the same name rule as Set; isRealDelete is passed to the mapper unchanged.
            Type type = obj.GetType();
            
            if (!m_mappers.ContainsKey(type.Name))
            {
                SingletonLogger.Logger.Log.Instance.LogMsg(String.Format("Unhandled class type ({0}) in DAL.", type.Name), SingletonLogger.Logger.Log.Level.Error);
                throw new Exception(String.Format("Unhandled class type ({0}) in DAL.", type.Name));
            }

            IMapper mapper = (IMapper) m_mappers[type.Name];

            mapper.Remove(obj,isRealDelete);

        }
        /// <summary>
        /// Calls RecreateDatabase on every registered mapper in the Hashtable's enumeration order,
        /// which is not defined; an exception from one mapper stops the rest.
        /// </summary>
        public void RecreateDatabase()
        {
            foreach(string class_name in m_mappers.Keys)
            {
                IMapper mapper = (IMapper)m_mappers[class_name];
                mapper.RecreateDatabase();;
            }
            
        }
       
        #endregion methods
    }
}
