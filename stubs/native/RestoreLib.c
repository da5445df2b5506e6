/*
 * Stand-in for the native RestoreLib.dll (the real library cannot be had), written from the
 * binding in RestoreSystem.Infra/src/RestoreLib.cs and from how DownloadManagerPlus calls it.
 *
 * void RestoreFile(sourceDir, fileName, encryptKey[32], destDir, msgBuff[1000], int* pResult)
 *   sourceDir holds the parts of one file, named fileName + Section + Version, e.g.
 *   "a.txt.S000000.V002" (".S" + 6 hex digits, ".V" + 3 hex digits; at most one part per
 *   section). The parts are joined in section order, byte i of each part XOR key[i % 32],
 *   into destDir/fileName (destDir and its parents are created, an existing file is
 *   overwritten). '\' is accepted as a path separator. *pResult is 0 on success, else nonzero
 *   with a message in msgBuff.
 */
#include <dirent.h>
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define MSG_SIZE 1000 /* the caller passes a 1000-byte buffer */
#define MSG(...) do { if (msgBuff) snprintf(msgBuff, MSG_SIZE, __VA_ARGS__); } while (0)

typedef struct { long section; char *name; } Part;

static char *unix_path(const char *p)
{
    char *s = strdup(p ? p : ""), *c;
    for (c = s; *c; c++) if (*c == '\\') *c = '/';
    return s;
}

static int make_dirs(char *path)
{
    char *c;
    for (c = path + 1; *c; c++) {
        if (*c != '/') continue;
        *c = 0;
        if (mkdir(path, 0777) != 0 && errno != EEXIST) { *c = '/'; return -1; }
        *c = '/';
    }
    if (*path && mkdir(path, 0777) != 0 && errno != EEXIST) return -1;
    return 0;
}

static int is_hex(const char *s, int n)
{
    int i;
    for (i = 0; i < n; i++)
        if (!((s[i] >= '0' && s[i] <= '9') || (s[i] >= 'a' && s[i] <= 'f') || (s[i] >= 'A' && s[i] <= 'F')))
            return 0;
    return 1;
}

static int by_section(const void *a, const void *b)
{
    long x = ((const Part *)a)->section, y = ((const Part *)b)->section;
    return x < y ? -1 : x > y;
}

void RestoreFile(const char *sourceDir, const char *fileName, const unsigned char *encryptKey,
                 const char *destDir, char *msgBuff, int *pResult)
{
    char *src = unix_path(sourceDir), *dst = unix_path(destDir), *out = NULL, buf[65536], hex[7] = {0};
    size_t nameLen = strlen(fileName ? fileName : ""), count = 0, cap = 0, i;
    Part *parts = NULL;
    DIR *dir = NULL;
    FILE *fo = NULL;
    struct dirent *e;
    int rc = 1;

    if (msgBuff) msgBuff[0] = 0;
    if (!fileName || !*fileName || !encryptKey) { MSG("Missing file name or key"); goto done; }
    if (!(dir = opendir(*src ? src : "."))) { MSG("Cannot open source folder %s: %s", src, strerror(errno)); goto done; }
    while ((e = readdir(dir)) != NULL) {
        const char *n = e->d_name;
        if (strlen(n) != nameLen + 13 || strncmp(n, fileName, nameLen) != 0) continue;
        n += nameLen;
        if (strncmp(n, ".S", 2) || !is_hex(n + 2, 6) || strncmp(n + 8, ".V", 2) || !is_hex(n + 10, 3)) continue;
        if (count == cap) { cap = cap ? cap * 2 : 16; parts = realloc(parts, cap * sizeof(Part)); }
        memcpy(hex, n + 2, 6);
        parts[count].section = strtol(hex, NULL, 16);
        parts[count++].name = strdup(e->d_name);
    }
    if (count == 0) { MSG("No parts of %s found in %s", fileName, src); goto done; }
    qsort(parts, count, sizeof(Part), by_section);
    for (i = 0; i < count; i++)
        if ((long)i != parts[i].section) { MSG("Parts of %s do not hold section %lx exactly once", fileName, (long)i); goto done; }

    if (*dst && make_dirs(dst) != 0) { MSG("Cannot create folder %s: %s", dst, strerror(errno)); goto done; }
    out = malloc(strlen(dst) + nameLen + 2);
    sprintf(out, "%s%s%s", dst, (*dst && dst[strlen(dst) - 1] != '/') ? "/" : "", fileName);
    if (!(fo = fopen(out, "wb"))) { MSG("Cannot write %s: %s", out, strerror(errno)); goto done; }

    for (i = 0; i < count; i++) {
        char *pp = malloc(strlen(src) + strlen(parts[i].name) + 2);
        FILE *fi;
        size_t n, k, pos = 0;
        sprintf(pp, "%s%s%s", src, (*src && src[strlen(src) - 1] != '/') ? "/" : "", parts[i].name);
        fi = fopen(pp, "rb");
        if (!fi) { MSG("Cannot read %s: %s", pp, strerror(errno)); free(pp); goto done; }
        free(pp);
        while ((n = fread(buf, 1, sizeof buf, fi)) > 0) {
            for (k = 0; k < n; k++, pos++) buf[k] ^= encryptKey[pos % 32];
            if (fwrite(buf, 1, n, fo) != n) { MSG("Write to %s failed", out); fclose(fi); goto done; }
        }
        fclose(fi);
    }
    if (fclose(fo) != 0) { fo = NULL; MSG("Write to %s failed", out); goto done; }
    fo = NULL;
    rc = 0;
done:
    if (fo) fclose(fo);
    if (dir) closedir(dir);
    for (i = 0; i < count; i++) free(parts[i].name);
    free(parts); free(src); free(dst); free(out);
    if (pResult) *pResult = rc;
}
