/*
 * Stand-in for the DMS file libraries that modAvb32 (VeltaRio.Common/src/Common/modAvb32.cs) calls:
 * avb32.dll (the Apogee ISAM file engine), afh32.dll (filemaint) and the two Kernel32 string
 * helpers lstrlen/lstrcpy. Built as libavb32.so; VeltaRio.Common.dll.config maps the three DLL
 * names onto it under Mono.
 *
 * Only the functions that ApgFile calls are implemented.
 *
 * Files:
 * - .FID: the binary layout that VeltaRio.Common/src/Common/ApgFidFile.cs reads (20-byte header
 *   "BRI", 0, 0x60, 2, record length, field count, index count; field entries of 20 bytes plus
 *   a description ending in LF; index entries of 84 bytes).
 * - .DAT: fixed-length records of RECORDLENGTH bytes (the largest OFFSET + SIZE*REPS, plus
 *   one). Field bytes are text; the last byte of each record is '\n' for a live record and
 *   0x7F for a deleted one. A file whose size is not a multiple of the record length gives
 *   error 20-27 (rebuild needed); filemaint FILE_REBUILD re-lays the records to the current
 *   record length and drops deleted ones.
 *
 * Paths: a Windows path (a drive "X:" and/or backslashes) is looked up under $AVB32_ROOT with
 * the drive dropped; the part before the first backslash is dropped also when it is two
 * characters starting with '/' (the code takes the "drive" as the first two characters of the
 * startup path). Every path segment is matched case-insensitively.
 *
 * Error numbers are NN*100+NN and are shown by ApgFile as "NN-NN"; the numbers and their texts
 * must match ApgFile.cs. The constant values must match the AVB* classes in
 * VeltaRio.Common/src/Common.
 *
 * Pointers travel as 32-bit ints in modAvb32, so AVBfiditemstub returns a small handle into a
 * ring of buffers here, which lstrlen/lstrcpy below understand.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

/* Error numbers (ApgFile.ErrorText has the texts) */
#define ERR_DATNOTFOUND 2001
#define ERR_FIDNOTFOUND 2002
#define ERR_FIDINVALID 2003
#define ERR_FILENUM 2004
#define ERR_NOTOPEN 2006
#define ERR_RECNOTFOUND 2010
#define ERR_EOF 2011
#define ERR_NOCURRENT 2012
#define ERR_NOKEY 2013
#define ERR_NOFIELD 2014
#define ERR_READONLY 2020
#define ERR_IO 2021
#define ERR_REBUILD 2027
#define ERR_BADOP 2030

/* AVBFILEFLAGS */
#define AVBREADONLY 1
/* AVBPOSNFLAGS */
#define APG_FIRST 1
#define APG_PARTIAL 2
/* AVBREADWRITEFLAGS */
#define NOADVANCE 1
#define APG_FIND_NEXT 2
#define APG_DELETE 8
/* APGFILEMAINT */
#define FILE_REBUILD 1

#define REC_LIVE '\n'
#define REC_DELETED 0x7F

#define MAXFILES 255
#define MAXPARTS 18

typedef struct {
	char name[11];
	int offset, size, reps;
} Field;

typedef struct {
	int nparts, keylen;
	int off[MAXPARTS], len[MAXPARTS], flags[MAXPARTS];
} Index;

typedef struct {
	int nfields, nindexes, reclen;
	Field *fields;
	Index *indexes;
} Layout;

enum { MATCH_NONE, MATCH_EXACT, MATCH_PARTIAL };

typedef struct {
	int open, fd, readonly;
	Layout lay;
	unsigned char *rec;       /* record buffer, decrypted */
	long cur;                 /* record number in the buffer, -1 if none */
	long *order, norder, pos; /* records in key order and the next one to read */
	int keynum, match, matchlen;
	unsigned char *matchkey;
	char enc[64];             /* Encrypt key, "" if none */
} Slot;

static Slot slots[MAXFILES];
static int lasterr;

#define NITEMS 16
static char *items[NITEMS];
static int nextitem;

static int fail(int err) { lasterr = err; return err; }

/* ------------------------------------------------------------------ paths */

