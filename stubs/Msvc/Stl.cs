// Stand-in for the parts of Microsoft's STL the files call: wstring::assign, vector::_Reserve for the
// two pointer vectors (4-byte elements on the C++ heap), iterator orphaning, locale and exception helpers.
using System;

internal partial class Module1
{
    internal static unsafe std.StringBuffer* AssignStringBuffer(std.StringBuffer* a, std.StringBuffer* _Right, uint _Roff, uint _Count)
    {
        if (_Right->_Mysize < _Roff) throw new ArgumentOutOfRangeException(nameof(_Roff));
        uint count = Math.Min(_Count, _Right->_Mysize - _Roff);
        char* source = (8u <= _Right->_Myres ? (char*)_Right->_Bx._Ptr : (char*)_Right) + _Roff;
        if (a->_Myres < count)
        {
            char* buffer = AllocateCharBuffer(count + 1u, 0);
            memmove(buffer, source, count * 2u);
            if (8u <= a->_Myres) delete(a->_Bx._Ptr);
            a->_Bx._Ptr = (int)buffer;
            a->_Myres = count;
        }
        else
        {
            memmove(8u <= a->_Myres ? (char*)a->_Bx._Ptr : (char*)a, source, count * 2u);
        }
        ResizeString(a, count);
        return a;
    }

    // _Myfirst +0, _Mylast +4, _Myend +8 as 4-byte pointers; the elements move to a block of the new capacity.
    private static unsafe void ReallocateIntVector(int* vector, uint capacity)
    {
        int* first = (int*)@new(capacity * 4u);
        memmove(first, (void*)vector[0], (uint)(vector[1] - vector[0]));
        delete(vector[0]);
        vector[1] = (int)first + (vector[1] - vector[0]);
        vector[2] = (int)first + (int)capacity * 4;
        vector[0] = (int)first;
    }

    internal static unsafe void ReserveVector(std.AdapterFrameVector* vector, uint _Count)
    {
        uint size = GetVectorSize(vector) + _Count;
        if (GetVectorCapacity(vector) < size) ReallocateIntVector((int*)vector, CalculateGrowth(vector, size));
    }

    internal static unsafe void ReservePointerVector(std.PointerVectorData* vector, uint _Count)
    {
        uint size = GetVectorSize(vector) + _Count;
        if (GetVectorCapacity(vector) < size) ReallocateIntVector((int*)vector, GrowCapacity(vector, size));
    }

    internal static unsafe void OrphanIterators(std._Container_base0* a) { }

    internal static unsafe void OrphanAllIterators(std._Container_base0* a) { }

    // locale::_Locimp::_Incref: the reference count follows the facet's vtable.
    internal static unsafe void LocaleIncref(int ptr)
    {
        if (ptr != 0) ((int*)ptr)[1]++;
    }

    // exception: +4 what-string, +8 whether it is owned.
    internal static unsafe void DestroyStdException(std.exception* a)
    {
        if (*(int*)((byte*)a + 8) != 0) delete(*(int*)((byte*)a + 4));
    }

    internal static unsafe void __ExceptionPtrCopy(void* _Dest, void* _Src) => *(long*)_Dest = *(long*)_Src;
}
