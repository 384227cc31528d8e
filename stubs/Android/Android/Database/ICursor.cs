// Stand-in for Android.Database.ICursor of Mono.Android: rows of a content query; here the one row a
// picked file gives (its path in the data column).
using System;

namespace Android.Database
{
    public interface ICursor : Android.Runtime.IJavaObject
    {
        int Count { get; }
        bool MoveToFirst();
        bool MoveToNext();
        int GetColumnIndexOrThrow(string columnName);
        string GetString(int columnIndex);
        void Close();
    }

    /// <summary>Stand-in for Android.Database.MatrixCursor: one row, every column the same value.</summary>
    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        private readonly string[] columnas;
        private readonly string valor;
        private int posicion = -1;

        public MatrixCursor(string[] columnNames, string value)
        {
            columnas = columnNames;
            valor = value;
        }

        public int Count => valor == null ? 0 : 1;

        public bool MoveToFirst()
        {
            posicion = 0;
            return Count > 0;
        }

        public bool MoveToNext() => ++posicion < Count;

        public int GetColumnIndexOrThrow(string columnName)
        {
            int i = Array.IndexOf(columnas, columnName);
            if (i < 0) throw new ArgumentException("column '" + columnName + "' does not exist");
            return i;
        }

        public string GetString(int columnIndex) => posicion >= 0 && posicion < Count ? valor : throw new IndexOutOfRangeException();

        public void Close()
        {
        }
    }
}