/* Appends seg to dir (in place), taking the entry of dir whose name matches seg ignoring case. */
static void add_segment(char *dir, const char *seg)
{
	char found[NAME_MAX + 1];
	strcpy(found, seg);
	if (strcmp(seg, ".") && strcmp(seg, "..")) {
		DIR *d = opendir(*dir ? dir : ".");
		if (d) {
			struct dirent *e;
			while ((e = readdir(d)) != NULL) {
				if (strcmp(e->d_name, seg) == 0) { strcpy(found, e->d_name); break; }
				if (strcasecmp(e->d_name, seg) == 0) strcpy(found, e->d_name);
			}
			closedir(d);
		}
	}
	size_t n = strlen(dir);
	if (n && dir[n - 1] != '/') strcat(dir, "/");
	strncat(dir, found, PATH_MAX - strlen(dir) - 1);
}

static void resolve(const char *in, char *out)
{
	char buf[PATH_MAX];
	const char *p = in;
	int windows = strchr(in, '\\') != NULL;
	if (isalpha((unsigned char)p[0]) && p[1] == ':') { p += 2; windows = 1; }
	else if (p[0] == '/' && p[1] && p[2] == '\\') p += 2;
	snprintf(buf, sizeof buf, "%s", p);
	for (char *c = buf; *c; c++) if (*c == '\\') *c = '/';

	if (windows) {
		const char *root = getenv("AVB32_ROOT");
		snprintf(out, PATH_MAX, "%s", root && *root ? root : "/");
	} else
		strcpy(out, buf[0] == '/' ? "/" : "");
	char *save, *seg;
	for (seg = strtok_r(buf, "/", &save); seg; seg = strtok_r(NULL, "/", &save))
		add_segment(out, seg);
	if (!*out) strcpy(out, ".");
}

/* ------------------------------------------------------------------ layout (.FID) */

static int rd16(const unsigned char *b) { return b[0] | (b[1] << 8); }

static void free_layout(Layout *l)
{
	free(l->fields);
	free(l->indexes);
	memset(l, 0, sizeof *l);
}

static int load_layout(const char *winpath, Layout *l)
{
	char path[PATH_MAX];
	unsigned char h[20], e[84];
	resolve(winpath, path);
	FILE *f = fopen(path, "rb");
	memset(l, 0, sizeof *l);
	if (!f) return ERR_FIDNOTFOUND;
	if (fread(h, 1, 20, f) != 20 || memcmp(h, "BRI", 3) || h[4] != 0x60 || h[5] != 2) {
		fclose(f);
		return ERR_FIDINVALID;
	}
	l->nfields = rd16(h + 8);
	l->nindexes = h[10];
	l->fields = calloc(l->nfields ? l->nfields : 1, sizeof(Field));
	l->indexes = calloc(l->nindexes ? l->nindexes : 1, sizeof(Index));
	for (int i = 0; i < l->nfields; i++) {
		Field *fl = &l->fields[i];
		int c;
		if (fread(e, 1, 20, f) != 20) goto bad;
		memcpy(fl->name, e, 10);
		fl->offset = rd16(e + 12);
		fl->size = rd16(e + 14);
		fl->reps = rd16(e + 16);
		if (fl->reps < 1) fl->reps = 1;
		while ((c = fgetc(f)) != '\n')
			if (c == EOF) goto bad;
		if (fl->offset + fl->size * fl->reps + 1 > l->reclen)
			l->reclen = fl->offset + fl->size * fl->reps + 1;
	}
	for (int i = 0; i < l->nindexes; i++) {
		Index *x = &l->indexes[i];
		if (fread(e, 1, 84, f) != 84 || e[11] > MAXPARTS) goto bad;
		x->nparts = e[11];
		for (int k = 0; k < x->nparts; k++) {
			x->off[k] = rd16(e + 12 + 4 * k);
			x->len[k] = e[14 + 4 * k];
			x->flags[k] = e[15 + 4 * k];
			x->keylen += x->len[k];
			if (x->off[k] + x->len[k] >= l->reclen) goto bad;
		}
	}
	fclose(f);
	if (l->reclen < 2) { free_layout(l); return ERR_FIDINVALID; }
	return 0;
bad:
	fclose(f);
	free_layout(l);
	return ERR_FIDINVALID;
}

