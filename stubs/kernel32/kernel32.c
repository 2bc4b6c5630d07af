/*
 * Stand-in for Kernel32.dll, the Windows system library, on other systems: only the function that
 * 003_DotnetCommonsLoggingTest imports. The build compiles it to libkernel32.so beside the
 * program, and the program's App.config maps Kernel32.dll to it for Mono.
 */
#include <stdlib.h>

/* Set an environment variable of this process; nonzero on success, as on Windows. */
int SetEnvironmentVariable(const char *name, const char *value)
{
	return setenv(name, value, 1) == 0;
}
