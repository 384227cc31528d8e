/*
 * Generic storage contract that reports success as booleans for insert, update and delete, adds a
 * list update from server data, and loads all, by ids or one.
 */
using System;
using System.Collections.Generic;

namespace VELRENIA.Data.Managers
{
    interface IDataManager<T>
    {
        Boolean Insertar(T elemento);
        Boolean Insertar(IList<T> elemento);
        Boolean Update(T elemento);
        Boolean UpdateFromServer(IList<T> elemento);
        Boolean Borrar();
        Boolean Borrar(T elemento);
        Boolean Borrar(IList<T> elemento);
        IList<T> Load();
        IList<T> Load(IList<int> ids);
        T Load(int id);
        T Load(T elemento);
    }
}
