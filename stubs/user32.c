/* Stand-in for the Windows desktop's user32.dll, which Linux lacks: it only reports the call. */
#include <stdio.h>

int SystemParametersInfo(unsigned action, unsigned param, const char *value, unsigned flags)
{
	printf("SystemParametersInfo %u %s\n", action, value);
	fflush(stdout);
	return 1;
}