static Field *find_field(Layout *l, const char *name)
{
	char want[64];
	snprintf(want, sizeof want, "%s", name);
	for (size_t n = strlen(want); n && want[n - 1] == ' '; ) want[--n] = 0;
	for (int i = 0; i < l->nfields; i++)
		if (strcasecmp(l->fields[i].name, want) == 0) return &l->fields[i];
	return NULL;
}

/* ------------------------------------------------------------------ records (.DAT) */

static void code_record(Slot *s, unsigned char *r, int decrypt)
{
	size_t kl = strlen(s->enc);
	if (!kl) return;
	for (int i = 0; i < s->lay.reclen - 1; i++) {
		if (r[i] < 32 || r[i] > 126) continue;
		int k = (unsigned char)s->enc[i % kl] % 95;
		r[i] = (unsigned char)(32 + ((r[i] - 32) + (decrypt ? 95 - k : k)) % 95);
	}
}

static long record_count(Slot *s)
{
	struct stat st;
	if (fstat(s->fd, &st)) return -1;
	return st.st_size / s->lay.reclen;
}

/* Reads record n into r (decrypted); 1 = live, 0 = deleted, -1 = error. */
static int read_record(Slot *s, long n, unsigned char *r)
{
	int len = s->lay.reclen;
	if (pread(s->fd, r, len, (off_t)n * len) != len) return -1;
	code_record(s, r, 1);
	return r[len - 1] != REC_DELETED;
}

static void make_key(Index *x, const unsigned char *r, unsigned char *key)
{
	for (int k = 0; k < x->nparts; k++)
		for (int i = 0; i < x->len[k]; i++) {
			unsigned char c = r[x->off[k] + i];
			if (!(x->flags[k] & 4)) c = (unsigned char)toupper(c);
			if (x->flags[k] & 1) c = 255 - c;
			*key++ = c;
		}
}

/* Turns the caller's search text into key bytes, part by part, like make_key. */
static int search_key(Index *x, const char *text, int pad, unsigned char *key)
{
	int n = (int)strlen(text), at = 0;
	if (n > x->keylen) n = x->keylen;
	if (pad) n = x->keylen;
	for (int k = 0; k < x->nparts; k++)
		for (int i = 0; i < x->len[k]; i++, at++) {
			if (at >= n) return n;
			unsigned char c = at < (int)strlen(text) ? (unsigned char)text[at] : ' ';
			if (!(x->flags[k] & 4)) c = (unsigned char)toupper(c);
			if (x->flags[k] & 1) c = 255 - c;
			key[at] = c;
		}
	return n;
}

static Index *sort_index;
static unsigned char *sort_keys;

static int cmp_order(const void *a, const void *b)
{
	long x = *(const long *)a, y = *(const long *)b;
	int kl = sort_index->keylen;
	int c = memcmp(sort_keys + x * kl, sort_keys + y * kl, kl);
	return c ? c : (x > y) - (x < y);
}

/* Builds s->order: live records by key keynum (1-based), or physical order for keynum <= 0. */
static int build_order(Slot *s, int keynum)
{
	long n = record_count(s), m = 0;
	unsigned char *r = malloc(s->lay.reclen);
	Index *x = keynum > 0 ? &s->lay.indexes[keynum - 1] : NULL;
	free(s->order);
	s->order = malloc(sizeof(long) * (n ? n : 1));
	sort_keys = x ? malloc((size_t)(n ? n : 1) * x->keylen) : NULL;
	for (long i = 0; i < n; i++) {
		if (read_record(s, i, r) != 1) continue;
		if (x) make_key(x, r, sort_keys + i * x->keylen);
		s->order[m++] = i;
	}
	if (x) {
		sort_index = x;
		qsort(s->order, m, sizeof(long), cmp_order);
		free(sort_keys);
	}
	free(r);
	s->norder = m;
	s->pos = 0;
	s->keynum = keynum;
	s->match = MATCH_NONE;
	return 0;
}

/* Whether record r satisfies the key given to the last Posn. */
static int matches(Slot *s, const unsigned char *r)
{
	if (s->match == MATCH_NONE || s->keynum <= 0) return 1;
	Index *x = &s->lay.indexes[s->keynum - 1];
	unsigned char *key = malloc(x->keylen);
	make_key(x, r, key);
	int ok = memcmp(key, s->matchkey, s->matchlen) == 0;
	free(key);
	return ok;
}

