/*
 * Two internal modes: AddOnly is zero and AddOrUpdate is one.
 */
namespace Ionic.Zip
{
    internal enum AddOrUpdateAction
    {
        AddOnly = 0,
        AddOrUpdate = 1,
    }
}
