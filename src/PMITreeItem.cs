/*
 * Fixed 40-byte layout that is destroyed by handing its start to Module1.cgk as a GeoString.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 40)]
struct PMITreeItem
{
    public static unsafe void Destroy(PMITreeItem* target)
    {
        Module1.cgk((GeoString*)target);
    }
}
