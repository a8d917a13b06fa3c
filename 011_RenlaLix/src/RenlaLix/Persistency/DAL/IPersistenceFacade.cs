using System;
using System.Collections.Generic;

namespace RenlaLix.Persistency.DAL
{
    /// <summary>
    /// Access point for storing calibration objects, which are selected by class name.
    /// </summary>
    public interface IPersistenceFacade
    {
        // gets all objects + the childs in the lists
        List<Object> Get(String className);

        // gets all objects + the childs in the lists
        List<Object> Get(Object filter, String className);

        // get a specific object
        Object Get(Guid uid, String className);

        // Generic save function.
        void Set(Object obj);

        // removes from db
        void Remove(Object obj, Boolean isRealDelete);

        /// <summary>
        /// Drops and rebuilds the store, so all saved objects are lost.
        /// </summary>
        void RecreateDatabase();
    }
}
