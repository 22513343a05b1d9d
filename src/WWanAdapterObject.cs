/*
 * Adapter object holding a raw WWanAdapterFrame pointer, so it needs unsafe code.
 */
using WLRemoting;

class WWanAdapterObject : AdapterObject, IWWanAdapterObject
{
    unsafe public WWanAdapterFrame * m_pWWanFrame;
    unsafe public WWanAdapterObject()
    {
        // The pointer starts null; check it before dereferencing.
        m_pWWanFrame = null;
    }
}
