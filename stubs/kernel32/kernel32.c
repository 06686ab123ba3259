/*
 * Stand-in for the Windows kernel32.dll functions that the common library imports and Mono does
 * not have: the ANSI profile (INI file) functions that IniFile (VeltaRio.Common/src/Common/IniFile.cs)
 * calls, and OutputDebugStringA, which LogCommon (Logcommon.cs) calls. Built as libkernel32.so;
 * stubs/avb32/VeltaRio.Common.dll.config maps these kernel32 entry points onto it under Mono.
 *
 * Only the functions that are called are implemented:
 * - GetPrivateProfileStringA: a key's value (spaces around it and one pair of enclosing quotes
 *   dropped), else the default (trailing spaces dropped); returns the characters copied, nSize - 1
 *   when the value is cut to fit.
 * - GetPrivateProfileSectionA: the section's lines as "key=value", each ending in NUL, with a
 *   second NUL at the end; returns the characters copied without the final NUL (nSize - 2 when
 *   cut to fit).
 * - WritePrivateProfileStringA: sets key=value in the section, adding the section and the key at
 *   their ends (the file is created if missing). Other lines are kept as they are; the file is
 *   written with CRLF line ends.
 * - OutputDebugStringA: the text goes to stderr, where a debugger's output window would show it.
 *
 * As on Windows, section and key names match ignoring case, there are no comment lines (a line
 * ";x=1" is the key ";x") and lines without '=' are keys without a value. Paths are used as given.
 * IniFile passes its strings as VBByRefStr, which Mono never passes as NULL, so the NULL forms
 * (listing section or key names, deleting a key or section) are not implemented.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define EXPORT __attribute__((visibility("default")))

typedef struct {
	char **line;
	int n, cap;
} Lines;

/* ------------------------------------------------------------------ file */

static void add_line(Lines *l, int at, const char *text)
{
	if (l->n == l->cap) {
		l->cap = l->cap ? l->cap * 2 : 32;
		l->line = realloc(l->line, l->cap * sizeof(char *));
	}
	memmove(l->line + at + 1, l->line + at, (l->n - at) * sizeof(char *));
	l->line[at] = strdup(text);
	l->n++;
}

static void free_lines(Lines *l)
{
	for (int i = 0; i < l->n; i++) free(l->line[i]);
	free(l->line);
	memset(l, 0, sizeof *l);
}

/* Reads the file into lines without their line ends; a missing file gives no lines. */
static void load(const char *path, Lines *l)
{
	char *text = NULL;
	size_t size = 0;
	memset(l, 0, sizeof *l);
	FILE *f = fopen(path, "rb");
	if (!f) return;
	ssize_t len;
	while ((len = getline(&text, &size, f)) != -1) {
		while (len > 0 && (text[len - 1] == '\n' || text[len - 1] == '\r')) text[--len] = 0;
		add_line(l, l->n, text);
	}
	free(text);
	fclose(f);
}

static int save(const char *path, const Lines *l)
{
	FILE *f = fopen(path, "wb");
	if (!f) return 0;
	for (int i = 0; i < l->n; i++) fprintf(f, "%s\r\n", l->line[i]);
	return fclose(f) == 0;
}

/* ------------------------------------------------------------------ parsing */

/* The trimmed part s[0..len) copied to out. */
static void trimmed(const char *s, size_t len, char *out)
{
	while (len && isspace((unsigned char)*s)) { s++; len--; }
	while (len && isspace((unsigned char)s[len - 1])) len--;
	memcpy(out, s, len);
	out[len] = 0;
}

/* The name of a "[name]" line (to be freed), or NULL for any other line. */
static char *section_name(const char *line)
{
	while (isspace((unsigned char)*line)) line++;
	if (*line != '[') return NULL;
	const char *end = strchr(line, ']');
	size_t len = end ? (size_t)(end - line - 1) : strlen(line + 1);
	char *out = malloc(len + 1);
	trimmed(line + 1, len, out);
	return out;
}

/* Splits a key line into the trimmed key and value ("" when the line has no '='). */
static void key_value(const char *line, char *key, char *value)
{
	const char *eq = strchr(line, '=');
	trimmed(line, eq ? (size_t)(eq - line) : strlen(line), key);
	trimmed(eq ? eq + 1 : "", eq ? strlen(eq + 1) : 0, value);
}

/* Line index of the header of section app, or -1; *end is the line after the section. */
static int find_section(const Lines *l, const char *app, int *end)
{
	int start = -1;
	for (int i = 0; i < l->n; i++) {
		char *s = section_name(l->line[i]);
		if (!s) continue;
		int match = strcasecmp(s, app) == 0;
		free(s);
		if (start >= 0) { *end = i; return start; }
		if (match) start = i;
	}
	*end = l->n;
	return start;
}

