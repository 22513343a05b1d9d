// Stand-in for the C runtime: the C++ heap (operator new/delete and the allocation names the files use)
// over one region reserved below 2 GB, so that the 32-bit code's (int)pointer casts round-trip, and the
// memory, wide-string, time and random routines the files call.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
    [DllImport("libc")] private static extern nint mmap(nint addr, nuint length, int prot, int flags, int fd, nint offset);

    private static unsafe byte* heapNext, heapEnd;
    private static readonly Dictionary<uint, Stack<nint>> heapFree = new Dictionary<uint, Stack<nint>>();
    private static unsafe char* wcstokNext;
    internal static uint crtRandSeed;

    // Each block has an 8-byte header holding its size; freed blocks are reused for the same size.
    internal static unsafe void* @new(uint size)
    {
        uint n = (size + 15u) & ~7u;
        lock (heapFree)
        {
            byte* p;
            if (heapFree.TryGetValue(n, out Stack<nint> free) && free.Count > 0)
            {
                p = (byte*)free.Pop();
                for (uint i = 8; i < n; i += 8) *(long*)(p + i) = 0;
            }
            else
            {
                for (nint addr = 0x10000000; heapNext == null && addr < 0x70000000; addr += 0x10000000)
                {
                    // PROT_READ|PROT_WRITE, MAP_PRIVATE|MAP_ANONYMOUS|MAP_FIXED_NOREPLACE
                    if (mmap(addr, 0x10000000, 3, 0x100022, -1, 0) == addr)
                    {
                        heapNext = (byte*)addr;
                        heapEnd = heapNext + 0x10000000;
                    }
                }
                if (heapNext == null || heapNext + n > heapEnd) throw new OutOfMemoryException();
                p = heapNext;
                heapNext += n;
            }
            *(uint*)p = n;
            return p + 8;
        }
    }

    internal static unsafe void delete(void* p)
    {
        if (p == null) return;
        byte* block = (byte*)p - 8;
        lock (heapFree)
        {
            if (!heapFree.TryGetValue(*(uint*)block, out Stack<nint> free)) heapFree[*(uint*)block] = free = new Stack<nint>();
            free.Push((nint)block);
        }
    }

    internal static unsafe void delete(int p) => delete((void*)p);

    internal static unsafe void* AllocateBuffer(uint size) => @new(size);

    internal static unsafe char* AllocateCharBuffer(uint _Count, int hint) => (char*)@new(_Count * 2);

    internal static unsafe AdapterFrame** AllocateFrameBuffer(uint _Count, AdapterFrame** hint) => (AdapterFrame**)@new(_Count * 4);

    internal static unsafe BCMP2P_PERSISTENT** AllocatePointerBuffer(uint _Count, BCMP2P_PERSISTENT** hint) => (BCMP2P_PERSISTENT**)@new(_Count * 4);

    internal static unsafe void ___CxxCallUnwindDelDtor(delegate*<void*, void> pfnDelDtor, void* pThis) => pfnDelDtor(pThis);

    internal static unsafe void* memmove(void* _Dst, void* _Src, uint _Size)
    {
        Buffer.MemoryCopy(_Src, _Dst, _Size, _Size);
        return _Dst;
    }

    internal static unsafe int memcpy_s(void* _Dst, uint _DstSize, void* _Src, uint _MaxCount)
    {
        if (_MaxCount == 0) return 0;
        if (_Dst == null || _Src == null) return 22;
        if (_DstSize < _MaxCount) return 34;
        memmove(_Dst, _Src, _MaxCount);
        return 0;
    }

    internal static unsafe char* FindWideChar(char* _Str, char _Ch)
    {
        for (; ; _Str++)
        {
            if (*_Str == _Ch) return _Str;
            if (*_Str == '\0') return null;
        }
    }

    internal static unsafe char* FindLastWideChar(char* _Str, char _Ch)
    {
        char* result = null;
        for (; ; _Str++)
        {
            if (*_Str == _Ch) result = _Str;
            if (*_Str == '\0') return result;
        }
    }

    internal static unsafe char* FindWideString(char* _Str, char* _SubStr)
    {
        for (; ; _Str++)
        {
            int i = 0;
            while (_SubStr[i] != '\0' && _Str[i] == _SubStr[i]) i++;
            if (_SubStr[i] == '\0') return _Str;
            if (*_Str == '\0') return null;
        }
    }

    internal static unsafe char* _wcsupr(char* _String)
    {
        for (char* p = _String; *p != '\0'; p++) *p = char.ToUpperInvariant(*p);
        return _String;
    }

    internal static unsafe int wcsncpy_s(char* _Dst, uint _SizeInWords, char* _Src, uint _MaxCount)
    {
        uint i = 0;
        for (; i < _MaxCount && _Src[i] != '\0'; i++)
        {
            if (i + 1 >= _SizeInWords) { *_Dst = '\0'; return 34; }
            _Dst[i] = _Src[i];
        }
        _Dst[i] = '\0';
        return 0;
    }

    internal static unsafe char* wcstok(char* _Str, char* _Delim)
    {
        char* p = _Str != null ? _Str : wcstokNext;
        if (p == null) return null;
        while (*p != '\0' && FindWideChar(_Delim, *p) != null) p++;
        if (*p == '\0') return wcstokNext = null;
        char* token = p;
        while (*p != '\0' && FindWideChar(_Delim, *p) == null) p++;
        wcstokNext = *p != '\0' ? p + 1 : null;
        *p = '\0';
        return token;
    }

    // Legacy _vswprintf over a 32-bit va_list (4-byte slots): %d %i %u %x %c %s and %%.
    internal static unsafe int _vswprintf(char* _Dest, char* _Format, sbyte* _ArgList)
    {
        var text = new System.Text.StringBuilder();
        int* arg = (int*)_ArgList;
        for (char* f = _Format; *f != '\0'; f++)
        {
            if (*f != '%' || *++f == '%') { text.Append(*f); continue; }
            int value = *arg++;
            text.Append(*f == 'u' ? ((uint)value).ToString() : *f == 'x' ? value.ToString("x") : *f == 'c' ? ((char)value).ToString() : *f == 's' ? new string((char*)value) : value.ToString());
        }
        for (int i = 0; i < text.Length; i++) _Dest[i] = text[i];
        _Dest[text.Length] = '\0';
        return text.Length;
    }

    internal static unsafe long _time64(long* _Time)
    {
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (_Time != null) *_Time = now;
        return now;
    }

    internal static void srand(uint _Seed) => crtRandSeed = _Seed;
}
