/*
 * Four-byte native value type whose copy and release hooks forward to Module1.ConstructString and
 * Module1.DestroyString; ServerAppObject.CMShareDisconnect builds one from a managed adapter name.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

namespace ATL
{
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct NativePointerHolder
    {
        [SpecialName]
        public static unsafe void CopyFrom(NativePointerHolder* a, NativePointerHolder* b)
        {
            Module1.ConstructString(a, b);
        }

        [SpecialName]
        public static unsafe void Release(NativePointerHolder* a)
        {
            Module1.DestroyString(a);
        }
    }
}
