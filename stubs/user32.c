/*
 * Stand-in for Windows' user32.dll, for running under Mono on Linux: SendMessageW only, for the
 * list-view messages that BlueDorvidorGC sends. No real window gets them; the values are kept
 * here for each window handle, the last 64 handles seen.
 *   4151 (get extended list-view style): returns the style.
 *   4150 (set extended list-view style): wParam is the mask of bits to change, 0 meaning all;
 *        lParam holds the new bits. Returns the old style.
 *   4126 (set column width): keeps lParam as the width of column wParam and returns 1.
 *   4125 (get column width): returns the width of column wParam.
 * Any other message, or a column past the 64th, returns 0.
 * Built by 001_BlueDorvidorGC's build into libuser32.so; BlueDorvidorGC.dll.config maps
 * user32.dll to it.
 */
#include <stdint.h>
#include <string.h>

#define WINDOWS 64
#define COLUMNS 64

struct window {
    void *handle;
    uint32_t ext_style;
    int32_t widths[COLUMNS];
};

static struct window windows[WINDOWS];
static unsigned int next;

static struct window *find(void *handle)
{
    for (unsigned int i = 0; i < WINDOWS && i < next; i++)
        if (windows[i].handle == handle)
            return &windows[i];
    struct window *w = &windows[next++ % WINDOWS];
    memset(w, 0, sizeof *w);
    w->handle = handle;
    return w;
}

int32_t SendMessageW(void *handle, uint32_t msg, uint32_t wParam, int32_t lParam)
{
    struct window *w = find(handle);
    uint32_t old = w->ext_style;
    uint32_t mask = wParam ? wParam : 0xFFFFFFFFu;

    switch (msg) {
    case 4151:
        return (int32_t)old;
    case 4150:
        w->ext_style = (old & ~mask) | ((uint32_t)lParam & mask);
        return (int32_t)old;
    case 4126:
        if (wParam >= COLUMNS)
            return 0;
        w->widths[wParam] = lParam;
        return 1;
    case 4125:
        return wParam < COLUMNS ? w->widths[wParam] : 0;
    }
    return 0;
}
