/*
 * Stand-in for user32.dll under Mono on X11, not the Windows system: only the two calls that
 * Rung.WinFormControls' ThemedForm makes. A window handle is the X11 window, and the device
 * context handed out is a libgdiplus graphics on that window, which Graphics.FromHdc accepts.
 */
#include <stddef.h>
#include <X11/Xlib.h>

typedef struct GpGraphics GpGraphics;
int GdipCreateFromXDrawable_linux(Drawable drawable, Display *display, GpGraphics **graphics);
int GdipDeleteGraphics(GpGraphics *graphics);

static Display *display;

GpGraphics *GetWindowDC(Window hWnd)
{
    GpGraphics *graphics = NULL;
    if (display == NULL) display = XOpenDisplay(NULL);
    if (display == NULL || GdipCreateFromXDrawable_linux(hWnd, display, &graphics) != 0) return NULL;
    return graphics;
}

int ReleaseDC(Window hWnd, GpGraphics *hDC)
{
    if (hDC == NULL) return 0;
    GdipDeleteGraphics(hDC);
    XSync(display, False);
    return 1;
}