static Slot *get_slot(int fnum)
{
	if (fnum < 0 || fnum >= MAXFILES || !slots[fnum].open) return NULL;
	return &slots[fnum];
}

static void close_slot(Slot *s)
{
	if (!s->open) return;
	close(s->fd);
	free_layout(&s->lay);
	free(s->rec);
	free(s->order);
	free(s->matchkey);
	memset(s, 0, sizeof *s);
}

static int do_open(const char *dname, const char *fname, int fnum, int flags, int make)
{
	char path[PATH_MAX];
	Layout lay;
	int err, fd;
	struct stat st;
	if (fnum < 0 || fnum >= MAXFILES) return fail(ERR_FILENUM);
	close_slot(&slots[fnum]);
	if ((err = load_layout(fname, &lay)) != 0) return fail(err);
	resolve(dname, path);
	int ro = (flags & AVBREADONLY) != 0;
	fd = open(path, ro ? O_RDONLY : O_RDWR);
	if (fd < 0 && make && errno == ENOENT) fd = open(path, O_RDWR | O_CREAT, 0666);
	if (fd < 0) {
		free_layout(&lay);
		return fail(errno == ENOENT ? ERR_DATNOTFOUND : ERR_IO);
	}
	if (fstat(fd, &st) || st.st_size % lay.reclen) {
		close(fd);
		free_layout(&lay);
		return fail(ERR_REBUILD);
	}
	Slot *s = &slots[fnum];
	s->open = 1;
	s->fd = fd;
	s->readonly = ro;
	s->lay = lay;
	s->rec = malloc(lay.reclen);
	memset(s->rec, ' ', lay.reclen - 1);
	s->rec[lay.reclen - 1] = REC_LIVE;
	s->cur = -1;
	return fail(0);
}

/* ------------------------------------------------------------------ avb32.dll */

EXPORT short AVBinit(short Startup) { (void)Startup; lasterr = 0; return 1; }

EXPORT short AVBerr(short Avbnum) { (void)Avbnum; return (short)lasterr; }

EXPORT short AVBopen(char *dname, char *fname, char *iname, short FileNum, short Mode, short flags)
{
	(void)iname; (void)Mode;
	return (short)do_open(dname, fname, FileNum, flags, 0);
}

EXPORT short AVBopenmake(char *dname, char *fname, char *iname, short FileNum, short Mode, short flags)
{
	(void)iname; (void)Mode;
	return (short)do_open(dname, fname, FileNum, flags, 1);
}

EXPORT short AVBclose(short FileNum)
{
	Slot *s = get_slot(FileNum);
	if (!s) return (short)fail(ERR_NOTOPEN);
	close_slot(s);
	return (short)fail(0);
}

EXPORT short AVBisopen(short FileNum) { return get_slot(FileNum) != NULL; }

EXPORT short AVBencrypt(short FileNum, char *Estr)
{
	Slot *s = get_slot(FileNum);
	if (!s) return (short)fail(ERR_NOTOPEN);
	snprintf(s->enc, sizeof s->enc, "%s", Estr);
	return (short)fail(0);
}

EXPORT short AVBposn(short FileNum, char *Pstr, short KeyNum, char *Thread, short flags)
{
	(void)Thread;
	Slot *s = get_slot(FileNum);
	if (!s) return (short)fail(ERR_NOTOPEN);
	if (KeyNum > s->lay.nindexes) return (short)fail(ERR_NOKEY);
	build_order(s, KeyNum);
	if (KeyNum <= 0) return (short)fail(s->norder ? 0 : ERR_EOF);

	Index *x = &s->lay.indexes[KeyNum - 1];
	unsigned char *r = malloc(s->lay.reclen), *key = malloc(x->keylen);
	free(s->matchkey);
	s->matchkey = malloc(x->keylen ? x->keylen : 1);
	s->matchlen = search_key(x, Pstr, !(flags & APG_PARTIAL), s->matchkey);
	s->match = (flags & APG_FIRST) ? MATCH_NONE : (flags & APG_PARTIAL) ? MATCH_PARTIAL : MATCH_EXACT;
	/* first record whose key is not below the search key */
	long lo = 0, hi = s->norder;
	while (lo < hi) {
		long mid = (lo + hi) / 2;
		read_record(s, s->order[mid], r);
		make_key(x, r, key);
		if (memcmp(key, s->matchkey, s->matchlen) < 0) lo = mid + 1; else hi = mid;
	}
	s->pos = lo;
	int err = ERR_EOF;
	if (lo < s->norder) {
		read_record(s, s->order[lo], r);
		err = matches(s, r) ? 0 : ERR_RECNOTFOUND;
	}
	free(r);
	free(key);
	return (short)fail(err);
}

