/* Stand-in for kernel32's FlushFileBuffers under Mono (Linux build only), where the Windows DLL
 * does not exist. Built with gcc into libkernel32.so beside the exe. Mono's FileStream.Handle is
 * the file descriptor, so the flush is an fsync; it returns nonzero on success, like the Win32
 * call. */
#include <stdint.h>
#include <unistd.h>

int FlushFileBuffers(intptr_t handle)
{
    return fsync((int)handle) == 0;
}
