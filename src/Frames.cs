internal partial class Module1
{
    private static int adapterFrameClass, nonWlAdapterFrameClass;

    internal static unsafe CRuntimeClass* GetBaseFrameRuntimeClass() => AfxRuntimeClass(ref adapterFrameClass, "AdapterFrame", uwe());

    internal static unsafe CRuntimeClass* GetNonWlBaseRuntimeClass() => AfxRuntimeClass(ref nonWlAdapterFrameClass, "NonWlAdapterFrame", GetBaseFrameRuntimeClass());

    internal static unsafe CRuntimeClass* oze() => GetNonWlBaseRuntimeClass();
}
