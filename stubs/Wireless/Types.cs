// Stand-in for the types of Broadcom's BCMP2P (Wi-Fi Direct) library.
using System.Runtime.InteropServices;

internal struct BCMP2P_PERSISTENT { }
internal struct BCMP2P_PEER_INFO { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCMP2P_CHANNEL { }
internal enum BCMP2P_CHANNEL_CLASS { }
internal enum BCMP2P_NOTIFICATION_CODE { }
internal enum BCMP2P_STATUS { }
