/*
 * Native value type whose Assign takes two pointers but copies nothing.
 */
namespace std
{
    internal struct NativeBlock
    {
        public static unsafe void Assign(NativeBlock* target, NativeBlock* source)
        {
        }
    }
}
