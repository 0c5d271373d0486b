/*
 * Stand-in for the Win32 entry points the project declares with [DllImport] (kernel32, shell32, user32).
 * Windows is the host these calls were written for; under mono on Linux this one small library takes
 * their place (mapped with <dllmap> in Soldetia.Common.dll.config and the program's App.config).
 * Built by Soldetia.Common.csproj with gcc into libsoldetiawin32.so. Each function does what it can do
 * here and otherwise answers as Windows does when the call fails.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <string.h>
#include <sys/statvfs.h>
#include <unistd.h>

typedef int BOOL;
typedef uint32_t UINT;

/* ---------------- kernel32 ---------------- */

/* SYSTEM_INFO in the Windows layout: the two addresses and the processor mask are pointer-sized,
 * the processor level and revision 16-bit (36 bytes in a 32-bit process, 48 in a 64-bit one). */
typedef struct
{
    uint32_t dwOemId;
    uint32_t dwPageSize;
    void *lpMinimumApplicationAddress;
    void *lpMaximumApplicationAddress;
    uintptr_t dwActiveProcessorMask;
    uint32_t dwNumberOfProcessors;
    uint32_t dwProcessorType;
    uint32_t dwAllocationGranularity;
    uint16_t wProcessorLevel;
    uint16_t wProcessorRevision;
} SYSTEM_INFO;

/* Page size and processor count of this machine. */
void GetSystemInfo(SYSTEM_INFO *info)
{
    long n = sysconf(_SC_NPROCESSORS_ONLN);
    long page = sysconf(_SC_PAGESIZE);
    memset(info, 0, sizeof(SYSTEM_INFO));
    info->dwPageSize = (uint32_t)page;
    info->dwAllocationGranularity = (uint32_t)page;
    info->dwNumberOfProcessors = (uint32_t)(n > 0 ? n : 1);
    info->dwActiveProcessorMask = info->dwNumberOfProcessors >= 8 * sizeof(uintptr_t)
        ? ~(uintptr_t)0 : (((uintptr_t)1 << info->dwNumberOfProcessors) - 1);
}

/* Serial number of the volume holding the root file system (a drive root such as "C:\" has no
 * meaning here); the name buffers are left alone. Returns 0 when the volume cannot be read. */
BOOL GetVolumeInformation(const char *root, char *volName, int volNameSize, int *serial,
                          int maxComponentLength, int fileSystemFlags, char *fsName, int fsNameSize)
{
    struct statvfs st;
    if (statvfs("/", &st) != 0)
    {
        return 0;
    }
    if (serial != NULL)
    {
        *serial = (int)(uint32_t)st.f_fsid;
    }
    return 1;
}

/* ---------------- shell32 ---------------- */

#define SHGFI_ICON 0x100
#define SHGFI_SMALLICON 0x1

typedef struct
{
    void *hIcon;
    int iIcon;
    int dwAttributes;
    char szDisplayName[80];
    char szTypeName[80];
} SHFILEINFO;

typedef int (*GdipCreateBitmapFromScan0Fn)(int width, int height, int stride, int format, void *scan0, void **bitmap);
typedef int (*GdipDisposeImageFn)(void *image);

typedef struct
{
    uint32_t GdiplusVersion;
    void *DebugEventCallback;
    BOOL SuppressBackgroundThread;
    BOOL SuppressExternalCodecs;
} GdiplusStartupInput;

typedef int (*GdiplusStartupFn)(uintptr_t *token, const GdiplusStartupInput *input, void *output);

/* A blank (transparent) 32x32 or 16x16 icon: a libgdiplus bitmap, which mono's Icon.FromHandle accepts.
 * GDI+ is started first when System.Drawing has not started it yet. */
static void *BlankIcon(int size)
{
    void *gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
    GdipCreateBitmapFromScan0Fn create;
    GdiplusStartupFn startup;
    GdiplusStartupInput input = { 1, NULL, 0, 0 };
    uintptr_t token;
    void *bitmap = NULL;
    int status;
    if (gdiplus == NULL)
    {
        return NULL;
    }
    create = (GdipCreateBitmapFromScan0Fn)dlsym(gdiplus, "GdipCreateBitmapFromScan0");
    startup = (GdiplusStartupFn)dlsym(gdiplus, "GdiplusStartup");
    if (create == NULL || startup == NULL)
    {
        return NULL;
    }
    /* 0x26200A = PixelFormat32bppArgb; status 18 = GdiplusNotInitialized */
    status = create(size, size, 0, 0x26200A, NULL, &bitmap);
    if (status == 18 && startup(&token, &input, NULL) == 0)
    {
        status = create(size, size, 0, 0x26200A, NULL, &bitmap);
    }
    return status == 0 ? bitmap : NULL;
}

/* SHGFI_ICON: hands back a blank icon and returns 1. Otherwise (SHGFI_SYSICONINDEX) icon index 0 and no
 * system image list (returns 0). */
void *SHGetFileInfo(const char *path, UINT fileAttributes, SHFILEINFO *info, int cbFileInfo, UINT flags)
{
    info->iIcon = 0;
    if (flags & SHGFI_ICON)
    {
        info->hIcon = BlankIcon((flags & SHGFI_SMALLICON) ? 16 : 32);
        return info->hIcon == NULL ? NULL : (void *)1;
    }
    return NULL;
}

/* ---------------- user32 ---------------- */

typedef struct
{
    int left;
    int top;
    int right;
    int bottom;
} RECT;

typedef struct
{
    int x;
    int y;
} POINT;

/* Win32 messages go nowhere here (mono's controls have no Win32 window procedure): returns 0. */
intptr_t SendMessage(void *hWnd, UINT msg, void *wParam, void *lParam)
{
    return 0;
}

/* No global hot keys here: registration fails (FALSE), as Windows answers when it cannot register. */
BOOL RegisterHotKey(void *hWnd, int id, UINT modifiers, UINT vk)
{
    return 0;
}

BOOL UnregisterHotKey(void *hWnd, int id)
{
    return 0;
}

/* TRUE when the point lies in the rectangle (left and top inclusive, right and bottom exclusive). */
BOOL PtInRect(const RECT *r, POINT p)
{
    return p.x >= r->left && p.x < r->right && p.y >= r->top && p.y < r->bottom;
}

/* No taskbar button to flash here: returns FALSE (the window was not highlighted before). */
BOOL FlashWindow(void *hWnd, BOOL invert)
{
    return 0;
}

/* Windows cursor files cannot become cursors of mono's X11 windows: returns NULL, as Windows does
 * when the file cannot be loaded. */
void *LoadCursorFromFile(const char *fileName)
{
    return NULL;
}

/* No window animation here: the caller shows the window itself afterwards; returns FALSE, as Windows
 * does when it cannot animate. */
BOOL AnimateWindow(void *hWnd, int time, UINT flags)
{
    return 0;
}

/* mono's windows are not Win32 windows: nothing is shown here; returns FALSE (was not visible). */
BOOL ShowWindow(void *hWnd, int cmdShow)
{
    return 0;
}

/* An icon from SHGetFileInfo is a libgdiplus bitmap: it is disposed. TRUE when it was. */
BOOL DestroyIcon(void *hIcon)
{
    void *gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
    GdipDisposeImageFn dispose = gdiplus == NULL ? NULL : (GdipDisposeImageFn)dlsym(gdiplus, "GdipDisposeImage");
    return dispose != NULL && hIcon != NULL && dispose(hIcon) == 0;
}
