/*
 * Stand-in for the parts of user32.dll and gdi32.dll that the project calls, written over Xlib
 * so that under X11 (Xvfb included) the calls do the real work. It is built twice, as
 * libuser32.so and libgdi32.so, and Mono's DllImport finds them beside the program.
 *
 * Window handles are X window ids. A Mono form's Handle is the X window of its client area;
 * its top-level window is its ancestor just below the root. A device context is the id of the
 * X drawable it reads, the root window for the screen. Calls may come from several threads at
 * once, so every call holds one (recursive) lock around the one connection that this library
 * opens.
 */
#define _GNU_SOURCE
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/Xatom.h>
#include <pthread.h>
#include <stdint.h>
#include <string.h>

typedef struct { int32_t x, y; } POINT;

#define HWND_TOP ((intptr_t)0)
#define HWND_TOPMOST ((intptr_t)-1)
#define SWP_NOZORDER 0x0004
#define LWA_ALPHA 0x00000002
#define CLR_INVALID 0xFFFFFFFFu

static pthread_mutex_t lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;
static Display *dpy;
static XErrorHandler previous_handler;

/* Errors on this library's connection (a window that went away) make the call fail quietly;
 * errors on any other connection go to the handler that was there before. */
static int on_error(Display *d, XErrorEvent *e)
{
    if (d == dpy)
        return 0;
    return previous_handler ? previous_handler(d, e) : 0;
}

static Display *display(void)
{
    if (!dpy && (dpy = XOpenDisplay(NULL)) != NULL)
        previous_handler = XSetErrorHandler(on_error);
    return dpy;
}

#define BEGIN(failure) pthread_mutex_lock(&lock); if (!display()) { pthread_mutex_unlock(&lock); return failure; }
#define END(result) do { pthread_mutex_unlock(&lock); return result; } while (0)

/* The ancestor of w just below the root, or 0 when w is not a window. */
static Window top_level(Window w)
{
    while (w) {
        Window root, parent, *children = NULL;
        unsigned int count;
        if (!XQueryTree(dpy, w, &root, &parent, &children, &count))
            return 0;
        if (children)
            XFree(children);
        if (parent == root || parent == 0)
            return w;
        w = parent;
    }
    return 0;
}

void *GetDC(void *hWnd)
{
    BEGIN(NULL)
    END(hWnd ? hWnd : (void *)DefaultRootWindow(dpy));
}

int ReleaseDC(void *hWnd, void *hDC)
{
    return 1;
}

/* The pixel of the drawable as a COLORREF: red in the low byte. */
uint32_t GetPixel(void *hDC, int x, int y)
{
    BEGIN(CLR_INVALID)
    XImage *image = XGetImage(dpy, (Drawable)hDC, x, y, 1, 1, AllPlanes, ZPixmap);
    if (!image)
        END(CLR_INVALID);
    unsigned long pixel = XGetPixel(image, 0, 0);
    XDestroyImage(image);
    END((uint32_t)(((pixel >> 16) & 0xff) | (pixel & 0xff00) | ((pixel & 0xff) << 16)));
}

int GetCursorPos(POINT *point)
{
    BEGIN(0)
    Window root, child;
    int x, y, wx, wy;
    unsigned int mask;
    int ok = XQueryPointer(dpy, DefaultRootWindow(dpy), &root, &child, &x, &y, &wx, &wy, &mask);
    point->x = x;
    point->y = y;
    END(ok);
}

/* The top-level window under the point, or the root where there is none. */
void *WindowFromPoint(POINT point)
{
    BEGIN(NULL)
    Window root = DefaultRootWindow(dpy), child = 0;
    int x, y;
    XTranslateCoordinates(dpy, root, root, point.x, point.y, &x, &y, &child);
    END((void *)(child ? child : root));
}

static int copy_out(const char *text, char *buffer, int size)
{
    if (size <= 0)
        return 0;
    int length = text ? (int)strlen(text) : 0;
    if (length > size - 1)
        length = size - 1;
    memcpy(buffer, text ? text : "", length);
    buffer[length] = 0;
    return length;
}

/* The window's WM_NAME. */
int GetWindowText(void *hWnd, char *buffer, int size)
{
    BEGIN(copy_out(NULL, buffer, size))
    char *name = NULL;
    XFetchName(dpy, (Window)hWnd, &name);
    int length = copy_out(name, buffer, size);
    if (name)
        XFree(name);
    END(length);
}

