/*
 * Native string layout with an inline buffer: characters live in _Bx while capacity is below 8,
 * beyond that _Bx holds a heap pointer. InitFrom resets to empty then assigns from b;
 * ReleaseBuffer frees any heap block and resets.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

namespace std
{
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    [UnsafeValueType]
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal struct StringBuffer
    {
        /// <summary>
        /// _Buf and _Ptr overlap at offset 0, placing _Mysize and _Myres at byte offsets 16 and 20,
        /// the offsets the methods below write.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)] internal unsafe struct _Bxty { [FieldOffset(0)] public fixed char _Buf[8]; [FieldOffset(0)] public int _Ptr; }
        public _Bxty _Bx;
        public uint _Mysize;
        public uint _Myres;

        [SpecialName]
        public static unsafe void InitFrom(StringBuffer* a, StringBuffer* b)
        {
            *(int*)((byte*)a + 20) = 7;
            *(int*)((byte*)a + 16) = 0;
            *(short*)a = 0;
            Module1.AssignStringBuffer(a, b, 0u, uint.MaxValue);
        }

        [SpecialName]
        public static unsafe void ReleaseBuffer(StringBuffer* a)
        {
            // Capacity 8 or more means the first int is a heap pointer to free; the reset that
            // follows restores the empty inline state of capacity 7.
            if (8u <= (uint)(*(int*)((byte*)a + 20)))
            {
                Module1.delete(*(int*)a);
            }
            *(int*)((byte*)a + 20) = 7;
            *(int*)((byte*)a + 16) = 0;
            *(short*)a = 0;
        }
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct EmptyNativeTypeA
    {
        [SpecialName]
        public static unsafe void CopyFrom(EmptyNativeTypeA* a, EmptyNativeTypeA* b)
        {
        }
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct EmptyNativeTypeB
    {
        [SpecialName]
        public static unsafe void CopyFrom(EmptyNativeTypeB* a, EmptyNativeTypeB* b)
        {
        }
    }
}
