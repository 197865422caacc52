/* Stand-in for PatCfgr's native helpers, which can't be had: the logger (TLogger), which appends
   time-stamped lines to a log file, and the module loader (TLoader), which loads the program's
   native modules (lib<name>.so) from its folder and logs what it did. */
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

/* The layout the other stand-ins see: they log through Log. */
typedef struct TLogger {
	void (*Log)(struct TLogger *self, const char *text);
	char *Path;
} TLogger;

typedef struct TLoader {
	TLogger *Logger;
	void *Modules[8];
	int Count;
} TLoader;

static void LogToFile(TLogger *self, const char *text)
{
	char stamp[32];
	time_t now = time(NULL);
	FILE *f = fopen(self->Path, "a");
	if (f == NULL)
		return;
	strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime(&now));
	fprintf(f, "%s %s\n", stamp, text);
	fclose(f);
}

TLogger *CreateLogger(const char *path)
{
	TLogger *logger = calloc(1, sizeof *logger);
	logger->Log = LogToFile;
	logger->Path = strdup(path);
	return logger;
}

/* flags bit 0: free the object as well, as a C++ deleting destructor does. */
void DeleteLogger(TLogger *logger, unsigned flags)
{
	free(logger->Path);
	logger->Path = NULL;
	if (flags & 1)
		free(logger);
}

TLoader *CreateLoader(TLogger *logger)
{
	TLoader *loader = calloc(1, sizeof *loader);
	loader->Logger = logger;
	return loader;
}

/* Loads folder/lib<name>.so; 1 on success, 0 (logged with the reason) otherwise. */
int LoaderLoad(TLoader *loader, const char *folder, const char *name)
{
	char path[4096], text[4400];
	void *module;
	snprintf(path, sizeof path, "%s/lib%s.so", folder, name);
	module = loader->Count < 8 ? dlopen(path, RTLD_NOW) : NULL;
	if (module == NULL) {
		snprintf(text, sizeof text, "Loader: can't load module %s: %s", path, loader->Count < 8 ? dlerror() : "too many modules");
		loader->Logger->Log(loader->Logger, text);
		return 0;
	}
	loader->Modules[loader->Count++] = module;
	snprintf(text, sizeof text, "Loader: module %s loaded", path);
	loader->Logger->Log(loader->Logger, text);
	return 1;
}

void DeleteLoader(TLoader *loader, unsigned flags)
{
	while (loader->Count > 0)
		dlclose(loader->Modules[--loader->Count]);
	if (flags & 1)
		free(loader);
}
