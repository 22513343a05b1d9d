class VirtualWlAdapterObject : AdapterObject
{
    unsafe public VirtualWlAdapterFrame * m_pVirtualWlFrame;
    unsafe public VirtualWlAdapterObject()
    {
        m_pVirtualWlFrame = null;
    }
}
