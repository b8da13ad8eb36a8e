/* Plain stand-in for Windows' DIFxAPI.dll: no driver store or tuner device here; it checks the INF and reports. */
#include <stdio.h>
#include <string.h>
#include <strings.h>

typedef void (*DIFLOGCALLBACK)(int eventType, int error, const char *description, void *context);

static DIFLOGCALLBACK logCallback;
static void *logContext;

void SetDifxLogCallback(DIFLOGCALLBACK callback, void *context)
{
    logCallback = callback;
    logContext = context;
}

static int report(int eventType, int error, const char *text, const char *inf)
{
    char description[1024];
    snprintf(description, sizeof description, "%s %s", text, inf);
    if (logCallback)
        logCallback(eventType, error, description, logContext);
    return error;
}

int DriverPackageInstall(const char *inf, unsigned flags, void *info, int *needReboot)
{
    char line[1024];
    int found = 0;
    FILE *file = fopen(inf, "r");
    if (!file)
        return report(3, 2, "Cannot open driver package", inf);   /* ERROR_FILE_NOT_FOUND */
    while (!found && fgets(line, sizeof line, file))
        found = strncasecmp(line + strspn(line, " \t"), "[Version]", 9) == 0;
    fclose(file);
    if (!found)
        return report(3, 13, "No [Version] section in", inf);     /* ERROR_INVALID_DATA */
    *needReboot = 0;
    return report(0, 0, "Installed driver package", inf);
}
