/*
 * Stand-in for the one function of Windows' user32.dll that the program calls (LoginWindow sets
 * its caption with SetWindowText). Under Mono on X11 a control's handle is its X client window,
 * so the caption goes to that window's frame, its parent. Built by WindowsClient.csproj beside
 * WindowsClient.exe as libuser32.so.
 */
typedef struct _XDisplay Display;
typedef unsigned long Window;
extern Display *XOpenDisplay(const char *name);
extern int XQueryTree(Display *display, Window window, Window *root, Window *parent, Window **children, unsigned int *count);
extern int XStoreName(Display *display, Window window, const char *name);
extern int XFree(void *data);
extern int XCloseDisplay(Display *display);

int SetWindowText(void *hwnd, const char *text)
{
	Display *display = XOpenDisplay(0);
	Window root, parent, *children = 0;
	unsigned int count;
	int done = 0;
	if (display == 0)
		return 0;
	if (XQueryTree(display, (Window)hwnd, &root, &parent, &children, &count)) {
		done = XStoreName(display, parent == root ? (Window)hwnd : parent, text);
		if (children)
			XFree(children);
	}
	XCloseDisplay(display);
	return done != 0;
}
