/*
 * Declares untyped storage operations: fetch all, fetch filtered, fetch by Guid, save, remove with
 * an isRealDelete flag, and rebuild the database.
 */
using System;
using System.Collections.Generic;

namespace MuxBoardControl.Persistency.DAL
{
    interface IMapper
    {
        List<Object> Get();
        List<Object> Get(object filter);

        Object Get(Guid uid);
        void Set(Object obj);
        void Remove(Object obj, bool isRealDelete);

        void RecreateDatabase();
    }
}
