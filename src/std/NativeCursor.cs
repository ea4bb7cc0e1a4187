/*
 * Native value type whose Assign takes two pointers but copies nothing.
 */
namespace std
{
    internal struct NativeCursor
    {
        public static unsafe void Assign(NativeCursor* target, NativeCursor* source)
        {
        }
    }
}
