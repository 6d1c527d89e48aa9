/* Stand-in for the cash drawer's USB driver, MSPOS_USB.dll, which is Windows-only.
   The device numbers that have a drawer are listed in MSPOS_DRAWERS, e.g. "0,3". */
#include <stdio.h>
#include <stdlib.h>

static int listed(long long number)
{
    const char *list = getenv("MSPOS_DRAWERS");
    char *end;
    while (list && *list) {
        long n = strtol(list, &end, 10);
        if (end == list) break;
        if (n == number) return 1;
        list = *end == ',' ? end + 1 : end;
    }
    return 0;
}

long long GetDrawerHandle(unsigned char DeviceNumber)
{
    return listed(DeviceNumber) ? DeviceNumber + 1 : 0;
}

int OpenDrawer(long long Handle)
{
    fprintf(stderr, "drawer %lld opened\n", Handle - 1);
    return 1;
}

int ReleaseDrawerHandle(long long Handle)
{
    return listed(Handle - 1);
}
