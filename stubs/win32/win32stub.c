/*
 * Stand-in for the Windows host functions (user32, gdi32, shell32) that the program imports,
 * for running it under Mono on X11. Mapped to the imported DLL names by dllmap in
 * src/App.config; built into libwin32stub.so by src/SoulLinkMap.csproj.
 *
 * GetAsyncKeyState reports the real state of Shift, Ctrl and Alt on the X display the program
 * runs on (XQueryKeymap, libX11 loaded at run time). The clipboard-metafile and icon functions
 * answer as failures, which their callers handle (PutEnhMetafileOnClipboard returns false,
 * GetIcon returns null).
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stdlib.h>

typedef void *(*XOpenDisplay_t)(const char *);
typedef int (*XQueryKeymap_t)(void *, char[32]);
typedef unsigned char (*XKeysymToKeycode_t)(void *, unsigned long);

static void *display;
static XQueryKeymap_t queryKeymap;
static XKeysymToKeycode_t keysymToKeycode;

static int open_display(void)
{
	if (display) return 1;
	void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
	if (!x11) return 0;
	XOpenDisplay_t openDisplay = (XOpenDisplay_t)dlsym(x11, "XOpenDisplay");
	queryKeymap = (XQueryKeymap_t)dlsym(x11, "XQueryKeymap");
	keysymToKeycode = (XKeysymToKeycode_t)dlsym(x11, "XKeysymToKeycode");
	if (!openDisplay || !queryKeymap || !keysymToKeycode) return 0;
	display = openDisplay(NULL);
	return display != NULL;
}

static int key_down(const char *keys, unsigned long keysym)
{
	unsigned char code = keysymToKeycode(display, keysym);
	return code && (keys[code / 8] & (1 << (code % 8)));
}

/* VK_SHIFT 0x10, VK_CONTROL 0x11, VK_MENU (Alt) 0x12: the left and right keys of each */
int16_t GetAsyncKeyState(int vk)
{
	static const unsigned long keysyms[3][2] = {
		{ 0xffe1, 0xffe2 },	/* Shift_L, Shift_R */
		{ 0xffe3, 0xffe4 },	/* Control_L, Control_R */
		{ 0xffe9, 0xffea },	/* Alt_L, Alt_R */
	};
	char keys[32];
	if (vk < 0x10 || vk > 0x12 || !open_display()) return 0;
	queryKeymap(display, keys);
	return key_down(keys, keysyms[vk - 0x10][0]) || key_down(keys, keysyms[vk - 0x10][1]) ? (int16_t)0x8000 : 0;
}

int OpenClipboard(void *owner) { return 0; }
int CloseClipboard(void) { return 0; }
int EmptyClipboard(void) { return 0; }
int IsClipboardFormatAvailable(int format) { return 0; }
void *GetClipboardData(int format) { return NULL; }
void *SetClipboardData(unsigned format, void *data) { return NULL; }
void *CopyEnhMetaFile(void *source, void *file) { return NULL; }
int DeleteEnhMetaFile(void *metafile) { return 0; }
void *SHGetFileInfo(const void *path, unsigned attributes, void *info, unsigned size, unsigned flags) { return NULL; }