EXPORT short AVBread(short FileNum, short flags)
{
	Slot *s = get_slot(FileNum);
	if (!s) return (short)fail(ERR_NOTOPEN);
	if (!s->order) build_order(s, 0);
	unsigned char *r = malloc(s->lay.reclen);
	int err = ERR_EOF;
	while (s->pos < s->norder) {
		int live = read_record(s, s->order[s->pos], r);
		if (live < 0) { err = ERR_IO; break; }
		if (!live) { s->pos++; continue; }
		if (!(flags & APG_FIND_NEXT) && !matches(s, r)) { err = ERR_RECNOTFOUND; break; }
		memcpy(s->rec, r, s->lay.reclen);
		s->cur = s->order[s->pos];
		if (!(flags & NOADVANCE)) s->pos++;
		err = 0;
		break;
	}
	free(r);
	return (short)fail(err);
}

EXPORT short AVBfirstrec(short FileNum, short KeyNum)
{
	short err = AVBposn(FileNum, "", KeyNum, "", APG_FIRST);
	return err && err != ERR_EOF ? err : AVBread(FileNum, 0);
}

EXPORT short AVBrclear(short FileNum)
{
	Slot *s = get_slot(FileNum);
	if (!s) return (short)fail(ERR_NOTOPEN);
	memset(s->rec, ' ', s->lay.reclen - 1);
	s->rec[s->lay.reclen - 1] = REC_LIVE;
	s->cur = -1;
	return (short)fail(0);
}

/* Appends the record buffer as a new record, or with APG_DELETE marks the current record deleted. */
EXPORT short AVBwrite(short FileNum, short Lfs, short flags)
{
	(void)Lfs;
	Slot *s = get_slot(FileNum);
	if (!s) return (short)fail(ERR_NOTOPEN);
	if (s->readonly) return (short)fail(ERR_READONLY);
	int len = s->lay.reclen;
	if (flags & APG_DELETE) {
		unsigned char d = REC_DELETED;
		if (s->cur < 0) return (short)fail(ERR_NOCURRENT);
		if (pwrite(s->fd, &d, 1, (off_t)s->cur * len + len - 1) != 1) return (short)fail(ERR_IO);
		s->cur = -1;
		return (short)fail(0);
	}
	long n = record_count(s);
	unsigned char *r = malloc(len);
	memcpy(r, s->rec, len);
	code_record(s, r, 0);
	r[len - 1] = REC_LIVE;
	int ok = n >= 0 && pwrite(s->fd, r, len, (off_t)n * len) == len;
	free(r);
	if (!ok) return (short)fail(ERR_IO);
	s->cur = n;
	return (short)fail(0);
}

EXPORT int AVBfiditemstub(char *FidName, short FileNum, int Index)
{
	Slot *s = get_slot(FileNum);
	Field *f = s ? find_field(&s->lay, FidName) : NULL;
	if (!f || Index < 0 || Index >= f->reps) {
		lasterr = s ? ERR_NOFIELD : ERR_NOTOPEN;
		return 0;
	}
	int h = nextitem;
	nextitem = (nextitem + 1) % NITEMS;
	free(items[h]);
	items[h] = malloc(f->size + 1);
	memcpy(items[h], s->rec + f->offset + Index * f->size, f->size);
	items[h][f->size] = 0;
	for (int i = 0; i < f->size; i++) if (!items[h][i]) items[h][i] = ' ';
	lasterr = 0;
	return h + 1;
}

