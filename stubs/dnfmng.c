/* Stand-in for dnfmng.dll, the native half of Oblelin.DnfMngManaged (002_Oblelin): the module
 * loading that NativeModule and LfmHelper call through NativeMethods (LoadLibraryA with its error
 * code, FreeLibrary, GetLastError, GetProcAddress, GetModuleFileNameA), done with dlopen. A Windows
 * module name "X.dll" that is not found is tried as "libX.so" in the same folder, as Mono does for
 * DllImport. CopyCString is declared on the managed side only: nothing calls it. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <link.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

#define ERROR_INVALID_HANDLE 6
#define ERROR_MOD_NOT_FOUND 126
#define ERROR_PROC_NOT_FOUND 127

static unsigned last_error;

void *LoadLibraryA(const char *path, unsigned *error)
{
    void *module = dlopen(path, RTLD_NOW | RTLD_LOCAL);
    size_t length = strlen(path);

    if (!module && length > 4 && strcasecmp(path + length - 4, ".dll") == 0) {
        char so[4096];
        const char *slash = strrchr(path, '/');
        int folder = slash ? (int)(slash - path + 1) : 0;
        snprintf(so, sizeof so, "%.*slib%.*s.so", folder, path, (int)(length - 4 - folder), path + folder);
        module = dlopen(so, RTLD_NOW | RTLD_LOCAL);
    }
    if (!module) {
        last_error = ERROR_MOD_NOT_FOUND;
        if (error)
            *error = last_error;
    }
    return module;
}

int FreeLibrary(void *module)
{
    if (!module || dlclose(module) != 0) {
        last_error = ERROR_INVALID_HANDLE;
        return 0;
    }
    return 1;
}

unsigned GetLastError(void)
{
    return last_error;
}

void *GetProcAddress(void *module, const char *name)
{
    void *proc = module ? dlsym(module, name) : NULL;
    if (!proc)
        last_error = ERROR_PROC_NOT_FOUND;
    return proc;
}

/* The file the module was loaded from; 0 (and an empty name) when the handle is unknown. */
unsigned GetModuleFileNameA(void *module, char *name, unsigned size)
{
    struct link_map *map = NULL;

    if (size == 0)
        return 0;
    name[0] = 0;
    if (!module || dlinfo(module, RTLD_DI_LINKMAP, &map) != 0 || !map || !map->l_name) {
        last_error = ERROR_INVALID_HANDLE;
        return 0;
    }
    snprintf(name, size, "%s", map->l_name);
    return (unsigned)strlen(name);
}
