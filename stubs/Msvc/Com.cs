// Stand-in for the OLE/COM helpers the files call: BSTRs (byte length before the characters) and
// VARIANTs on the C++ heap, and comutil's _com_issue_error.
using System.Runtime.InteropServices;

internal partial class Module1
{
    private static unsafe char* AllocBstr(void* psz, uint len)
    {
        byte* block = (byte*)@new(len + 6u);
        *(uint*)block = len;
        if (psz != null) memmove(block + 4, psz, len);
        return (char*)(block + 4);
    }

    internal static unsafe char* SysAllocString(char* psz) => psz == null ? null : AllocBstr(psz, (uint)wcslen(psz) * 2u);

    internal static unsafe char* SysAllocStringByteLen(int psz, uint len) => AllocBstr((void*)psz, len);

    internal static unsafe uint SysStringByteLen(int bstr) => bstr == 0 ? 0u : *(uint*)(bstr - 4);

    internal static uint SysStringByteLen(uint bstr) => SysStringByteLen((int)bstr);

    internal static void SysFreeString(int bstr)
    {
        if (bstr != 0) delete(bstr - 4);
    }

    internal static unsafe void VariantInit(tagVARIANT* pvarg)
    {
        ((long*)pvarg)[0] = 0;
        ((long*)pvarg)[1] = 0;
    }

    // VT_BSTR (8) values are copied; every other type is copied as it stands.
    internal static unsafe int VariantCopy(tagVARIANT* pvargDest, tagVARIANT* pvargSrc)
    {
        if (*(short*)pvargDest == 8) SysFreeString(*(int*)((byte*)pvargDest + 8));
        ((long*)pvargDest)[0] = ((long*)pvargSrc)[0];
        ((long*)pvargDest)[1] = ((long*)pvargSrc)[1];
        if (*(short*)pvargSrc == 8) *(int*)((byte*)pvargDest + 8) = (int)SysAllocStringByteLen(*(int*)((byte*)pvargSrc + 8), SysStringByteLen(*(int*)((byte*)pvargSrc + 8)));
        return 0;
    }

    internal static void _com_issue_error(int hr) => throw new COMException(null, hr);
}