/* The class part of the window's WM_CLASS. */
int GetClassName(void *hWnd, char *buffer, int size)
{
    BEGIN(copy_out(NULL, buffer, size))
    XClassHint hint = { NULL, NULL };
    XGetClassHint(dpy, (Window)hWnd, &hint);
    int length = copy_out(hint.res_class, buffer, size);
    if (hint.res_name)
        XFree(hint.res_name);
    if (hint.res_class)
        XFree(hint.res_class);
    END(length);
}

/* Only the Z order is served: HWND_TOP and HWND_TOPMOST raise the top-level window. As Windows
 * keeps owned windows above their owner, the mapped top-level windows that are transient for it
 * (Mono's owned forms) stay above it, in their order among themselves. A stack that is already
 * in that order is left as it is, so that nothing is exposed and redrawn. */
int SetWindowPos(void *hWnd, intptr_t after, int x, int y, int cx, int cy, unsigned int flags)
{
    BEGIN(0)
    Window top = top_level((Window)hWnd);
    if (top && !(flags & SWP_NOZORDER) && (after == HWND_TOP || after == HWND_TOPMOST)) {
        Window root, parent, owner, *children = NULL;
        unsigned int count = 0;
        XQueryTree(dpy, DefaultRootWindow(dpy), &root, &parent, &children, &count);
        /* The children come bottom first; the stack is listed top first. */
        Window stack[count + 1];
        int used = 0;
        for (unsigned int i = count; i-- > 0;) {
            XWindowAttributes attributes;
            if (XGetTransientForHint(dpy, children[i], &owner) && owner == top
                && XGetWindowAttributes(dpy, children[i], &attributes) && attributes.map_state == IsViewable)
                stack[used++] = children[i];
        }
        stack[used++] = top;
        if (children)
            XFree(children);
        XRaiseWindow(dpy, stack[0]);
        XRestackWindows(dpy, stack, used);
        XFlush(dpy);
    }
    END(top != 0);
}

/* LWA_ALPHA sets _NET_WM_WINDOW_OPACITY, which a compositing manager shows. */
int SetLayeredWindowAttributes(void *hWnd, uint32_t key, unsigned char alpha, uint32_t flags)
{
    BEGIN(0)
    Window top = top_level((Window)hWnd);
    if (top && (flags & LWA_ALPHA)) {
        unsigned long opacity = (unsigned long)alpha * 0xffffffffUL / 255;
        XChangeProperty(dpy, top, XInternAtom(dpy, "_NET_WM_WINDOW_OPACITY", False),
                        XA_CARDINAL, 32, PropModeReplace, (unsigned char *)&opacity, 1);
        XFlush(dpy);
    }
    END(top != 0);
}

/* The handle of the first top-level window whose WM_CLASS class and WM_NAME match those given
 * (NULL matches any), mapped or not. That handle is the window's first child, the client area
 * of a Mono form, where it has one. */
void *FindWindow(const char *className, const char *windowName)
{
    BEGIN(NULL)
    Window root, parent, *children = NULL, found = 0;
    unsigned int count;
    if (XQueryTree(dpy, DefaultRootWindow(dpy), &root, &parent, &children, &count)) {
        for (unsigned int i = 0; i < count && !found; ++i) {
            char name[512], klass[512];
            GetWindowText((void *)children[i], name, sizeof name);
            GetClassName((void *)children[i], klass, sizeof klass);
            if ((!windowName || strcmp(name, windowName) == 0) && (!className || strcmp(klass, className) == 0))
                found = children[i];
        }
        if (children)
            XFree(children);
    }
    if (found && XQueryTree(dpy, found, &root, &parent, &children, &count)) {
        if (count > 0)
            found = children[0];
        if (children)
            XFree(children);
    }
    END((void *)found);
}

/* Sends the message the way Mono's X11 driver posts its own: a ClientMessage of the atom
 * _SWF_PostMessageAtom carrying the handle, the message and its two parameters. */
int PostMessage(void *hWnd, unsigned int msg, intptr_t wParam, intptr_t lParam)
{
    BEGIN(0)
    XEvent event;
    memset(&event, 0, sizeof event);
    event.xclient.type = ClientMessage;
    event.xclient.window = (Window)hWnd;
    event.xclient.message_type = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    event.xclient.format = 32;
    event.xclient.data.l[0] = (long)hWnd;
    event.xclient.data.l[1] = (long)msg;
    event.xclient.data.l[2] = (long)wParam;
    event.xclient.data.l[3] = (long)lParam;
    Status sent = XSendEvent(dpy, (Window)hWnd, False, NoEventMask, &event);
    XFlush(dpy);
    END(sent != 0);
}
