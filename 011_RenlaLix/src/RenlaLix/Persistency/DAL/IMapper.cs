using System;
using System.Collections.Generic;

namespace RenlaLix.Persistency.DAL
{
    /// <summary>
    /// Per-class storage mapper; it works like the facade but without a class name.
    /// </summary>
    interface IMapper
    {
        // gets all objects + the childs in the lists
        List<Object> Get();

        // gets all objects + the childs in the lists
        List<Object> Get(Object filter);

        // get a specific object
        Object Get(Guid uid);

        // Generic save function.
        void Set(Object obj);

        // removes from db
        void Remove(Object obj, Boolean isRealDelete);

        /// <summary>
        /// Rebuilds the storage for this mapper, losing its saved objects.
        /// </summary>
        void RecreateDatabase();
    }
}
