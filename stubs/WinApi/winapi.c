/*
 * Stand-in for the few Windows API calls that the library makes and Mono on Linux lacks.
 * kernel32's LoadLibrary, GetProcAddress and FreeLibrary load a native library with dlopen,
 * dlsym and dlclose; Shell32's ExtractIconEx and user32's DestroyIcon find no icon to extract,
 * since a program here holds no Windows icons.
 * Sage.MINOVIO.AatrixIntegration.dll.config maps kernel32.dll, Shell32 and user32.dll to this library.
 */
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

void *LoadLibrary(const char *path)
{
    char *unixPath = strdup(path);
    char *c;
    void *module;

    for (c = unixPath; *c; c++)
    {
        if (*c == '\\')
            *c = '/';
    }
    module = dlopen(unixPath, RTLD_NOW | RTLD_LOCAL);
    free(unixPath);
    return module;
}

void *GetProcAddress(void *module, const char *procedureName)
{
    return dlsym(module, procedureName);
}

int FreeLibrary(void *module)
{
    return module != NULL && dlclose(module) == 0;
}

int ExtractIconEx(const void *file, int iconIndex, void **largeIcons, void **smallIcons, int icons)
{
    return 0;
}

int DestroyIcon(void *icon)
{
    return 1;
}
