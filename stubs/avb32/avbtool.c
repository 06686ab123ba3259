/*
 * Helper for make-sample-dms.sh, part of the avb32.dll stand-in (see avb32.c): writes .FID
 * layout files and appends records to .DAT files through the stand-in library itself.
 *
 *   avbtool fid OUT.FID NAME:SIZE[xREPS][:DESCRIPTION] ... [key=NAME+NAME ...]
 *       Fields are laid out one after another from offset 0, in the order given; each key=
 *       adds an index whose parts are the named fields (index 1 is the prime key).
 *   avbtool add FILE.DAT FILE.FID [-e KEY] NAME[=VALUE] NAME[REP]=VALUE ...
 *       Appends one record (the .DAT is created if missing); -e encrypts it with KEY.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

short AVBopenmake(char *dname, char *fname, char *iname, short FileNum, short Mode, short flags);
short AVBclose(short FileNum);
short AVBerr(short Avbnum);
short AVBencrypt(short FileNum, char *Estr);
short AVBrclear(short FileNum);
short AVBwrite(short FileNum, short Lfs, short flags);
void AVBfput(char *Dstr, char *FidName, short FileNum, int Index, short Modif);

static void put16(unsigned char *b, int v) { b[0] = v & 0xFF; b[1] = (v >> 8) & 0xFF; }

static int make_fid(int argc, char **argv)
{
	char names[255][11];
	const char *desc[255];
	int off[255], size[255], reps[255], nf = 0, nk = 0, at = 0;
	unsigned char keys[255][84];
	memset(keys, 0, sizeof keys);
	for (int i = 3; i < argc; i++) {
		if (strncmp(argv[i], "key=", 4) == 0) {
			unsigned char *k = keys[nk];
			char spec[256], nm[16], *save, *part;
			sprintf(nm, "KEY%d", nk + 1);
			memcpy(k, nm, strlen(nm));
			snprintf(spec, sizeof spec, "%s", argv[i] + 4);
			for (part = strtok_r(spec, "+", &save); part; part = strtok_r(NULL, "+", &save)) {
				int f;
				for (f = 0; f < nf && strcmp(names[f], part); f++);
				if (f == nf) { fprintf(stderr, "avbtool: no field %s\n", part); return 2; }
				put16(k + 12 + 4 * k[11], off[f]);
				k[14 + 4 * k[11]] = (unsigned char)(size[f] * reps[f]);
				k[11]++;
				k[10] += (unsigned char)(size[f] * reps[f]);
			}
			nk++;
			continue;
		}
		char *c = strchr(argv[i], ':');
		if (!c) { fprintf(stderr, "avbtool: bad field %s\n", argv[i]); return 2; }
		snprintf(names[nf], 11, "%.*s", (int)(c - argv[i]), argv[i]);
		size[nf] = atoi(c + 1);
		char *d = strchr(c + 1, ':'), *x = strchr(c, 'x');
		reps[nf] = x && (!d || x < d) ? atoi(x + 1) : 1;
		desc[nf] = d ? d + 1 : "";
		off[nf] = at;
		at += size[nf] * reps[nf];
		nf++;
	}
	FILE *f = fopen(argv[2], "wb");
	if (!f) { perror(argv[2]); return 1; }
	unsigned char h[20] = { 'B', 'R', 'I', 0, 0x60, 2 };
	put16(h + 6, at + 1);
	put16(h + 8, nf);
	h[10] = (unsigned char)nk;
	fwrite(h, 1, 20, f);
	for (int i = 0; i < nf; i++) {
		unsigned char e[20] = { 0 };
		memcpy(e, names[i], strlen(names[i]));
		e[10] = 'C';
		e[11] = 'L';
		put16(e + 12, off[i]);
		put16(e + 14, size[i]);
		put16(e + 16, reps[i]);
		fwrite(e, 1, 20, f);
		fputs(desc[i], f);
		fputc('\n', f);
	}
	fwrite(keys, 84, nk, f);
	return fclose(f) ? 1 : 0;
}

static int add_record(int argc, char **argv)
{
	int i = 4;
	if (AVBopenmake(argv[2], argv[3], "", 0, 0, 0)) {
		fprintf(stderr, "avbtool: open %s: error %d\n", argv[2], AVBerr(1));
		return 1;
	}
	if (argc > 5 && strcmp(argv[4], "-e") == 0) {
		AVBencrypt(0, argv[5]);
		i = 6;
	}
	AVBrclear(0);
	for (; i < argc; i++) {
		char name[64], *eq = strchr(argv[i], '='), *br;
		int rep = 0;
		snprintf(name, sizeof name, "%.*s", eq ? (int)(eq - argv[i]) : (int)strlen(argv[i]), argv[i]);
		if ((br = strchr(name, '[')) != NULL) { rep = atoi(br + 1); *br = 0; }
		AVBfput(eq ? eq + 1 : "", name, 0, rep, 0);
		if (AVBerr(1)) { fprintf(stderr, "avbtool: no field %s in %s\n", name, argv[3]); return 1; }
	}
	if (AVBwrite(0, 0, 0)) {
		fprintf(stderr, "avbtool: write %s: error %d\n", argv[2], AVBerr(1));
		return 1;
	}
	AVBclose(0);
	return 0;
}

int main(int argc, char **argv)
{
	if (argc > 2 && strcmp(argv[1], "fid") == 0) return make_fid(argc, argv);
	if (argc > 3 && strcmp(argv[1], "add") == 0) return add_record(argc, argv);
	fprintf(stderr, "usage: avbtool fid OUT.FID NAME:SIZE[xREPS][:DESCRIPTION]... [key=A+B]...\n"
	                "       avbtool add FILE.DAT FILE.FID [-e KEY] NAME=VALUE...\n");
	return 2;
}
