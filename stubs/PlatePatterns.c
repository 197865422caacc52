/* Stand-in for the plate pattern collection module (IPlatePatternCollectionEnable), which can't be
   had. It reads the pattern library, a UTF-8 text file with one pattern a line and its fields
   separated by tabs: index, country ISO code, type, English name, Russian name ('#' starts a
   comment line). It keeps every pattern's active state and writes the active ones to a binary
   file: "PATB", their count, then their indexes (32-bit little-endian). Errors go to the logger. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "utf16.h"

typedef struct TLogger {
	void (*Log)(struct TLogger *self, const char *text);
} TLogger;

/* The record PatCfgr's TPatItem reads; the strings stay owned by the collection. */
typedef struct {
	int32_t Index;
	int32_t Active;
	const uint16_t *Name;
	const uint16_t *CountryIso;
	const uint16_t *Type;
} TPatternInfo;

typedef struct {
	int32_t Index;
	int32_t Active;
	uint16_t *Iso, *Type, *English, *Russian;
} Pattern;

typedef struct {
	TLogger *Logger;
	Pattern *Items;
	int Count;
} Collection;

static void Log(Collection *c, const char *format, const char *arg, int n)
{
	char text[4400];
	snprintf(text, sizeof text, format, arg, n);
	c->Logger->Log(c->Logger, text);
}

static void Clear(Collection *c)
{
	for (int i = 0; i < c->Count; i++) {
		free(c->Items[i].Iso);
		free(c->Items[i].Type);
		free(c->Items[i].English);
		free(c->Items[i].Russian);
	}
	free(c->Items);
	c->Items = NULL;
	c->Count = 0;
}

Collection *PatCollCreate(TLogger *logger)
{
	Collection *c = calloc(1, sizeof *c);
	c->Logger = logger;
	return c;
}

/* Replaces the collection with the library's patterns, all inactive; 0 when the file can't be
   read or a line has fewer than five fields. */
int PatCollOpen(Collection *c, const char *path)
{
	char line[2048], *field[5];
	int number = 0, n;
	FILE *f = fopen(path, "r");
	Clear(c);
	if (f == NULL) {
		Log(c, "Patterns: can't open library %s", path, 0);
		return 0;
	}
	while (fgets(line, sizeof line, f) != NULL) {
		number++;
		line[strcspn(line, "\r\n")] = 0;
		if (line[0] == 0 || line[0] == '#')
			continue;
		field[0] = line;
		for (n = 1; n < 5 && (field[n] = strchr(field[n - 1], '\t')) != NULL; n++)
			*field[n]++ = 0;
		if (n < 5) {
			Log(c, "Patterns: %s, line %d: five tab-separated fields expected", path, number);
			fclose(f);
			Clear(c);
			return 0;
		}
		c->Items = realloc(c->Items, (c->Count + 1) * sizeof *c->Items);
		Pattern *p = &c->Items[c->Count++];
		p->Index = atoi(field[0]);
		p->Active = 0;
		p->Iso = Utf16(field[1]);
		p->Type = Utf16(field[2]);
		p->English = Utf16(field[3]);
		p->Russian = Utf16(field[4]);
	}
	fclose(f);
	return 1;
}

int PatCollCount(Collection *c)
{
	return c->Count;
}

/* Fills info with the pattern at position pos, its name in Russian or English. */
int PatCollGetInfo(Collection *c, int pos, int russian, TPatternInfo *info)
{
	if (pos < 0 || pos >= c->Count)
		return 0;
	Pattern *p = &c->Items[pos];
	info->Index = p->Index;
	info->Active = p->Active;
	info->Name = russian ? p->Russian : p->English;
	info->CountryIso = p->Iso;
	info->Type = p->Type;
	return 1;
}

/* Sets the state of the pattern with that index; 0 when there is none. */
int PatCollSetState(Collection *c, int index, int active)
{
	for (int i = 0; i < c->Count; i++)
		if (c->Items[i].Index == index) {
			c->Items[i].Active = active != 0;
			return 1;
		}
	return 0;
}

void PatCollResetStates(Collection *c)
{
	for (int i = 0; i < c->Count; i++)
		c->Items[i].Active = 0;
}

int PatCollSaveActive(Collection *c, const char *path)
{
	uint32_t count = 0;
	FILE *f = fopen(path, "wb");
	if (f == NULL) {
		Log(c, "Patterns: can't write %s", path, 0);
		return 0;
	}
	for (int i = 0; i < c->Count; i++)
		count += c->Items[i].Active;
	fwrite("PATB", 1, 4, f);
	fwrite(&count, 4, 1, f);
	for (int i = 0; i < c->Count; i++)
		if (c->Items[i].Active)
			fwrite(&c->Items[i].Index, 4, 1, f);
	return fclose(f) == 0;
}

void PatCollRelease(Collection *c)
{
	Clear(c);
	free(c);
}
