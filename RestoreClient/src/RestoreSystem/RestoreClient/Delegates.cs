/*
 * Declares an event delegate following the .NET (source, event-args) handler pattern.
 */
namespace RestoreSystem.RestoreClient
{

    public delegate void ExpandTreeViewNodeRecursivelyProgressed(object source, ExpandTreeViewNodeRecursivelyProgressedEventArgs e);
}
