/*
 * Generic storage contract whose insert and update return the stored element rather than a success
 * flag; delete and load each work on all, one or a list.
 */
using System;
using System.Collections.Generic;

namespace VELRENIA.Data.Managers
{
    interface ICFDataManager<T>
    {
        T Insertar(T elemento);
        IList<T> Insertar(IList<T> elemento);
        T Update(T elemento);
        Boolean Borrar();
        Boolean Borrar(T elemento);
        Boolean Borrar(IList<T> elemento);
        IList<T> Load();
        IList<T> Load(IList<int> ids);
        T Load(int id);
        T Load(T elemento);
    }
}
