/*
 * Stand-in for the Win32 INI file calls of kernel32.dll, for running the program on Linux with
 * Mono. The program's App.config maps kernel32.dll to this library; it exports only the calls
 * that the program makes: GetPrivateProfileString, GetPrivateProfileSectionNamesA,
 * GetPrivateProfileInt and GetPrivateProfileSection. Files are parsed with libinih.
 *
 * As in Win32: section and key names match without regard to case, values are trimmed, a missing
 * key gives the default, results are cut to the buffer size, and lists are NUL-separated strings
 * that end with a double NUL.
 */
#include <ini.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct
{
    char *section;
    char *key;
    char *value;
} ini_entry;

typedef struct
{
    ini_entry *entries;
    int count;
    FILE *file;
    char *line;      /* the physical line being handed to the parser */
    char *rest;      /* what of it is still to be handed on, or NULL */
    int continuing;  /* the piece handed on last is the rest of a long value */
} ini_file;

/*
 * libinih reads lines of a fixed length. A longer line is handed on in pieces, each after the
 * first led by a space, so that the parser takes it as a continuation of the same value.
 */
static char *read_piece(char *str, int num, void *stream)
{
    ini_file *ini = stream;
    size_t room = (size_t)num - 2;

    ini->continuing = ini->rest != NULL;
    if (!ini->continuing)
    {
        size_t capacity = 0;
        free(ini->line);
        ini->line = NULL;
        if (getline(&ini->line, &capacity, ini->file) < 0)
            return NULL;
        ini->rest = ini->line;
    }

    size_t length = strlen(ini->rest);
    size_t lead = ini->continuing ? 1 : 0;
    size_t take = length < room - lead ? length : room - lead;
    if (lead)
        str[0] = ' ';
    memcpy(str + lead, ini->rest, take);
    str[lead + take] = '\0';
    ini->rest = take < length ? ini->rest + take : NULL;
    return str;
}

static int on_entry(void *user, const char *section, const char *key, const char *value)
{
    ini_file *ini = user;

    if (key == NULL)
        return 1;
    if (ini->continuing && ini->count > 0)
    {
        ini_entry *last = &ini->entries[ini->count - 1];
        size_t old = strlen(last->value);
        last->value = realloc(last->value, old + strlen(value) + 1);
        strcpy(last->value + old, value);
        return 1;
    }
    ini->entries = realloc(ini->entries, sizeof(ini_entry) * (ini->count + 1));
    ini->entries[ini->count].section = strdup(section);
    ini->entries[ini->count].key = strdup(key);
    ini->entries[ini->count].value = strdup(value);
    ini->count++;
    return 1;
}

static void load(ini_file *ini, const char *path)
{
    memset(ini, 0, sizeof(*ini));
    ini->file = path ? fopen(path, "r") : NULL;
    if (ini->file)
    {
        ini_parse_stream(read_piece, ini, on_entry, ini);
        fclose(ini->file);
    }
    free(ini->line);
}

static void unload(ini_file *ini)
{
    for (int i = 0; i < ini->count; i++)
    {
        free(ini->entries[i].section);
        free(ini->entries[i].key);
        free(ini->entries[i].value);
    }
    free(ini->entries);
}

static const char *find(ini_file *ini, const char *section, const char *key)
{
    for (int i = 0; i < ini->count; i++)
        if (strcasecmp(ini->entries[i].section, section) == 0 && strcasecmp(ini->entries[i].key, key) == 0)
            return ini->entries[i].value;
    return NULL;
}

/* Copies as much of text as fits with its NUL, without trailing blanks; returns the count copied. */
static int copy_text(char *out, int size, const char *text)
{
    size_t length = strlen(text);
    while (length > 0 && (text[length - 1] == ' ' || text[length - 1] == '\t'))
        length--;
    if (length > (size_t)size - 1)
        length = (size_t)size - 1;
    memcpy(out, text, length);
    out[length] = '\0';
    return (int)length;
}

/* Appends one NUL-ended item to a double-NUL list; returns 0 once the buffer is full. */
static int list_add(char *out, int size, int *used, const char *first, const char *second)
{
    size_t length = strlen(first) + (second ? strlen(second) + 1 : 0);
    if (*used + (int)length + 2 > size)
    {
        if (size >= 2)
        {
            out[size - 2] = '\0';
            out[size - 1] = '\0';
            *used = size - 2;
        }
        return 0;
    }
    strcpy(out + *used, first);
    if (second)
    {
        strcat(out + *used, "=");
        strcat(out + *used, second);
    }
    *used += (int)length + 1;
    out[*used] = '\0';
    return 1;
}

/* Empties a double-NUL list and loads the file; returns 0 when there is no buffer to fill. */
static int start_list(ini_file *ini, char *out, int size, const char *path)
{
    if (out == NULL || size <= 0)
        return 0;
    out[0] = '\0';
    if (size > 1)
        out[1] = '\0';
    load(ini, path);
    return 1;
}

int GetPrivateProfileString(const char *app, const char *key, const char *def, char *out, int size, const char *path)
{
    ini_file ini;
    if (out == NULL || size <= 0)
        return 0;
    load(&ini, path);
    const char *value = (app && key) ? find(&ini, app, key) : NULL;
    int count = copy_text(out, size, value ? value : (def ? def : ""));
    unload(&ini);
    return count;
}

int GetPrivateProfileInt(const char *app, const char *key, int def, const char *path)
{
    ini_file ini;
    load(&ini, path);
    const char *value = (app && key) ? find(&ini, app, key) : NULL;
    int result = value ? (int)strtol(value, NULL, 10) : def;
    unload(&ini);
    return result;
}

int GetPrivateProfileSectionNamesA(char *out, int size, const char *path)
{
    ini_file ini;
    int used = 0;
    if (!start_list(&ini, out, size, path))
        return 0;
    for (int i = 0; i < ini.count; i++)
    {
        int seen = 0;
        for (int j = 0; j < i && !seen; j++)
            seen = strcasecmp(ini.entries[i].section, ini.entries[j].section) == 0;
        if (!seen && !list_add(out, size, &used, ini.entries[i].section, NULL))
            break;
    }
    unload(&ini);
    return used;
}

int GetPrivateProfileSection(const char *app, char *out, int size, const char *path)
{
    ini_file ini;
    int used = 0;
    if (!start_list(&ini, out, size, path))
        return 0;
    for (int i = 0; i < ini.count; i++)
        if (app && strcasecmp(ini.entries[i].section, app) == 0 &&
            !list_add(out, size, &used, ini.entries[i].key, ini.entries[i].value))
            break;
    unload(&ini);
    return used;
}
