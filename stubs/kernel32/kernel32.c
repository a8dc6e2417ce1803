/*
 * Stand-in for Windows' kernel32.dll, with LoadLibrary and GetProcAddress only: "X.dll" loads the
 * C stand-in libX.so from beside this library; each gives NULL where there is none.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libgen.h>
#include <limits.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

void *LoadLibrary(const char *name)
{
    Dl_info self;
    char folder[PATH_MAX], stem[PATH_MAX], path[2 * PATH_MAX];
    char *dot;
    if (!name || !dladdr((void *)LoadLibrary, &self))
        return NULL;
    snprintf(folder, sizeof folder, "%s", self.dli_fname);
    snprintf(stem, sizeof stem, "%s", name);
    dot = strrchr(stem, '.');
    if (dot && strcasecmp(dot, ".dll") == 0)
        *dot = 0;
    snprintf(path, sizeof path, "%s/lib%s.so", dirname(folder), stem);
    return dlopen(path, RTLD_NOW);
}

void *GetProcAddress(void *module, const char *name)
{
    return module && name ? dlsym(module, name) : NULL;
}
