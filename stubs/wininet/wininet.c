/*
 * Stand-in for the one function of Windows' wininet.dll that ObteVex uses
 * (ConnTCP.IsInternetConnected): Mono loads this libwininet.so in its place
 * through the dllmap in ObteVex.dll.config. It answers for real from the host's
 * interfaces: an up, running, non-loopback IPv4 interface means connected.
 */
#include <ifaddrs.h>
#include <net/if.h>
#include <sys/socket.h>

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(int *flags, int reserved)
{
    struct ifaddrs *list, *ifa;
    int connected = 0;
    (void)reserved;
    if (flags)
        *flags = 0;
    if (getifaddrs(&list) != 0)
        return 0;
    for (ifa = list; ifa; ifa = ifa->ifa_next) {
        if (ifa->ifa_addr && ifa->ifa_addr->sa_family == AF_INET &&
            (ifa->ifa_flags & IFF_UP) && (ifa->ifa_flags & IFF_RUNNING) &&
            !(ifa->ifa_flags & IFF_LOOPBACK)) {
            connected = 1;
            break;
        }
    }
    freeifaddrs(list);
    if (connected && flags)
        *flags = INTERNET_CONNECTION_LAN;
    return connected;
}
