/*
 * Declares the same storage operations selected by a class-name string; the power-supply classes
 * call Get with "ExpectedValue" through PersistenceFacade.GetInstance.
 */
using System;
using System.Collections.Generic;

namespace MuxBoardControl.Persistency.DAL
{
    public interface IPersistenceFacade
    {
        List<Object> Get(string className);
        List<Object> Get(object filter, string className);
        
        Object Get(Guid uid, string className);
        
        void Set(Object obj);
        void Remove(Object obj, bool isRealDelete);
        void RecreateDatabase();
    }
}
