/*
 * Fixed 12-byte layout whose copy and destruction go to Module1 routines, with pointers cast to
 * ct* and du*.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct NativeTriplet
{
    public static unsafe void CopyFrom(NativeTriplet* target, NativeTriplet* source)
    {
        Module1.bes((ct*)target, (ct*)source);
    }

    public static unsafe void Destroy(NativeTriplet* target)
    {
        Module1.ber((du*)target);
    }
}
