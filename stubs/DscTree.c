/* Stand-in for the configuration tree (IDscTree) of the Oblelin descriptor library, which can't be
   had: a tree of named nodes, loaded from and saved to a UTF-8 text file with one node a line, its
   depth given by its leading tabs. PatCfgr keeps its pattern configurations under the top node
   "Configurations": one node a configuration, named as it, holding the indexes of its active
   patterns. The same node seen as a set of configurations is PatCfgr's ConfigSet. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "utf16.h"

typedef struct TLogger {
	void (*Log)(struct TLogger *self, const char *text);
} TLogger;

typedef struct Node {
	uint16_t *Name;
	struct Node **Items;
	int Count;
} Node;

static size_t Length(const uint16_t *s)
{
	size_t n = 0;
	while (s[n])
		n++;
	return n;
}

static void PutUtf8(const uint16_t *s, FILE *f)
{
	for (; *s; s++) {
		uint32_t ch = *s;
		if (ch >= 0xD800 && ch < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
			ch = 0x10000 + ((ch - 0xD800) << 10) + (*++s - 0xDC00);
		if (ch < 0x80)
			fputc((int)ch, f);
		else if (ch < 0x800)
			fprintf(f, "%c%c", 0xC0 | ch >> 6, 0x80 | (ch & 0x3F));
		else if (ch < 0x10000)
			fprintf(f, "%c%c%c", 0xE0 | ch >> 12, 0x80 | (ch >> 6 & 0x3F), 0x80 | (ch & 0x3F));
		else
			fprintf(f, "%c%c%c%c", 0xF0 | ch >> 18, 0x80 | (ch >> 12 & 0x3F), 0x80 | (ch >> 6 & 0x3F), 0x80 | (ch & 0x3F));
	}
}

static Node *NewNode(uint16_t *name)
{
	Node *node = calloc(1, sizeof *node);
	node->Name = name;
	return node;
}

static Node *Append(Node *parent, Node *child)
{
	parent->Items = realloc(parent->Items, (parent->Count + 1) * sizeof *parent->Items);
	parent->Items[parent->Count++] = child;
	return child;
}

void DscRelease(Node *node)
{
	for (int i = 0; i < node->Count; i++)
		DscRelease(node->Items[i]);
	free(node->Items);
	free(node->Name);
	free(node);
}

Node *DscCreate(void)
{
	return NewNode(Utf16(""));
}

/* NULL, logged, when the file can't be read or a line is more than one level deeper than the
   line before it. */
Node *DscLoad(const char *path, TLogger *logger)
{
	char line[2048], text[4400];
	Node *path_to[64];
	int depth, last = 0, number = 0;
	FILE *f = fopen(path, "r");
	if (f == NULL) {
		snprintf(text, sizeof text, "Configuration: can't open %s", path);
		logger->Log(logger, text);
		return NULL;
	}
	path_to[0] = DscCreate();
	while (fgets(line, sizeof line, f) != NULL) {
		number++;
		line[strcspn(line, "\r\n")] = 0;
		for (depth = 0; line[depth] == '\t'; depth++)
			;
		if (line[depth] == 0)
			continue;
		if (depth > last || depth >= 63) {
			snprintf(text, sizeof text, "Configuration: %s, line %d: too deep", path, number);
			logger->Log(logger, text);
			fclose(f);
			DscRelease(path_to[0]);
			return NULL;
		}
		path_to[depth + 1] = Append(path_to[depth], NewNode(Utf16(line + depth)));
		last = depth + 1;
	}
	fclose(f);
	return path_to[0];
}

static void Write(Node *node, int depth, FILE *f)
{
	for (int i = 0; i < node->Count; i++) {
		for (int t = 0; t < depth; t++)
			fputc('\t', f);
		PutUtf8(node->Items[i]->Name, f);
		fputc('\n', f);
		Write(node->Items[i], depth + 1, f);
	}
}

int DscSave(Node *root, const char *path)
{
	FILE *f = fopen(path, "w");
	if (f == NULL)
		return 0;
	Write(root, 0, f);
	return fclose(f) == 0;
}

int DscCount(Node *node)
{
	return node->Count;
}

const uint16_t *DscName(Node *node, int i)
{
	return i >= 0 && i < node->Count ? node->Items[i]->Name : NULL;
}

static int Find(Node *node, const uint16_t *name)
{
	for (int i = 0; i < node->Count; i++) {
		const uint16_t *a = node->Items[i]->Name, *b = name;
		while (*a && *a == *b)
			a++, b++;
		if (*a == *b)
			return i;
	}
	return -1;
}

Node *DscFind(Node *node, const uint16_t *name)
{
	int i = Find(node, name);
	return i < 0 ? NULL : node->Items[i];
}

/* Appends a new child, even when one of that name is there. */
Node *DscAdd(Node *node, const uint16_t *name)
{
	size_t n = (Length(name) + 1) * sizeof *name;
	uint16_t *copy = malloc(n);
	memcpy(copy, name, n);
	return Append(node, NewNode(copy));
}

int DscRemove(Node *node, const uint16_t *name)
{
	int i = Find(node, name);
	if (i < 0)
		return 0;
	DscRelease(node->Items[i]);
	memmove(&node->Items[i], &node->Items[i + 1], (node->Count - i - 1) * sizeof *node->Items);
	node->Count--;
	return 1;
}
