/* Stand-in for the user32 and kernel32 window functions that the launcher imports, which Linux
 * lacks. Each answers as Windows does when no such window or hook exists: a zero handle, zero or
 * false. GetCurrentThreadId gives the calling thread's id. Built twice, as libuser32.so and
 * libkernel32.so, and found by Mono's library lookup beside the program. */
#define _GNU_SOURCE
#include <stddef.h>
#include <stdint.h>
#include <unistd.h>
#include <sys/syscall.h>

typedef void *HANDLE;

int UnhookWindowsHookEx(HANDLE hook) { (void)hook; return 0; }
HANDLE SetWindowsHookEx(int type, void *callback, HANDLE module, uint32_t thread) { (void)type; (void)callback; (void)module; (void)thread; return NULL; }
HANDLE SetWindowsHookExW(int type, void *callback, HANDLE module, uint32_t thread) { return SetWindowsHookEx(type, callback, module, thread); }
int GetCurrentThreadId(void) { return (int)syscall(SYS_gettid); }
intptr_t CallNextHookEx(HANDLE hook, int code, intptr_t w, intptr_t l) { (void)hook; (void)code; (void)w; (void)l; return 0; }
int SetWindowPos(HANDLE w, HANDLE after, int x, int y, int cx, int cy, uint32_t flags) { (void)w; (void)after; (void)x; (void)y; (void)cx; (void)cy; (void)flags; return 0; }
int GetWindowRect(HANDLE w, int *rect) { (void)w; rect[0] = rect[1] = rect[2] = rect[3] = 0; return 0; }
intptr_t SendMessage(HANDLE w, int msg, intptr_t wp, intptr_t lp) { (void)w; (void)msg; (void)wp; (void)lp; return 0; }
intptr_t SendMessageW(HANDLE w, int msg, intptr_t wp, intptr_t lp) { return SendMessage(w, msg, wp, lp); }
int ReleaseCapture(void) { return 0; }
int BlockInput(int block) { (void)block; return 0; }
HANDLE FindWindowEx(HANDLE parent, HANDLE after, const void *cls, const void *title) { (void)parent; (void)after; (void)cls; (void)title; return NULL; }
HANDLE FindWindowExW(HANDLE parent, HANDLE after, const void *cls, const void *title) { return FindWindowEx(parent, after, cls, title); }
HANDLE FindWindow(const void *cls, const void *title) { (void)cls; (void)title; return NULL; }
HANDLE FindWindowW(const void *cls, const void *title) { return FindWindow(cls, title); }
HANDLE GetWindow(HANDLE w, int cmd) { (void)w; (void)cmd; return NULL; }
