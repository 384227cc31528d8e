/*
 * Pairs an integer server id with a Guid for records kept in sync.
 */
using System;

namespace VELRENIA.Clases
{
    interface IBaseSincroniza
    {
        int IdServer { get; set; }
        Guid UniqueId { get; set; }
    }
}
