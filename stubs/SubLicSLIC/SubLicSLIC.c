/* Stand-in for the product activation DLL (SubLicSLIC.dll) on Mono/Linux. There is no licence
 * authority here, so every licence is refused: 2 for a missing file, 13 for an empty one and 1
 * for any other. Also GetVersionEx (kernel32), which the activation page needs for the platform
 * type: it reports this system as a workstation. */
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/utsname.h>

static int refuse(const char *file)
{
    struct stat st;
    if (!file || !*file || stat(file, &st) != 0)
        return 2;  /* ERROR_FILE_NOT_FOUND */
    if (st.st_size == 0)
        return 13; /* ERROR_INVALID_DATA */
    return 1;
}

int ValidateAndInstallTrialSLICbyFile(const char *licFile)
{
    return refuse(licFile);
}

int ValidateAndInstallLicense(const char *licFile, int platformType)
{
    return refuse(licFile);
}

typedef struct {
    int size, major, minor, build, platform;
    char csd[128];
    short spMajor, spMinor, suiteMask;
    unsigned char productType, reserved;
} osversioninfoex;

int GetVersionEx(osversioninfoex *info)
{
    struct utsname u;
    if (uname(&u) != 0)
        return 0;
    sscanf(u.release, "%d.%d.%d", &info->major, &info->minor, &info->build);
    info->platform = 2;
    info->csd[0] = 0;
    info->spMajor = info->spMinor = info->suiteMask = 0;
    info->productType = 1; /* VER_NT_WORKSTATION */
    return 1;
}
