/* Stand-in for the Windows user32/shell32 calls of the restore programs that Mono lacks
 * (SystemParametersInfo, SHGetFileInfo, SendMessage). Built as libuser32.so and libshell32.so; Mono
 * finds them for "user32.dll"/"shell32.dll" in the program's folder. */
#include <stdint.h>
#include <string.h>
#include <ctype.h>

#define SPI_GETMENUDROPALIGNMENT 0x001B
#define SHGFI_TYPENAME 0x400

/* Answers the settings a program reads; menus drop left-aligned (right-handed user). */
int SystemParametersInfo(int action, int param, int *value, int winIni)
{
    (void)param; (void)winIni;
    if (action != SPI_GETMENUDROPALIGNMENT || value == 0)
        return 0;
    *value = 0;
    return 1;
}

typedef struct {
    void *hIcon;
    int iIcon;
    uint32_t dwAttributes;
    char szDisplayName[260];
    char szTypeName[80];
} SHFILEINFO;

/* Fills the type name the way the shell names an unregistered type: "TXT File", or "File". */
intptr_t SHGetFileInfo(const char *path, uint32_t attributes, SHFILEINFO *info, uint32_t size, uint32_t flags)
{
    (void)attributes;
    if (info == 0 || size < sizeof(SHFILEINFO))
        return 0;
    memset(info, 0, sizeof(SHFILEINFO));
    const char *name = path ? path : "";
    for (const char *p = name; *p; p++)
        if (*p == '\\' || *p == '/')
            name = p + 1;
    strncpy(info->szDisplayName, name, sizeof(info->szDisplayName) - 1);
    if (flags & SHGFI_TYPENAME) {
        const char *dot = strrchr(name, '.');
        if (dot && dot[1]) {
            size_t n = 0;
            for (const char *p = dot + 1; *p && n < 60; p++)
                info->szTypeName[n++] = (char)toupper((unsigned char)*p);
            strcpy(info->szTypeName + n, " File");
        } else
            strcpy(info->szTypeName, "File");
    }
    return 1;
}

/* Window messages (the console sets tab stops of its summary boxes) belong to Mono's own window
 * system, which native code cannot reach: answers 0, as Windows does for a message a control
 * does not handle. */
intptr_t SendMessage(void *hwnd, int msg, intptr_t wParam, void *lParam)
{
    (void)hwnd; (void)msg; (void)wParam; (void)lParam;
    return 0;
}
