/* Stand-in for the Windows user32/kernel32 calls RadioBox imports (built as libuser32.so,
   libUser32.so, libkernel32.so beside the program): each call answers as Windows does when it
   succeeds; hot keys are accepted but no WM_HOTKEY message is ever delivered. */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>
#include <sys/syscall.h>

int RegisterHotKey(void *hwnd, int id, int mods, int vk) { return 1; }
int UnregisterHotKey(void *hwnd, int id) { return 1; }
int SetForegroundWindow(void *hwnd) { return 1; }
int AttachThreadInput(void *a, void *b, int attach) { return 1; }
void *GetForegroundWindow(void) { return (void *)0x10010; }

void *GetWindowThreadProcessId(void *hwnd, uint32_t *pid)
{
    if (pid) *pid = getpid();
    return (void *)(intptr_t)syscall(SYS_gettid);
}

static char *atoms[0x3FFF];
static int natoms;

short GlobalAddAtom(const char *name)
{
    int i;
    for (i = 0; i < natoms; i++)
        if (!strcasecmp(atoms[i], name)) return (short)(0xC000 + i);
    if (natoms == 0x3FFF) return 0;
    atoms[natoms] = strdup(name);
    return (short)(0xC000 + natoms++);
}

short GlobalDeleteAtom(short atom) { return 0; }