/* Line index of key in section lines (start, end), or -1. */
static int find_key(const Lines *l, int start, int end, const char *key)
{
	for (int i = start + 1; i < end; i++) {
		size_t n = strlen(l->line[i]) + 1;
		char *k = malloc(n), *v = malloc(n);
		key_value(l->line[i], k, v);
		int match = *k && strcasecmp(k, key) == 0;
		free(k);
		free(v);
		if (match) return i;
	}
	return -1;
}

/* ------------------------------------------------------------------ results */

/* Copies a single string, cut to fit nSize; returns the characters copied. */
static int copy_string(const char *s, char *out, int size)
{
	if (size <= 0) return 0;
	int n = strlen(s);
	if (n > size - 1) n = size - 1;
	memcpy(out, s, n);
	out[n] = 0;
	return n;
}

typedef struct {
	char *out;
	int size, used, cut;
} List;

/* Appends one NUL-ended item to a double-NUL list, if the item and the final NUL still fit. */
static void list_add(List *r, const char *item)
{
	int n = strlen(item);
	if (r->cut) return;
	if (r->used + n + 2 > r->size) {
		/* As on Windows, what fits of the item is kept and the list ends in two NULs. */
		int room = r->size - r->used - 2;
		if (room > 0) { memcpy(r->out + r->used, item, room); r->used += room; }
		r->cut = 1;
		return;
	}
	memcpy(r->out + r->used, item, n + 1);
	r->used += n + 1;
}

static int list_end(List *r)
{
	if (r->size < 2) { if (r->size == 1) r->out[0] = 0; return 0; }
	if (r->cut) {
		r->out[r->size - 2] = 0;
		r->out[r->size - 1] = 0;
		return r->size - 2;
	}
	r->out[r->used] = 0;
	if (r->used == 0) r->out[1] = 0;
	return r->used;
}

/* ------------------------------------------------------------------ exports */

EXPORT int GetPrivateProfileStringA(const char *lpAppName, const char *lpKeyName,
	const char *lpDefault, char *lpReturnedString, int nSize, const char *lpFileName)
{
	Lines l;
	int result, end, start, at;
	load(lpFileName, &l);
	start = find_section(&l, lpAppName, &end);
	at = start >= 0 ? find_key(&l, start, end, lpKeyName) : -1;
	if (at >= 0) {
		size_t n = strlen(l.line[at]) + 1;
		char *k = malloc(n), *v = malloc(n);
		key_value(l.line[at], k, v);
		size_t vl = strlen(v);
		if (vl >= 2 && (v[0] == '"' || v[0] == '\'') && v[vl - 1] == v[0]) {
			v[vl - 1] = 0;
			memmove(v, v + 1, vl - 1);
		}
		result = copy_string(v, lpReturnedString, nSize);
		free(k);
		free(v);
	} else {
		size_t dl = strlen(lpDefault);
		while (dl && lpDefault[dl - 1] == ' ') dl--;
		char *def = strndup(lpDefault, dl);
		result = copy_string(def, lpReturnedString, nSize);
		free(def);
	}
	free_lines(&l);
	return result;
}

EXPORT int GetPrivateProfileSectionA(const char *lpAppName, char *lpReturnedString, int nSize,
	const char *lpFileName)
{
	Lines l;
	List r = { lpReturnedString, nSize, 0, 0 };
	int end, start;
	load(lpFileName, &l);
	start = find_section(&l, lpAppName, &end);
	for (int i = start + 1; start >= 0 && i < end; i++) {
		size_t n = strlen(l.line[i]) + 1;
		char *k = malloc(n), *v = malloc(n), *item = malloc(2 * n + 1);
		key_value(l.line[i], k, v);
		if (*k) {
			if (strchr(l.line[i], '=')) sprintf(item, "%s=%s", k, v);
			else strcpy(item, k);
			list_add(&r, item);
		}
		free(k);
		free(v);
		free(item);
	}
	free_lines(&l);
	return list_end(&r);
}

EXPORT int WritePrivateProfileStringA(const char *lpAppName, const char *lpKeyName,
	const char *lpString, const char *lpFileName)
{
	Lines l;
	int end, start, at, ok;
	char *line = malloc(strlen(lpKeyName) + strlen(lpString) + 2);
	sprintf(line, "%s=%s", lpKeyName, lpString);
	load(lpFileName, &l);
	start = find_section(&l, lpAppName, &end);
	at = start >= 0 ? find_key(&l, start, end, lpKeyName) : -1;
	if (at >= 0) {
		free(l.line[at]);
		l.line[at] = line;
	} else {
		if (start < 0) {
			char *header = malloc(strlen(lpAppName) + 3);
			sprintf(header, "[%s]", lpAppName);
			add_line(&l, l.n, header);
			free(header);
			start = l.n - 1;
			end = l.n;
		}
		/* After the section's last non-blank line. */
		while (end > start + 1 && !*l.line[end - 1]) end--;
		add_line(&l, end, line);
		free(line);
	}
	ok = save(lpFileName, &l);
	free_lines(&l);
	return ok;
}

EXPORT void OutputDebugStringA(const char *lpOutputString)
{
	fputs(lpOutputString, stderr);
	fputc('\n', stderr);
}
