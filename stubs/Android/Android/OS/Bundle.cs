// Stand-in for Android.OS.Bundle and Android.OS.IParcelable of Mono.Android: a map of named values.
using System.Collections.Generic;

namespace Android.OS
{
    public interface IParcelable : Android.Runtime.IJavaObject
    {
    }

    public sealed class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> valores = new Dictionary<string, object>();

        public Bundle()
        {
        }

        public Bundle(Bundle b)
        {
            if (b != null) PutAll(b);
        }

        public int Size() => valores.Count;

        public bool IsEmpty => valores.Count == 0;

        public bool ContainsKey(string key) => valores.ContainsKey(key);

        public ICollection<string> KeySet() => new List<string>(valores.Keys);

        public void Remove(string key) => valores.Remove(key);

        public void Clear() => valores.Clear();

        public void PutAll(Bundle b)
        {
            foreach (var p in b.valores) valores[p.Key] = p.Value;
        }

        private T Leer<T>(string key, T def) => valores.TryGetValue(key, out var v) && v is T t ? t : def;

        public Java.Lang.Object Get(string key) => valores.TryGetValue(key, out var v) ? Java.Lang.Object.Envolver(v) : null;

        public void PutString(string key, string value) => valores[key] = value;
        public void PutInt(string key, int value) => valores[key] = value;
        public void PutLong(string key, long value) => valores[key] = value;
        public void PutBoolean(string key, bool value) => valores[key] = value;
        public void PutDouble(string key, double value) => valores[key] = value;
        public void PutStringArray(string key, string[] value) => valores[key] = value;
        public void PutBundle(string key, Bundle value) => valores[key] = value;
        public void PutParcelable(string key, Java.Lang.Object value) => valores[key] = value;
        public void PutParcelable(string key, IParcelable value) => valores[key] = value;

        public string GetString(string key) => Leer<string>(key, null);
        public string GetString(string key, string defaultValue) => Leer(key, defaultValue);
        public int GetInt(string key) => Leer(key, 0);
        public int GetInt(string key, int defaultValue) => Leer(key, defaultValue);
        public long GetLong(string key) => Leer(key, 0L);
        public long GetLong(string key, long defaultValue) => Leer(key, defaultValue);
        public bool GetBoolean(string key) => Leer(key, false);
        public bool GetBoolean(string key, bool defaultValue) => Leer(key, defaultValue);
        public double GetDouble(string key) => Leer(key, 0d);
        public double GetDouble(string key, double defaultValue) => Leer(key, defaultValue);
        public string[] GetStringArray(string key) => Leer<string[]>(key, null);
        public Java.Lang.Object GetParcelable(string key) => Leer<Java.Lang.Object>(key, null);
    }
}
