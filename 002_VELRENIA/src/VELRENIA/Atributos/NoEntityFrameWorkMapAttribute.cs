using System;

namespace VELRENIA.Atributos
{
    /// <summary>
    /// Marks an entity property that an Entity Framework mapping must leave alone. It carries no
    /// data; the SQLite managers write their SQL by hand and do not look for it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class NoEntityFrameWorkMapAttribute : Attribute
    {
    }
}
