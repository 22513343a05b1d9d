// Stand-in for Broadcom's BCMP2P library: a P2P session is an int[] of role flags in the kernel handle
// table (IsAP, IsDHCPOn, IsDiscovering, IsGroupOwner, IsSoftAPOn, IsSTA, IsWPSWindowOpen).
internal partial class Module1
{
    internal static int bcmp2pUseWpsVersion1;

    private static int BCMP2PFlag(uint hP2P, int flag) => GetHandle((int)hP2P) is int[] session ? session[flag] : 0;

    internal static int BCMP2PIsAP(uint hP2P) => BCMP2PFlag(hP2P, 0);

    internal static int BCMP2PIsDHCPOn(uint hP2P) => BCMP2PFlag(hP2P, 1);

    internal static int BCMP2PIsDiscovering(uint hP2P) => BCMP2PFlag(hP2P, 2);

    internal static int BCMP2PIsGroupOwner(uint hP2P) => BCMP2PFlag(hP2P, 3);

    internal static int BCMP2PIsSoftAPOn(uint hP2P) => BCMP2PFlag(hP2P, 4);

    internal static int BCMP2PIsSTA(uint hP2P) => BCMP2PFlag(hP2P, 5);

    internal static int BCMP2PIsWPSWindowOpen(uint hP2P) => BCMP2PFlag(hP2P, 6);

    internal static void BCMP2PSetSoftAPUseWPSVersion1(int bUseV1) => bcmp2pUseWpsVersion1 = bUseV1;
}
