/* Stand-in for kernel32.dll's locale settings, for running under Mono on Linux.
   Only the two calls Program.cs makes; a setting is kept as the file /tmp/locale-<Locale>-<LCType>. */
#include <stdio.h>

int GetSystemDefaultLCID(void)
{
    return 2052;
}

int SetLocaleInfoA(int Locale, int LCType, const char *lpLCData)
{
    char path[64];
    FILE *file;

    snprintf(path, sizeof path, "/tmp/locale-%d-%d", Locale, LCType);
    file = fopen(path, "w");
    if (!file)
        return 0;
    fputs(lpLCData, file);
    return fclose(file) == 0;
}