EXPORT void AVBfput(char *Dstr, char *FidName, short FileNum, int Index, short Modif)
{
	(void)Modif;
	Slot *s = get_slot(FileNum);
	Field *f = s ? find_field(&s->lay, FidName) : NULL;
	if (!f || Index < 0 || Index >= f->reps) {
		lasterr = s ? ERR_NOFIELD : ERR_NOTOPEN;
		return;
	}
	unsigned char *p = s->rec + f->offset + Index * f->size;
	int n = (int)strlen(Dstr);
	for (int i = 0; i < f->size; i++) {
		unsigned char c = i < n ? (unsigned char)Dstr[i] : ' ';
		p[i] = c == '\n' || c == REC_DELETED || c == 0 ? ' ' : c;
	}
	lasterr = 0;
}

/* Days since 12/31/1977 of a date "MM/DD/YYYY" (or a 2-digit year: 78-99 = 19xx, else 20xx). */
EXPORT int AVBjdpack(char *Dstr, short Prc)
{
	(void)Prc;
	int m, d, y;
	if (sscanf(Dstr, "%d/%d/%d", &m, &d, &y) != 3 || m < 1 || m > 12 || d < 1 || d > 31) return 0;
	if (y < 100) y += y >= 78 ? 1900 : 2000;
	/* days from civil (proleptic Gregorian), 1970-01-01 = 0 */
	y -= m <= 2;
	long era = (y >= 0 ? y : y - 399) / 400;
	long yoe = y - era * 400;
	long doy = (153 * (m + (m > 2 ? -3 : 9)) + 2) / 5 + d - 1;
	long doe = yoe * 365 + yoe / 4 - yoe / 100 + doy;
	long days = era * 146097 + doe - 719468;
	return (int)(days - 2921); /* 1977-12-31 is day 2921 after 1970-01-01 */
}

/* ------------------------------------------------------------------ afh32.dll */

/* FILE_REBUILD: re-lays every live record (ended by '\n'; 0x7F ends a deleted one) to the
 * record length of the current layout, padding with spaces or cutting, and drops deleted ones. */
EXPORT short filemaint(short op, char *dname, char *fname, char *iname, char *title, short flags, char *LOGFILE)
{
	(void)iname; (void)title; (void)flags; (void)LOGFILE;
	char path[PATH_MAX], tmp[PATH_MAX + 8];
	Layout lay;
	int err;
	if (op != FILE_REBUILD) return (short)fail(ERR_BADOP);
	if ((err = load_layout(fname, &lay)) != 0) return (short)fail(err);
	resolve(dname, path);
	FILE *in = fopen(path, "rb");
	if (!in) { free_layout(&lay); return (short)fail(ERR_DATNOTFOUND); }
	snprintf(tmp, sizeof tmp, "%s.rbld", path);
	FILE *out = fopen(tmp, "wb");
	if (!out) { fclose(in); free_layout(&lay); return (short)fail(ERR_IO); }
	int len = lay.reclen, n = 0, c;
	char *r = malloc(len);
	for (;;) {
		c = fgetc(in);
		if (c == EOF || c == '\n' || c == REC_DELETED) {
			if (c == '\n' || (c == EOF && n)) {
				memset(r + n, ' ', n < len - 1 ? len - 1 - n : 0);
				r[len - 1] = REC_LIVE;
				fwrite(r, 1, len, out);
			}
			n = 0;
			if (c == EOF) break;
		} else if (n < len - 1)
			r[n++] = (char)c;
	}
	free(r);
	free_layout(&lay);
	fclose(in);
	if (fclose(out) || rename(tmp, path)) return (short)fail(ERR_IO);
	return (short)fail(0);
}

/* ------------------------------------------------------------------ Kernel32 */

/* Str1 is a handle from AVBfiditemstub, not an address. */
EXPORT short lstrlen(int Str1)
{
	if (Str1 < 1 || Str1 > NITEMS || !items[Str1 - 1]) return 0;
	return (short)strlen(items[Str1 - 1]);
}

/* Copies the text of handle Str2 into the caller's buffer, which holds lstrlen(Str2) characters
 * and its terminator already. */
EXPORT int lstrcpy(char *Str1, int Str2)
{
	short n = lstrlen(Str2);
	if (n) memcpy(Str1, items[Str2 - 1], n);
	return n;
}
