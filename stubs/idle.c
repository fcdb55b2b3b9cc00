/* STAND-IN: the MediaPortal and TVService host programs are not here. This program only waits
 * until it is ended; built as stubs/bin/MediaPortal and stubs/bin/TVService, it is found by
 * those process names. */
#include <unistd.h>

int main(void) { for (;;) pause(); }
