/* Stand-in for Windows' ntdll.dll: its two timer calls that TrayApp makes, so the program runs under Mono. */
#include <stdio.h>

static unsigned int g_uiActualResolution = 156250;

int NtQueryTimerResolution(unsigned int *puiMinimumResolution, unsigned int *puiMaximumResolution, unsigned int *puiActualResolution)
{
	*puiMinimumResolution = 156250;
	*puiMaximumResolution = 5000;
	*puiActualResolution = g_uiActualResolution;
	return 0;
}

int NtSetTimerResolution(unsigned int uiDesiredResolution, int nSetResolution, unsigned int *puiCurrentResolution)
{
	if (nSetResolution)
	{
		g_uiActualResolution = uiDesiredResolution;
		fprintf(stderr, "NtSetTimerResolution: %u\n", uiDesiredResolution);
	}
	*puiCurrentResolution = g_uiActualResolution;
	return 0;
}
