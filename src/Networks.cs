using ATL;

internal partial class Module1
{
    internal static unsafe void ConstructAvailNet(void* net) => uvs((NativePointerHolder*)((byte*)net + 8));

    internal static unsafe void DestroyAvailNet(void* net) => uvt((NativePointerHolder*)((byte*)net + 8));

    internal static unsafe void AssignDPTNode(DPTNode* node, DPTNode* rhs) => memmove(node, rhs, 36u);
}
