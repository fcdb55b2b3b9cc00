/* STAND-IN: Windows' user32 is not here. Only SetForegroundWindow, which the MediaportalStart job
 * calls to focus MediaPortal; with no Windows desktop here it grants every request. Built as
 * libuser32.so and copied beside the built programs, where Mono finds it for "user32". */
int SetForegroundWindow(void *hWnd) { (void)hWnd; return 1; }
