/* Stand-in for lfm.dll, the localization module that dNet.TFormLocal (002_Oblelin) loads through
 * LfmHelper. Its one export, LfmGetRootObject, reports the module's id and version and hands out
 * the root object. The root object opens a language file (UTF-8 text, format in the README); the
 * file object answers the keys of its current section and indexed keys "key[index]". Objects are
 * a table of functions followed by their data; the table's first entry, Release, frees them. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_NOT_ENOUGH_MEMORY 8

typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } Guid;

typedef struct { char *section, *key, *value; } Entry;

typedef struct LocalFile LocalFile;
typedef struct {
    void (*Release)(LocalFile *self);
    int (*Section)(LocalFile *self, const char *name);
    const char *(*Key)(LocalFile *self, const char *key);
    const char *(*KeyI)(LocalFile *self, const char *key, unsigned index);
} LocalFileVtbl;
struct LocalFile {
    const LocalFileVtbl *vtbl;
    char *text;
    Entry *entries;
    int count;
    char section[256];
};

typedef struct Root Root;
typedef struct {
    void (*Release)(Root *self);
    unsigned (*Open)(Root *self, const char *path, LocalFile **file);
} RootVtbl;
struct Root {
    const RootVtbl *vtbl;
};

static void file_release(LocalFile *self)
{
    free(self->entries);
    free(self->text);
    free(self);
}

static int file_section(LocalFile *self, const char *name)
{
    snprintf(self->section, sizeof self->section, "%s", name);
    for (int i = 0; i < self->count; i++)
        if (strcasecmp(self->entries[i].section, name) == 0)
            return 1;
    return 0;
}

static const char *file_key(LocalFile *self, const char *key)
{
    for (int i = 0; i < self->count; i++)
        if (strcasecmp(self->entries[i].section, self->section) == 0 && strcasecmp(self->entries[i].key, key) == 0)
            return self->entries[i].value;
    return NULL;
}

static const char *file_keyi(LocalFile *self, const char *key, unsigned index)
{
    char name[512];
    snprintf(name, sizeof name, "%s[%u]", key, index);
    return file_key(self, name);
}

static const LocalFileVtbl file_vtbl = { file_release, file_section, file_key, file_keyi };

static char *trim(char *s)
{
    char *end;
    while (*s == ' ' || *s == '\t')
        s++;
    end = s + strlen(s);
    while (end > s && (end[-1] == ' ' || end[-1] == '\t' || end[-1] == '\r'))
        *--end = 0;
    return s;
}

/* Splits the text in place: "[name]" starts a section, "key=text" adds a key to it; blank lines
 * and lines starting with ';' or '#' are skipped. Keys before any section belong to "". */
static int parse(LocalFile *file)
{
    char *line = file->text, *section = "";
    int lines = 1;

    for (char *p = file->text; *p; p++)
        lines += *p == '\n';
    file->entries = malloc(sizeof(Entry) * lines);
    if (!file->entries)
        return 0;
    if (strncmp(line, "\xEF\xBB\xBF", 3) == 0)
        line += 3;
    while (line) {
        char *next = strchr(line, '\n'), *eq;
        if (next)
            *next++ = 0;
        line = trim(line);
        if (*line == '[' && strchr(line, ']')) {
            *strchr(line, ']') = 0;
            section = trim(line + 1);
        } else if (*line && *line != ';' && *line != '#' && (eq = strchr(line, '=')) != NULL) {
            *eq = 0;
            file->entries[file->count].section = section;
            file->entries[file->count].key = trim(line);
            file->entries[file->count].value = trim(eq + 1);
            file->count++;
        }
        line = next;
    }
    return 1;
}

static unsigned root_open(Root *self, const char *path, LocalFile **result)
{
    FILE *f = fopen(path, "rb");
    LocalFile *file;
    long size;

    (void)self;
    if (!f)
        return ERROR_FILE_NOT_FOUND;
    file = calloc(1, sizeof *file);
    fseek(f, 0, SEEK_END);
    size = ftell(f);
    fseek(f, 0, SEEK_SET);
    if (file)
        file->text = malloc(size + 1);
    if (!file || !file->text || fread(file->text, 1, size, f) != (size_t)size) {
        fclose(f);
        if (file)
            free(file->text);
        free(file);
        return ERROR_NOT_ENOUGH_MEMORY;
    }
    fclose(f);
    file->text[size] = 0;
    file->vtbl = &file_vtbl;
    if (!parse(file)) {
        file_release(file);
        return ERROR_NOT_ENOUGH_MEMORY;
    }
    *result = file;
    return 0;
}

static void root_release(Root *self)
{
    free(self);
}

static const RootVtbl root_vtbl = { root_release, root_open };

unsigned LfmGetRootObject(Guid *id, uint64_t *version, Root **root)
{
    static const Guid module_id = { 0x6c666d00, 0x0002, 0x4f62, { 0x6c, 0x65, 0x6c, 0x69, 0x6e, 0x00, 0x00, 0x01 } };

    *root = malloc(sizeof **root);
    if (!*root)
        return ERROR_NOT_ENOUGH_MEMORY;
    (*root)->vtbl = &root_vtbl;
    if (id)
        *id = module_id;
    *version = (uint64_t)1 << 48;
    return 0;
}
