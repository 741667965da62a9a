/* Stand-in for the six functions of Windows' user32.dll that Form1 imports, over the X display
 * that Mono draws on (Xlib, and the X-Resource extension for the owner's pid). A window handle is
 * an X window id; built as libuser32.so, which Mono loads for "user32.dll". */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <X11/extensions/XRes.h>
#include <iconv.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int (*EnumWindowsProc)(uintptr_t hWnd, intptr_t lParam);

static Display *display(void)
{
    static Display *dpy;
    if (!dpy)
        dpy = XOpenDisplay(NULL);
    return dpy;
}

/* Copies UTF-8 text into a UTF-16 buffer of max units, NUL included; returns the units written. */
static int copy_utf16(const char *utf8, uint16_t *text, int max)
{
    char *in = (char *)utf8, *out = (char *)text;
    size_t inleft = strlen(utf8), outleft = (max - 1) * sizeof(uint16_t);
    iconv_t cd;
    if (max <= 0)
        return 0;
    cd = iconv_open("UTF-16LE", "UTF-8");
    if (cd != (iconv_t)-1) {
        iconv(cd, &in, &inleft, &out, &outleft);
        iconv_close(cd);
    }
    *(uint16_t *)out = 0;
    return (int)((uint16_t *)out - text);
}

int EnumWindows(EnumWindowsProc proc, intptr_t lParam)
{
    Window root, parent, *children = NULL;
    unsigned int count, i;
    if (!display() || !XQueryTree(display(), DefaultRootWindow(display()), &root, &parent, &children, &count))
        return 0;
    for (i = 0; i < count && proc(children[i], lParam); i++)
        ;
    if (children)
        XFree(children);
    return 1;
}

int IsWindowVisible(uintptr_t hWnd)
{
    XWindowAttributes attributes;
    return display() && XGetWindowAttributes(display(), hWnd, &attributes) && attributes.map_state == IsViewable;
}

int GetWindowThreadProcessId(uintptr_t hWnd, int *processId)
{
    XResClientIdSpec spec = { hWnd, XRES_CLIENT_ID_PID_MASK };
    XResClientIdValue *values = NULL;
    long count = 0, i;
    *processId = 0;
    if (display() && XResQueryClientIds(display(), 1, &spec, &count, &values) == Success) {
        for (i = 0; i < count; i++)
            if (XResGetClientPid(&values[i]) > 0)
                *processId = XResGetClientPid(&values[i]);
        XResClientIdsDestroy(count, values);
    }
    return *processId; /* a Linux process's main thread id is its pid */
}

int ShowWindow(uintptr_t hWnd, int nCmdShow)
{
    int wasVisible = IsWindowVisible(hWnd);
    if (display() && nCmdShow == 6) { /* SW_MINIMIZE: Xvfb has no window manager, so unmap it as well */
        XIconifyWindow(display(), hWnd, DefaultScreen(display()));
        XUnmapWindow(display(), hWnd);
        XFlush(display());
    }
    return wasVisible;
}

int GetWindowText(uintptr_t hWnd, uint16_t *text, int maxCount)
{
    Atom type;
    int format, length = 0;
    unsigned long count, after;
    unsigned char *name = NULL;
    XTextProperty property = { NULL, 0, 0, 0 };
    char **list = NULL;
    if (!display())
        return copy_utf16("", text, maxCount);
    if (XGetWindowProperty(display(), hWnd, XInternAtom(display(), "_NET_WM_NAME", False), 0, 1024, False,
                           XInternAtom(display(), "UTF8_STRING", False), &type, &format, &count, &after, &name) == Success
        && name && count > 0) {
        length = copy_utf16((char *)name, text, maxCount);
    } else if (XGetWMName(display(), hWnd, &property) && Xutf8TextPropertyToTextList(display(), &property, &list, &format) >= Success
               && list && format > 0) {
        length = copy_utf16(list[0], text, maxCount);
    } else {
        length = copy_utf16("", text, maxCount);
    }
    if (name)
        XFree(name);
    if (property.value)
        XFree(property.value);
    if (list)
        XFreeStringList(list);
    return length;
}

int GetClassName(uintptr_t hWnd, uint16_t *text, int maxCount)
{
    XClassHint hint = { NULL, NULL };
    int length;
    if (!display() || !XGetClassHint(display(), hWnd, &hint))
        return copy_utf16("", text, maxCount);
    length = copy_utf16(hint.res_class ? hint.res_class : "", text, maxCount);
    XFree(hint.res_name);
    XFree(hint.res_class);
    return length;
}
