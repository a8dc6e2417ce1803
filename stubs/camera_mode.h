/*
 * Shared by the C stand-ins: the mode of the camera stand-in (bulk, dfu or passthrough), kept in the
 * file "mode" of the folder named by ZENTENO_CAMERA (see WinUSBDevice/Camera.cs).
 */
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static inline int camera_mode_path(char *path, size_t size)
{
    const char *folder = getenv("ZENTENO_CAMERA");
    return folder && *folder && snprintf(path, size, "%s/mode", folder) < (int)size;
}

/* Is the camera in this mode? With no camera, it is in none. */
static inline int camera_in_mode(const char *mode)
{
    char path[PATH_MAX], current[32] = "";
    FILE *file;
    if (!camera_mode_path(path, sizeof path) || !(file = fopen(path, "r")))
        return 0;
    if (!fgets(current, sizeof current, file))
        current[0] = 0;
    fclose(file);
    current[strcspn(current, " \r\n")] = 0;
    return strcmp(current, mode) == 0;
}

static inline void camera_set_mode(const char *mode)
{
    char path[PATH_MAX];
    FILE *file;
    if (camera_mode_path(path, sizeof path) && (file = fopen(path, "w")))
    {
        fputs(mode, file);
        fclose(file);
    }
}
