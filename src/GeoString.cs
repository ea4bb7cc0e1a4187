/*
 * Fixed 24-byte layout whose copy and destruction are passed by pointer to Module1.cgj and
 * Module1.cgk.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct GeoString
{
    public static unsafe void CopyFrom(GeoString* target, GeoString* source)
    {
        Module1.cgj(target, source);
    }

    public static unsafe void Destroy(GeoString* target)
    {
        Module1.cgk(target);
    }
}
