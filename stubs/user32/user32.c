/*
 * Stand-in for Windows' user32 SendMessage, for PredictiveTyper.exe under mono (mapped by
 * PredictiveTyper.exe.config). Mono has no rich edit window to send these messages to, and
 * answers 0 to all of them, so a print never reaches its last page. This stand-in answers the
 * messages the program sends as a rich edit control would, without drawing anything:
 * EM_FORMATRANGE reports that the whole range it was given was placed on the page, and
 * EM_SETEVENTMASK returns the mask set before. Every other message answers 0.
 */
#include <stdint.h>

#define WM_USER 0x400
#define EM_FORMATRANGE (WM_USER + 57)
#define EM_SETEVENTMASK (WM_USER + 69)

struct charrange { int32_t cpMin; int32_t cpMax; };
struct rect { int32_t left, top, right, bottom; };
struct formatrange { void *hdc; void *hdcTarget; struct rect rc; struct rect rcPage; struct charrange chrg; };

static intptr_t eventMask;

intptr_t SendMessage(void *hWnd, int32_t msg, intptr_t wParam, intptr_t lParam)
{
    if (msg == EM_FORMATRANGE && lParam != 0)
    {
        return ((struct formatrange *)lParam)->chrg.cpMax;
    }
    if (msg == EM_SETEVENTMASK)
    {
        intptr_t old = eventMask;
        eventMask = lParam;
        return old;
    }
    return 0;
}
