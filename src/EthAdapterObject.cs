/*
 * Adapter object holding a raw EthAdapterFrame pointer, so it needs unsafe code.
 */
using WLRemoting;

class EthAdapterObject : AdapterObject, IEthAdapterObject
{
    unsafe public EthAdapterFrame * m_pEthFrame;
    unsafe public EthAdapterObject()
    {
        // The pointer starts null; check it before dereferencing.
        m_pEthFrame = null;
    }
}
